/*
 * Pairs an ip with an integer cnt and an fr_tm that is kept as text.
 */
namespace LORDELIX.Entities
{
    public class IOTCOUNT
    {
        public string ip { get; set; }
        public int cnt { get; set; }
        public string fr_tm { get; set; }
    }
}
