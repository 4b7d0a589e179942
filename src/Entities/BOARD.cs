/*
 * Row for one ip, holding the integer values lamp_R, lamp_Y and lamp_G and a count.
 */
namespace LORDELIX.Entities
{
    public class BOARD
    {
        public string ip { get; set; }
        public int lamp_R { get; set; }
        public int lamp_Y { get; set; }
        public int lamp_G { get; set; }

        public int count { get; set; }
    }
}
