/*
 * Drives navigation and zooming in the image-to-image form. The slide bar, zoom buttons, vector
 * plot clicks and grid arrows each pick a data row. setXYCurrent then turns that row's iChips
 * world file and image size into the centre point _Xcurrent/_Ycurrent. The zoom methods read that
 * point, ask _zooming to load a tile or rescale the map, and copy the resulting image metrics into
 * the _img* fields. loadNeighbour later reads those fields to decide whether a clicked point is
 * near enough to open a neighbouring image layer. Grid moves detach the SelectionChanged handler,
 * set the row, call the handler by hand and then reattach it, so it runs exactly once per move.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MapWinGIS;
using System.Xml.Linq;
using Microsoft.VisualBasic;
using LorviTec.Forms;

namespace LorviTec
{
    public partial class frmI2IMode : Form, ICallback
    {
		#region Events
		/// <summary>
		/// The slide bar capture-change, mouse-up and scroll handlers share this same body. A value
		/// of 0 loads the zoom tile and then zooms. A value from 1 to 500 sets scroll-layer mode
		/// and zooms. Any other value skips zooming but still resets the mode flags.
		/// </summary>
		void BtnSlideBar_MouseCaptureChanged(object sender, EventArgs e)
		{
			_SlideBarValue = BtnSlideBar.Value;

			validate val = new validate();

			// The table is passed by ref, so the validator may replace or alter it. If validation
			// fails, the bar is pushed back to 0 and nothing else changes.
			bool dataOK = val.validateDataTable2Cols(ref _globalDataTable);

			if (dataOK)
			{
				// setXYCurrent returns -1 when there is no current cell or the row has no iChips
				// value. In that case no zoom happens and every flag keeps its value.
				int intCurrentRow = setXYCurrent();
				if (intCurrentRow != -1)
				{
					if (_SlideBarValue == 0)
					{
						// The tile is loaded before zooming, so zoomToPointTrackBar works against
						// the tile that is now showing.
						viewZoomTile();
						zoomToPointTrackBar();

					}
					else if (_SlideBarValue >= 1 && _SlideBarValue <= 500)
					{
						// This flag makes a later ZoomFocus rescale the map from the track bar
						// position after each row change.
						_BlnScrollLayer = true;

						zoomToPointTrackBar();
					}

					BtnZoomImage.BackColor = Color.FromKnownColor(KnownColor.Control);

					_blnImageLoaded = true;
					_blnBrowseImage = false;
					_BlnZoomImage = false;

					if (!_blnSelectPoint)
					{
						// Select-point mode is entered only when it is not already active.
						changeToModeSelectPoint();
					}
				}

			}
			else
			{
				BtnSlideBar.Value = 0;
			}

		}

		/// <summary>
		/// Same body as BtnSlideBar_MouseCaptureChanged, run when the mouse button is released over
		/// the bar.
		/// </summary>
		void BtnSlideBar_MouseUp(object sender, MouseEventArgs e)
		{
			_SlideBarValue = BtnSlideBar.Value;

			validate val = new validate();

			bool dataOK = val.validateDataTable2Cols(ref _globalDataTable);

			if (dataOK)
			{
				int intCurrentRow = setXYCurrent();
				if (intCurrentRow != -1)
				{
					if (_SlideBarValue == 0)
					{
						viewZoomTile();
						zoomToPointTrackBar();

					}
					else if (_SlideBarValue >= 1 && _SlideBarValue <= 500)
					{
						_BlnScrollLayer = true;

						zoomToPointTrackBar();
					}

					BtnZoomImage.BackColor = Color.FromKnownColor(KnownColor.Control);

					_blnImageLoaded = true;
					_blnBrowseImage = false;
					_BlnZoomImage = false;

					if (!_blnSelectPoint)
					{
						changeToModeSelectPoint();
					}
				}

			}
			else
			{
				BtnSlideBar.Value = 0;
			}
		}

		/// <summary>
		/// Same body as BtnSlideBar_MouseCaptureChanged, run on each scroll step of the bar.
		/// </summary>
		void BtnSlideBar_Scroll(object sender, EventArgs e)
		{
			_SlideBarValue = BtnSlideBar.Value;

			validate val = new validate();

			bool dataOK = val.validateDataTable2Cols(ref _globalDataTable);

			if (dataOK)
			{
				int intCurrentRow = setXYCurrent();
				if (intCurrentRow != -1)
				{
					if (_SlideBarValue == 0)
					{
						viewZoomTile();
						zoomToPointTrackBar();

					}
					else if (_SlideBarValue >= 1 && _SlideBarValue <= 500)
					{
						_BlnScrollLayer = true;

						zoomToPointTrackBar();
					}

					BtnZoomImage.BackColor = Color.FromKnownColor(KnownColor.Control);

					_blnImageLoaded = true;
					_blnBrowseImage = false;
					_BlnZoomImage = false;

					if (!_blnSelectPoint)
					{
						changeToModeSelectPoint();
					}
				}

			}
			else
			{
				BtnSlideBar.Value = 0;
			}
		}

		/// <summary>
		/// Sets both the stored slide value and the bar to 1 and zooms to the current point with
		/// it. changeToModeSelectPoint runs afterwards even when validation fails or there is no
		/// current row.
		/// </summary>
		void BtnZFMaxImage_Click(object sender, EventArgs e)
		{
			int intCurrentRow;

			validate val = new validate();

			bool dataOK = val.validateDataTable2Cols(ref _globalDataTable);

			if (dataOK)
			{
				intCurrentRow = setXYCurrent();
				if (intCurrentRow != -1)
				{
					_SlideBarValue = 1;
					BtnSlideBar.Value = _SlideBarValue;

					zoomToPointTrackBar();
				}

			}

			changeToModeSelectPoint();

		}

		void dataGridView1_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
		} // ep - m - dataGridView1_RowHeaderMouseClick

		/// <summary>
		/// Full redraw for the grid's current row: centre point, tile (skipped when the shapefile
		/// type casts to 0), ZoomFocus, circles, charts when loaded, then removal of any neighbour
		/// layer. The shape index from viewSpecificTile is not used further.
		/// </summary>
		void plotCirclesCharts_RowNumber()
		{
			//set x and y
			int _shapeNo = -1;
			int intCurrentRow = setXYCurrent();

			if (intCurrentRow != -1)
			{
				int typSHP = (int)_SHPfile.ShapefileType;
				if (typSHP != 0)
				{
					viewSpecificTile(out _shapeNo);
				}

				ZoomFocus();

				//draw point
				if (dataGridView1.DataSource != null)
				{
					drawCircles(intCurrentRow);

					if (_blnChrtLoaded)
					{
						plotCharts(intCurrentRow);
					}
				}

				// Dropped after every row redraw, so a neighbour image opened for the previous row
				// does not stay on the map.
				RemoveNeighbourLayer();
			}
		} // ep - m - plotCirclesCharts_RowNumber

		/// <summary>
		/// Reads &lt;iChips&gt;.tfw and &lt;iChips&gt;.tif from _strIChipsPath, where
		/// &lt;iChips&gt; is the value of the row's iChips column. The image centre is reference
		/// point plus pixel size times half the image size. Example: dX 0.5, width 400, xMin 1000
		/// gives _Xcurrent = 1000 + 0.5*200 = 1100. Returns the grid row index, or -1 when there is
		/// no current cell or no iChips value.
		/// </summary>
		int setXYCurrent()
		{
			int currentRow = dataGridView1.CurrentCellAddress.Y;

			if (currentRow != -1)
			{
				// A DataRow returns DBNull rather than null for an empty field, and DBNull's
				// ToString is the empty string, so the second test is the one that catches missing
				// values.
				if (_globalDataTable.Rows[currentRow]["iChips"] != null && _globalDataTable.Rows[currentRow]["iChips"].ToString() != "")
				{
					string path = staticCompleteDataTableWithPaths._strIChipsPath + "\\" + _globalDataTable.Rows[currentRow]["iChips"].ToString() + ".tfw";
					string pathIChips = staticCompleteDataTableWithPaths._strIChipsPath + "\\" + _globalDataTable.Rows[currentRow]["iChips"].ToString() + ".tif";

					double yMin = -1;
					double xMin = -1;
					double dX = -1;
					double dY = -1;

					string line;
					int counter = 0;

					// iChips TFW
					StreamReader reader = new StreamReader(path);

					// iChips image.
					Bitmap b = (Bitmap)System.Drawing.Image.FromFile(pathIChips);

					// Only the pixel dimensions are needed. Disposing at once releases the lock
					// that Image.FromFile holds on the file.
					int intImgHeight = b.Height;
					int intImgWidth = b.Width;
					b.Dispose();

					// Extents
					Extents ext = (Extents)axMap1.Extents;

					// Placing the required lines into an array
					while ((line = reader.ReadLine()) != null)
					{
						// counter is the zero-based line index. In the world-file layout, index 0
						// is the x pixel size, 3 is the y pixel size, and 4 and 5 are the
						// reference x and y. Indexes 1 and 2, the rotation terms, are skipped, so
						// a rotated image's centre is computed as if it were north-up.
						if (counter == 0)
						{
							dX = System.Convert.ToDouble(line, System.Globalization.CultureInfo.InvariantCulture);
						}
						else if (counter == 3)
						{
							dY = System.Convert.ToDouble(line, System.Globalization.CultureInfo.InvariantCulture);
						}
						else if (counter == 4)
						{
							xMin = System.Convert.ToDouble(line, System.Globalization.CultureInfo.InvariantCulture);
						}
						else if (counter == 5)
						{
							yMin = System.Convert.ToDouble(line, System.Globalization.CultureInfo.InvariantCulture);
						}
						counter++;
					}

					// Convert px to WGS1984
					_Xcurrent = (((dX) * (intImgWidth * 0.5)) + xMin);
					// In world files the y pixel size is normally negative, so the centre lies
					// below the reference y by half the image height.
					_Ycurrent = (((dY) * (intImgHeight * 0.5)) + yMin);

					// Closing reader.
					reader.Close();

					return currentRow;
				}
				else
				{
					return -1;
				}
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Takes an explicit row index and applies the same world-file centre calculation. It does
		/// not check for an empty iChips value and returns nothing. Passing -1 leaves _Xcurrent and
		/// _Ycurrent unchanged.
		/// </summary>
		void setXYCurrent(int intRowNumber)
		{
			if (intRowNumber != -1)
			{
				string path = staticCompleteDataTableWithPaths._strIChipsPath + "\\" + _globalDataTable.Rows[intRowNumber]["iChips"].ToString() + ".tfw";
				string pathIChips = staticCompleteDataTableWithPaths._strIChipsPath + "\\" + _globalDataTable.Rows[intRowNumber]["iChips"].ToString() + ".tif";

				double yMin = -1;
				double xMin = -1;
				double dX = -1;
				double dY = -1;

				string line;
				int counter = 0;

				// iChips TFW
				StreamReader reader = new StreamReader(path);

				// iChips image.
				Bitmap b = (Bitmap)System.Drawing.Image.FromFile(pathIChips);

				int intImgHeight = b.Height;
				int intImgWidth = b.Width;
				b.Dispose();

				// Extents
				Extents ext = (Extents)axMap1.Extents;

				// Placing the required lines into an array
				while ((line = reader.ReadLine()) != null)
				{
					if (counter == 0)
					{
						dX = System.Convert.ToDouble(line, System.Globalization.CultureInfo.InvariantCulture);
					}
					else if (counter == 3)
					{
						dY = System.Convert.ToDouble(line, System.Globalization.CultureInfo.InvariantCulture);
					}
					else if (counter == 4)
					{
						xMin = System.Convert.ToDouble(line, System.Globalization.CultureInfo.InvariantCulture);
					}
					else if (counter == 5)
					{
						yMin = System.Convert.ToDouble(line, System.Globalization.CultureInfo.InvariantCulture);
					}
					counter++;
				}

				// Closing reader.
				reader.Close();

				// Convert px to WGS1984
				_Xcurrent = (((dX) * (intImgWidth * 0.5)) + xMin);
				_Ycurrent = (((dY) * (intImgHeight * 0.5)) + yMin);
			}

		}

		/// <summary>
		/// Applies whichever zoom modes are active after a row change. In zoom-image mode the tile
		/// is reloaded first. Scroll-layer and saved-context rescales can both run in one call, the
		/// saved extent last.
		/// </summary>
		void ZoomFocus()
		{
			_blnImageLoaded = true;

			_blnDataGridRow = true;
			_blnBrowseImage = false; //reset direction, in case browsing before Hand Zoom Tool

			if (_BlnZoomImage)
			{
				viewZoomTile();
			}


			if (_BlnScrollLayer)
			{
				// txtCurrentScale is parsed with the current culture, so text that is not numeric
				// throws a FormatException here.
				mapUtils.setScaleAccordingToTrackBar(ref axMap1, _Xcurrent, _Ycurrent,
					Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, BtnSlideBar.Value, ref txtCurrentScale);
			}

			if (_blnSvContextExtent)
			{
				mapUtils.setScaleAccordingToSavedExtent(ref axMap1, _Xcurrent, _Ycurrent,
					Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, BtnSlideBar.Value, ref txtCurrentScale, UserInformation.SaveZoomExtent);

				// ValueChanged is detached while the saved value is restored, so the assignment
				// does not run BtnSlideBar_ValueChanged and re-zoom on top of the saved extent.
				BtnSlideBar.ValueChanged -= new System.EventHandler(this.BtnSlideBar_ValueChanged);
				BtnSlideBar.Value = _SavedSlideBarValue;
				BtnSlideBar.ValueChanged += new System.EventHandler(this.BtnSlideBar_ValueChanged);

				BtnZoomImage.BackColor = Color.FromKnownColor(KnownColor.Control);
				// Tan on the save button marks saved-context mode as active.
				btnSvContextExtent.BackColor = Color.Tan;

			}
		} // ep - m - ZoomFocus

		/// <summary>
		/// Loads the tile that contains the current point through _zooming and returns that tile's
		/// shape index in intShape, or -1. The method runs only when both coordinates are greater
		/// than -1 and the row's Reason is not "OB". Unlike viewZoomTile, it does not copy image
		/// metrics on success.
		/// </summary>
		bool viewSpecificTile(out int intShape)
		{
			bool success = false;
			intShape = -1;
			if ((_Xcurrent > -1) && (_Ycurrent > -1))
			{
				// The table is indexed with the grid's current row index, which assumes grid order
				// matches table order.
				string strReason = Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]);
				if (strReason != "OB")
				{
					success = _zooming.ViewSpecificTile(_strFieldID, _strImgType, _strImageFolder, _Xcurrent, _Ycurrent, _SHPfile,
						ref axMap1, ref _intImgLayerHandle, ref _IMG, out intShape);

					if (!success)
					{
						// On failure the image metrics are zeroed, so loadNeighbour's window check
						// collapses to the single point 0,0.
						_imgHeight = 0;
						_imgWidth = 0;
						_imgdx = 0;
						_imgdy = 0;
						_imgXLlCenter = 0;
						_imgYLlCenter = 0;
					}
				}
			}
			return success;
		} // ep - m - viewSpecificTile

		/// <summary>
		/// Same guards as viewSpecificTile, but it calls ViewZoomTile and discards the shape index.
		/// When the load succeeds and _IMG is set, the image metrics are copied; otherwise they are
		/// zeroed.
		/// </summary>
		bool viewZoomTile()
		{
			bool success = false;

			if ((_Xcurrent > -1) && (_Ycurrent > -1))
			{
				string strReason = Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]);
				if (strReason != "OB")
				{
					int intNoShape;
					success = _zooming.ViewZoomTile(_strFieldID, _strImgType, _strImageFolder, _Xcurrent, _Ycurrent, _SHPfile,
						ref axMap1, ref _intImgLayerHandle, ref _IMG, out intNoShape);


					//get image values to draw plot in common space
					if (_IMG != null && success)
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
			return success;
		} // ep - m - viewZoomTile

		/// <summary>
		/// Like zoomToPointTrackBar, but it zooms with _SavedSlideBarValue instead of the live
		/// slide value.
		/// </summary>
		bool zoomToPointSavedTrackBar()
		{
			bool success = false;

			if ((_Xcurrent > -1) && (_Ycurrent > -1))
			{
				string strReason = Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]);
				if (strReason != "OB")
				{
					success = _zooming.ZoomToPointUsingTrackBar(_Xcurrent, _Ycurrent, ref axMap1, _SavedSlideBarValue, _intMinPixels);

					//get image values to draw plot in common space
					if (_IMG != null && success)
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
			return success;
		} // ep - m - zoomToPointSavedTrackBar

		/// <summary>
		/// Zooms to the current point with the live slide value and _intMinPixels. It refreshes the
		/// image metrics only when _IMG exists and the zoom succeeded.
		/// </summary>
		bool zoomToPointTrackBar()
		{
			bool success = false;

			if ((_Xcurrent > -1) && (_Ycurrent > -1))
			{
				string strReason = Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]);
				if (strReason != "OB")
				{
					success = _zooming.ZoomToPointUsingTrackBar(_Xcurrent, _Ycurrent, ref axMap1, _SlideBarValue, _intMinPixels);

					if (_IMG != null && success)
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
			return success;
		} // ep - m - zoomToPointTrackBar

		void pictureBox_VectorPlot_MouseMove(object sender, MouseEventArgs e)
		{
			pictureBox_vectorPlot.Cursor = System.Windows.Forms.Cursors.Cross;



		} // ep - m - pictureBox_VectorPlot_MouseMove

		/// <summary>
		/// Maps the click's pixel position to a data row through _newPlot. A negative result means
		/// the click missed the base of an arrow. A hit is routed through setCurretRowDataGrid, as
		/// if the row had been chosen in the grid.
		/// </summary>
		void pictureBox_VectorPlot_MouseUp(object sender, MouseEventArgs e)
		{
			int intX = e.X;
			int intY = e.Y;

			if (_blnChrtLoaded)
			{
				_intVectorPlotSelectedRowNumber = _newPlot.PtSelectUsingVectorPlotRowNumber(intX, intY);
				if (_intVectorPlotSelectedRowNumber < 0)
				{
					MessageBox.Show("Please click on the base of Arrow");
				}
				else
				{
					_blnVectorPlotSelectedRowNo = true;

					_blnImageLoaded = true;
					setCurretRowDataGrid(_intVectorPlotSelectedRowNumber);
				}
			}
			else
			{
				MessageBox.Show("There is no plot to select a point. Please try again later after plotting the charts. ", "Invalid Input", MessageBoxButtons.OK);
				_blnVectorPlotSelectedRowNo = false;
			}

		}

		/// <summary>
		/// Enter (key value 13) replots the charts for the current row. On OverflowException the
		/// scaling factor is reset to "200" and the plot is drawn again. An overflow on that second
		/// attempt is not caught here.
		/// </summary>
		void scalingFactor_KeyDown(object sender, KeyEventArgs e)
		{
			int intKeyValue = e.KeyValue;
			if (_blnChrtLoaded)
			{
				if (intKeyValue == 13)
				{
					try
					{
						plotCharts(dataGridView1.CurrentCellAddress.Y);



					}
					catch (OverflowException)
					{
						MessageBox.Show("The Scaling Factor value " + ScalingFactor.Text + " entered is causing an Overflow Error.\n To avoid " +
							"this, the default scaling factor of 200 is applied.");
						ScalingFactor.Text = "200";
						plotCharts(dataGridView1.CurrentCellAddress.Y);

					}
				}
			}
		} // ep - m - scalingFactor_KeyDown

		void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Shows the full exception text, stack trace included, for any grid data error.
			System.Windows.Forms.MessageBox.Show(e.Exception.ToString());
		}

		/// <summary>
		/// Moves the current cell to intRow without the assignment firing SelectionChanged. It then
		/// runs plotCirclesCharts_RowNumber and the selection handler, in that order, and
		/// reattaches the handler. intRow must be a valid row index, or the Rows indexer throws.
		/// </summary>
		void setCurretRowDataGrid(int intRow)
		{
			dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);

			if (_globalDataTable.Rows.Count != 0)
			{
				dataGridView1.CurrentCell = dataGridView1.Rows[intRow].Cells[0];
				//1.
				plotCirclesCharts_RowNumber();
				//2.
				dataGridView1_SelectionChanged(null, null);
			}

			dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
		}

		/// <summary>
		/// Stores the live slide value both in _SavedSlideBarValue and in
		/// UserInformation.SaveZoomExtent, then rescales the map to that extent. At value 0 the
		/// zoom tile is loaded first. It then enters saved-context mode and clears scroll-layer and
		/// zoom-image modes, so later ZoomFocus calls apply only the saved extent.
		/// </summary>
		void btnSvContextExtent_Click(object sender, EventArgs e)
		{
			int intCurrentRow;

			validate val = new validate();

			bool dataOK = val.validateDataTable2Cols(ref _globalDataTable);

			if (dataOK)
			{
				intCurrentRow = setXYCurrent();
				if (intCurrentRow != -1)
				{
					//set bar value
					if (_SlideBarValue != 0)
					{
						_SavedSlideBarValue = _SlideBarValue;
						UserInformation.SaveZoomExtent = _SavedSlideBarValue;

						mapUtils.setScaleAccordingToSavedExtent(ref axMap1, _Xcurrent, _Ycurrent,
							Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, BtnSlideBar.Value, ref txtCurrentScale, UserInformation.SaveZoomExtent);
					}
					else
					{
						_SavedSlideBarValue = _SlideBarValue;
						UserInformation.SaveZoomExtent = _SavedSlideBarValue;
						viewZoomTile();

						mapUtils.setScaleAccordingToSavedExtent(ref axMap1, _Xcurrent, _Ycurrent,
							Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, BtnSlideBar.Value, ref txtCurrentScale, UserInformation.SaveZoomExtent);

					}

					_blnSvContextExtent = true;

					BtnZoomImage.BackColor = Color.FromKnownColor(KnownColor.Control);
					btnSvContextExtent.BackColor = Color.Tan;

					_blnImageLoaded = true;
					_blnBrowseImage = false;
					_BlnScrollLayer = false;
					_BlnZoomImage = false;
				}
				else
				{
					// There is no usable current row, and the message depends on whether the
					// reference survey layer has been loaded.
					if (!_blnGRPLoaded)
					{
						MessageBox.Show("Please load Reference Survey Locations First");
					}
					else MessageBox.Show("Reference Survey Locations is not complete");
				}
			}
			else
			{
				MessageBox.Show("Please Load Points");
				BtnSlideBar.Value = 0;
			}
		}

		// highlight line and Increase Size of Line 2020
		void highLightRowsDataGrid(double dblThreshold, int intCurrentRowIndex)
		{
			// Each row gets the highlight colour when its displacement length sqrt(dx²+dy²)
			// between (X1,Y1) and (X2,Y2) exceeds dblThreshold. Example: (0,0) to (3,4) has length
			// 5, so with threshold 4 the row is highlighted. Rows with only X1/Y1 get the default
			// colour. Rows lacking X1 or Y1 keep whatever style they had.
			double dblDiffX;
			double dblDiffY;
			double dblDiff;

			// The loop runs over the grid row count but reads the table, so it assumes the grid
			// and table rows line up one to one. The (double) casts require these columns to hold
			// doubles.
			for (int intRow = 0; intRow < dataGridView1.RowCount; intRow++)
			{
				if ((_globalDataTable.Rows[intRow]["X2"] != System.DBNull.Value) && (_globalDataTable.Rows[intRow]["X1"] != System.DBNull.Value)
					&& (_globalDataTable.Rows[intRow]["Y2"] != System.DBNull.Value) && (_globalDataTable.Rows[intRow]["Y1"] != System.DBNull.Value))
				{
					dblDiffX = Math.Abs((double)_globalDataTable.Rows[intRow]["X2"] - (double)_globalDataTable.Rows[intRow]["X1"]);
					dblDiffY = Math.Abs((double)_globalDataTable.Rows[intRow]["Y2"] - (double)_globalDataTable.Rows[intRow]["Y1"]);
					dblDiff = Math.Sqrt(dblDiffX * dblDiffX + dblDiffY * dblDiffY);

					if (dblDiff > dblThreshold)
					{
						highLightOneRowDataGrid(intRow, intCurrentRowIndex);
					}
					else
					{
						defaultOneRowDataGrid(intRow, intCurrentRowIndex);
					}

				}
				else if ((_globalDataTable.Rows[intRow]["X1"] != System.DBNull.Value) && (_globalDataTable.Rows[intRow]["Y1"] != System.DBNull.Value))
				{
					defaultOneRowDataGrid(intRow, intCurrentRowIndex);
				}

			}
		} // ep - highLightRowsDataGrid

		// highlight line and Increase Size of Line 2020
		void highLightOneRowDataGrid(int intRow, int intCurrentRowIndex)
		{
			// A fresh style replaces the row's previous one. For the current row the grid-wide
			// selection colour is also changed, so the selected row shows the same colour; that
			// setting affects every selected row.
			System.Windows.Forms.DataGridViewCellStyle highLightLineStyle = new DataGridViewCellStyle();
			highLightLineStyle.ForeColor = _highLightTextColor;
			dataGridView1.Rows[intRow].DefaultCellStyle = highLightLineStyle;
			if (intRow == intCurrentRowIndex)
			{

				dataGridView1.DefaultCellStyle.SelectionForeColor = _highLightTextColor;
			}

		} // ep - m - highLightOneRowDataGrid

		// Default  rows tect color
		void defaultOneRowDataGrid(int intRow, int intCurrentRowIndex)
		{
			// Mirrors highLightOneRowDataGrid with the default text colour.
			System.Windows.Forms.DataGridViewCellStyle defaultRowTextColor = new DataGridViewCellStyle();
			defaultRowTextColor.ForeColor = _defaultTextColor;
			dataGridView1.Rows[intRow].DefaultCellStyle = defaultRowTextColor;
			if (intRow == intCurrentRowIndex)
			{

				dataGridView1.DefaultCellStyle.SelectionForeColor = _defaultTextColor;
			}

		} // ep - m - defaultOneRowDataGrid

		void getUserInformation(UserInfo userInformation)
		{
			// This is the callback from frmUserInfo. It reads the static UserInformation rather
			// than its parameter. Both menu checks can run in turn, and when a shapefile is loaded
			// the second one wins and disables the menu item.
			CBUnits.SelectedItem = UserInformation.Units;

			if (!_blnProjectLoaded) addShapeToolStripMenuItem.Enabled = true;

			if (_blnShpFileLoaded) addShapeToolStripMenuItem.Enabled = false;
		}

		/// <summary>
		/// Opens the image of the polygon under projX,projY as a neighbour layer. The point must
		/// lie in a window that reaches one image span below and two spans above the stored centre.
		/// Example: centre 100, dx 1, width 50 gives an x window of 50 to 200. Selection uses a
		/// zero-size box; when nothing is found, ReCheckExtentsOfShape retries with adjusted
		/// extents.
		/// </summary>
		void loadNeighbour(double projX, double projY)
		{
			//if image swapped, which is the case of directional navigation. The values are obtained from the current image.
			if (_blnDataGridRow)
			{
				// After directional navigation the current image has changed, so the metrics are
				// refreshed before the window test.
				getImageValues();
			}

			if ((_imgXLlCenter - _imgdx * _imgWidth) <= projX && projX <= (_imgXLlCenter + 2 * (_imgdx * _imgWidth)))
			{
				if ((_imgYLlCenter - _imgdy * _imgHeight) <= projY && projY <= (_imgYLlCenter + 2 * (_imgdy * _imgHeight)))
				{
					string strLookupField = _strFieldID;                   //look up column for shpFile
					int intLookupFieldIndex = -1;

					//spatial selection
					Extents extFind = new ExtentsClass();
					extFind.SetBounds(projX, projY, 0, projX, projY, 0);

					object result = new object();
					// Intersection with zero tolerance. On success, result is an int array of
					// shape indices, and only the first one is used.
					bool blnNeigbourSuccess = _SHPfile.SelectShapes(extFind, 0, SelectMode.INTERSECTION, ref result);

					//get shape file
					int intLookUpShape = -1;

					if (blnNeigbourSuccess)
					{
						int[] ifoundArray = result as int[];
						int intNo = Convert.ToInt32(ifoundArray[0]);
						//if ident shape succeeds show photo
						intLookUpShape = intNo;

						// The returned field index overwrites the local value. The success flag
						// passed in is not read by LoadNeighbourPart2.
						intLookupFieldIndex = LoadNeighbourPart2(strLookupField, intLookupFieldIndex, blnNeigbourSuccess, intLookUpShape);


					}

					//1a. if NOT detected then "fudge" extents and try again.
					if (!blnNeigbourSuccess)
					{
						clsExtentsCheck extCheck = new clsExtentsCheck(); //2017
						bool blnReSelectSuccess = extCheck.ReCheckExtentsOfShape(_SHPfile, projX, projY, out intLookUpShape);

						if (blnReSelectSuccess)
						{
							intLookupFieldIndex = LoadNeighbourPart2(strLookupField, intLookupFieldIndex, blnNeigbourSuccess, intLookUpShape);
						}

					}
				}
			}
		} //ep- m - loadNeighbour

		/// <summary>
		/// Builds the image path from _strImageFolder, the lookup field's cell value without its
		/// extension, and _strImgType. An opened image is accepted only if its size and pixel sizes
		/// are positive and its ground size lies strictly between 80% and 120% of the polygon's
		/// bounding box. Example: a polygon 100 wide with 1000 px at 0.1 gives 100 and is accepted;
		/// 0.13 gives 130 and is rejected.
		/// </summary>
		int LoadNeighbourPart2(string strLookupField, int intLookupFieldIndex, bool blnNeigbourSuccess, int intLookUpShape)
		{
			_ImgNeigbour = new ImageClass();

			//find field headings .
			MapWinGIS.Shape shp = new Shape();
			shp = _SHPfile.get_Shape(intLookUpShape);
			AAMapUtilities aamap = new AAMapUtilities();
			intLookupFieldIndex = aamap.getFieldIndex(strLookupField, _SHPfile.Filename);

			//Get the site identifier from dbf shp table 
			string strCellVal = Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape));
			string strImageName =   _strImageFolder + "\\" + strCellVal + _strImgType; 

			// Any earlier neighbour layer is removed before the new image is opened.
			LoadNeighbourRemoveLayer();

			if (_blnImageLoaded)
			{
				try
				{
					bool blnLoadSuccess = _ImgNeigbour.Open(strImageName, ImageType.USE_FILE_EXTENSION, true, null);

					if (blnLoadSuccess)
					{
						if (_ImgNeigbour.Height <= 0 || _ImgNeigbour.Width <= 0 ||
							_ImgNeigbour.dX <= 0 || _ImgNeigbour.dY <= 0 ||
                            _ImgNeigbour.Height * _ImgNeigbour.dY >= (1.2) * (shp.Extents.yMax - shp.Extents.yMin) ||				//image height bigger than 120% of polygon height 
                            _ImgNeigbour.Width * _ImgNeigbour.dX >= (1.2) * (shp.Extents.xMax - shp.Extents.xMin) ||			//image width bigger than 120% polygon width
                            _ImgNeigbour.Height * _ImgNeigbour.dY <= (0.8) * (shp.Extents.yMax - shp.Extents.yMin) ||			//image height smaller than 80% of polygon height 
                            _ImgNeigbour.Width * _ImgNeigbour.dX <= (0.8) * (shp.Extents.xMax - shp.Extents.xMin))				//image width smaller than 80% polygon width
                        {
                            // Throwing here sends a rejected image through the same cleanup and
                            // reporting path as a failed open.
                            throw new System.AccessViolationException();
                        }
						_intImgNeighbourLayer = axMap1.AddLayer(_ImgNeigbour, true);
						axMap1.Refresh();

						_blnImgNeighbourLayer = true;
					}
				}
				catch (Exception)
				{
					_ImgNeigbour.Close();
					// The layer is removed only when a handle was recorded, then the neighbour
					// state is reset to "no layer".
					if (_intImgNeighbourLayer > -1) axMap1.RemoveLayer(_intImgNeighbourLayer);
					_intImgNeighbourLayer = -1;
					_blnImgNeighbourLayer = false;
					axMap1.Refresh();
					axMap1.MapCursor = tkCursor.crsrArrow;

					if (strImageName != null)
					{
						//check for different in size and orientation
						if (axMap1.get_ShapeFillColor(0, intLookUpShape) != Color.Black)
						{
							string strMsg = "Size / Orienation Differences Between Shape And Image Detected.";
							MessageBox.Show(strMsg, "Error");
						}
						HighlightCorruptImages(intLookUpShape);
					}
				}
			}
			else
			{
				MessageBox.Show("There is no image present to enable the neighbour image view");
			}

			return intLookupFieldIndex;

		} // ep - m- LoadNeighbourPart2

		/// <summary>
		/// Removes the layer only when the flag says it exists, and refreshes the map.
		/// RemoveNeighbourLayer instead checks the handle and leaves the refresh to its caller.
		/// </summary>
		void LoadNeighbourRemoveLayer()
		{
			if (_blnImgNeighbourLayer)
			{
				axMap1.RemoveLayer(_intImgNeighbourLayer);
				_intImgNeighbourLayer = -1;
				axMap1.Refresh();
				_blnImgNeighbourLayer = false;
			}
		} // ep - m - _blnImgNeighbourLayer

		void getImageValues()
		{
			//get image values to draw plot in common space
			double[] arrImgVal = new double[6];
			// The new array is replaced at once by _zooming's array. That array must hold at least
			// six values in this order: height, width, dx, dy, x centre, y centre.
			arrImgVal = _zooming._dblImgDetails;
			_imgHeight = (int)arrImgVal[0];
			_imgWidth = (int)arrImgVal[1];
			_imgdx = arrImgVal[2];
			_imgdy = arrImgVal[3];
			_imgXLlCenter = arrImgVal[4];
			_imgYLlCenter = arrImgVal[5];
		} // ep - m - getImageValues

		void RemoveNeighbourLayer()
		{
			if (_intImgNeighbourLayer > -1)
			{
				axMap1.RemoveLayer(_intImgNeighbourLayer);
				_intImgNeighbourLayer = -1;
				_blnImgNeighbourLayer = false;
			}
		} // ep - m - RemoveNeighbourLayer

		int GetSavedPixels()
		{
			// Height is capped at 10000. A saved value of 0, or no image height, gives 50. From
			// 500 up: (h/1000)*(500-v)+_intMinPixels, so v=500 gives _intMinPixels. Below 500:
			// (h/2)*(500-v)/500, so h=2000 and v=250 give 500.
			double dblMapHeight = _imgHeight;
			if (_imgHeight > 10000)
			{
				dblMapHeight = 10000;
			}

			double dblCurrParam = 0;

			if (_SavedSlideBarValue == 0) dblCurrParam = 50;
			else if (dblMapHeight > 0)
			{

				if (_SavedSlideBarValue >= 500)
				{
					dblCurrParam = (dblMapHeight / 1000) * (500 - _SavedSlideBarValue) + (_intMinPixels);
				}
				else
				{

					dblCurrParam = (dblMapHeight / 2) * (500 - _SavedSlideBarValue) / 500;
				}
			}
			else dblCurrParam = 50;

			// Convert.ToInt16 throws OverflowException for results beyond the Int16 range.
			return Convert.ToInt16(Math.Floor(dblCurrParam));
		} // ep - m - GetSavedPixels

		void btnClearDataGrid_Click(object sender, EventArgs e)
		{
			// Nothing is asked when the table is already empty. On Yes, the photo book is closed
			// before the data is cleared.
			if (_globalDataTable.Rows.Count != 0)
			{

				DialogResult result = System.Windows.Forms.MessageBox.Show
					("Are you sure you want to clear all point in the Datagrid? ", "Clear Datagrid", MessageBoxButtons.YesNo);
				switch (result)
				{
					case DialogResult.Yes:
						closeFrmPhotoBook();
						clearData();
						break;
					case DialogResult.No:
						break;
				}
			}
		} //ep - m - btnClearDataGrid_Click

		private static void closeFrmPhotoBook()
		{
			// Closes the first frmPhotoBook it finds. The break ends the loop at once, because
			// closing a form changes Application.OpenForms during enumeration.
			foreach (Form form in Application.OpenForms)
			{
				if (form is LorviTec.Forms.frmPhotoBook)
				{
					form.Close();
					break;
				}
			}
		}

		//USER INFORMATION 
		void addProjectInformationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//check for existing forms
			bool blnexistingform = false;
			// An open user-info window is restored and brought to front instead of opening a
			// second one. Otherwise a modal one is created with getUserInformation as its
			// callback.
			foreach (Form form in Application.OpenForms)
			{
				if (form is LorviTec.Forms.frmUserInfo)
				{
					if (form.WindowState != FormWindowState.Normal)
					{
						form.WindowState = FormWindowState.Normal;
					}
					form.BringToFront();
					blnexistingform = true;
					break;
				}
			}

			if (!blnexistingform)
			{ 
				LorviTec.Forms.frmUserInfo uInfo = new LorviTec.Forms.frmUserInfo(_int_FORM_TYPE);
				uInfo.AddItemCallbackFrmI2IMode = new getUserInfo(getUserInformation);
				uInfo.ShowDialog();
			}
		}
		/// <summary>
		/// MapWinGIS reports errors through this callback, and each one is shown as a message box.
		/// </summary>
		void MapWinGIS.ICallback.Error(string KeyOfSender, string ErrorMsg)
		{
			//Via theses callbacks, you can implement your error/progress handling
			MessageBox.Show(ErrorMsg);
		}

		void MapWinGIS.ICallback.Progress(string KeyOfSender, int Percent, string Message)
		{
			// Pumping messages keeps the window responsive while MapWinGIS runs long operations.
			Application.DoEvents();
			System.Diagnostics.Debug.WriteLine(System.Convert.ToString(Percent));
		}

		/// <summary>
		/// "Up" moves to index +1 and "down" moves to index -1. The bounds check leaves the
		/// selection in place at either end. CurrentRow must not be null when the table has rows.
		/// </summary>
		void btnUpNavigateDGV_Click(object sender, EventArgs e)
		{
			dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);

			if (_globalDataTable.Rows.Count != 0)
			{
				int currntRow = dataGridView1.CurrentRow.Index;
				int nxtRow = currntRow + 1;

				if (nxtRow >= 0 && nxtRow < dataGridView1.Rows.Count)
				{
					dataGridView1.CurrentCell = dataGridView1.Rows[nxtRow].Cells[0];

					dataGridView1.Rows[nxtRow].Selected = true;

					dataGridView1_SelectionChanged(null, null);

					dataGridView1.Refresh();

					if (!_blnSelectPoint) changeToModeSelectPoint();
				}
			}

			dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
		}

		void btnDownNavigateDGV_Click(object sender, EventArgs e)
		{
			dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);

			if (_globalDataTable.Rows.Count != 0)
			{
				int currntRow = dataGridView1.CurrentRow.Index;
				int nxtRow = currntRow - 1;

				if (nxtRow >= 0 && nxtRow < dataGridView1.Rows.Count)
				{
					dataGridView1.CurrentCell = dataGridView1.Rows[nxtRow].Cells[0];

					dataGridView1.Rows[nxtRow].Selected = true;

					dataGridView1_SelectionChanged(null, null);

					dataGridView1.Refresh();

					if (!_blnSelectPoint) changeToModeSelectPoint();
				}
			}

			dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
		}

		/// <summary>
		/// When a project, image or shapefile is loaded, the user is asked to save. Yes continues
		/// only if saveProjectAs succeeds. No discards the project. Cancel stays in this form.
		/// </summary>
		void singleImageProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//ask to save file, if the project file has been loaded or user has started assigning data attributes.
			if ((_blnProjectLoaded) || (_blnImageLoaded | _blnShpFileLoaded) == true)
			{
				MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
				DialogResult result;
				result = MessageBox.Show("Do you want to save the current project?", "", buttons);
				if (result == DialogResult.Yes)
				{
					if (saveProjectAs())
					{
						clearCupboard();
						loadSingleProject();
					}
				}
				else if (result == DialogResult.No)
				{
					clearCupboard();
					loadSingleProject();
				}
				else if (result == DialogResult.Cancel)
				{

				}
			}
			else //clear data if neither of project and image have been loaded
			{
				clearCupboard();
				loadSingleProject();
			}
		}

		/// <summary>
		/// Hides this form, shows frmMain modally, and closes this form only after frmMain has been
		/// closed.
		/// </summary>
		void loadSingleProject()
		{
			this.Hide();
			//singleImageView
			frmMain singleImageView = new frmMain(false);
			singleImageView.ShowDialog();
			this.Close();
		} // ep - m - loadSingleProject

		/// <summary>
		/// Same save prompt as singleImageProjectToolStripMenuItem_Click, but it only clears the
		/// loaded data and stays in this form.
		/// </summary>
		void multipleImageProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//ask to save file, if the project file has been loaded or user has started assigning data attributes.
			if ((_blnProjectLoaded) || (_blnImageLoaded | _blnShpFileLoaded) == true)
			{
				MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
				DialogResult result;
				result = MessageBox.Show("Do you want to save the current project?", "", buttons);
				if (result == DialogResult.Yes)
				{
					if (saveProjectAs())
					{
						clearCupboard();
					}
				}
				else if (result == DialogResult.No)
				{
					clearCupboard();
				}
				else if (result == DialogResult.Cancel)
				{

				}
			}
			else //clear data if neither of project and image have been loaded
			{
				clearCupboard();
			}
		}
		#endregion Events
	}
}
