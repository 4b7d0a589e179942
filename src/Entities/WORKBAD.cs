/*
 * Display row giving a bad_nm and bad_qty for one ip, wo_dt, seq and item. Every field, even no
 * and bad_qty, is a string.
 */
namespace LORDELIX.Entities
{
    public class WORKBAD
    {
        public string no { get; set; }
        public string ip { get; set; }
        public string wo_dt { get; set; }
        public string seq { get; set; }
        public string itm_cd { get; set; }
        public string bad_nm { get; set; }
        public string bad_qty { get; set; }
    }
}
