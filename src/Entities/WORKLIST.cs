/*
 * List row for a work order. no is an int and fr_tm and to_tm are nullable DateTime values;
 * status, seq and the order, work, plc, bad and stop counts, as well as uploaded, are strings.
 */
using System;

namespace LORDELIX.Entities
{
    public class WORKLIST
    {
        public int no { get; set; }
        public string status { get; set; }
        public string wo_no { get; set; }
        public string seq { get; set; }
        public string itm_cd { get; set; }
        public string itm_nm { get; set; }
        public string order_cnt { get; set; }
        public string work_cnt { get; set; }
        public string plc_cnt { get; set; }
        public string bad_cnt { get; set; }
        public string stop_cnt { get; set; }
        /// <summary>
        /// Because these times are nullable, a row can be missing its start time, its end time or
        /// both.
        /// </summary>
        public DateTime? fr_tm { get; set; }
        public DateTime? to_tm { get; set; }
        public string uploaded { get; set; }
        public string ip { get; set; }
    }
}
