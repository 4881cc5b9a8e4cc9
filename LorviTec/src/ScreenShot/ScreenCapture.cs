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
        /// Returns the window as it stands on the screen: the screen's pixels over its client area.
        /// </summary>
        public Image CaptureWindowToFile(IntPtr handle)
        {
            Control window = Control.FromHandle(handle);
            Rectangle bounds = window.RectangleToScreen(window.ClientRectangle);
            // X refuses to read pixels off the screen: only the part of the window on the screen is copied
            Rectangle visible = Rectangle.Intersect(bounds, Screen.FromControl(window).Bounds);
            Bitmap bmp = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.CopyFromScreen(visible.Location, new Point(visible.X - bounds.X, visible.Y - bounds.Y), visible.Size);
            }
            return bmp;
        }
    }
}
