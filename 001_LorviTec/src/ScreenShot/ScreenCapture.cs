using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScreenShot
{
    /// <summary>
    /// Captures a window of this program (by its handle) as an image.
    /// </summary>
    public class ScreenCapture
    {
        /// <summary>
        /// Returns the window's own pixels (its client area), drawn by the window into a bitmap.
        /// </summary>
        public Image CaptureWindowToFile(IntPtr handle)
        {
            Control window = Control.FromHandle(handle);
            Bitmap bmp = new Bitmap(window.ClientSize.Width, window.ClientSize.Height);
            window.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
            return bmp;
        }
    }
}
