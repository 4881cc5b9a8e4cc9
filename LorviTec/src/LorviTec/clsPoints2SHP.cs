/*
 * Writes the rows of a DataTable out as a MapWinGIS point shapefile. Each public
 * ptsToSHPConversion overload records the chosen column names, deletes any existing .shp, .shx and
 * .dbf under the target name, then hands off to the matching private ConvertPoint. ConvertPoint
 * creates the file, adds attribute fields, inserts one point per selected row and saves. The short
 * overload writes geometry plus an MWShapeID field, while the longer one also fills CALLOUT,
 * REASON, X_Coord, Y_Coord and Comments from each row. CreatePointShapefile makes an empty point
 * shapefile with just MWShapeID, and results and errors reach the user through message boxes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using MapWinGIS;
using System.Data;
using System.Collections;

namespace LorviTec
{
    /// <summary>
    /// The column-name arrays and the field index table are overwritten on every conversion, so a
    /// reused instance keeps only the latest call's values.
    /// </summary>
    public class clsPoints2SHP
    {
        // Assign the name of the columns per 'Points to Shapefile' form
        private string[] Fields = new string[] { "", "" };
        /// <summary>
        /// X, Y, reason and full-reason column names from the review-point overload, stored in that
        /// order.
        /// </summary>
        private string[] FieldsReviewPoints = new string[] { "", "", "", "" };

        /// <summary>
        /// Rebuilt at the start of every ConvertPoint and CreatePointShapefile call, so it only
        /// ever describes the most recently created file.
        /// </summary>
        private System.Collections.Hashtable FieldIndices = new Hashtable();//will be used to store shapefile index of agency 'fields'
        private System.Collections.Hashtable FieldRenames = new Hashtable();//will be used to store new names for shapefile 'fields'

        /// <summary>
        /// Entry point for the plain conversion: strX and strY name the DataTable columns holding
        /// coordinates, and globalDataTable must also have a USE column that picks which rows
        /// become points.
        /// </summary>
        public void ptsToSHPConversion(string strSHPFileName, DataTable globalDataTable, string strX, string strY)
        {
            try
            {
                Fields[0] = strX;
                Fields[1] = strY;

                //delete the existing file if it exists
                if (File.Exists(strSHPFileName))
                {
                    // The companion files are removed only when the .shp exists; File.Delete on a
                    // missing .shx or .dbf does not throw, so a partial set of files is still
                    // handled.
                    File.Delete(strSHPFileName);
                    File.Delete(Path.ChangeExtension(strSHPFileName, ".shx"));
                    File.Delete(Path.ChangeExtension(strSHPFileName, ".dbf"));
                }
                ConvertPoint(strSHPFileName, globalDataTable, strX, strY);
            }
            catch (System.IO.IOException ex)
            {
                // Check if file lock error is in the exception string
                string exStr = ex.Message.ToString();
                // A locked file surfaces as an IOException from File.Delete; matching this text
                // turns it into a plain notice, while any other IOException shows its own message.
                // Only IOException is caught here, because ConvertPoint catches its own failures.
                if (exStr.Contains("it is being used by another process"))
                    MessageBox.Show("Cannot save file because it is already open", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(exStr, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        //Method overload for ptsToSHPConversion
        public void ptsToSHPConversion(string strSHPFileName, DataTable globalDataTable, string strX, string strY, string strReason, string strFullReason)
        {
            // Same flow as the plain overload, but it leads into the review-point ConvertPoint,
            // which adds five extra attribute fields.
            try
            {
                FieldsReviewPoints[0] = strX;
                FieldsReviewPoints[1] = strY;
                FieldsReviewPoints[2] = strReason;
                FieldsReviewPoints[3] = strFullReason;

                //delete the existing file if it exists
                if (File.Exists(strSHPFileName))
                {
                    File.Delete(strSHPFileName);
                    File.Delete(Path.ChangeExtension(strSHPFileName, ".shx"));
                    File.Delete(Path.ChangeExtension(strSHPFileName, ".dbf"));
                }
                ConvertPoint(strSHPFileName, globalDataTable, strX, strY, strReason, strFullReason);
            }
            catch (System.IO.IOException ex)
            {
                // Check if file lock error is in the exception string
                string exStr = ex.Message.ToString();
                if (exStr.Contains("it is being used by another process"))
                    MessageBox.Show("Cannot save file because it is already open", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(exStr, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //--------------------------------------------------
        // Points to Shapefile Conversion
        //--------------------------------------------------
        private void ConvertPoint(string filename, DataTable globalDataTable, string strX, string strY)
        {
            // Declared outside the try so the catch can tell whether a shapefile object exists and
            // must be closed.
            MapWinGIS.Shapefile sf0 = null;
            try
            {
                // Fresh tables on each call: Hashtable.Add throws on a duplicate key, so keeping
                // the old table would fail at the MWShapeID entry on a second conversion.
                FieldIndices = new System.Collections.Hashtable();
                FieldRenames = new System.Collections.Hashtable();

                MapWinGIS.ShpfileType shpType = ShpfileType.SHP_NULLSHAPE;
                shpType = (MapWinGIS.ShpfileType)ShpfileType.SHP_POINT;
                sf0 = new MapWinGIS.Shapefile();
                sf0.CreateNew(filename, shpType);
                // Edit mode has to be on before fields and shapes can be inserted; nothing is
                // committed until StopEditingShapes further down.
                sf0.StartEditingShapes(true, null);
                MapWinGIS.Field fld0 = new MapWinGIS.Field();
                fld0.Key = "MWShapeID";
                fld0.Name = "MWShapeID";
                fld0.Precision = 10;
                fld0.Type = MapWinGIS.FieldType.INTEGER_FIELD;
                // Using NumFields as the position appends the field; on a fresh file it is 0, so
                // MWShapeID goes in first, and the value left in fld_index is what FieldIndices
                // records.
                int fld_index = sf0.NumFields;
                sf0.EditInsertField(fld0, ref fld_index, null);
                FieldIndices.Add("MWShapeID", fld_index);
                // A row is kept only when USE converts to true and both coordinate cells are
                // non-null; rows with USE false or a null X or Y are skipped without notice. A
                // DBNull or unconvertible USE value throws instead, ending the whole conversion in
                // the catch below.
                for (int row = 0; row < globalDataTable.Rows.Count; ++row)
                {
                    //loop through datatable
                    if (Convert.ToBoolean(globalDataTable.Rows[row]["USE"]))
                    {
                        if (globalDataTable.Rows[row][strX] != DBNull.Value)
                        {
                            if (globalDataTable.Rows[row][strY] != DBNull.Value)
                            {
                                MapWinGIS.Shape newPoint = new MapWinGIS.Shape();
                                newPoint.Create(shpType);
                                MapWinGIS.Point currPoint = new MapWinGIS.Point();
                                currPoint.x = Convert.ToDouble(globalDataTable.Rows[row][strX]);
                                currPoint.y = Convert.ToDouble(globalDataTable.Rows[row][strY]);

                                int pIndex = 0;
                                newPoint.InsertPoint(currPoint, ref pIndex);
                                // NumShapes as the insert position appends: with 3 points already
                                // added, the new point goes in at index 3.
                                int shpIndex = sf0.NumShapes;
                                sf0.EditInsertShape(newPoint, ref shpIndex);
                                // Checked after each insert; a failure shows a box for that row
                                // and the loop carries on with the next row.
                                if (sf0.get_ErrorMsg(sf0.LastErrorCode) != "No Error")
                                {
                                    MessageBox.Show(sf0.get_ErrorMsg(sf0.LastErrorCode));
                                }
                                //Release memory taken up by Variable
                                newPoint = null;
                                currPoint = null;
                                // Runs once per inserted point, so its cost grows with the number
                                // of selected rows.
                                GC.Collect();
                            }
                        }
                    }
                }
                // Commits the fields and all inserted points; if no row qualified, the file is
                // still saved with the MWShapeID field and no shapes.
                sf0.StopEditingShapes(true, true, null);
                sf0.Close();
                MessageBox.Show("The file has been converted.", "Complete", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception)
            {
                // sf0 is still null if the failure came before the Shapefile was constructed;
                // otherwise edits are dropped (first argument false) and the file is closed. Every
                // failure, not only a read error, shows the same message.
                if (sf0 != null)
                {
                    sf0.StopEditingShapes(false, true, null);
                    sf0.Close();
                }
                MessageBox.Show("An error occurred while trying to read the file", "Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //--------------------------------------------------
        // Points to Shapefile Conversion for Review Points
        //--------------------------------------------------
        private void ConvertPoint(string filename, DataTable globalDataTable, string strX, string strY, string strReason, string strFullReason)
        {
            // Builds the review-point file: MWShapeID, then CALLOUT, REASON, X_Coord, Y_Coord and
            // Comments, each appended at NumFields so on a fresh file they take indices 0 through
            // 5 in that order.
            MapWinGIS.Shapefile sf0 = null;
            try
            {
                FieldIndices = new System.Collections.Hashtable();
                FieldRenames = new System.Collections.Hashtable();

                MapWinGIS.ShpfileType shpType = ShpfileType.SHP_NULLSHAPE;
                shpType = (MapWinGIS.ShpfileType)ShpfileType.SHP_POINT;
                sf0 = new MapWinGIS.Shapefile();
                sf0.CreateNew(filename, shpType);
                sf0.StartEditingShapes(true, null);

                //Add field MWShapeID
                MapWinGIS.Field fld0= new MapWinGIS.Field();
                fld0.Key = "MWShapeID";
                fld0.Name = "MWShapeID";
                fld0.Precision = 10;
                fld0.Type = MapWinGIS.FieldType.INTEGER_FIELD;
                int fld_index = sf0.NumFields;
                sf0.EditInsertField(fld0, ref fld_index, null);
                FieldIndices.Add("MWShapeID", fld_index);

                //Add field CALLOUT
                MapWinGIS.Field fld1 = new MapWinGIS.Field();
                fld1.Key = "CALLOUT";
                fld1.Name = "CALLOUT";
                fld1.Type = MapWinGIS.FieldType.STRING_FIELD;
                // CALLOUT is the only string field given an explicit width; REASON and Comments
                // keep the Field default.
                fld1.Width = 140;
                int field_index2 = sf0.NumFields;
                sf0.EditInsertField(fld1, ref field_index2, null);
                FieldIndices.Add("CALLOUT", field_index2);

                //Add field REASON
                MapWinGIS.Field fld2 = new MapWinGIS.Field();
                fld2.Key = "REASON";
                fld2.Name = "REASON";
                fld2.Type = MapWinGIS.FieldType.STRING_FIELD;
                int field_index3 = sf0.NumFields;
                sf0.EditInsertField(fld2, ref field_index3, null);
                FieldIndices.Add("REASON", field_index3);

                //Add field X_Coord
                MapWinGIS.Field fld3 = new MapWinGIS.Field();
                fld3.Key = "X_Coord";
                fld3.Name = "X_Coord";
                fld3.Type = MapWinGIS.FieldType.DOUBLE_FIELD;
                int field_index4 = sf0.NumFields;
                sf0.EditInsertField(fld3, ref field_index4, null);
                FieldIndices.Add("X_Coord", field_index4);

                //Add field Y_Coord
                MapWinGIS.Field fld4 = new MapWinGIS.Field();
                fld4.Key = "Y_Coord";
                fld4.Name = "Y_Coord";
                fld4.Type = MapWinGIS.FieldType.DOUBLE_FIELD;
                int field_index5 = sf0.NumFields;
                sf0.EditInsertField(fld4, ref field_index5, null);
                FieldIndices.Add("Y_Coord", field_index5);

                //Add field Comments
                MapWinGIS.Field fld5 = new MapWinGIS.Field();
                fld5.Key = "Comments";
                fld5.Name = "Comments";
                fld5.Type = MapWinGIS.FieldType.STRING_FIELD;
                int field_index6 = sf0.NumFields;
                sf0.EditInsertField(fld5, ref field_index6, null);
                FieldIndices.Add("Comments", field_index6);

                // Row selection matches the plain overload: USE must be true and the strX and strY
                // cells non-null.
                for (int row = 0; row < globalDataTable.Rows.Count; ++row)
                {
                    //loop through datatable
                    if (Convert.ToBoolean(globalDataTable.Rows[row]["USE"]))
                    {
                        if (globalDataTable.Rows[row][strX] != DBNull.Value)
                        {
                            if (globalDataTable.Rows[row][strY] != DBNull.Value)
                            {
                                MapWinGIS.Shape newPoint = new MapWinGIS.Shape();
                                newPoint.Create(shpType);
                                MapWinGIS.Point currPoint = new MapWinGIS.Point();
                                currPoint.x = Convert.ToDouble(globalDataTable.Rows[row][strX]);
                                currPoint.y = Convert.ToDouble(globalDataTable.Rows[row][strY]);

                                int pIndex = 0;
                                newPoint.InsertPoint(currPoint, ref pIndex);
                                int shpIndex = sf0.NumShapes;

                                sf0.EditInsertShape(newPoint, ref shpIndex);
                                // shpIndex now names the shape just inserted, so these calls fill
                                // that shape's attributes. Values come from the fixed columns
                                // Reason, FullReason, X1, Y1 and Comment, not from the names
                                // passed in strReason and strFullReason, so those columns must
                                // exist in the table.
                                bool ctest = sf0.EditCellValue(field_index2, shpIndex, globalDataTable.Rows[row]["Reason"]);
                                bool ctest2 = sf0.EditCellValue(field_index3, shpIndex, globalDataTable.Rows[row]["FullReason"]);
                                bool ctest3 = sf0.EditCellValue(field_index4, shpIndex, Convert.ToDouble(globalDataTable.Rows[row]["X1"].ToString()));
                                bool ctest4 = sf0.EditCellValue(field_index5, shpIndex, Convert.ToDouble(globalDataTable.Rows[row]["Y1"].ToString()));
                                bool ctest5 = sf0.EditCellValue(field_index6, shpIndex, globalDataTable.Rows[row]["Comment"].ToString());

                                if (sf0.get_ErrorMsg(sf0.LastErrorCode) != "No Error")
                                {
                                    MessageBox.Show(sf0.get_ErrorMsg(sf0.LastErrorCode));
                                }
                                //Release memory taken up by Variable
                                newPoint = null;
                                currPoint = null;
                                GC.Collect();
                            }
                        }
                    }
                }
                sf0.StopEditingShapes(true, true, null);
                sf0.Close();
                MessageBox.Show("The file has been converted.", "Complete", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception)
            {
                if (sf0 != null)
                {
                    sf0.StopEditingShapes(false, true, null);
                    sf0.Close();
                }
                MessageBox.Show("An error occurred while trying to read the file", "Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //--------------------------------------------------
        // End of Points to Shapefile Conversion
        //--------------------------------------------------

        //-------------------------------------------------------------------------
        // Create a point shapefile to be used as the acquisition unit
        //-------------------------------------------------------------------------
        public bool CreatePointShapefile(string Shpfilename)
        {
            // Creates and saves an empty point shapefile holding only the MWShapeID field; returns
            // true when that succeeds and false after showing an error box. Unlike
            // ptsToSHPConversion, it does not delete an existing file first.
            try
            {
                FieldIndices = new System.Collections.Hashtable();
                FieldRenames = new System.Collections.Hashtable();

                MapWinGIS.ShpfileType shpType = ShpfileType.SHP_NULLSHAPE;
                shpType = (MapWinGIS.ShpfileType)ShpfileType.SHP_POINT;
                MapWinGIS.Shapefile sf0 = new MapWinGIS.Shapefile();
                sf0.CreateNew(Shpfilename, shpType);
                sf0.StartEditingShapes(true, null);
                MapWinGIS.Field fld0 = new MapWinGIS.Field();
                fld0.Key = "MWShapeID";
                fld0.Name = "MWShapeID";
                fld0.Precision = 10;
                fld0.Type = MapWinGIS.FieldType.INTEGER_FIELD;
                int fld_index = sf0.NumFields;
                sf0.EditInsertField(fld0, ref fld_index, null);
                FieldIndices.Add("MWShapeID", fld_index);
                FieldIndices.Add("X", fld_index);
                FieldIndices.Add("Y", fld_index);
                FieldIndices.Add("Comment", fld_index);
                sf0.StopEditingShapes(true, true, null);
                sf0.Close();
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show("An error occurred while trying to read the file", "Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

    }
}
