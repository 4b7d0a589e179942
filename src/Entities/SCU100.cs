/*
 * Row made of an id, a pwd and an nm, all stored as strings.
 */
namespace LORDELIX.Entities
{
    public class SCU100
    {
        public string id { get; set; }
        public string pwd { get; set; }
        public string nm { get; set; }
    }
}
