/*
 * Data row passed to XProc.ExecuteQueryUpdate. That method writes a returned number into pw_no
 * when the result code begins with "pw_no:".
 */
using System;

namespace LORDELIX.Entities
{
    /// <summary>
    /// 작업실적
    /// </summary>
    public class PPC100
    {
        public string wo_no { get; set; }
        public string wo_dt { get; set; }
        public string wc_cd { get; set; }
        public int itm_id { get; set; }
        public DateTime fr_tm { get; set; }
        public DateTime to_tm { get; set; }
        /// <summary>
        /// work_tm and wo_cnt are plain integers, while fr_tm and to_tm are full DateTime values.
        /// </summary>
        public int work_tm { get; set; }
        public int wo_cnt { get; set; }
        public string pw_no { get; set; }
    }
}
