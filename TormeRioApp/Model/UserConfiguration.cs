using System.Windows;

namespace TormeRio.App.Model
{
    /// <summary>
    /// The user's window placement, port and sample-rate choices as the program holds them.
    /// </summary>
    public class UserConfiguration
    {
        public WindowState CurrentScreenSize { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Top { get; set; }
        public double Left { get; set; }
        public string CurrentComPortSelected { get; set; }
        public int LastIndexedSR { get; set; }
        public int LastIndexSRType { get; set; }
    }
}
