/*
 * Backs the survey-location planning form: it opens the index shapefile and an optional boundary
 * layer, colours tiles whose images are missing or corrupt, and binds a six-column survey-point
 * table to the grid. Selecting a grid row loads that row's X1/Y1 into _dblXcurrent/_dblYcurrent,
 * shows the tile under the point, zooms according to the mode flags, and redraws circles and the
 * comment box. Tile loads either copy image metrics (_imgHeight, _imgdx and so on) from
 * _zoomingZoomFeature or zero them, and GetSavedPixels later reads _imgHeight. The snapshot
 * methods re-centre the map on one row's point, load one or a 3x3 block of images, and save a
 * numbered bitmap. Every programmatic slider update detaches BtnSlideBar_ValueChanged first and
 * re-attaches it afterwards.
 */
namespace LorviTec.Forms
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using System.Drawing;
	using LorviTec.Properties;
	using MapWinGIS;
	using nsAccuracyAnalyst;
	using System.Runtime.Remoting;
	using AxMapWinGIS;
	using System.Data.Odbc;

	public partial class frmPlanSurveyLocations : Form
	{
		private bool usedSaveMapImage(int rowCount, string strPath)
		{
			bool blnReturn = false;
			bool blnImageLoaded = false;
			DataRow currentRow;

			double dblX, dblY;

			currentRow = _globalDataTable.Rows[rowCount];
			dblX = Convert.ToDouble(currentRow["X1"]);
			dblY = Convert.ToDouble(currentRow["Y1"]);
			// Circles are drawn for the row being saved, not the selected row, so the snapshot
			// shows that row's marker.
			drawCircles(rowCount);

			MapWinGIS.Image img = new MapWinGIS.Image();



			String strU = strPath + "u" + ucount + ".bmp";

			AAMapUtilities mapUt = new AAMapUtilities();
			// Zooms around the row's point by the user's saved zoom extent before any images are
			// chosen, because the intersect test below uses the resulting map extents.
			mapUtils.setScaleAccordingToSavedExtent(ref axMap1, dblX, dblY, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _intSteps, BtnSlideBar.Value, ref txtCurrentScale2, UserInformation.SaveZoomExtent);

			// Determine required images based upon image extents
			bool blnReturnIntersect = _zoomingZoomFeature.checkLoadSingleOR3x3(dblX, dblY, _strField, _SHPfile, (Extents)axMap1.Extents);

			// Load either a single image or 3x3
			if (blnReturnIntersect)
			{
				blnImageLoaded = loadImageContainingPoint(dblX, dblY);
			}
			else
			{
				blnImageLoaded = load3x3ImagesContainingPoint(dblX, dblY);
			}

			// Take snapshot of current map view
			img = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);

			blnReturn = img.Save(strU);
			img.Close();
			// The counter advances even when Save fails, so the next file never overwrites this
			// name.
			ucount++;
			drawCircles(dataGridView1.CurrentCellAddress.Y);
			return blnReturn;
		}

		/// <summary>
		/// Does the same as usedSaveMapImage but writes "ntu" files with its own ncount counter,
		/// and inserts a backslash after strPath.
		/// </summary>
		private bool notusedSaveMapImage(int rowCount, string strPath)
		{
			bool blnReturn = false;
			bool blnImageLoaded = false;
			DataRow currentRow;

			double dblX, dblY;

			currentRow = _globalDataTable.Rows[rowCount];
			dblX = Convert.ToDouble(currentRow["X1"]);
			dblY = Convert.ToDouble(currentRow["Y1"]);
			drawCircles(rowCount);

			MapWinGIS.Image img = new MapWinGIS.Image();

			String strNU = strPath + "\\ntu" + ncount + ".bmp";

			AAMapUtilities mapUt = new AAMapUtilities();
			mapUtils.setScaleAccordingToSavedExtent(ref axMap1, dblX, dblY, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _intSteps, BtnSlideBar.Value, ref txtCurrentScale2, UserInformation.SaveZoomExtent);

			// Determine required images based upon image extents
			bool blnReturnIntersect = _zoomingZoomFeature.checkLoadSingleOR3x3(dblX, dblY, _strField,
				_SHPfile, (Extents)axMap1.Extents);

			// Load either a single image or 3x3
			if (blnReturnIntersect)
			{
				blnImageLoaded = loadImageContainingPoint(dblX, dblY);
			}
			else
			{
				blnImageLoaded = load3x3ImagesContainingPoint(dblX, dblY);
			}

			// Take snapshot of current map view
			img = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);

			blnReturn = img.Save(strNU);
			img.Close();
			ncount++;
			drawCircles(dataGridView1.CurrentCellAddress.Y);
			return blnReturn;
		}

		/// <summary>
		/// Turns the saved slider value into a pixel size based on the current image height, which
		/// is capped at 10000. A slider value of 0, or an image height of 0 or less, gives 50.
		/// </summary>
		private int GetSavedPixels()
		{
			double dblpix = _imgHeight;
			if (_imgHeight > 10000) dblpix = 10000;
			double dblsingle = 0;

			if (_intSavedSlideBarValue == 0) dblsingle = 50;
			else
			{
				if (dblpix > 0)
				{

					// At 500 or above, the term (500 - value) is zero or negative, so the result
					// is _intMinPixels or less: a height of 4000 with a value of 600 gives
					// 4*(-100) + _intMinPixels.
					if (_intSavedSlideBarValue >= 500)
					{
						dblsingle = ((dblpix / 1000) * (500 - _intSavedSlideBarValue)) + _intMinPixels;
					}

					else dblsingle = dblpix / 2 * (500 - _intSavedSlideBarValue) / 500;

				}
				else dblsingle = 50;
			}
			// Convert.ToInt16 throws OverflowException outside -32768..32767. Below 500, the cap
			// of 10000 keeps the result at or below 5000.
			return Convert.ToInt16(Math.Floor(dblsingle));
		}

		/// <summary>
		/// Returns the highest numeric suffix among IDs that start with _strID, so new points can
		/// be numbered after it. Load calls it only when the survey table has rows, which keeps
		/// FindMax's array non-empty.
		/// </summary>
		private int getMaxID()
		{
			int i = 0;
			int dataGridCount = staticCompleteDataTableWithPaths.SurveyDataTable.Rows.Count;

			int[] intArray = new int[dataGridCount];

			for (int n = 0; n < dataGridCount; n++)
			{
				var stringID = staticCompleteDataTableWithPaths.SurveyDataTable.Rows[n]["ID"].ToString();

				int intLen = stringID.Length;
				int strPrefixLen = _strID.Length;

				Int16 iID;
				// The suffix starts one character after the prefix, which skips a separator: with
				// prefix "SP", the ID "SP_12" gives Substring(3, 2) = "12". IDs with another
				// prefix, or suffixes above 32767 that Int16 cannot hold, count as 0.
				if (stringID.StartsWith(_strID) && Int16.TryParse(stringID.Substring(strPrefixLen + 1, intLen - strPrefixLen - 1), out iID))
				{
					intArray[n] = iID;
				}
				else
				{
					intArray[n] = 0;
				}
			}
			i = FindMax(intArray);
			return i;
		}

		/// <summary>
		/// Linear scan seeded from array[0], so the array must hold at least one element.
		/// </summary>
		private int FindMax(int[] array)
		{
			int max = array[0];
			for (var i = 1; i < array.Length; i++)
			{
				if (array[i] > max) max = array[i];
			}
			return max;
		}
		/// <summary>
		/// Runs only once per form: a second load while _blnShpFileLoaded is set only shows a
		/// message. Any exception is reported in a message box instead of ending the load.
		/// </summary>
		private void frmPlanSurveyLocations_Load(object sender, EventArgs e)
		{
			try
			{
				newLegend = new frmLegend(ref axMap1, "PLAN_SURVEY");
				KeyPreview = true;
				TopMost = false;
				this.Activate();
				this.BringToFront();

				if (!_blnShpFileLoaded)
				{
					axMap1.CursorMode = tkCursorMode.cmNone;
					axMap1.MapCursor = tkCursor.crsrArrow;

					_SHPfile = new Shapefile();

					// Everything below depends on the index shapefile opening. If it does not, the
					// grid is left unbound and only an error is shown.
					if (File.Exists(_strSHPfilename) && _SHPfile.Open(_strSHPfilename, null))
					{
						_shpFileExtents = new Extents();
						_shpFileExtents = _SHPfile.Extents;

						// Create new groups and add the layers
						newLegend.legendBaselayers.Groups.Add("Base Layer");
						_intShpLayerHandle = newLegend.legendBaselayers.Layers.Add(_SHPfile, true);
						newLegend.legendBaselayers.Map.set_LayerName(_intShpLayerHandle, System.IO.Path.GetFileNameWithoutExtension(_SHPfile.Filename));
						newLegend.legendBaselayers.Map.set_LayerKey(_intShpLayerHandle, "BaseLayer");
						if (_strBoundaryShpPath != "" && _strBoundaryShpPath != null)
						{
							// add study Area shapefile layer.
							_BoundarySHPFile = new Shapefile();
							loadBoundaryFile(_strBoundaryShpPath);
						}

						// The loaded flag is set only when the legend returned a valid handle, so
						// a failed layer add lets a later load try again.
						if (_intShpLayerHandle != -1)
						{
							_blnShpFileLoaded = true;
						}

						// highlight the index shp file with new colors if image doesnt exist
						HighlightImagesDontExist();

						// Zooms to the full extent and stores its bounds in _dblXMin.._dblZMax. It
						// runs before any row is selected, so the stored extent is the whole
						// dataset.
						extentsMapScreenShot();

						// load user options if exists
						LoadOptions();

						axMap1.SendMouseUp = true;
						axMap1.SendMouseMove = true;

						// Adds the six columns to the current table. The shared survey table, when
						// it has rows, then replaces it with a Copy, so grid edits do not change
						// the shared table.
						initializeDataTable(_globalDataTable);
						if (staticCompleteDataTableWithPaths.SurveyDataTable != null)
						{
							if (staticCompleteDataTableWithPaths.SurveyDataTable.Rows.Count > 0)
							{
								_globalDataTable = staticCompleteDataTableWithPaths.SurveyDataTable.Copy();
								_strID = staticCompleteDataTableWithPaths.strSurveyPointsPrefix;

								// need to find the max of the ID to increment beyond that point
								_intCounterPoints = getMaxID();
								dataGridView1.DataSource = _globalDataTable;
							}
						}

						dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
						dataGridView1.MultiSelect = false;
						dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
						dataGridView1.Font = new Font(dataGridView1.DefaultCellStyle.Font.FontFamily, 7, System.Drawing.FontStyle.Regular);
						dataGridView1.DataSource = _globalDataTable;


						// The handlers are attached after the DataSource is bound, so the events
						// raised during binding do not reach them.
						this.dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
						this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
						this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

						drawStatusTrackPlot();

						// get current scale onload of form
						mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);


						txtCurrentScale2.Text = txtCurrentScale2.Text; // hack just to get on right side

						// Only column 0 (USE, a Boolean) stays editable. The same rule is applied
						// again in updateDataGridView.
						for (int i = 1; i < dataGridView1.Columns.Count; i++)
						{
							dataGridView1.Columns[i].ReadOnly = true;
						}

						for (int n = 0; n < _globalDataTable.Columns.Count; n++)
						{
							dataGridView1.Columns[n].SortMode = DataGridViewColumnSortMode.NotSortable;
						}

						if (dataGridView1.Rows.Count > 0)
						{
							dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[0];

							dataGridView1.Rows[0].Selected = true;

							dataGridView1.Columns[0].ReadOnly = false;
						}

						// Set Cursor Mode Default
						axMap1.MapCursor = tkCursor.crsrArrow;

						// Replays a planning CSV when one is configured. The file is copied line
						// by line to the default planning path, and the last line gives the
						// restore view: field 1 and field 2 are the centre, fields 3 and 4 the
						// lower left, and field 5 the scale.
						if (staticAccuracyAnalystProperties._strPlanningFilePath != "")
						{
							_blnReviewingStarted = true;
							// read the csv file in load planning file
							try
							{
								this.loadPlanningFile(nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath);
								_blnReviewingStarted = false;

								_strPlanningFilePath = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath;


								// copy the planning file to the default planning file

								StreamWriter newStreamWriter = File.CreateText(_strDefaultPlanningFilePath);

								string[] strPreviousRead = File.ReadAllLines(_strPlanningFilePath);

								foreach (string line in strPreviousRead)
								{
									newStreamWriter.WriteLine(line);
								}
								newStreamWriter.Close();

								string lastEntryinCSVPlan = "";

								// An empty file makes Last() throw, which the catch below turns
								// into a message box.
								lastEntryinCSVPlan = strPreviousRead.Last();

								string[] strItems = lastEntryinCSVPlan.Split(',');

								_dblLastCX = Convert.ToDouble(strItems[1]);
								_dblLastCY = Convert.ToDouble(strItems[2]);
								_dblLastLLX = Convert.ToDouble(strItems[3]);
								_dblLastLLY = Convert.ToDouble(strItems[4]);

								double dblScalePlanfile = Convert.ToDouble(strItems[5]);

								newStreamWriter.Close();

								drawCircles();

								mapUtils.setCurrentScaleRatio(ref axMap1, dblScalePlanfile);

								txtCurrentScale2.Text = Convert.ToString(dblScalePlanfile);

								// replace hack
								txtCurrentScale2.Text = Convert.ToString(dblScalePlanfile);

								// The handler is detached so that setting the slider from the
								// restored scale does not run BtnSlideBar_ValueChanged.
								BtnSlideBar.ValueChanged -= new System.EventHandler(BtnSlideBar_ValueChanged);
								mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
								BtnSlideBar.ValueChanged += new System.EventHandler(BtnSlideBar_ValueChanged);
							}
							catch (Exception ec)
							{
								MessageBox.Show(ec.Message.ToString());
							}
						}
						updateDataGridView();
						FillTransparency(_SHPfile.Filename, ref axMap1);
					}
					else MessageBox.Show("The Shapefile \n " + _strSHPfilename + "\n couldn't be loaded");

				}
				else MessageBox.Show("ShapeFile already loaded");
			}
			catch (Exception r)
			{
				MessageBox.Show(r.Message);
			}
		}

		/// <summary>
		/// Closes the first open frmLegend. The break is required, because closing a form removes
		/// it from Application.OpenForms and the enumeration cannot go on after that.
		/// </summary>
		public void closeLayerManager()
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form is frmLegend)
				{
					form.Close();
					break;
				}
			}
		}

		/// <summary>
		/// Adds the boundary shapefile only when it opens and is a polygon or polyline type (plain,
		/// M or Z). Other types are opened but never added as a layer.
		/// </summary>
		private void loadBoundaryFile(string strBoundarySHPFileName)
		{
			// add study Area shapefile layer.
			if (strBoundarySHPFileName != null)
			{
				if (File.Exists(strBoundarySHPFileName))
				{
					_BoundarySHPFile = new Shapefile();

					if (_BoundarySHPFile.Open(strBoundarySHPFileName))
					{
						if (_BoundarySHPFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGON |
							_BoundarySHPFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONM |
							_BoundarySHPFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONZ)
						{
							// Polygons get zero fill transparency so only their 2-pixel grey
							// outline shows over the imagery. ColorTranslator.ToOle gives the OLE
							// colour value the map expects.
							_intBoundaryShpLayerHandle = axMap1.AddLayer(_BoundarySHPFile, true);

							// Create new groups and add the layers
							newLegend.legendBaselayers.Map.set_LayerName(_intBoundaryShpLayerHandle, System.IO.Path.GetFileNameWithoutExtension(_BoundarySHPFile.Filename));
							newLegend.legendBaselayers.Map.set_LayerKey(_intBoundaryShpLayerHandle, "BoundaryLAYER");

							// set fill transparency to zero
							newLegend.legendBaselayers.Map.set_ShapeLayerFillTransparency(_intBoundaryShpLayerHandle, 0);

							// set line width
							newLegend.legendBaselayers.Map.set_ShapeLayerLineWidth(_intBoundaryShpLayerHandle, 2);

							newLegend.legendBaselayers.Map.set_ShapeLayerLineColor(_intBoundaryShpLayerHandle, (uint)(System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Gray))));
						}
						else if (_BoundarySHPFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINE |
							_BoundarySHPFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEM |
							_BoundarySHPFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEZ)
						{
							// Create new groups and add the layers
							_intBoundaryShpLayerHandle = axMap1.AddLayer(_BoundarySHPFile, true);
							newLegend.legendBaselayers.Map.set_LayerName(_intBoundaryShpLayerHandle, System.IO.Path.GetFileNameWithoutExtension(_BoundarySHPFile.Filename));
							newLegend.legendBaselayers.Map.set_LayerKey(_intBoundaryShpLayerHandle, "BoundaryLAYER");

							// set line width
							newLegend.legendBaselayers.Map.set_ShapeLayerLineWidth(_intBoundaryShpLayerHandle, 2);

							newLegend.legendBaselayers.Map.set_ShapeLayerLineColor(_intBoundaryShpLayerHandle, (uint)(System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Gray))));
						}

					}
				}
			}
		}

		/// <summary>
		/// For each open frmFSRSurveyPlanner, this method gives frmFSRPlanner a reference to this
		/// form's table and has it redraw its track plot and scale. Both forms then share one
		/// DataTable object, not a copy.
		/// </summary>
		private void drawStatusTrackPlot()
		{
			int rowCurrent = -1;
			if (_globalDataTable.Rows.Count > 0)
				rowCurrent = dataGridView1.CurrentCellAddress.Y;

			foreach (Form form in Application.OpenForms)
			{
				if (form is frmFSRSurveyPlanner)
				{
					frmFSRPlanner._globalDataTable = this._globalDataTable;
					frmFSRPlanner.drawStatusTrackPlot();
					frmFSRPlanner.getCurrentScale();
				}
			}
		}
		/// <summary>
		/// After an edit, circles are redrawn and AcceptChanges marks every row Unchanged before
		/// the other planner form is refreshed.
		/// </summary>
		private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (dataGridView1.Rows.Count > 0)
			{
				drawCircles(dataGridView1.CurrentCellAddress.Y);
				_globalDataTable.AcceptChanges();
				drawStatusTrackPlot();
			}
		}

		/// <summary>
		/// Saves a snapshot of the full visible extent as StatusTrackPlot.bmp under
		/// _strApplicationPath. If that directory is missing, a folder with its last path segment
		/// is created under UserAppDataPath\AA_Workspace.
		/// </summary>
		private void extentsMapScreenShot()
		{
			bool blnReturn = false;
			_strApplicationTempPath = _strApplicationPath;

			if (!System.IO.Directory.Exists(_strApplicationTempPath))
			{
				DirectoryInfo di = new System.IO.DirectoryInfo(System.Windows.Forms.Application.UserAppDataPath + @"\AA_Workspace\");
				di.CreateSubdirectory(Path.GetFileName(_strApplicationTempPath));
			}

			// zoom extents
			axMap1.ZoomToMaxVisibleExtents();

			// save this extents of the mapview
			_axMapExtents = (Extents)axMap1.Extents;
			_axMapExtents.GetBounds(out _dblXMin, out _dblYMin, out _dblZMin, out _dblXMax, out _dblYMax, out _dblZMax);
			MapWinGIS.Image img;
			_axMapScreenShot = _strApplicationTempPath + @"\StatusTrackPlot.bmp";
			img = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);

			blnReturn = img.Save(_axMapScreenShot);
			img.Close();
		}

		/// <summary>
		/// Order matters here: coordinates are read first, the tile is shown next, then the zoom is
		/// applied, and circles and the comment are drawn last. Each step uses the state the one
		/// before it leaves.
		/// </summary>
		private void dataGridView1_SelectionChanged(object sender, EventArgs e)
		{
			makeFSRStopped();
			if (dataGridView1.CurrentCellAddress.X != -1)
			{
				int iCurrentRow = setXYCurrent();

				int intShape = -1;

				if (iCurrentRow > -1)
				{
					if (Math.Abs(_dblXcurrent) > -1 && Math.Abs(_dblYcurrent) > -1)
					{
						ALTclearImage();

						if (_SHPfile.ShapefileType != MapWinGIS.ShpfileType.SHP_NULLSHAPE)
						{
							// intShape stays -1 when no tile is shown, and that value is what
							// rowUnselectableCorruptImage receives.
							viewSpecificTile(out intShape);

						}

						// Zoom either tile or point
						ZoomFocus();


						rowUnselectableCorruptImage(intShape);

						if (dataGridView1.DataSource != null)
						{
							drawCircles(dataGridView1.CurrentCell.RowIndex);
						}

						// show the comment of the selected point
						TextBoxCommentChanged();
					}
				}
				// Runs whenever a cell is current, even when the row has no coordinates.
				// updateDataGridView below runs on every selection change.
				RemoveNeighbourLayer();
			}
			updateDataGridView();
		}

		/// <summary>
		/// Shows the selected row's Comment. A DBNull value prints as an empty string through
		/// ToString.
		/// </summary>
		private void TextBoxCommentChanged()
		{
			if (dataGridView1.CurrentCellAddress.Y > -1)
			{

				textBoxComment.Text = _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"].ToString();

			}
		}

		/// <summary>
		/// Restyles every column with a single shared DataGridViewCellStyle object. Setting
		/// Alignment through one column therefore changes the style that all of them use. "F2"
		/// shows doubles with two decimals, so 1234.5 becomes "1234.50".
		/// </summary>
		private void updateDataGridView()
		{
			if (_globalDataTable != null)
			{
				if (_globalDataTable.Rows.Count > 0)
				{
					DataGridViewCellStyle dataGridViewStyle = new DataGridViewCellStyle();
					dataGridViewStyle.Format = "F2";

					// The handler is detached while the columns are reset and re-attached at the
					// end. Removing before adding keeps one subscription instead of stacking a new
					// one on every call.
					this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

					for (int n = 0; n < _globalDataTable.Columns.Count; n++)
					{
						dataGridView1.Columns[n].DefaultCellStyle = dataGridViewStyle;
						dataGridView1.Columns[n].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
						dataGridView1.Columns[n].HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
						dataGridView1.Columns[n].SortMode = DataGridViewColumnSortMode.NotSortable;
						if (n > 0) dataGridView1.Columns[n].ReadOnly = true;
						else dataGridView1.Columns[n].ReadOnly = false;
						// try changing the header name here

						if (dataGridView1.Columns[n].HeaderText == "Reason")
						{
							dataGridView1.Columns[n].HeaderText = "POINT TYPE";
						}
					}
					dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
					dataGridView1.Font = new System.Drawing.Font(dataGridView1.DefaultCellStyle.Font.FontFamily, 7, System.Drawing.FontStyle.Regular);
					dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
					dataGridView1.MultiSelect = false;
					this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
				}
				else
				{
					// An empty table has no data columns to rely on, so this branch loops over the
					// grid's own columns instead.
					DataGridViewCellStyle dataGridViewStyle = new DataGridViewCellStyle();
					dataGridViewStyle.Format = "F2";
					for (int n = 0; n < dataGridView1.Columns.Count; n++)
					{
						dataGridView1.Columns[n].DefaultCellStyle = dataGridViewStyle;
						dataGridView1.Columns[n].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
						dataGridView1.Columns[n].HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
						dataGridView1.Columns[n].SortMode = DataGridViewColumnSortMode.NotSortable;
						if (n > 0) dataGridView1.Columns[n].ReadOnly = true;
						else dataGridView1.Columns[n].ReadOnly = false;
						// try changing the header name here

						if (dataGridView1.Columns[n].HeaderText == "Reason")
						{
							dataGridView1.Columns[n].HeaderText = "POINT TYPE";
						}
					}
					this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
					this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
					dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
					dataGridView1.Font = new System.Drawing.Font(dataGridView1.DefaultCellStyle.Font.FontFamily, 7, System.Drawing.FontStyle.Regular);
					dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
					dataGridView1.MultiSelect = false;


				}
			}
		}

        /// <summary>
        /// Does nothing while _blnDataGridRow is set. Otherwise the flags pick the zoom:
        /// _blnZoomImage fits the tile and clears _blnScrollLayer, so the scroll block is skipped.
        /// If _blnZoomImage and _blnSvContextExtent are both set, the context block runs after the
        /// tile fit.
        /// </summary>
        private void ZoomFocus()
        {
            if (!_blnDataGridRow)
            {
                _blnImageLoaded = true;
                if (_blnZoomImage)
                {
                    viewZoomTile();

                    // After the tile fit, the scale is read back from the map so the text box and
                    // slider match the new view.
                    mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
                    BtnSlideBar.ValueChanged -= new System.EventHandler(BtnSlideBar_ValueChanged);
                    mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
                    BtnSlideBar.ValueChanged += new System.EventHandler(BtnSlideBar_ValueChanged);
                    _blnScrollLayer = false;
                }

                if (_blnScrollLayer)
                {
                    mapUtils.setScaleAccordingToSavedExtent(ref axMap1, _dblXcurrent, _dblYcurrent, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _intSteps, BtnSlideBar.Value, ref txtCurrentScale2, _intSavedSlideBarValue);

                    txtCurrentScale2.Text = txtCurrentScale2.Text; //HACK

                    BtnSlideBar.ValueChanged -= new System.EventHandler(BtnSlideBar_ValueChanged);
                    mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
                    BtnSlideBar.ValueChanged += new System.EventHandler(BtnSlideBar_ValueChanged);

                }
                if (_blnSvContextExtent)
                {
                    mapUtils.setScaleAccordingToSavedExtent(ref axMap1, _dblXcurrent, _dblYcurrent, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _intSteps, BtnSlideBar.Value, ref txtCurrentScale2, _intSavedSlideBarValue);

                    txtCurrentScale2.Text = txtCurrentScale2.Text; //HACK

                    BtnSlideBar.ValueChanged -= new System.EventHandler(BtnSlideBar_ValueChanged);
                    mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
                    BtnSlideBar.ValueChanged += new System.EventHandler(BtnSlideBar_ValueChanged);

                    BtnZoomImage.BackColor = System.Drawing.SystemColors.Control;
                    // Marks the context-extent button as the active zoom mode and returns the
                    // zoom-image button to the normal control colour.
                    btnSvContextExtent.BackColor = System.Drawing.Color.Tan;
                }

            }
        }


		/// <summary>
		/// Shows the tile under the current point unless the row's Reason is "OB". On failure the
		/// image metrics are zeroed. On success they are left unchanged, unlike viewZoomTile, which
		/// copies them.
		/// </summary>
		private bool viewSpecificTile(out int intShape)
		{
			bool blnReturn = false;
			intShape = -1;
			if (Math.Abs(_dblXcurrent) > -1 && Math.Abs(_dblYcurrent) > -1)
			{
				if (dataGridView1.CurrentCellAddress.Y != -1)
				{
					if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
					{
						blnReturn = _zoomingZoomFeature.ViewSpecificTile(_strField, _strImgType, _strImageFolders, _dblXcurrent, _dblYcurrent, _SHPfile, ref axMap1, ref _intImgLayerHandle, ref _IMG, out intShape);

						// if the image is not available, reset _imgheight,_imgwidth,dx,dy,xu and yu
						if (!blnReturn)
						{
							_imgHeight = 0;
							_imgWidth = 0;
							_imgdx = 0;
							_imgdy = 0;
							_imgXLlCenter = 0;
							_imgYLlCenter = 0;
						}
					}
				}
			}
			return blnReturn;
		}


		/// <summary>
		/// Fits the view to the tile under the current point. Image metrics are copied only when
		/// the call succeeds and _IMG is set, and they are zeroed otherwise, so later pixel maths
		/// never uses a stale tile.
		/// </summary>
		private bool viewZoomTile()
		{
			bool blnReturn = false;

			if (Math.Abs(_dblXcurrent) > -1 && Math.Abs(_dblYcurrent) > -1)
			{

				if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
				{
					int intShape;

					blnReturn = _zoomingZoomFeature.ViewZoomTile(_strField, _strImgType, _strImageFolders, _dblXcurrent, _dblYcurrent, _SHPfile, ref axMap1, ref _intImgLayerHandle, ref _IMG, out intShape);

					// if the image is available, set values for _imgheight,_imgwidth,dx,dy,xu and yu
					if (_IMG != null && blnReturn == true)
					{
						getImageValues();
					}
					else
					{
						_imgHeight = 0;
						_imgWidth = 0;
						_imgdx = 0;
						_imgdy = 0;
						_imgXLlCenter = 0;
						_imgYLlCenter = 0;
					}
				}


			}
			return blnReturn;
		}

		/// <summary>
		/// Zooms to the current point using the saved slider value. zoomToPointTrackBar differs
		/// only in passing the live _intSlideBarValue.
		/// </summary>
		private bool zoomToPointSavedTrackBar()
		{
			bool blnReturn = false;

			if (Math.Abs(_dblXcurrent) > -1 && Math.Abs(_dblYcurrent) > -1)
			{
				if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
				{
					blnReturn = _zoomingZoomFeature.ZoomToPointUsingTrackBar(_dblXcurrent, _dblYcurrent, ref axMap1, _intSavedSlideBarValue, _intMinPixels);

					// if the image is available, set values for _imgheight,_imgwidth,dx,dy,xu and yu
					if (_IMG != null && blnReturn == true)
					{
						getImageValues();
					}
					else
					{
						_imgHeight = 0;
						_imgWidth = 0;
						_imgdx = 0;
						_imgdy = 0;
						_imgXLlCenter = 0;
						_imgYLlCenter = 0;
					}
				}
			}
			return blnReturn;
		}

		private bool zoomToPointTrackBar()
		{
			bool blnReturn = false;

			if (Math.Abs(_dblXcurrent) > -1 && Math.Abs(_dblYcurrent) > -1)
			{
				if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
				{
					blnReturn = _zoomingZoomFeature.ZoomToPointUsingTrackBar(_dblXcurrent, _dblYcurrent, ref axMap1, _intSlideBarValue, _intMinPixels);

					// if the image is available, set values for _imgheight,_imgwidth,dx,dy,xu and yu
					if (_IMG != null && blnReturn == true)
					{
						getImageValues();
					}
					else
					{
						_imgHeight = 0;
						_imgWidth = 0;
						_imgdx = 0;
						_imgdy = 0;
						_imgXLlCenter = 0;
						_imgYLlCenter = 0;
					}
				}
			}
			return blnReturn;
		}

		/// <summary>
		/// Unpacks _zoomingZoomFeature._dblImgDetails, whose six slots are height, width, dx, dy
		/// and the lower-left X and Y. Height and width are truncated by the cast, so 1024.7
		/// becomes 1024.
		/// </summary>
		private void getImageValues()
		{
			double[] dblImageValues = new double[6];
			dblImageValues = _zoomingZoomFeature._dblImgDetails;
			_imgHeight = (Int32)(dblImageValues[0]);
			_imgWidth = (Int32)(dblImageValues[1]);
			_imgdx = dblImageValues[2];
			_imgdy = dblImageValues[3];
			_imgXLlCenter = dblImageValues[4];
			_imgYLlCenter = dblImageValues[5];
		}

		/// <summary>
		/// Returns the current row index after copying its X1/Y1 into _dblXcurrent/_dblYcurrent.
		/// When no row is current, or either coordinate is DBNull, it sets both to -1 and returns
		/// -1.
		/// </summary>
		private int setXYCurrent()
		{
			int intRow = this.dataGridView1.CurrentCellAddress.Y;
			if (intRow != -1)
			{
				if (_globalDataTable.Rows[intRow]["X1"] != System.DBNull.Value && _globalDataTable.Rows[intRow]["Y1"] != System.DBNull.Value)
				{
					_dblXcurrent = Convert.ToDouble(_globalDataTable.Rows[intRow]["X1"]);
					_dblYcurrent = Convert.ToDouble(_globalDataTable.Rows[intRow]["Y1"]);
					return intRow;
				}
				else
				{
					_dblXcurrent = -1;
					_dblYcurrent = -1;
					return -1;
				}
			}
			else
			{
				_dblXcurrent = -1;
				_dblYcurrent = -1;
				return -1;
			}
		}

		/// <summary>
		/// The column order sets the grid's column indexes: 0 is USE, the only editable column, and
		/// 1 is ID. Adding these names to a table that already has them throws
		/// DuplicateNameException, so a fresh table is needed.
		/// </summary>
		private void initializeDataTable(DataTable dblDataTable)
		{
			dblDataTable.Columns.Add("USE", typeof(Boolean));
			dblDataTable.Columns.Add("ID", typeof(string));
			dblDataTable.Columns.Add("X1", typeof(Double));
			dblDataTable.Columns.Add("Y1", typeof(Double));
			dblDataTable.Columns.Add("Reason", typeof(string));
			dblDataTable.Columns.Add("Comment", typeof(string));
		}

		/// <summary>
		/// The new row has DBNull in every column, so setXYCurrent returns -1 for it until X1 and
		/// Y1 are filled in.
		/// </summary>
		private void createRowAndAdd()
		{

			DataRow dataRow = null;
			dataRow = _globalDataTable.NewRow();
			_globalDataTable.Rows.Add(dataRow);
		}

		/// <summary>
		/// Colours index tiles whose image files are missing in one call. Tiles listed as corrupt
		/// by the statistics field are then coloured one index at a time. The checker is built with
		/// the first image folder only but queried with the full folder list.
		/// </summary>
		private void HighlightImagesDontExist()
		{
			AAMapUtilities aa = new AAMapUtilities();
			List<Int32> intToColorRed = new List<Int32>();

			clsConsistencyCheck consistencyCheck = new clsConsistencyCheck(_strSHPfilename, _strImageFolders[0], _strImgType);

			intToColorRed = consistencyCheck.getNonExistingFileListInIndexShp(_strField, _strSHPfilename, _strImageFolders, _strImgType);

			if (intToColorRed.Count != 0)
			{
				aa.LoadNonExistantImagesColors(intToColorRed, ref axMap1, ref _intShpLayerHandle);
			}
			List<Int32> intCorruptList = new List<Int32>();
			intCorruptList = consistencyCheck.getCorruptImagesListinIndexShape(staticAccuracyAnalystProperties._strStatField, _strSHPfilename);
			if (intCorruptList.Count != 0)
			{
				for (int i = 0; i < intCorruptList.Count; i++)
				{
					aa.LoadCorruptImagesColors(intCorruptList[i], ref axMap1, ref _intShpLayerHandle);
				}

			}
		}
	}
}
