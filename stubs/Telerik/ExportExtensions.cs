// Stand-in for Telerik UI for WPF: ExportExtensions (Telerik.Windows.Media.Imaging), which
// exports an element's picture to a stream.
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Telerik.Windows.Media.Imaging
{
    /// <summary>Exports the picture of an element.</summary>
    public static class ExportExtensions
    {
        /// <summary>
        /// Renders the element at its current size and 96 dpi and writes it to the stream with the
        /// encoder. A seekable stream is moved back to where the image starts, ready to be read back.
        /// </summary>
        public static void ExportToImage(this FrameworkElement element, Stream stream, BitmapEncoder encoder)
        {
            long start = stream.CanSeek ? stream.Position : 0;
            var bitmap = new RenderTargetBitmap((int)System.Math.Ceiling(element.ActualWidth),
                (int)System.Math.Ceiling(element.ActualHeight), 96d, 96d, PixelFormats.Pbgra32);
            bitmap.Render(element);
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
            if (stream.CanSeek)
                stream.Position = start;
        }
    }
}
