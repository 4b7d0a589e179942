/*
 * Pairs an ip and a wo_no with an integer wo_cnt.
 */
namespace LORDELIX.Entities
{
    public class WORKCOUNT
    {
        public string ip { get; set; }
        public string wo_no { get; set; }
        public int wo_cnt { get; set; }
    }
}
