// Stand-in for the missing PDFsharp GDI+ build (PDFsharp-gdi, UseGdiObjects): the build references the NuGet core
// package PDFsharp 1.50.4000-beta3b, which lacks the GDI+ build's conversions from System.Drawing. These extension
// overloads on XGraphics take System.Drawing Pen/Brush/Point/PointF/Rectangle so the report code's calls bind unchanged;
// ToXImage/ToXBrush stand for the implicit Bitmap->XImage and Brush->XBrush conversions, FromFile for XImage.FromFile.
using System.Drawing;
using System.IO;

namespace PdfSharp.Drawing
{
    public static class GdiAdapter
    {
        public static XPen ToXPen(this Pen p) => new XPen(XColor.FromArgb(p.Color.ToArgb()), p.Width) { DashStyle = (XDashStyle)p.DashStyle };
        public static XBrush ToXBrush(this Brush b) => new XSolidBrush(XColor.FromArgb(((SolidBrush)b).Color.ToArgb()));
        public static XPoint ToXPoint(this PointF p) => new XPoint(p.X, p.Y);

        // libgdiplus bitmaps have 0 dpi, which makes XImage.PointWidth Infinity: give them a resolution first.
        public static XImage ToXImage(this Bitmap bmp)
        {
            if (bmp.HorizontalResolution <= 0 || bmp.VerticalResolution <= 0) bmp.SetResolution(96, 96);
            var ms = new MemoryStream();
            bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            ms.Position = 0;
            return XImage.FromStream(ms);
        }

        // Stands for the GDI+ build's XImage.FromFile, which reads the file through GDI+: a file that gives no resolution
        // (a JPEG with JFIF units 0, a bitmap with 0 pixels per metre) comes in at 96 dpi, as ToXImage does.
        public static XImage FromFile(string path)
        {
            using (Stream file = File.OpenRead(path))
            using (Bitmap bmp = new Bitmap(file)) return bmp.ToXImage();
        }

        public static void DrawLine(this XGraphics g, Pen p, PointF a, PointF b) => g.DrawLine(p.ToXPen(), a.ToXPoint(), b.ToXPoint());
        public static void DrawLine(this XGraphics g, Pen p, Point a, Point b) => g.DrawLine(p.ToXPen(), a.X, a.Y, b.X, b.Y);
        public static void DrawLine(this XGraphics g, Pen p, double x1, double y1, double x2, double y2) => g.DrawLine(p.ToXPen(), x1, y1, x2, y2);
        public static void DrawHLine(this XGraphics g, Pen p, double x1, double y, double x2) => g.DrawLine(p.ToXPen(), x1, y, x2, y);
        public static void DrawVLine(this XGraphics g, Pen p, double x, double y1, double y2) => g.DrawLine(p.ToXPen(), x, y1, x, y2);
        public static void DrawRectangle(this XGraphics g, Pen p, Rectangle r) => g.DrawRectangle(p.ToXPen(), new XRect(r.X, r.Y, r.Width, r.Height));
        public static void DrawString(this XGraphics g, string s, XFont font, Brush b, XRect rect, XStringFormat format) => g.DrawString(s, font, b.ToXBrush(), rect, format);
    }
}
