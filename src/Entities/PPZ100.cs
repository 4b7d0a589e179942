/*
 * Ties a fac_cd and wc_cd pair to its wc_nm and a plc_ip address.
 */
namespace LORDELIX.Entities
{
    public class PPZ100
    {
        public string fac_cd { get; set; }
        public string wc_cd { get; set; }
        public string wc_nm { get; set; }
        public string plc_ip { get; set; }
    }
}
