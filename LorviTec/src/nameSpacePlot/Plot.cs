/*
 * Computes horizontal error statistics for pairs of points read from a DataTable with X1, Y1, X2,
 * Y2 and USE columns, and draws two views of those errors into PictureBoxes: a circular scatter of
 * per-point offsets with CE90/CE95 rings, and a vector plot of arrows over a map screenshot.
 * ErrorStatisticsCalculations, DrawCircularPlot and DrawVectorPlot each start with InitDataTable,
 * which resets the shared list of lists, the row count and the table reference. Every statistic
 * and min/max helper loops over those and skips rows whose USE flag is false. Calculations then
 * fills the public result fields in dependency order. PtSelectUsingVectorPlotRowNumber reads the
 * screen positions and flags left by the most recent DrawVectorPlot.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using nameSpaceSymbolStyle;
namespace nameSpacePlot
{
    public class Plot
    {
        /// <summary>
        /// Column store indexed by slot: 0..3 hold raw X1, Y1, X2, Y2 per row, 4 and 5 hold X2-X1
        /// and Y2-Y1, and 6..14 (added only by arrayUpdates) hold vector-plot pixel data. Each slot
        /// has one entry per table row, so a row index addresses the same point in every slot.
        /// </summary>
        private ArrayList Arraylist_BigArray = new ArrayList();
        /// <summary>
        /// Count of rows with USE set, written as a side effect of MeanSquareError.
        /// </summary>
        public int _intObservations = 0;
        public double _dblBIAS = 0.0;
        /// <summary>
        /// These two factors turn the average of the X and Y standard deviations into _radiusCE90
        /// and _radiusCE95 at the end of Calculations.
        /// </summary>
        double douMultiplierCE90 = 2.146;
        double douMultiplierCE95 = 2.4477;
        private int intTRow;
        private int intTColumn;
        /// <summary>
        /// Data value that maps to 100 pixels (times scaleFactor) from the centre of the circular
        /// plot. It is kept between calls and only reassigned when the search in DrawCircularPlot
        /// finds a step.
        /// </summary>
        private double _intMaxRadius = 0.0;
        /// <summary>
        /// One flag per row, set true when DrawVectorPlot draws that row; hit-testing ignores rows
        /// whose flag is false.
        /// </summary>
        private bool[] _blnVecorPlot;
        public double _RootErrorX = 0.0;
        public double _RootErrorY = 0.0;
        public double _ratio = 0;
        public double _radiusCE90 = 0;
        public double _radiusCE95 = 0;
        private double _dblDeltaX = 0;
        private double _dblDeltaY = 0;

        /// <summary>
        /// Table from the latest InitDataTable call; the statistics read its USE column by row
        /// index, so it must stay in step with the lists in Arraylist_BigArray.
        /// </summary>
        private DataTable _dtbDataTable;

        public double _dblMaxDeltaX = 0;
        public double _dblMinDeltaX = 0;
        public double _dblMeanDeltaX = 0;
        public double _dblMeanMagX = 0;

        public double _dblMaxDeltaY = 0;
        public double _dblMinDeltaY = 0;
        public double _dblMeanDeltaY = 0;
        public double _dblMeanMagY = 0;

        public double _dblSkewDeltaX = 0;
        public double _dblSkewDeltaY = 0;

        public double _dblRMSER = 0;
        public double _dblNSSDA95 = 0;
        public double _dblConfidenceInterval = 0;

        /// <summary>
        /// These start at 1 and are overwritten by calcConfidenceInterval during Calculations, so
        /// CE radii computed before any calculation use this default.
        /// </summary>
        public double _dblSDX = 1;
        public double _dblSDY = 1;
        public double _dblSdH = 1;
        public double _dblSdRmseH = 1;
        private int intVectorPlotXSize = 0;
        private int intVectorPlotYSize = 0; 
        /// <summary>
        /// Rebuilds slots 0..5 from the table. Clearing first drops any vector-plot slots 6..14, so
        /// callers that need them must run arrayUpdates afterwards.
        /// </summary>
        private void InitDataTable(DataTable datatab1)
        {
            _dtbDataTable = datatab1;
            Arraylist_BigArray.Clear();
            Arraylist_BigArray.Add(new ArrayList()); //0
            Arraylist_BigArray.Add(new ArrayList()); //1
            Arraylist_BigArray.Add(new ArrayList()); //2
            Arraylist_BigArray.Add(new ArrayList()); //3
            // intTRow is the loop bound used by every statistics method, so it must match the
            // number of rows in _dtbDataTable.
            intTRow = datatab1.Rows.Count;
            intTColumn = datatab1.Columns.Count;
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                (Arraylist_BigArray[0] as ArrayList).Add(datatab1.Rows[thisrow]["X1"]);
                (Arraylist_BigArray[1] as ArrayList).Add(datatab1.Rows[thisrow]["Y1"]);
                (Arraylist_BigArray[2] as ArrayList).Add(datatab1.Rows[thisrow]["X2"]);
                (Arraylist_BigArray[3] as ArrayList).Add(datatab1.Rows[thisrow]["Y2"]);
            }
            // Delta slots 4 and 5 are filled in a second pass because they depend on the raw slots
            // already holding every row.
            Arraylist_BigArray.Add(new ArrayList()); //4
            Arraylist_BigArray.Add(new ArrayList()); //5
            for (int drow = 0; drow < intTRow; drow++)
            {
                // For a used row the delta is second point minus first, e.g. X1 = 10.0 and X2 =
                // 10.3 give 0.3. Unused rows get 0 in both slots so the lists keep a slot for them
                // and later index lookups by row still line up.
                if (Convert.ToBoolean(datatab1.Rows[drow]["USE"]))
                {
                    if ((Arraylist_BigArray[2] as ArrayList)[drow] != DBNull.Value && (Arraylist_BigArray[0] as ArrayList)[drow] != DBNull.Value)
                    {
                        (Arraylist_BigArray[4] as ArrayList).Insert(drow, Convert.ToDouble((Arraylist_BigArray[2] as ArrayList)[drow]) - Convert.ToDouble((Arraylist_BigArray[0] as ArrayList)[drow]));
                    }
                    if ((Arraylist_BigArray[3] as ArrayList)[drow] != DBNull.Value && (Arraylist_BigArray[1] as ArrayList)[drow] != DBNull.Value)
                    {
                        (Arraylist_BigArray[5] as ArrayList).Insert(drow, Convert.ToDouble((Arraylist_BigArray[3] as ArrayList)[drow]) - Convert.ToDouble((Arraylist_BigArray[1] as ArrayList)[drow]));
                    }
                }
                else
                {
                    (Arraylist_BigArray[4] as ArrayList).Insert(drow, Convert.ToDouble(0));
                    (Arraylist_BigArray[5] as ArrayList).Insert(drow, Convert.ToDouble(0));
                }
            }
        }

        /// <summary>
        /// Fills the statistics and delta extremes without drawing. The extremes are taken after
        /// Calculations, over used rows only.
        /// </summary>
        public void ErrorStatisticsCalculations(DataTable dblDataTable)
        {
            InitDataTable(dblDataTable);
            Calculations();
            // getMax and getMin read _dtbDataTable and intTRow, so they only give meaningful
            // results after InitDataTable has set both for this table.
            _dblMaxDeltaX = getMax((double[])(Arraylist_BigArray[4] as ArrayList).ToArray(typeof(double)));
            _dblMinDeltaX = getMin((double[])(Arraylist_BigArray[4] as ArrayList).ToArray(typeof(double)));
            _dblMaxDeltaY = getMax((double[])(Arraylist_BigArray[5] as ArrayList).ToArray(typeof(double)));
            _dblMinDeltaY = getMin((double[])(Arraylist_BigArray[5] as ArrayList).ToArray(typeof(double)));
        }

        /// <summary>
        /// Draws a fresh bitmap into the box: axes and ticks, CE90 (red) and CE95 (green) circles,
        /// a plus per used point coloured by the threshold, an optional highlight circle, and axis
        /// labels. The statistics are recomputed first because the circle radii and the plot scale
        /// depend on them.
        /// </summary>
        public void DrawCircularPlot(ref PictureBox display, DataTable CircularDataTable, int HighLight, double dblThreshold)
        {
            display.BorderStyle = BorderStyle.None;
            InitDataTable(CircularDataTable);
            Calculations();
            // The layout is designed for a 240 x 220 canvas; any other width scales it by the
            // whole number Width / 240, e.g. a 480-wide box gives scaleFactor 2 and a 480 x 440
            // bitmap.
            int scaleFactor = 0;
            if(display.Width == 240 && display.Height == 220){
                scaleFactor = 1;
            }
            else scaleFactor = display.Width / 240;
            // Fixed layout points scaled together: the axis origin sits at (135, 104) times
            // scaleFactor, inside a frame starting at x = 30.
            int CWidth = 240*scaleFactor;
            int CHeight = 220*scaleFactor;
            int Centerx = 135*scaleFactor;
            int Centery = 104*scaleFactor;
            int RightX = 235*scaleFactor;
            int bottomY = 204*scaleFactor;
            int LeftX = 35*scaleFactor;
            int TopY = 4*scaleFactor;

            //Create a size.
            display.SizeMode = PictureBoxSizeMode.StretchImage;
            Bitmap newPicture = new Bitmap(CWidth, CHeight);
            display.ClientSize = new Size(display.Width, display.Height);
            display.Image = (Image)newPicture;
            newPicture.SetResolution(300, 300);
            Graphics graph = Graphics.FromImage((Image)newPicture);
            graph.SmoothingMode = SmoothingMode.AntiAlias; //for smooth circle
            graph.Clear(Color.White);
            Pen TheBlackPen = new Pen(Color.Black, 1); //may get wider with better resolutions
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SymbolStyle ss = new SymbolStyle();
            // The vertical and horizontal axes cross at (Centerx, Centery), which is where a zero
            // delta is drawn.
            graph.DrawLine(new Pen(Color.Black, 1), Centerx, TopY, Centerx, bottomY);
            graph.DrawLine(new Pen(Color.Black, 1), LeftX, Centery, RightX, Centery);
            float[] dashValues = { 5*scaleFactor, 2*scaleFactor };
            Pen blackPen = new Pen(Color.Black, 1);
            blackPen.DashPattern = dashValues;
            Font newGraphFont = new Font("Microsoft Sans Serif", 2, FontStyle.Regular);
            if (scaleFactor > 1)
            {
                newGraphFont = new Font("Microsoft Sans Serif", 6, FontStyle.Regular);
            }
            //Top Rectangle of the plot
            
            graph.DrawRectangle(TheBlackPen, (int)30*scaleFactor, 0, 209 * scaleFactor, 208*scaleFactor);
            // Ticks every 25 * scaleFactor pixels. Horizontal ticks sit at i - 31 * scaleFactor,
            // so at scale 1 the loop value 135 lands on y = 104, the centre line. That keeps the
            // ticks on both axes in step with the origin.
            for (int i = LeftX; i <= CWidth; i += 25 * scaleFactor)
            {
                graph.DrawLine(blackPen, new Point(i, Centery - 5 * scaleFactor), new Point(i, Centery));
                graph.DrawLine(blackPen, new Point(Centerx - 5 * scaleFactor, i - 31 * scaleFactor), new Point(Centerx, i - 31 * scaleFactor));
                graph.DrawLine(blackPen, new Point(i, Centery), new Point(i, Centery + 5 * scaleFactor));
                graph.DrawLine(blackPen, new Point(Centerx, i - 31 * scaleFactor), new Point(Centerx + 5 * scaleFactor, i - 31 * scaleFactor));
                graph.DrawLine(blackPen, new Point(i, CHeight - 14 * scaleFactor), new Point(i, CHeight - 12 * scaleFactor));
                graph.DrawLine(blackPen, new Point(LeftX - 5 * scaleFactor, i - 31 * scaleFactor), new Point(LeftX - 3 * scaleFactor, i - 31 * scaleFactor));
                graph.DrawLine(blackPen, new Point(i, 0 ), new Point(i, 0 + 2 * scaleFactor));
                graph.DrawLine(blackPen, new Point(CWidth - 3 * scaleFactor, i - 31 * scaleFactor), new Point(CWidth, i - 31 * scaleFactor));
            }
            
            //Draw X
            graph.DrawString("X", newGraphFont, Brushes.Black, new Point(CWidth - 10*scaleFactor, 90 * scaleFactor));
            //Draw Y
            graph.DrawString("Y", newGraphFont, Brushes.Black, new Point(Centerx + 6 * scaleFactor, 0));

            _dblMaxDeltaX = getMax((double[])(Arraylist_BigArray[4] as ArrayList).ToArray(typeof(double)));
            _dblMinDeltaX = getMin((double[])(Arraylist_BigArray[4] as ArrayList).ToArray(typeof(double)));
            _dblMaxDeltaY = getMax((double[])(Arraylist_BigArray[5] as ArrayList).ToArray(typeof(double)));
            _dblMinDeltaY = getMin((double[])(Arraylist_BigArray[5] as ArrayList).ToArray(typeof(double)));
            // Largest absolute X or Y delta among used rows, or the larger CE radius if that is
            // bigger, so both the points and the circles fit inside the scaled radius.
            double ratio = Math.Max(Math.Max(getAbsMax((double[])(Arraylist_BigArray[4] as ArrayList).ToArray(typeof(double))), getAbsMax((double[])(Arraylist_BigArray[5] as ArrayList).ToArray(typeof(double)))), Math.Max(_radiusCE90, _radiusCE95)); //create radius to scale beyond the range of data
            // Rounds the extent up to the next multiple of 4 strictly above it, e.g. ratio 9.3
            // gives 12. The loop limit ratio + 6 always reaches such a multiple.
            for (int j = 0; j < ratio + 6; j += 4)
            {
                if (ratio < j)
                {
                    _intMaxRadius = j;
                    break;
                }
            }
            // When the extent is below 4 the step of 4 is too coarse, so it is replaced with the
            // next whole number, e.g. 2.3 gives 3.
            if (_intMaxRadius == 4)
            {
                _intMaxRadius = Math.Ceiling(ratio);
            }
            // When the extent is at most 1 (ceiling 1), a finer step of 0.04 is used, e.g. 0.7
            // gives about 0.72.
            if (_intMaxRadius == 1)
            {
                for (double j = 0; j < ratio + 0.06; j += 0.04)
                {
                    if (ratio < j)
                    {
                        _intMaxRadius = j;
                        break;
                    }
                }
            }

            Pen aPen = new Pen(Color.Red, 1);
            // Data is scaled by 100 * scaleFactor / _intMaxRadius pixels per unit. The bounding
            // box of the circle starts one radius up and left of the centre and spans two radii,
            // e.g. radius 3 with max radius 12 at scale 1 gives a 50-pixel circle.
            double x1 = Centerx - (_radiusCE90 * 100 * scaleFactor / _intMaxRadius);
            double y1 = Centery - (_radiusCE90 * 100 * scaleFactor / _intMaxRadius);
            double a = (_radiusCE90 * 100 * scaleFactor / _intMaxRadius) * 2;
            graph.DrawEllipse(aPen, (float)x1, (float)y1, (float)a, (float)a);

            Pen aPen2 = new Pen(Color.Green, 1);
            double x1_2 = Centerx - (_radiusCE95 * 100 * scaleFactor / _intMaxRadius);
            double y1_2 = Centery - (_radiusCE95 * 100 * scaleFactor / _intMaxRadius);
            double a_2 = (_radiusCE95 * 100 * scaleFactor / _intMaxRadius) * 2;
            graph.DrawEllipse(aPen2, (float)x1_2, (float)y1_2, (float)a_2, (float)a_2);

            // The symbol style is reset to a blue plus on every row because the red branch changes
            // it for the previous point.
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                ss.BorderColor = Color.Blue;
                ss.BorderThickness = 1;
                ss.SymbolSize = 7;
                ss.SymbolType = SymbolStyle.SymbolTypeEnum.Plus;
                if (Convert.ToBoolean(CircularDataTable.Rows[thisrow]["USE"]))
                {
                    _dblDeltaX = Convert.ToDouble((Arraylist_BigArray[4] as ArrayList)[thisrow]) * Convert.ToDouble((Arraylist_BigArray[4] as ArrayList)[thisrow]);
                    _dblDeltaY = Convert.ToDouble((Arraylist_BigArray[5] as ArrayList)[thisrow]) * Convert.ToDouble((Arraylist_BigArray[5] as ArrayList)[thisrow]);
                    // Points whose planar error sqrt(dX² + dY²) is equal to or above dblThreshold
                    // are drawn red; e.g. dX 3 and dY 4 give 5, which is red for a threshold of 5.
                    if (dblThreshold <= Math.Sqrt(_dblDeltaX + _dblDeltaY))
                    {
                        ss.BorderColor = Color.Red;
                        ss.BorderThickness = 1;
                        ss.SymbolSize = 7;
                        ss.SymbolType = SymbolStyle.SymbolTypeEnum.Plus;
                        // Screen Y is subtracted from Centery because bitmap rows grow downward
                        // while positive Y deltas plot upward.
                        ss.DrawSymbol(ref graph, new PointF(Centerx + (float)((Convert.ToDouble((Arraylist_BigArray[4] as ArrayList)[thisrow]) * 100 * scaleFactor / _intMaxRadius)), Centery - (float)((Convert.ToDouble((Arraylist_BigArray[5] as ArrayList)[thisrow]) * 100 * scaleFactor / _intMaxRadius))));
                    }
                    else
                    {
                        ss.DrawSymbol(ref graph, new PointF(Centerx + (float)((Convert.ToDouble((Arraylist_BigArray[4] as ArrayList)[thisrow]) * 100 * scaleFactor / _intMaxRadius)), Centery - (float)((Convert.ToDouble((Arraylist_BigArray[5] as ArrayList)[thisrow]) * 100 * scaleFactor / _intMaxRadius))));
                    }
                }
            }
            ss.BorderColor = Color.Red;
            ss.BorderThickness = 1;
            ss.SymbolSize = 8;
            ss.SymbolType = SymbolStyle.SymbolTypeEnum.Circle;
            // A negative HighLight means no selection; otherwise that row gets a larger red circle
            // on top, only if it is marked for use.
            if (HighLight > -1)
            {
                if (Convert.ToBoolean(CircularDataTable.Rows[HighLight]["USE"]))
                {
                    ss.DrawSymbol(ref graph, new PointF(Centerx + (float)((Convert.ToDouble((Arraylist_BigArray[4] as ArrayList)[HighLight]) * 100 * scaleFactor / _intMaxRadius)), Centery - (float)((Convert.ToDouble((Arraylist_BigArray[5] as ArrayList)[HighLight]) * 100 * scaleFactor / _intMaxRadius))));
                }
            }

            // calculate the grid scale
            float labelspacer = (float)(_intMaxRadius / 4);
            // Each 25-pixel tick step is a quarter of _intMaxRadius, since that radius spans 100
            // pixels. The counters run from -3 upward so that the centre tick reads 0.
            int counter1 = -3;
            int counter2 = -3;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            // Y labels go from top to bottom: at scale 1 the loop visits y = 25 to 175 with
            // counters -3..3. Multiplying by -1 puts the positive value 3 * labelspacer at the
            // top.
            for (int i = 25*scaleFactor; i <= CHeight-25*scaleFactor; i += 25 * scaleFactor)
            {
                graph.DrawString((labelspacer * -1 * counter1).ToString(), newGraphFont, Brushes.Black, new Point(15 * scaleFactor, i - 1 * scaleFactor), sf);
                counter1 += 1;
            }
            // X labels run x = 60 to 210 at scale 1; counter 0 falls on x = 135, the vertical
            // axis.
            for (int i = 60*scaleFactor; i <= CWidth-25*scaleFactor; i += 25 * scaleFactor)
            {
                graph.DrawString((labelspacer * counter2).ToString(), newGraphFont, Brushes.Black, new Point(i, 210 * scaleFactor), sf);
                counter2 += 1;
            }
        }

        public void AspectRatio_VectorPlotCanvas(double Xrange, double YRange)
        {
            double Aspectratio = Xrange / YRange;
            if(Aspectratio < 1)
            {
            }
            else if(Aspectratio > 1)
            {
            }
        }
        
        /// <summary>
        /// Draws the vector plot: loads and resizes the map screenshot as the background, projects
        /// each used row's two points into pixel space, and draws a green dot at the first point
        /// with an arrow toward the second. Each arrow's length is multiplied by ScaleFactor and it
        /// is red or blue by the threshold. It also records the pixel data in slots 6..14 and the
        /// _blnVecorPlot flags for later hit-testing.
        /// </summary>
        public void DrawVectorPlot(ref PictureBox vectordisplay, DataTable VectorDataTable, int HighLight, MapWinGIS.Extents fullShpfileExtents, int ScaleFactor, double dblThreshold, string axMapScreenShot)
        {

            double left = 0;
            double top = 0;
            double right = 0;
            double bottom = 0;
            double felev = 0;
            double melev = 0;
            // Only the left, top, right and bottom bounds are used; the two other out values are
            // ignored.
            fullShpfileExtents.GetBounds(out left, out  top, out felev, out  right, out  bottom, out  melev);

            InitDataTable(VectorDataTable);
          
            int x = vectordisplay.Width;
            int y = vectordisplay.Height;
            // Sized to the current row count so each row has its own drawn flag; rows that are not
            // drawn stay false.
            _blnVecorPlot = new bool[intTRow];
            
            // The two spans convert map units to pixels. The Y span is bottom minus top, and Y is
            // then flipped against image height so that a Y equal to top lands on the last pixel
            // row.
            double dblFileX_range = right - left;
            double dblFileY_range = bottom - top;
            // Must follow InitDataTable, which clears the list store down to slots 0..5; this adds
            // slots 6..14 back before the loop inserts into them.
            arrayUpdates();
            Bitmap newPicture = new Bitmap(vectordisplay.Width, vectordisplay.Height);

            // Replaces the blank bitmap with the screenshot file. Backslashes in the path are
            // swapped for the platform separator so the same path string works where the separator
            // differs.
            newPicture = (Bitmap)Image.FromFile(axMapScreenShot.Replace('\\', System.IO.Path.DirectorySeparatorChar), true);
            System.Drawing.Size resizedImageSize = new System.Drawing.Size();
            resizedImageSize.Width = x;
            resizedImageSize.Height = y;
            // Stretches the screenshot to the box size so pixel coordinates computed from x and y
            // match the background.
            newPicture = (Bitmap)resizeImage(newPicture, resizedImageSize);
            
            vectordisplay.ClientSize = new Size(vectordisplay.Width, vectordisplay.Height);
            newPicture.SetResolution(300, 300);
            vectordisplay.Image = (Image)newPicture;
           

            //Create an artist
            Graphics graph = Graphics.FromImage((Image)newPicture);
            graph.SmoothingMode = SmoothingMode.AntiAlias; //for smooth line
            //Create a pencil
            Pen VectorLinePen = new Pen(Color.Blue, 1);
            // Gives each vector line an arrowhead at its end point, showing the direction from the
            // first position to the second.
            AdjustableArrowCap someCap = new AdjustableArrowCap(3, 3, false);
            VectorLinePen.CustomEndCap = someCap;
            //Prepare drawing symbols
            SymbolStyle ss = new SymbolStyle();

            PointF VectorPoint = new PointF();

            // The statistics here (slots 4 and 5) come from InitDataTable, not Calculations, so
            // the public statistic fields are left as they were.
            for (int i = 0; i < intTRow; i++)
            {
                // Used rows get pixel positions: slot 6 is (X1 - left) / X span * width, e.g. left
                // 1000, right 2000, width 500 and X1 1500 give 250. Slots 8 and 9 hold the second
                // point, 10 and 11 the pixel offsets. Unused rows get 0 in every slot so that row
                // indexes stay aligned for later lookups.
                if (Convert.ToBoolean(VectorDataTable.Rows[i]["USE"]))
                {
                    
                    (Arraylist_BigArray[6] as ArrayList).Insert(i, (Convert.ToDouble((Arraylist_BigArray[0] as ArrayList)[i]) - left) / dblFileX_range * x);
                    (Arraylist_BigArray[7] as ArrayList).Insert(i, y - (Convert.ToDouble((Arraylist_BigArray[1] as ArrayList)[i]) - top) / dblFileY_range * y);
                    (Arraylist_BigArray[8] as ArrayList).Insert(i, (Convert.ToDouble((Arraylist_BigArray[2] as ArrayList)[i]) - left) / dblFileX_range * x);
                    (Arraylist_BigArray[9] as ArrayList).Insert(i, y - (Convert.ToDouble((Arraylist_BigArray[3] as ArrayList)[i]) - top) / dblFileY_range * y);
                    (Arraylist_BigArray[10] as ArrayList).Insert(i, Convert.ToDouble((Arraylist_BigArray[8] as ArrayList)[i]) - Convert.ToDouble((Arraylist_BigArray[6] as ArrayList)[i]));
                    (Arraylist_BigArray[11] as ArrayList).Insert(i, Convert.ToDouble((Arraylist_BigArray[9] as ArrayList)[i]) - Convert.ToDouble((Arraylist_BigArray[7] as ArrayList)[i]));
                    // Angle of the pixel offset; with slot 12 as its length, cos and sin rebuild
                    // the offset. Slots 13 and 14 end up at start + ScaleFactor * offset, e.g.
                    // offset (2, -1) with ScaleFactor 50 ends 100 pixels right and 50 up.
                    double dblArrowDirection = Math.Atan2(Convert.ToDouble((Arraylist_BigArray[11] as ArrayList)[i]), Convert.ToDouble((Arraylist_BigArray[10] as ArrayList)[i]));
                    (Arraylist_BigArray[12] as ArrayList).Insert(i, Math.Sqrt(Convert.ToDouble((Arraylist_BigArray[10] as ArrayList)[i]) * Convert.ToDouble((Arraylist_BigArray[10] as ArrayList)[i]) + Convert.ToDouble((Arraylist_BigArray[11] as ArrayList)[i]) * Convert.ToDouble((Arraylist_BigArray[11] as ArrayList)[i])));
                    (Arraylist_BigArray[13] as ArrayList).Insert(i, Convert.ToDouble((Arraylist_BigArray[6] as ArrayList)[i]) + ScaleFactor * Convert.ToDouble((Arraylist_BigArray[12] as ArrayList)[i]) * Math.Cos(dblArrowDirection));
                    (Arraylist_BigArray[14] as ArrayList).Insert(i, Convert.ToDouble((Arraylist_BigArray[7] as ArrayList)[i]) + ScaleFactor * Convert.ToDouble((Arraylist_BigArray[12] as ArrayList)[i]) * Math.Sin(dblArrowDirection));
                    // The arrow runs from the first point to the exaggerated end point, not to the
                    // real second point in slots 8 and 9.
                    float cordinatex1 = (float)Convert.ToDouble((Arraylist_BigArray[6] as ArrayList)[i]);
                    float cordinatey1 = (float)Convert.ToDouble((Arraylist_BigArray[7] as ArrayList)[i]);
                    float cordinatex2 = (float)Convert.ToDouble((Arraylist_BigArray[13] as ArrayList)[i]);
                    float cordinatey2 = (float)Convert.ToDouble((Arraylist_BigArray[14] as ArrayList)[i]);
                    VectorPoint.X = cordinatex1;
                    VectorPoint.Y = cordinatey1;
                    ss.BorderColor = Color.Green;
                    ss.BorderThickness = 1;
                    ss.SymbolSize = 4;
                    ss.FillColor = Color.Green;
                    ss.SymbolType = SymbolStyle.SymbolTypeEnum.Dot;
                    if (Convert.ToBoolean(VectorDataTable.Rows[i]["USE"]))
                    {
                        ss.DrawSymbol(ref graph, VectorPoint);
                        // Marks the row as drawn so PtSelectUsingVectorPlotRowNumber can hit-test
                        // it.
                        _blnVecorPlot[i] = true;
                        _dblDeltaX = Convert.ToDouble((Arraylist_BigArray[4] as ArrayList)[i]) * Convert.ToDouble((Arraylist_BigArray[4] as ArrayList)[i]);
                        _dblDeltaY = Convert.ToDouble((Arraylist_BigArray[5] as ArrayList)[i]) * Convert.ToDouble((Arraylist_BigArray[5] as ArrayList)[i]);
                        // The colour test uses the map-unit deltas from slots 4 and 5, not the
                        // pixel offsets, so it matches the threshold rule in DrawCircularPlot.
                        if (dblThreshold <= Math.Sqrt(_dblDeltaX + _dblDeltaY))
                        {
                            VectorLinePen.Color = Color.Red;
                            graph.DrawLine(VectorLinePen, new PointF(cordinatex1, cordinatey1), new PointF(cordinatex2, cordinatey2));
                        }
                        else
                        {
                            VectorLinePen.Color = Color.Blue;
                            graph.DrawLine(VectorLinePen, new PointF(cordinatex1, cordinatey1), new PointF(cordinatex2, cordinatey2));
                        }
                    }
                }
                else
                {
                    (Arraylist_BigArray[6] as ArrayList).Add(Convert.ToDouble(0));
                    (Arraylist_BigArray[7] as ArrayList).Add(Convert.ToDouble(0));
                    (Arraylist_BigArray[8] as ArrayList).Add(Convert.ToDouble(0));
                    (Arraylist_BigArray[9] as ArrayList).Add(Convert.ToDouble(0));
                    (Arraylist_BigArray[10] as ArrayList).Add(Convert.ToDouble(0));
                    (Arraylist_BigArray[11] as ArrayList).Add(Convert.ToDouble(0));
                    (Arraylist_BigArray[12] as ArrayList).Add(Convert.ToDouble(0));
                    (Arraylist_BigArray[13] as ArrayList).Add(Convert.ToDouble(0));
                    (Arraylist_BigArray[14] as ArrayList).Add(Convert.ToDouble(0));                    
                }
            }
            
            ss.BorderThickness = 1;
            ss.BorderColor = Color.Red;
            ss.SymbolSize = 8;
            ss.SymbolType = SymbolStyle.SymbolTypeEnum.Circle;
            // The highlight circle is placed on the first point's pixel position from slots 6 and
            // 7, which the loop above has just filled.
            if (HighLight > -1)
            {
                if (Convert.ToBoolean(VectorDataTable.Rows[HighLight]["USE"]))
                {
                    ss.DrawSymbol(ref graph, new PointF((float)Convert.ToDouble((Arraylist_BigArray[6] as ArrayList)[HighLight]), (float)Convert.ToDouble((Arraylist_BigArray[7] as ArrayList)[HighLight])));
                }
            }
        }
        /// <summary>
        /// Adds the nine vector-plot slots 6..14. The count check stops them being added twice;
        /// after InitDataTable the store holds 6 lists, so the check passes.
        /// </summary>
        private void arrayUpdates()
        {
            if (Arraylist_BigArray.Count < 14)
            {
                Arraylist_BigArray.Add(new ArrayList());  //6
                Arraylist_BigArray.Add(new ArrayList());  //7
                Arraylist_BigArray.Add(new ArrayList());  //8
                Arraylist_BigArray.Add(new ArrayList());  //9
                Arraylist_BigArray.Add(new ArrayList());  //10
                Arraylist_BigArray.Add(new ArrayList());  //11
                Arraylist_BigArray.Add(new ArrayList());  //12
                Arraylist_BigArray.Add(new ArrayList());  //13
                Arraylist_BigArray.Add(new ArrayList());  //14
            }
        }
        /// <summary>
        /// Order matters: means feed skew and the SD methods, the X and Y RMSE feed the RMSER and
        /// NSSDA values, and calcConfidenceInterval sets _dblSDX and _dblSDY, which the CE radii
        /// read on the last lines.
        /// </summary>
        private void Calculations()
        {
            _dblMeanDeltaX = MeanError((Arraylist_BigArray[4] as ArrayList).ToArray());
            _dblMeanMagX = MeanMagError((Arraylist_BigArray[4] as ArrayList).ToArray());
            _dblMeanDeltaY = MeanError((Arraylist_BigArray[5] as ArrayList).ToArray());
            _dblMeanMagY = MeanMagError((Arraylist_BigArray[5] as ArrayList).ToArray());
            // Skew reuses the means just computed; each call also computes its own standard
            // deviation around that mean.
            _dblSkewDeltaX = calcSKEW((Arraylist_BigArray[4] as ArrayList).ToArray(), _dblMeanDeltaX);
            _dblSkewDeltaY = calcSKEW((Arraylist_BigArray[5] as ArrayList).ToArray(), _dblMeanDeltaY);
            _RootErrorX = RootMeanSquareError((Arraylist_BigArray[4] as ArrayList).ToArray());
            _RootErrorY = RootMeanSquareError((Arraylist_BigArray[5] as ArrayList).ToArray());
            // calcBIAS reads _dblMeanDeltaX and _dblMeanDeltaY, so it must run after both means
            // are set.
            _dblBIAS = calcBIAS();
            _dblRMSER = calcRMSER(_RootErrorX, _RootErrorY);
            _dblNSSDA95 = calcNSSDA95(_RootErrorX, _RootErrorY);
            // Called for its side effects on _dblSDX, _dblSDY, _dblSdH and _dblSdRmseH as well as
            // for the value it returns.
            _dblConfidenceInterval = calcConfidenceInterval();
            double dblSDmax = System.Math.Max(_dblSDX, _dblSDY);
            double dblSDmin = System.Math.Min(_dblSDX, _dblSDY);
            // 0.5 * (min + max) is just the mean of the two axis SDs, e.g. SDX 1 and SDY 3 give 2,
            // so CE90 = 4.292 and CE95 = 4.8954.
            _radiusCE90 = douMultiplierCE90 * 0.5 * (dblSDmin + dblSDmax);
            _radiusCE95 = douMultiplierCE95 * 0.5 * (dblSDmin + dblSDmax);
        }

        /// <summary>
        /// Replaces the image with a new blank bitmap the size of the box and puts a single-line
        /// border back, which DrawCircularPlot turns off.
        /// </summary>
        public void ClearCircularPlot(ref PictureBox display)
        {
            //Create a size.
            display.SizeMode = PictureBoxSizeMode.StretchImage;
            Bitmap newPicture = new Bitmap(display.Width, display.Height);
            display.ClientSize = new Size(display.Width, display.Height);
            display.Image = (Image)newPicture;
            Graphics graph = Graphics.FromImage((Image)newPicture);
            graph.SmoothingMode = SmoothingMode.AntiAlias; //for smooth circle
            Pen blackPen = new Pen(Color.Black, 1);
            // DrawCircularPlot sets BorderStyle.None, so this border shows the plot is cleared.
            display.BorderStyle = BorderStyle.FixedSingle;/// Draw Circular border
            System.Drawing.Font newGraphFont = new Font("Arial", 6);
        }

        /// <summary>
        /// Puts a blank bitmap the size of the box in place of the map and arrows; no data or
        /// selection flags are reset.
        /// </summary>
        public void ClearVectorPlot(ref PictureBox vectordisplay)
        {
            //Create a size.We must do so even explicit resize is done in DrawVectorPlot as the resize there doesn't constrain the size.
            vectordisplay.SizeMode = PictureBoxSizeMode.StretchImage;
            Bitmap newPicture = new Bitmap(vectordisplay.Width, vectordisplay.Height);
            vectordisplay.ClientSize = new Size(vectordisplay.Width, vectordisplay.Height);
            vectordisplay.Image = (Image)newPicture;
            Graphics graph = Graphics.FromImage((Image)newPicture);
            graph.SmoothingMode = SmoothingMode.AntiAlias; //for smooth circle
        }

        /// <summary>
        /// Piecewise-linear lookup in a fixed table whose x values run from 1 down to 0. A ratio
        /// between 0 and 1 returns the y value linearly interpolated on its segment. A ratio above
        /// 1 matches no segment and leaves the result 0.
        /// </summary>
        public double Interpolation(double Interpolation_ratio)
        {
            double[] xcoordinate = { 1.0, 0.8165, 0.6547, 0.5, 0.3333, 0.2294, 0.1005, 0.0000 };
            double[] ycoordinate = { 1.0, 0.9063, 0.8197, 0.7323, 0.6327, 0.5727, 0.5274, 0.5151 };
            double Interpolation_factor = 0;
            // Finds the first segment with xcoordinate[i] >= ratio >= xcoordinate[i+1]; a ratio
            // equal to a breakpoint is matched by the earlier segment, at its end.
            for (int i = 0; i < 8; i++)
            {
                if (xcoordinate[i] >= Interpolation_ratio && Interpolation_ratio >= xcoordinate[i + 1])
                {
                    // Fraction of the way along the segment, e.g. ratio 0.9 on the 1.0..0.8165
                    // segment gives (0.1) / 0.1835 ≈ 0.545, so the result is 1.0 - 0.545 * 0.0937
                    // ≈ 0.949.
                    double interfactor = (xcoordinate[i] - Interpolation_ratio) / (xcoordinate[i] - xcoordinate[i + 1]);
                    Interpolation_factor = ycoordinate[i] - interfactor * (ycoordinate[i] - ycoordinate[i + 1]);
                    break;
                }
            }
            return Interpolation_factor;
        }

        /// <summary>
        /// Square root of the mean of squared deltas over used rows; e.g. deltas 3 and -4 give
        /// sqrt(12.5) ≈ 3.54.
        /// </summary>
        private double RootMeanSquareError(Object[] arrayDx)
        {
            double RootMeanSquareError = System.Math.Sqrt(MeanSquareError(arrayDx));
            return RootMeanSquareError;
        }

        /// <summary>
        /// Sample skewness: the cubed standardized deviations of used rows are summed and scaled by
        /// n / ((n - 1)(n - 2)). At least three used rows are needed for a finite factor; e.g. n =
        /// 3 gives 1.5.
        /// </summary>
        private double calcSKEW(Object[] arrayDx, double dblMeanDx)
        {
            double SigmaDx3 = 0;
            double Dx3 = 0;
            int curObjs = 0;
            double stdDev = calcStdDev(arrayDx, dblMeanDx);
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    Dx3 = ((Convert.ToDouble(arrayDx[thisrow]) - dblMeanDx) / stdDev) * ((Convert.ToDouble(arrayDx[thisrow]) - dblMeanDx) / stdDev) * ((Convert.ToDouble(arrayDx[thisrow]) - dblMeanDx) / stdDev);
                    SigmaDx3 = Dx3 + SigmaDx3;
                    curObjs += 1; //keep track of each object used
                }
            }
            // The product is done in int before the cast, so (n - 1)(n - 2) is formed as an
            // integer first.
            double factor = ((double)curObjs / (double)((curObjs - 1) * (curObjs - 2)));
            double calcSKEW = factor * SigmaDx3;
            return calcSKEW;
        }

        /// <summary>
        /// Sample standard deviation around the given mean over used rows, dividing by n - 1; one
        /// used row gives 0 / 0, which is NaN.
        /// </summary>
        private double calcStdDev(Object[] arrayDx, double dblMeanDx)
        {
            double SigmaSqDx = 0;
            double DxSq = 0;
            int curObjs = 0;
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    DxSq = (Convert.ToDouble(arrayDx[thisrow]) - dblMeanDx) * (Convert.ToDouble(arrayDx[thisrow]) - dblMeanDx);
                    SigmaSqDx = DxSq + SigmaSqDx;
                    curObjs += 1; //keep track of each object used
                }
            }
            // e.g. deltas 1, 2, 3 with mean 2 give squared deviations summing to 2, so sqrt(2 / 2)
            // = 1.
            double calcStdDev = System.Math.Sqrt(SigmaSqDx / (curObjs - 1));
            return calcStdDev;
        }
        /// <summary>
        /// Same computation as calcStdDev, but it also returns the number of used rows that
        /// calcConfidenceInterval divides by.
        /// </summary>
        private double calcStdDev_Method1(Object[] arrayDx, double dblMeanDx, out int numObj)
        {
            double SigmaSqDx = 0;
            double DxSq = 0;
            int curObjs = 0;
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    DxSq = (Convert.ToDouble(arrayDx[thisrow]) - dblMeanDx) * (Convert.ToDouble(arrayDx[thisrow]) - dblMeanDx);
                    SigmaSqDx = DxSq + SigmaSqDx;
                    curObjs += 1; //keep track of each object used
                }
            }
            double calcStdDev = System.Math.Sqrt(SigmaSqDx / (curObjs - 1));
            numObj = curObjs;
            return calcStdDev;
        }

        /// <summary>
        /// Spread of the absolute deltas around the mean magnitude, e.g. deltas -2 and 2 with mean
        /// magnitude 2 give 0, while signed values would give a large spread.
        /// </summary>
        private double calcStdDev_Method2(Object[] arrayDx, double dblMeanMag, out int numObj)
        {
            double SigmaSqDx = 0;
            double DxSq = 0;
            int curObjs = 0;
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    DxSq = (System.Math.Abs(Convert.ToDouble(arrayDx[thisrow])) - dblMeanMag) * (System.Math.Abs(Convert.ToDouble(arrayDx[thisrow])) - dblMeanMag);
                    SigmaSqDx = DxSq + SigmaSqDx;
                    curObjs += 1; //keep track of each object used
                }
            }
            double calcStdDev = System.Math.Sqrt(SigmaSqDx / (curObjs - 1));
            numObj = curObjs;
            return calcStdDev;
        }

        /// <summary>
        /// Spread of the absolute deltas around a given RMSE; the body is the same as
        /// calcStdDev_Method2, so only the centre value passed in differs.
        /// </summary>
        private double calcStdDev_Method3(Object[] arrayDx, double dblRMSE, out int numObj)
        {
            double SigmaSqDx = 0;
            double DxSq = 0;
            int curObjs = 0;
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    DxSq = (System.Math.Abs(Convert.ToDouble(arrayDx[thisrow])) - dblRMSE) * (System.Math.Abs(Convert.ToDouble(arrayDx[thisrow])) - dblRMSE);
                    SigmaSqDx = DxSq + SigmaSqDx;
                    curObjs += 1; //keep track of each object used
                }
            }
            double calcStdDev = System.Math.Sqrt(SigmaSqDx / (curObjs - 1));
            numObj = curObjs;
            return calcStdDev;
        }
        /// <summary>
        /// Length of the mean error vector, e.g. mean X delta 0.3 and mean Y delta 0.4 give 0.5.
        /// </summary>
        private double calcBIAS()
        {
            double RMSE = 0;
            RMSE = System.Math.Sqrt(_dblMeanDeltaX * _dblMeanDeltaX + _dblMeanDeltaY * _dblMeanDeltaY);
            return RMSE;
        }
        /// <summary>
        /// Combines the per-axis RMSE into a radial value, e.g. 3 and 4 give 5.
        /// </summary>
        private double calcRMSER(double RMSEx, double RMSEy)
        {
            double RMSER = System.Math.Sqrt(RMSEx * RMSEx + RMSEy * RMSEy);
            return RMSER;
        }

        /// <summary>
        /// A fixed factor times the radial RMSE from calcRMSER.
        /// </summary>
        private double calcNSSDA95(double RMSEx, double RMSEy)
        {
            double NSSDA95 = 1.7308 * calcRMSER(RMSEx, RMSEy);
            return NSSDA95;
        }

        /// <summary>
        /// Like calcStdDev_Method3 but uses the signed deltas instead of their absolute values
        /// around the RMSE centre.
        /// </summary>
        private double calcStandardDeviationRMSE(Object[] arrayDx, double dblRMSE, out int numObj)
        {
            double SigmaSqDx = 0;
            double DxSq = 0;
            int curObjs = 0;
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    DxSq = (Convert.ToDouble(arrayDx[thisrow]) - dblRMSE) * (Convert.ToDouble(arrayDx[thisrow]) - dblRMSE);
                    SigmaSqDx = DxSq + SigmaSqDx;
                    curObjs += 1; //keep track of each object used
                }
            }
            double calcStdDev = System.Math.Sqrt(SigmaSqDx / (curObjs - 1));
            numObj = curObjs;
            return calcStdDev;
        }

        /// <summary>
        /// Chooses the SD method from the project option intSDMethod: 1, or any value other than 2
        /// or 3, centres on the mean error; 2 on the mean magnitude; 3 uses absolute deltas around
        /// each axis RMSE. It then averages the X and Y SDs and returns 1.96 times that average
        /// divided by sqrt(n).
        /// </summary>
        private double calcConfidenceInterval()
        {
            int intTemp = staticGeneralProjectOptions.intSDMethod;
            bool dosdx = false;
            bool dosdy = false;
            int numObjs;
            if (true)
            {
                //if they chose the general sd method 1 2 3 use it, otherwise just use method 1
                if (staticGeneralProjectOptions.intSDMethod == 1)
                {
                    dosdx = true;
                    dosdy = false;
                }
                else if (staticGeneralProjectOptions.intSDMethod == 2)
                {
                    dosdx = false;
                    dosdy = true;
                }
                else if (staticGeneralProjectOptions.intSDMethod == 3)
                {
                    dosdx = false;
                    dosdy = false;
                }
                else
                {
                    dosdx = true;
                    dosdy = false;
                }
            }
            else
            {
                dosdx = true;
                dosdy = false;
            }
            // Only one of the X branches runs; dosdx and dosdy are never both true, so the first
            // three branches cover every setting.
            if (dosdx == true)
            {
                _dblSDX = calcStdDev_Method1((Arraylist_BigArray[4] as ArrayList).ToArray(), _dblMeanDeltaX, out numObjs);
            }
            else if (dosdy == true)
            {
                _dblSDX = calcStdDev_Method2((Arraylist_BigArray[4] as ArrayList).ToArray(), _dblMeanMagX, out numObjs);
            }
            else if (dosdx == false & dosdy == false)
            {
                _dblSDX = calcStdDev_Method3((Arraylist_BigArray[4] as ArrayList).ToArray(), _RootErrorX, out numObjs);
            }
            else
            {
                _dblSDY = calcStdDev_Method1((Arraylist_BigArray[5] as ArrayList).ToArray(), _dblMeanDeltaY, out numObjs);
            }
            // With method 3 the Y branch calls calcStdDev_Method2 with _RootErrorY; since that
            // method equals calcStdDev_Method3, the Y spread is measured around the Y RMSE like X.
            if (dosdx == true)
            {
                _dblSDY = calcStdDev_Method1((Arraylist_BigArray[5] as ArrayList).ToArray(), _dblMeanDeltaY, out numObjs);
            }
            else if (dosdy == true)
            {
                _dblSDY = calcStdDev_Method2((Arraylist_BigArray[5] as ArrayList).ToArray(), _dblMeanMagY, out numObjs);
            }
            else if (dosdx == false & dosdy == false)
            {
                _dblSDY = calcStdDev_Method2((Arraylist_BigArray[5] as ArrayList).ToArray(), _RootErrorY, out numObjs);
            }
            else
            {
                _dblSDY = calcStdDev_Method1((Arraylist_BigArray[5] as ArrayList).ToArray(), _dblMeanDeltaY, out numObjs);
            }
            // numObjs comes from the Y call, the last one, which counts the same used rows as the
            // X call.
            _dblSdH = (_dblSDX + _dblSDY) / 2;
            // e.g. SDX 2, SDY 4 and 16 used rows give _dblSdH 3, _dblSdRmseH 0.75 and a returned
            // interval of 1.47.
            _dblSdRmseH = _dblSdH / System.Math.Sqrt(numObjs);
            double confidenceinterval = 1.96 * _dblSdRmseH;
            return confidenceinterval;
        }
        /// <summary>
        /// Returns the mean of the squares of the given array of numbers.
        /// </summary>
        private double MeanSquareError(Object[] arrayDx)
        {
            // The running sum is kept in dblTemp before adding the squared delta; the result is
            // the same as adding directly.
            double sum = 0;//sum of Dx
            double dblDxSq = 0;
            double dblTemp;
            int intObs = 0;
            double dblMeanSquareError;             
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    dblTemp = sum;
                    dblDxSq = Convert.ToDouble(arrayDx[thisrow]) * Convert.ToDouble(arrayDx[thisrow]);
                    sum = dblDxSq + dblTemp;
                    intObs += 1; //keep track of each object used
                }
            }
            // With no used rows this is 0 / 0 and gives NaN; _intObservations is still set to 0.
            dblMeanSquareError = sum / intObs;
            _intObservations = intObs;
            return dblMeanSquareError;
        }
        /// <summary>
        /// Arithmetic mean of the signed deltas over used rows; positive and negative errors
        /// cancel, e.g. 2 and -2 give 0.
        /// </summary>
        private double MeanError(Object[] arrayDx)
        {
            double sum = 0;//sum of Dx
            double dblDx = 0;
            double dblTemp;
            int intObs = 0;
            double dblMeanError;
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    dblTemp = sum;
                    dblDx = Convert.ToDouble(arrayDx[thisrow]);
                    sum = dblDx + dblTemp;
                    intObs += 1; //keep track of each object used
                }
            }
            // NaN when no row is marked for use.
            dblMeanError = sum / intObs;
            return dblMeanError;
        }
        /// <summary>
        /// Returns the mean of the absolute values of the given array of numbers.
        /// </summary>
        private double MeanMagError(Object[] arrayDx)
        {
            double sum = 0;//sum of Dx
            double dblDx = 0;
            double dblTemp;
            int intObs = 0;
            double dblMeanMagError;
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    dblTemp = sum;
                    dblDx = Math.Abs(Convert.ToDouble(arrayDx[thisrow]));
                    sum = dblDx + dblTemp;
                    intObs += 1; //keep track of each object used
                }
            }
            // Mean of absolute deltas, e.g. 2 and -2 give 2; this is the centre used by
            // calcStdDev_Method2.
            dblMeanMagError = sum / intObs;
            return dblMeanMagError;
        }
        /// <summary>
        /// Returns the largest of the given array of numbers.
        /// </summary>      
        public double getAbsMax(double[] thearray)
        {
            // The maximum starts at the absolute value of element 0, then any larger absolute
            // value from a used row replaces it.
            double max = System.Math.Abs(thearray[0]);
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    if (System.Math.Abs(thearray[thisrow]) > max) max = System.Math.Abs(thearray[thisrow]);
                }
            }
            return max;
        }

        /// <summary>
        /// Returns the smallest of the given array of numbers.
        /// </summary>
        public double getAbsMin(double[] thearray)
        {
            // The minimum starts at the absolute value of element 0 and is lowered by smaller
            // absolute values from used rows.
            double min = System.Math.Abs(thearray[0]);
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    if (System.Math.Abs(thearray[thisrow]) < min) min = System.Math.Abs(thearray[thisrow]);
                }
            }
            return min;
        }

        /// <summary>
        /// Largest signed value among used rows; the array must be indexed by table row, as the
        /// delta slots are.
        /// </summary>
        public double getMax(double[] thearray)
        {
            double max = double.NegativeInfinity;
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    if (thearray[thisrow] > max) max = thearray[thisrow];
                }
            }
            // Still at negative infinity means no row was used, which is reported as NaN rather
            // than an infinite extreme.
            if (max == double.NegativeInfinity)
            {
                max = double.NaN;
                return max;
            }
            else
            {
                return max;
            }
        }
        /// <summary>
        /// Returns the smallest of the given array of numbers.
        /// </summary>
        public double getMin(double[] thearray)
        {
            // Starts at positive infinity so the first used row always replaces it; if none is
            // used the result is NaN.
            double min = double.PositiveInfinity;
            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    if (thearray[thisrow] < min) min = thearray[thisrow];
                }
            }
            if (min == double.PositiveInfinity)
            {
                min = double.NaN;
                return min;
            }
            else
            {
                return min;
            }
        }
        /// <summary>
        /// Hit-tests a click in vector-plot pixels against the first point of each drawn row. It
        /// needs the last drawing call to be DrawVectorPlot, since InitDataTable alone leaves out
        /// slots 6 and 7 and the flags come from that draw.
        /// </summary>
        public int PtSelectUsingVectorPlotRowNumber(int XLocation, int YLocation)
        {
            int SelectedRow = -1;
            // A point matches inside a 7 x 7 pixel square centred on the click, e.g. click (100,
            // 50) matches a point at (102, 48).
            int buffer = 3;
            int xmin = XLocation - buffer;
            int xmax = XLocation + buffer;
            int ymin = YLocation - buffer;
            int ymax = YLocation + buffer;

            for (int thisrow = 0; thisrow < intTRow; thisrow++)
            {
                if (Convert.ToBoolean(_dtbDataTable.Rows[thisrow]["USE"]))
                {
                    // Positions are rounded to whole pixels before the comparison; Convert.ToInt32
                    // rounds to nearest, with ties going to the even value.
                    int arrayXValue = Convert.ToInt32((Arraylist_BigArray[6] as ArrayList)[thisrow]);
                    int arrayYValue = Convert.ToInt32((Arraylist_BigArray[7] as ArrayList)[thisrow]);
                    if (_blnVecorPlot[thisrow] == true)
                    {
                        if (xmin <= arrayXValue && arrayXValue <= xmax)
                        {
                            if (ymin <= arrayYValue && arrayYValue <= ymax)
                            {
                                // No break, so when several points fall inside the square the
                                // highest row index wins; -1 means none.
                                SelectedRow = thisrow;
                            }
                        }
                    }
                }
            }
            return SelectedRow;
        }
        /// <summary>
        ///Resize the picture as per our wish
        /// </summary>
        /// <param name="imgToResize"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private static System.Drawing.Image resizeImage(System.Drawing.Image imgToResize, System.Drawing.Size size)
        {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            float nPercentW = 0;
            float nPercentH = 0;

            // Separate width and height factors make the output exactly the requested size, so the
            // aspect ratio is not kept; e.g. 1000 x 800 to 500 x 300 gives 0.5 and 0.375.
            nPercentW = ((float)size.Width / (float)sourceWidth);
            nPercentH = ((float)size.Height / (float)sourceHeight);

            // Multiplying back by the factor recovers the target size, up to float rounding before
            // truncation to int.
            int destWidth = (int)(sourceWidth * nPercentW);
            int destHeight = (int)(sourceHeight * nPercentH);

            // The resized copy is a new bitmap; imgToResize is neither changed nor disposed here.
            Bitmap b = new Bitmap(destWidth, destHeight);
            Graphics g = Graphics.FromImage((System.Drawing.Image)b);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            // Disposing the Graphics releases its drawing handle; the bitmap b stays valid and is
            // returned.
            g.Dispose();

            return (System.Drawing.Image)b;
        }
    }
}
