/*
 * Each DrawSymbol call draws one marker in the current style on a Graphics owned by the caller,
 * creating and disposing the pen and any brush within the call.
 */
using System.Drawing;

namespace nameSpaceSymbolStyle
{
    /// <summary>
    /// Point marker for the plots: a dot, circle or plus of SymbolSize pixels centred on a point,
    /// drawn with BorderColor / BorderThickness and filled with FillColor when one is set.
    /// </summary>
    public class SymbolStyle
    {
        public enum SymbolTypeEnum
        {
            Dot,
            Circle,
            Plus
        }

        public SymbolTypeEnum SymbolType { get; set; } = SymbolTypeEnum.Dot;
        public int SymbolSize { get; set; } = 5;
        public Color BorderColor { get; set; } = Color.Black;
        public int BorderThickness { get; set; } = 1;
        public Color FillColor { get; set; } = Color.Empty;

        public void DrawSymbol(ref Graphics g, PointF centre)
        {
            // SymbolSize 5 at (10, 10) gives half 2.5 and the box (7.5, 7.5, 5, 5).
            float half = SymbolSize / 2f;
            RectangleF box = new RectangleF(centre.X - half, centre.Y - half, SymbolSize, SymbolSize);
            using (Pen pen = new Pen(BorderColor, BorderThickness))
            {
                switch (SymbolType)
                {
                    case SymbolTypeEnum.Dot:
                        // A Dot is always solid: with no FillColor it is filled in BorderColor,
                        // then outlined.
                        using (SolidBrush brush = new SolidBrush(FillColor.IsEmpty ? BorderColor : FillColor))
                        {
                            g.FillEllipse(brush, box);
                        }
                        g.DrawEllipse(pen, box);
                        break;
                    case SymbolTypeEnum.Circle:
                        // A Circle is left hollow unless FillColor is set.
                        if (!FillColor.IsEmpty)
                        {
                            using (SolidBrush brush = new SolidBrush(FillColor))
                            {
                                g.FillEllipse(brush, box);
                            }
                        }
                        g.DrawEllipse(pen, box);
                        break;
                    case SymbolTypeEnum.Plus:
                        // The Plus ignores FillColor, and each arm spans SymbolSize across the
                        // centre.
                        g.DrawLine(pen, centre.X - half, centre.Y, centre.X + half, centre.Y);
                        g.DrawLine(pen, centre.X, centre.Y - half, centre.X, centre.Y + half);
                        break;
                }
            }
        }
    }
}
