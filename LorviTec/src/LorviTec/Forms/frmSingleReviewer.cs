/*
 * Image review of the single image of a frmMain project: the single-image counterpart of
 * frmReviewer, as frmSinglePlanSurveyLocations is of frmPlanSurveyLocations. Review points are
 * added on the image by clicks (reason, full reason and comment from frmReviewExclusiveReasons) or
 * from a CSV file (frmALTSelectionCSV), exported to CSV (clsExportCSV) or to a point shapefile
 * (clsPoints2SHP), and handed back on closing through
 * staticCompleteDataTableWithPaths.ReviewDataTable / strReviewPointsPrefix, which frmMain writes
 * into the project's <Review> block when it saves.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using MapWinGIS;

namespace LorviTec.Forms
{
    public partial class frmSingleReviewer : Form
    {
        public static string _strOptionsConfig;
        public static bool blnInitialsAssigned = false;
        public static bool blnDoneLoadCSV = false;

        private string _strIMGFilename;
        private string _strBoundaryShpPath;

        private MapWinGIS.Image _IMG;
        private MapWinGIS.Shapefile _BoundarySHPFile;
        private MapWinGIS.Extents _IMGFileExtents;
        private DataTable _globalDataTable = new DataTable();
        private string _strID = "";
        private int _intCounterPoints = 0;
        private int _intCurrDrawing = -1;
        private bool _blnSelectPoint = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnZoomIn;
        private System.Windows.Forms.ToolStripButton btnZoomOut;
        private System.Windows.Forms.ToolStripButton btnPan;
        private System.Windows.Forms.ToolStripButton btnFullExtent;
        private System.Windows.Forms.ToolStripButton btnSelectPoint;
        private System.Windows.Forms.ToolStripButton btnDeletePoint;
        private System.Windows.Forms.ToolStripButton btnLoadCSV;
        private System.Windows.Forms.ToolStripButton btnExportCSV;
        private System.Windows.Forms.ToolStripButton btnExportPointShapefile;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private AxMapWinGIS.AxMap axMap1;
        private System.Windows.Forms.DataGridView dataGridView1;

        /// <summary>
        /// Same shape as frmSinglePlanSurveyLocations; the review keeps no working files, so the
        /// temporary path and the parent (which waits on ShowDialog) are not needed here.
        /// </summary>
        public frmSingleReviewer(string strIMGFilename, string strBoundarySHPFileName, string strApplicationTempPath, frmMain ParentForm)
        {
            InitializeComponent();
            _strIMGFilename = strIMGFilename;
            _strBoundaryShpPath = strBoundarySHPFileName;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.btnPan = new System.Windows.Forms.ToolStripButton();
            this.btnFullExtent = new System.Windows.Forms.ToolStripButton();
            this.btnSelectPoint = new System.Windows.Forms.ToolStripButton();
            this.btnDeletePoint = new System.Windows.Forms.ToolStripButton();
            this.btnLoadCSV = new System.Windows.Forms.ToolStripButton();
            this.btnExportCSV = new System.Windows.Forms.ToolStripButton();
            this.btnExportPointShapefile = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.axMap1 = new AxMapWinGIS.AxMap();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            this.btnZoomIn.Text = "Zoom In";
            this.btnZoomOut.Text = "Zoom Out";
            this.btnPan.Text = "Pan";
            this.btnFullExtent.Text = "Full Extent";
            this.btnSelectPoint.Text = "Add Review Point";
            this.btnSelectPoint.CheckOnClick = true;
            this.btnDeletePoint.Text = "Delete Point";
            this.btnLoadCSV.Text = "Load CSV";
            this.btnExportCSV.Text = "Export CSV";
            this.btnExportPointShapefile.Text = "Export Shapefile";
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnZoomIn, this.btnZoomOut, this.btnPan, this.btnFullExtent, this.btnSelectPoint,
            this.btnDeletePoint, this.btnLoadCSV, this.btnExportCSV, this.btnExportPointShapefile});
            this.toolStrip1.Name = "toolStrip1";
            this.axMap1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axMap1.Name = "axMap1";
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.MultiSelect = false;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.axMap1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.ClientSize = new System.Drawing.Size(1000, 760);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmSingleReviewer";
            this.Text = "Image ReView";
            this.splitContainer1.SplitterDistance = 520;
            this.btnZoomIn.Click += this.btnZoomIn_Click;
            this.btnZoomOut.Click += this.btnZoomOut_Click;
            this.btnPan.Click += this.btnPan_Click;
            this.btnFullExtent.Click += this.btnFullExtent_Click;
            this.btnSelectPoint.Click += this.btnSelectPoint_Click;
            this.btnDeletePoint.Click += this.btnDeletePoint_Click;
            this.btnLoadCSV.Click += this.btnLoadCSV_Click;
            this.btnExportCSV.Click += this.btnExportCSV_Click;
            this.btnExportPointShapefile.Click += this.btnExportPointShapefile_Click;
            this.axMap1.MouseUpEvent += this.axMap1_MouseUpEvent;
            this.dataGridView1.SelectionChanged += this.dataGridView1_SelectionChanged;
            this.Load += this.frmSingleReviewer_Load;
            this.FormClosing += this.frmSingleReviewer_FormClosing;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmSingleReviewer_Load(object sender, EventArgs e)
        {
            // Called before the image and layers are loaded, and only the first time any review
            // form asks: once initials are set, blnInitialsAssigned is static and shared, so later
            // openings skip the prompt.
            TopMost = false;
            if (!blnInitialsAssigned)
                getInitials();

            _IMG = new MapWinGIS.Image();
            // If the image is missing or fails to open, _IMGFileExtents stays null, and every
            // click is then rejected as outside the image.
            if (File.Exists(_strIMGFilename) && _IMG.Open(_strIMGFilename))
            {
                axMap1.AddLayer(_IMG, true);

                nameSpaceZoom.ZoomFeature zooming = new nameSpaceZoom.ZoomFeature();
                double[] arrDetails = zooming.ImageDetails(_IMG, _strIMGFilename);
                // height, width, dx, dy, lower-left centre X and Y, as frmSinglePlanSurveyLocations reads them
                double minX = arrDetails[4] - (arrDetails[2] / 2);
                double minY = arrDetails[5] - (arrDetails[3] / 2);
                _IMGFileExtents = new MapWinGIS.Extents();
                // Extents run from the lower-left corner of the lower-left pixel, one pixel size
                // times the pixel count in each direction. Example: height 100, width 200, dx = dy
                // = 0.5 and centre (1000.25, 500.25) give minX 1000 and minY 500, so the bounds
                // are 1000 to 1100 in X and 500 to 550 in Y.
                _IMGFileExtents.SetBounds(minX, minY, 0, minX + (arrDetails[2] * arrDetails[1]), minY + (arrDetails[3] * arrDetails[0]), 0);
            }
            else
                MessageBox.Show("The following image couldn't be opened: " + _strIMGFilename, "Image Error");

            // The boundary layer is optional; an empty path or a missing file just leaves it off
            // the map.
            if (!string.IsNullOrEmpty(_strBoundaryShpPath) && File.Exists(_strBoundaryShpPath))
            {
                _BoundarySHPFile = new MapWinGIS.Shapefile();
                if (_BoundarySHPFile.Open(_strBoundaryShpPath, null))
                    axMap1.AddLayer(_BoundarySHPFile, true);
            }

            frmReviewer.initializeDataTable(_globalDataTable);         // the review points' columns, as frmReviewer's
            if (staticCompleteDataTableWithPaths.ReviewDataTable != null && staticCompleteDataTableWithPaths.ReviewDataTable.Rows.Count > 0)
            {
                // Works on a copy, so the static table only changes when the form closes. TileID
                // is added when the stored table lacks it, because each clicked point writes that
                // column.
                _globalDataTable = staticCompleteDataTableWithPaths.ReviewDataTable.Copy();
                if (!_globalDataTable.Columns.Contains("TileID"))
                    _globalDataTable.Columns.Add("TileID", typeof(string));
                _strID = staticCompleteDataTableWithPaths.strReviewPointsPrefix;
                // Numbering continues after the highest stored number. With SISAA_1 and SISAA_7
                // present, the next clicked point is SISAA_8.
                _intCounterPoints = getMaxID();
            }
            dataGridView1.DataSource = _globalDataTable;

            // SendMouseUp must be on for axMap1_MouseUpEvent to fire. Cursor mode None keeps the
            // first clicks from zooming or panning.
            axMap1.SendMouseUp = true;
            axMap1.CursorMode = tkCursorMode.cmNone;
            axMap1.MapCursor = tkCursor.crsrArrow;
            axMap1.ZoomToMaxExtents();
            drawCircles();
        }

        /// <summary>
        /// Asks for the analyst's initials (1 to 5 characters); they are shared with frmReviewer.
        /// </summary>
        private void getInitials()
        {
            string strDefaultInitials = "BELRALIO";
            if (!string.IsNullOrEmpty(frmReviewer.strAnalystInitials))
                strDefaultInitials = frmReviewer.strAnalystInitials;

            // Too short or too long input (cancelling the box gives an empty string) shows the
            // message and asks again, until 1 to 5 characters are given.
            string strInitials = Interaction.InputBox("Please enter the Initials for the current Analyst:", "Enter Initials", strDefaultInitials, 640, 400).Trim();
            if (strInitials.Length > 5 || strInitials.Length < 1)
            {
                MessageBox.Show("Please enter initials that are greater than or equal to 1 character and no \nmore than 5 character long.", "Initials Length", MessageBoxButtons.OK);
                getInitials();
            }
            else
            {
                blnInitialsAssigned = true;
                frmReviewer.strAnalystInitials = strInitials;
            }
        }

        /// <summary>
        /// Prefix of the review point IDs: the project's, or asked for once.
        /// </summary>
        private string getIDValue()
        {
            int intMaxCharacters = 20;
            string strIDValue = staticCompleteDataTableWithPaths.strReviewPointsPrefix;
            // The project's prefix is used without asking. The prompt only appears when the
            // project has none.
            if (strIDValue == "")
                strIDValue = Interaction.InputBox("Please enter the code for the ID's of the points to be selected. The maximum number of characters allowed are " + intMaxCharacters.ToString() + ". If no value is entered then the default is SISAA", "Enter ID", "SISAA", 640, 400);
            strIDValue = strIDValue.Trim();
            // The trimmed value is cut to its first 20 characters. An empty entry, or a cancelled
            // box, falls back to SISAA.
            if (strIDValue.Length > intMaxCharacters)
                strIDValue = strIDValue.Substring(0, intMaxCharacters);
            else if (strIDValue.Length < 1)
                strIDValue = "SISAA";
            return strIDValue;
        }

        /// <summary>
        /// Highest number n among the IDs &lt;prefix&gt;_n of the table.
        /// </summary>
        private int getMaxID()
        {
            int intMax = 0;
            foreach (DataRow row in _globalDataTable.Rows)
            {
                string strID = row["ID"].ToString();
                int n;
                // Only IDs of the form <prefix>_<integer> count. With prefix SISAA, the IDs
                // SISAA_3, SISAA_12, SISAA_x and OTHER_40 give 12. An empty table gives 0.
                if (strID.StartsWith(_strID + "_") && int.TryParse(strID.Substring(_strID.Length + 1), out n) && n > intMax)
                    intMax = n;
            }
            return intMax;
        }

        private void axMap1_MouseUpEvent(object sender, AxMapWinGIS._DMapEvents_MouseUpEvent e)
        {
            // Clicks only add points while Add Review Point is checked. In other modes the map
            // handles the click itself.
            if (!_blnSelectPoint)
                return;

            double projX = 0, projY = 0;
            // Converts the screen pixel of the click into map coordinates, the units of the image
            // extents and of X1/Y1.
            axMap1.PixelToProj(System.Convert.ToDouble(e.x), System.Convert.ToDouble(e.y), ref projX, ref projY);

            if (_IMGFileExtents == null || projX < _IMGFileExtents.xMin || projX > _IMGFileExtents.xMax || projY < _IMGFileExtents.yMin || projY > _IMGFileExtents.yMax)
            {
                MessageBox.Show("Invalid Selection. You must select a point within the image.");
                return;
            }

            // The prefix is settled at the first added point: asked for, or taken from the
            // project. The counter is then recomputed against the rows already in the table.
            if (_strID == "")
            {
                _strID = getIDValue();
                _intCounterPoints = getMaxID();
            }

            frmReviewExclusiveReasons reasonForm = new frmReviewExclusiveReasons();
            // Modal, so the reason, full reason and comment are set in the static properties
            // before the row below reads them.
            reasonForm.ShowDialog();

            DataRow row = _globalDataTable.NewRow();
            row["USE"] = true;
            // The ID uses the counter plus one. The counter is only increased after the row is in
            // the table.
            row["ID"] = _strID + "_" + (_intCounterPoints + 1).ToString();
            row["X1"] = projX;
            row["Y1"] = projY;
            row["Reason"] = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewReason;
            row["FullReason"] = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strFullReviewReason;
            row["Comment"] = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewComment;
            row["Initials"] = frmReviewer.strAnalystInitials;
            row["TileID"] = Path.GetFileNameWithoutExtension(_strIMGFilename);
            _globalDataTable.Rows.Add(row);
            _intCounterPoints++;
            // Only the short reason is cleared for the next dialog. The full reason and the
            // comment are left as they are.
            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewReason = "";

            // Moving the grid to the new row makes it the current point, so it is drawn with the
            // outer ring.
            dataGridView1.CurrentCell = dataGridView1.Rows[_globalDataTable.Rows.Count - 1].Cells[1];
            drawCircles();
        }

        /// <summary>
        /// Draws the review points, the current one with an outer ring.
        /// </summary>
        private void drawCircles()
        {
            // Each redraw replaces the previous drawing layer instead of stacking circles on it.
            if (_intCurrDrawing > -1)
                axMap1.ClearDrawing(_intCurrDrawing);
            // A spatially referenced drawing keeps the circles on their map coordinates when
            // zooming or panning.
            _intCurrDrawing = axMap1.NewDrawing(tkDrawReferenceList.dlSpatiallyReferencedList);

            int intPointWidth = clsStaticOptionsForShapes.revIDPointSize;
            // The ring goes on the table row whose index equals the grid's current row. The value
            // is -1 when the grid has no current cell, and then no point gets a ring.
            int intCurrentRow = dataGridView1.CurrentCellAddress.Y;
            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                // Rows without coordinates, such as some loaded from CSV, are kept in the table
                // but not drawn.
                if (_globalDataTable.Rows[i]["X1"] == DBNull.Value || _globalDataTable.Rows[i]["Y1"] == DBNull.Value)
                    continue;
                double X = Convert.ToDouble(_globalDataTable.Rows[i]["X1"]);
                double Y = Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]);
                axMap1.DrawCircle(X, Y, intPointWidth, clsStaticOptionsForShapes.revIDPointColor, true);
                if (i == intCurrentRow)
                    axMap1.DrawCircle(X, Y, intPointWidth + 4, clsStaticOptionsForShapes.revIDPointColor, false);
            }
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            drawCircles();
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            // Choosing a map tool turns off point adding, so later clicks zoom or pan instead of
            // adding points.
            setSelectPoint(false);
            axMap1.CursorMode = tkCursorMode.cmZoomIn;
            axMap1.MapCursor = tkCursor.crsrMapDefault;
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            setSelectPoint(false);
            axMap1.CursorMode = tkCursorMode.cmZoomOut;
            axMap1.MapCursor = tkCursor.crsrMapDefault;
        }

        private void btnPan_Click(object sender, EventArgs e)
        {
            setSelectPoint(false);
            axMap1.CursorMode = tkCursorMode.cmPan;
            axMap1.MapCursor = tkCursor.crsrMapDefault;
        }

        private void btnFullExtent_Click(object sender, EventArgs e)
        {
            axMap1.ZoomToMaxExtents();
        }

        private void btnSelectPoint_Click(object sender, EventArgs e)
        {
            // With CheckOnClick the button has already toggled, so its new Checked state switches
            // the mode on or off.
            setSelectPoint(btnSelectPoint.Checked);
        }

        private void setSelectPoint(bool blnOn)
        {
            _blnSelectPoint = blnOn;
            btnSelectPoint.Checked = blnOn;
            // Turning the mode off leaves the cursor mode as it was; the zoom and pan handlers set
            // their own afterwards.
            if (blnOn)
            {
                axMap1.CursorMode = tkCursorMode.cmNone;
                axMap1.MapCursor = tkCursor.crsrCross;
            }
        }

        private void btnDeletePoint_Click(object sender, EventArgs e)
        {
            int intRow = dataGridView1.CurrentCellAddress.Y;
            // Guards against no current row (-1) and against an index past the table's end.
            if (intRow > -1 && intRow < _globalDataTable.Rows.Count)
            {
                if (MessageBox.Show("Delete the review point " + _globalDataTable.Rows[intRow]["ID"].ToString() + "?", "Delete Point", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The counter is not lowered. After deleting _3 out of _1 to _3, the next
                    // point is still _4, so an ID is not handed out twice in one session.
                    _globalDataTable.Rows.RemoveAt(intRow);
                    drawCircles();
                }
            }
        }

        private void btnLoadCSV_Click(object sender, EventArgs e)
        {
            clsFileHandler clsReviewerSaveHandler = new clsFileHandler();
            string strPathReviewCSVFilename = clsReviewerSaveHandler.csvFileDialog();
            // A null path means the dialog was cancelled, and nothing is loaded.
            if (strPathReviewCSVFilename == null)
                return;

            try
            {
                DataTable dtblNewTemp = new DataTable();
                // The current row count is passed to the reader along with the path.
                if (clsReviewerSaveHandler.CSVreadMultipleColumns(strPathReviewCSVFilename, ref dtblNewTemp, _globalDataTable.Rows.Count))
                {
                    // frmALTSelectionCSV hands its result over in CompleteDataTable, which holds
                    // frmMain's check points (photo book, report): they are put back afterwards.
                    DataTable dtblCheckPoints = staticCompleteDataTableWithPaths.CompleteDataTable;
                    // The selection form gets a copy of the current points, the rows read from the
                    // file and the image extents. It reports success through the static
                    // blnDoneLoadCSV and puts its result in CompleteDataTable.
                    frmALTSelectionCSV fselect = new frmALTSelectionCSV(_globalDataTable.Copy(), dtblNewTemp, null, _IMGFileExtents);
                    fselect.ShowDialog();

                    if (blnDoneLoadCSV)
                    {
                        _globalDataTable = staticCompleteDataTableWithPaths.CompleteDataTable.Copy();
                        // Puts frmMain's check points back after the selection's result has been
                        // copied out.
                        staticCompleteDataTableWithPaths.CompleteDataTable = dtblCheckPoints;
                        dataGridView1.DataSource = _globalDataTable;
                        if (_strID == "")
                            _strID = getIDValue();
                        // Loaded rows may carry higher numbers for this prefix, so the counter is
                        // recomputed to keep new IDs after them.
                        _intCounterPoints = getMaxID();
                        drawCircles();
                    }
                    // Reset whatever the outcome, so the next load starts from not done.
                    blnDoneLoadCSV = false;
                }
            }
            catch
            {
                // Any exception while reading the file or running the selection ends here. The
                // table is then left as it was, unless the selection had already finished.
                MessageBox.Show("Possibly corrupt CSV File. Please check the file and retry.", "Corrupt CSV");
            }
        }

        private void btnExportCSV_Click(object sender, EventArgs e)
        {
            // Nothing is exported from an empty table. A null path from the save dialog means it
            // was cancelled.
            if (_globalDataTable.Rows.Count > 0)
            {
                string strCSV = new clsFileHandler().saveReviewPointsDialog();
                if (strCSV != null)
                    new clsExportCSV().savePoints(strCSV, _globalDataTable, dataGridView1);
            }
        }

        private void btnExportPointShapefile_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count > 0)
            {
                string strNew = new clsFileHandler().saveConvertedReviewShapefileDialog();
                if (strNew != null)
                    new clsPoints2SHP().ptsToSHPConversion(strNew, _globalDataTable, "X1", "Y1", "CALLOUT", "REASON");
            }
        }

        /// <summary>
        /// Hands the review points back to the project (its Review block).
        /// </summary>
        private void frmSingleReviewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whatever the close reason, so any edits, including deletions,
            // replace the project's review points.
            staticCompleteDataTableWithPaths.ReviewDataTable = _globalDataTable.Copy();
            staticCompleteDataTableWithPaths.strReviewPointsPrefix = _strID;
        }
    }
}
