/*
 * Lays out and draws a grid of text and image cells with PdfSharp. An XTable gets a position,
 * width, row height and column count, takes XRow objects holding one XCell per column, and paints
 * them with DrawTable onto an XGraphics. Column widths start equal, and SetColumnWidth pins one
 * column while rescaling the unpinned ones to fill the remaining width. Font, brush and format are
 * resolved at draw time from cell, then row, then table default. The copying constructor stacks a
 * new table directly below an existing one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PdfSharp.Drawing;

namespace nameSpaceReport
{
    public class XTable
    {
        /// <summary>
        /// Starts at the bottom edge of the table above, with its left edge, width, row height,
        /// pens and defaults, so the two share a border line.
        /// </summary>
        public XTable(XTable tableabove, int icols) : this(tableabove.m_x, tableabove.m_y + tableabove.Height, tableabove.Width, tableabove.RowHeight, icols, tableabove.m_defxfnt, tableabove.m_defxbrush, tableabove.m_xpenborder, tableabove.m_defxformat)
        {
            // The table above already draws this shared line as its bottom border, so it is not
            // drawn a second time here.
            this.m_drawtopborder = false;
            this.MarginTop       = tableabove.MarginTop;
            this.MarginLeft      = tableabove.MarginLeft;
            this.MarginBottom    = tableabove.MarginBottom;
            this.MarginRight     = tableabove.MarginRight;
        }

        public     XTable(double dleft, double dtop, double dwidth, double drowheight, int icols, XFont defxfnt, XBrush defxbrush, XPen xpenborder, XStringFormat defxformat)
        {
            if (dwidth <= 0)
                throw new ArgumentOutOfRangeException("Width cannot be <= 0");
            if (icols <= 0)
                throw new ArgumentOutOfRangeException("Columns cannot be <= 0");
            this.m_x        = dleft;
            this.m_y        = dtop;
            this.Width      = dwidth;
            this.m_cols     = icols;
            this.m_defxfnt  = defxfnt  ?? throw new ArgumentNullException("defxfnt");
            this.m_defxbrush= defxbrush?? throw new ArgumentNullException("defxbrush");
            this.m_xpenborder = xpenborder ?? throw new ArgumentNullException("xpenborder");
            this.m_defxformat = defxformat;
            // A non-positive row height means "fit the font": font height plus top and bottom
            // margins, which is font height + 8 with the default margins.
            this.RowHeight  = (drowheight > 0 ? drowheight : (defxfnt.Height + this.MarginTop + this.MarginBottom));
            for (int i = 0; i < this.m_cols; i++)
            {
                this.m_colwidth.Add(this.Width / this.m_cols);
                this.m_colfixed.Add(false);
            }
        }

        public void AddRow(XRow xr)
        {
            // DrawTable indexes column widths by cell position, so each row must match the column
            // count exactly.
            if (xr.Count() != this.m_cols)
                throw new ArgumentOutOfRangeException(string.Format("Row does not have {0} cells.", m_cols));
            this.m_rows.Add(xr);
        }

        public void ClearRows()
        {
            this.m_rows.Clear();
        }


        public double GetColumnWidth(int c)
        {
            if (c < 0 || c >= this.m_cols)
                throw new ArgumentOutOfRangeException("c");
            return this.m_colwidth[c];
        }

        /// <summary>
        /// Pins column c to dwidth and scales every unpinned column by the same factor so the
        /// widths still sum to Width. Example: Width 300 with three columns of 100,
        /// SetColumnWidth(0, 60) gives 60, 120, 120.
        /// </summary>
        public void SetColumnWidth(int c, double dwidth)
        {
            if (c < 0 || c >= this.m_cols)
                throw new ArgumentOutOfRangeException("c");
            if (dwidth <= 0 || dwidth >= this.Width)
                throw new ArgumentOutOfRangeException("Width cannot be <= 0 or >= table width.");
            // The pinned flag is set before summing, so c's old width is removed too: 300 - 100 =
            // 200 is the space the unpinned columns held.
            this.m_colfixed[c] = true;
            double dsetwidthisum = this.Width;
            for (int i = 0; i < this.m_cols; i++)
                if (this.m_colfixed[i])
                    dsetwidthisum -= this.m_colwidth[i];
            this.m_colwidth[c] = dwidth;
            // Space left for the unpinned columns after the new width: 300 - 60 = 240.
            double dfixedspaceused = this.Width;
            for (int i = 0; i < this.m_cols; i++)
                if (this.m_colfixed[i])
                    dfixedspaceused -= this.m_colwidth[i];
            for (int i = 0; i < this.m_cols; i++)
                if (!this.m_colfixed[i])
                    this.m_colwidth[i] = this.m_colwidth[i] / dsetwidthisum * dfixedspaceused;
        }

        /// <summary>
        /// Draws the table to an XGraphics object.
        /// </summary>
        public void DrawTable(XGraphics g)
        {
            // Draws in two passes: first all cell contents row by row, then all border lines over
            // them.
            double dcurx, dcury = this.m_y;
            foreach (XRow xr in this.m_rows)
            {
                dcurx = this.m_x;
                int i = 0;
                foreach (XCell xc in xr)
                {
                    // Cell content rectangle, inset from the column and row bounds by the margins.
                    XRect xrd = new XRect(dcurx + this.MarginLeft, dcury + this.MarginRight, this.m_colwidth[i] - this.MarginRight - this.MarginLeft, RowHeight - this.MarginBottom - this.MarginTop);
                    if (xc.Img != null)
                    {
                        double x = xrd.X;
                        if (LorviTec.stringext.isempty(xc.Text))
                            x += (xrd.Width - xc.Img.PointWidth) / 2;
                        g.DrawImage(xc.Img, x, xrd.Y + (xrd.Height - xc.Img.PointHeight) / 2);
                        // The content rectangle shrinks past the image, so any text is drawn to
                        // its right.
                        xrd.X += xc.Img.PointWidth;
                        xrd.Width -= xc.Img.PointWidth;
                    }
                    if (LorviTec.stringext.isnotempty(xc.Text))
                        g.DrawString(xc.Text, xc.Font ?? xr.Font ?? this.m_defxfnt, xc.Brush ?? xr.Brush ?? this.m_defxbrush, xrd, xc.Format ?? xr.Format ?? this.m_defxformat);
                    dcurx += this.m_colwidth[i++];
                }
                dcury += RowHeight;
            }
            double dgfx, dgfxy;
            // Draw Horizontals
            dcury = this.m_y;
            // rows + 1 horizontal lines, from the top edge to the bottom edge; with no rows only
            // the top line is considered.
            for (int r = 0; r <= this.m_rows.Count; r++)
            {
                if (r > 0 || this.m_drawtopborder)
                    g.DrawLine(this.m_xpenborder, this.m_x, dcury, this.m_x + this.Width, dcury);
                dcury += RowHeight;
            }
            // Draw Verticals
            dgfx = this.m_x;
            dgfxy = this.m_y + RowHeight * this.m_rows.Count;
            // cols + 1 vertical lines; the guard keeps the last line from reading past the final
            // column width.
            for (int i = 0; i <= this.m_cols; i++)
            {
                g.DrawLine(this.m_xpenborder, dgfx, this.m_y, dgfx, dgfxy);
                if (i < this.m_colwidth.Count)
                    dgfx += this.m_colwidth[i];
            }
        }

        #region Private Variables
        private double m_x;
        private double m_y;
        private int m_cols;
        private int MarginTop    { get; set; } = 4;
        private int MarginLeft   { get; set; } = 4;
        private int MarginBottom { get; set; } = 4;
        private int MarginRight  { get; set; } = 4;

        private XFont   m_defxfnt;
        private XBrush  m_defxbrush;
        private XStringFormat m_defxformat;
        private XPen m_xpenborder;

        private bool m_drawtopborder = true;
        /// <summary>
        /// Current width of each column; kept summing to Width by the constructor and
        /// SetColumnWidth.
        /// </summary>
        private List<double> m_colwidth = new List<double>();
        /// <summary>
        /// True for columns pinned by SetColumnWidth, which are left alone when other widths are
        /// rescaled.
        /// </summary>
        private List<bool>   m_colfixed = new List<bool>();
        private List<XRow>   m_rows = new List<XRow>();
        #endregion Private Variables

        #region Public Properties
        public double Width { get; private set; }
        /// <summary>
        /// Used by the stacking constructor to place the next table; zero while there are no rows.
        /// </summary>
        public double Height
        {
            get {
                return this.m_rows.Count * this.RowHeight;
            }
        }
        public double RowHeight { get; private set; }
        private int Margins
        {
            set {
                this.MarginBottom = this.MarginRight = value;
                this.MarginLeft   = this.MarginTop   = value;
            }
        }
        #endregion Public Properties
    }

    public class XRow : IEnumerable<XCell>
    {
        #region Public Variables
        public XFont Font   { get; set; } = null;
        public XBrush Brush { get; set; } = null;
        public XStringFormat Format { get; set; } = null;
        #endregion Public Variables

        #region Private Variables
        private List<XCell> m_cells = null;
        #endregion Private Variables
        /// <summary>
        /// Each argument that is already an XCell is kept; anything else becomes a text cell via
        /// LorviTec.stringext.str. For example, new XRow("Name", 5, someCell) gives three cells. A
        /// null or empty array gives an empty row.
        /// </summary>
        public XRow(params object[] oacells)
        {
            if (oacells == null || oacells.Length == 0)
            {
                this.m_cells = new List<XCell>();
            }
            else
            {
                this.m_cells = new List<XCell>(oacells.Length);
                foreach (object o in oacells)
                    this.m_cells.Add(o as XCell ?? new XCell(LorviTec.stringext.str(o)));
            }
        }

        public void AddCell(XCell x)
        {
            this.m_cells.Add(x);
        }
        /// <summary>
        /// Number of cells; AddRow checks it against the table's column count.
        /// </summary>
        public int Count()
        {
            return this.m_cells.Count;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.m_cells.GetEnumerator();
        }

        public IEnumerator<XCell> GetEnumerator()
        {
            return ((IEnumerable<XCell>)this.m_cells).GetEnumerator();
        }
    }

    /// <summary>
    /// One table cell holding an image, text, or neither. Font, Brush and Format are optional
    /// overrides of the row and table defaults.
    /// </summary>
    public class XCell
    {
        /// <summary>
        /// Img and Text are set only through the constructors shown here.
        /// </summary>
        public XImage Img { get; private set; } = null;
        public string Text { get; private set; } = null;
        public XFont Font { get; set; } = null;
        public XBrush Brush { get; set; } = null;
        public XStringFormat Format { get; set; } = null;

        public XCell()
        {

        }
        public XCell(string stext)
        {
            Text = stext;
        }
        public XCell(XImage img)
        {
            Img = img;
        }
    }
}
