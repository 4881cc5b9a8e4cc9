/*
 * Extension helpers for PdfSharp XGraphics. They draw an image scaled to fit and centred inside a
 * box, keeping its aspect ratio, and draw straight horizontal or vertical lines. The file-path
 * overload loads the image and passes it to the XImage overload. That overload takes the fitted
 * size from ResizeDimensions and disposes the image unless told not to.
 */
using PdfSharp.Drawing;

namespace LorviTec
{
    public static class GfxExt
    {
        public static bool ScaleImage(this XGraphics g, string simgpath, int x, int y, int w, int h)
        {
            if (!System.IO.File.Exists(simgpath)) return false;
            else return ScaleImage(g, GdiAdapter.FromFile(simgpath), x, y, w, h, true);
        }

        public static bool ScaleImage(this XGraphics g, XImage i, int x, int y, int w, int h, bool bdispose=true)
        {
            if (g == null || i == null) return false;
            try
            {
                // A zero or negative box draws nothing and returns false, but the finally block
                // still disposes the image.
                if(w>0 && h>0)
                {
                    bool b;
                    int newWidth;
                    int newHeight;

                    b = ResizeDimensions(w, h, i.PixelWidth, i.PixelHeight, out newWidth, out newHeight);
                    if (b)
                    {
                        // Centres the fitted image: a 200x100 box and a 100x100 image give 100x100
                        // drawn at x+50, y+0.
                        g.DrawImage(i, x + (w - newWidth) / 2, y + (h - newHeight) / 2, newWidth, newHeight);
                        return true;
                    }
                }
            }
            finally
            {
                // Runs on every path, so with bdispose true the caller must not reuse the image,
                // even after a false result.
                if (bdispose) i.Dispose();
            }
            return false;
        }

        public static bool ResizeDimensions(int intMaxWidth, 
                                            int intMaxHeight, 
                                            int intPhotoWidth, 
                                            int intPhotoHeight, 
                                            out int intNewWidth,
                                            out int intNewHeight)
        {
            if (intPhotoHeight == 0 || intPhotoWidth == 0)
            {
                intNewWidth = 0;
                intNewHeight = 0;
                return false;
            }
            // Each ratio is the scale that makes one side meet its limit, and the smaller one
            // keeps both sides inside. Small images are therefore enlarged too. For example, max
            // 300x200 and photo 600x300 give ratios 0.5 and 0.667, so the result is 300x150.
            float fltPhotoAspectRatio = (float)intMaxWidth / intPhotoWidth;
            float fltMaxAspectRatio = (float)intMaxHeight / intPhotoHeight;

            if (fltPhotoAspectRatio <= fltMaxAspectRatio)
            {
                // The width of the sized image is the max allowed width
                intNewWidth = (int)(System.Math.Floor(intPhotoWidth * fltPhotoAspectRatio));
                intNewHeight = (int)(System.Math.Floor(intPhotoHeight * fltPhotoAspectRatio));
            }
            else
            {
                // The height of the sized photo is the max allowed height
                intNewWidth = (int)(System.Math.Floor(intPhotoWidth * fltMaxAspectRatio));
                intNewHeight = (int)(System.Math.Floor(intPhotoHeight * fltMaxAspectRatio));
            }
            // Flooring can drop a thin side to 0: photo 1000x1 into 100x100 gives height 0, so
            // false is returned.
            return intNewWidth > 0 && intNewHeight > 0;
        }

        public static void DrawHLine(this XGraphics g, XPen p, double x1, double y, double x2) => g.DrawLine(p, x1, y, x2, y);
        public static void DrawVLine(this XGraphics g, XPen p, double x, double y1, double y2) => g.DrawLine(p, x, y1, x, y2);
    }
}
