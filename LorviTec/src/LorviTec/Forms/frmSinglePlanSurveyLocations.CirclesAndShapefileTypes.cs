/*
 * Event handlers and helpers of the single-image survey planner form: row reasons set from a grid
 * context menu, shapefile geometry checks, the point ID prefix prompt, circle redraws and the
 * close-time hand-off. Reason menu items all go through setReason, which writes only when
 * _blnCellValueChanged is true and _intStatusRowNumber is zero or more. On closing, the grid's
 * table, ID prefix and zoom value are copied into staticCompleteDataTableWithPaths, and this also
 * happens when the closing steps throw. Dialogs are bracketed by makeFSRnotTopMost and
 * makeFSRTopMost so the planner window does not cover them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MapWinGIS;
using Microsoft.VisualBasic;

namespace LorviTec.Forms
{
    /// <summary>
    /// The members the designer and code of frmSinglePlanSurveyLocations use that frmPlanSurveyLocations
    /// holds for the multiple-image planner, written for this class.
    /// </summary>
    public partial class frmSinglePlanSurveyLocations : Form
    {
        private void btnExit_Click(object sender, EventArgs e) => Close();

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Commits the pending edit as soon as cell content is clicked, so the new value
            // reaches the bound data without waiting for the cell to lose focus.
            if (dataGridView1.IsCurrentCellDirty)
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Only the planning trail points (as frmPlanSurveyLocations.drawCircles()) once no row is left; with rows,
        /// the rows with the current one highlighted and the trail points.
        /// </summary>
        public void drawCircles() => drawCircles(dataGridView1.CurrentCellAddress.Y);

        /// <summary>
        /// The planned points as drawCircles(int) draws them, without the planning trail points (for report snapshots).
        /// </summary>
        private void drawCirclesForReport(int intHighlight)
        {
            List<List<double>> listPlanningPoints = _listPlanningPoints;
            // Swaps in an empty list so drawCircles(int) finds no trail points, then puts the
            // original list back; the trail itself is never changed.
            _listPlanningPoints = new List<List<double>>();
            drawCircles(intHighlight);
            _listPlanningPoints = listPlanningPoints;
        }

        private string getIDValue()
        {
            // Upper limit on the prefix length, used both for truncation and in the prompt text.
            int intMaxStrLengh = 20;
            string strDisplayID = staticCompleteDataTableWithPaths.strSurveyPointsPrefix;

            // The prompt appears only when no prefix has been saved for the project; a saved
            // prefix is still trimmed and length-checked below.
            if (strDisplayID == "")
            {
                // The planner window loses TopMost so the input box is not hidden behind it.
                makeFSRnotTopMost();
                strDisplayID = Interaction.InputBox("Please enter the code for the ID's of the points to be selected." +
                    "The maximum number of characters allowed are " + intMaxStrLengh.ToString() +
                    ". If no value is entered then the default is SISAA", "Enter ID", "SISAA", 640, 400);
                makeFSRTopMost();
            }

            // Trimming comes before the checks, so a prefix of only spaces counts as empty.
            strDisplayID = strDisplayID.Trim();
            // For example, a 24-character entry is cut to its first 20 characters and the user is
            // shown the shortened value.
            if (strDisplayID.Length > intMaxStrLengh)
            {
                strDisplayID = strDisplayID.Substring(0, intMaxStrLengh);
                // A new TopMost form is passed as the owner so the message box shows above any
                // topmost window.
                MessageBox.Show(new Form { TopMost = true }, "The value has more than " + intMaxStrLengh.ToString() +
                    " characters. The value considered is " + strDisplayID);
            }
            else if (strDisplayID.Length < 1)
            {
                strDisplayID = "SISAA";
                MessageBox.Show(new Form { TopMost = true }, "The value is empty and is considered as " + strDisplayID);
            }
            return strDisplayID;
        }

        /// <summary>
        /// Each check accepts the plain, Z and M variants of one geometry type.
        /// </summary>
        private bool CheckPolygonShapefileType(string strSHPFileName) =>
            checkShapefileType(strSHPFileName, "Polygon", ShpfileType.SHP_POLYGON, ShpfileType.SHP_POLYGONZ, ShpfileType.SHP_POLYGONM);

        private bool CheckPolylineShapefileType(string strSHPFileName) =>
            checkShapefileType(strSHPFileName, "Polyline", ShpfileType.SHP_POLYLINE, ShpfileType.SHP_POLYLINEZ, ShpfileType.SHP_POLYLINEM);

        private bool CheckPointShapefileType(string strSHPFileName) =>
            checkShapefileType(strSHPFileName, "Point", ShpfileType.SHP_POINT, ShpfileType.SHP_POINTZ, ShpfileType.SHP_POINTM);

        /// <summary>
        /// True if the shapefile is of one of the given types; otherwise the user is told its type.
        /// </summary>
        private bool checkShapefileType(string strSHPFileName, string strType, params ShpfileType[] shpTypes)
        {
            Shapefile SFp = new MapWinGIS.Shapefile();
            SFp.Open(strSHPFileName, null);
            // Array.IndexOf over the params array gives true when the opened file's type is any of
            // the listed variants.
            bool blnTypeOK = Array.IndexOf(shpTypes, SFp.ShapefileType) >= 0;
            SFp.Close();
            if (!blnTypeOK)
                MessageBox.Show("Shapefile is of type " + SFp.ShapefileType + ". \n" +
                    " Select a Shapefile of " + strType + " / " + strType + "Z / " + strType + "M format.");
            return blnTypeOK;
        }

        private void BtnOptions_Click(object sender, EventArgs e)
        {
            makeFSRnotTopMost();
            new frmOptions(_strOptionsConfig, 1, _strApplicationPath).ShowDialog();
            makeFSRTopMost();
            // Redraws the circles for the current row once the options dialog has closed.
            drawCircles(dataGridView1.CurrentCellAddress.Y);
        }

        #region DataGridReasons
        private void outOfBoundsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only an out-of-bounds reason triggers a circle redraw and map refresh; the other
            // reasons update the table alone.
            if (setReason("OB"))
            {
                drawCircles(dataGridView1.CurrentCellAddress.Y);
                axMap1.Refresh();
            }
        }

        private void ambigiousLocationToolStripMenuItem_Click(object sender, EventArgs e) => setReason("AL");

        private void obscuredLocationToolStripMenuItem_Click(object sender, EventArgs e) => setReason("OL");

        private void aboveGroundLocationToolStripMenuItem_Click(object sender, EventArgs e) => setReason("AG");

        private void damagedLocationToolStripMenuItem_Click(object sender, EventArgs e) => setReason("DL");

        private void otherToolStripMenuItem_Click(object sender, EventArgs e) => setReason("OT");

        /// <summary>
        /// Writes the reason abbreviation into the row the reason menu was opened for and closes the menu;
        /// true if a row was changed.
        /// </summary>
        private bool setReason(string strReason)
        {
            // Both conditions are needed: a pending change flag and a row index of zero or more.
            bool blnChanged = _blnCellValueChanged && _intStatusRowNumber >= 0;
            if (blnChanged)
            {
                _globalDataTable.Rows[_intStatusRowNumber]["Reason"] = strReason;
                // Resetting the flag means a second pick from the menu changes nothing until the
                // flag is set again.
                _blnCellValueChanged = false;
                dataGridView1.Refresh();
            }
            contextMenuDataGrid.Close();
            return blnChanged;
        }

        private void contextMenuDataGrid_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // When the menu closes on a row with no reason, that row gets OT. The row is the
            // grid's current row, not _intStatusRowNumber; the row count check keeps an empty
            // table from being indexed.
            if (_globalDataTable.Rows.Count != 0 && _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"].ToString() == "")
            {
                _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "OT";
                dataGridView1.Refresh();
                contextMenuDataGrid.Close();
            }
        }
        #endregion

        /// <summary>
        /// Hands the planned points back to the project (frmMain writes them into its Survey block when it saves)
        /// and offers to save an open planning trail with the project.
        /// </summary>
        private void frmSinglePlanSurveyLocations_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The layer manager and the first open planner window are closed before the data
                // is handed back.
                closeLayerManager();
                foreach (Form objForm in Application.OpenForms)
                {
                    if (objForm is frmFSRSurveyPlannerSingleImage)
                    {
                        objForm.Close();
                        break;
                    }
                }

                // A copy is stored, so later changes to this form's table do not reach the stored
                // one.
                staticCompleteDataTableWithPaths.SurveyDataTable = _globalDataTable.Copy();
                staticCompleteDataTableWithPaths.strSurveyPointsPrefix = _strID;
                staticCompleteDataTableWithPaths.intSurveyZoomExtent = _intSavedSlideBarValue;

                // The save question is asked only when the planning trail has points.
                if (_listPlanningPoints.Count > 0)
                {
                    if (MessageBox.Show(new Form { TopMost = true }, "Would you like to save this Planning File along with\n" +
                        "the rest of your project?", "Save Planning File?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // With no stored planning path the user picks a file; otherwise the trail
                        // is written to that path.
                        if (nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath == "")
                            savePlanningFileDialog();
                        else
                            savePlanningFile(nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath);

                        // The project is saved to its existing path, or through save-as when it
                        // has none.
                        if (_ParentForm._strAAPFilePath != "")
                            _ParentForm.saveProject();
                        else
                            _ParentForm.saveProjectAs();
                    }
                    // The temporary planning file is deleted and the trail cleared whichever
                    // answer was given.
                    File.Delete(_strDefaultPlanningFilePath);
                    _listPlanningPoints.Clear();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(new Form { TopMost = true }, exp.Message);

                // The same hand-off as in the try block runs here, so the table, prefix and zoom
                // value are kept even when a closing step throws.
                staticCompleteDataTableWithPaths.SurveyDataTable = _globalDataTable.Copy();
                staticCompleteDataTableWithPaths.strSurveyPointsPrefix = _strID;
                staticCompleteDataTableWithPaths.intSurveyZoomExtent = _intSavedSlideBarValue;
                clearCupboard();
            }
        }
    }
}
