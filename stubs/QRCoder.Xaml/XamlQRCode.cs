// Stand-in for QRCoder.Xaml's XamlQRCode (the package is not served): the QR code's module matrix from the
// served QRCoder, drawn as dark squares on a light background.
using System.Windows;
using System.Windows.Media;

namespace QRCoder.Xaml
{
    public sealed class XamlQRCode : IDisposable
    {
        private readonly QRCodeData m_data;

        public XamlQRCode(QRCodeData data) => m_data = data;

        public DrawingImage GetGraphic(int pixelsPerModule)
        {
            var matrix = m_data.ModuleMatrix;
            double size = matrix.Count * pixelsPerModule;
            var dark = new GeometryGroup();
            for (int y = 0; y < matrix.Count; y++)
            {
                for (int x = 0; x < matrix[y].Count; x++)
                {
                    if (matrix[y][x])
                    {
                        dark.Children.Add(new RectangleGeometry(new Rect(x * pixelsPerModule, y * pixelsPerModule, pixelsPerModule, pixelsPerModule)));
                    }
                }
            }

            var drawing = new DrawingGroup();
            drawing.Children.Add(new GeometryDrawing(Brushes.White, null, new RectangleGeometry(new Rect(0, 0, size, size))));
            drawing.Children.Add(new GeometryDrawing(Brushes.Black, null, dark));
            var image = new DrawingImage(drawing);
            image.Freeze();
            return image;
        }

        /// <summary>
        /// Dispose leaves the QRCodeData undisposed in this stub, unlike QRCoder, whose QR code
        /// classes dispose the data they were given.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
