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
        /// Returns the pixels the window shows on the screen (its client area).
        /// </summary>
        public Image CaptureWindowToFile(IntPtr handle)
        {
            Control window = Control.FromHandle(handle);
            Rectangle area = window.RectangleToScreen(window.ClientRectangle);
            Bitmap bmp = new Bitmap(area.Width, area.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.CopyFromScreen(area.Location, Point.Empty, area.Size);
            }
            return bmp;
        }
    }
}
