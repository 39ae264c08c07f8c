using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace de.allalia.Libraries.Utils
{
    public class ImageUtil
    {
        /// <summary>
        /// Stretches to exactly width × height without keeping the aspect ratio. The caller
        /// disposes the returned Bitmap.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;

                g.DrawImage(image, 0, 0, width, height);
            }
            return bitmap;
        }
		
		/// <summary>
        /// Macht ein Bitmap durchsichtig
        /// </summary>
        /// <param name="original">Das zu verändernde Bitmap</param>
        /// <param name="opacity">Das gewünschte Level (von 0 bis 1)</param>
        /// <returns>Das neue durchsichtige Bitmap</returns>
        public static Bitmap FadeBitmap(Bitmap original, float opacity)
        {
            // Erstelle ein neues Bitmap mit 32bpp Pixel-Format für Alpha-Unterstützung
            var faded = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppArgb);
            // The overlay alpha is (int)(255 * opacity). 0 leaves a plain copy, 0.5 gives 127, and
            // 1 paints solid white. Values outside 0..1 make Color.FromArgb throw.
            using (var g = Graphics.FromImage(faded))
            {
                // Hintergrund löschen (volltransparent)
                g.Clear(Color.Transparent);
                // SourceOver makes the white overlay blend with the drawn image. SourceCopy would
                // instead replace the pixels with translucent white.
                g.CompositingMode = CompositingMode.SourceOver;

                // Weißes Overlay mit gewünschter Transparenz
                using (Brush overlayBrush = new SolidBrush(Color.FromArgb((int)(255 * opacity), Color.White)))
                {
                    // Originalbild zeichnen
                    g.DrawImage(original, 0, 0);
                    // Overlay aufsetzen
                    g.FillRectangle(overlayBrush, 0, 0, original.Width, original.Height);
                }
            }
            return faded;
        }
    }
}
