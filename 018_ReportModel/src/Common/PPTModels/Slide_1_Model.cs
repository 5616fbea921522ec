/*
 * Plain data holder for a slide's title and its list of info lines.
 */
namespace Report.Model.Common.PPTModels
{
    public class Slide_1_Model
    {
        public string title { get; set; }

        public string[] infos { get; set; }
    }
}
