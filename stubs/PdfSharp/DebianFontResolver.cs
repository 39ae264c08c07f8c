// Part of the PdfSharp 1.x stand-in: PDFsharp 6 finds no system fonts off Windows, so every
// family asked for is answered with Debian's DejaVu font files (package fonts-dejavu-core):
// serif families with DejaVu Serif, fixed-pitch ones with DejaVu Sans Mono, all others with
// DejaVu Sans. A style whose file is not installed is simulated from the regular/bold file.
extern alias P6;
using System;
using System.IO;
using P6::PdfSharp.Fonts;

namespace PdfSharp
{
    internal class DebianFontResolver : IFontResolver
    {
        private const string FontFolder = "/usr/share/fonts/truetype/dejavu";
        private static readonly object sync = new object();
        private static bool registered;

        internal static void Register()
        {
            lock (sync)
            {
                if (registered) return;
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new DebianFontResolver();
                registered = true;
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            string name = (familyName ?? "").ToLowerInvariant();
            string baseName = "DejaVuSans";
            string italicSuffix = "Oblique";
            if (name.Contains("courier") || name.Contains("mono") || name.Contains("consol"))
            {
                baseName = "DejaVuSansMono";
            }
            else if (name.Contains("times") || name.Contains("serif") && !name.Contains("sans") || name.Contains("georgia") || name.Contains("garamond"))
            {
                baseName = "DejaVuSerif";
                italicSuffix = "Italic";
            }

            string wanted = baseName + (bold || italic ? "-" : "") + (bold ? "Bold" : "") + (italic ? italicSuffix : "");
            if (File.Exists(FilePath(wanted)))
                return new FontResolverInfo(wanted);
            string boldOnly = baseName + (bold ? "-Bold" : "");
            if (File.Exists(FilePath(boldOnly)))
                return new FontResolverInfo(boldOnly, false, italic);
            return new FontResolverInfo(baseName, bold, italic);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(FilePath(faceName));
        }

        private static string FilePath(string faceName) => Path.Combine(FontFolder, faceName + ".ttf");
    }
}
