/*
 * Draws rows of a PdfSharp report table, one DataTable row per 60-point band, showing a sequence
 * label, the ID, an optional description, a USE checkbox image and coordinate cells. The shared
 * _dblThreshold decides through brushHighlight whether a row's text is red or black, by comparing
 * it with the distance between the row's (X1,Y1) and (X2,Y2) points. The three methods without
 * array parameters split the work by page. The first page uses its index directly, later pages
 * offset by ten rows per page, and the last page reads a row number given by the caller. The three
 * methods taking arrays draw a variant layout that prints X1 and Y1 in separate cells and turns a
 * two-letter Reason code into text, and every row method calls AcceptChanges on the whole table.
 */
using System;
using System.Data;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Drawing;
using LorviTec;
using nameSpaceReport;
namespace nameSpaceReport
{
    /// <summary>
    /// Keeps no drawing state between calls: fonts, pens and images are created anew in each row
    /// method, so only _dblThreshold carries over from one call to the next.
    /// </summary>
    class drawTable
    {
        /// <summary>
        /// Distance limit for red highlighting, tested with a strict greater-than in
        /// brushHighlight; left at its default of 0, any row whose two points differ at all is red,
        /// while rows with identical points stay black.
        /// </summary>
        public double _dblThreshold;
        /// <summary>
        /// Returns red when the straight-line distance between (X1,Y1) and (X2,Y2) of row i exceeds
        /// _dblThreshold, and black otherwise. Example: X1=1, Y1=1, X2=4, Y2=5 gives deltas 3 and 4
        /// and distance 5; with a threshold of 4.5 the row is red, and with 5 it stays black.
        /// </summary>
        private XBrush brushHighlight(int i, System.Data.DataTable dbTable)
        {
            XBrush outBrush = XBrushes.Black;
            // All four cells must be non-null before the casts below; a row missing any of them
            // keeps the default black brush and is never highlighted.
            if (dbTable.Rows[i]["X2"] != System.DBNull.Value && dbTable.Rows[i]["X1"] != System.DBNull.Value && dbTable.Rows[i]["Y2"] != System.DBNull.Value && dbTable.Rows[i]["Y1"] != System.DBNull.Value)
            {
                // The unboxing casts need the cells to hold double values; a cell of another
                // numeric type throws InvalidCastException instead of converting.
                double deltaX = Math.Abs((Double)dbTable.Rows[i]["X2"] - (Double)dbTable.Rows[i]["X1"]);
                double deltaY = Math.Abs((Double)dbTable.Rows[i]["Y2"] - (Double)dbTable.Rows[i]["Y1"]);
                double dbldistance = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
                if (dbldistance > _dblThreshold)
                {
                    outBrush = XBrushes.Red;
                }
                else
                {
                    outBrush = XBrushes.Black;
                }
            }
            return outBrush;
        }
        /// <summary>
        /// Draws row idx on the first page, where the data row, the printed label and the vertical
        /// slot all come from idx alone: idx 2 prints "3)" with its top at y = 2*60+183 = 303.
        /// </summary>
        public void drawRow_First_Page(int idx, XGraphics g, PdfPage p, DataTable dbTable)
        {
            DataRow dr = dbTable.Rows[idx];

            string id = dr["ID"].str();
            // Colour is chosen from the same index that supplies the data, so label, values and
            // highlight always describe one row in this method.
            var c = brushHighlight(idx, dbTable);
            var font1 = new XFont("Times", 10, XFontStyle.Regular);
            var font2 = new XFont("Times", 10, XFontStyle.Bold);
            var fnt3 = new XFont("Times", 10, XFontStyle.Regular);
            Pen p1 = new Pen(Color.Black);
            // Each row fills a 60-point band starting at 183: the ID line at y, a rule at y+20,
            // coordinate values at y+30 and the closing rule at y+57.
            double y = idx * 60 + 183;
            // Every text rect shares the same width and height offsets from the page size, so only
            // its left and top edges place the cell; the label column starts at x 0.
            g.DrawString((idx + 1) + ")", fnt3, c, new XRect(0, y, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            g.DrawString(id, font2, c, new XRect(50, y, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            // Rule between the ID line and the coordinate line of this row, from x 20 to the right
            // page edge.
            g.DrawLine(p1, 20, y + 20, p.Width.Value, y + 20);
            // The description is optional: without a DESC column the cell at x 310 stays blank.
            // ID, USE, X1, Y1, x2, y2, deltaX and deltaY must exist, or the row indexer throws.
            if (dbTable.Columns.Contains("DESC"))
                g.DrawString(dr["DESC"].str(), font1, c, new XRect(310, y, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            // AcceptChanges commits pending edits on every row of dbTable, not just this one, so
            // after drawing all rows are Unchanged and earlier changes no longer show in the
            // table's change tracking.
            dbTable.AcceptChanges();
            // Picks the checked or unchecked resource image from the USE cell, draws it at x 30 on
            // the ID line and disposes it right after drawing.
            XImage z = (dr["USE"].tobool() ? LorviTec.Properties.Resources._checked : LorviTec.Properties.Resources._unchecked).ToXImage();
            g.DrawImage(z, 30, y);
            z.Dispose();

            // The first point is shown as X1/Y1 with three decimals, extended to X1/Y1/Z1 when a
            // Z1 column exists; X1=12.5 and Y1=8 read 12.500/8.000.
            string x1y1 = String.Format("{0:F3}/{1:F3}", dr["X1"].todouble(0).round(3), dr["Y1"].todouble(0).round(3));
            if (dbTable.Columns.Contains("Z1")) x1y1 += String.Format("/{0:F3}", dr["Z1"].todouble(0).round(3));
            g.DrawString(x1y1, font1, c, new XRect(130, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            // y1 is the bottom rule of the band; with idx 0 it sits at 240, three points above the
            // 243 where idx 1 begins.
            double y1 = y + 57;
            g.DrawHLine(p1, 20, y1, (int)p.Width.Value);
            // These grid calls repeat for every row, pairing the fixed header heights 153 and 173
            // with this row's y1 for separators at 45 and 300 and the borders at 20 and the page
            // width, while 125 pairs y+20 with y1, in the same pattern as the DrawLine calls in
            // the other row methods.
            g.DrawVLine(p1, 45, 153, y1);
            g.DrawVLine(p1, 125, y + 20, y1);
            
            g.DrawVLine(p1, 20, 173, y1);
            g.DrawVLine(p1, p.Width.Value, 173, y1);
            g.DrawHLine(p1, 20, 173, p.Width.Value);
            g.DrawVLine(p1, 300, 153, y1);

            // The second point and the deltas are separate cells at x 310, 400, 500 and 570, each
            // formatted to three decimals; deltaX and deltaY are read from the table, not worked
            // out from the points.
            g.DrawString(dr["x2"].todouble(0).round(3).ToString("F3"), font1, c, new XRect(310, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            g.DrawVLine(p1, 390, y + 20, y1);
            g.DrawString(dr["y2"].todouble(0).round(3).ToString("F3"), font1, c, new XRect(400, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            g.DrawVLine(p1, 480, y + 20, y1);
            g.DrawString(dr["deltaX"].todouble(0).round(3).ToString("F3"), font1, c, new XRect(500, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            g.DrawVLine(p1, 550, y + 20, y1);
            g.DrawString(dr["deltaY"].todouble(0).round(3).ToString("F3"), font1, c, new XRect(570, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
        }
        /// <summary>
        /// Draws row i of a later page, where i is the slot on that page and each page holds ten
        /// rows. Example: page 2 and i 3 give cur_point 21, label "24)", data row 23 and highlight
        /// row 23, drawn at y = 3*60+183 = 363.
        /// </summary>
        public void drawRow_RestOf_Pages(int i, XGraphics g, PdfPage p, DataTable dbTable, int page)
        {
            double a = 28.5;
            double y = i * 60 + 183;
            double b = i * a;
            // cur_point is the 1-based number of the page's first row, so row and point below are
            // both the zero-based index 10*page + i; that index must lie within dbTable.Rows, or
            // the indexer throws.
            int cur_point = (10 * page) + 1;
            int point = 10 * page + i;

            int row = i + cur_point - 1;
            DataRow dr = dbTable.Rows[row];
            var c = brushHighlight(point, dbTable);
            var font1 = new XFont("Times", 10, XFontStyle.Regular);
            Pen p1 = new Pen(Color.Black);
            var fnt2 = new XFont("Times", 10, XFontStyle.Bold);
            var fnt3 = new XFont("Times", 10, XFontStyle.Regular);
            g.DrawString((i + cur_point) + ")", fnt3, c, new XRect(0, y, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            double y1 = y + 57;
            // Outer borders and header rule: the left border starts at 173, the right border at
            // 153, and the rule at 173 spans the full width.
            g.DrawLine(p1, new System.Drawing.PointF(20, 173), new System.Drawing.PointF(20, (float)y1));
            g.DrawLine(p1, new System.Drawing.PointF((float)p.Width.Value, 153), new System.Drawing.PointF((float)p.Width.Value, (float)y1));
            g.DrawLine(p1, 20, 173, (int)p.Width.Value, 173);
            string str3 = dr["ID"].str();
            // The ID is drawn in bold at x 50, after the checkbox column.
            g.DrawString(str3, fnt2, c, new XRect(50, y, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            g.DrawLine(p1, new System.Drawing.PointF(20, (float)y + 20), new System.Drawing.PointF((int)p.Width.Value, (float)y + 20));
            if (dbTable.Columns.Contains("DESC"))
                g.DrawString(dr["DESC"].str(), font1, c, new XRect(310, y, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            dbTable.AcceptChanges();
            XImage image = (dr["USE"].tobool() ? LorviTec.Properties.Resources._checked : LorviTec.Properties.Resources._unchecked).ToXImage();
            g.DrawImage(image, 30, y);
            image.Dispose();

            // Same point text as on the first page: X1/Y1, plus Z1 only when that column exists.
            string x1y1 = String.Format("{0:F3}/{1:F3}", dr["X1"].todouble(0).round(3), dr["Y1"].todouble(0).round(3));
            if (dbTable.Columns.Contains("Z1")) x1y1 += String.Format("/{0:F3}", dr["Z1"].todouble(0).round(3));
            g.DrawString(x1y1, font1, c, new XRect(130, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);

            // The bottom rule closes the band; separators at 45, 300, 480 and 550 start at 153,
            // while those at 125 and 390 start at this row's y+20.
            g.DrawLine(p1, 20, y1, p.Width.Value, y1);
            g.DrawLine(p1, 45, 153, 45, y1);
            g.DrawLine(p1, 125, y + 20, 125, y1);
            g.DrawLine(p1, 300, 153, 300, y1);
            // On later pages x2 and y2 sit at x 320 and 410, ten points right of the first page's
            // 310 and 400; the delta cells stay at 500 and 570.
            g.DrawString(dr["x2"].todouble(0).round(3).ToString("F3"), font1, c, new XRect(320, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            g.DrawLine(p1, 390, y + 20, 390, y1);
            g.DrawString(dr["y2"].todouble(0).round(3).ToString("F3"), font1, c, new XRect(410, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            g.DrawLine(p1, 480, 153, 480, y1);
            g.DrawString(dr["deltaX"].todouble(0).round(3).ToString("F3"), font1, c, new XRect(500, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            g.DrawLine(p1, 550, 153, 550, y1);
            g.DrawString(dr["deltaY"].todouble(0).round(3).ToString("F3"), font1, c, new XRect(570, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
        }

        /// <summary>
        /// Draws the final row, where the data row comes from cur_point but the label and highlight
        /// come from page and i. Example: page 3, i 4 and cur_point 35 print "35)", read row 34 and
        /// colour by row 34; when cur_point is not 10*page+i+1, data and colour come from different
        /// rows.
        /// </summary>
        public void drawRow_Last_Page(int i, XGraphics g, PdfPage p, DataTable dbTable, int page, int cur_point)
        {
            DataRow dr = dbTable.Rows[cur_point - 1];
            double y = i * 60 + 183;
            double a = 28.5;
            double b = i * a;
            int curcid = (10 * page) + 1;
            int point = (10 * page) + i;
            var c = brushHighlight(point, dbTable);
            var fnt1 = new XFont("Times", 10, XFontStyle.Regular);
            Pen p1 = new Pen(Color.Black);
            var fnt2 = new XFont("Times", 10, XFontStyle.Bold);
            var fnt3 = new XFont("Times", 10, XFontStyle.Regular);
            g.DrawString((i + curcid) + ")", fnt3, c, new XRect(0, y, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            double y1 = y + 57;
            g.DrawLine(p1, new System.Drawing.PointF(20, 173), new System.Drawing.PointF(20, (float)y1));
            g.DrawLine(p1, new System.Drawing.PointF((float)p.Width.Value, 173), new System.Drawing.PointF((float)p.Width.Value, (float)y1));
            // This rule uses System.Drawing.Point, so its ends are whole numbers, as are those of
            // the bottom rule at y1 further down, which is cast to int.
            g.DrawLine(p1, new Point(20, 173), new Point((int)p.Width.Value, 173));
            string str3 = dr["ID"].str();
            g.DrawString(str3, fnt2, c, new XRect(50, y, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            g.DrawLine(p1, new System.Drawing.PointF(20, (float)y + 20), new System.Drawing.PointF((int)p.Width.Value, (float)y + 20));
            if (dbTable.Columns.Contains("DESC"))
                g.DrawString(dr["DESC"].str(), fnt3, c, new XRect(310, y, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            // As in the other row methods, this commits pending edits on every row of the table,
            // not only row cur_point - 1.
            dbTable.AcceptChanges();
            XImage image = (dr["USE"].tobool() ? LorviTec.Properties.Resources._checked : LorviTec.Properties.Resources._unchecked).ToXImage();
            g.DrawImage(image, 30, y);
            image.Dispose();

            string x1y1 = String.Format("{0:F3}/{1:F3}", dr["X1"].todouble(0).round(3), dr["Y1"].todouble(0).round(3));
            if (dbTable.Columns.Contains("Z1")) x1y1 += String.Format("/{0:F3}", dr["Z1"].todouble(0).round(3));
            g.DrawString(x1y1, fnt3, c, new XRect(130, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            g.DrawLine(p1, new Point(20, (int)y1), new Point((int)p.Width.Value, (int)y1));
            g.DrawLine(p1, new System.Drawing.PointF(45, 153), new System.Drawing.PointF(45, (float)y1));
            g.DrawLine(p1, new System.Drawing.PointF(125, (float)y + 20), new System.Drawing.PointF(125, (float)y1));
            g.DrawLine(p1, new System.Drawing.PointF(300, 153), new System.Drawing.PointF(300, (float)y1));
            g.DrawString(dr["x2"].ToString().todouble(0).round(3).ToString("F3"), fnt3, c, new XRect(320, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            g.DrawLine(p1, new System.Drawing.PointF(390, (float)y + 20), new System.Drawing.PointF(390, (float)y1));
            g.DrawString(dr["y2"].ToString().todouble(0).round(3).ToString("F3"), fnt3, c, new XRect(410, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            // Separators at 390, 480 and 550 start at y+20 on this page, as on the first page,
            // while later pages start 480 and 550 at 153.
            g.DrawLine(p1, new System.Drawing.PointF(480, (float)y + 20), new System.Drawing.PointF(480, (float)y1));
            g.DrawString(dr["deltaX"].ToString().todouble(0).round(3).ToString("F3"), fnt3, c, new XRect(500, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
            g.DrawLine(p1, new System.Drawing.PointF(550, (float)y + 20), new System.Drawing.PointF(550, (float)y1));
            g.DrawString(dr["deltaY"].ToString().todouble(0).round(3).ToString("F3"), fnt3, c, new XRect(570, y + 30, (double)p.Width - 10, (double)p.Height - 70), XStringFormats.TopLeft);
        }

        /// <summary>
        /// Variant first-page row drawn onto gfx_table[0] and sized from tablePage[0]: a red label,
        /// a blue bold ID, X1 and Y1 in separate 12-point cells at 130 and 230, and Reason text at
        /// 330, all value text in black.
        /// </summary>
        public void drawRow_First_Page_unused(int i, XGraphics[] gfx_table, PdfPage[] tablePage, DataTable dbTable)
        {
            string str3 = dbTable.Rows[i]["ID"].ToString();
            XBrush black = XBrushes.Black;
            var fnt2 = new XFont("Times", 12, XFontStyle.Regular);
            var fnt4 = new XFont("Times", 10, XFontStyle.Bold);
            Pen p1 = new Pen(Color.Black);
            var fnt3 = new XFont("Times", 10, XFontStyle.Regular);
            string ID;
            double y;
            double a = 28.5;
            double b = i * a;
            // Both branches give the same values, since for i 0 the general formula also yields
            // "1)" and 183.
            if (i == 0)
            {
                ID = "1)";
                y = 183;
            }
            else
            {
                ID = (i + 1).ToString() + ")";
                y = i * 60 + 183;
            }
            gfx_table[0].DrawString(ID, fnt3, XBrushes.Red, new XRect(0, y, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[0].DrawString(str3, fnt4, XBrushes.Blue, new XRect(50, y, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[0].DrawLine(p1, new System.Drawing.PointF(20, (float)y + 20), new System.Drawing.PointF((int)tablePage[0].Width.Value, (float)y + 20));
            // Both images are created before the test; whichever branch runs, each one is disposed
            // exactly once.
            XImage image = LorviTec.Properties.Resources._checked.ToXImage();
            XImage image2 = LorviTec.Properties.Resources._unchecked.ToXImage();
            dbTable.AcceptChanges();
            // Convert.ToBoolean throws for a DBNull USE cell and for any string other than true or
            // false.
            if (System.Convert.ToBoolean(dbTable.Rows[i]["USE"]))
            {
                gfx_table[0].DrawImage(image, 30, y);
                image.Dispose();
            }
            else
            {
                gfx_table[0].DrawImage(image2, 30, y);
                image.Dispose();
            }
            image2.Dispose();
            // The lower-case x1 and y1 reach X1 and Y1 columns through the DataTable's
            // case-insensitive column lookup when no column matches exactly.
            gfx_table[0].DrawString(dbTable.Rows[i]["x1"].ToString().todouble(0).round(3).ToString("F3"), fnt2, black, new XRect(130, y + 30, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
            double y1 = y + 57;
            gfx_table[0].DrawLine(p1, new System.Drawing.PointF(20, (float)y1), new System.Drawing.PointF((int)tablePage[0].Width.Value, (float)y1));
            // The extra separator at x 210 divides the X1 and Y1 cells.
            gfx_table[0].DrawLine(p1, new System.Drawing.PointF(210, (float)y + 20), new System.Drawing.PointF(210, (float)y1));
            gfx_table[0].DrawLine(p1, new System.Drawing.PointF(45, 153), new System.Drawing.PointF(45, (float)y1));
            gfx_table[0].DrawLine(p1, new System.Drawing.PointF(125, (float)y + 20), new System.Drawing.PointF(125, (float)y1));
            gfx_table[0].DrawLine(p1, new System.Drawing.PointF(20, 173), new System.Drawing.PointF(20, (float)y1));
            gfx_table[0].DrawLine(p1, new System.Drawing.PointF((float)tablePage[0].Width.Value, 153), new System.Drawing.PointF((float)tablePage[0].Width.Value, (float)y1));
            gfx_table[0].DrawLine(p1, new Point(20, 173), new Point((int)tablePage[0].Width.Value, 173));
            gfx_table[0].DrawString(dbTable.Rows[i]["y1"].ToString().todouble(0).round(3).ToString("F3"), fnt2, black, new XRect(230, y + 30, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[0].DrawLine(p1, new System.Drawing.PointF(300, 153), new System.Drawing.PointF(300, (float)y1));
            string dsc = "";
            //This if chain writes the description of the warning, whereas the code used is only two characters long
            if (dbTable.Rows[i]["Reason"].ToString() is var @string && @string == "OB")
            {
                dsc = "Out of Bounds";
            }
            else if (dbTable.Rows[i]["Reason"].ToString() is var string1 && string1 == "AL")
            {
                dsc = "Ambigious Location";
            }
            else if (dbTable.Rows[i]["Reason"].ToString() is var string2 && string2 == "OL")
            {
                dsc = "Obscure Location";
            }
            else if (dbTable.Rows[i]["Reason"].ToString() is var string3 && string3 == "AG")
            {
                dsc = "Above Ground Location";
            }
            else if (dbTable.Rows[i]["Reason"].ToString() is var string4 && string4 == "DL")
            {
                dsc = "Damaged Location";
            }
            else if (dbTable.Rows[i]["Reason"].ToString() is var string5 && string5 == "OT")
            {
                dsc = "Other";
            }
            else if (dbTable.Rows[i]["Reason"].ToString() is var string6 && string6 == "CI")
            {
                dsc = "Possibly Corrupt Image";
            }
            else if (dbTable.Rows[i]["Reason"].ToString() is var string7 && string7 == "BL")
            {
                dsc = "Blunder";
            }
            else if (dbTable.Rows[i]["Reason"].ToString() is var string8 && string8 == "OU")
            {
                dsc = "Outlier";
            }
            // The description shares the line of the coordinate values, to the right of the
            // separator at 300.
            gfx_table[0].DrawString(dsc, fnt2, black, new XRect(330, y + 30, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
        }
        /// <summary>
        /// Later-page variant drawing into gfx_table[page], while the page size still comes from
        /// tablePage[0]; the data row i + curcid - 1 and the Reason row point are the same index,
        /// 10*page + i. Example: page 1 and i 0 print "11)" from row 10.
        /// </summary>
        public void drawRow_RestOf_Pages_unused(int i, XGraphics[] gfx_table, PdfPage[] tablePage, DataTable dbTable, int page)
        {
            XBrush black = XBrushes.Black;
            var fnt2 = new XFont("Times", 12, XFontStyle.Regular);
            Pen p1 = new Pen(Color.Black);
            var fnt4 = new XFont("Times", 10, XFontStyle.Bold);
            var fnt3 = new XFont("Times", 10, XFontStyle.Regular);
            string ID;
            double y;
            double a = 28.5;
            double b = i * a;
            int curcid = (10 * page) + 1;
            int point = (10 * page) + i;
            ID = (i + curcid).ToString() + ")";
            y = i * 60 + 183;
            string str3 = dbTable.Rows[i + curcid - 1]["ID"].ToString();
            gfx_table[page].DrawString(ID, fnt3, XBrushes.Red, new XRect(0, y, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
            double y1 = y + 57;
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF(20, 173), new System.Drawing.PointF(20, (float)y1));
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF((float)tablePage[0].Width.Value, 173), new System.Drawing.PointF((float)tablePage[0].Width.Value, (float)y1));
            gfx_table[page].DrawLine(p1, new Point(20, 173), new Point((int)tablePage[0].Width.Value, 173));
            gfx_table[page].DrawString(str3, fnt4, XBrushes.Blue, new XRect(50, y, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF(20, (float)y + 20), new System.Drawing.PointF((int)tablePage[0].Width.Value, (float)y + 20));
            XImage image = LorviTec.Properties.Resources._checked.ToXImage();
            XImage image2 = LorviTec.Properties.Resources._unchecked.ToXImage();
            dbTable.AcceptChanges();
            // Same USE test as the first-page variant: a DBNull cell or a string that is not a
            // boolean throws here.
            if (System.Convert.ToBoolean(dbTable.Rows[i + curcid - 1]["USE"]))
            {
                gfx_table[page].DrawImage(image, 30, y);
                image.Dispose();
            }
            else
            {
                gfx_table[page].DrawImage(image2, 30, y);
                image.Dispose();
            }
            image2.Dispose();
            // The X1 cell is placed at y on the ID line, while Y1 and the description sit at y+30.
            gfx_table[page].DrawString(dbTable.Rows[i + curcid - 1]["x1"].ToString().todouble(0).round(3).ToString("F3"), fnt2, black, new XRect(130, y, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[page].DrawLine(p1, new Point(20, (int)y1), new Point((int)tablePage[0].Width.Value, (int)y1));
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF(210, (float)y + 20), new System.Drawing.PointF(210, (float)y1));
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF(45, 153), new System.Drawing.PointF(45, (float)y1));
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF(125, (float)y + 20), new System.Drawing.PointF(125, (float)y1));
            gfx_table[page].DrawString(dbTable.Rows[i + curcid - 1]["y1"].ToString().todouble(0).round(3).ToString("F3"), fnt2, black, new XRect(230, y + 30, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF(300, 153), new System.Drawing.PointF(300, (float)y1));
            string dsc = "";
            // Same code table as the first-page variant, read through point, which equals the data
            // row used above.
            if (dbTable.Rows[point]["Reason"].ToString() is var @string && @string == "OB")
            {
                dsc = "Out of Bounds";
            }
            else if (dbTable.Rows[point]["Reason"].ToString() is var string1 && string1 == "AL")
            {
                dsc = "Ambigious Location";
            }
            else if (dbTable.Rows[point]["Reason"].ToString() is var string2 && string2 == "OL")
            {
                dsc = "Obscure Location";
            }
            else if (dbTable.Rows[point]["Reason"].ToString() is var string3 && string3 == "AG")
            {
                dsc = "Above Ground Location";
            }
            else if (dbTable.Rows[point]["Reason"].ToString() is var string4 && string4 == "DL")
            {
                dsc = "Damaged Location";
            }
            else if (dbTable.Rows[point]["Reason"].ToString() is var string5 && string5 == "OT")
            {
                dsc = "Other";
            }
            else if (dbTable.Rows[point]["Reason"].ToString() is var string6 && string6 == "CI")
            {
                dsc = "Possibly Corrupt Image";
            }
            else if (dbTable.Rows[point]["Reason"].ToString() is var string7 && string7 == "BL")
            {
                dsc = "Blunder";
            }
            else if (dbTable.Rows[point]["Reason"].ToString() is var string8 && string8 == "OU")
            {
                dsc = "Outlier";
            }
            gfx_table[page].DrawString(dsc, fnt2, black, new XRect(330, y + 30, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
        }
        /// <summary>
        /// Last-page variant: ID, USE, X1 and Y1 come from row cur_point - 1, while the Reason
        /// comes from row cid = 10*page + i, so both describe one row only when cur_point equals
        /// cid + 1. Example: page 2 and i 5 print "26)" and read the Reason from row 25.
        /// </summary>
        public void drawRow_Last_Page_unused(int i, XGraphics[] gfx_table, PdfPage[] tablePage, DataTable dbTable, int page, int cur_point)
        {
            string str3 = dbTable.Rows[cur_point - 1]["ID"].ToString();
            XBrush black = XBrushes.Black;
            var fnt2 = new XFont("Times", 12, XFontStyle.Regular);
            Pen p1 = new Pen(Color.Black);
            var fnt4 = new XFont("Times", 10, XFontStyle.Bold);
            var fnt3 = new XFont("Times", 10, XFontStyle.Regular);
            string ID;
            double y;
            double a = 28.5;
            double b = i * a;
            int curcid = (10 * page) + 1;
            int cid = (page * 10) + i;
            ID = (i + curcid).ToString() + ")";
            y = i * 60 + 183;
            gfx_table[page].DrawString(ID, fnt3, XBrushes.Red, new XRect(0, y, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
            double y1 = y + 57;
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF(20, 173), new System.Drawing.PointF(20, (float)y1));
            // Here the right border starts at 153 while the left border starts at 173.
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF((float)tablePage[0].Width.Value, 153), new System.Drawing.PointF((float)tablePage[0].Width.Value, (float)y1));
            gfx_table[page].DrawLine(p1, new Point(20, 173), new Point((int)tablePage[0].Width.Value, 173));
            gfx_table[page].DrawString(str3, fnt4, XBrushes.Blue, new XRect(50, y, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF(20, (float)y + 20), new System.Drawing.PointF((int)tablePage[0].Width.Value, (float)y + 20));
            XImage image = LorviTec.Properties.Resources._checked.ToXImage();
            XImage image2 = LorviTec.Properties.Resources._unchecked.ToXImage();
            dbTable.AcceptChanges();
            if (System.Convert.ToBoolean(dbTable.Rows[cur_point - 1]["USE"]))
            {
                gfx_table[page].DrawImage(image, 30, y);
                image.Dispose();
            }
            else
            {
                gfx_table[page].DrawImage(image2, 30, y);
                image.Dispose();
            }
            image2.Dispose();
            // X1 sits at y+30 here, on the coordinate line, as in the first-page variant.
            gfx_table[page].DrawString(dbTable.Rows[cur_point - 1]["x1"].ToString().todouble(0).round(3).ToString("F3"), fnt2, black, new XRect(130, y + 30, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[page].DrawLine(p1, new Point(20, (int)y1), new Point((int)tablePage[0].Width.Value, (int)y1));
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF(210, (float)y + 20), new System.Drawing.PointF(210, (float)y1));
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF(45, 153), new System.Drawing.PointF(45, (float)y1));
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF(125, (float)y + 20), new System.Drawing.PointF(125, (float)y1));
            gfx_table[page].DrawString(dbTable.Rows[cur_point - 1]["y1"].ToString().todouble(0).round(3).ToString("F3"), fnt2, black, new XRect(230, y + 30, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[page].DrawLine(p1, new System.Drawing.PointF(300, 153), new System.Drawing.PointF(300, (float)y1));
            string dsc = "";
            // The Reason is read through cid, not cur_point - 1 as for the other cells.
            if (dbTable.Rows[cid]["Reason"].ToString() is var @string && @string == "OB")
            {
                dsc = "Out of Bounds";
            }
            else if (dbTable.Rows[cid]["Reason"].ToString() is var string1 && string1 == "AL")
            {
                dsc = "Ambigious Location";
            }
            else if (dbTable.Rows[cid]["Reason"].ToString() is var string2 && string2 == "OL")
            {
                dsc = "Obscure Location";
            }
            else if (dbTable.Rows[cid]["Reason"].ToString() is var string3 && string3 == "AG")
            {
                dsc = "Above Ground Location";
            }
            else if (dbTable.Rows[cid]["Reason"].ToString() is var string4 && string4 == "DL")
            {
                dsc = "Damaged Location";
            }
            else if (dbTable.Rows[cid]["Reason"].ToString() is var string5 && string5 == "OT")
            {
                dsc = "Other";
            }
            else if (dbTable.Rows[cid]["Reason"].ToString() is var string6 && string6 == "CI")
            {
                dsc = "Possibly Corrupt Image";
            }
            else if (dbTable.Rows[cid]["Reason"].ToString() is var string7 && string7 == "BL")
            {
                dsc = "Blunder";
            }
            else if (dbTable.Rows[cid]["Reason"].ToString() is var string8 && string8 == "OU")
            {
                dsc = "Outlier";
            }
            // An unmatched code leaves dsc empty, so nothing shows in the cell at 330.
            gfx_table[page].DrawString(dsc, fnt2, black, new XRect(330, y + 30, (double)tablePage[0].Width - 10, (double)tablePage[0].Height - 70), XStringFormats.TopLeft);
        }
    }
}
