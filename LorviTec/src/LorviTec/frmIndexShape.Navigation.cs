/*
 * Moves the map to the location of the current row of the point table shown in dataGridView1. That
 * row's X1/Y1 values are copied into _Xcurrent/_Ycurrent by setXYCurrent, and the viewZoomTile,
 * viewSpecificTile and zoomToPointTrackBar wrappers pass them to _zooming. Most handlers follow
 * one order: validate the table, call setXYCurrent, run one or more of those wrappers, then update
 * the flags and button colours. The flags _BlnZoomImage, _BlnScrollLayer and _blnSvContextExtent
 * record the zoom mode the user last chose, and ZoomFocus reads them to reapply that mode whenever
 * another row becomes current. A second image layer, held in _intImgNeighbourLayer and
 * _blnImgNeighbourLayer, shows the tile of the shape under a clicked point; loadNeighbour and
 * LoadNeighbourPart2 add it, and RemoveNeighbourLayer or LoadNeighbourRemoveLayer drop it. The
 * rest colours grid rows by X1/Y1 to X2/Y2 distance, manages companion forms and implements the
 * ICallback progress and error hooks.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Drawing;
using System.IO;
using LorviTec;
using MapWinGIS;
using LorviTec.Forms;

using AxMapWinGIS;
using System.Data.SqlTypes;
using nameSpaceZoom;
using nameSpacePlot;
using namespaceToolboxTester;
using System.IO.Compression;

namespace LorviTec
{
    public partial class frmIndexShape: Form, ICallback
   {
        /// <summary>
        /// Switches to browse mode: drops any neighbour image layer, clears the current mode and
        /// runs the browse selection.
        /// </summary>
        private void BtnBrowseImage_Click(object sender, EventArgs e)
        {
            // RemoveNeighbourLayer already resets both neighbour fields when the handle is above
            // -1, so the block below only acts when the flag is still true with a handle of -1.
            RemoveNeighbourLayer();
            if (_blnImgNeighbourLayer)
            {
                m_axmap.RemoveLayer(_intImgNeighbourLayer);
                m_axmap.Refresh();
                _blnImgNeighbourLayer = false;
            }
            changeToModeClear();
            btnBrowseImage_Selected();
            // With _blnDataGridRow false, loadNeighbour keeps the image metrics already stored
            // instead of reloading them from _zooming.
            _blnDataGridRow = false;
        }

        /// <summary>
        /// Clears every non-kept layer, then returns the form to the cleared mode.
        /// </summary>
        private void btnClearImage_Click(object sender, EventArgs e)
        {
            clearImage();
            changeToModeClear();
        }

        /// <summary>
        /// Clears the image from the map.
        /// </summary>
        private void clearImage()
        {
            // un-select any already selected shpaes in the layers
            clsSelectionMultiple.ClearSelectedShapes();

            // The layer count is read once. Each pass keeps layers keyed BASELAYER, ANCILLARY or
            // BOUNDARYLAYER, compared after ToUpper so case does not matter, and removes every
            // other layer whose get_GetObject is not null. The inner pass is repeated once for
            // each layer counted at the start.
            int intNumLayers = m_axmap.NumLayers;
            for (int i = 0; i < intNumLayers; i++)
            {
                for (int j = 0; j < intNumLayers; j++)
                {
                    if (m_axmap.get_GetObject(j) != null)
                    {
                        string curLayer = m_axmap.get_LayerKey(j);
                        if (curLayer.ToUpper() != "BASELAYER" && curLayer.ToUpper() != "ANCILLARY" && curLayer.ToUpper() != "BOUNDARYLAYER")
                        {
                            m_axmap.RemoveLayer(j);
                        }
                    }
                }
            }
            // The neighbour layer is dropped too, and the zoom button loses its active colour
            // because no zoomed tile remains.
            RemoveNeighbourLayer();
            BtnZoomImage.BackColor = SystemColors.Control;
            m_axmap.Redraw();
        }

        /// <summary>
        /// Zoom-to-image handler. It sets _BlnZoomImage so that ZoomFocus re-runs viewZoomTile each
        /// time another row is chosen.
        /// </summary>
        private void BtnZoomImage_Click(object sender, EventArgs e)
        {
            _BlnZoomImage = true;
            int intShapeIndex;

            // ensure data is loaded or not!
            validate dataTableValidation = new validate();
            // Everything that moves the map is gated on validateDataTable2Cols. When the table is
            // invalid, only the scale text and the slider are refreshed.
            bool blnisValid = dataTableValidation.validateDataTable2Cols(ref _globalDataTable);
            if (blnisValid)
            {
                // setXYCurrent returns -1 when no cell is current or when X1 or Y1 is DBNull.
                // Otherwise it stores the point that viewZoomTile reads.
                intShapeIndex = setXYCurrent();

                if (intShapeIndex != -1)
                {
                    // clearImage runs first so that the freshly loaded tile is the only layer
                    // besides the kept base layers.
                    clearImage();
                    viewZoomTile();
                    BtnZoomImage.BackColor = Color.Tan;
                    _blnImageLoaded = true;
                    // After these resets, _BlnZoomImage is the only one of the three ZoomFocus
                    // mode flags left set.
                    _blnSvContextExtent = false;
                    _BlnScrollLayer = false;
                }
            }
            // Copies the map's current scale into txtCurrentScale, which the slider position is
            // then derived from.
            mapUtils.getCurrentScaleRatio(ref m_axmap, ref txtCurrentScale);
            // The ValueChanged handler is detached while the slider is moved to match the scale.
            // Otherwise the move would run BtnSlideBar_ValueChanged and rescale the map a second
            // time.
            m_zoomfactorbar.ValueChanged -= new System.EventHandler(this.BtnSlideBar_ValueChanged);
            mapUtils.setSliderBarFromScale(ref m_zoomfactorbar, _dblScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale.Text));
            m_zoomfactorbar.ValueChanged += new System.EventHandler(this.BtnSlideBar_ValueChanged);
            changeToModeSelectPoint();
        }

        /// <summary>
        /// Zoom-to-point handler. It zooms to the current row's point at the slider's level and
        /// leaves zoom-to-image mode.
        /// </summary>
        private void BtnZoomPoint_Click(object sender, EventArgs e)
        {
            int intShapeIndex;

            // ensure data is loaded or not!
            validate dataTableValidation = new validate();
            bool blnisValid = dataTableValidation.validateDataTable2Cols(ref _globalDataTable);
            if (blnisValid)
            {
                intShapeIndex = setXYCurrent();
                if (intShapeIndex != -1)
                {
                    // A nonzero slider keeps its level. At 0, viewZoomTile loads the full tile
                    // first, so that getImageValues has fresh metrics before the slider-based zoom
                    // runs.
                    if (_SlideBarValue != 0)
                    {
                        _SlideBarValue = m_zoomfactorbar.Value;
                        zoomToPointTrackBar();
                    }
                    else
                    {
                        viewZoomTile();
                        zoomToPointTrackBar();
                    }
                    BtnZoomImage.BackColor = SystemColors.Control;
                    _blnImageLoaded = true;
                    _blnBrowseImage = false;
                    _BlnScrollLayer = false;
                    // Clearing _BlnZoomImage stops ZoomFocus from re-zooming to the whole tile on
                    // later row changes.
                    _BlnZoomImage = false;
                }
            }
            else if (!_blnGRPLoaded)
            {
                MessageBox.Show("Please load Reference Survey Locations First");
            }
            else
            {
                MessageBox.Show("Reference Survey Locations is not complete");
            }
            // Select-point mode is entered on every path, including after a failed validation.
            changeToModeSelectPoint();
        }

        /// <summary>
        /// Runs on every slider value change. It rescales the map around the current grid row's
        /// X1/Y1, starting from the scale in txtCurrentScale, and sets _BlnScrollLayer so that
        /// ZoomFocus reapplies the slider scale when another row is chosen.
        /// </summary>
        private void BtnSlideBar_ValueChanged(object sender, EventArgs e)
        {
            _SlideBarValue = m_zoomfactorbar.Value;
            if (_globalDataTable.Rows.Count > 0)
            {
                // The grid's current row index is used directly as a row index into
                // _globalDataTable, so the two must be in the same order.
                double tmpX1 = (double)_globalDataTable.Rows[dataGridView1.CurrentRow.Index]["X1"];
                double tmpY1 = (double)_globalDataTable.Rows[dataGridView1.CurrentRow.Index]["Y1"];

                mapUtils.setScaleAccordingToTrackBar(ref m_axmap, tmpX1, tmpY1, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, _SlideBarValue, ref txtCurrentScale);
                _BlnScrollLayer = true;
            }
            else
            {
                // With an empty table the slider is put back to 1. Assigning Value raises
                // ValueChanged only when the value differs, so this re-entry stops after one more
                // pass.
                m_zoomfactorbar.Value = 1;
            }
        }

        /// <summary>
        /// MouseCaptureChanged, MouseUp and Scroll share this body, so one drag can run the zoom
        /// several times. A slider value of 0 loads the full tile and then applies the slider zoom.
        /// A value from 1 to 500 applies the slider zoom and sets the scroll flag. Any other value
        /// skips the zoom but still updates the flags.
        /// </summary>
        private void BtnSlideBar_MouseCaptureChanged(object sender, EventArgs e)
        {
            _SlideBarValue = m_zoomfactorbar.Value;

            // ensure data is loaded or not!
            validate dataTableValidation = new validate();
            bool blnisValid = dataTableValidation.validateDataTable2Cols(ref _globalDataTable);
            if (blnisValid)
            {
                int intShapeIndex = setXYCurrent();
                if (intShapeIndex != -1)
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
                    BtnZoomImage.BackColor = SystemColors.Control;
                    _blnImageLoaded = true;
                    _blnBrowseImage = false;
                    _BlnZoomImage = false;
                    if (!_blnSelectPoint)
                        changeToModeSelectPoint();
                }
            }
            else
            {
                // An invalid table puts the slider back to 0.
                m_zoomfactorbar.Value = 0;
            }
        }

        /// <summary>
        /// Same body as BtnSlideBar_MouseCaptureChanged, run when the mouse button is released over
        /// the slider.
        /// </summary>
        private void BtnSlideBar_MouseUp(object sender, MouseEventArgs e)
        {
            _SlideBarValue = m_zoomfactorbar.Value;

            // ensure data is loaded or not!
            validate dataTableValidation = new validate();
            bool blnisValid = dataTableValidation.validateDataTable2Cols(ref _globalDataTable);
            if (blnisValid)
            {
                int intShapeIndex = setXYCurrent();
                if (intShapeIndex != -1)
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
                    BtnZoomImage.BackColor = SystemColors.Control;
                    _blnImageLoaded = true;
                    _blnBrowseImage = false;
                    _BlnZoomImage = false;
                    if (!_blnSelectPoint)
                        changeToModeSelectPoint();
                }
            }
            else
            {
                m_zoomfactorbar.Value = 0;
            }
        }

        /// <summary>
        /// Same body as BtnSlideBar_MouseCaptureChanged, run for each scroll step of the slider.
        /// </summary>
        private void BtnSlideBar_Scroll(object sender, EventArgs e)
        {
            _SlideBarValue = m_zoomfactorbar.Value;

            // ensure data is loaded or not!
            validate dataTableValidation = new validate();
            bool blnisValid = dataTableValidation.validateDataTable2Cols(ref _globalDataTable);
            if (blnisValid)
            {
                int intShapeIndex = setXYCurrent();
                if (intShapeIndex != -1)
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
                    BtnZoomImage.BackColor = SystemColors.Control;
                    _blnImageLoaded = true;
                    _blnBrowseImage = false;
                    _BlnZoomImage = false;
                    if (!_blnSelectPoint)
                        changeToModeSelectPoint();
                }
            }
            else
            {
                m_zoomfactorbar.Value = 0;
            }
        }

        /*Added Aug 15 2016*/
        private void BtnZFMaxImage_Click(object sender, EventArgs e)
        {
            // Jumps to slider value 1. If the slider held another value, the assignment below
            // raises ValueChanged while its handler is attached, which rescales through mapUtils
            // before zoomToPointTrackBar runs with value 1.
            int intShapeIndex;
            // ensure data is loaded or not!
            validate dataTableValidation = new validate();
            bool blnisValid = dataTableValidation.validateDataTable2Cols(ref _globalDataTable);
            if (blnisValid)
            {
                intShapeIndex = setXYCurrent();
                if (intShapeIndex != -1)
                {
                    _SlideBarValue = 1;
                    m_zoomfactorbar.Value = _SlideBarValue;
                    zoomToPointTrackBar();
                }
            }
            changeToModeSelectPoint();
        }

        // MINIMUM Number of pixels along one edge of the viewimage.
        private void txtBoxMinPixelExtent_KeyDown(object sender, KeyEventArgs e)
        {
            // ensure data is loaded or not!
            validate dataTableValidation = new validate();
            bool blnisValid = dataTableValidation.validateDataTable2Cols(ref _globalDataTable);
            if (blnisValid)
            {
                if (e.KeyValue == (char)Keys.Enter)
                {
                }
            }
        }

        private void dataGridView1_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Moves the current row to index + 1. SelectionChanged is detached while CurrentCell and
        /// Selected are set, so the handler runs exactly once, through the direct call with null
        /// arguments; it must therefore accept a null sender and null args.
        /// </summary>
        private void btnUpNavigateDGV_Click(object sender, EventArgs e)
        {
            dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
            // validate if data present // 
            if (_globalDataTable.Rows.Count != 0)
            {
                int intCurrentRowIndex = dataGridView1.CurrentRow.Index;
                int intNewRowIndex = intCurrentRowIndex + 1;

                // On the last row the target is out of range and nothing moves. For example, with
                // 10 rows and the current index at 9, the target 10 fails the < 10 test.
                if (intNewRowIndex >= 0 && intNewRowIndex < dataGridView1.Rows.Count)
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[intNewRowIndex].Cells[0];
                    dataGridView1.Rows[intNewRowIndex].Selected = true;

                    dataGridView1_SelectionChanged(null, null);
                    dataGridView1.Refresh();
                    if (!_blnSelectPoint)
                        changeToModeSelectPoint();
                }
            }
            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
        }

        /// <summary>
        /// Moves the current row to index - 1, with the same detach, direct call and reattach
        /// sequence as btnUpNavigateDGV_Click.
        /// </summary>
        private void btnDownNavigateDGV_Click(object sender, EventArgs e)
        {
            dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
            // validate if data present // 
            if (_globalDataTable.Rows.Count != 0)
            {
                int intCurrentRowIndex = dataGridView1.CurrentRow.Index;
                int intNewRowIndex = intCurrentRowIndex - 1;

                // On row 0 the target is -1, which fails the >= 0 test, so nothing moves.
                if (intNewRowIndex >= 0 && intNewRowIndex < dataGridView1.Rows.Count)
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[intNewRowIndex].Cells[0];
                    dataGridView1.Rows[intNewRowIndex].Selected = true;

                    dataGridView1_SelectionChanged(null, null);

                    dataGridView1.Refresh();
                    if (!_blnSelectPoint)
                        changeToModeSelectPoint();
                }
            }
            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
        }

        /// <summary>
        /// Plots the vector and circles on the map - for row number selected by user
        /// </summary>
        private void plotCirclesCharts_RowNumber()
        {
            // The shape index that viewSpecificTile writes into intShape is not used afterwards.
            int intShape = -1;
            int intShapeIndex = setXYCurrent();
            if (intShapeIndex != -1)
            {
                // A tile is looked up by location only when the shapefile holds real shapes, not
                // null shapes.
                if (_SHPfile.ShapefileType != MapWinGIS.ShpfileType.SHP_NULLSHAPE)
                {
                    viewSpecificTile(out intShape);
                }
                // ZoomFocus runs after the tile is loaded so that whichever zoom mode is active is
                // applied to the new view.
                ZoomFocus();
                // validate if data source present.
                if (dataGridView1.DataSource != null)
                {
                    // plot circles.
                    drawCircles(intShapeIndex);
                    // plot chart
                    if (_blnChrtLoaded)
                    {
                        plotCharts(intShapeIndex);
                    }
                }
                // The neighbour layer is removed last, so a neighbour from the previous row does
                // not stay on top of the new tile.
                RemoveNeighbourLayer();
            }
        }

        /// <summary>
        /// Reads the grid's current cell row, which is -1 when no cell is current, and uses it as
        /// the table row index. For example, with the current cell on row 3 and X1=512.5, Y1=204.0
        /// in the table, _Xcurrent becomes 512.5, _Ycurrent becomes 204.0, and the method returns
        /// 3.
        /// </summary>
        private int setXYCurrent()
        {
            int intShapeIndex = dataGridView1.CurrentCellAddress.Y;

            if (intShapeIndex != -1)
            {
                if (_globalDataTable.Rows[intShapeIndex]["X1"] != System.DBNull.Value && _globalDataTable.Rows[intShapeIndex]["Y1"] != System.DBNull.Value)
                {
                    _Xcurrent = Convert.ToDouble(_globalDataTable.Rows[intShapeIndex]["X1"]);
                    _Ycurrent = Convert.ToDouble(_globalDataTable.Rows[intShapeIndex]["Y1"]);
                    return intShapeIndex;
                }
                else
                    return -1;
            }
            else
                return -1;
        }

        /// <summary>
        /// Sets the current point from an explicit row. It has no DBNull check, so callers must
        /// pass a row whose X1 and Y1 are filled; a row of -1 leaves the point unchanged.
        /// </summary>
        private void setXYCurrent(int intRowNumber)
        {
            if (intRowNumber != -1)
            {
                _Xcurrent = Convert.ToDouble(_globalDataTable.Rows[intRowNumber]["X1"]);
                _Ycurrent = Convert.ToDouble(_globalDataTable.Rows[intRowNumber]["Y1"]);
            }
        }

        /// <summary>
        /// Reapplies the active zoom mode after the current row changes. The three flag checks are
        /// independent and run in order: zoom-to-tile, then slider scale, then saved extent. A
        /// later step overrides the scale set by an earlier one.
        /// </summary>
        private void ZoomFocus()
        {
            _blnImageLoaded = true;
            _blnDataGridRow = true;
            _blnBrowseImage = false;

            if (_BlnZoomImage)
            {
                viewZoomTile();
                // The slider is re-synced to the tile's scale with its handler detached, so the
                // sync does not rescale the map again.
                m_zoomfactorbar.ValueChanged -= new System.EventHandler(this.BtnSlideBar_ValueChanged);
                mapUtils.setSliderBarFromScale(ref m_zoomfactorbar, _dblScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale.Text));
                m_zoomfactorbar.ValueChanged += new System.EventHandler(this.BtnSlideBar_ValueChanged);
            }

            if (_BlnScrollLayer)
            {
                mapUtils.setScaleAccordingToTrackBar(ref m_axmap, _Xcurrent, _Ycurrent, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, m_zoomfactorbar.Value, ref txtCurrentScale);
            }

            if (_blnSvContextExtent)
            {
                // The saved zoom level comes from UserInformation.SaveZoomExtent, which
                // btnSvContextExtent_Click stores. The slider is then re-synced to the resulting
                // scale, and the button colours show saved-extent mode.
                mapUtils.setScaleAccordingToSavedExtent(ref m_axmap, _Xcurrent, _Ycurrent, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, m_zoomfactorbar.Value, ref txtCurrentScale, UserInformation.SaveZoomExtent);
                m_zoomfactorbar.ValueChanged -= new System.EventHandler(this.BtnSlideBar_ValueChanged);
                mapUtils.setSliderBarFromScale(ref m_zoomfactorbar, _dblScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale.Text));
                m_zoomfactorbar.ValueChanged += new System.EventHandler(this.BtnSlideBar_ValueChanged);
                BtnZoomImage.BackColor = SystemColors.Control;
                btnSvContextExtent.BackColor = Color.Tan;
            }
        }

        /// <summary>
        /// Calls the viewSpecificTile method using the current x and y values and provides
        /// output in the form of img height,width,shape, x and y
        /// </summary>
        /// <param name="intShape">Shape index by reference</param>
        /// <returns></returns>
        private bool viewSpecificTile(out int intShape)
        {
            // Returns false when the row's Reason is "OB" or when _zooming fails. On failure all
            // six image metric fields are zeroed. On success getImageValues is not called, so the
            // metric fields are not refreshed here.
            bool blnViewSpecificTile = false;
            intShape = -1;
            if (Math.Abs(_Xcurrent) > -1 && Math.Abs(_Ycurrent) > -1)
            {
                // Rows whose Reason is "OB" are skipped. Convert.ToString turns DBNull into an
                // empty string, so a null Reason counts as not OB. A table without a Reason column
                // makes the indexer throw.
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    // call viewSpecificTile        
                    blnViewSpecificTile = _zooming.ViewSpecificTile(_strFieldID, _strImgType, _strImageFolders, _Xcurrent, _Ycurrent, _SHPfile, ref m_axmap, ref _intImgLayerHandle, ref _IMG, out intShape);

                    if (!blnViewSpecificTile)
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
            return blnViewSpecificTile;
        }

        /// <summary>
        /// Calls the viewZoomTile with the relevant parameters
        /// and gets the image details 
        /// </summary>
        /// <returns></returns>
        private bool viewZoomTile()
        {
            // Loads the zoom tile for the current point. When the call succeeds and _IMG is set,
            // the six image metrics are copied from _zooming; otherwise they are zeroed, and
            // loadNeighbour's range check then covers only the centre.
            bool blnViewZoomTile = false;
            if (Math.Abs(_Xcurrent) > -1 && Math.Abs(_Ycurrent) > -1)
            {
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    // call viewZoomTile        
                    int intShape = -1;
                    blnViewZoomTile = _zooming.ViewZoomTile(_strFieldID, _strImgType, _strImageFolders, _Xcurrent, _Ycurrent, _SHPfile, ref m_axmap, ref _intImgLayerHandle, ref _IMG, out intShape);

                    // The single & evaluates both operands, which is harmless here because both
                    // are plain booleans.
                    if (_IMG != null & blnViewZoomTile)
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
            return blnViewZoomTile;
        }

        /// <summary>
        /// Calls the zoomToPointSavedTrackBar with the relevant parameters 
        /// and gets the image details
        /// </summary>
        /// <returns></returns>
        private bool zoomToPointSavedTrackBar()
        {
            // Same as zoomToPointTrackBar except that it zooms with _SavedSlideBarValue instead of
            // the live slider value. _IMG is not passed to this call, so the null check reads
            // whichever image the last tile load left.
            bool blnZoomToPointSavedTrackBar = false;
            if (Math.Abs(_Xcurrent) > -1 && Math.Abs(_Ycurrent) > -1)
            {
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    // call zoomToPointSavedTrackBar        
                    blnZoomToPointSavedTrackBar = _zooming.ZoomToPointUsingTrackBar(_Xcurrent, _Ycurrent, ref m_axmap, _SavedSlideBarValue, _intMinPixels);
                    if (_IMG != null & blnZoomToPointSavedTrackBar)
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
            return blnZoomToPointSavedTrackBar;
        }

        /// <summary>
        /// Calls the zoomToPointUsingTrackBar with the relevant parameters 
        /// and gets the image details
        /// </summary>
        /// <returns></returns>
        private bool zoomToPointTrackBar()
        {
            // Zooms about the current point with the live _SlideBarValue and _intMinPixels, then
            // refreshes or zeroes the image metrics the same way viewZoomTile does.
            bool blnzoomToPointFromTrackBar = false;
            if (Math.Abs(_Xcurrent) > -1 && Math.Abs(_Ycurrent) > -1)
            {
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    // call zoomToPointTrackBar        
                    blnzoomToPointFromTrackBar = _zooming.ZoomToPointUsingTrackBar(_Xcurrent, _Ycurrent, ref m_axmap, _SlideBarValue, _intMinPixels);
                    if (_IMG != null & blnzoomToPointFromTrackBar)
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
            return blnzoomToPointFromTrackBar;
        }

        /// <summary>
        /// This event sets the mouse pointer on the pictureBox showing plot
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_VectorPlot_MouseMove(object sender, MouseEventArgs e)
        {
            pictureBox_vectorPlot.Cursor = Cursors.Cross;
        }

        /// <summary>
        /// Takes the X and Y pixel coordanates from the pictureBox containing the 
        /// vector plot and obtains the datagridview (Bld) row number for the corresponding 
        /// shapepoints.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_VectorPlot_MouseUp(object sender, MouseEventArgs e)
        {
            // The pixel position inside the plot is passed to _newPlot, which returns the matching
            // table row or a negative value when the click is not on an arrow base.
            int intXPixelValue = e.X;
            int intYPixelValue = e.Y;
            
            if (_blnChrtLoaded)
            {
                _intVectorPlotSelectedRowNumber = _newPlot.PtSelectUsingVectorPlotRowNumber(intXPixelValue, intYPixelValue);
                if (_intVectorPlotSelectedRowNumber < 0)
                {
                    MessageBox.Show("Please click on the base of Arrow");
                }
                else
                {
                    _blnVectorPlotSelectedRowNo = true;
                    _blnImageLoaded = true;
                    // Making the row current plots the circles and charts for it and moves the map
                    // to its point.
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
        /// This event plots the charts provided the charts are loaded - _blnChrtLoaded
        /// and the enter key is pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scalingFactor_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter replots the charts with the new scaling factor. If plotCharts throws
            // OverflowException, the factor is reset to 200 and the plot is retried once, and that
            // retry is not wrapped in a try block.
            if (_blnChrtLoaded)
            {
                // Replot charts_Scaling Factors Changed by the User
                if (e.KeyValue == (char)Keys.Enter)
                {
                    try
                    {
                        plotCharts(dataGridView1.CurrentCellAddress.Y);
                    }
                    catch (OverflowException)
                    {
                        MessageBox.Show("The Scaling Factor value " + ScalingFactor.Text + " entered is causing an Overflow Error.\n To avoid this, the default scaling factor of 200 is applied.");
                        ScalingFactor.Text = "200";
                        plotCharts(dataGridView1.CurrentCellAddress.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the datagridview for any data type error,
        /// if detected displays the error message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Shows the full exception text of any grid data error instead of the grid's default
            // error dialog.
            MessageBox.Show(e.Exception.ToString());
        }

        /// <summary>
        /// This sets the cell at current selected row in the dataGridView to display
        /// the plots ( circles and charts) and the image preview.
        /// </summary>
        /// <param name="intRow"></param>
        private void setCurretRowDataGrid(int intRow)
        {
            //monitors selection of row
            dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);

            // intRow must be a valid grid row index. The current cell is set first because
            // plotCirclesCharts_RowNumber reads that cell through setXYCurrent. The selection
            // handler is then run once directly while the event is detached.
            if (_globalDataTable.Rows.Count != 0)
            {
                dataGridView1.CurrentCell = dataGridView1.Rows[intRow].Cells[0];

                // plots circles and charts at the current cell in the datagridview 
                plotCirclesCharts_RowNumber();
                dataGridView1_SelectionChanged(null, null);

            }
            // ends monitoring of row
            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
        }

        /// <summary>
        /// Saves the slider level as the context extent: it is stored in _SavedSlideBarValue and
        /// UserInformation.SaveZoomExtent, and the map is scaled to it around the current point. At
        /// slider value 0 the full tile is loaded first. Setting _blnSvContextExtent makes
        /// ZoomFocus reapply this extent on every later row change.
        /// </summary>
        private void btnSvContextExtent_Click(object sender, EventArgs e)
        {
            int intShapeIndex;
            validate dataTableValidation = new validate();
            bool blnisValid = dataTableValidation.validateDataTable2Cols(ref _globalDataTable);
            if (blnisValid)
            {
                intShapeIndex = setXYCurrent();
                if (intShapeIndex != -1)
                {
                    if (_SlideBarValue != 0)
                    {
                        _SavedSlideBarValue = _SlideBarValue;
                        UserInformation.SaveZoomExtent = _SavedSlideBarValue;
                        mapUtils.setScaleAccordingToSavedExtent(ref m_axmap, _Xcurrent, _Ycurrent, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, m_zoomfactorbar.Value, ref txtCurrentScale, UserInformation.SaveZoomExtent);

                    }
                    else
                    {
                        _SavedSlideBarValue = _SlideBarValue;
                        UserInformation.SaveZoomExtent = _SavedSlideBarValue;
                        viewZoomTile();
                        mapUtils.setScaleAccordingToSavedExtent(ref m_axmap, _Xcurrent, _Ycurrent, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, m_zoomfactorbar.Value, ref txtCurrentScale, UserInformation.SaveZoomExtent);

                    }

                    _blnSvContextExtent = true;
                    BtnZoomImage.BackColor = SystemColors.Control;
                    btnSvContextExtent.BackColor = Color.Tan;
                    _blnImageLoaded = true;
                    _blnBrowseImage = false;
                    _BlnScrollLayer = false;
                    _BlnZoomImage = false;
                }
                else if (!_blnGRPLoaded)
                {
                    MessageBox.Show("Please load Reference Survey Locations First");
                }
                else
                {
                    MessageBox.Show("Reference Survey Locations is not complete");
                }
            }
            else
            {
                // The table failed validation.
                MessageBox.Show("Please Load Points");
            }
        }

        /// <summary>
        /// Highlight rows in dataGridView according to preset threshold 
        /// Highlight the current selected row according as well.
        /// </summary>
        /// <param name="dblThreshold">Highlight threshold value for distance from Reference to Individual Shape</param>
        /// <param name="intCurrentRowIndex">Index of the current selected row</param>
        private void highLightRowsDataGrid(double dblThreshold, int intCurrentRowIndex)
        {
            // Colours each grid row by the straight-line distance between (X1,Y1) and (X2,Y2). For
            // example, X1=0, Y1=0, X2=3, Y2=4 gives 5; that row is highlighted with a threshold of
            // 4 but not with a threshold of 5, because the test is strictly greater.
            double dblSqrPtsDist, dblDiffX, dblDiffY;

            // The loop runs over the grid's RowCount but indexes _globalDataTable, so the grid and
            // the table must have the same rows in the same order.
            for (int intDGVRow = 0; intDGVRow < dataGridView1.RowCount; intDGVRow++)
            {
                if (_globalDataTable.Rows[intDGVRow]["X2"] != System.DBNull.Value && _globalDataTable.Rows[intDGVRow]["X1"] != System.DBNull.Value && _globalDataTable.Rows[intDGVRow]["Y2"] != System.DBNull.Value && _globalDataTable.Rows[intDGVRow]["Y1"] != System.DBNull.Value)
                {

                    dblDiffX = Math.Abs((double)_globalDataTable.Rows[intDGVRow]["X2"] - (double)_globalDataTable.Rows[intDGVRow]["X1"]);
                    dblDiffY = Math.Abs((double)_globalDataTable.Rows[intDGVRow]["Y2"] - (double)_globalDataTable.Rows[intDGVRow]["Y1"]);
                    dblSqrPtsDist = (Math.Sqrt((dblDiffX * dblDiffX) + (dblDiffY * dblDiffY)));
                    if (dblSqrPtsDist > dblThreshold)
                    {
                        highLightOneRowDataGrid(intDGVRow, intCurrentRowIndex);
                    }
                    else
                    {
                        defaultOneRowDataGrid(intDGVRow, intCurrentRowIndex);
                    }
                }
                else
                {
                    // Rows without X2 or Y2 but with both X1 and Y1 get the default colour. Rows
                    // missing X1 or Y1 keep whatever style they already had.
                    if (_globalDataTable.Rows[intDGVRow]["X1"] != System.DBNull.Value && _globalDataTable.Rows[intDGVRow]["Y1"] != System.DBNull.Value)
                    {
                        defaultOneRowDataGrid(intDGVRow, intCurrentRowIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Highlights the text colour of the provided Row number 
        /// in the dataGridView.
        /// </summary>
        /// <param name="intRow">Row number in dataGridView to be highlighted</param>
        /// <param name="intCurrentRowIndex">Index of the current selected row </param>
        private void highLightOneRowDataGrid(int intRow, int intCurrentRowIndex)
        {
            // Each row receives a new style object that replaces its whole DefaultCellStyle.
            // SelectionForeColor belongs to the grid, so it is set only for the current row,
            // making the selected row show the same colour.
            DataGridViewCellStyle cellDefaultStyle = new DataGridViewCellStyle();
            cellDefaultStyle.ForeColor = _highLightTextColor;
            dataGridView1.Rows[intRow].DefaultCellStyle = cellDefaultStyle;
            //selection colour for current row in dataGridView;
            if (intRow == intCurrentRowIndex)
            {
                dataGridView1.DefaultCellStyle.SelectionForeColor = _highLightTextColor;
            }
        }

        /// <summary>
        /// Sets the text colour of the provided Row number 
        /// in the dataGridView back to the default colour.
        /// </summary>
        /// <param name="intRow">Row number in dataGridView to be reset</param>
        /// <param name="intCurrentRowIndex">Index of the current selected row </param>
        private void defaultOneRowDataGrid(int intRow, int intCurrentRowIndex)
        {
            // Mirror of highLightOneRowDataGrid, using _defaultTextColor.
            DataGridViewCellStyle cellDefaultStyle = new DataGridViewCellStyle();
            cellDefaultStyle.ForeColor = _defaultTextColor;
            dataGridView1.Rows[intRow].DefaultCellStyle = cellDefaultStyle;
            //selection colour for current row in dataGridView;
            if (intRow == intCurrentRowIndex)
            {
                dataGridView1.DefaultCellStyle.SelectionForeColor = _defaultTextColor;
            }
        }

        /// <summary>
        /// This is used while initializing the form.
        /// Gets the saved User Information in the form of UserInfo Class
        /// and sets the elements accordignly.
        /// </summary>
        /// <param name="userInformation">Saved User Information consisting of username, date, etc</param>
        private void getUserInformation(UserInfo userInformation)
        {

            // The units value is read from the UserInformation member rather than from the
            // userInformation parameter.
            CBUnits.SelectedItem = UserInformation.Units;

            // Add Shape is enabled when no project is loaded and disabled once a shapefile is
            // loaded; the second check runs last and wins. With a project loaded and no shapefile,
            // the menu item is left unchanged.
            if (!_blnProjectLoaded)
                addShapeToolStripMenuItem.Enabled = true;

            if (_blnShpFileLoaded != false)
                addShapeToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Based on the x and y projected coordinates , the neighbouring 
        /// images are loaded
        /// </summary>
        /// <param name="projX"></param>
        /// <param name="projY"></param>
        private void loadNeighbour(double projX, double projY)
        {
            // When the view follows a grid row, the image metrics are refreshed from _zooming
            // before the range check.
            if (_blnDataGridRow)
            {
                getImageValues();
            }

            // The point is accepted along X from _imgXLlCenter minus one image width up to
            // _imgXLlCenter plus two widths, where a width is _imgWidth times _imgdx. For example,
            // a centre of 1000, dx of 0.5 and width of 200 give a span of 100, so X from 900 to
            // 1200 is accepted. Y uses the same rule with height and dy.
            if (_imgXLlCenter - (_imgdx * _imgWidth) <= projX &&
                projX <= _imgXLlCenter + 2 * (_imgdx * _imgWidth))
            {
                if (_imgYLlCenter - (_imgdy * _imgHeight) <= projY
                    && projY <= _imgYLlCenter + 2 * (_imgdy * _imgHeight))
                {
                    // Gets input details of the field
                    string strLookupField = _strFieldID;
                    int intLookupFieldIndex = -1;
                    MapWinGIS.Extents projExt = new MapWinGIS.Extents();
                    // A zero-size extent at the point makes the intersection query find the shapes
                    // that contain it.
                    projExt.SetBounds(projX, projY, 0, projX, projY, 0);

                    object selectedShapes = new object();

                    // SelectShapes uses tolerance 0 and intersection mode, and returns the
                    // matching shape indexes through the object reference as an int array.
                    bool blnNeigbourSuccess = _SHPfile.SelectShapes(projExt, 0, MapWinGIS.SelectMode.INTERSECTION, ref selectedShapes);
                    int intLookUpShape = -1;

                    // Select Shapes from the Shapefile where the query of P (projX,projY) intersects with the Polygon
                    /*---Block1 Starts----*/
                    if (blnNeigbourSuccess)
                    {
                        int[] intFeatureIndexes = selectedShapes as int[]; // Gets the first shpaes which satisfies the query
                        // Only the first matching shape is used.
                        intLookUpShape = Convert.ToInt32(intFeatureIndexes[0]);
                        intLookupFieldIndex = LoadNeighbourPart2(strLookupField, intLookupFieldIndex, blnNeigbourSuccess, intLookUpShape);
                    }
                    /*-----Block1 Ends------*/
                    // If the above value is not successful ie:-the point is not getting intersected inside any of the  shapes present in the shapefile
                    // EX- the Y pt spills over the limits
                    if (!blnNeigbourSuccess)
                    {
                        //STEP 1 - Rechecking for E cases.
                        clsExtentsCheck clsExtentsCheck = new clsExtentsCheck();
                        // Fallback used when the point falls inside no shape;
                        // ReCheckExtentsOfShape reports a shape index through its out parameter.
                        bool blnSuccessExtentsCheck = clsExtentsCheck.ReCheckExtentsOfShape(_SHPfile, projX, projY, out intLookUpShape);
                        if (blnSuccessExtentsCheck)
                        {
                            intLookupFieldIndex = LoadNeighbourPart2(strLookupField, intLookupFieldIndex, blnNeigbourSuccess, intLookUpShape);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writing some part of load neighbour to here as there are two sub routines 
        /// Block 1 & 2 from the original code that written identicaly. Hence, trying to reduce 
        /// ambugity
        /// </summary>
        /// <param name="strLookupField">Lookup field provided by the user</param>
        /// <param name="intLookupFieldIndex">Lookup field index in the shapefile</param>
        /// <param name="blnNeigbourSuccess">Boolean for SelectedShapes</param>
        /// <param name="intLookUpShape">Index of the Shape selected</param>
        /// <returns></returns>
        private int LoadNeighbourPart2(string strLookupField, int intLookupFieldIndex, bool blnNeigbourSuccess, int intLookUpShape)
        {
            // Opens the image of the given shape as a neighbour layer. The lookup field's index in
            // the shapefile gives the cell that holds the image path. That path, stripped of
            // folder and extension, is mapped to a full file name by
            // getImageFileNameFromShapeFile. Any previous neighbour layer is removed before the
            // new one is opened.
            _ImgNeigbour = new MapWinGIS.Image();
            MapWinGIS.Shape tempShape = new MapWinGIS.Shape();
            tempShape = _SHPfile.get_Shape(intLookUpShape);
            //Section: finds the field index from the Attribute Table and gets the file location of the image from the corresponding column
            #region Section1
            AAMapUtilities mapUtilities = new AAMapUtilities();
            intLookupFieldIndex = mapUtilities.getFieldIndex(strLookupField, _SHPfile.Filename);
            string imgName = System.IO.Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape));
            string imgFileName = "";
            imgFileName = getImageFileNameFromShapeFile(imgName);
            #endregion
            LoadNeighbourRemoveLayer();

            if (_blnImageLoaded)
            {
                try
                {
                    // ENDF-328: Activates on Mouse Click
                    if (_ImgNeigbour.Open(imgFileName, MapWinGIS.ImageType.USE_FILE_EXTENSION, true, null))
                    {
                        // The image is accepted only when height, width, dx and dy are all
                        // positive and its ground size lies strictly between 80% and 120% of the
                        // shape's extent on both axes. For example, for a 100 by 100 shape, a 1000
                        // by 1000 pixel image at 0.1 per pixel covers 100 and is accepted; at 0.13
                        // per pixel it covers 130 and is rejected.
                        if (!(_ImgNeigbour.Height > 0 && _ImgNeigbour.Width > 0 && _ImgNeigbour.dX > 0 && _ImgNeigbour.dY > 0 && _ImgNeigbour.Height * _ImgNeigbour.dY < 1.2 * (tempShape.Extents.yMax - tempShape.Extents.yMin) && _ImgNeigbour.Width * _ImgNeigbour.dX < 1.2 * (tempShape.Extents.xMax - tempShape.Extents.xMin) && _ImgNeigbour.Height * _ImgNeigbour.dY > .80 * (tempShape.Extents.yMax - tempShape.Extents.yMin)) || _ImgNeigbour.Width * _ImgNeigbour.dX <= 0.8 * (tempShape.Extents.xMax - tempShape.Extents.xMin))
                        {
                            // A rejected size is thrown so that it goes through the same cleanup
                            // path as a failure to open the image.
                            throw new AccessViolationException();
                        }
                        // The handle returned by AddLayer is kept so that the layer can be removed
                        // later.
                        _intImgNeighbourLayer = m_axmap.AddLayer(_ImgNeigbour, true);
                        m_axmap.Refresh();
                        _blnImgNeighbourLayer = true;
                    }
                }
                catch (Exception exception)
                {
                    // The cleanup closes the image, removes the layer if one was added, resets
                    // both neighbour fields and restores the arrow cursor.
                    MessageBox.Show(exception.ToString());
                    // Highlights a black coloured grid square on the provided input
                    _ImgNeigbour.Close();
                    if (_intImgNeighbourLayer > -1)
                        m_axmap.RemoveLayer(_intImgNeighbourLayer);
                    _intImgNeighbourLayer = -1;
                    m_axmap.Refresh();
                    m_axmap.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                    _blnImgNeighbourLayer = false;
                    if (imgFileName != null)
                    {
                        // The mismatch message is shown only when the shape in layer 0 is not
                        // already filled black, so a shape already shown black gets no message
                        // before HighlightCorruptImages runs.
                        if (m_axmap.get_ShapeFillColor(0, intLookUpShape) != System.Drawing.Color.Black)
                        {
                            string strMssg = "Size / Orienation Differences Between Shape And Image Detected.";
                            MessageBox.Show(strMssg, "Error");
                        }
                        HighlightCorruptImages(intLookUpShape);
                    }
                }

            }
            else
            {
                MessageBox.Show("There is no image present to enable the neighbour image view");
            }
            // Returns the lookup field index found above, not the value passed in.
            return intLookupFieldIndex;
        }

        /// <summary>
        /// Removed the currently selected layer in the Neighbouring Layer
        /// </summary>
        private void LoadNeighbourRemoveLayer()
        {
            // Keyed on the flag, and refreshes the map. RemoveNeighbourLayer is keyed on the
            // handle and does not refresh.
            if (_blnImgNeighbourLayer)
            {
                m_axmap.RemoveLayer(_intImgNeighbourLayer);
                _intImgNeighbourLayer = -1;
                m_axmap.Refresh();
                _blnImgNeighbourLayer = false;
            }
        }

        /// <summary>
        /// Gets the image values upon loading of the image
        /// </summary>
        private void getImageValues()
        {
            // Copies six values from _zooming._dblImgDetails in this order: height, width, dx, dy,
            // X centre, Y centre. Height and width are truncated to int.
            double[] imgUtils = new double[6];
            imgUtils = _zooming._dblImgDetails;
            _imgHeight = (int)imgUtils[0];
            _imgWidth = (int)imgUtils[1];
            _imgdx = imgUtils[2];
            _imgdy = imgUtils[3];
            _imgXLlCenter = imgUtils[4];
            _imgYLlCenter = imgUtils[5];
        }

        /// <summary>
        /// Removes the currently selected Layer of the Neighbouring Image
        /// </summary>
        private void RemoveNeighbourLayer()
        {
            // A handle of -1 means that no neighbour layer is on the map.
            if (_intImgNeighbourLayer > -1)
            {
                m_axmap.RemoveLayer(_intImgNeighbourLayer);
                _intImgNeighbourLayer = -1;
                _blnImgNeighbourLayer = false;
            }
        }

        /// <summary>
        /// Gets the saved number of pixels upon the change of slider bar
        /// </summary>
        /// <returns></returns>
        private int GetSavedPixels()
        {
            // Turns the saved slider value into a pixel distance, with the image height capped at
            // 10000. A value of 0, or a height of 0, gives 50. A value of 500 or more gives
            // (height / 1000) × (500 − value) + _intMinPixels; for example, a height of 2000, a
            // value of 500 and a minimum of 20 give 20. A value below 500 gives (height / 2) ×
            // (500 − value) / 500; for example, a height of 2000 and a value of 100 give 800.
            double dblSlideHeight = _imgHeight;

            if (_imgHeight > 10000)
            {
                dblSlideHeight = 10000;
            }

            double dblSlidePixelsYDist = 0;

            // scale changes gradually as midpoint of zoom - ZF-1
            if (_SavedSlideBarValue == 0)
                dblSlidePixelsYDist = 50;
            else
            {
                if (dblSlideHeight > 0)
                {
                    if (_SavedSlideBarValue >= 500)
                    {
                        dblSlidePixelsYDist = (dblSlideHeight / 1000) * (500 - _SavedSlideBarValue) + _intMinPixels;
                    }
                    else
                    {
                        dblSlidePixelsYDist = (dblSlideHeight / 2) * (500 - _SavedSlideBarValue) / 500;
                    }
                }
                else
                {
                    dblSlidePixelsYDist = 50;
                }
            }
            // The result is floored and then converted to a 16-bit integer.
            return Convert.ToInt16(Math.Floor(dblSlidePixelsYDist));
        }

        /// <summary>
        /// Closes the Photo Book Form
        /// </summary>
        private static void closeFrmPhotoBook()
        {
            // Closes the first open photo book form. The break is needed because closing a form
            // removes it from Application.OpenForms, and continuing the enumeration afterwards
            // would throw.
            foreach (Form f in Application.OpenForms)
            {
                if (f is Forms.frmPhotoBook)
                {
                    f.Close();
                    break;
                }
            }
        }

        /// <summary>
        /// Opens the Project Information Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addProjectInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An already open info form is restored and brought to the front. Otherwise a new one
            // is shown modally, with getUserInformation as its callback.
            bool flagEnabled = false;
            foreach (Form f in Application.OpenForms)
            {
                if (f is Forms.frmUserInfo)
                {
                    if (f.WindowState != FormWindowState.Normal)
                    {
                        f.WindowState = FormWindowState.Normal;
                    }

                    f.BringToFront();
                    flagEnabled = true;
                    break;
                }
            }
            if (!flagEnabled)
            {
                Forms.frmUserInfo frm = new Forms.frmUserInfo(_int_FORM_TYPE);
                frm.AddItemCallback = getUserInformation;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Errors reported through ICallback are shown to the user in a message box.
        /// </summary>
        void ICallback.Error(string KeyOfSender, string ErrorMsg)
        {
            MessageBox.Show(ErrorMsg);
        }

        void ICallback.Progress(string KeyOfSender, int Percent, string Message)
        {
            // DoEvents keeps the UI responsive during long map operations; the percentage goes
            // only to debug output.
            Application.DoEvents();
            System.Diagnostics.Debug.WriteLine(Convert.ToString(Percent));
        }
    }
}
