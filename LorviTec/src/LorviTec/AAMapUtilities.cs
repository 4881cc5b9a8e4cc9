/*
 * Drives a MapWinGIS map control and the shapefiles behind it: it colors shapes by status codes or
 * configured colors, pans the view, and converts between the visible extent, a screen-based scale
 * ratio and a trackbar position. The scale methods read screen DPI and the control's pixel size,
 * then derive map units per screen inch. setScaleAccordingToTrackBar and
 * setScaleAccordingToSavedExtent rebuild the extent around a given point and then call
 * getCurrentScaleRatio to refresh the displayed value. setSliderBarFromScale inverts the trackbar
 * step formula so the slider and the scale stay consistent. AddField first copies a shapefile into
 * a temp folder as a _rev copy, then appends attribute fields to that copy.
 */
using MapWinGIS;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static LorviTec.StaticReportOptions;
using AxMapWinGIS;

namespace LorviTec
{
    internal class AAMapUtilities
    {

        /// <summary>
        /// Fills the single shape at index intShapeCorruptImage in the given layer with the color
        /// configured in clsStaticOptionsForShapes; the index must be a valid shape index in that
        /// layer.
        /// </summary>
        public void LoadCorruptImagesColors(int intShapeCorruptImage, ref AxMapWinGIS.AxMap axMap1, ref int _intShpLayerHandle)
        {
            axMap1.set_ShapeFillColor(_intShpLayerHandle, intShapeCorruptImage, clsStaticOptionsForShapes.CorruptImageShapeColor);
        }

        /// <summary>
        /// Packs black through clsUtil.RGB and returns the resulting color value.
        /// </summary>
        private uint UIntBlack(utils clsUtil)
        {
            uint _uintBlack = clsUtil.RGB(0, 0, 0);
            return _uintBlack;
        }

        /// <summary>
        /// Returns true once the map holds at least one layer, so callers can skip map work on an
        /// empty control.
        /// </summary>
        public bool checkLayers(ref AxMapWinGIS.AxMap mapMain)
        {
            if (mapMain.NumLayers < 1) return false;
            else return true;
        }

        /// <summary>
        /// Opens its own Shapefile instance by path and closes it again, returning the zero-based
        /// index of the first field whose name matches exactly, with a case-sensitive comparison.
        /// It returns -1 when the file cannot be opened or no field matches; callers such as
        /// AddField and LoadShapeColors test for a negative result.
        /// </summary>
        public int getFieldIndex(string strLookupField, string strShapeFileName)
        {
            int retVal = -1;
            Shapefile shp = new Shapefile();
            if (shp.Open(strShapeFileName))
            {
                int n = shp.NumFields;
                for (int lngC = 0; lngC < n; lngC++)
                {
                    if ((strLookupField == shp.get_Field(lngC).Name))
                    {
                        retVal = lngC;
                        break;
                    }
                }
                shp.Close();
            }

            return retVal;
        }

        /// <summary>
        /// Colors every shape index in SHPfileList with the configured absent-image color; an empty
        /// list changes nothing.
        /// </summary>
        public void LoadNonExistantImagesColors(List<int> SHPfileList, ref AxMapWinGIS.AxMap axMap1, ref int intShpLayerHandle)
        {
            utils clsUtil = new utils();
            uint _uintlightGray = UIntLightGray(clsUtil);
            for (int x = 0; x < SHPfileList.Count; x++)
            {
                axMap1.set_ShapeFillColor(intShpLayerHandle, SHPfileList[x], clsStaticOptionsForShapes.AbsentImageShapeColor);
            }
        }

        /// <summary>
        /// Packs the orange-brown triple (204, 102, 0) through clsUtil.RGB; LoadShapeColors uses it
        /// for status code 2.
        /// </summary>
        public static uint UIntLightRed(utils clsUtil)
        {
            uint _uintlightRed = clsUtil.RGB(204, 102, 0);
            return _uintlightRed;
        }

        /// <summary>
        /// Packs the olive triple (128, 128, 0) through clsUtil.RGB; LoadShapeColors uses it for
        /// status code 1.
        /// </summary>
        public static uint UIntLightGreen(utils clsUtil)
        {
            uint _uintlightGreen = clsUtil.RGB(128, 128, 0);
            return _uintlightGreen;
        }

        public static uint UIntLightGray(utils clsUtil)
        {
            uint _uintlightGray = clsUtil.RGB(192, 192, 192);
            return _uintlightGray;
        }

        /// <summary>
        /// Moves the map's extents the designated number of map units in the designated direction.
        /// </summary>
        /// <param name="axmap"></param>
        /// <param name="step">The number of map units to shift the map.</param>
        /// <param name="direction">0 = North; 1 = East; 2 = South; 3 = West</param>
        public void AxmapPan(ref AxMapWinGIS.AxMap axmap, double step, int direction)
        {
            // Works on the Extents object read from the control and writes it back as IExtents
            // afterwards, so the change only shows once the assignment and Refresh run.
            Extents mapEx = (Extents)axmap.Extents;
            double newXMax = 0;
            double newYMax = 0;
            double newXMin = 0;
            double newYMin = 0;

            // North and South move only the y bounds, while East and West move only the x bounds.
            // East subtracts the step from x and West adds it, so with step 100 an East pan turns
            // xMin 500 / xMax 900 into 400 / 800.
            if (direction == 0) //North
            {
                newXMax = mapEx.xMax;
                newYMax = mapEx.yMax + step;
                newXMin = mapEx.xMin;
                newYMin = mapEx.yMin + step;
            }
            else if (direction == 1) //East
            {
                newXMax = mapEx.xMax - step;
                newYMax = mapEx.yMax;
                newXMin = mapEx.xMin - step;
                newYMin = mapEx.yMin;
            }
            else if (direction == 2) //South
            {
                newXMax = mapEx.xMax;
                newYMax = mapEx.yMax - step;
                newXMin = mapEx.xMin;
                newYMin = mapEx.yMin - step;
            }
            else if (direction == 3)//West
            {
                newXMax = mapEx.xMax + step;
                newYMax = mapEx.yMax;
                newXMin = mapEx.xMin + step;
                newYMin = mapEx.yMin;
            }

            //Applying change to map
            if (newXMax != 0 && newYMax != 0 && newXMin != 0 && newYMin != 0)
            {
                mapEx.SetBounds(newXMin, newYMin, 0, newXMax, newYMax, 0);
                axmap.Extents = (IExtents)mapEx;
                axmap.Refresh();
            }
        }

        /// <summary>
        /// Fills the double array with distances for a pan with the width and height divided into quarters.
        /// </summary>
        /// <param name="axmap"></param>
        public void AxmapCalcStep(ref AxMapWinGIS.AxMap axmap, ref double[] dblSteps)
        {
            // The array must hold at least eight elements. Indices 0 to 3 get quarter steps of the
            // current width and 4 to 7 quarter steps of the height; a width of 400 gives 100, 200,
            // 300 and 400.
            Extents tempext = (Extents)axmap.Extents;
            double dblWidthStep = tempext.xMax - tempext.xMin;
            double dblHeightStep = tempext.yMax - tempext.yMin;

            dblSteps[0] = dblWidthStep * .25;
            dblSteps[1] = dblWidthStep * .5;
            dblSteps[2] = dblWidthStep * .75;
            dblSteps[3] = dblWidthStep;
            dblSteps[4] = dblHeightStep * .25;
            dblSteps[5] = dblHeightStep * .5;
            dblSteps[6] = dblHeightStep * .75;
            dblSteps[7] = dblHeightStep;
        }



        public void getCurrentScaleRatio(ref AxMapWinGIS.AxMap axmap, ref TextBox txtReviewScale)
        {
            float dpiX;
            float dpiY;
            // Screen DPI is read from a Graphics object for the desktop window, and the using
            // block releases it immediately.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))//Locking in a Graphics object
            {
                dpiX = g.DpiX;//DPI of the screen on X axis
                dpiY = g.DpiY;//DPI of the screen on Y axis
            }
            double width = Convert.ToDouble(axmap.Size.Width) / Convert.ToDouble(dpiX);//Inch
            double height = Convert.ToDouble(axmap.Size.Height) / Convert.ToDouble(dpiY);//Inch
            Extents extent = (Extents)axmap.Extents;
            double xMin = extent.xMin;
            double xMax = extent.xMax;
            double yMin = extent.yMin;
            double yMax = extent.yMax;
            double zMin = extent.zMin;
            double zMax = extent.zMax;

            // Map width divided by pixel width gives map units per pixel, and multiplying by DPI
            // gives map units per screen inch. For example, 1000 units across 1000 px at 96 DPI
            // gives 96.
            double GSDEstimated = (Convert.ToDouble(extent.xMax) - Convert.ToDouble(extent.xMin)) / Convert.ToDouble(axmap.Size.Width) * Convert.ToDouble(dpiX);//GSD in Meters
            // Multiplying by inches per unit (12 for feet, 39.37 for metres) turns map units per
            // screen inch into a unitless scale ratio. The earlier 96 becomes about 3780 in
            // metres, which is written with no decimals.
            GSDEstimated *= (UserInformation.IsUnitsFeet() == true) ? 12 : 39.37;
            txtReviewScale.Text = GSDEstimated.ToString("0");
        }

        public void setCurrentScaleRatio(ref AxMapWinGIS.AxMap axmap, double dblScale)
        {
            float dpiX;
            float dpiY;
            // Uses the same DPI read as getCurrentScaleRatio, with an explicit try/finally in
            // place of using.
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);//Locking in a Graphics object

            try
            {
                dpiX = g.DpiX;//DPI of the screen on X axis
                dpiY = g.DpiY;//DPI of the screen on Y axis
            }
            finally
            {
                if (g != null) g.Dispose();
            }

            Extents extent = (Extents)axmap.Extents;
            double xMin = extent.xMin;
            double xMax = extent.xMax;
            double yMin = extent.yMin;
            double yMax = extent.yMax;
            double zMin = extent.zMin;
            double zMax = extent.zMax;

            double inchUnitMul = UserInformation.InchUnitMul;

            // This is the current map units per screen inch, computed as in getCurrentScaleRatio;
            // multiplied by inchUnitMul below, it gives the current ratio to compare against
            // dblScale.
            double currentScaleRationEstimated = (Convert.ToDouble(extent.xMax) - Convert.ToDouble(extent.xMin)) / Convert.ToDouble(axmap.Size.Width) * Convert.ToDouble(dpiX);//Meter

            // Converts the requested ratio into a new xMax. The ratio is divided by inches per
            // unit, then by DPI, then multiplied by the pixel width. With ratio 3779.5, multiplier
            // 39.37, 96 DPI and 1000 px, this gives 1000 units, which is added to xMin.
            double dblwidth = (dblScale / inchUnitMul) / Convert.ToDouble(dpiX) * axmap.Size.Width;
            dblwidth += xMin;
            double deltaX = (dblwidth - xMin);
            double deltaKoef = Convert.ToDouble(axmap.Size.Width) / Convert.ToDouble(axmap.Size.Height);

            // xMin and yMin stay fixed, so zooming anchors on the lower-left corner. yMax moves by
            // the x change divided by the width/height pixel ratio, which keeps the extent's shape
            // matched to the control. When the ratios are equal, neither branch runs and the same
            // bounds are reapplied.
            if (currentScaleRationEstimated * inchUnitMul > dblScale)
            {
                yMax -= ((xMax - dblwidth) / deltaKoef);
                xMax = dblwidth;
            }
            else if (currentScaleRationEstimated * inchUnitMul < dblScale)
            {
                yMax += ((dblwidth - xMax) / deltaKoef);
                xMax = dblwidth;
            }

            extent.SetBounds(xMin, yMin, zMin, xMax, yMax, zMax);
            axmap.Extents = (IExtents)extent;
            axmap.Refresh();
            extent = null;
            inchUnitMul = 0;
            xMax = 0;
            yMax = 0;
            xMin = 0;
            zMax = 0;
            zMin = 0;
            currentScaleRationEstimated = 0;
            dblwidth = 0;
            deltaX = 0;
        }

        public void getScaleAccordingToSliderBar(double dblCurrSliderValue,
            ref AxMapWinGIS.AxMap axmap,
            double dblScaleIncrement,
            double dblSliderSteps,
            ref TextBox txtCurrentScale)
        {
            // The scale is inversely proportional to the slider value. For example, value 10 with
            // increment 500 and 20 steps gives 1000. The slider value must be nonzero for a finite
            // result.
            double dblScale = 1 / dblCurrSliderValue * dblScaleIncrement * dblSliderSteps;
            setCurrentScaleRatio(ref axmap, dblScale);
            txtCurrentScale.Text = (dblScale).ToString("0");
        }

        public void setSliderBarFromScale(ref TrackBar sliderBar,
            double dblScaleIncrement,
            double dblSliderSteps,
            double dblScale)
        {
            double currSliderValue;
            // Solves the trackbar formula step = increment * (steps - value) + increment for
            // value, giving value = steps - (scale - increment) / increment. With increment 500,
            // 20 steps and scale 3000, the result is 15.
            currSliderValue = (dblScale - dblScaleIncrement) / dblScaleIncrement - dblSliderSteps;
            currSliderValue = -1 * currSliderValue;
            currSliderValue = Math.Round(currSliderValue, 0);
            // The rounded value is clamped into the trackbar's Minimum..Maximum range before
            // assignment, because TrackBar.Value rejects out-of-range values. A scale of zero or
            // below sends the slider to Maximum.
            if (dblScale > 0)
            {
                if (currSliderValue > sliderBar.Maximum)
                { sliderBar.Value = sliderBar.Maximum; }
                else if (currSliderValue < sliderBar.Minimum)
                { sliderBar.Value = sliderBar.Minimum; }
                else
                { sliderBar.Value = (int)currSliderValue; }
            }
            else
            { sliderBar.Value = sliderBar.Maximum; }
        }

        public void setScaleAccordingToTrackBar(ref AxMapWinGIS.AxMap axmap,
            double projGCPX,
            double projGCPY,
            double currentScale,
            double ScaleIncrement,
            double Steps,
            double CurrentSliderValue,
            ref TextBox textBox)
        {
            float dpiX;
            float dpiY;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))//Locking in a Graphics object        
            {
                dpiX = g.DpiX;//DPI of the screen on X axis
                dpiY = g.DpiY;//DPI of the screen on Y axis
            }
            double width = Convert.ToDouble(axmap.Size.Width) / Convert.ToDouble(dpiX);//Inch
            double height = Convert.ToDouble(axmap.Size.Height) / Convert.ToDouble(dpiY);//Inch

            Extents extent = (Extents)axmap.Extents;
            double xMin = extent.xMin;
            double xMax = extent.xMax;
            double yMin = extent.yMin;
            double yMax = extent.yMax;
            double zMin = extent.zMin;
            double zMax = extent.zMax;

            double GSDEstimated = (Convert.ToDouble(extent.xMax) - Convert.ToDouble(extent.xMin))
                / Convert.ToDouble(axmap.Size.Width) * Convert.ToDouble(dpiX);//Meter
            double inchUnitMul = UserInformation.InchUnitMul;
            // Converts the slider position into a ratio, so a higher slider value gives a smaller
            // ratio. With increment 500, 20 steps and value 15, the step is 500 * 5 + 500 = 3000,
            // rounded to a whole number.
            double step = (ScaleIncrement * (Steps - CurrentSliderValue) + ScaleIncrement);

            //Round the scale at the 0 decimal
            step = Math.Round(step, 0);
            double aspectRatio = Convert.ToDouble(axmap.Size.Width) / Convert.ToDouble(axmap.Size.Height);
            // Converts the ratio into a visible width in map units, as in setCurrentScaleRatio.
            // The height follows from the control's pixel aspect ratio, so map units stay square
            // on screen.
            double step1 = step / inchUnitMul / Convert.ToDouble(dpiX) * Convert.ToDouble(axmap.Size.Width);
            double dblheight = step1 / aspectRatio;

            double di = step1 / 2;
            double dy = dblheight / 2;

            Extents extent1 = (Extents)axmap.Extents;
            Extents newext = new Extents();
            // The new extent is centred on projGCPX/projGCPY with half the width and height on
            // each side, and z bounds copied from the current extent. The point therefore stays in
            // the middle of the view after the zoom.
            double newxMax = projGCPX + di;
            double newxMin = projGCPX - di;
            double newyMin = projGCPY - dy;
            double newyMax = projGCPY + dy;
            newext.SetBounds(newxMin, newyMin, extent1.zMin, newxMax, newyMax, extent1.zMax);
            axmap.Extents = (IExtents)newext;
            axmap.Refresh();
            // Re-reads the applied extent so the text box shows the ratio actually produced, which
            // the control's own extent handling may adjust.
            getCurrentScaleRatio(ref axmap, ref textBox);
            extent = null;
            xMin = 0;
            xMax = 0;
            yMin = 0;
            yMax = 0;
            zMin = 0;
            zMax = 0;
            GSDEstimated = 0;
            step = 0;
            aspectRatio = 0;
            step1 = 0;
            di = 0;
            dblheight = 0;
            dy = 0;
            extent1 = null;
            newext = null;
            newxMax = 0;
            newxMin = 0;
            newyMin = 0;
            newyMax = 0;//For panning the map
        }

        public void setScaleAccordingToSavedExtent(ref AxMapWinGIS.AxMap axmap,
            double projGCPX,
            double projGCPY,
            double currentScale,
            double ScaleIncrement,
            double Steps,
            double CurrentSliderValue,
            ref TextBox textBox,
            double savedExtent)
        {
            float dpiX;
            float dpiY;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))//Locking in a Graphics object        
            {
                dpiX = g.DpiX;//DPI of the screen on X axis
                dpiY = g.DpiY;//DPI of the screen on Y axis
            }
            double width = Convert.ToDouble(axmap.Size.Width) / Convert.ToDouble(dpiX);//Inch
            double height = Convert.ToDouble(axmap.Size.Height) / Convert.ToDouble(dpiY);//Inch

            Extents extent = (Extents)axmap.Extents;
            double xMin = extent.xMin;
            double xMax = extent.xMax;
            double yMin = extent.yMin;
            double yMax = extent.yMax;
            double zMin = extent.zMin;
            double zMax = extent.zMax;

            double GSDEstimated = (Convert.ToDouble(extent.xMax) - Convert.ToDouble(extent.xMin))
                / Convert.ToDouble(axmap.Size.Width) * Convert.ToDouble(dpiX);//Meter
            // Unlike the trackbar version, the multiplier is chosen here from the unit setting
            // directly rather than from UserInformation.InchUnitMul.
            double inchUnitMul = UserInformation.IsUnitsFeet() ? 12 : 39.37;
            // savedExtent takes the place of the slider value in the same step formula, and the
            // result is not rounded before use.
            double step = (ScaleIncrement * (Steps - savedExtent) + ScaleIncrement);
            double aspectRatio = Convert.ToDouble(axmap.Size.Width) / Convert.ToDouble(axmap.Size.Height);
            double step1 = step / inchUnitMul / Convert.ToDouble(dpiX) * Convert.ToDouble(axmap.Size.Width);
            double dblheight = step1 / aspectRatio;

            double di = step1 / 2;
            double dy = dblheight / 2;

            Extents extent1 = (Extents)axmap.Extents;
            Extents newext = new Extents();
            double newxMax = projGCPX + di;
            double newxMin = projGCPX - di;
            double newyMin = projGCPY - dy;
            double newyMax = projGCPY + dy;
            newext.SetBounds(newxMin, newyMin, extent1.zMin, newxMax, newyMax, extent1.zMax);
            axmap.Extents = (IExtents)newext;
            axmap.Refresh();
            getCurrentScaleRatio(ref axmap, ref textBox);
            extent = null;
            xMin = 0;
            xMax = 0;
            yMin = 0;
            yMax = 0;
            zMin = 0;
            zMax = 0;
            GSDEstimated = 0;
            step = 0;
            aspectRatio = 0;
            step1 = 0;
            di = 0;
            dblheight = 0;
            dy = 0;
            extent1 = null;
            newext = null;
            newxMax = 0;
            newxMin = 0;
            newyMin = 0;
            newyMax = 0;//For panning the map
        }

        public bool LoadShapeColors(string shpFileName, ref AxMapWinGIS.AxMap axMap1, ref int intShpLayerHandle,string strApplicationTempPath)
        {

            // Only the status field name is used below. Shapes are colored by their row index in
            // the file, so the file's shape order must match the shape order of the layer at
            // intShpLayerHandle.
            string strStatField = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strStatField;
            string strDetailField = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strDetailField;
            Shapefile shp = new Shapefile();
            bool blnPass = false;
            if ( shp.Open(shpFileName))
            {
                utils clsUtil = new utils();
                // getFieldIndex reopens the file by path, so the field index comes from a separate
                // handle on the same file.
                int fieldIndex = getFieldIndex(strStatField, shp.Filename);
                if (fieldIndex >= 0)
                {
                    for (int i = 0; i < shp.NumShapes; i++)
                    {
                        // The status cell is cast to int, and only codes 1 and 2 get a color; any
                        // other code leaves the shape as it is. The result becomes true as soon as
                        // one shape is colored.
                        if ((int)shp.get_CellValue(fieldIndex, i) == 1)
                        {
                            uint _uintLightRed = UIntLightGreen(clsUtil);
                            axMap1.set_ShapeFillColor(intShpLayerHandle, i, _uintLightRed);
                            blnPass = true;
                        }
                        if ((int)shp.get_CellValue(fieldIndex, i) == 2)
                        {
                            uint _uintLightRed = UIntLightRed(clsUtil);
                            axMap1.set_ShapeFillColor(intShpLayerHandle, i, _uintLightRed);
                            blnPass = true;
                        }
                    }
                }
                else
                {
                    blnPass = false;
                }
            }

            shp.Close();
            return blnPass;
        }

        /// <summary>
        /// Returns the extents spanning the given number of pixels around the projected x and y, using the image pixel sizes.
        /// </summary>
        /// <param name="projX"></param>
        /// <param name="projY"></param>
        /// <param name="numPixels"></param>
        /// <param name="imgdx"></param>
        /// <param name="imgdy"></param>
        /// <returns></returns>
        public Extents getPixelExtents(double projX, double projY, int numPixels, double imgdx, double imgdy)
        {
            // Pads the point by numPixels pixel sizes on each side. For projX 100, imgdx 0.5 and
            // 10 pixels, x runs from 95 to 105, with z fixed at 0.
            double minx = projX - imgdx * numPixels;
            double miny = projY - imgdy * numPixels;

            double maxX = projX + imgdx * numPixels;
            double maxY = projY + imgdy * numPixels;
            // Writes into the shared retExtents field, so every call returns the same object; an
            // Extents obtained earlier changes when this method is called again.
            retExtents.SetBounds(minx, miny, 0, maxX, maxY, 0);
            return retExtents;
        }

        /// <summary>
        /// One Extents instance reused by getPixelExtents, created once per AAMapUtilities object.
        /// </summary>
        private  Extents retExtents = new Extents();

        /// <summary>
        /// Adds fields to a copy of the given shapefile
        /// </summary>
        public string AddField(string strShpFileName, string strApplicationTempPath,string strStatField, string strDetailField, string strPassFail, string strFailReason)
        {
            string NewShpFile = null;
            // All field edits below go to the _rev copy in the temp folder, whose path is returned
            // whether or not fields were added.
            NewShpFile = CopyShapefileAndSave(strShpFileName, strApplicationTempPath);
            AAMapUtilities mu = new AAMapUtilities();

            int intStatIndex = mu.getFieldIndex(strStatField, NewShpFile);
            int intStatDetailIndex = mu.getFieldIndex(strDetailField, NewShpFile);

            // Fields are added only when both the status and detail fields are missing. If just
            // one of them exists, the copy is returned unchanged.
            if (intStatIndex < 0 && intStatDetailIndex < 0)
            {
                bool blnEditTable = false;

                Field fld1 = new Field();
                Field fld2 = new Field();
                Field fld3 = new Field();
                Field fld4 = new Field();

                fld1.Name = strStatField;
                fld1.Type = FieldType.INTEGER_FIELD;
                fld2.Name = strDetailField;
                fld2.Type = FieldType.STRING_FIELD;
                fld3.Name = strPassFail;
                fld3.Type = FieldType.STRING_FIELD;
                fld4.Name = strFailReason;
                fld4.Type = FieldType.STRING_FIELD;
                

                ShapefileClass shp = new ShapefileClass();
                shp.Open(NewShpFile);
                shp.StartEditingTable();
                int lastindexCount = shp.NumFields;

                // Each field is asked for a position past the current end, so the four fields are
                // appended in order after the existing ones.
                int index = lastindexCount + 1;
                blnEditTable = shp.EditInsertField(fld1, ref index);

                index = lastindexCount + 2;
                blnEditTable = shp.EditInsertField(fld2, ref index);

                index = lastindexCount + 3;
                blnEditTable = shp.EditInsertField(fld3, ref index);

                index = lastindexCount + 4;
                blnEditTable = shp.EditInsertField(fld4, ref index);

                // blnEditTable is overwritten by each insert, so the choice between saving and
                // discarding the table edits depends on the result of the fourth insert alone.
                if (blnEditTable)
                {
                    blnEditTable = shp.StopEditingTable(true);
                }
                else
                {
                    blnEditTable = shp.StopEditingTable(false);
                }

                shp.Close();
            }
            return NewShpFile;

        }

        private string CopyShapefileAndSave(string shpFileName,string strApplicationTempPath)
        {
            string sourceShpFolder = "";
            string destShpFolder = "";
            string shapeFileNameWithoutExtension = "";
            string shapeFileName_rev = "";
            // If the path is null or the file does not exist, sourceShpFolder stays empty and the
            // directory check fails. No files are then copied, and the returned path does not
            // point to a copy.
            if ((shpFileName != null) && System.IO.File.Exists(shpFileName))
            {
                sourceShpFolder = System.IO.Path.GetDirectoryName(shpFileName);
                shapeFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(shpFileName);
                destShpFolder = strApplicationTempPath;
            }
            if (System.IO.Directory.Exists(sourceShpFolder))
            {
                string[] fileList = System.IO.Directory.GetFiles(sourceShpFolder);
                bool blnWithRev = false;
                // Every file in the source folder whose base name matches is a shapefile
                // companion, such as .shp, .dbf or .shx.
                foreach (string ItemFileList in fileList)
                {
                    string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(ItemFileList);
                    if (fileNameWithoutExtension == shapeFileNameWithoutExtension)
                    {
                        // If a <name>_rev.shp already exists next to the source, the _rev
                        // companion with each matching extension is copied to the temp folder,
                        // overwriting earlier copies. Each such _rev companion must exist, or
                        // File.Copy throws.
                        if (System.IO.File.Exists(sourceShpFolder + "\\" + fileNameWithoutExtension + "_rev" + ".shp"))
                        {
                            string fileExt = System.IO.Path.GetExtension(ItemFileList);
                            //Here we perform overwrite while copying
                            System.IO.File.Copy(sourceShpFolder + "\\" + fileNameWithoutExtension + "_rev" + fileExt, destShpFolder + "\\" + fileNameWithoutExtension + "_rev" + fileExt, true);
                            blnWithRev = true;
                        }
                    }
                }
                // Without an existing _rev set, each companion is copied under a _rev name. For
                // example, roads.shp, roads.dbf and roads.shx become roads_rev.shp, roads_rev.dbf
                // and roads_rev.shx in the temp folder.
                if (!blnWithRev)
                {
                    foreach (string ItemFileList in fileList)
                    {
                        string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(ItemFileList);
                        if (fileNameWithoutExtension == shapeFileNameWithoutExtension)
                        {
                            string fileExt = System.IO.Path.GetExtension(ItemFileList);
                            System.IO.File.Copy(sourceShpFolder + "\\" + fileNameWithoutExtension + fileExt, destShpFolder + "\\" + fileNameWithoutExtension + "_rev" + fileExt, true);                           
                        }
                    }
                }
            }
            // The returned name is built the same way in every case: the temp folder, the base
            // name and _rev.shp.
            shapeFileName_rev = destShpFolder + "\\" + shapeFileNameWithoutExtension + "_rev" + ".shp";
            return shapeFileName_rev;
        }

        /// <summary>
        /// Packs the light beige triple (241, 236, 205) through clsUtil.RGB for use as a default
        /// fill color.
        /// </summary>
        public static uint UIntDefaultColor(utils clsUtil)
        {
            uint _uintDefault = clsUtil.RGB(241, 236, 205);
            return _uintDefault;
        }
    }
}
