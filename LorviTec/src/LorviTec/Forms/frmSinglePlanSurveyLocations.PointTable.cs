/*
 * Keeps a survey point table (_globalDataTable, with columns USE, ID, X1, Y1, Reason and Comment)
 * in step with dataGridView1 and the MapWinGIS map axMap1. A left click in select-point mode turns
 * the pixel into projected coordinates, checks it against the image extents, and adds or moves a
 * row through updateDataTable. drawCircles then redraws every usable point. Selecting a row loads
 * its coordinates into _dblXcurrent/_dblYcurrent through setXYCurrent, which sets them to NaN when
 * there is no usable row. Later zoom calls and drawing use those fields. Around changes made in
 * code, handlers are detached and then reattached so grid and slider events do not fire again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MapWinGIS;
using System.IO;
using OSGeo.GDAL;
using nsAccuracyAnalyst;


namespace LorviTec.Forms
{
    public partial class frmSinglePlanSurveyLocations : Form
    {
        /// <summary>
        /// Fires when a cell edit is committed. updateDataGridView leaves only column 0 (USE)
        /// writable, so in practice this runs when a point's USE box is toggled. The markers are
        /// then redrawn with the current row highlighted, and the edit is committed with
        /// AcceptChanges.
        /// </summary>
        private void dataGridView1_CellValueChanged(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                // drawCircles skips rows whose USE is false, so unchecking a box removes that
                // point's marker on this redraw.
                drawCircles(dataGridView1.CurrentCellAddress.Y);
                _globalDataTable.AcceptChanges();
                drawStatusTrackPlot();
            }
        }

        /// <summary>
        /// Selection flow: stop the FSR, read the current row's coordinates, zoom to them, redraw
        /// the markers with that row highlighted and show its comment. Grid styling and the status
        /// plot are refreshed even when no cell is current.
        /// </summary>
        private void dataGridView1_SelectionChanged(System.Object sender, System.EventArgs e)
        {
            makeFSRStopped();
            // A column index of -1 means the grid has no current cell, for example right after it
            // is bound or cleared.
            if (!(dataGridView1.CurrentCellAddress.X == -1))
            {
                // setXYCurrent returns -1 when the row lacks X1 or Y1. It also leaves both current
                // coordinates as NaN, so the inner checks fail for such rows.
                int dataGridViewIndex1 = setXYCurrent();
                int dataGridViewindex2 = -1;
                if (dataGridViewIndex1 > -1)
                {
                    if (!double.IsNaN(_dblXcurrent) & !double.IsNaN(_dblYcurrent))
                    {
                        ZoomFocus();
                        if (dataGridView1.DataSource != null)
                        {
                            this.drawCircles(dataGridView1.CurrentCell.RowIndex);
                        }
                        
                        // A DBNull comment converts to an empty string, so a row with no comment
                        // clears the text box instead of keeping the last row's text.
                        if (_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"].ToString() != "")
                        {
                            textBoxComment.Text = _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"].ToString();
                        }
                        else
                        {
                            textBoxComment.Text = "";
                        }
                    }
                }
            }
            updateDataGridView();
            drawStatusTrackPlot();
        }

        /// <summary>
        /// Reapplies column formatting each time the table changes. The two branches make the same
        /// settings. With rows present, the loop count comes from the table's column count and the
        /// grid columns are indexed by it. With no rows, the grid's own column count is used.
        /// </summary>
        private void updateDataGridView()
        {
            if (_globalDataTable != null)
            {
                if (!(_globalDataTable.Rows.Count == 0))
                {
                    DataGridViewCellStyle dataGridViewStyle1 = new DataGridViewCellStyle();
                    // "F2" shows numeric cells with two decimals. For example, an X1 of 1234.5678
                    // is displayed as 1234.57 while the stored value keeps full precision.
                    dataGridViewStyle1.Format = "F2";
                    for (int i = 0; i < _globalDataTable.Columns.Count; i++)
                    {
                        //don't allow row sorting
                        dataGridView1.Columns[i].DefaultCellStyle = dataGridViewStyle1;
                        dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridView1.Columns[i].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
                        dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                        // Only column 0, the USE checkbox from initializeDataTable, stays
                        // editable. Coordinates and IDs can therefore change only through map
                        // clicks.
                        if (i > 0)
                            dataGridView1.Columns[i].ReadOnly = true;
                        else
                            dataGridView1.Columns[i].ReadOnly = false;
                        // Detaching and then reattaching the handler leaves exactly one
                        // CellValueChanged subscription after each pass, provided there was at
                        // most one before.
                        dataGridView1.CellValueChanged -= this.dataGridView1_CellValueChanged;
                        // Only the header caption changes. The DataTable column keeps the name
                        // "Reason", which the rest of the code uses as its index.
                        if ((dataGridView1.Columns[i].HeaderText == "Reason"))
                        {
                            dataGridView1.Columns[i].HeaderText = "POINT TYPE";
                        }
                        dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;
                    }
                    dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    dataGridView1.Font = new Font(dataGridView1.DefaultCellStyle.Font.FontFamily, 7, FontStyle.Regular);
                    // Full-row, single selection means CurrentCellAddress.Y always names the one
                    // point the other methods act on.
                    dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dataGridView1.MultiSelect = false;
                }
                else
                {
                    DataGridViewCellStyle dataGridViewStyle = new DataGridViewCellStyle();
                    dataGridViewStyle.Format = "F2";
                    for (int i = 0; i < dataGridView1.Columns.Count; i++)
                    {
                        //don't allow row sorting
                        dataGridView1.Columns[i].DefaultCellStyle = dataGridViewStyle;
                        dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridView1.Columns[i].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
                        dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                        if (i > 0)
                            dataGridView1.Columns[i].ReadOnly = true;
                        else
                            dataGridView1.Columns[i].ReadOnly = false;
                        dataGridView1.CellValueChanged -= this.dataGridView1_CellValueChanged;
                        if ((dataGridView1.Columns[i].HeaderText == "Reason"))
                        {
                            dataGridView1.Columns[i].HeaderText = "POINT TYPE";
                        }
                        dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;
                    }
                    dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    dataGridView1.Font = new Font(dataGridView1.DefaultCellStyle.Font.FontFamily, 7, FontStyle.Regular);
                    dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dataGridView1.MultiSelect = false;
                }
            }
        }

        /// <summary>
        /// _blnDataGridRow is true only while updateDataTable finishes adding a new point. The
        /// ZoomFocus call made there therefore does not rescale after an add, but it does after a
        /// modify or a cancel.
        /// </summary>
        private void ZoomFocus()
        {
            if (!_blnDataGridRow && !double.IsNaN(_dblXcurrent) && !double.IsNaN(_dblYcurrent))
            {
                // Both blocks make the same calls. After an extent is saved and the slider is then
                // moved, both flags are true and the rescale runs twice.
                if (_blnScrollLayer == true)
                {
                    // The map is rescaled around the current point using the saved slider value,
                    // and the new scale is written into txtCurrentScale2. The slider is then set
                    // from that text with ValueChanged detached, so this change made in code does
                    // not rerun BtnSlideBar_ValueChanged and rescale again.
                    mapUtils.setScaleAccordingToSavedExtent(ref axMap1, _dblXcurrent, _dblYcurrent, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _intSteps, BtnSlideBar.Value, ref txtCurrentScale2, _intSavedSlideBarValue);
                    BtnSlideBar.ValueChanged -= BtnSlideBar_ValueChanged;
                    mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
                    BtnSlideBar.ValueChanged += BtnSlideBar_ValueChanged;
                }
                if (_blnSvContextExtent == true)
                {
                    mapUtils.setScaleAccordingToSavedExtent(ref axMap1, _dblXcurrent, _dblYcurrent, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _intSteps, BtnSlideBar.Value, ref txtCurrentScale2, _intSavedSlideBarValue);
                    BtnSlideBar.ValueChanged -= BtnSlideBar_ValueChanged;
                    mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
                    BtnSlideBar.ValueChanged += BtnSlideBar_ValueChanged;
                    // Tan marks the saved context extent as active. clearCupboard sets it back to
                    // SystemColors.Control.
                    btnSvContextExtent.BackColor = Color.Tan;
                }
            }
        }

        /// <summary>
        /// Zooms to the current point using the saved slider value. zoomToPointTrackBar is the same
        /// but uses the live slider value. Rows of type "OB" are never zoomed to. The method
        /// returns whether the zoom reported a scroll. When there is no image or no scroll, the six
        /// image geometry fields are set to zero.
        /// </summary>
        private bool zoomToPointSavedTrackBar()
        {
            bool blnScrolled = false;
            if (!double.IsNaN(_dblXcurrent) & !double.IsNaN(_dblYcurrent))
            {
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    blnScrolled = _zoomingZoomFeature.ZoomToPointUsingTrackBar(_dblXcurrent, _dblYcurrent, ref axMap1, _intSavedSlideBarValue, _intMinPixels);
                    if (_IMG != null & (blnScrolled == true))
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

            return blnScrolled;
        }

        /// <summary>
        /// Same as zoomToPointSavedTrackBar except that it passes the current _intSlideBarValue
        /// instead of _intSavedSlideBarValue.
        /// </summary>
        private bool zoomToPointTrackBar()
        {
            bool blnScrolled = false;
            if (!double.IsNaN(_dblXcurrent) & !double.IsNaN(_dblYcurrent))
            {
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    blnScrolled = _zoomingZoomFeature.ZoomToPointUsingTrackBar(_dblXcurrent, _dblYcurrent, ref axMap1, _intSlideBarValue, _intMinPixels);
                    if (_IMG != null & (blnScrolled == true))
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

            return blnScrolled;
        }

        /// <summary>
        /// Copies the image geometry that the last ZoomToPointUsingTrackBar call stored in
        /// _dblImgDetails. Entries 0 to 5 go to height, width, dx, dy and the two centre fields,
        /// and entry 6 is not read. Height and width are truncated, so 512.9 becomes 512.
        /// </summary>
        private void getImageValues()
        {
            double[] arrDetails = new double[7];
            arrDetails = _zoomingZoomFeature._dblImgDetails;
            _imgHeight = (int)arrDetails[0];
            _imgWidth = (int)arrDetails[1];
            _imgdx = arrDetails[2];
            _imgdy = arrDetails[3];
            _imgXLlCenter = arrDetails[4];
            _imgYLlCenter = arrDetails[5];
        }
        /// <summary>
        /// Central reader of the selected point. It returns the current row index and sets
        /// _dblXcurrent/_dblYcurrent only when both X1 and Y1 hold values. Otherwise both become
        /// NaN and it returns -1. A blank row from createRowAndAdd gives -1.
        /// </summary>
        private int setXYCurrent()
        {
            int index = dataGridView1.CurrentCellAddress.Y;

            if (!(index == -1))
            {
                // DBNull.Value is a singleton, so comparing the boxed cell against it by reference
                // finds empty cells.
                if ((!(_globalDataTable.Rows[index]["X1"] == System.DBNull.Value)) && (!(_globalDataTable.Rows[index]["Y1"] == System.DBNull.Value)))
                {
                    _dblXcurrent = Convert.ToDouble(_globalDataTable.Rows[index]["X1"]);
                    _dblYcurrent = Convert.ToDouble(_globalDataTable.Rows[index]["Y1"]);
                    return index;
                }
                else
                {
                    _dblXcurrent = double.NaN;
                    _dblYcurrent = double.NaN;
                    return -1;
                }
            }
            else
            {
                _dblXcurrent = double.NaN;
                _dblYcurrent = double.NaN;
                return -1;
            }
        }

        /// <summary>
        /// Column order matters. updateDataGridView addresses grid columns by position and treats
        /// index 0 (USE) as the only editable one.
        /// </summary>
        private void initializeDataTable(System.Data.DataTable dblDataTable)
        {
            dblDataTable.Columns.Add("USE", typeof(bool));

            dblDataTable.Columns.Add("ID", typeof(string));
            dblDataTable.Columns.Add("X1", typeof(double));
            dblDataTable.Columns.Add("Y1", typeof(double));
            dblDataTable.Columns.Add("Reason", typeof(string));
            dblDataTable.Columns.Add("Comment", typeof(string));
        }
        /// <summary>
        /// Appends a row whose fields are all DBNull. setXYCurrent reports such a row as having no
        /// point until X1 and Y1 are filled.
        /// </summary>
        private void createRowAndAdd()
        {
            System.Data.DataRow row = null;
            row = _globalDataTable.NewRow();
            _globalDataTable.Rows.Add(row);
        }

        /// <summary>
        /// Same field layout as getImageValues, but the values come straight from ImageDetails for
        /// _IMG and the given file instead of from the last zoom.
        /// </summary>
        private void getImageDetails(string strFileName)
        {
            double[] arrDetails = new double[7];
            arrDetails = _zoomingZoomFeature.ImageDetails(_IMG, strFileName);
            _imgHeight = (int)arrDetails[0];
            _imgWidth = (int)arrDetails[1];
            _imgdx = arrDetails[2];
            _imgdy = arrDetails[3];
            _imgXLlCenter = arrDetails[4];
            _imgYLlCenter = arrDetails[5];
        }

        /// <summary>
        /// Asks before emptying the table. The prompt is owned by a temporary TopMost form, so it
        /// appears above this form, and the owner is disposed once the switch ends. With no rows
        /// there is no prompt, but the FSR is still stopped and focus returns to the map.
        /// </summary>
        private void btnClearDataGrid_Click(System.Object sender, System.EventArgs e)
        {
            if ((_globalDataTable.Rows.Count != 0))
            {
                using (Form ownerForm = new Form { TopMost = true })
                switch (MessageBox.Show(ownerForm, "Are you sure you want to clear all point in the Datagrid? ", "Clear Datagrid", MessageBoxButtons.YesNo))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // clearData empties the rows and the marker drawing. SurveyClear then
                        // clears the shared survey data as well.
                        clearData();
                        staticCompleteDataTableWithPaths.SurveyClear();
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        break;
                }
            }
            makeFSRStopped();
            axMap1.Focus();
        }

        /// <summary>
        /// Moves the selection one row toward the top, to a lower index. SelectionChanged is
        /// detached so that setting CurrentCell does not fire it. The handler is then called once
        /// directly, with null arguments it does not read.
        /// </summary>
        private void btnDownNavigateDGV_Click(System.Object sender, System.EventArgs e)
        {
            makeFSRStopped();
            dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
            if ((_globalDataTable.Rows.Count != 0))
            {
                int intCurrentRow = dataGridView1.CurrentRow.Index;
                // Example: from row 3 this selects row 2. From row 0 the target is -1, which fails
                // the bounds check, so nothing changes.
                int intNextRow = intCurrentRow - 1;
                if (((intNextRow >= 0) & (intNextRow < dataGridView1.Rows.Count)))
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[intNextRow].Cells[0];
                    dataGridView1.Rows[intNextRow].Selected = true;
                    dataGridView1_SelectionChanged(null, null);
                    dataGridView1.Refresh();
                }
            }
            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
            axMap1.Focus();
        }
        /// <summary>
        /// Moves one row toward the bottom, with the same event handling as the down button. On the
        /// last row, the target equals Rows.Count and nothing happens.
        /// </summary>
        private void btnUpNavigateDGV_Click(System.Object sender, System.EventArgs e)
        {
            makeFSRStopped();
            dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
            if (_globalDataTable.Rows.Count != 0)
            {
                int intCurrentRow = dataGridView1.CurrentRow.Index;
                int intNextRow = intCurrentRow + 1;
                if (((intNextRow >= 0) & (intNextRow < dataGridView1.Rows.Count)))
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[intNextRow].Cells[0];
                    dataGridView1.Rows[intNextRow].Selected = true;
                    dataGridView1_SelectionChanged(null, null);
                    dataGridView1.Refresh();
                }
            }
            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
            axMap1.Focus();
        }

        /// <summary>
        /// Deletes the selected row when it has coordinates. The grid is unbound during the delete,
        /// and rebinding raises selection and value events, so the three handlers are detached for
        /// the whole operation.
        /// </summary>
        private void btnDeletePoint_Click(System.Object sender, System.EventArgs e)
        {
            makeFSRStopped();
            dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
            dataGridView1.CellContentClick -= dataGridView1_CellContentClick;
            dataGridView1.CellValueChanged -= this.dataGridView1_CellValueChanged;
            btnDeletePoint_Selected();
            int intCurrentIndex = setXYCurrent();
            if (intCurrentIndex > -1)
            {
                dataGridView1.DataSource = null;
                dataGridView1.Refresh();
                // Delete followed by AcceptChanges removes the row from the table outright instead
                // of leaving it marked as deleted.
                _globalDataTable.Rows[intCurrentIndex].Delete();
                _globalDataTable.AcceptChanges();
                setXYCurrent();
                // After rebinding, updateDataGridView restyles the columns and reattaches
                // CellValueChanged. drawCircles then redraws without the deleted point.
                dataGridView1.DataSource = _globalDataTable;
                updateDataGridView();
                drawCircles(dataGridView1.CurrentCellAddress.Y);
                dataGridView1.Refresh();
            }
            drawStatusTrackPlot();
            axMap1.Focus();
            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
            dataGridView1.CellContentClick += dataGridView1_CellContentClick;
            // Detaching once more before attaching matters. updateDataGridView has already
            // reattached the handler, and a plain += here would subscribe it twice.
            dataGridView1.CellValueChanged -= this.dataGridView1_CellValueChanged;
            dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;
        }

        /// <summary>
        /// Saves the current slider value as the context zoom level, both in _intSavedSlideBarValue
        /// and in UserInformation.SaveZoomExtent. Zero is saved as it is. setXYCurrent refreshes
        /// the current coordinates as a side effect. Clearing _blnScrollLayer makes ZoomFocus use
        /// the saved-extent block until the slider is moved again.
        /// </summary>
        private void btnSvContextExtent_Click(System.Object sender, System.EventArgs e)
        {
            int intCurrentIndex = setXYCurrent();
            if ((_intSlideBarValue !=0))
            {
                _intSavedSlideBarValue = _intSlideBarValue;
                UserInformation.SaveZoomExtent = _intSavedSlideBarValue;
            }
            else
            {
                _intSavedSlideBarValue = _intSlideBarValue;
                UserInformation.SaveZoomExtent = _intSavedSlideBarValue;
            }
            _blnSvContextExtent = true;
            btnSvContextExtent.BackColor = Color.Tan;
            _blnScrollLayer = false;
            axMap1.Focus();
        }

        /// <summary>
        /// Rescales the map around the selected row as the slider changes and marks the slider as
        /// the active zoom source. With an empty table the slider is set to 1. Once it is already 1
        /// this raises no further ValueChanged, so it does not loop.
        /// </summary>
        private void BtnSlideBar_ValueChanged(System.Object sender, System.EventArgs e)
        {
            makeFSRStopped();
            _intSlideBarValue = BtnSlideBar.Value;
            if ((_globalDataTable.Rows.Count > 0))
            {
                double dblX = (double)_globalDataTable.Rows[dataGridView1.CurrentRow.Index]["X1"];
                double dblY = (double)_globalDataTable.Rows[dataGridView1.CurrentRow.Index]["Y1"];
                mapUtils.setScaleAccordingToTrackBar(ref axMap1, dblX, dblY, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _intSteps, _intSlideBarValue, ref txtCurrentScale2);
                drawStatusTrackPlot();
                _blnScrollLayer = true;
            }
            else
            {
                BtnSlideBar.Value = 1;
            }
        }

        /// <summary>
        /// Runs while the slider is dragged. Position 0 is treated as 1 for the zoom, although the
        /// slider itself stays at 0. Positions 1 to 500 zoom as they are, and any other value does
        /// nothing. When validateDataTable2Cols fails, the user is told to load points and the
        /// slider is set to 0.
        /// </summary>
        private void BtnSlideBar_Scroll(System.Object sender, System.EventArgs e)
        {
            _intSlideBarValue = BtnSlideBar.Value;
            validate vd = new validate();
            bool blnValidate = vd.validateDataTable2Cols(ref _globalDataTable);
            if (blnValidate)
            {
                int intCurrentIndex = setXYCurrent();
                if (!(intCurrentIndex == -1))
                {
                    if (_intSlideBarValue == 0)
                    {
                        int intCurrentIndex2 = setXYCurrent();
                        if (!(intCurrentIndex2 == -1))
                        {
                            _intSlideBarValue = 1;
                            SingleImageZoomToPointUsingTrackBar();
                        }
                    }
                    else if ((_intSlideBarValue >= 1) && (_intSlideBarValue <= 500))
                    {
                        _blnScrollLayer = true;
                        SingleImageZoomToPointUsingTrackBar();
                    }
                }
            }
            else
            {
                MessageBox.Show("Please Load Points");
                BtnSlideBar.Value = 0;
            }
        }

        /// <summary>
        /// Zooms the single image to the current point at the live slider value. It is skipped when
        /// there is no current point or the row's type is "OB".
        /// </summary>
        private void SingleImageZoomToPointUsingTrackBar()
        {
            if (!double.IsNaN(_dblXcurrent) & !double.IsNaN(_dblYcurrent))
            {
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    _zoomingZoomFeature.SingleImageZoomToPointUsingTrackBar(_dblXcurrent, _dblYcurrent, ref axMap1, _intSlideBarValue, _intMinPixels);
                }
            }
        }
        /// <summary>
        /// Jumps to slider position 1. Setting BtnSlideBar.Value raises ValueChanged if the value
        /// changes, so the map may be rescaled by that handler before the single-image zoom runs.
        /// </summary>
        private void BtnZFMaxImage_Click(System.Object sender, System.EventArgs e)
        {
            int intCurrentIndex = setXYCurrent();
            if (!(intCurrentIndex == -1))
            {
                _intSlideBarValue = 1;
                BtnSlideBar.Value = _intSlideBarValue;
                SingleImageZoomToPointUsingTrackBar();
            }
        }

        /// <summary>
        /// Exports only when there are rows and an image is loaded. A null file name means the save
        /// dialog was cancelled. The form gives up TopMost while the dialog is open and gets it
        /// back in every case.
        /// </summary>
        private void btnExportCSV_Click(System.Object sender, System.EventArgs e)
        {
            makeFSRnotTopMost();
            if ((_globalDataTable.Rows.Count > 0))
            {
                if ((_blnIMGFileLoaded))
                {
                    clsFileHandler fileHandler = new clsFileHandler();
                    string fileName = fileHandler.savePointsDialog();
                    if (!(fileName is null))
                    {
                        clsExportCSV exportCSV = new clsExportCSV();
                        exportCSV.savePointsCheckPoint(fileName, _globalDataTable, dataGridView1);
                    }
                }
            }
            makeFSRTopMost();
            axMap1.Focus();
        }

        /// <summary>
        /// Resets the map cursor and unchecks every tool. Through the unSelected helpers this also
        /// clears _blnIdentifier, _blnSelectPoint and _blnDeletePoint, so no tool stays active.
        /// </summary>
        private void changeToModeClear()
        {
            axMap1.CursorMode = tkCursorMode.cmNone;
            axMap1.MapCursor = tkCursor.crsrArrow;
            btnIdentifier_unSelected();
            btnZoomIn_unSelected();
            btnZoomOut_unSelected();
            btnPan_unSelected();
            btnFullExtent_unSelected();
            btnSelectPoint_unSelected();
            btnDeletePoint_unSelected();
        }

        private void btnZoomIn_Selected()
        {
            btnZoomIn.Checked = true;
        }
        private void btnZoomIn_unSelected()
        {
            btnZoomIn.Checked = false;
        }

        private void btnZoomOut_Selected()
        {
            btnZoomOut.Checked = true;
        }
        private void btnZoomOut_unSelected()
        {
            btnZoomOut.Checked = false;
        }

        private void btnPan_Selected()
        {
            btnPan.Checked = true;
        }
        private void btnPan_unSelected()
        {
            btnPan.Checked = false;
        }


        private void btnFullExtent_Selected()
        {
        }

        private void btnFullExtent_unSelected()
        {
            btnFullExtent.Checked = false;
        }

        /// <summary>
        /// The flag set here is what makes axMap1_MouseUpEvent show the image details on a left
        /// click.
        /// </summary>
        private void btnIdentifier_Selected()
        {
            _blnIdentifier = true;
            btnIdentifier.Checked = true;
        }
        private void btnIdentifier_unSelected()
        {
            _blnIdentifier = false;
            btnIdentifier.Checked = false;
        }

        private void btnDeletePoint_Selected()
        {
            _blnDeletePoint = true;
        }
        private void btnDeletePoint_unSelected()
        {
            _blnDeletePoint = false;
        }

        /// <summary>
        /// Full reset of the map and data. It closes the loaded image, removes layers and drawings,
        /// stops forwarding mouse events, empties the table and resets the slider, zoom flags and
        /// drawing handle. It returns true in every case.
        /// </summary>
        private bool clearCupboard()
        {
            changeToModeClear();
            bool closed = false;
            if (_blnIMGFileLoaded & _IMG != null)
                closed = _IMG.Close();
            axMap1.RemoveAllLayers();
            axMap1.ClearDrawings();
            axMap1.Refresh();
            _blnIMGFileLoaded = false;
            axMap1.SendMouseDown = false;
            axMap1.SendMouseMove = false;
            axMap1.SendMouseUp = false;
            toolStripStatusLabel1.Text = "";
            _blnIdentifier = false;
            axMap1.RemoveAllLayers();
            axMap1.ClearDrawings();
            axMap1.Refresh();
            clearData();
            _intCurrDrawing = -1;
            _blnIMGFileLoaded = false;
            toolStripStatusLabel1.Text = "";
            // The table was emptied by clearData just above. If this changes the value,
            // BtnSlideBar_ValueChanged sees zero rows and sets the slider to 1.
            BtnSlideBar.Value = 0;
            _blnScrollLayer = false;
            _blnIdentifier = false;
            _blnSvContextExtent = false;
            dataGridView1.DataSource = null;
            btnSvContextExtent.BackColor = SystemColors.Control;
            return true;
        }
        /// <summary>
        /// Removes the marker drawing and empties the rows while keeping the schema. Resetting
        /// _intCounterPoints makes the next added point's ID suffix start again at _1.
        /// </summary>
        private void clearData()
        {
            if (_intCurrDrawing > -1)
                axMap1.ClearDrawing(_intCurrDrawing);
            if (_globalDataTable != null)
            {
                _globalDataTable.Clear();
                _intCounterPoints = 0;
            }
            textBoxComment.Text = "";
            dataGridView1.Refresh();
        }

        /// <summary>
        /// Shows the projected map coordinates followed by the pixel position in brackets in the
        /// status bar as the mouse moves.
        /// </summary>
        private void axMap1_MouseMoveEvent(System.Object sender, AxMapWinGIS._DMapEvents_MouseMoveEvent e)
        {
            double x, y;
            double projX = _dblNODATA;
            double projY = _dblNODATA;
            x = e.x;
            y = e.y;
            axMap1.PixelToProj(x, y, ref projX, ref projY);
            toolStripStatusLabel1.Text = projX.ToString() + "," + projY.ToString() + " (" + x.ToString() + "," + y.ToString() + ")";
        }
        /// <summary>
        /// Handles the left button (1) and the right button (2). In select-point mode, a left click
        /// outside the image extents is ignored. Otherwise it opens the add-or-modify prompt.
        /// Identifier mode returns early, which skips the status plot and scale sync at the end.
        /// </summary>
        private void axMap1_MouseUpEvent(System.Object sender, AxMapWinGIS._DMapEvents_MouseUpEvent e)
        {
            if ((e.button == 1))
            {
                if (_blnSelectPoint == true)
                {
                    double x, y;
                    double projX = _dblNODATA;
                    double projY = _dblNODATA;
                    x = e.x;
                    y = e.y;
                    axMap1.PixelToProj(x, y, ref projX, ref projY);
                    bool blnExtentsCheck = ImageExtentsCheck(projX, projY);
                    if (blnExtentsCheck)
                    {
                        updateDataTable(projX, projY);
                        updateDataGridView();
                        dataGridView1.Refresh();
                    }
                }
                if (_blnIdentifier == true)
                {
                    string strFile = _IMG.Filename;
                    string strCheckpoint = "";
                    using (Form ownerForm = new Form { TopMost = true })
                        System.Windows.Forms.MessageBox.Show(ownerForm, "Image name:" + "\t" + Path.GetFileName(strFile) + "\n" + "Path:" + "\t\t" + Path.GetDirectoryName(strFile) + strCheckpoint, "Image Identifier", MessageBoxButtons.OK);
                    return;
                }
            }
            else if ((e.button == 2))
            {
                // A right click puts back the default map cursor but does not leave the active
                // mode.
                axMap1.MapCursor = tkCursor.crsrMapDefault;
            }
            // After each click, the map's scale ratio is written to txtCurrentScale2. The slider
            // is then matched to it, with ValueChanged detached to avoid another rescale.
            drawStatusTrackPlot();
            mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
            BtnSlideBar.ValueChanged -= BtnSlideBar_ValueChanged;
            mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
            BtnSlideBar.ValueChanged += BtnSlideBar_ValueChanged;
        }

        /// <summary>
        /// Inclusive bounds test against _IMGFileExtents. With x from 1000 to 2000 and y from 500
        /// to 900, the point (2000, 700) passes and (2000.01, 700) fails.
        /// </summary>
        public bool ImageExtentsCheck(double projX, double projY)
        {
            MapWinGIS.Extents IMGExtents = new MapWinGIS.Extents();
            IMGExtents = _IMGFileExtents;
            if (IMGExtents.xMin <= projX && projX <= IMGExtents.xMax)
            {
                if (IMGExtents.yMin <= projY && projY <= IMGExtents.yMax)
                {
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Passes the names of the coordinate columns so the shapefile writer reads X1 and Y1 from
        /// the table.
        /// </summary>
        private void btnExportPointShapefile_Click(System.Object sender, System.EventArgs e)
        {
            makeFSRnotTopMost();
            if ((_globalDataTable.Rows.Count > 0))
            {
                string strX = "X1";
                string strY = "Y1";

                Points2SHP(strX, strY);
            }
            makeFSRTopMost();
            axMap1.Focus();
        }
        /// <summary>
        /// Saves a bitmap of the whole visible map as StatusTrackPlot.bmp in the application temp
        /// path. If that folder is missing, a subfolder with its last path segment is created under
        /// AA_Workspace in the user app-data path. The map is left zoomed to its maximum visible
        /// extents, and those bounds stay in the _dblXMin to _dblZMax fields.
        /// </summary>
        private void extentsMapScreenShot()
        {
            bool blnScreenShot = false;
            _strApplicationTempPath = _strApplicationPath;
            MapWinGIS.Image axMapScreenShot;
            if (!Directory.Exists(_strApplicationTempPath))
            {

                DirectoryInfo newFolder = new DirectoryInfo(Application.UserAppDataPath + @"\AA_Workspace" + @"\");
                newFolder.CreateSubdirectory(Path.GetFileName(_strApplicationTempPath));
            }
            else if (Directory.Exists(_strApplicationTempPath))
            {
            }
            axMap1.ZoomToMaxVisibleExtents();
            _axMapExtents = (MapWinGIS.Extents)axMap1.Extents;
            _axMapExtents.GetBounds(out _dblXMin, out _dblYMin, out _dblZMin, out _dblXMax, out _dblYMax, out _dblZMax);
            _axMapScreenShot = _strApplicationTempPath + @"\StatusTrackPlot.bmp";
            axMapScreenShot = axMap1.SnapShot(axMap1.Extents);
            blnScreenShot = axMapScreenShot.Save(_axMapScreenShot);
        }

        /// <summary>
        /// Writes the table to a shapefile only when an image is loaded and the table has rows. A
        /// null path means the save dialog was cancelled.
        /// </summary>
        private void Points2SHP(string strX, string strY)
        {
            if ((_blnIMGFileLoaded))
            {
                if ((_globalDataTable != null))
                {
                    if ((_globalDataTable.Rows.Count > 0))
                    {
                        clsFileHandler fileHandler = new clsFileHandler();
                        string strFile = fileHandler.saveConvertedShapefileDialog();
                        if (!(strFile is null))
                        {
                            clsPoints2SHP pt2shp = new clsPoints2SHP();
                            pt2shp.ptsToSHPConversion(strFile, _globalDataTable, strX, strY);
                        }
                    }
                }
            }
        }
        private void btnSelectPoint_Click(System.Object sender, System.EventArgs e)
        {
            toggleToModeSelectPoint();
        }
        /// <summary>
        /// Toggles point-picking mode. The flag flips before checkLayers runs, so if there are no
        /// layers the flag still changes while the cursor and button stay as they were.
        /// </summary>
        public void toggleToModeSelectPoint()
        {
            _blnSelectPoint = !_blnSelectPoint;
            AAMapUtilities aAMapUtilities = new AAMapUtilities();
            if (aAMapUtilities.checkLayers(ref axMap1))
            {
                if (_blnSelectPoint == true)
                {
                    // changeToModeClear sets _blnSelectPoint to false, so btnSelectPoint_Selected
                    // below has to run after it to turn the mode back on.
                    changeToModeClear();
                    axMap1.CursorMode = tkCursorMode.cmNone;
                    axMap1.MapCursor = tkCursor.crsrCross;
                    btnSelectPoint_Selected();
                }
                else
                {
                    axMap1.MapCursor = tkCursor.crsrMapDefault;
                    changeToModeClear();
                }
            }
        }
        private void btnSelectPoint_Selected()
        {
            btnSelectPoint.Checked = true;
            _blnSelectPoint = true;
        }
        private void btnSelectPoint_unSelected()
        {
            btnSelectPoint.Checked = false;
            _blnSelectPoint = false;
        }

        /// <summary>
        /// Asks whether a map click adds a new point (Yes) or moves the selected one (No). Only the
        /// message shows rounded coordinates. For example, 1234.5678 is shown as 1234.57 but stored
        /// in full. Every branch, Cancel included, ends with the current point refreshed, a zoom
        /// and a redraw, and the method returns true.
        /// </summary>
        private bool updateDataTable(double projX, double projY)
        {
            int intCurrentRow;
            int intCounterPoints = 1;
            double tPrjX = projX;
            double tPrjY = projY;
            tPrjX = Math.Round(tPrjX, 2);
            tPrjY = Math.Round(tPrjY, 2);
            frmExclusiveReasonsPlanner frmAddNote = new frmExclusiveReasonsPlanner();
            DialogResult diaResult;
            using (Form ownerForm = new Form { TopMost = true })
                diaResult = System.Windows.Forms.MessageBox.Show(ownerForm, "The point selected is" + "\n\n" + "\t" + "(X, Y) : " + "(" + tPrjX.ToString() + ", " + tPrjY.ToString() + ")" + "\n\n" + "Would you like to " + "\n\t" + "1. Add this as a new point" + "    - Yes" + "\n\n\t" + "2. Modify the existing point" + "  - No", "Survey Point Selection", MessageBoxButtons.YesNoCancel);
            if (diaResult == System.Windows.Forms.DialogResult.Yes)
            {
                //Add this as a new point
                _blnDataGridRow = true;
                System.Data.DataRow row = null;
                row = _globalDataTable.NewRow();
                row["USE"] = true;
                // _strID is fetched once through getIDValue and reused. With _strID "S" and a
                // counter of 4, the new ID is "S_5". clearData resets the counter, but deleting a
                // point does not, so IDs are not reused after a delete.
                if (_strID == "")
                {
                    _strID = getIDValue();
                    row["ID"] = _strID + "_" + (_intCounterPoints + 1).ToString();
                }
                else
                    row["ID"] = _strID + "_" + (_intCounterPoints + 1).ToString();
                row["X1"] = projX;
                row["Y1"] = projY;
                makeFSRnotTopMost();
                // The modal planner form sets the shared point type, which is read back into
                // Reason once the form closes.
                frmAddNote.ShowDialog();
                makeFSRTopMost();
                row["Reason"] = staticAccuracyAnalystProperties._strPlannerPointType;
                _globalDataTable.Rows.Add(row);
                dataGridView1.Refresh();
                // Selecting the row at Rows.Count - 1 assumes the grid lists rows in table order,
                // which holds because updateDataGridView makes every column NotSortable.
                dataGridView1.Rows[_globalDataTable.Rows.Count - 1].Selected = true;
                dataGridView1.CurrentCell = dataGridView1.Rows[_globalDataTable.Rows.Count - 1].Cells[0];
                _intCounterPoints = _intCounterPoints + 1;
            }
            else if (diaResult == System.Windows.Forms.DialogResult.No)
            {
                //Modify the existing point
                intCurrentRow = dataGridView1.CurrentCellAddress.Y;
                // Modify applies only when a row is selected and already has both coordinates. It
                // replaces X1 and Y1 and leaves ID and Reason unchanged.
                if (intCurrentRow > -1 && (!(_globalDataTable.Rows[intCurrentRow]["X1"] == System.DBNull.Value)) && (!(_globalDataTable.Rows[intCurrentRow]["Y1"] == System.DBNull.Value)))
                {
                    _globalDataTable.Rows[intCurrentRow]["X1"] = projX;
                    _globalDataTable.Rows[intCurrentRow]["Y1"] = projY;
                    dataGridView1.Refresh();
                    dataGridView1.Rows[intCurrentRow].Selected = true;
                    dataGridView1.CurrentCell = dataGridView1.Rows[intCurrentRow].Cells[0];
                }
            }
            else if (diaResult == System.Windows.Forms.DialogResult.Cancel)
            {
                //Do Nothing
            }
            frmAddNote.Dispose();
            clearImage();
            setXYCurrent();
            ZoomFocus();
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            _blnDataGridRow = false;
            return true;
        }
        /// <summary>
        /// Rebuilds all point markers in a new spatially referenced drawing and keeps its handle in
        /// _intCurrDrawing, after clearing the previous one. Each usable point gets a filled circle
        /// of radius r and a ring of 2r, and the highlighted row gets another ring of 3r. With
        /// spIDPointSize 4 these are 4, 8 and 12. Planning points are drawn afterwards as small
        /// yellow dots.
        /// </summary>
        public void drawCircles(int intHighlight)
        {
            utils updUtils = new utils();
            double x, y;
            string strID;
            uint ColorRed = updUtils.RGB(255, 0, 0);
            uint ColorGreen = updUtils.RGB(0, 255, 0);
            uint ColorBlue = updUtils.RGB(0, 0, 255);
            uint ColorYellow = updUtils.RGB(255, 255, 0);

            uint Color;
            uint ColorText;

            int radius;
            int radiusGap;
            int radiusOuterSelected;
            Color = clsStaticOptionsForShapes.spIDPointColor;
            ColorText = clsStaticOptionsForShapes.spLabelColor;
            radius = clsStaticOptionsForShapes.spIDPointSize;
            radiusGap = 2 * radius;
            radiusOuterSelected = 3 * radius;
            if (_intCurrDrawing > -1)
                axMap1.ClearDrawing(_intCurrDrawing);
            _intCurrDrawing = axMap1.NewDrawing(tkDrawReferenceList.dlSpatiallyReferencedList);
            for (int i = 0; i <= _globalDataTable.Rows.Count - 1; i++)
            {
                // A row is drawn only if its type is not "OB", USE is true, and both coordinates
                // are present.
                if (Convert.ToString(_globalDataTable.Rows[i]["Reason"]) != "OB")
                    if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                {
                    if (!(_globalDataTable.Rows[i]["X1"] == System.DBNull.Value) && !(_globalDataTable.Rows[i]["Y1"] == System.DBNull.Value))
                    {
                        x = Convert.ToDouble(_globalDataTable.Rows[i]["X1"]);
                        y = Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]);
                        strID = Convert.ToString(_globalDataTable.Rows[i]["ID"]);
                        axMap1.DrawCircle(x, y, radius, Color, true);
                        axMap1.DrawCircle(x, y, radiusGap, Color, false);
                        if (i == intHighlight)
                            axMap1.DrawCircle(x, y, radiusOuterSelected, Color, false);
                        // Rows with an empty ID are labelled with their 1-based position, so the
                        // third row shows "3".
                        if (strID != "")
                        {
                            if (clsStaticOptionsForShapes.spLabelVisible)
                            {
                                // The label font and size come from the shared shape options and
                                // are set on the drawing before each label is added.
                                axMap1.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif", clsStaticOptionsForShapes.spLabelSize);
                                axMap1.AddDrawingLabel(_intCurrDrawing, strID, ColorText, x, y, tkHJustification.hjRight);
                            }
                        }
                        else
                        {
                            if (clsStaticOptionsForShapes.spLabelVisible)
                            {
                                axMap1.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif", clsStaticOptionsForShapes.spLabelSize);
                                axMap1.AddDrawingLabel(_intCurrDrawing, Convert.ToString(i + 1), ColorText, x, y, tkHJustification.hjRight);
                            }
                        }
                    }
                }
            }

            // Planning points ignore USE and type. Each entry is read as X at index 0 and Y at
            // index 1 and drawn with a fixed radius of 2.
            if (_listPlanningPoints.Count > 0)
            {
                for (int i = 0, loopTo = _listPlanningPoints.Count - 1; i <= loopTo; i++)
                {
                    axMap1.DrawCircle(_listPlanningPoints[i][0], _listPlanningPoints[i][1], 2, ColorYellow, true);
                }
            }
        }
    }
}
