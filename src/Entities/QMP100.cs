/*
 * QMP100 records a bad_cd, bad_nm and bad_qty for one ip and wo_no, together with its item code.
 * QMP100_PR carries only wo_no, bad_cd, bad_qty and pw_no.
 */
namespace LORDELIX.Entities
{
    public class QMP100
    {
        public int idx { get; set; }
        public string ip { get; set; }
        public string wo_no { get; set; }
        public string itm_cd { get; set; }
        public string bad_cd { get; set; }
        public string bad_nm { get; set; }
        public int bad_qty { get; set; }
        /// <summary>
        /// This ispop is a bool, while the ispop fields in PPW100, WORKDETAIL and WORKSTOP are
        /// strings.
        /// </summary>
        public bool ispop { get; set; }
    }

    public class QMP100_PR
    {
        public string wo_no { get; set; }
        public string bad_cd { get; set; }
        public int bad_qty { get; set; }
        public string pw_no { get; set; }
    }
}
