// Stand-in for the missing PDFsharp GDI+ build's font lookup: the core package reads font bytes through Win32 GetDC,
// which Mono lacks (new XFont throws EntryPointNotFoundException: GetDC). This resolver serves Debian's TrueType fonts
// (fonts-liberation, fonts-dejavu-core) for the families the reports name; Install() is called before every report.
using System.IO;

namespace PdfSharp.Fonts
{
    public class DebianFontResolver : IFontResolver
    {
        const string Dir = "/usr/share/fonts/truetype/";

        public static void Install()
        {
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new DebianFontResolver();
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string style = isBold ? (isItalic ? "BoldItalic" : "Bold") : (isItalic ? "Italic" : "Regular");
            switch (familyName.ToLowerInvariant())
            {
                case "times": case "times new roman": case "georgia": case "cambria":
                    return new FontResolverInfo("liberation/LiberationSerif-" + style);
                case "arial": case "helvetica": case "calibri": case "microsoft sans serif": case "segoe ui":
                    return new FontResolverInfo("liberation/LiberationSans-" + style);
                case "courier": case "courier new": case "consolas":
                    return new FontResolverInfo("liberation/LiberationMono-" + style);
                default: // Verdana, Trebuchet MS, Century Gothic, Tahoma and any other family
                    return new FontResolverInfo("dejavu/DejaVuSans" + (style == "Regular" ? "" : "-" + style.Replace("Italic", "Oblique")));
            }
        }

        public byte[] GetFont(string faceName) => File.ReadAllBytes(Dir + faceName + ".ttf");
    }
}
