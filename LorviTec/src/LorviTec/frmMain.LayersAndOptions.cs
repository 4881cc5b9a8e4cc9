/*
 * Handles the main form's menu commands for saving the project, adding and removing one polygon,
 * one polyline and one point shapefile layer on axMap1, and editing options. Each shape kind keeps
 * a loaded flag, a layer handle that is -1 when no layer is loaded, and a Shapefile object. The
 * open and remove handlers set and reset these together with the Enabled state of that kind's menu
 * items, and a layer can only be opened once an image layer handle above -1 exists. The options
 * path reads the XML config into static option classes and comment DataTables, rebuilds the
 * comment context menu from the AAV2 rows, then redraws circles and recomputes charts. Picking a
 * comment from that menu writes its abbreviation into the Reason column of _globalDataTable, and
 * closing the menu fills an empty Reason with "OT".
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace LorviTec
{
    public partial class frmMain
    {
        #region Project

        #region Save

        /// <summary>
        /// perform a click event from the menu - saveAsToolStripMenuItem_Click(null, null);
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves only when a project path is already known; with an empty path the click does
            // nothing and does not fall back to the Save As dialog.
            if (_strAAPFilePath != "")
            {
                //save the project
                saveProject();
            }
        }

        #endregion

        #region SaveAs

        /// <summary>
        /// perform a click event from the menu - saveAsToolStripMenuItem_Click(null, null);
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void saveAsToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            //save the project with new filename
            saveProjectAs();
        }
        #endregion

        #endregion

        #region Polygon

        /// <summary>
        /// check if correct polygon layer is selected
        /// </summary>
        /// <param name="strSHPFileName"></param>
        /// <returns>boolean</returns>
        private bool CheckPolygonShapefileType(string strSHPFileName)
        {
            // Opens the file in a separate, temporary Shapefile object only to read its type, so a
            // rejected file never replaces _ShpPolygonFile. This object is closed on both
            // branches.
            MapWinGIS.Shapefile aShapeFile = new MapWinGIS.Shapefile();

            aShapeFile.Open(strSHPFileName);

            //MapWinGIS.ShapefileClass.Polygon = 5
            //MapWinGIS.ShapefileClass.PolygonM = 25
            //MapWinGIS.ShapefileClass.PolygonZ = 15
            if (aShapeFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGON ||
                    aShapeFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONM ||
                    aShapeFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONZ)
            {
                aShapeFile.Close();
                return true;
            }
            else
            {
                // The message shows the type the library reports, so the user sees what they
                // picked before being asked for a polygon file. The caller gets false and aborts.
                System.Windows.Forms.MessageBox.Show("Shapefile is of type " + aShapeFile.ShapefileType.ToString() + ". \n " + "Select a Shapefile of Polygon / PolygonZ / PolygonM format.");
                aShapeFile.Close();
                return false;
            }
        }

        /// <summary>
        /// open a polygon shapefile
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void openPolygonStripMenuItem_Click(object sender, EventArgs e)
        {
            // The opening is gated on two conditions: an image layer must exist and no polygon may
            // be loaded. If no image is loaded and no polygon is loaded, neither branch runs and
            // the click does nothing. Any exception from the dialog, the type check or the map is
            // caught and shown as a message box.
            try
            {
                //check if an image has been loaded 
                //check if polygon has been loaded
                if (_intIMGLayerHandle > -1 && !_blnShpPolygonLoaded)
                {
                    //get filename
                    clsFileHandler fHandler = new clsFileHandler();
                    // A null result ends the handler with no change. The type check comes before
                    // any field is touched.
                    string strFileName = fHandler.shpFileDialog();

                    if (strFileName != null)
                    {
                        bool isValidShapefile = CheckPolygonShapefileType(strFileName);
                        if (!isValidShapefile)
                            return;

                        //create a new shapefile object
                        _ShpPolygonFile = new MapWinGIS.Shapefile();

                        // The existence test comes first, so Open is only called for a path that
                        // exists. A failed open leaves the flag false and the handle unchanged,
                        // but _ShpPolygonFile has already been replaced by the new object.
                        if (System.IO.File.Exists(strFileName) && _ShpPolygonFile.Open(strFileName))
                        {
                            //add shapefile to map
                            _intShpPolygonLayerHandle = axMap1.AddLayer(_ShpPolygonFile, true);
                            // These settings let the map send mouse-move and mouse-up events once
                            // a shape layer is present.
                            axMap1.SendMouseMove = true;
                            axMap1.SendMouseUp = true;
                            _blnShpPolygonLoaded = true;
                            // The menu items follow the loaded flag. Disabling Open stops a second
                            // polygon layer from being added, and Remove and Properties are
                            // enabled only while a layer exists.
                            openPolygonStripMenuItem.Enabled = false;
                            removePolygonStripMenuItem.Enabled = true;
                            propertiesPolygonStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            // This is reached when the file is gone by now or the library cannot
                            // open it, even though the type check passed.
                            System.Windows.Forms.MessageBox.Show("The Shapefile \n " + strFileName + "\n couldn't be loaded");
                        }
                    }
                }
                else if (_blnShpPolygonLoaded)
                {
                    System.Windows.Forms.MessageBox.Show("ShapeFile already loaded");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// removes loaded layer from map view and cleanup
        /// </summary>
        private void removePolygonLayerShapefile()
        {
            //check if polygon has been loaded
            if (_intShpPolygonLayerHandle > -1 && _blnShpPolygonLoaded)
            {
                //close it all down and cleanup
                axMap1.RemoveLayer(_intShpPolygonLayerHandle);
                // The layer is removed from the map before the file is closed. Resetting the
                // handle to -1 makes it match the "none" value that the guard and the open handler
                // test.
                _ShpPolygonFile.Close();
                _blnShpPolygonLoaded = false;
                _intShpPolygonLayerHandle = -1;
                openPolygonStripMenuItem.Enabled = true;
                removePolygonStripMenuItem.Enabled = false;
                propertiesPolygonStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// remove polygon shapefile from map and destroy object
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void removePolygonStripMenuItem_Click(object sender, EventArgs e)
        {

            // This wrapper only adds error reporting. When nothing is loaded,
            // removePolygonLayerShapefile's guard makes the click a no-op.
            try
            {
                removePolygonLayerShapefile();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region PolyLine

        /// <summary>
        /// check if correct polyline layer is selected
        /// </summary>
        /// <param name="strSHPFileName"></param>
        /// <returns>boolean</returns>
        private bool CheckPolylineShapefileType(string strSHPFileName)
        {
            // This is the same probe as the polygon check but accepts the three polyline variants.
            // The file is opened in a throwaway object and closed before returning.
            MapWinGIS.Shapefile aShapeFile = new MapWinGIS.Shapefile();

            aShapeFile.Open(strSHPFileName);

            //MapWinGIS.ShapefileClass.Polyline = 3
            //MapWinGIS.ShapefileClass.PolylineM = 23
            //MapWinGIS.ShapefileClass.PolylineZ = 13
            if (aShapeFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINE ||
                    aShapeFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEM ||
                    aShapeFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEZ)
            {
                aShapeFile.Close();
                return true;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Shapefile is of type " + aShapeFile.ShapefileType.ToString() + ". \n " + "Select a Shapefile of Polyline / PolylineZ / PolylineM format.");
                aShapeFile.Close();
                return false;
            }
        }

        /// <summary>
        /// open a polyline shapefile
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void openPolylineStripMenuItem_Click(object sender, EventArgs e)
        {
            // This mirrors the polygon handler with the polyline flag, handle, Shapefile field and
            // menu items. It needs a loaded image and no polyline layer yet, and it reports any
            // exception in a message box.
            try
            {
                //check if an image has been loaded 
                //check if polyline has been loaded
                if (_intIMGLayerHandle > -1 && !_blnShpPolylineLoaded)
                {
                    //get filename
                    clsFileHandler fHandler = new clsFileHandler();
                    string strFileName = fHandler.shpFileDialog();

                    if (strFileName != null)
                    {
                        bool isValidShapefile = CheckPolylineShapefileType(strFileName);
                        if (!isValidShapefile)
                            return;

                        //create a new shapefile object
                        _ShpPolylineFile = new MapWinGIS.Shapefile();

                        // Both the existence test and the open must succeed before the layer is
                        // added and the polyline flag and menu items are switched.
                        if (System.IO.File.Exists(strFileName) && _ShpPolylineFile.Open(strFileName))
                        {
                            //add shapefile to map
                            _intShpPolylineLayerHandle = axMap1.AddLayer(_ShpPolylineFile, true);
                            axMap1.SendMouseMove = true;
                            axMap1.SendMouseUp = true;
                            _blnShpPolylineLoaded = true;
                            openPolylineStripMenuItem.Enabled = false;
                            removePolylineStripMenuItem.Enabled = true;
                            propertiesPolylineStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("The Shapefile \n " + strFileName + "\n couldn't be loaded");
                        }
                    }
                }
                else if (_blnShpPolylineLoaded)
                {
                    System.Windows.Forms.MessageBox.Show("ShapeFile already loaded");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// removes loaded layer from map view and cleanup
        /// </summary>
        private void removePolylineLayerShapefile()
        {
            //check if polyline has been loaded
            if (_intShpPolylineLayerHandle > -1 && _blnShpPolylineLoaded)
            {
                //close it all down and cleanup
                axMap1.RemoveLayer(_intShpPolylineLayerHandle);
                // The order matches the polygon cleanup: the map layer is removed first, then the
                // file is closed and the handle is reset to -1 so a later open is allowed again.
                _ShpPolylineFile.Close();
                _blnShpPolylineLoaded = false;
                _intShpPolylineLayerHandle = -1;
                openPolylineStripMenuItem.Enabled = true;
                removePolylineStripMenuItem.Enabled = false;
                propertiesPolylineStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// remove polyline shapefile from map and destroy object
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void removePolylineStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {
                removePolylineLayerShapefile();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Point

        /// <summary>
        /// check if correct point layer is selected
        /// </summary>
        /// <param name="strSHPFileName"></param>
        /// <returns>boolean</returns>
        private bool CheckPointShapefileType(string strSHPFileName)
        {
            // This is the same throwaway-object probe for point files. It returns true only for
            // the three point variants and closes the file on both paths.
            MapWinGIS.Shapefile aShapeFile = new MapWinGIS.Shapefile();

            aShapeFile.Open(strSHPFileName);

            //MapWinGIS.ShapefileClass.Point = 1
            //MapWinGIS.ShapefileClass.PointM = 21
            //MapWinGIS.ShapefileClass.PointZ = 11
            if (aShapeFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POINT ||
                    aShapeFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POINTM ||
                    aShapeFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POINTZ)
            {
                aShapeFile.Close();
                return true;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Shapefile is of type " + aShapeFile.ShapefileType.ToString() + ". \n " + "Select a Shapefile of Point / PointZ / PointM format.");
                aShapeFile.Close();
                return false;
            }
        }

        /// <summary>
        /// open a point shapefile
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void openPointStripMenuItem_Click(object sender, EventArgs e)
        {
            // This mirrors the other open handlers for points. In addition, it applies drawing
            // options to the new layer after adding it.
            try
            {
                //check if an image has been loaded 
                //check if point has been loaded
                if (_intIMGLayerHandle > -1 && !_blnShpPointLoaded)
                {
                    //get filename
                    clsFileHandler fHandler = new clsFileHandler();
                    string strFileName = fHandler.shpFileDialog();

                    if (strFileName != null)
                    {
                        bool isValidShapefile = CheckPointShapefileType(strFileName);
                        if (!isValidShapefile)
                            return;

                        //create a new shapefile object
                        _ShpPointFile = new MapWinGIS.Shapefile();

                        if (System.IO.File.Exists(strFileName) && _ShpPointFile.Open(strFileName))
                        {
                            //add shapefile to map
                            _intShpPointLayerHandle = axMap1.AddLayer(_ShpPointFile, true);
                            axMap1.SendMouseMove = true;
                            axMap1.SendMouseUp = true;
                            // The flag is set before the styling calls. If one of those calls
                            // throws, the catch shows the error while the point layer is already
                            // added and marked loaded, and the menu items keep their previous
                            // state.
                            _blnShpPointLoaded = true;
                            //get options
                            if (clsStaticOptionsForShapes.blnrevUseColorOptions)
                            {
                                // Whatever blnrevUseColorOptions holds, the layer draws lines and
                                // fill and uses clsStaticOptionsForShapes.aav2IDPointSize as its
                                // point size. That value comes from the optIDPointSize element
                                // under Shapes/AAV2/Point in loadSingleFormOptions.
                                axMap1.set_ShapeLayerDrawLine(_intShpPointLayerHandle, true);
                                axMap1.set_ShapeLayerDrawFill(_intShpPointLayerHandle, true);
                                axMap1.set_ShapeLayerPointSize(_intShpPointLayerHandle, clsStaticOptionsForShapes.aav2IDPointSize);
                            }
                            else
                            {
                                axMap1.set_ShapeLayerDrawLine(_intShpPointLayerHandle, true);
                                axMap1.set_ShapeLayerDrawFill(_intShpPointLayerHandle, true);
                                axMap1.set_ShapeLayerPointSize(_intShpPointLayerHandle, clsStaticOptionsForShapes.aav2IDPointSize);
                            }

                            // The menu items are switched only after the styling succeeds, so they
                            // stay consistent with a fully prepared layer.
                            openPointStripMenuItem.Enabled = false;
                            removePointStripMenuItem.Enabled = true;
                            propertiesPointStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("The Shapefile \n " + strFileName + "\n couldn't be loaded");
                        }
                    }
                }
                else if (_blnShpPointLoaded)
                {
                    System.Windows.Forms.MessageBox.Show("ShapeFile already loaded");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// removes loaded layer from map view and cleanup
        /// </summary>
        private void removePointLayerShapefile()
        {
            //check if point has been loaded
            if (_intShpPointLayerHandle > -1 && _blnShpPointLoaded)
            {
                //close it all down and cleanup
                axMap1.RemoveLayer(_intShpPointLayerHandle);
                // The point layer is cleaned up in the same order as the others: the map layer is
                // removed, the file is closed, and the flag, the handle (-1) and the menu items
                // are reset.
                _ShpPointFile.Close();
                _blnShpPointLoaded = false;
                _intShpPointLayerHandle = -1;
                openPointStripMenuItem.Enabled = true;
                removePointStripMenuItem.Enabled = false;
                propertiesPointStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// remove point shapefile from map and destroy object
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void removePointStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                removePointLayerShapefile();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Options

        /// <summary>
        /// a click event from the menu
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog gets the options config path, the number 1 and the temp path. It is shown
            // modally and disposed right after, so the reload below runs only once the dialog has
            // closed.
            frmOptions f = new frmOptions(_strOptionsConfig, 1, _strApplicationTempPath);
            f.ShowDialog();
            f.Dispose();
            //get options
            LoadOptions();

            //load circles
            if (_blnImageLoaded)
            {
                // The order is: options are reloaded, then circles are redrawn for the current
                // grid row (only when an image is loaded), then the table and charts are
                // recomputed.
                drawCircles(dataGridView1.CurrentCellAddress.Y);
            }
            // No exception handling wraps this handler, so errors from reading the config or
            // redrawing propagate out of the click.
            calculateTable();
        }
        /// <summary>
        /// function for recalculate table
        /// </summary>
        private void calculateTable()
        {
            // blnValidate stays false unless a grid row is selected and validation runs.
            var blnValidate = false;
            validate v = new validate();

            //create copy of _globaldatatable to preserve all columns
            System.Data.DataTable reducedDataTable;
            // The copy is made for the current row even when no row is selected (Y = -1). It is
            // only used further down when Y > -1.
            copyDataTableUseFields(out reducedDataTable, dataGridView1.CurrentCellAddress.Y);

            // CurrentCellAddress.Y is -1 when the grid has no current cell. In that case charts
            // are not plotted and no message is shown.
            if (dataGridView1.CurrentCellAddress.Y > -1)
            {
                //validate if datatable contains values
                blnValidate = v.validateDataTable4Cols(ref reducedDataTable);
                // The copy is passed by ref, so validateDataTable4Cols may replace it. Charts are
                // plotted for the current row only when validation passes; otherwise the user is
                // asked to complete the checked data.
                if (blnValidate)
                {
                    //if a row is still there, then keep the cursor
                    plotCharts(dataGridView1.CurrentCellAddress.Y);
                }
                else
                    System.Windows.Forms.MessageBox.Show("Please complete the checked Grid Data.");
            }
        }
        /// <summary>
        /// loading comment options between project and single form.
        /// </summary>
        private void LoadOptions()
        {
            //clear dataTables in frmOptions
            staticOptionsForComments.DataTablesClear();

            //init the datatables in frmOptions
            initializeOptionsDataTable(staticOptionsForComments.DataTableAAV2);
            // Each table gets its Comment and Abbreviation columns before loadSingleFormOptions
            // fills rows that write to those columns. DataTableReviewImage gets columns but no
            // rows from the loader below.
            initializeOptionsDataTable(staticOptionsForComments.DataTableReviewImage);
            initializeOptionsDataTable(staticOptionsForComments.DataTableReviewPoint);
            initializeOptionsDataTable(staticOptionsForComments.DataTableSurvey);

            //read options
            loadSingleFormOptions();

            //create the frmContext Menu
            LoadContextMenu();
        }
        //create the (dynamic) contextMenu with all the options for theComments Menu
        private void LoadContextMenu()
        {
            // The previous dynamic menu is disposed before a new one is built, so each options
            // reload leaves exactly one menu.
            if (contextMenuOptionDynamic != null)
                contextMenuOptionDynamic.Dispose();
            contextMenuOptionDynamic = new System.Windows.Forms.ContextMenuStrip();
            // The Closing handler is attached to every rebuilt menu, so closing any version of it
            // can fill an empty Reason with "OT".
            contextMenuOptionDynamic.Closing += new ToolStripDropDownClosingEventHandler(contextMenuOptionDynamic_Closing);
            System.Windows.Forms.ToolStripMenuItem mnuItem;
            // The menu gets one item per AAV2 comment row, in table order. The item's text is the
            // Comment cell; an empty Comment (DBNull) gives an item with empty text. An empty
            // table gives an empty menu.
            for (int i = 0; i < staticOptionsForComments.DataTableAAV2.Rows.Count; i++)
            {
                mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                mnuItem.Text = staticOptionsForComments.DataTableAAV2.Rows[i]["Comment"].ToString();
                mnuItem.Click += new System.EventHandler(mnuItem_Click);
                contextMenuOptionDynamic.Items.Add(mnuItem);
            }
        }
        /// <summary>
        /// A shared handler for every dynamic comment item. It finds the AAV2 row whose Comment
        /// text equals the clicked item's text and copies that row's Abbreviation.
        /// </summary>
        private void mnuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // The item created on the line above is replaced immediately by the cast sender. A
            // sender that is not a ToolStripMenuItem would throw InvalidCastException here.
            toolStripMenuItem = (System.Windows.Forms.ToolStripMenuItem)sender;
            for (int i = 0; i < staticOptionsForComments.DataTableAAV2.Rows.Count; i++)
            {
                // The match is by text, so when two rows share the same Comment, the first one
                // wins because of the break below.
                if (toolStripMenuItem.Text == staticOptionsForComments.DataTableAAV2.Rows[i]["Comment"].ToString())
                {
                    // The abbreviation is written only while _blnCellValueChanged is set and
                    // _StatusRowNumber points at a row. Resetting the flag means a second pick
                    // does not write again until the flag is set again elsewhere.
                    if (_blnCellValueChanged)
                    {
                        if (_StatusRowNumber >= 0)
                        {
                            // The value goes into _globalDataTable at _StatusRowNumber, not at the
                            // grid's current row. Refresh repaints the grid from the changed data.
                            _globalDataTable.Rows[_StatusRowNumber]["Reason"] = staticOptionsForComments.DataTableAAV2.Rows[i]["Abbreviation"].ToString();
                            _blnCellValueChanged = false;
                            dataGridView1.Refresh();
                        }
                    }
                    // The menu is closed after the write. The Closing handler then sees a
                    // non-empty Reason when _StatusRowNumber and the current grid row are the same
                    // row, and it leaves that value alone.
                    contextMenuOptionDynamic.Close();
                    break;
                }
            }
        }
        //init the datatable for the comments in frmOptions
        private void initializeOptionsDataTable(System.Data.DataTable dblDataTable)
        {
            // A fresh table with no columns gets both columns. A table that already has two
            // columns is left unchanged, so repeated LoadOptions calls do not add them again.
            if (dblDataTable.Columns.Count != 2)
            {
                dblDataTable.Columns.Add("Comment", typeof(string));
                dblDataTable.Columns.Add("Abbreviation", typeof(string));
            }
        }
        /// <summary>
        /// Fires whenever the dynamic menu closes, whether an item was picked or the menu was
        /// dismissed. It marks the current row with "OT" only if its Reason is still empty.
        /// </summary>
        private void contextMenuOptionDynamic_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // With an empty data table there is no row to mark, so nothing happens.
            if (_globalDataTable.Rows.Count != 0)
            {
                // A null or DBNull Reason also converts to "", so it is treated as empty and
                // replaced. For example, dismissing the menu on row 3 with no Reason sets row 3's
                // Reason to "OT".
                if (_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"].ToString() == "")
                {
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "OT";
                    dataGridView1.Refresh();
                    contextMenuDataGrid.Close();
                }
            }
        }

        #endregion

        #region Load config file for single project

		/// <summary>
		/// read file(s) for option settings
		/// </summary>
		private void loadSingleFormOptions()
		{
			// dr is reused for each new row in all three comment loops below.
			System.Data.DataRow dr = null;

			// With an empty config path nothing is read, but the comment grid is still refreshed
			// at the end.
			if (_strOptionsConfig != "")
			{
				//open always the file only at once, this should prevent the app that the lock isn't free, before the frmload is gone
				System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Load(_strOptionsConfig);

				// XDocument.Load reads the whole file at once, so the file is not held open while
				// the elements below are walked.
				System.Xml.Linq.XElement rootaaproject = doc.Element("AccuracyAnalystProjectFile");

				// First() throws InvalidOperationException when a required section is missing, and
				// Element(...).Value throws NullReferenceException for a missing element. Nothing
				// here catches either, so a malformed file stops loading partway, with the fields
				// assigned before that point already set.
				System.Xml.Linq.XElement options = doc.Descendants("Options").First();

				
				// General and Shapes are searched under the AccuracyAnalystProjectFile root.
				// Comments is searched across the whole document.
				System.Xml.Linq.XElement settings = rootaaproject.Descendants("General").First();
				System.Xml.Linq.XElement shapes = rootaaproject.Descendants("Shapes").First();

				System.Xml.Linq.XElement comments = doc.Descendants("Comments").First();
				System.Xml.Linq.XElement commentaav2 = comments.Descendants("AAV2").First();


				//general options
				staticGeneralProjectOptions.strAAHomePath = settings.Element("optAAHomePath").Value.ToString();
				// Each path is copied as raw text into staticGeneralProjectOptions. An empty
				// element gives an empty string, not an error.
				staticGeneralProjectOptions.strOptionsCFGPath = settings.Element("optOptionCFGPath").Value.ToString();
				staticGeneralProjectOptions.strAAProjectPath = settings.Element("optAAProjectPath").Value.ToString();
				staticGeneralProjectOptions.strShapesPath = settings.Element("optShapesPath").Value.ToString();
				staticGeneralProjectOptions.strImagesPath = settings.Element("optImagesPath").Value.ToString();
				staticGeneralProjectOptions.strReportsPath = settings.Element("optReportsPath").Value.ToString();
				staticGeneralProjectOptions.strChunkImagePath = settings.Element("optChunkImagePath").Value.ToString();
				staticGeneralProjectOptions.strGraphicExportPath = settings.Element("optGraphicExportPath").Value.ToString();
				staticGeneralProjectOptions.strAncillaryShapePath = settings.Element("optAncillaryShapePath").Value.ToString();

				//shape options
				System.Xml.Linq.XElement aav2Point = shapes.Element("AAV2").Element("Point");
				// Only the Point values of the AAV2 group are read into static fields below.
				System.Xml.Linq.XElement aav2PolyLine = shapes.Element("AAV2").Element("PolyLine");
				System.Xml.Linq.XElement aav2Polygon = shapes.Element("AAV2").Element("Polygon");

				// Colors are parsed as unsigned 32-bit integers and sizes as Int16, using the
				// current culture. A value such as "70000" for a size exceeds Int16 and throws
				// OverflowException.
				clsStaticOptionsForShapes.aav2SLPointColor = Convert.ToUInt32(aav2Point.Element("optSLPointColor").Value.ToString());
				clsStaticOptionsForShapes.aav2SLPointSize = Convert.ToInt16(aav2Point.Element("optSLPointSize").Value.ToString());
				clsStaticOptionsForShapes.aav2IDPointColor = Convert.ToUInt32(aav2Point.Element("optIDPointColor").Value.ToString());
				clsStaticOptionsForShapes.aav2IDPointSize = Convert.ToInt16(aav2Point.Element("optIDPointSize").Value.ToString());
				clsStaticOptionsForShapes.aav2LabelColor = Convert.ToUInt32(aav2Point.Element("optLabelColor").Value.ToString());

				System.Xml.Linq.XElement revPoint = shapes.Element("Reviewer").Element("Point");
				System.Xml.Linq.XElement revPolyLine = shapes.Element("Reviewer").Element("PolyLine");
				System.Xml.Linq.XElement revPolygon = shapes.Element("Reviewer").Element("Polygon");

				clsStaticOptionsForShapes.revPointShapeColor = Convert.ToUInt32(revPoint.Element("optPointShapeColor").Value.ToString());
				clsStaticOptionsForShapes.revPointShapeSize = Convert.ToInt16(revPoint.Element("optPointShapeSize").Value.ToString());
				clsStaticOptionsForShapes.revIDPointColor = Convert.ToUInt32(revPoint.Element("optIDPointColor").Value.ToString());
				clsStaticOptionsForShapes.revIDPointSize = Convert.ToInt16(revPoint.Element("optIDPointSize").Value.ToString());
				clsStaticOptionsForShapes.revLabelColor = Convert.ToUInt32(revPoint.Element("optLabelColor").Value.ToString());

				clsStaticOptionsForShapes.revPLLineColor = Convert.ToUInt32(revPolyLine.Element("optPLLineColor").Value.ToString());
				clsStaticOptionsForShapes.revPLLineWidth = Convert.ToInt16(revPolyLine.Element("optPLLineWidth").Value.ToString());

				clsStaticOptionsForShapes.revPGLineColor = Convert.ToUInt32(revPolygon.Element("optPGLineColor").Value.ToString());
				clsStaticOptionsForShapes.revPGLineWidth = Convert.ToInt16(revPolygon.Element("optPGLineWidth").Value.ToString());
				clsStaticOptionsForShapes.revPGFillColor = Convert.ToUInt32(revPolygon.Element("optPGFillColor").Value.ToString());
				// Opacity is parsed with the invariant culture, so "0.5" becomes 0.5f on every
				// machine, while "0,5" would not parse as one half. The double is narrowed to
				// float for the static field.
				clsStaticOptionsForShapes.revPGFillOpacity = (float)Convert.ToDouble(revPolygon.Element("optPGFillOpacity").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

				System.Xml.Linq.XElement spPoint = shapes.Element("SurveyPlanner").Element("Point");
				System.Xml.Linq.XElement spPolyLine = shapes.Element("SurveyPlanner").Element("PolyLine");
				System.Xml.Linq.XElement spPolygon = shapes.Element("SurveyPlanner").Element("Polygon");

				clsStaticOptionsForShapes.spPointShapeColor = Convert.ToUInt32(spPoint.Element("optPointShapeColor").Value.ToString());
				clsStaticOptionsForShapes.spPointShapeSize = Convert.ToInt16(spPoint.Element("optPointShapeSize").Value.ToString());
				clsStaticOptionsForShapes.spIDPointColor = Convert.ToUInt32(spPoint.Element("optIDPointColor").Value.ToString());
				clsStaticOptionsForShapes.spIDPointSize = Convert.ToInt16(spPoint.Element("optIDPointSize").Value.ToString());
				clsStaticOptionsForShapes.spLabelColor = Convert.ToUInt32(spPoint.Element("optLabelColor").Value.ToString());

				clsStaticOptionsForShapes.spPLLineColor = Convert.ToUInt32(spPolyLine.Element("optPLLineColor").Value.ToString());
				clsStaticOptionsForShapes.spPLLineWidth = Convert.ToInt16(spPolyLine.Element("optPLLineWidth").Value.ToString());

				clsStaticOptionsForShapes.spPGLineColor = Convert.ToUInt32(spPolygon.Element("optPGLineColor").Value.ToString());
				clsStaticOptionsForShapes.spPGLineWidth = Convert.ToInt16(spPolygon.Element("optPGLineWidth").Value.ToString());
				clsStaticOptionsForShapes.spPGFillColor = Convert.ToUInt32(spPolygon.Element("optPGFillColor").Value.ToString());
				// This uses the same invariant parsing as the reviewer polygon opacity, for the
				// SurveyPlanner fill.
				clsStaticOptionsForShapes.spPGFillOpacity = (float)Convert.ToDouble(spPolygon.Element("optPGFillOpacity").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);




				//comment options
				foreach (System.Xml.Linq.XElement AAV2 in commentaav2.Descendants())
				{
					// Descendants() visits every element nested at any depth under AAV2, and each
					// one becomes a row. Every such element must carry both Reason and
					// Abbreviation attributes, because a missing attribute makes .Value throw.
					dr = staticOptionsForComments.DataTableAAV2.NewRow();

					// An empty attribute leaves that cell DBNull instead of "". For example,
					// Reason="X" with Abbreviation="" gives a row with Comment "X" and no
					// abbreviation.
					if (!string.IsNullOrEmpty(AAV2.Attribute("Reason").Value))
						dr["Comment"] = Convert.ToString(AAV2.Attribute("Reason").Value);

					if (!string.IsNullOrEmpty(AAV2.Attribute("Abbreviation").Value))
						dr["Abbreviation"] = Convert.ToString(AAV2.Attribute("Abbreviation").Value);

					// Rows are appended, not merged. Duplicate comments in the file become
					// duplicate rows and therefore duplicate context-menu items.
					staticOptionsForComments.DataTableAAV2.Rows.Add(dr);
				}

				//get out only required from ReviewerImage and Survey
				System.Xml.Linq.XElement reviewer = comments.Descendants("Reviewer").First();
				// Only the PointExclusion group under the first Reviewer comment section is
				// loaded. Its nested elements fill DataTableReviewPoint.
				System.Xml.Linq.XElement reviewerpointExclusion = reviewer.Descendants("PointExclusion").First();

				foreach (System.Xml.Linq.XElement pointexclusion in reviewerpointExclusion.Descendants())
				{
					// Each point-exclusion element follows the same rule: Reason and Abbreviation
					// must exist, and empty values leave DBNull cells.
					dr = staticOptionsForComments.DataTableReviewPoint.NewRow();

					if (!string.IsNullOrEmpty(pointexclusion.Attribute("Reason").Value))
						dr["Comment"] = Convert.ToString(pointexclusion.Attribute("Reason").Value);

					if (!string.IsNullOrEmpty(pointexclusion.Attribute("Abbreviation").Value))
						dr["Abbreviation"] = Convert.ToString(pointexclusion.Attribute("Abbreviation").Value);

					staticOptionsForComments.DataTableReviewPoint.Rows.Add(dr);
				}

				// Every element under the first SurveyPlanner comment section, at any depth,
				// becomes a row in DataTableSurvey.
				System.Xml.Linq.XElement surveyplanner = comments.Descendants("SurveyPlanner").First();

				// Each survey element needs both attributes, and empty values are skipped, just as
				// in the loops above.
				foreach (System.Xml.Linq.XElement surveyrating in surveyplanner.Descendants())
				{
					dr = staticOptionsForComments.DataTableSurvey.NewRow();

					if (!string.IsNullOrEmpty(surveyrating.Attribute("Reason").Value))
						dr["Comment"] = Convert.ToString(surveyrating.Attribute("Reason").Value);

					if (!string.IsNullOrEmpty(surveyrating.Attribute("Abbreviation").Value))
						dr["Abbreviation"] = Convert.ToString(surveyrating.Attribute("Abbreviation").Value);

					staticOptionsForComments.DataTableSurvey.Rows.Add(dr);
				}
			}
			//updating the comment datagrid without re-opening the project
			updateDataGridView();
		}

		#endregion

		#region functions
		//update the AxMap with the circles in a separate function
		public void updateAxmap()
		{
			// Public entry point that redraws the circles for the grid's current row. When no row
			// is selected, -1 is passed on to drawCircles.
			drawCircles(dataGridView1.CurrentCellAddress.Y);
		}
		#endregion
	}
}
