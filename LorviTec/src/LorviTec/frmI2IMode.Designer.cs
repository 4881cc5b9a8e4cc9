namespace LorviTec
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using MapWinGIS;
    using LorviTec.Classes;

    partial class frmI2IMode
    {

private void LoadOptions()
{
    // clear all DataTable contents in StaticOptionsForComments Class
    staticOptionsForComments.DataTablesClear();

    // initialize all DataTables, else error comes in LoadXML, when there is no data in .cfg file
    initializeOptionsDataTable(staticOptionsForComments.DataTableAAV2);
    initializeOptionsDataTable(staticOptionsForComments.DataTableReviewImage);
    initializeOptionsDataTable(staticOptionsForComments.DataTableReviewPoint);
    initializeOptionsDataTable(staticOptionsForComments.DataTableSurvey);

    //Check if source config path exists.
    if (!System.IO.File.Exists(_strOptionsConfig))
    {
        //Reset Default Options, since the configuration file doesn't exist.
        Classes.clsRestoreDefaultOptions rstDefOpt = new Classes.clsRestoreDefaultOptions();
        rstDefOpt.restoreDefaultOptions();
        //Save back into Configuration Path
        saveOptions(_strOptionsConfig);

    }

    //Load from File. 
    try
    {
        loadMultipleFormOptions();
    }
    catch (Exception)
    {
        MessageBox.Show("Corrupted Options Configuration File. Reverting to Default Options.", "Corrupt Options File", MessageBoxButtons.OK);

        //Reset Default Options.
        Classes.clsRestoreDefaultOptions rstDefOpt = new Classes.clsRestoreDefaultOptions();
        rstDefOpt.restoreDefaultOptions();
        //Save back into Configuration Path
        saveOptions(_strOptionsConfig);

    }

    LoadContextMenu();
}

private void saveOptions(string DefaultPath)
        {
            string strFileName = DefaultPath;

            if (strFileName != "")
            {
                System.Xml.Linq.XDocument currConfig = null;
                currConfig = new System.Xml.Linq.XDocument
(
     new System.Xml.Linq.XElement("AccuracyAnalystProjectFile",
            new System.Xml.Linq.XElement("Options",
            new System.Xml.Linq.XElement("General",
            new System.Xml.Linq.XElement("optAAHomePath", staticGeneralProjectOptions.strAAHomePath),
            new System.Xml.Linq.XElement("optOptionCFGPath", staticGeneralProjectOptions.strOptionsCFGPath),
            new System.Xml.Linq.XElement("optAAProjectPath", staticGeneralProjectOptions.strAAProjectPath),
            new System.Xml.Linq.XElement("optShapesPath", staticGeneralProjectOptions.strShapesPath),
            new System.Xml.Linq.XElement("optImagesPath", staticGeneralProjectOptions.strImagesPath),
            new System.Xml.Linq.XElement("optReportsPath", staticGeneralProjectOptions.strReportsPath),
            new System.Xml.Linq.XElement("optChunkImagePath", staticGeneralProjectOptions.strChunkImagePath),
            new System.Xml.Linq.XElement("optGraphicExportPath", staticGeneralProjectOptions.strGraphicExportPath),
            new System.Xml.Linq.XElement("optAncillaryShapePath", staticGeneralProjectOptions.strAncillaryShapePath)
            ),
            new System.Xml.Linq.XElement("Shapes",
            new System.Xml.Linq.XElement("AAV2",
            new System.Xml.Linq.XElement("Point",
            new System.Xml.Linq.XElement("optSLPointColor", clsStaticOptionsForShapes.aav2SLPointColor),
            new System.Xml.Linq.XElement("optSLPointSize", clsStaticOptionsForShapes.aav2SLPointSize),
            new System.Xml.Linq.XElement("optIDPointColor", clsStaticOptionsForShapes.aav2IDPointColor),
            new System.Xml.Linq.XElement("optIDPointSize", clsStaticOptionsForShapes.aav2IDPointSize),
            new System.Xml.Linq.XElement("optLabelColor", clsStaticOptionsForShapes.aav2LabelColor)
            )
            ),
            new System.Xml.Linq.XElement("Reviewer",
            new System.Xml.Linq.XElement("Point",
            new System.Xml.Linq.XElement("optPointShapeColor", clsStaticOptionsForShapes.revPointShapeColor),
            new System.Xml.Linq.XElement("optPointShapeSize", clsStaticOptionsForShapes.revPointShapeSize),
            new System.Xml.Linq.XElement("optIDPointColor", clsStaticOptionsForShapes.revIDPointColor),
            new System.Xml.Linq.XElement("optIDPointSize", clsStaticOptionsForShapes.revIDPointSize),
            new System.Xml.Linq.XElement("optLabelColor", clsStaticOptionsForShapes.revLabelColor)
            ),
            new System.Xml.Linq.XElement("PolyLine",
            new System.Xml.Linq.XElement("optPLLineColor", clsStaticOptionsForShapes.revPLLineColor),
            new System.Xml.Linq.XElement("optPLLineWidth", clsStaticOptionsForShapes.revPLLineWidth)
            ),
            new System.Xml.Linq.XElement("Polygon",
            new System.Xml.Linq.XElement("optPGLineColor", clsStaticOptionsForShapes.revPGLineColor),
            new System.Xml.Linq.XElement("optPGLineWidth", clsStaticOptionsForShapes.revPGLineWidth),
            new System.Xml.Linq.XElement("optPGFillColor", clsStaticOptionsForShapes.revPGFillColor),
            new System.Xml.Linq.XElement("optPGFillOpacity", clsStaticOptionsForShapes.revPGFillOpacity)
            )
            ),
            new System.Xml.Linq.XElement("SurveyPlanner",
            new System.Xml.Linq.XElement("Point",
            new System.Xml.Linq.XElement("optPointShapeColor", clsStaticOptionsForShapes.spPointShapeColor),
            new System.Xml.Linq.XElement("optPointShapeSize", clsStaticOptionsForShapes.spPointShapeSize),
            new System.Xml.Linq.XElement("optIDPointColor", clsStaticOptionsForShapes.spIDPointColor),
            new System.Xml.Linq.XElement("optIDPointSize", clsStaticOptionsForShapes.spIDPointSize),
            new System.Xml.Linq.XElement("optLabelColor", clsStaticOptionsForShapes.spLabelColor)
            ),
            new System.Xml.Linq.XElement("PolyLine",
            new System.Xml.Linq.XElement("optPLLineColor", clsStaticOptionsForShapes.spPLLineColor),
            new System.Xml.Linq.XElement("optPLLineWidth", clsStaticOptionsForShapes.spPLLineWidth)
            ),
            new System.Xml.Linq.XElement("Polygon",
            new System.Xml.Linq.XElement("optPGLineColor", clsStaticOptionsForShapes.spPGLineColor),
            new System.Xml.Linq.XElement("optPGLineWidth", clsStaticOptionsForShapes.spPGLineWidth),
            new System.Xml.Linq.XElement("optPGFillColor", clsStaticOptionsForShapes.spPGFillColor),
            new System.Xml.Linq.XElement("optPGFillOpacity", clsStaticOptionsForShapes.spPGFillOpacity)
            )
            )
            ),
            new System.Xml.Linq.XElement("Comments",
            new System.Xml.Linq.XElement("AAV2", from rows in staticOptionsForComments.DataTableAAV2.AsEnumerable()
                                                    select new System.Xml.Linq.XElement("Exclusion",
                                                        new System.Xml.Linq.XAttribute("Reason", rows["Comment"]),
                                                        new System.Xml.Linq.XAttribute("Abbreviation", rows["Abbreviation"])
                                                        )),
            new System.Xml.Linq.XElement("Reviewer",
            new System.Xml.Linq.XElement("ImageExclusion", from rows in staticOptionsForComments.DataTableReviewImage.AsEnumerable()
                                                    select new System.Xml.Linq.XElement("Exclusion",
                                                        new System.Xml.Linq.XAttribute("Reason", rows["Comment"]),
                                                        new System.Xml.Linq.XAttribute("Abbreviation", rows["Abbreviation"])
                                                        )),
            new System.Xml.Linq.XElement("PointExclusion", from rows in staticOptionsForComments.DataTableReviewPoint.AsEnumerable()
                                                    select new System.Xml.Linq.XElement("Exclusion",
                                                        new System.Xml.Linq.XAttribute("Reason", rows["Comment"]),
                                                        new System.Xml.Linq.XAttribute("Abbreviation", rows["Abbreviation"])
                                                        ))),
            new System.Xml.Linq.XElement("SurveyPlanner", from rows in staticOptionsForComments.DataTableSurvey.AsEnumerable()
                                                    select new System.Xml.Linq.XElement("Exclusion",
                                                        new System.Xml.Linq.XAttribute("Reason", rows["Comment"]),
                                                        new System.Xml.Linq.XAttribute("Abbreviation", rows["Abbreviation"])
                                                        ))
            )
            )
            )
);

                //Save the config file.
                currConfig.Save(strFileName);
                frmIndexShape._strOptionsConfig = strFileName;
                _strOptionsConfig = strFileName;
                frmMain._strOptionsConfig = strFileName;
                Forms.frmPlanSurveyLocations._strOptionsConfig = strFileName;
                Forms.frmSinglePlanSurveyLocations._strOptionsConfig = strFileName;
                Forms.frmSingleReviewer._strOptionsConfig = strFileName;
                Forms.frmReviewer._strOptionsConfig = strFileName;
            }

        }

        private void LoadContextMenu() 
        {
            contextMenuOptionDynamic = new ContextMenuStrip();
            ToolStripMenuItem dynamicMenuItem;

            for (int item = 0; item < staticOptionsForComments.DataTableAAV2.Rows.Count; item++)
            {
                dynamicMenuItem = new ToolStripMenuItem();
                dynamicMenuItem.Text = staticOptionsForComments.DataTableAAV2.Rows[item]["Comment"].ToString();
                dynamicMenuItem.Click += new EventHandler(mnuItem_Click);
                contextMenuOptionDynamic.Items.Add(dynamicMenuItem);
            }

        }

        void mnuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem();
            menu = (ToolStripMenuItem)sender;

            for (int item = 0; item < staticOptionsForComments.DataTableAAV2.Rows.Count; item++)
            {
                if (menu.Text == staticOptionsForComments.DataTableAAV2.Rows[item]["Comment"].ToString())
                {
                    if (_blnCellValueChanged)
                    {
                        if (_StatusRowNumber >= 0)
                        {
                            _globalDataTable.Rows[_StatusRowNumber]["Reason"] = staticOptionsForComments.DataTableAAV2.Rows[item]["Abbreviation"].ToString();
                            _blnCellValueChanged = false;
                            dataGridView1.Refresh();
                        }
                    }

                    contextMenuOptionDynamic.Close();
                    break;
                }
            }

        }

        //generic function to initialize a DataTable
        private void initializeOptionsDataTable(DataTable dblDataTable)
        {
            if (dblDataTable.Columns.Count != 2)
            {
                dblDataTable.Columns.Add("Comment", typeof(string));
                dblDataTable.Columns.Add("Abbreviation", typeof(string));
            }
        }

        private void contextMenuOptionDynamic_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (_globalDataTable.Rows.Count != 0)
            {
                if (_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"].ToString() == "")
                {
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "OT";
                    dataGridView1.Refresh();
                    contextMenuDataGrid.Close();
                }
            }
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveProjectAs();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveProject();
        }

        public void updateAxmap()
        {
            drawCircles(dataGridView1.CurrentCellAddress.Y);
        }

        private Boolean CheckPolygonShapefileType(string strSHPFileName)
        {
            MapWinGIS.IShapefile tempshp = new MapWinGIS.ShapefileClass();
            tempshp.Open(strSHPFileName, null);
            if (tempshp.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGON | tempshp.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONZ |
                tempshp.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONM) {
                tempshp.Close();
                return true;
            }
            MessageBox.Show("Shapefile is of type " + tempshp.ShapefileType.ToString() +
                            ". \n Select a Shapefile of Polygon / PolygonZ / PolygonM format.");
            tempshp.Close();
            return false;
        }

        private void openPolygonStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_intShpLayerHandle > -1 && !_blnShpPolygonLoaded)
                {
                    var clsFileHandler = new clsFileHandler();
                    string strFilePathPolygonFileInput = clsFileHandler.shpFileDialog();
                    
                    if (strFilePathPolygonFileInput != null)
                    {
                        bool polygonCheck = CheckPolygonShapefileType(strFilePathPolygonFileInput);
                        if (!polygonCheck) return;
                        _ShpPolygonFile = new MapWinGIS.Shapefile();
                        if (System.IO.File.Exists(strFilePathPolygonFileInput) &&
                            (_ShpPolygonFile.Open(strFilePathPolygonFileInput, null)))
                        {
                            _intShpPolygonLayerHandle = this.axMap1.AddLayer(_ShpPolygonFile, true);
                            axMap1.SendMouseMove = true;
                            axMap1.SendMouseUp = true;
                            _blnShpPolygonLoaded = true;
                            openPolygonStripMenuItem.Enabled = false;
                            removePolygonStripMenuItem.Enabled = true;
                            propertiesPolygonStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            MessageBox.Show("The Shapefile \n " + strFilePathPolygonFileInput + "\n couldn't be loaded");
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void removePolygonLayerShapefile()
        {
            if (_intShpPolygonLayerHandle > -1 && _blnShpPolygonLoaded)
            {
                this.axMap1.RemoveLayer(_intShpPolygonLayerHandle);
                _ShpPolygonFile.Close();
                _blnShpPolygonLoaded = false;
                _intShpPolygonLayerHandle = -1;
                openPolygonStripMenuItem.Enabled = true;
                removePolygonStripMenuItem.Enabled = false;
                propertiesPolygonStripMenuItem.Enabled = false;
            }
        }

        private void removePolygonStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                removePolygonLayerShapefile();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private Boolean CheckPolylineShapefileType(string strSHPFileName)
        {
            MapWinGIS.IShapefile tempshp = new MapWinGIS.ShapefileClass();
            tempshp.Open(strSHPFileName, null);
            if (tempshp.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINE | tempshp.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEM |
                tempshp.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEZ) {
                tempshp.Close();
                return true;
            }
            MessageBox.Show("Shapefile is of type " + tempshp.ShapefileType.ToString() +
                            ". \n Select a Shapefile of Polyline / PolylineZ / PolylineM format.");
            tempshp.Close();
            return false;
        }

        private void openPolylineStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_intShpLayerHandle > -1 && !_blnShpPolylineLoaded)
                {
                    var clsFileHandler = new clsFileHandler();
                    string strFilePathPolylineInput = clsFileHandler.shpFileDialog();
                    
                    if (strFilePathPolylineInput != null)
                    {
                        bool polylineCheck = CheckPolylineShapefileType(strFilePathPolylineInput);
                        if (!polylineCheck) return;
                        _ShpPolylineFile = new MapWinGIS.Shapefile();
                        if (System.IO.File.Exists(strFilePathPolylineInput) &&
                            (_ShpPolylineFile.Open(strFilePathPolylineInput, null)))
                        {
                            _intShpPolylineLayerHandle = this.axMap1.AddLayer(_ShpPolylineFile, true);
                            axMap1.SendMouseMove = true;
                            axMap1.SendMouseUp = true;
                            _blnShpPolylineLoaded = true;
                            openPolylineStripMenuItem.Enabled = false;
                            removePolylineStripMenuItem.Enabled = true;
                            propertiesPolylineStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            MessageBox.Show("The Shapefile \n " + strFilePathPolylineInput + "\n couldn't be loaded");
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void removePolylineLayerShapefile()
        {
            if (_intShpPolylineLayerHandle > -1 && _blnShpPolylineLoaded)
            {
                this.axMap1.RemoveLayer(_intShpPolylineLayerHandle);
                _ShpPolylineFile.Close();
                _blnShpPolylineLoaded = false;
                _intShpPolylineLayerHandle = -1;
                openPolylineStripMenuItem.Enabled = true;
                removePolylineStripMenuItem.Enabled = false;
                propertiesPolylineStripMenuItem.Enabled = false;
            }
        }

        private void removePolylineStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                removePolylineLayerShapefile();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private Boolean CheckPointShapefileType(string strSHPFileName)
        {
            MapWinGIS.IShapefile tempshp = new MapWinGIS.ShapefileClass();
            tempshp.Open(strSHPFileName, null);
            if (tempshp.ShapefileType == MapWinGIS.ShpfileType.SHP_POINT | tempshp.ShapefileType == MapWinGIS.ShpfileType.SHP_POINTM |
                tempshp.ShapefileType == MapWinGIS.ShpfileType.SHP_POINTZ) 
            {
                tempshp.Close();
                return true;
            }
            MessageBox.Show("Shapefile is of type " + tempshp.ShapefileType.ToString() +
                            ". \n Select a Shapefile of Point / PointZ / PointM format.");
            tempshp.Close();
            return false;
        }

        private void openPointStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_intShpLayerHandle > -1 && !_blnShpPointLoaded)
                {
                    var clsFileHandler = new clsFileHandler();
                    string strFilePathPointFileInput = clsFileHandler.shpFileDialog();
                    
                    if (strFilePathPointFileInput != null)
                    {
                        bool polylineCheck = CheckPointShapefileType(strFilePathPointFileInput);
                        if (!polylineCheck) return;
                        _ShpPointFile = new MapWinGIS.Shapefile();
                        if (System.IO.File.Exists(strFilePathPointFileInput) &&
                            (_ShpPointFile.Open(strFilePathPointFileInput, null)))
                        {
                            _intShpPointLayerHandle = this.axMap1.AddLayer(_ShpPointFile, true);
                            axMap1.SendMouseMove = true;
                            axMap1.SendMouseUp = true;
                            _blnShpPointLoaded = true;

                            if (clsStaticOptionsForShapes.blnrevUseColorOptions)
                            {
                                axMap1.set_ShapeLayerDrawLine(_intShpPointLayerHandle, true);
                                axMap1.set_ShapeLayerDrawFill(_intShpPointLayerHandle, true);
                                if (clsStaticOptionsForShapes.aav2SLPointSize != 0)
                                    axMap1.set_ShapeLayerPointSize(_intShpPointLayerHandle, (float)clsStaticOptionsForShapes.aav2SLPointSize);
                            }
                            else 
                            {
                                axMap1.set_ShapeLayerDrawLine(_intShpPointLayerHandle, true);
                                axMap1.set_ShapeLayerDrawFill(_intShpPointLayerHandle, true);
                                if (clsStaticOptionsForShapes.aav2SLPointSize != 0)
                                    axMap1.set_ShapeLayerPointSize(_intShpPointLayerHandle, (float)clsStaticOptionsForShapes.aav2SLPointSize);
                            }
                            openPointStripMenuItem.Enabled = false;
                            removePointStripMenuItem.Enabled = true;
                            propertiesPointStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            MessageBox.Show("The Shapefile \n " + strFilePathPointFileInput + "\n couldn't be loaded");
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void removePointLayerShapefile()
        {
            if (_intShpPointLayerHandle > -1 && _blnShpPointLoaded)
            {
                this.axMap1.RemoveLayer(_intShpPointLayerHandle);
                _ShpPointFile.Close();
                _blnShpPointLoaded = false;
                _intShpPointLayerHandle = -1;
                openPointStripMenuItem.Enabled = true;
                removePointStripMenuItem.Enabled = false;
                propertiesPointStripMenuItem.Enabled = false;
            }
        }

        private void removePointStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                removePointLayerShapefile();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void createGlobalPointIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forms.frmGlobalID obj = new Forms.frmGlobalID();
            obj.ShowDialog();
            
            if (Forms.frmGlobalID.blnSuccess)
            {
                dataGridView1.SelectionChanged -= new System.EventHandler(dataGridView1_SelectionChanged);

                string NullSQRID = "";
                obj.assignNewID(ref _globalDataTable, ref NullSQRID);

                dataGridView1.Refresh();
                dataGridView1.SelectionChanged += new System.EventHandler(dataGridView1_SelectionChanged);

                //Since new GlobalID value might exist in dataTable, we need to update the display.
                drawCircles(dataGridView1.CurrentCellAddress.Y);

                Forms.frmGlobalID.blnSuccess = false;
            }
        }

        private bool load3x3ImagesContainingPoint(double projX, double projY)
        {
            int intRowID = -1;
            int intHandle = -1;
            string strFileName = null;
            AAMapUtilities ClsAAMapUtilities = new AAMapUtilities();
            bool blnGotContainedShape = new clsExtentsCheck().ReCheckExtentsOfShape(_SHPfile, projX, projY, out intRowID);
            
            try 
            {
                if (blnGotContainedShape)
                {
                    int fieldExistsIndex = ClsAAMapUtilities.getFieldIndex(_strFieldID, _SHPfile.Filename);
                    if (fieldExistsIndex >= 0){

                    MapWinGIS.Shape pol = new MapWinGIS.Shape();
                    pol = _SHPfile.get_Shape(intRowID);

                    string tempString = Path.GetFileNameWithoutExtension(_SHPfile.get_CellValue(fieldExistsIndex, intRowID).ToString());
                    strFileName = _strImageFolder + "\\" + tempString + _strImgType;

                    if (strFileName != null)
                    {
                        if (File.Exists(strFileName))
                        {
                            _IMG = new MapWinGIS.Image();

                            if (_IMG.Open(strFileName, MapWinGIS.ImageType.USE_FILE_EXTENSION, true, null))
                            {
                                getImageDetails(strFileName);

                                if (_imgHeight > 0 && _imgWidth > 0 && !(_imgdx <= 0) && !(_imgdy <= 0) &&
                                    !((_imgHeight*_imgdy) >= 1.2*(pol.Extents.yMax - pol.Extents.yMin)) &&
                                    !((_imgWidth*_imgdx) >= 1.2*(pol.Extents.xMax - pol.Extents.xMin)) &&
                                    !((_imgHeight*_imgdy) <= 0.8*(pol.Extents.yMax - pol.Extents.yMin)) &&
                                    !((_imgWidth*_imgdx) <= 0.8*(pol.Extents.xMax - pol.Extents.xMin)))
                                {
                                    intHandle = this.axMap1.AddLayer(_IMG, true);
                                    axMap1.SendMouseUp = true;
                                    axMap1.SendMouseMove = true;
                                    axMap1.Refresh();
                                }
                                else
                                {
                                    throw new System.AccessViolationException();
                                }
                            }
                        }

                        Extents ext = new Extents();
                        ext.SetBounds(pol.Extents.xMin - (_dblBoundaryImode3 * _imgdx * _imgWidth),
                                        pol.Extents.yMin - (_dblBoundaryImode3 * _imgdy * _imgHeight), 0.0,
                                        pol.Extents.xMax + (_dblBoundaryImode3 * _imgdx * _imgWidth),
                                        pol.Extents.yMax + (_dblBoundaryImode3 * _imgdy * _imgHeight), 0.0);
                        object result = new object();
                        _SHPfile.SelectShapes(ext, 0f, MapWinGIS.SelectMode.INTERSECTION, ref result);
                        int[] intRowIDs = (int[])result;
                        int intRowIDneighbor = -1;

                        for (int i = 0; i < intRowIDs.Length; i++)
                        {
                            intRowIDneighbor = Convert.ToInt32(intRowIDs[i]);

                            tempString = Path.GetFileNameWithoutExtension(_SHPfile.get_CellValue(fieldExistsIndex, intRowIDneighbor).ToString());
                            strFileName = _strImageFolder + "\\" + tempString + _strImgType;

                            Load3x3SingleImage(strFileName, intRowIDneighbor);
                        }
                    }
                    }
                }

                axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                return true;
            }
            catch (Exception)
            {
                _imgHeight = 0;
                _imgWidth = 0;
                _imgdx = 0;
                _imgdy = 0;
                _imgXLlCenter = 0;
                _imgYLlCenter = 0;
                _IMG.Close();
                if (intHandle > -1) axMap1.RemoveLayer(intHandle);
                axMap1.Refresh();
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;

                //hence we know we got an error while loading the image 

                if (strFileName != null)
                {
                    if (axMap1.get_ShapeFillColor(0, intRowID) != System.Drawing.Color.Black)
                    {
                        String strMsg = "Size / Orienation Differences Between Shape And Image Detected.";
                        MessageBox.Show(strMsg, "Error");
                    }

                    HighlightCorruptImages(intRowID);
                }

                return false;
            }
        }
    }
}
