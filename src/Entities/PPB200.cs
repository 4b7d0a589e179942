/*
 * Data row for a work order with its wo_sq, wc_cd, item identifiers, ordered wo_qty, running
 * total_cnt and the dn_bc and stat_bc codes.
 */
using System;

namespace LORDELIX.Entities
{
    /// <summary>
    /// 작지
    /// </summary>
    public class PPB200
    {
        public string wo_no { get; set; }
        public int wo_sq { get; set; }
        public string wo_dt { get; set; }
        public string wc_cd { get; set; }
        public string wc_nm { get; set; }
        public int itm_id { get; set; }
        public string itm_cd { get; set; }
        public string itm_nm { get; set; }
        public int wo_qty { get; set; }
        public int total_cnt { get; set; }  
        public string dn_bc { get; set; }
        public string stat_bc { get; set; }
        /// <summary>
        /// work_fr is nullable, so it stays null until a start time is assigned, unlike the
        /// non-nullable times in PORDER.
        /// </summary>
        public DateTime? work_fr { get; set; }
    }
}
