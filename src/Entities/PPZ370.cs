/*
 * Summary row keyed by plc_ip. Every value, including wo_cnt, cycle_tm, cur and tur, is held as a
 * string, so it must be parsed before any arithmetic.
 */
namespace LORDELIX.Entities
{
    public class PPZ370
    {
        public string plc_ip { get; set; }
        public string wc_nm { get; set; }
        public string dn_bc { get; set; }
        public string wo_cnt { get; set; }
        public string cycle_tm { get; set; }
        public string op_cycle_tm { get; set; }
        public string op_uph { get; set; }
        public string cur { get; set; }
        public string tur { get; set; }
    }
}
