/*
 * Plain property bag written to and read from the user JSON file; Screensize holds a WindowState
 * as a number string, the rest hold geometry and list indices.
 */
namespace TormeRio.App.Configuration.User.Adapter
{
    public class UserConfig
    {
        public string Screensize { get; set; }
        public string Comportselected { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public double Top { get; set; }
        public double Left { get; set; }

        public int SelectedIndexSR { get; set; }

        public int SelectedIndexSRType { get; set; }
    }
}
