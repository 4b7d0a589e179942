/*
 * Row for a wc_cd with its stat_bc and ip. fr_tm and to_tm are nullable, so either one can be
 * absent.
 */
using System;

namespace LORDELIX.Entities
{
    public class WORKORDER
    {
        public string wc_cd { get; set; }
        public string wc_nm { get; set; }
        public DateTime? fr_tm { get; set; }
        public DateTime? to_tm { get; set; }
        public string stat_bc { get; set; }
        public string ip { get; set; }
    }
}
