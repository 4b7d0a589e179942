/*
 * Data row holding a base_cd code together with its title text.
 */
namespace LORDELIX.Entities
{
    public class BCA200V
    {
        public string base_cd { get; set; }
        public string title { get; set; }
    }
}
