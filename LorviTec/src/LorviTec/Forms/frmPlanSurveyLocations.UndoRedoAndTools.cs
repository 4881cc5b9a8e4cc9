/*
 * Manages a survey plan held as a comma-separated trail file, where fields 1 to 4 of each line are
 * CX, CY, LLX and LLY. Undo drops the file's last line onto a backup stack and redo appends the
 * newest backed-up line again, so the file, _listPlanningPoints and the backup stack change
 * together. Both steps first stop the planner window's review through makeFSRStopped. They then
 * recentre the map, redraw the track and copy the last coordinates to the open planner window. The
 * menu handlers open or focus that planner, switch drag-selection for loading images on and off,
 * and show the legend.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxMapWinGIS;
using MapWinGIS;
using namespaceToolboxTester;
using Microsoft.VisualBasic;
using OSGeo.GDAL;
using Microsoft.Win32;

namespace LorviTec.Forms
{
    public partial class frmPlanSurveyLocations
    {
        #region Tool Selection

        #region "undo/redo step"

        /// <summary>
        /// Takes the final line out of the trail file and leaves the last coordinates at the last
        /// remaining line that parses. For example, with lines A, B and C, line C goes to the
        /// backup, A and B are written back, and the coordinates come from B.
        /// </summary>
        public void undoLastStep(ref Button btnUndo, ref Button btnRedo)
        {
            if (File.Exists(_strDefaultPlanningFilePath))
            {
                makeFSRStopped();

                if (_listPlanningPoints.Count > 0)
                {
                    List<string> _lineofPlannerTrailFile = File.ReadAllLines(_strDefaultPlanningFilePath).ToList();

                    // backed up the last line that will be undone
                    _backupLineofPlannerTrailFile.Add(_lineofPlannerTrailFile[_lineofPlannerTrailFile.Count - 1]);

                    // The file is deleted first so that AppendText starts again from an empty file
                    // and does not add to the old lines.
                    File.Delete(_strDefaultPlanningFilePath);

                    StreamWriter writer = File.AppendText(_strDefaultPlanningFilePath);

                    // The loop stops one line short, which drops the final line. Every kept line
                    // also overwrites the last coordinates, so after the loop they hold the last
                    // kept line that parsed.
                    for (int i = 0; i < _lineofPlannerTrailFile.Count - 1; i++)
                    {
                        writer.WriteLine(_lineofPlannerTrailFile[i]);
                        // A line with too few fields or non-numeric values is still written back.
                        // The empty catch skips it, so the coordinates keep the values from an
                        // earlier line.
                        try
                        {
                            string[] _lineOfFile = (_lineofPlannerTrailFile[i].Split(','));
                            _dblLastCX = Convert.ToDouble(_lineOfFile[1]);
                            _dblLastCY = Convert.ToDouble(_lineOfFile[2]);
                            _dblLastLLX = Convert.ToDouble(_lineOfFile[3]);
                            _dblLastLLY = Convert.ToDouble(_lineOfFile[4]);
                        }
                        catch { }
                    }

                    writer.Close();

                    // Removes the newest planning point so the list stays one entry per step of
                    // the trail file.
                    _listPlanningPoints.Remove(_listPlanningPoints[_listPlanningPoints.Count - 1]);

                    // With one point left, undo is disabled, so the first stop cannot be removed
                    // with the button.
                    if (_listPlanningPoints.Count == 1)
                    {
                        btnUndo.Enabled = false;
                    }
                    
                    moveAxmap(_dblLastLLX, _dblLastLLY, _dblLastCX, _dblLastCY);
                    drawStatusTrackPlot();
                    btnRedo.Enabled = true;

                    // Only the planner held in frmFSRPlanner is updated, and only while a planner
                    // window is open, so it carries on from the restored stop.
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f is frmFSRSurveyPlanner)
                        {
                            frmFSRPlanner._dblLastCX = _dblLastCX;
                            frmFSRPlanner._dblLastCY = _dblLastCY;
                            frmFSRPlanner._dblLastLLX = _dblLastLLX;
                            frmFSRPlanner._dblLastLLY = _dblLastLLY;

                        }
                    }
                }

            }
        }

        /// <summary>
        /// Takes the newest backed-up line and appends it. Undoing C and then B leaves the backup
        /// as [C, B], so redo restores B first and C after it, in their original order.
        /// </summary>
        public void redoLastStep(ref Button btnUndo, ref Button btnRedo)
        {
            if (File.Exists(_strDefaultPlanningFilePath))
            {
                makeFSRStopped();

                if (_backupLineofPlannerTrailFile.Count > 0)
                {
                    StreamWriter writer = File.AppendText(_strDefaultPlanningFilePath);

                    string _strRedoLine = _backupLineofPlannerTrailFile[_backupLineofPlannerTrailFile.Count - 1];
                    _backupLineofPlannerTrailFile.RemoveAt(_backupLineofPlannerTrailFile.Count - 1);
                    writer.WriteLine(_strRedoLine);

                    try
                    {
                        string[] _lineOfFile = (_strRedoLine.Split(','));
                        _dblLastCX = Convert.ToDouble(_lineOfFile[1]);
                        _dblLastCY = Convert.ToDouble(_lineOfFile[2]);
                        _dblLastLLX = Convert.ToDouble(_lineOfFile[3]);
                        _dblLastLLY = Convert.ToDouble(_lineOfFile[4]);
                    }
                    catch { }

                    // Only CX and CY are stored as the planning point, which matches the pairs
                    // that undo removes.
                    List<double> _newListElement = new List<double>();
                    _newListElement.Add(_dblLastCX);
                    _newListElement.Add(_dblLastCY);
                    _listPlanningPoints.Add(_newListElement);

                    // Redo is disabled once the backup stack is empty.
                    if (_backupLineofPlannerTrailFile.Count == 0)
                    {
                        btnRedo.Enabled = false;
                    }

                    writer.Close();

                    moveAxmap(_dblLastLLX, _dblLastLLY, _dblLastCX, _dblLastCY);
                    drawStatusTrackPlot();
                    btnUndo.Enabled = true;

                    foreach (Form f in Application.OpenForms)
                    {
                        if (f is frmFSRSurveyPlanner)
                        {
                            frmFSRPlanner._dblLastCX = _dblLastCX;
                            frmFSRPlanner._dblLastCY = _dblLastCY;
                            frmFSRPlanner._dblLastLLX = _dblLastLLX;
                            frmFSRPlanner._dblLastLLY = _dblLastLLY;

                        }
                    }
                }

            }
        }
        #endregion

        #region menuStrip1 //planning and drawing tools events

        #region fixed planning file

        /// <summary>
        /// If a planner window is already open, it is restored and brought to the front, so only
        /// one exists at a time. Otherwise a new one is built with the map and slider passed by
        /// reference and the data bounds copied in.
        /// </summary>
        private void fixedPlanningToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            makeFSRStopped();

            bool _blnIsItOpen = false;

            foreach( Form f in Application.OpenForms)
            {
                if(f is frmFSRSurveyPlanner)
                {
                    if (f.WindowState != FormWindowState.Normal)
                    {
                        f.WindowState = FormWindowState.Normal;
                    }
                    
                    f.BringToFront();
                    _blnIsItOpen = true;

                    break;
                }
            }

            if (_blnIsItOpen == false)
            {
                frmFSRPlanner = new frmFSRSurveyPlanner(this, ref axMap1, ref BtnSlideBar);
                frmFSRPlanner._strApplicationPath = _strApplicationPath;
                // DataTable.Copy gives the planner its own table, so its edits do not change
                // _globalDataTable.
                frmFSRPlanner._globalDataTable = _globalDataTable.Copy();
                frmFSRPlanner._parentDataGridView = this.dataGridView1;
                frmFSRPlanner._parentSlider = this.BtnSlideBar;
                frmFSRPlanner._parentCurrentScaleTextBox = this.txtCurrentScale2;
                frmFSRPlanner._dblXMax = _dblXMax;
                frmFSRPlanner._dblXMin = _dblXMin;
                frmFSRPlanner._dblYMax = _dblYMax;
                frmFSRPlanner._dblYMin = _dblYMin;
                frmFSRPlanner._dblZMax = _dblZMax;
                frmFSRPlanner._dblZMin = _dblZMin;
                frmFSRPlanner.Show();
            }
        }

        /// <summary>
        /// Undo, redo and the planner menu call this first. If a planner window is open, it is
        /// brought to the front and its review is stopped before anything else happens.
        /// </summary>
        private void makeFSRStopped()
        {
            bool _blnIsItOpen = false;

            foreach (Form f in Application.OpenForms)
            {
                if (f is frmFSRSurveyPlanner)
                {
                    if (f.WindowState != FormWindowState.Normal)
                    {
                        f.WindowState = FormWindowState.Normal;
                    }

                    f.BringToFront();
                    _blnIsItOpen = true;

                    break;
                }
            }

            if (_blnIsItOpen == true)
            {
                frmFSRPlanner.StopReviewing();
            }
        }
        #endregion

        /// <summary>
        /// Both branches call changeToModeClear first, so any earlier map mode is cleared. The
        /// flag, the menu check mark and clsSelectionMultiple.IsSelecting are kept the same.
        /// </summary>
        private void dragLoadImages_Click(object sender, EventArgs e)
        {
            if (_blnDragLoadImages == false)
            {
                changeToModeClear();
                clsSelectionMultiple.IsSelecting = true;
                _blnDragLoadImages = true;
                dragLoadImages.Checked = true;
            }
            else
            {
                changeToModeClear();
                dragLoadImages.Checked = false;
                _blnDragLoadImages = false;
                clsSelectionMultiple.IsSelecting = false;
            }
        }

        #endregion

        #region Layer Manager
        private void layerManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newLegend.Show();
        }
        #endregion

        #endregion
    }
}
