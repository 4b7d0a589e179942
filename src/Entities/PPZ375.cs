/*
 * Links a wc_cd and wc_nm to an item code and name and to a plc_cd.
 */
namespace LORDELIX.Entities
{
    public class PPZ375
    {
        public string wc_cd { get; set; }
        public string wc_nm { get; set; }
        public string itm_cd { get; set; }
        public string itm_nm { get; set; }
        public string plc_cd { get; set; }
    }
}
