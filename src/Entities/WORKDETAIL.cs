/*
 * String-only row for one seq of a work order. It keeps work_cnt and plc_cnt side by side and also
 * stores fr_tm, ip and the ispop flag as text.
 */
namespace LORDELIX.Entities
{
    public class WORKDETAIL
    {
        public string no { get; set; }
        public string wo_no { get; set; }
        public string fr_tm { get; set; }
        public string wo_dt { get; set; }
        public string seq { get; set; }
        public string itm_cd { get; set; }
        public string work_cnt { get; set; }
        public string plc_cnt { get; set; }
        public string ip { get; set; }
        public string ispop { get; set; }
    }
}
