// Stand-in for PdfSharp 1.x (GDI+ build): XImage, a bitmap read from a file, drawn on paper
// through System.Drawing and into PDF pages through PDFsharp 6.
extern alias P6;
using System;
using System.Drawing;
using System.IO;

namespace PdfSharp.Drawing
{
    public class XImage : IDisposable
    {
        private readonly byte[] data;
        private P6::PdfSharp.Drawing.XImage pdfImage;

        private XImage(byte[] data)
        {
            this.data = data;
            // The file is read through System.IO so that its path is handled as any other file's.
            GdiImage = Image.FromStream(new MemoryStream(data));
        }

        internal Image GdiImage { get; private set; }

        /// <summary>Width in points, from the pixel width and the image's resolution.</summary>
        public double PointWidth => GdiImage.Width * 72.0 / GdiImage.HorizontalResolution;

        /// <summary>Height in points, from the pixel height and the image's resolution.</summary>
        public double PointHeight => GdiImage.Height * 72.0 / GdiImage.VerticalResolution;

        public static XImage FromFile(string path) => new XImage(File.ReadAllBytes(path));

        public static bool ExistsFile(string path) => File.Exists(path);

        internal P6::PdfSharp.Drawing.XImage PdfImage
        {
            get
            {
                if (pdfImage == null)
                {
                    // PDFsharp 6 reads PNG and JPEG itself; any other format is handed on as PNG.
                    MemoryStream ms = new MemoryStream(data);
                    if (!IsPngOrJpeg(data))
                    {
                        ms = new MemoryStream();
                        GdiImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        ms.Position = 0;
                    }
                    pdfImage = P6::PdfSharp.Drawing.XImage.FromStream(ms);
                }
                return pdfImage;
            }
        }

        private static bool IsPngOrJpeg(byte[] d)
        {
            return d.Length > 4 && ((d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47) || (d[0] == 0xFF && d[1] == 0xD8));
        }

        public void Dispose()
        {
            pdfImage?.Dispose();
            GdiImage?.Dispose();
        }
    }
}
