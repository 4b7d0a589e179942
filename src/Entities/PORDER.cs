/*
 * Data row that joins a work order number and date with its wc_cd and wc_nm, PLC ip and code, item
 * identifiers, wo_cnt, total_cnt and stat_bc.
 */
using System;

namespace LORDELIX.Entities
{
    public class PORDER
    {
        public int idx { get; set; }
        public string wo_no { get; set; }
        public string wo_dt { get; set; }
        public string wc_cd { get; set; }
        public string wc_nm { get; set; }
        public string plc_ip { get; set; }
        public string plc_cd { get; set; }
        public int wo_cnt { get; set; }
        public int total_cnt { get; set; }
        /// <summary>
        /// fr_tm and to_tm are not nullable, so a row that is never given a time holds
        /// DateTime.MinValue. wo_dt and ins_dt stay strings.
        /// </summary>
        public DateTime fr_tm { get; set; }
        public DateTime to_tm { get; set; }
        public string stat_bc { get; set; }
        public string itm_id { get; set; }
        public string itm_cd { get; set; }
        public string itm_nm { get; set; }
        public string ins_dt { get; set; }
    }
}
