/*
 * Stop entry for a wo_no with its fr_tm, to_tm, stop_nm, ispop and ip, all stored as strings,
 * unlike the DateTime span in PPW100.
 */
namespace LORDELIX.Entities
{
    public class WORKSTOP
    {
        public string no { get; set; }
        public string wo_no { get; set; }
        public string fr_tm { get; set; }
        public string to_tm { get; set; }
        public string stop_nm { get; set; }
        public string ispop { get; set; }
        public string ip { get; set; }
    }
}
