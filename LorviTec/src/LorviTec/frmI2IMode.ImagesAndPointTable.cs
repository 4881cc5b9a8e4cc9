/*
 * Finds and loads the image under a map point, frames the map around the loaded image, switches
 * toolbar modes, records picked points, formats the grid, draws the point markers, and clears or
 * opens projects. A click location goes through loadImageContainingPoint to
 * LoadImageContainingPointPart2, which works out the image file from the footprint's lookup field
 * and passes it to loadImage. Picked coordinates are written into _globalDataTable by
 * updateDataTable. updateDataGridView then binds that table, copies it into
 * staticCompleteDataTableWithPaths and sets _blnGRPLoaded, which both point-selection mode methods
 * require. _intCurrDrawing holds the handle of the one marker drawing, which each redraw replaces
 * and each clear resets.
 */
using MapWinGIS;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AxMapWinGIS;
using LorviTec.Forms;
using nameSpacePlot;
using nameSpaceZoom;
using Microsoft.VisualBasic;

namespace LorviTec
{
    public partial class frmI2IMode : Form, ICallback
    {

        private void getImageDetails(string strFileName)
        {
            // The six-element array created here is replaced by the array that ImageDetails
            // returns.
            double[] DTresults = new double[6];
            // The result is read by position: 0 height, 1 width, 2 dX, 3 dY, 4 lower-left X
            // center, 5 lower-left Y center. The height and width are cast to int.
            DTresults = _zooming.ImageDetails(_IMG, strFileName);
            _imgHeight = ((int)DTresults[0]);
            _imgWidth = ((int)DTresults[1]);
            _imgdx = DTresults[2];
            _imgdy = DTresults[3];
            _imgXLlCenter = (DTresults[4]);
            _imgYLlCenter = (DTresults[5]);
           
        }

        //ID9
        bool loadImageContainingPoint(double projX, double projY)
        {

            // blnSuccess becomes true only when Part2 closes an image that was already loaded.
            // Whether loadImage succeeds has no effect on it.
            bool blnSuccess=false;
            bool blnFoundShapes = false;
            string strLookupField = _strFieldID;
            int intLookupFieldIndex = -1;
            // intLookUpShape stays -1 unless a shape is found.
            int intLookUpShape = -1; ;
            Extents selectBox = new ExtentsClass();

            // A box with zero area at the point, so the selection finds the shapes that contain
            // the point.
            selectBox.SetBounds(projX, projY, 0, projX, projY, 0);
            object indices = new object();

            //Select shapes in SHP file.
            blnFoundShapes = _SHPfile.SelectShapes(selectBox, 0, MapWinGIS.SelectMode.INCLUSION, ref indices);
            if (blnFoundShapes)
            {
                // Only the first selected shape is used when footprints overlap.
                int[] iShp = indices as int[];
                intLookUpShape = Convert.ToInt32(iShp[0]);
                LoadImageContainingPointPart2(ref blnSuccess, strLookupField, ref intLookupFieldIndex, intLookUpShape);
            }


            //ID9
            if (!blnFoundShapes)
            {
                // Used only when the direct selection finds nothing. ReCheckExtentsOfShape returns
                // the shape index through its out parameter, which is passed to Part2 only when it
                // reports a match.
                clsExtentsCheck objExtentsCheck = new clsExtentsCheck();
                bool blnFound = objExtentsCheck.ReCheckExtentsOfShape(_SHPfile, projX, projY, out intLookUpShape);

                if (blnFound)
                {
                    LoadImageContainingPointPart2(ref blnSuccess, strLookupField, ref intLookupFieldIndex, intLookUpShape);
                }
            }//ID9

            // The method returns false when no shape is found by either search.
            return blnSuccess;
            
        }

        /// <summary>
        /// The second part of the method  LoadImageContainingPoint
        /// </summary>
        /// <param name="blnSuccess">SUCCESS OR FAILLURE</param>
        /// <param name="strLookupField">LOOKUP FIELD</param>
        /// <param name="intLookupFieldIndex">INTEGER INDEX</param>
        /// <param name="intLookUpShape">INTEGER ID</param>
        void LoadImageContainingPointPart2(ref bool blnSuccess, string strLookupField, ref int intLookupFieldIndex, int intLookUpShape)
        {
            // A field index below zero means the lookup field was not found, and then nothing is
            // unloaded or loaded.
            AAMapUtilities objAAMapUtilities = new AAMapUtilities();

            // The field index is looked up by name from the shapefile's file name.
            intLookupFieldIndex = objAAMapUtilities.getFieldIndex(strLookupField, _SHPfile.Filename);


            if (intLookupFieldIndex >= 0)
            {
                // Directory and extension are removed from the cell value. For example, a cell
                // holding "D:\\src\\tile_07.jpg", with _strImageFolder "C:\\imgs" and _strImgType
                // ".tif", gives "C:\\imgs\\tile_07.tif".
                string strImageFileName = System.IO.Path.GetFileNameWithoutExtension(Convert.ToString(_SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape)));

                //ID9
                strTempShapeID = Convert.ToString(_SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape));
                //ID9
                string strFullFileName = _strImageFolder + "\\" + strImageFileName + _strImgType;
                string strNameWithOutExtn = "";
                if (!(_IMG == null))
                    strNameWithOutExtn = _IMG.Filename;
                // An image that is already shown has its layer removed and is closed before the
                // next one loads. The loaded flag is cleared only if Close succeeds.
                if (_blnImageLoaded)
                {
                    axMap1.RemoveLayer(_intImgLayerHandle);
                    blnSuccess = _IMG.Close();
                    if (blnSuccess)
                    {
                        axMap1.Refresh();
                        axMap1.Redraw();
                        _blnImageLoaded = false;
                    }
                }//ID11
                // loadImage is called with the footprint index whether or not the previous image
                // closed.
                loadImage(strFullFileName, intLookUpShape);
            }            
        }

        /// <summary>
        /// Builds the map view from the size fields (_imgdx, _imgWidth, _imgdy, _imgHeight), for
        /// example those set by getImageDetails, so they must already describe the current image.
        /// </summary>
        Extents getImageExtents(double percentExtend)
        {
            Extents imgExtents = new ExtentsClass();

            // The margin on every side is percentExtend times the image's ground width (dX times
            // width). For example, with dX 0.5, width 1000 and percentExtend 0.1, the margin is
            // 50. lly holds the minimum X and llx the minimum Y.
            double lly = (_IMG.XllCenter - percentExtend * (_imgdx * _imgWidth));
            double llx = (_IMG.YllCenter - percentExtend * (_imgdx * _imgWidth));
            // The upper-right X is the lower-left X plus the ground width plus the margin. In the
            // example, with XllCenter 1000, X runs from 950 to 1550.
            double urx = (_IMG.XllCenter + (_imgdx * _imgWidth)) + percentExtend * (_imgdx * _imgWidth);
            double ury = (_IMG.YllCenter + (_imgdy * _imgHeight)) + percentExtend * (_imgdx * _imgWidth);

            // The arguments are passed to SetBounds as xMin, yMin, zMin, xMax, yMax, zMax.
            imgExtents.SetBounds(lly, llx, 0, urx, ury, 0);

            return imgExtents;
        }

        void setImageExtents(double percentExtend)
        {
            // The map is first set to the shapefile extents, but the image extents on the next
            // line are the ones that stay.
            axMap1.Extents = _SHPfile.Extents;
            axMap1.Extents = getImageExtents(percentExtend);

            axMap1.Refresh();
            axMap1.Redraw();
        }

        /// <summary>
        /// Leaves the map with no cursor mode and an arrow cursor, and clears only the select-point
        /// and identifier buttons.
        /// </summary>
        void changeToModeDefault()
        {
            axMap1.CursorMode = MapWinGIS.tkCursorMode.cmNone;
            axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
            btnSelectPoint_unSelected();
            btnIdentifier_unSelected();
            
        }

        /// <summary>
        /// Like changeToModeDefault, but it also clears every navigation and image toolbar button,
        /// so all tools are off.
        /// </summary>
        void changeToModeClear()
        {
            axMap1.CursorMode = MapWinGIS.tkCursorMode.cmNone;
            axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
            btnSelectPoint_unSelected();
            btnIdentifier_unSelected();
            btnBrowseImage_unSelected();
            btnZoomIn_unSelected();
            btnZoomOut_unSelected();
            btnPan_unSelected();
            btnClearImage_unSelected();
            btnFullExtent_unSelected();

        }

        /// <summary>
        /// Applies the current _blnSelectPoint state without flipping it. This needs layers on the
        /// map and a loaded point grid (_blnGRPLoaded).
        /// </summary>
        void changeToModeSelectPoint()
        {
            AAMapUtilities objAAMapUtilities = new AAMapUtilities();

            if (objAAMapUtilities.checkLayers(ref axMap1) && _blnGRPLoaded)
            {
                btnBrowseImage_unSelected();
                btnSelectPoint_Selected();

                // When the flag is set, the cross cursor with cmNone lets clicks be read as point
                // picks and not as map navigation.
                if (_blnSelectPoint)
                {
                    axMap1.CursorMode = MapWinGIS.tkCursorMode.cmNone;
                    axMap1.MapCursor = MapWinGIS.tkCursor.crsrCross;
                }
                else
                {
                    axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                    btnSelectPoint_unSelected();
                }
            }
            else
            {
                if (!objAAMapUtilities.checkLayers(ref axMap1))
                {
                }
                else if (!_blnGRPLoaded)
                {
                }
            }
        }

        /// <summary>
        /// Flips _blnSelectPoint under the same conditions as changeToModeSelectPoint. Other tools
        /// are cleared and the neighbour image layer is removed first, so only one tool is active.
        /// </summary>
        void toggleToModeSelectPoint()
        {
            AAMapUtilities objAAMapUtilities = new AAMapUtilities();

            if (objAAMapUtilities.checkLayers(ref axMap1) && _blnGRPLoaded)
            {
                changeToModeClear();
                RemoveNeighbourLayer();
                _blnSelectPoint = !_blnSelectPoint;
                if (_blnSelectPoint)
                {
                    axMap1.CursorMode = MapWinGIS.tkCursorMode.cmNone;
                    axMap1.MapCursor = MapWinGIS.tkCursor.crsrCross;
                    btnSelectPoint_Selected();
                }
                else
                {
                    axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                    btnSelectPoint_unSelected();
                }
            }
            else
            {
                if (!objAAMapUtilities.checkLayers(ref axMap1))
                {
                }
                else if (!_blnGRPLoaded)
                {
                }
            }
        }

        /// <summary>
        /// Writes the picked point as X2/Y2 and stores its offset from X1/Y1. For example, X1
        /// 100.00 and projX 100.25 give deltaX 0.25.
        /// </summary>
        bool updateDataTable(int currentRow, double projX, double projY)
        {
            _globalDataTable.Rows[currentRow]["X2"] = projX;
            _globalDataTable.Rows[currentRow]["Y2"] = projY;
            // The direct (double) cast requires X1 and Y1 to be stored as doubles. A DBNull or
            // another boxed type throws InvalidCastException. The method returns true whenever no
            // exception is thrown.
            _globalDataTable.Rows[currentRow]["deltaX"] = projX - ((double) (_globalDataTable.Rows[currentRow]["X1"]));
            _globalDataTable.Rows[currentRow]["deltaY"] = projY - ((double) (_globalDataTable.Rows[currentRow]["Y1"]));
            return true;
        }

        void updateDataGridView()
        {
            string strSymbol = "Δ";
            // A null or empty table leaves the grid binding, the static copy and _blnGRPLoaded
            // unchanged.
            if (_globalDataTable != null)
            {
                if (_globalDataTable.Rows.Count > 0)
                {
                    dataGridView1.DataSource = _globalDataTable;
                    // The static copy is what the i2i import reads back after its selection
                    // dialog.
                    staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable;
                    DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                    // F3 shows three decimals, for example 12.3456 as 12.346. It applies from
                    // column index 2 onward.
                    cellStyle.Format = "F3";
                    for (int m = 2; m < ((_globalDataTable.Columns.Count)); m++)
                    {
                        dataGridView1.Columns[m].DefaultCellStyle = cellStyle;
                  
                        dataGridView1.Columns[m].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridView1.Columns[m].HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                        if (dataGridView1.Columns[m].DataPropertyName == "deltaX")
                        {
                            dataGridView1.Columns[m].HeaderText = (strSymbol) + " X";
                        }
                        if (dataGridView1.Columns[m].DataPropertyName == "deltaY")
                        {
                            dataGridView1.Columns[m].HeaderText = (strSymbol) + " Y";
                        }
                        dataGridView1.Columns[m].ReadOnly = true;

                        // Columns past index 8 are hidden, apart from any column headed "iChips",
                        // which is shown again below.
                        if (m > 8)
                        {
                            dataGridView1.Columns[m].Visible = false;

                        }//if (m > 8)
                        if (dataGridView1.Columns[m].HeaderText == "iChips")
                        {
                            dataGridView1.Columns[m].Visible = true;

                        }

                    }

                    dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                    // Only column 0 can be edited. Column 1 and every formatted column are
                    // read-only.
                    dataGridView1.Columns[0].ReadOnly = false;
                    dataGridView1.Columns[1].ReadOnly = true;

                    // This flag is what allows the point-selection modes.
                    _blnGRPLoaded = true;

                    // To prevent bugs
                    for (int m = 0; m < _globalDataTable.Columns.Count; m++)
                    {
                        // Other methods use a grid row index directly as a _globalDataTable row
                        // index, so sorting would make the two disagree.
                        dataGridView1.Columns[m].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }

                    //ID9
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        //Diisable Rows with OB reason code as it should be ignored form the Chart
                        if (dataGridView1.Rows[i].Cells["Reason"].Value.ToString() == "OB")
                        {
                            // Rows with Reason "OB" are greyed and locked. This needs a "Reason"
                            // column in the bound table.
                            dataGridView1.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                            dataGridView1.Rows[i].ReadOnly = true;
                        }

                        
                    }//ID9
                }
            }
        }

        /// <summary>
        /// Draws the point markers for reports. X1/Y1 get the ID-point colour and a label, X2/Y2
        /// get the SL-point colour, and row intHighlight gets an extra outer ring.
        /// </summary>
        void drawCirclesReport(int intHighlight)
        {
            double projX2;
            double projY2;
            double projX;
            double projY;
            string strID;
            uint uiLabelColor = clsStaticOptionsForShapes.aav2LabelColor;
            uint uiSLPointColor = clsStaticOptionsForShapes.aav2SLPointColor;
            uint uiIDPointColor = clsStaticOptionsForShapes.aav2IDPointColor;
            LorviTec.utils objUtils = new LorviTec.utils();
            uint uiHIGHLIGHT = objUtils.RGB(255, 0, 0);
            uint uiGREEN = objUtils.RGB(0, 255, 0);
            uint uiBLUE = objUtils.RGB(0, 0, 255);
            int PointSize = 2, PointInnerCircleSize = 4, PointOuterCircleSize = 6;
            // The sizes default to 2, 4 and 6. With color options on and a positive SL point size,
            // the rings are that size plus 2 and plus 4. For example, size 3 gives 3, 5 and 7.
            if (clsStaticOptionsForShapes.blnnaav2UseColorOptions)
            {
                if (clsStaticOptionsForShapes.aav2SLPointSize > 0)
                {
                    PointSize = clsStaticOptionsForShapes.aav2SLPointSize;
                    PointInnerCircleSize = 2 + PointSize;
                    PointOuterCircleSize = 4 + PointSize;
                }
            }
            // The previous marker drawing is removed before a new one is created, so markers do
            // not pile up across redraws.
            if ((_intCurrDrawing > -1))
            {
                axMap1.ClearDrawing(_intCurrDrawing);
            }

            _intCurrDrawing = axMap1.NewDrawing(MapWinGIS.tkDrawReferenceList.dlSpatiallyReferencedList);

            //ID9
            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                // A row without X1 or Y1 is skipped entirely, so its X2/Y2 is not drawn either.
                if (_globalDataTable.Rows[i]["X1"] is System.DBNull || _globalDataTable.Rows[i]["Y1"] is System.DBNull)
                    continue;
                projX = Convert.ToDouble(_globalDataTable.Rows[i]["X1"]);
                projY = Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]);
                strID = Convert.ToString(_globalDataTable.Rows[i]["ID"]);
                axMap1.DrawCircle(projX, projY, PointSize, uiIDPointColor, true);
                axMap1.DrawCircle(projX, projY, PointInnerCircleSize, uiIDPointColor, false);

                if (strID != "")
                {
                    axMap1.AddDrawingLabel(_intCurrDrawing, strID, uiLabelColor, projX, projY, MapWinGIS.tkHJustification.hjRight);
                }
                else
                {
                    // When the ID is empty, the label falls back to the 1-based row number.
                    axMap1.AddDrawingLabel(_intCurrDrawing, Convert.ToString(i + 1), uiLabelColor, projX, projY, MapWinGIS.tkHJustification.hjRight);
                }

                if (i == intHighlight)
                {
                    axMap1.DrawCircle(projX, projY, PointOuterCircleSize, uiIDPointColor, false);
                }

                //Survey or AA Point
                if ((!(_globalDataTable.Rows[i]["X2"] is System.DBNull) && !(_globalDataTable.Rows[i]["Y2"] is System.DBNull)))
                {
                    projX2 = Convert.ToDouble(_globalDataTable.Rows[i]["X2"]);
                    projY2 = Convert.ToDouble(_globalDataTable.Rows[i]["Y2"]);

                    axMap1.DrawCircle(projX2, projY2, PointSize, uiSLPointColor, true);
                    axMap1.DrawCircle(projX2, projY2, PointInnerCircleSize, uiSLPointColor, false);
                }
            }


        }

        /// <summary>
        /// Redraws every point marker without labels. The colours are swapped compared with
        /// drawCirclesReport: X1/Y1 use the SL-point colour and X2/Y2 the ID-point colour. Here
        /// X2/Y2 is drawn even when X1/Y1 is missing.
        /// </summary>
        public void drawCircles(int intHighlight)
        {
            double projX2;
            double projY2;
            double projX;
            double projY;
            uint uiLabelColor = clsStaticOptionsForShapes.aav2LabelColor;
            uint uiSLPointColor = clsStaticOptionsForShapes.aav2SLPointColor;
            uint uiIDPointColor = clsStaticOptionsForShapes.aav2IDPointColor;
            LorviTec.utils objUtils = new LorviTec.utils();
            uint uiHIGHLIGHT = objUtils.RGB(255, 0, 0);
            uint uiGREEN = objUtils.RGB(0, 255, 0);
            uint uiBLUE = objUtils.RGB(0, 0, 255);
            int PointSize = 2, PointInnerCircleSize = 4, PointOuterCircleSize = 6;
            string ua;
            if (clsStaticOptionsForShapes.blnnaav2UseColorOptions)
            {
                if (clsStaticOptionsForShapes.aav2SLPointSize > 0)
                {
                    PointSize = clsStaticOptionsForShapes.aav2SLPointSize;
                    PointInnerCircleSize = 2 + PointSize;
                    PointOuterCircleSize = 4 + PointSize;
                }
            }
            if ((_intCurrDrawing > -1))
            {
                axMap1.ClearDrawing(_intCurrDrawing);
            }

            _intCurrDrawing = axMap1.NewDrawing(MapWinGIS.tkDrawReferenceList.dlSpatiallyReferencedList);

            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                if (!(_globalDataTable.Rows[i]["X1"] is System.DBNull) && !(_globalDataTable.Rows[i]["Y1"] is System.DBNull))
                {

                    //Survey or AA Point
                    projX = Convert.ToDouble(_globalDataTable.Rows[i]["X1"]);
                    projY = Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]);
                    axMap1.DrawCircle(projX, projY, PointSize, uiSLPointColor, true);
                    axMap1.DrawCircle(projX, projY, PointInnerCircleSize, uiSLPointColor, false);
                }

                //Survey or AA Point
                if (!(_globalDataTable.Rows[i]["X2"] is System.DBNull) && !(_globalDataTable.Rows[i]["Y2"] is System.DBNull))
                {
                    //Survey or AA Point
                    projX2 = Convert.ToDouble(_globalDataTable.Rows[i]["X2"]);
                    projY2 = Convert.ToDouble(_globalDataTable.Rows[i]["Y2"]);

                    axMap1.DrawCircle(projX2, projY2, PointSize, uiIDPointColor, true);
                    axMap1.DrawCircle(projX2, projY2, PointInnerCircleSize, uiIDPointColor, false);
                }
            }
        }

        /// <summary>
        /// Resets the form to having no project: it closes the shapefile and images, empties map
        /// layers and drawings, clears data and static tables, restores control defaults and
        /// deletes the temporary folder. It returns true whenever it completes.
        /// </summary>
        bool clearCupboard()
        {
            bool blnCleared = false;
            bool blnShapeFileClosed = false;

            //Close photo book form
            closeFrmPhotoBook();

            if (_blnShpFileLoaded)
            {
                if ((!(_SHPfile == null)))
                {
                    blnShapeFileClosed = _SHPfile.Close();
                }
            }
            
            // Removing all layers also removes the footprint and image layers. The handle and
            // loaded flags are reset below to match.
            axMap1.RemoveAllLayers();
            axMap1.ClearDrawings();
            axMap1.Refresh();
            clearData();
            staticOptionsForComments.DataTablesClear();



            ScalingFactor.Text = "";
            // Reset to -1 after ClearDrawings, so the next draw does not try to clear a handle
            // that no longer exists.
            _intCurrDrawing = -1;
            _blnShpFileLoaded = false;
            _blnProjectLoaded = false;

            if ((!(_IMG == null)))
            {
                _IMG.Close();
            }
            _blnImageLoaded = false;

            if ((!(_ImgNeigbour == null)))
            {
                _ImgNeigbour.Close();
            }
            _blnImgNeighbourLayer = false;

            // Mouse events from the map are switched off until a new project turns them back on.
            axMap1.SendMouseDown = false;
            axMap1.SendMouseMove = false;
            axMap1.SendMouseUp = false;
            addGPSPointsToolStripMenuItem.Enabled = false;
            addShapeToolStripMenuItem.Enabled = false;
            addProjectInformationToolStripMenuItem.Enabled = true;
            createSurveyPointsToolStripMenuItem.Enabled = false;

            toolStripStatusLabel1.Text = "";
            BtnSlideBar.Value = 0;

            _BlnZoomImage = false;
            _BlnScrollLayer = false;
            _blnBrowseImage = false;
            _blnIdentifier = false;
            _blnVectorPlotSelectedRowNo = false;
            
            BtnZoomImage.BackColor = System.Drawing.SystemColors.Control;

            _blnSvContextExtent = false;


            dataGridView1.DataSource = null;
            blnCleared = true;

             btnSelectPoint.Checked = false;
            BtnBrowseImage.Checked = false;
            btnClearImage.Checked = false;
            btnSvContextExtent.BackColor = System.Drawing.SystemColors.Control;
            // Units, the threshold and the threshold type go back to Meters and CE90, with the
            // threshold box disabled.
            CBUnits.SelectedItem = "Meters";
            txtBoxThreshold.Enabled = false;
            CBThreshold.SelectedItem = "CE90";
            UserInformation.Clear();
            // To delete the temporary folder created
            if (Directory.Exists(_strApplicationTempPath))
            {
                // The .bmp files and then all remaining files are deleted before the folder
                // itself. Directory.Delete without the recursive flag throws if any subfolder
                // remains.
                foreach (string file in Directory.GetFiles(_strApplicationTempPath, "*.bmp"))
                {
                   System.IO.File.Delete(file);
                }
                foreach (string file in Directory.GetFiles(_strApplicationTempPath, "*.*"))
                {
                    System.IO.File.Delete(file);
                }

                Directory.Delete(_strApplicationTempPath);
            }
            StaticReportOptions.Clear();
            staticCompleteDataTableWithPaths.clear();
            staticCompleteDataTableWithPaths.SurveyClear();
            staticCompleteDataTableWithPaths.ReviewClear();
            _strAAPFilePath = "";
            saveToolStripMenuItem.Enabled = false;
            // The reviewers' initials flags are static, so they are reset here for the next
            // project.
            Forms.frmSingleReviewer.blnInitialsAssigned = false;
            Forms.frmReviewer.blnInitialsAssigned = false;

            return blnCleared;
        }

        /// <summary>
        /// Empties the data but keeps the map layers. DataTable.Clear removes rows only, so the
        /// columns stay, which is why a column added right after this call lands on the emptied
        /// table.
        /// </summary>
        void clearData()
        {
            //Remove drawing
            if (_intCurrDrawing > -1)
            {
                axMap1.ClearDrawing(_intCurrDrawing);
            }

            if (_globalDataTable != null)
            {
                _globalDataTable.Clear();
                staticCompleteDataTableWithPaths.clear();
                StaticReportOptions.ClearDataTables();

            }
            dataGridView1.DefaultCellStyle.SelectionForeColor = _defaultTextColor;
            dataGridView1.Refresh();

            _blnChrtLoaded = false;
            // With _blnGRPLoaded false, the point-selection modes are refused until
            // updateDataGridView binds rows again.
            _blnGRPLoaded = false;

            _newPlot.ClearCircularPlot(ref picturebox_circularPlot);
            _newPlot.ClearVectorPlot(ref pictureBox_vectorPlot);

            // Only TextBox controls directly inside groupBox2 are blanked. Nested containers are
            // not searched.
            foreach (var ctrl in groupBox2.Controls)
            {
                if (ctrl is TextBox)
                {
                    ((TextBox)ctrl).Text = "";
                }
            }
            
            staticOptionsForComments.DataTablesClear();

            // These calls assume both static review and survey tables exist. A null table throws
            // here.
            staticCompleteDataTableWithPaths.ReviewDataTable.Clear();
            staticCompleteDataTableWithPaths.SurveyDataTable.Clear();

        }

        /// <summary>
        /// Opens a project file after clearing everything. The TYPEID attribute decides which form
        /// handles it: 1 opens frmIndexShape, 0 opens frmMain, and 3 loads an i2i project into this
        /// form.
        /// </summary>
        void loadProject()
        {
            // clearing works in clearCupboard()
            // for clearing uninitialized project also.
            clearCupboard();


            string strFileLocation;
            DataTable objDataTbl = new DataTable();
            clsFileHandler objFileHandler = new clsFileHandler();
            // A null path means the dialog returned no file, and the form is left cleared.
            strFileLocation = objFileHandler.openProjectFileDialog();

            try
            {
                if (strFileLocation != null)
                {
                    XDocument objXDoc = XDocument.Load(@strFileLocation);
                    // A missing root element leaves staff null, so the next line throws and the
                    // catch shows the error message.
                    XElement staff = objXDoc.Element("AccuracyAnalystProjectFile");
                    string strMode = staff.Attribute("TYPE").Value.ToString();
                    // A TYPEID that is not an integer throws FormatException, which is also
                    // caught.
                    int strType = Convert.ToInt32(staff.Attribute("TYPEID").Value);
                    if (objXDoc.Element("AccuracyAnalystProjectFile").Element("AAPFilePath") != null)
                    {
                        _strAAPFilePath = objXDoc.Element("AccuracyAnalystProjectFile").Element("AAPFilePath").Value.ToString();
                    }

                    // The declarations set _int_FORM_TYPE to 2. Any other value rejects the file
                    // as incorrect.
                    if (_int_FORM_TYPE == 2)
                    {
                        if (strType == 1)
                        {
                            // For types 1 and 0, this form is hidden, the other form runs modally
                            // and this form closes afterward. The other form is shown only when it
                            // reports that the project opened.
                            this.Hide();
                            frmIndexShape objfrmMultipleMain = new frmIndexShape(true);
                            bool blnSingleShpProOpened = objfrmMultipleMain.OpenMultipleProject(strFileLocation);
                            if (blnSingleShpProOpened)
                                objfrmMultipleMain.ShowDialog();
                            this.Close();
                        }
                        else if (strType == 0)
                        {
                            this.Hide();
                            frmMain objfrmMultipleMain = new frmMain(true);
                            bool blnSingleShpProOpened = objfrmMultipleMain.OpenSingleProject(strFileLocation);
                            if (blnSingleShpProOpened)
                                objfrmMultipleMain.ShowDialog();
                            this.Close();
                        }
                        else if (strType == 3)
                        {
                            // A TYPEID outside 0, 1 and 3 falls through without loading anything.
                            bool blnSingleImgProOpened = OpenMultipleI2IProject(strFileLocation);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Incorrect Project File");
                    }
                    // Save is enabled only when the file supplies a non-empty AAPFilePath.
                    // Otherwise the path stays empty from the clear.
                    if (_strAAPFilePath != "")
                    {
                        saveToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        saveToolStripMenuItem.Enabled = false;
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions from parsing or from the opened forms all end here with the same
                // message.
                MessageBox.Show("Incorrect Project File");
            }
        }
    }
}
