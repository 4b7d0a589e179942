/*
 * Row tying a wc_cd, model_cd and item to five values d0 to d4, a tot and a std_dt.
 */
namespace LORDELIX.Entities
{
    public class SDB200
    {
        public string wc_cd { get; set; }
        public string wc_nm { get; set; }
        public string model_cd { get; set; }
        public string itm_cd { get; set; }
        public string itm_nm { get; set; }
        public string d0 { get; set; }
        public string d1 { get; set; }
        public string d2 { get; set; }
        public string d3 { get; set; }
        public string d4 { get; set; }
        /// <summary>
        /// tot is stored as it is given; nothing here computes it from d0 to d4, and every field is
        /// a string.
        /// </summary>
        public string tot { get; set; }
        public string std_dt { get; set; }
    }
}
