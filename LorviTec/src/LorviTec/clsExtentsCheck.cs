/*
 * Tests whether points fall inside a project shapefile or a rectangle and marks the table rows
 * that fall outside. Each row's point comes either from its X1 and Y1 columns or, in the I2I
 * variants, from the world file of the image named in its iChips column. Rows found outside get
 * USE set to false and Reason set to "OB". SortDataTableOutofBounds then moves those rows after
 * the others. Plain polygon shapefiles are tested with a point selection, while Z and M polygon
 * shapefiles fall back to per-shape bounding boxes.
 */
using System;
using System.Collections.Generic;
using MapWinGIS;

namespace LorviTec
{
    /// <summary>
    /// Keeps no state of its own; each method works on its arguments and the shared iChips path.
    /// </summary>
    public class clsExtentsCheck
    {
        /// <summary>
        /// Copies the shapes out once, so the Z and M polygon test does not reread them for every
        /// row. Rows are only ever marked, never cleared, so a row already marked OB stays marked.
        /// The return value reflects only the last row and is false for an empty table.
        /// </summary>
        public bool checkWithoutExtents(ref System.Data.DataTable projDataTable, MapWinGIS.Shapefile projShapefile)
        {
            bool blnCheck = false;
            
                //Check if X1 and Y1 inside shape
                List<MapWinGIS.Shape> shapes = new List<MapWinGIS.Shape>();
                for (int j = 0; j < projShapefile.NumShapes; j++)
                {
                    MapWinGIS.Shape sHP = new MapWinGIS.Shape();
                    sHP = projShapefile.get_Shape(j);
                    shapes.Add(sHP);
                }
                for (int i = 0; i < projDataTable.Rows.Count;i++ )
                {
                    double x1 = Convert.ToDouble(projDataTable.Rows[i]["X1"]), y1 = Convert.ToDouble(projDataTable.Rows[i]["Y1"]);
                    blnCheck = methodExtentsCheck(projShapefile, shapes, x1, y1);
                    if (blnCheck == false)
                    {
                        updateOutOfBounds(projDataTable,i); 
                    }
                   
                }
           
            return blnCheck;
        }

        /// <summary>
        /// Works like checkWithoutExtents, but the point is the one written in each row's .tfw
        /// world file under _strIChipsPath. Rows without that file are skipped and left unmarked.
        /// </summary>
        public bool checkWithoutExtents_I2IMode(ref System.Data.DataTable projDataTable, MapWinGIS.Shapefile projShapefile)
        {
            bool blnCheck = false;

            //Check if X1 and Y1 inside shape
            List<MapWinGIS.Shape> shapes = new List<MapWinGIS.Shape>();
            for (int j = 0; j < projShapefile.NumShapes; j++)
            {
                MapWinGIS.Shape sHP = new MapWinGIS.Shape();
                sHP = projShapefile.get_Shape(j);
                shapes.Add(sHP);
            }
            for (int i = 0; i < projDataTable.Rows.Count; i++)
            {
                // The world file shares its base name with the chip, so chip c12 is read from
                // c12.tfw.
                string tfwFile = staticCompleteDataTableWithPaths._strIChipsPath + "//" + projDataTable.Rows[i]["iChips"].ToString() + ".tfw";
                
                // -1 stays in place if the file has fewer than six lines, and that point is then
                // tested.
                double X1 = -1;
                double Y1 = -1;
                string strLine;
                int j = 0;

                if (System.IO.File.Exists(tfwFile))
                {
                    using (System.IO.StreamReader objTFWReader = new System.IO.StreamReader(tfwFile))
                    {
                    while ((strLine = objTFWReader.ReadLine()) != null)
                    {
                        // A world file holds six values, one per line; the fifth and sixth are the
                        // x and y of the centre of the upper-left pixel. InvariantCulture keeps
                        // the dot as the decimal separator on any locale.
                        if (j == 4)
                        {
                            X1 = Convert.ToDouble(strLine, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else if (j == 5)
                        {
                            Y1 = Convert.ToDouble(strLine, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        j++;
                    }

                    double x1 = X1, y1 = Y1;

                    blnCheck = methodExtentsCheck(projShapefile, shapes, x1, y1);
                    if (blnCheck == false)
                    {
                        updateOutOfBounds(projDataTable, i);
                    }

                    objTFWReader.Close();
                    }
                }
                

            }

            return blnCheck;
        }
        /// <summary>
        /// The only marking these checks apply; SortDataTableOutofBounds later sorts on the "OB"
        /// reason.
        /// </summary>
        private static void updateOutOfBounds(System.Data.DataTable projDataTable, int i)
        {
            projDataTable.Rows[i]["USE"] = false;
            projDataTable.Rows[i]["Reason"] = "OB";
        }
        /// <summary>
        /// The box test is inclusive on x and on yMax but strict on yMin, so a point exactly on the
        /// bottom edge counts as outside. Inside the box, plain polygons ask SelectShapes whether a
        /// zero-size rectangle at the point touches any shape with zero tolerance, while Z and M
        /// polygons compare bounding boxes only. Any other shape type returns false.
        /// </summary>
        public bool methodExtentsCheck(MapWinGIS.Shapefile projShapefile, List<MapWinGIS.Shape> lstShapes, double X1, double Y1)
        {
            bool blnCheck = false;
            if ((projShapefile.Extents.xMin <= X1 && X1 <= projShapefile.Extents.xMax) && (projShapefile.Extents.yMin < Y1 && Y1 <= projShapefile.Extents.yMax))
            {
                if (projShapefile.ShapefileType == ShpfileType.SHP_POLYGON)
                {
                    Extents tempExtents = new Extents();
                    tempExtents.SetBounds(X1, Y1, 0, X1, Y1, 0);
                    object result = new object();
                    // result receives the selected shape indices, but only the boolean is used.
                    blnCheck = projShapefile.SelectShapes(tempExtents, 0, SelectMode.INCLUSION, ref result);
                }
                else if ((projShapefile.ShapefileType == ShpfileType.SHP_POLYGONZ) || (projShapefile.ShapefileType == ShpfileType.SHP_POLYGONM))
                {
                    int selectedShape = -1;
                    blnCheck = ReCheckExtentsOfShape(X1, Y1, out selectedShape, lstShapes);
                }
            }

            return blnCheck;
        }

        /// <summary>
        /// Same test, but for Z and M polygons the shape list is rebuilt on every call.
        /// </summary>
        public bool methodExtentsCheck(MapWinGIS.Shapefile projShapefile, double X1, double Y1)
        {
            bool blnCheck = false;
            if ((projShapefile.Extents.xMin <= X1 && X1 <= projShapefile.Extents.xMax) && (projShapefile.Extents.yMin < Y1 && Y1 <= projShapefile.Extents.yMax))
            {
                if (projShapefile.ShapefileType == ShpfileType.SHP_POLYGON)
                {
                    Extents tempExtents = new Extents();
                    tempExtents.SetBounds(X1, Y1, 0, X1, Y1, 0);
                    object result = new object();
                    blnCheck = projShapefile.SelectShapes(tempExtents, 0, SelectMode.INCLUSION, ref result);
                }
                else if ((projShapefile.ShapefileType == ShpfileType.SHP_POLYGONZ) || (projShapefile.ShapefileType == ShpfileType.SHP_POLYGONM))
                {
                    int selectedShape = -1;
                    List<MapWinGIS.Shape> shapes = new List<MapWinGIS.Shape>();
                    for (int j = 0; j < projShapefile.NumShapes; j++)
                    {
                        MapWinGIS.Shape sHP = new MapWinGIS.Shape();
                        sHP = projShapefile.get_Shape(j);
                        shapes.Add(sHP);
                    }
                    blnCheck = ReCheckExtentsOfShape(X1, Y1, out selectedShape, shapes);
                }
            }
        return blnCheck;
        }

        /// <summary>
        /// Opens the shapefile by path for a single test and closes it afterwards; if Open fails,
        /// the result is false.
        /// </summary>
        public bool methodExtentsCheck(string strShpFileName, double X1, double Y1)
        {
            bool blnCheck = false;
            MapWinGIS.Shapefile projShapefile=new Shapefile();
            if (projShapefile.Open(strShpFileName))
            {
                //Check if X1 and Y1 inside shape
                if ((projShapefile.Extents.xMin <= X1 && X1 <= projShapefile.Extents.xMax) && (projShapefile.Extents.yMin < Y1 && Y1 <= projShapefile.Extents.yMax))
                {
                    if (projShapefile.ShapefileType == ShpfileType.SHP_POLYGON)
                    {
                        Extents tempExtents = new Extents();
                        tempExtents.SetBounds(X1, Y1, 0, X1, Y1, 0);
                        object result = new object();
                        blnCheck = projShapefile.SelectShapes(tempExtents, 0, SelectMode.INCLUSION, ref result);
                    }
                    else if ((projShapefile.ShapefileType == ShpfileType.SHP_POLYGONZ) || (projShapefile.ShapefileType == ShpfileType.SHP_POLYGONM))
                    {
                        int selectedShape = -1;
                        List<MapWinGIS.Shape> shapes = new List<MapWinGIS.Shape>();
                        for (int j = 0; j < projShapefile.NumShapes; j++)
                        {
                            MapWinGIS.Shape sHP = new MapWinGIS.Shape();
                            sHP = projShapefile.get_Shape(j);
                            shapes.Add(sHP);
                        }
                        blnCheck = ReCheckExtentsOfShape(X1, Y1, out selectedShape, shapes);
                    }
                }
            projShapefile.Close();
            }
            return blnCheck;
        }

        /// <summary>
        /// Returns true and the index of the first shape whose bounding box holds the point, using
        /// the same strict lower y edge; otherwise it returns false and -1. Only boxes are
        /// compared, so a point inside a box but outside the polygon still counts.
        /// </summary>
        public bool ReCheckExtentsOfShape(Shapefile projShapefile, double X1, double Y1, out int SelectedShape)
        {
            SelectedShape = -1;
            
            List<MapWinGIS.Shape> shapes = new List<MapWinGIS.Shape>();
            for (int j = 0; j < projShapefile.NumShapes; j++)
            {
                MapWinGIS.Shape sHP = new MapWinGIS.Shape();
                sHP = projShapefile.get_Shape(j);
                shapes.Add(sHP);
            }
            bool blnCheck = false;
            for (int i = 0; i < projShapefile.NumShapes; i++)
            {
                MapWinGIS.Shape tempShape = new MapWinGIS.Shape();
                tempShape = shapes[i];
                if ((tempShape.Extents.xMin <= X1 && X1 <= tempShape.Extents.xMax) && (tempShape.Extents.yMin < Y1 && Y1 <= tempShape.Extents.yMax))
                {
                    blnCheck = true;
                    SelectedShape = i;
                    break;
                }
            }
            return blnCheck;
        }
        /// <summary>
        /// Same as the other overload but on a list already built; SelectedShape is the position in
        /// testShapes.
        /// </summary>
        public bool ReCheckExtentsOfShape(double X1,double Y1, out int SelectedShape, List<MapWinGIS.Shape> testShapes)
        {
            SelectedShape = -1;

            bool blnCheck = false;
            for (int i = 0; i < testShapes.Count;i++ )
            {
                MapWinGIS.Shape tempShape = new MapWinGIS.Shape();
                tempShape = testShapes[i];
                if ((tempShape.Extents.xMin <= X1 && X1 <= tempShape.Extents.xMax) && (tempShape.Extents.yMin < Y1 && Y1 <= tempShape.Extents.yMax))
                {
                    blnCheck = true;
                    SelectedShape = i;
                    break;
                }
            }
            return blnCheck;
        }
        /// <summary>
        /// Here all four edges are inclusive. blnCheck is never changed, so the return is always
        /// false and the result lies only in the marked rows.
        /// </summary>
        public bool checkWithExtents(ref System.Data.DataTable projDataTable, MapWinGIS.Extents ProjExtents)
        {
            bool blnCheck = false;
            
                //Check if X1 and Y1 inside extents
               
                for (int i = 0; i < projDataTable.Rows.Count;i++ )
                {
                    double x1 = Convert.ToDouble(projDataTable.Rows[i]["X1"]), y1 = Convert.ToDouble(projDataTable.Rows[i]["Y1"]);
                    if (ProjExtents.xMin <= x1 && x1 <= ProjExtents.xMax && ProjExtents.yMin <= y1 && y1 <= ProjExtents.yMax)
                    {
                        ;
                    }
                    else
                    {
                        updateOutOfBounds(projDataTable,i);
                    }
                }
           
            return blnCheck;
        }
        /// <summary>
        /// Combines the world-file reading of checkWithoutExtents_I2IMode with the inclusive
        /// rectangle test of checkWithExtents.
        /// </summary>
        public bool checkWithExtents_I2IMode(ref System.Data.DataTable projDataTable, MapWinGIS.Extents ProjExtents)
        {
            bool blnCheck = false;

            //Check if X1 and Y1 inside extents

            for (int i = 0; i < projDataTable.Rows.Count; i++)
            {
                string tfwFile = staticCompleteDataTableWithPaths._strIChipsPath + "//" + projDataTable.Rows[i]["iChips"].ToString() + ".tfw";
                
                double X1 = -1;
                double Y1 = -1;
                string strLine;
                int j = 0;

                if (System.IO.File.Exists(tfwFile))
                {
                    using (System.IO.StreamReader objTFWReader = new System.IO.StreamReader(tfwFile))
                    {
                    while ((strLine = objTFWReader.ReadLine()) != null)
                    {
                        if (j == 4)
                        {
                            X1 = Convert.ToDouble(strLine, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else if (j == 5)
                        {
                            Y1 = Convert.ToDouble(strLine, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        j++;
                    }
                    
                    
                    double x1 = X1, y1 = Y1;
                    if (ProjExtents.xMin <= x1 && x1 <= ProjExtents.xMax && ProjExtents.yMin <= y1 && y1 <= ProjExtents.yMax)
                    {
                        ;
                    }
                    else
                    {
                        updateOutOfBounds(projDataTable, i);
                    }

                    objTFWReader.Close();
                    }
                }
                

            }

            return blnCheck;
        }
        /// <summary>
        /// XllCenter and YllCenter are pixel centres, so half a pixel is subtracted to reach the
        /// lower-left corner. Example: XllCenter 100, dX 2 and width 50 give xMin 99 and xMax 99 +
        /// 100 = 199. The original image size is used, not a resampled one.
        /// </summary>
        public MapWinGIS.Extents singleImageExtentsCheck(MapWinGIS.Image IMG)
        {
            
            int hIMG = 0;
            int wIMG = 0;
            IMG.get_OriginalHeight(ref hIMG);
            IMG.get_OriginalWidth(ref wIMG);
            double xllIMG = IMG.XllCenter - IMG.dX / 2;
            double yllIMG = IMG.YllCenter - IMG.dY / 2;
            double xurIMG = xllIMG + IMG.dX * wIMG;
            double yurIMG = yllIMG + IMG.dY * hIMG;

            Extents tempIMGExtents = new Extents();
            tempIMGExtents.SetBounds(xllIMG, yllIMG, 0, xurIMG, yurIMG, 0);
            return tempIMGExtents;
        }

        /// <summary>
        /// Inclusive on all four edges, so a point lying exactly on xMax returns true.
        /// </summary>
        public bool displayExtents(MapWinGIS.Extents extents, double projX, double projY)
        {
            MapWinGIS.Extents tempExtents = new MapWinGIS.Extents();
            tempExtents = extents;
            if (((tempExtents.xMin <= projX)) && (projX <= tempExtents.xMax) && ((tempExtents.yMin <= projY)) && (projY <= tempExtents.yMax))
            {
               return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Rows whose Reason the isnotlike extension accepts against "OB" come first in their
        /// original order, followed by the remaining rows, also in order. ImportRow copies values
        /// by column name into the fixed schema from initializeDataTable, so columns outside that
        /// schema are dropped and the input table is left unchanged.
        /// </summary>
        public System.Data.DataTable SortDataTableOutofBounds(System.Data.DataTable projDataTable)
        {
            System.Data.DataTable SortedDataTable = new System.Data.DataTable();
            System.Data.DataTable OutOfBoundDataTable = new System.Data.DataTable();
            
            initializeDataTable(SortedDataTable);
            initializeDataTable(OutOfBoundDataTable);
            
            System.Data.DataRow tempRow=null;
            System.Data.DataRow tempRowOutOfBounds = null;
            for (int i = 0; i < projDataTable.Rows.Count; i++)
            {
                if (projDataTable.Rows[i]["Reason"].str().isnotlike("OB"))
                {
                    tempRow = SortedDataTable.NewRow();
                    tempRow = projDataTable.Rows[i];
                    SortedDataTable.ImportRow(tempRow);
                }
                else
                {
                    tempRowOutOfBounds = OutOfBoundDataTable.NewRow();
                    tempRowOutOfBounds = projDataTable.Rows[i];
                    OutOfBoundDataTable.ImportRow(tempRowOutOfBounds);
                }
            }
            // Appending the out-of-bound rows after the first loop places them after every kept
            // row.
            for (int i = 0; i < OutOfBoundDataTable.Rows.Count; i++)
            {
                tempRow = SortedDataTable.NewRow();
                tempRow = OutOfBoundDataTable.Rows[i];
                SortedDataTable.ImportRow(tempRow);
            }
            
            
            return SortedDataTable;
        }

        /// <summary>
        /// Builds the 25-column schema both sorted tables share: 11 fixed columns, PHOTO_0 to
        /// PHOTO_5, SKETCH_0 to SKETCH_5, defaultReportPhoto and iChips.
        /// </summary>
        private void initializeDataTable(System.Data.DataTable dblDataTable)
        {
            dblDataTable.Columns.Add("USE", typeof(bool));
            dblDataTable.Columns.Add("ID", typeof(string));
            dblDataTable.Columns.Add("X1", typeof(double));
            dblDataTable.Columns.Add("Y1", typeof(double));
            dblDataTable.Columns.Add("Z1", typeof(double));

            dblDataTable.Columns.Add("X2", typeof(double));
            dblDataTable.Columns.Add("Y2", typeof(double));
            dblDataTable.Columns.Add("deltaX", typeof(double));
            dblDataTable.Columns.Add("deltaY", typeof(double));

            dblDataTable.Columns.Add("DESC", typeof(string));
            dblDataTable.Columns.Add("Reason", typeof(string));

            for (int strCol = 0; strCol < 6; strCol++)
                dblDataTable.Columns.Add(string.Format("PHOTO_{0}", strCol), typeof(string));
            for (int strCol = 0; strCol < 6; strCol++)
                dblDataTable.Columns.Add(string.Format("SKETCH_{0}", strCol), typeof(string));

            //column linking to one of the 6 photo or sketch reference for reporting
            dblDataTable.Columns.Add("defaultReportPhoto", typeof(int));
            
            dblDataTable.Columns.Add("iChips", typeof(string));
        }
    }
}
