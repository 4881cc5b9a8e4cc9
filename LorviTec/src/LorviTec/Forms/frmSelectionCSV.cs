/*
 * Lets the user map columns of an already-read point table onto the roles ID, X1, Y1, optional
 * X2/Y2, Z1, DESC, USE and up to six photo and six sketch name columns. The mapped rows are then
 * appended to a copy of the caller's point table. Each role button relabels the grid column under
 * the current cell, and the OK handler reads cells by those labels. Folders for each image slot
 * live in the static PhotoPath and SketchPath arrays, which are read on load and written on OK. On
 * OK the code checks the required roles and looks for the image files. It skips repeated X1/Y1
 * locations, runs an extents check and publishes the result to
 * staticCompleteDataTableWithPaths.CompleteDataTable.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using MapWinGIS;

using DataColumn = System.Data.DataColumn;

namespace LorviTec.Forms
{
    /// <summary>
    /// The caller passes the tables in through the constructor and gets the imported points back
    /// only through staticCompleteDataTableWithPaths, never through a return value.
    /// </summary>
    public class frmSelectionCSV : Form
    {
        /// <summary>
        /// Joined with a slot number 0 to 5 to form role names such as PHOTO_2 or SKETCH_0; the
        /// target table must have columns with these names, because the OK handler writes into them
        /// by name.
        /// </summary>
        private const  string             _strPhoto = "PHOTO_";
        private const  string             _strSketch = "SKETCH_";
        // ----------------
        private int                       _intDynamicButtonCount = -1;
        /// <summary>
        /// Copy of the caller's point table made in the constructor; imported rows are appended
        /// here, and only a further copy of it is published on success.
        /// </summary>
        public  DataTable                 _globalDataTable = new DataTable();
        /// <summary>
        /// Copy of the raw rows that the grid is bound to; its column count sets the extra-slot
        /// budget on load, and its row count drives the import loop and the summary message.
        /// </summary>
        private DataTable                 _csvMultipleReadDataTable = new DataTable();
        /// <summary>
        /// Used after import: the shapefile is preferred when its file exists on disk, otherwise
        /// the extents are used if they are not null.
        /// </summary>
        private Shapefile                 _SHPfile = new Shapefile();
        private Extents                   _Extents = new Extents();
        /// <summary>
        /// When false, X2/Y2 are hidden and OK requires only ID, X1 and Y1 to be assigned.
        /// </summary>
        private bool                      m_bcoor2 = false;

        /// <summary>
        /// Array position equals the slot number, because the click handlers index these arrays
        /// directly, while other code takes the slot from toint of the radio button's name; the two
        /// must agree.
        /// </summary>
        private CtrlEntry[]               m_photoctrls;
        private CtrlEntry[]               m_sketchctrls;

        private IContainer components = null;

        private DataGridView dataGridView1;
        private Button btnOK;
        private Button btnCancel;
        private TextBox txtBoxPhotoImageFolderPath_0;
        private TextBox txtBoxSketchImageFolderPath_0;
        private Button btnGetPhotoImageFolderPath_0;
        private Button btnGetSketchImageFolderPath_0;
        private RadioButton radioBtnID;
        private RadioButton radioBtnX1;
        private RadioButton radioBtnY1;
        private RadioButton radioBtnPhoto_0;
        private RadioButton radioBtnSketch_0;
        private Button btnSketchAdd;
        private Button btnPhotoAdd;
        private RadioButton radioBtnPhoto_5;
        private RadioButton radioBtnPhoto_4;
        private RadioButton radioBtnPhoto_3;
        private RadioButton radioBtnPhoto_2;
        private RadioButton radioBtnPhoto_1;
        private Button btnGetSketchImageFolderPath_5;
        private TextBox txtBoxSketchImageFolderPath_5;
        private Button btnGetSketchImageFolderPath_4;
        private TextBox txtBoxSketchImageFolderPath_4;
        private Button btnGetSketchImageFolderPath_3;
        private TextBox txtBoxSketchImageFolderPath_3;
        private Button btnGetSketchImageFolderPath_2;
        private TextBox txtBoxSketchImageFolderPath_2;
        private Button btnGetSketchImageFolderPath_1;
        private TextBox txtBoxSketchImageFolderPath_1;
        private Button btnGetPhotoImageFolderPath_5;
        private TextBox txtBoxPhotoImageFolderPath_5;
        private Button btnGetPhotoImageFolderPath_4;
        private TextBox txtBoxPhotoImageFolderPath_4;
        private Button btnGetPhotoImageFolderPath_3;
        private TextBox txtBoxPhotoImageFolderPath_3;
        private Button btnGetPhotoImageFolderPath_2;
        private TextBox txtBoxPhotoImageFolderPath_2;
        private Button btnGetPhotoImageFolderPath_1;
        private TextBox txtBoxPhotoImageFolderPath_1;
        private RadioButton radioBtnSketch_5;
        private RadioButton radioBtnSketch_4;
        private RadioButton radioBtnSketch_3;
        private RadioButton radioBtnSketch_2;
        private RadioButton radioBtnSketch_1;
        private Label label2;
        private Label label1;
        private Label label3;
        private CheckBox cbIgnoreFirstRow;
        private RadioButton radioBtnUSE;
        private RadioButton m_radY2;
        private RadioButton m_radX2;
        private RadioButton m_radZ1;
        private RadioButton m_radDESC;

        /// <summary>
        /// Copies both tables so the form works on its own data, keeps the shapefile and extents by
        /// reference, and hides X2/Y2 unless two coordinate pairs are expected. InitializeComponent
        /// must run first because every following line uses controls it creates.
        /// </summary>
        public frmSelectionCSV(bool bcoor2, DataTable globalDataTable, DataTable csvMultipleReadDataTable, Shapefile SHPfile, Extents extents)
        {
            InitializeComponent();
            m_bcoor2 = bcoor2;
            if (!m_bcoor2)
                m_radX2.Enabled = m_radY2.Enabled = m_radX2.Visible = m_radY2.Visible = false;
            _globalDataTable = globalDataTable.Copy();
            _csvMultipleReadDataTable = csvMultipleReadDataTable.Copy();
            _SHPfile = SHPfile;
            _Extents = extents;
            // Each entry bundles one slot's radio button, folder box and browse button so they can
            // be shown or disabled together.
            m_photoctrls = new[] {
                new CtrlEntry(radioBtnPhoto_0, txtBoxPhotoImageFolderPath_0, btnGetPhotoImageFolderPath_0),
                new CtrlEntry(radioBtnPhoto_1, txtBoxPhotoImageFolderPath_1, btnGetPhotoImageFolderPath_1),
                new CtrlEntry(radioBtnPhoto_2, txtBoxPhotoImageFolderPath_2, btnGetPhotoImageFolderPath_2),
                new CtrlEntry(radioBtnPhoto_3, txtBoxPhotoImageFolderPath_3, btnGetPhotoImageFolderPath_3),
                new CtrlEntry(radioBtnPhoto_4, txtBoxPhotoImageFolderPath_4, btnGetPhotoImageFolderPath_4),
                new CtrlEntry(radioBtnPhoto_5, txtBoxPhotoImageFolderPath_5, btnGetPhotoImageFolderPath_5),
            };
            m_sketchctrls = new[] {
                new CtrlEntry(radioBtnSketch_0, txtBoxSketchImageFolderPath_0, btnGetSketchImageFolderPath_0),
                new CtrlEntry(radioBtnSketch_1, txtBoxSketchImageFolderPath_1, btnGetSketchImageFolderPath_1),
                new CtrlEntry(radioBtnSketch_2, txtBoxSketchImageFolderPath_2, btnGetSketchImageFolderPath_2),
                new CtrlEntry(radioBtnSketch_3, txtBoxSketchImageFolderPath_3, btnGetSketchImageFolderPath_3),
                new CtrlEntry(radioBtnSketch_4, txtBoxSketchImageFolderPath_4, btnGetSketchImageFolderPath_4),
                new CtrlEntry(radioBtnSketch_5, txtBoxSketchImageFolderPath_5, btnGetSketchImageFolderPath_5),
            };
        }

        /// <summary>
        /// Binds the grid to the raw table, makes every column read-only and unsortable, and
        /// restores slots that already have stored folders. With 8 table columns the two budget
        /// lines give 8 - 3 - 1 = 4 extra photo or sketch slots that the + buttons may reveal.
        /// </summary>
        private void frmSelectionCSV_Load(object sender, EventArgs e)
        {
            _intDynamicButtonCount = (_csvMultipleReadDataTable.Columns.Count - 3);  // See three buttons are there in the dateGrid window i.e {use, X1, Y1}
            _intDynamicButtonCount--;                                                // One photo slot (PHOTO_0) is always shown
            dataGridView1.DataSource = _csvMultipleReadDataTable;
            for (int i = 0; i < _csvMultipleReadDataTable.Columns.Count; i++)
            {
                dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[i].ReadOnly = true;
                // Headers are blanked so that no column counts as assigned until a role button
                // relabels it; the column Name set by data binding is not changed here.
                dataGridView1.Columns[i].HeaderText = "";
            }
            // Whole-column selection, one column at a time, so CurrentCellAddress.X identifies the
            // column that the next role button will label.
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullColumnSelect;
            dataGridView1.Columns[0].Selected = true;
            dataGridView1.MultiSelect = false;
            dataGridView1.Refresh();

            string path;

            // Slots that already have a stored folder are shown with that path and disabled, so a
            // folder kept from an earlier import cannot be changed in this form.
            foreach (var c in m_photoctrls)
            {
                // The slot number is what toint yields from the radio button's name; it indexes
                // the six-entry static path array.
                path = staticCompleteDataTableWithPaths.PhotoPath[c.R.Name.toint()];
                if (path.isnotempty())
                {
                    c.T.Text = path;
                    c.Visible = true;
                    c.Enabled = false;
                }
            }
            // Sketch
            foreach (var c in m_sketchctrls)
            {
                path = staticCompleteDataTableWithPaths.SketchPath[c.R.Name.toint()];
                if (path.isnotempty())
                {
                    c.T.Text = path;
                    c.Visible = true;
                    c.Enabled = false;
                }
            }

            ToolTip ToolTip1 = new ToolTip();
            ToolTip1.AutoPopDelay = 1000;
            ToolTip1.InitialDelay = 500;
            ToolTip1.ReshowDelay = 500;
            ToolTip1.ShowAlways = true;

            ToolTip1.SetToolTip(this.btnPhotoAdd, "Click this button to add new column names for photos");
            ToolTip1.SetToolTip(this.btnSketchAdd, "Click this button to add new column names for sketches");
        }

        /// <summary>
        /// Validates the role assignments, checks image files, then appends each valid,
        /// non-duplicate row to _globalDataTable. It runs the extents check, reports omitted
        /// points, and publishes the table and closes only when rows exist; every early return
        /// leaves the form open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            bool bPhotoCheck = true;
            bool bOK4Import = false;
            bool bOK4Photo = true;
            bool bOK4Sketch = true;
            int iDupPtCount = 0;

            // With two coordinate pairs the headers ID, X1, Y1, X2 and Y2 give colcount 5; if only
            // four of them are assigned, the import is refused with the message below.
            int colcount = 0;
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
                if (dataGridView1.Columns[i].HeaderText.islikeoneof("ID", "X1", "X2", "Y1", "Y2")) colcount++;

            if (colcount == (m_bcoor2 ? 5 : 3))
                bOK4Import = true;

            // Extra photo slots without PHOTO_0 are refused unless slot 0 already has a stored
            // folder, and the same applies to sketches. The photo rules write bOK4Photo and the
            // sketch rules write bOK4Sketch, so each pair decides only for its own kind.
            if (dataGridView1.Columns.Count > 3)
            {
                //Check for photo usage validity
                if ((dataGridView1.Columns.Contains("PHOTO_1") || dataGridView1.Columns.Contains("PHOTO_2") || dataGridView1.Columns.Contains("PHOTO_3") || dataGridView1.Columns.Contains("PHOTO_4") || dataGridView1.Columns.Contains("PHOTO_5")) && (dataGridView1.Columns.Contains("PHOTO_0") == false))
                {
                    bOK4Photo = false;
                }
                if ((dataGridView1.Columns.Contains("PHOTO_1") || dataGridView1.Columns.Contains("PHOTO_2") || dataGridView1.Columns.Contains("PHOTO_3") || dataGridView1.Columns.Contains("PHOTO_4") || dataGridView1.Columns.Contains("PHOTO_5")) && (staticCompleteDataTableWithPaths.PhotoPath[0] != ""))
                {
                    bOK4Photo = true;
                }

                //Check for sketch usage validity
                if ((dataGridView1.Columns.Contains("SKETCH_1") || dataGridView1.Columns.Contains("SKETCH_2") || dataGridView1.Columns.Contains("SKETCH_3") || dataGridView1.Columns.Contains("SKETCH_4") || dataGridView1.Columns.Contains("SKETCH_5")) && (dataGridView1.Columns.Contains("SKETCH_0") == false))
                {
                    bOK4Sketch = false;
                }
                if ((dataGridView1.Columns.Contains("SKETCH_1") || dataGridView1.Columns.Contains("SKETCH_2") || dataGridView1.Columns.Contains("SKETCH_3") || dataGridView1.Columns.Contains("SKETCH_4") || dataGridView1.Columns.Contains("SKETCH_5")) && (staticCompleteDataTableWithPaths.SketchPath[0] != ""))
                {
                    bOK4Sketch = true;
                }
            }
            //-------------------------------------
            if (bOK4Import == false)
            {
                "The columns ID, X1, Y1{0} are not selected. Please try again with these column selected.".format(m_bcoor2 ? ", X2, Y2" : "").msgbox_e();
                return;
            }
            if (!bOK4Photo || !bOK4Sketch)
            {
                "If photos or sketches are being used, PHOTO_0 or SKETCH_0 must be selected respectively.".msgbox_e();
                return;
            }


            //Do photo verifications only if X1, X2, Y1, Y2 are genuine
            if (bOK4Import)
            {
                // doPhotosExist returns false only when files are missing and the user answered No
                // to continuing.
                bPhotoCheck = doPhotosExist();
                if (bPhotoCheck == false)
                {
                    // Only radio buttons placed directly on the form are unchecked; because
                    // bPhotoCheck is false, the whole import block below is skipped.
                    foreach (Control lc in this.Controls)
                    {
                        if (lc is RadioButton) ((RadioButton)lc).Checked = false;
                    }

                    //if user presses OK when radio celss are unchecked, the form must not close
                }
            }


            if (bPhotoCheck)
            {
                validate dt = new validate();
                clsFileHandler fh = new clsFileHandler();
                clsExtentsCheck extCheck = new clsExtentsCheck();
                DataRow dtRow = null;
                //receive user selected character limit of ID
                int iIDLength = nsAccuracyAnalyst.staticAccuracyAnalystProperties._intIDLength;

                // Row 0 is skipped when Ignore First Row is checked; the image check and the
                // summary use the same one-row offset.
                int intAgain = 0;
                if (cbIgnoreFirstRow.Checked) intAgain = 1;

                // Non-empty folder boxes are saved to the static arrays before the row loop, so
                // later imports see them on load; empty boxes leave any stored path in place.
                foreach (var c in m_photoctrls)
                    if (c.T.Text.isnotempty()) staticCompleteDataTableWithPaths.PhotoPath[c.R.Name.toint()] = c.T.Text;
                foreach (var c in m_sketchctrls)
                    if (c.T.Text.isnotempty()) staticCompleteDataTableWithPaths.SketchPath[c.R.Name.toint()] = c.T.Text;

                // Cells are read through the grid, whose column Names are the roles set by
                // SetSelectedColumnName, while the row count comes from the bound table.
                int intRowsBefore = _globalDataTable.Rows.Count;
                for (int row = intAgain; row < _csvMultipleReadDataTable.Rows.Count; row++)
                {
                    // A row that fails X1/Y1 validation ends the whole handler after its message.
                    // Rows added so far are taken out again, and the extents check, summary,
                    // publish and close are all skipped.
                    if (dt.validation(dataGridView1.Rows[row].Cells["X1"].Value.ToString()) && dt.validation(dataGridView1.Rows[row].Cells["Y1"].Value.ToString()))
                    {   
                        // A true result means the X1/Y1 location is already in the table; the row
                        // is counted as a duplicate and not added.
                        bool bExist = fh.checkCSVptRepetitions(ref _globalDataTable, dataGridView1.Rows[row].Cells["X1"].Value.todouble(),
                            dataGridView1.Rows[row].Cells["Y1"].Value.todouble());

                        if (bExist == false)
                        {
                            dtRow = _globalDataTable.NewRow();

                            //truncate the ID column to Max. characters defined by the user in the properties
                            string strID = dataGridView1.Rows[row].Cells["ID"].Value.str();
                            if (strID.Length > iIDLength)
                                strID = strID.Substring(0, iIDLength);
                            dtRow["ID"] = strID; 
                            dtRow["X1"] = dataGridView1.Rows[row].Cells["X1"].Value.todouble();
                            dtRow["Y1"] = dataGridView1.Rows[row].Cells["Y1"].Value.todouble();
                            // Z1 stays unset when no column was given that role.
                            if (dataGridView1.Columns.Contains("Z1"))
                                dtRow["Z1"] = dataGridView1.Rows[row].Cells["Z1"].Value.todouble();

                            dtRow["DESC"] = dataGridView1.Columns.Contains("DESC") ? dataGridView1.Rows[row].Cells["DESC"].Value : "";

                            // X2 and Y2 are written only when both cells are non-empty; a row with
                            // either one blank keeps neither value.
                            if (m_bcoor2 && dataGridView1.Rows[row].Cells["X2"].Value.str().isnotempty() && dataGridView1.Rows[row].Cells["Y2"].Value.str().isnotempty())
                            {
                                dtRow["X2"] = dataGridView1.Rows[row].Cells["X2"].Value.todouble();
                                dtRow["Y2"] = dataGridView1.Rows[row].Cells["Y2"].Value.todouble();
                            }
                            //If there is no "USE" column in user file
                            bool blnUse;
                            if (dataGridView1.Columns.Contains("USE") && bool.TryParse(Convert.ToString(dataGridView1.Rows[row].Cells["USE"].Value), out blnUse))
                            {
                                dtRow["USE"] = blnUse;
                            }
                            else
                            {
                                dtRow["USE"] = true;
                            }

                            // j runs over the grid column count, but only PHOTO_j and SKETCH_j
                            // names that exist as columns are handled, which limits the work to
                            // assigned slots.
                            int iColCount = dataGridView1.Columns.Count;
                            for (int j = 0; j < iColCount; j++)
                            {
                                if (dataGridView1.Columns.Contains(_strPhoto + j.ToString()))
                                {
                                    // Strips any extension and writes the bare name back to the
                                    // grid. Path.ChangeExtension with an empty extension keeps the
                                    // dot, so "IMG_07.jpg" becomes "IMG_07.", and Remove drops
                                    // that trailing dot to give "IMG_07".
                                    if (Path.HasExtension(dataGridView1.Rows[row].Cells[_strPhoto + j.ToString()].Value.str()))
                                    {
                                        var vv = dataGridView1.Rows[row].Cells[_strPhoto + j.ToString()].Value.str();
                                        var theFile = Path.ChangeExtension(vv, "");
                                        var fileName = theFile.Remove(theFile.Length - 1, 1);
                                        dataGridView1.Rows[row].Cells[_strPhoto + j.ToString()].Value = fileName;
                                    }
                                    dtRow[_strPhoto + j.ToString()] = dataGridView1.Rows[row].Cells[_strPhoto + j.ToString()].Value.str();
                                }
                                // Same extension stripping for sketch names, whose target columns
                                // are SKETCH_j.
                                if (dataGridView1.Columns.Contains(_strSketch + j.ToString()))
                                {
                                    if (Path.HasExtension(dataGridView1.Rows[row].Cells[_strSketch + j.ToString()].Value.str()))
                                    {
                                        var vv = dataGridView1.Rows[row].Cells[_strSketch + j.ToString()].Value.str();
                                        var theFile = Path.ChangeExtension(vv, "");
                                        var fileName = theFile.Remove(theFile.Length - 1, 1);
                                        dataGridView1.Rows[row].Cells[_strSketch + j.ToString()].Value = fileName;
                                    }
                                    dtRow[_strSketch + j.ToString()] = dataGridView1.Rows[row].Cells[_strSketch + j.ToString()].Value.str();
                                }                                  
                            }
                            
                            //if there are photos
                            if (dataGridView1.Columns.Contains("PHOTO_0"))
                            {
                                dtRow["defaultReportPhoto"] = 0;
                            }
                            //if there are no photos : JUST SKETCH
                            else if (dataGridView1.Columns.Contains("SKETCH_0"))
                            {
                                dtRow["defaultReportPhoto"] = 6;
                            }

                            _globalDataTable.Rows.Add(dtRow);
                        }
                        else
                        {
                            iDupPtCount++;
                        }
                    }
                    else
                    {
                        while (_globalDataTable.Rows.Count > intRowsBefore) _globalDataTable.Rows.RemoveAt(intRowsBefore);
                        return;
                    }
                }

                //automatically check for shapefile
                if (_SHPfile != null && File.Exists(_SHPfile.Filename))
                {
                    extCheck.checkWithoutExtents(ref _globalDataTable, _SHPfile);
                    _globalDataTable = extCheck.SortDataTableOutofBounds(_globalDataTable.Copy()).Copy();
                }
                //no auto check for extent selection, user can chose while file opening for AA
                else if (_Extents != null)
                {
                    extCheck.checkWithExtents(ref _globalDataTable, _Extents);
                    _globalDataTable = extCheck.SortDataTableOutofBounds(_globalDataTable.Copy()).Copy();
                }

                // first mirrors intAgain, so the skipped row is reported among the omitted points.
                // For example, 100 rows with the first row ignored and 4 duplicates reports 95
                // added and 5 omitted. The message appears only when at least one duplicate was
                // found.
                var first = 0;
                if (cbIgnoreFirstRow.Checked)
                {
                    first++;
                }

                if (iDupPtCount > 0)
                {
                    MessageBox.Show("Out of " + _csvMultipleReadDataTable.Rows.Count.ToString() + " points. " +
                        (_csvMultipleReadDataTable.Rows.Count - (iDupPtCount + first)).ToString() + " were added and " +
                        (iDupPtCount + first).ToString() + " points were omitted because of duplicate locations.",
                                    "Points Omitted");
                }

                // An empty result publishes nothing and keeps the form open.
                if (_globalDataTable.Rows.Count > 0)
                {
                    staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();
                    Close();
                }
            }
        }

        /// <summary>
        /// Adds to _globalDataTable one string column for each non-empty grid header it lacks. Grid
        /// columns are indexed by the bound table's column count, so the grid and the table must
        /// have the same number of columns.
        /// </summary>
        private void CreateGlobalDataTableWithNewColums()
        {
            for (int i = 0; i < _csvMultipleReadDataTable.Columns.Count; i++)
            {
                if (!_globalDataTable.Columns.Contains(dataGridView1.Columns[i].HeaderText) && !String.IsNullOrEmpty(dataGridView1.Columns[i].HeaderText))
                {
                    _globalDataTable.Columns.Add(dataGridView1.Columns[i].HeaderText);
                }
            }
        }

        /// <summary>
        /// Closes without touching the static paths or the published table.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Wired to Click in InitializeComponent despite its name; the ID role is assigned only
        /// after CheckIDColumn accepts the current column.
        /// </summary>
        private void radioBtnID_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnID.Checked == true && CheckIDColumn(dataGridView1.CurrentCellAddress.X)) SetSelectedColumnName("ID");
        }

        //checks the ID column : on basis of the user preference of charcaters limit defined for the length of ID field
        private bool CheckIDColumn(int intColumnNo)
        {
            // Uses the same length limit as the OK handler. If the user answers No, the method
            // returns false and nothing is changed. If the user answers Yes, every over-long ID in
            // the chosen column is cut to the limit and true is returned.
            int iIDLength = nsAccuracyAnalyst.staticAccuracyAnalystProperties._intIDLength;
            //case 1: forewarn the user about truncation
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                var strID = dataGridView1.Rows[i].Cells[intColumnNo].Value.ToString();
                if (strID.Length > iIDLength)
                {
                    // break stops at the first over-long ID, so the question is asked at most
                    // once.
                    if (!($"The length of one or more IDs is higher than maximum allowed characters of '{iIDLength}', thus the IDs will be truncated. Do you want to continue?".msgbox_iq())) return false;
                    break;
                }
            }

            //case 2: truncate the ID columns
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                var strID = dataGridView1.Rows[i].Cells[intColumnNo].Value.ToString();
                if (strID.Length > iIDLength)
                {
                    strID = strID.Substring(0, iIDLength);
                    // The truncated ID is written into the grid cell, which the OK handler later
                    // reads and truncates again only if still too long.
                    dataGridView1.Rows[i].Cells[intColumnNo].Value = strID;
                }
            }

            return true;

        }

        /// <summary>
        /// Assigns a role to the column under the current cell after clearing it from any other
        /// column, so each role sits on at most one column. Name is set along with the header
        /// because the OK handler finds cells by column Name. A column whose role moves away is
        /// left with an empty header and an empty Name.
        /// </summary>
        private void SetSelectedColumnName(string scolname)
        {
            //Clear the previous designation columns
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                if (dataGridView1.Columns[i].HeaderText.islike(scolname))
                {
                    dataGridView1.Columns[i].HeaderText = "";
                    dataGridView1.Columns[i].Name = "";
                }
            }
            //Set the current user preferenced designation column 
            dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = scolname;
            dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = scolname;

            dataGridView1.Refresh();
        }

        private void radioBtnX1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnX1.Checked == true) SetSelectedColumnName("X1");
        }

        private void radioBtnY1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnY1.Checked == true) SetSelectedColumnName("Y1");
        }

        /// <summary>
        /// X2/Y2 handlers run on click and act only when their button is checked; both are hidden
        /// when a single coordinate pair is expected.
        /// </summary>
        private void m_radX2_Click(object sender, EventArgs e)
        {
            if (m_radX2.Checked == true) SetSelectedColumnName("X2");
        }

        private void m_radY2_Click(object sender, EventArgs e)
        {
            if (m_radY2.Checked == true) SetSelectedColumnName("Y2");
        }

        /// <summary>
        /// Returns the first photo folder box, then the first sketch folder box, whose text names
        /// an existing directory, or null when none does; used as a fallback start folder.
        /// </summary>
        private string GetAnyStartFolder()
        {
            foreach (var c in m_photoctrls) if (Directory.Exists(c.T.Text)) return c.T.Text;
            foreach (var c in m_sketchctrls) if (Directory.Exists(c.T.Text)) return c.T.Text;
            return null;
        }

        /// <summary>
        /// Shared click logic for a photo or sketch slot. For example, the photo slot whose radio
        /// name yields 3 labels the current column "PHOTO_3". The folder browser opens at once only
        /// when the static array has no folder for that slot; the text box is not consulted.
        /// </summary>
        private void ClickCommon(CtrlEntry e, bool bphoto)
        {
            if (!e.R.Checked) return;
            var kount = e.R.Name.toint();
            string col = "{0}{1}".format(bphoto ? _strPhoto : _strSketch, kount);

            SetSelectedColumnName(col);
            string path = bphoto ? staticCompleteDataTableWithPaths.PhotoPath[kount] : staticCompleteDataTableWithPaths.SketchPath[kount];
            if (path.isempty())        
                imgFolderDialog2(e.T);
        }

        private void radioBtnPhoto_0_Click(object sender, EventArgs e)
        {
            ClickCommon(m_photoctrls[0], true);
        }

        private void radioBtnPhoto_1_Click(object sender, EventArgs e)
        {
            ClickCommon(m_photoctrls[1], true);
        }

        private void radioBtnPhoto_2_Click(object sender, EventArgs e)
        {
            ClickCommon(m_photoctrls[2], true);
        }

        private void radioBtnPhoto_3_Click(object sender, EventArgs e)
        {
            ClickCommon(m_photoctrls[3], true);
        }

        private void radioBtnPhoto_4_Click(object sender, EventArgs e)
        {
            ClickCommon(m_photoctrls[4], true);
        }

        private void radioBtnPhoto_5_Click(object sender, EventArgs e)
        {
            ClickCommon(m_photoctrls[5], true);
        }

        private void radioBtnSketch_0_Click(object sender, EventArgs e)
        {
            ClickCommon(m_sketchctrls[0], false);
        }

        private void radioBtnSketch_1_Click(object sender, EventArgs e)
        {
            ClickCommon(m_sketchctrls[1], false);
        }

        private void radioBtnSketch_2_Click(object sender, EventArgs e)
        {
            ClickCommon(m_sketchctrls[2], false);
        }

        private void radioBtnSketch_3_Click(object sender, EventArgs e)
        {
            ClickCommon(m_sketchctrls[3], false);
        }

        private void radioBtnSketch_4_Click(object sender, EventArgs e)
        {
            ClickCommon(m_sketchctrls[4], false);
        }

        private void radioBtnSketch_5_Click(object sender, EventArgs e)
        {
            ClickCommon(m_sketchctrls[5], false);
        }

        /// <summary>
        /// The slot-0 browse button acts only while that slot's radio button is checked; slots 1 to
        /// 5 follow the same rule further down.
        /// </summary>
        private void btnGetPhotoImageFolderPath_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_0.Checked)
                imgFolderDialog2(txtBoxPhotoImageFolderPath_0);
        }

        private void btnGetSketchImageFolderPath_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_0.Checked)
                imgFolderDialog2(txtBoxSketchImageFolderPath_0);
        }

        /// <summary>
        /// Reports grid data errors by showing the exception text to the user.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Exception.ToString().msgbox_e();
        }

        #region Buttons : Add New Column for Photos/Sketches
        /// <summary>
        /// Reveals the next hidden photo slot, prefills its stored folder and takes one from the
        /// budget, which the sketch button shares. For example, 7 table columns allow 7 - 3 - 1 = 3
        /// extra slots in total.
        /// </summary>
        private void btnPhotoAdd_Click(object sender, EventArgs e)
        {
            // With two or fewer table columns no slot can be added, and the button does nothing.
            if (_csvMultipleReadDataTable.Columns.Count <= 2) return;
            if (_intDynamicButtonCount <= 0)
            {
               "The total columns available are sufficient to select the columns being displayed.".msgbox_e();
                return;
            }

            foreach (var c in m_photoctrls)
            {
                // Visible slots, including those shown on load, are passed over so that the first
                // hidden slot is taken; when none is hidden, the limit message below is shown.
                if (c.R.Visible) continue;
                c.Visible = c.R.Visible = c.T.Visible = c.B.Visible = true;
                var kount = c.R.Name.toint();
                if (staticCompleteDataTableWithPaths.PhotoPath[kount].isnotempty()) c.T.Text = staticCompleteDataTableWithPaths.PhotoPath[kount];
                _intDynamicButtonCount--;
                return;
            }
            "Total Number of Photos supported are only 5 and Sketches are 5 implying a max total of 10 photographs can be appended for a point.".msgbox_e();
        }

        /// <summary>
        /// Sketch counterpart of btnPhotoAdd_Click; it draws on the same shared budget.
        /// </summary>
        private void btnSketchAdd_Click(object sender, EventArgs e)
        {
            if (_csvMultipleReadDataTable.Columns.Count <= 2) return;
            if (_intDynamicButtonCount <= 0)
            {
                "The total columns available are sufficient to select the columns being displayed.".msgbox_e();
                return;
            }
            foreach (var c in m_sketchctrls)
            {
                if (c.R.Visible) continue;
                c.Visible = c.R.Visible = c.T.Visible = c.B.Visible = true;
                var kount = c.R.Name.toint();
                if (staticCompleteDataTableWithPaths.SketchPath[kount].isnotempty()) c.T.Text = staticCompleteDataTableWithPaths.SketchPath[kount];
                _intDynamicButtonCount--;
                return;
            }
            "Total Number of Photos supported are only 5 and Sketches are 5 implying a max total of 10 photographs can be appended for a point.".msgbox_e();
        }

#endregion
        //***********check for image existence
        private bool doPhotosExist()
        {
            // Checks every column assigned a PHOTO_j or SKETCH_j role (j from 0 to 5) against the
            // folder stored for that slot and collects missing files. If any are missing, it asks
            // whether to continue. It returns true when nothing is missing or the user answers
            // Yes.
            List<string> nonExistingFileList = new List<string>();
            var strPath = "";
            var strFileName = "";
            string filePath = "";
            bool bExist = false;

            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                // A column matches only when both its header and its Name equal the role, which is
                // how SetSelectedColumnName leaves an assigned column.
                if (dataGridView1.Columns[i].HeaderText != "X1" && dataGridView1.Columns[i].HeaderText != "Y1" && dataGridView1.Columns[i].HeaderText != "ID")
                {
                    for (int j = 0; j < 6; j++)
                    {
                        //Check if it exsits in the columns
                        if (dataGridView1.Columns.Contains(_strPhoto + j.ToString()) && _strPhoto + j.ToString() == dataGridView1.Columns[i].HeaderText)
                        {
                            // The folder comes from the slot's text box when it is filled, else
                            // from the static path array for this slot.
                            strPath = m_photoctrls[j].T.Text.isnotempty() ? m_photoctrls[j].T.Text : staticCompleteDataTableWithPaths.PhotoPath[j];
                            filePath = checkNonExistingImagesCount(nonExistingFileList, strPath, ref strFileName, i);
                            break;
                        }
                        else if (dataGridView1.Columns.Contains(_strSketch + j.ToString()) && _strSketch + j.ToString() == dataGridView1.Columns[i].HeaderText)
                        {
                            strPath = m_sketchctrls[j].T.Text.isnotempty() ? m_sketchctrls[j].T.Text : staticCompleteDataTableWithPaths.SketchPath[j];
                            filePath = checkNonExistingImagesCount(nonExistingFileList, strPath, ref strFileName, i);
                            break;
                        }
                    }
                }
            }

            if (nonExistingFileList.Count == 0)
            {
                bExist = true;
            }
            else
            {
                String strNonExistingFileList = "";
                String prnStr;
                // Up to 10 missing paths are listed in full. With more, entries 0 to 9 are
                // listed, followed by the remaining count; for example, 25 missing paths list 10
                // entries and then "15 MORE FILES".
                if (nonExistingFileList.Count <= 10)
                {
                    for (int i = 0; i < nonExistingFileList.Count; i++)
                        strNonExistingFileList = strNonExistingFileList + "\n" + nonExistingFileList[i];
                }
                else
                {
                    for (int i = 0; i < 10; i++)
                        strNonExistingFileList = strNonExistingFileList + "\n" + nonExistingFileList[i];
                    strNonExistingFileList = strNonExistingFileList + "\n" + " .........." + (nonExistingFileList.Count - 10) + "  MORE FILES ............";
                }

                prnStr = "The following files do not exist in the image folder " + "\n"
                    + strNonExistingFileList + "\n\n" + "Do you want to Continue?";

                DialogResult ndr = MessageBox.Show(prnStr, @"LorviTec", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ndr == DialogResult.Yes)
                    bExist = true;
                else bExist = false;

            }

            return bExist;
        }

        /// <summary>
        /// For column i, starting at row 0 or row 1 depending on Ignore First Row, builds folder +
        /// "\" + cell value without any extension. The path is recorded when none of .jpg, .bmp,
        /// .jpeg, .png, .tif or
        /// .tiff exists there. An empty folder path skips the column. The list is the real output;
        /// the return value and strFileName only hold the last path and cell value.
        /// </summary>
        private string checkNonExistingImagesCount(List<string> nonExistingFileList, string strPath, ref string strFileName, int i)
        {
            var fullPath = "";
            int j = 0;
            if (cbIgnoreFirstRow.Checked) j = 1;

            if (strPath != "")
            {
                for (var jj = j; jj < dataGridView1.Rows.Count; jj++)
                {
                    strFileName = dataGridView1[i, jj].Value.ToString();
                    fullPath = strPath + "\\" + (Path.HasExtension(strFileName) ? Path.ChangeExtension(strFileName, null) : strFileName);
                    if (!File.Exists(fullPath + ".jpg") && !File.Exists(fullPath + ".bmp") && !File.Exists(fullPath + ".jpeg") &&
                        !File.Exists(fullPath + ".png") && !File.Exists(fullPath + ".tif") && !File.Exists(fullPath + ".tiff"))
                    {
                        nonExistingFileList.Add(fullPath);
                    }
                }
            }

            return fullPath;
        }

        /// <summary>
        /// Opens the folder browser starting from the control's current text and replaces that text
        /// with the result.
        /// </summary>
        private void imgFolderDialog2(Control c)
        {
            c.Text = imgFolderDialog(c.Text);
        }

        /// <summary>
        /// Start folder: the given path if it exists, else the first existing slot folder, else the
        /// process's current directory. On cancel, the given path is returned, or an empty string
        /// if it was null.
        /// </summary>
        private string imgFolderDialog(string scurpath)
        {
            using (FolderBrowserDialog FD = new FolderBrowserDialog())
            {
                FD.Description = "Select Photo/Sketch Image Directory";
                FD.SelectedPath = scurpath.isnotempty() && Directory.Exists(scurpath) ? scurpath : GetAnyStartFolder() ?? Directory.GetCurrentDirectory();
                FD.ShowNewFolderButton = true;
                return FD.ShowDialog() == DialogResult.OK ? FD.SelectedPath : scurpath ?? string.Empty;
            }
        }

        #region Other Repetitive Events
        /// <summary>
        /// Browse buttons for slots 1 to 5 open the folder browser only while their slot's radio
        /// button is checked.
        /// </summary>
        private void btnGetPhotoImageFolderPath_1_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_1.Checked)
                imgFolderDialog2(txtBoxPhotoImageFolderPath_1);
        }

        private void btnGetPhotoImageFolderPath_2_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_2.Checked)
                imgFolderDialog2(txtBoxPhotoImageFolderPath_2);
        }

        private void btnGetPhotoImageFolderPath_3_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_3.Checked)
                imgFolderDialog2(txtBoxPhotoImageFolderPath_3);
        }

        private void btnGetPhotoImageFolderPath_4_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_4.Checked)
                imgFolderDialog2(txtBoxPhotoImageFolderPath_4);
        }

        private void btnGetPhotoImageFolderPath_5_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_5.Checked)
                imgFolderDialog2(txtBoxPhotoImageFolderPath_5);
        }

        private void btnGetSketchImageFolderPath_1_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_1.Checked)
                imgFolderDialog2(txtBoxSketchImageFolderPath_1);
        }

        private void btnGetSketchImageFolderPath_2_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_2.Checked)
                imgFolderDialog2(txtBoxSketchImageFolderPath_2);
        }

        private void btnGetSketchImageFolderPath_3_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_3.Checked)
                imgFolderDialog2(txtBoxSketchImageFolderPath_3);
        }

        private void btnGetSketchImageFolderPath_4_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_4.Checked)
                imgFolderDialog2(txtBoxSketchImageFolderPath_4);
        }

        private void btnGetSketchImageFolderPath_5_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_5.Checked)
                imgFolderDialog2(txtBoxSketchImageFolderPath_5);
        }

        /// <summary>
        /// Assigns the USE role; at import, each row's USE cell gives its USE value.
        /// </summary>
        private void radioBtnUSE_Click(object sender, EventArgs e)
        {
            if (radioBtnUSE.Checked)
                SetSelectedColumnName("USE");
        }

        private void m_radZ1_Click(object sender, EventArgs e)
        {
            if (m_radZ1.Checked == true) SetSelectedColumnName("Z1");
        }

        private void m_radDESC_Click(object sender, EventArgs e)
        {
            if (m_radDESC.Checked == true) SetSelectedColumnName("DESC");
        }

        #endregion

#region SplitControllers
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Every role radio button raises its handler on Click, so the handlers
        /// named _CheckedChanged also run on click. Slots 1 to 5 start hidden and are revealed by
        /// the + buttons or by stored folders on load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionCSV));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtBoxPhotoImageFolderPath_0 = new System.Windows.Forms.TextBox();
            this.txtBoxSketchImageFolderPath_0 = new System.Windows.Forms.TextBox();
            this.btnGetPhotoImageFolderPath_0 = new System.Windows.Forms.Button();
            this.btnGetSketchImageFolderPath_0 = new System.Windows.Forms.Button();
            this.radioBtnID = new System.Windows.Forms.RadioButton();
            this.radioBtnX1 = new System.Windows.Forms.RadioButton();
            this.radioBtnY1 = new System.Windows.Forms.RadioButton();
            this.radioBtnPhoto_0 = new System.Windows.Forms.RadioButton();
            this.radioBtnSketch_0 = new System.Windows.Forms.RadioButton();
            this.m_radY2 = new System.Windows.Forms.RadioButton();
            this.m_radX2 = new System.Windows.Forms.RadioButton();
            this.radioBtnUSE = new System.Windows.Forms.RadioButton();
            this.cbIgnoreFirstRow = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radioBtnPhoto_5 = new System.Windows.Forms.RadioButton();
            this.radioBtnSketch_5 = new System.Windows.Forms.RadioButton();
            this.radioBtnPhoto_4 = new System.Windows.Forms.RadioButton();
            this.radioBtnPhoto_3 = new System.Windows.Forms.RadioButton();
            this.radioBtnSketch_4 = new System.Windows.Forms.RadioButton();
            this.radioBtnPhoto_2 = new System.Windows.Forms.RadioButton();
            this.radioBtnPhoto_1 = new System.Windows.Forms.RadioButton();
            this.radioBtnSketch_3 = new System.Windows.Forms.RadioButton();
            this.btnGetPhotoImageFolderPath_5 = new System.Windows.Forms.Button();
            this.radioBtnSketch_2 = new System.Windows.Forms.RadioButton();
            this.txtBoxPhotoImageFolderPath_5 = new System.Windows.Forms.TextBox();
            this.btnGetPhotoImageFolderPath_4 = new System.Windows.Forms.Button();
            this.radioBtnSketch_1 = new System.Windows.Forms.RadioButton();
            this.txtBoxPhotoImageFolderPath_4 = new System.Windows.Forms.TextBox();
            this.btnGetPhotoImageFolderPath_3 = new System.Windows.Forms.Button();
            this.txtBoxPhotoImageFolderPath_3 = new System.Windows.Forms.TextBox();
            this.txtBoxSketchImageFolderPath_1 = new System.Windows.Forms.TextBox();
            this.btnGetPhotoImageFolderPath_2 = new System.Windows.Forms.Button();
            this.btnGetSketchImageFolderPath_1 = new System.Windows.Forms.Button();
            this.txtBoxPhotoImageFolderPath_2 = new System.Windows.Forms.TextBox();
            this.txtBoxSketchImageFolderPath_2 = new System.Windows.Forms.TextBox();
            this.btnGetPhotoImageFolderPath_1 = new System.Windows.Forms.Button();
            this.btnGetSketchImageFolderPath_2 = new System.Windows.Forms.Button();
            this.txtBoxPhotoImageFolderPath_1 = new System.Windows.Forms.TextBox();
            this.btnGetSketchImageFolderPath_5 = new System.Windows.Forms.Button();
            this.txtBoxSketchImageFolderPath_3 = new System.Windows.Forms.TextBox();
            this.txtBoxSketchImageFolderPath_5 = new System.Windows.Forms.TextBox();
            this.btnGetSketchImageFolderPath_3 = new System.Windows.Forms.Button();
            this.btnGetSketchImageFolderPath_4 = new System.Windows.Forms.Button();
            this.txtBoxSketchImageFolderPath_4 = new System.Windows.Forms.TextBox();
            this.btnSketchAdd = new System.Windows.Forms.Button();
            this.btnPhotoAdd = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.m_radZ1 = new System.Windows.Forms.RadioButton();
            this.m_radDESC = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Location = new System.Drawing.Point(12, 181);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(890, 317);
            this.dataGridView1.TabIndex = 50;
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(746, 504);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 52;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(827, 504);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 53;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtBoxPhotoImageFolderPath_0
            // 
            this.txtBoxPhotoImageFolderPath_0.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBoxPhotoImageFolderPath_0.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtBoxPhotoImageFolderPath_0.Location = new System.Drawing.Point(228, 22);
            this.txtBoxPhotoImageFolderPath_0.Name = "txtBoxPhotoImageFolderPath_0";
            this.txtBoxPhotoImageFolderPath_0.Size = new System.Drawing.Size(205, 20);
            this.txtBoxPhotoImageFolderPath_0.TabIndex = 11;
            // 
            // txtBoxSketchImageFolderPath_0
            // 
            this.txtBoxSketchImageFolderPath_0.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBoxSketchImageFolderPath_0.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtBoxSketchImageFolderPath_0.Location = new System.Drawing.Point(614, 22);
            this.txtBoxSketchImageFolderPath_0.Name = "txtBoxSketchImageFolderPath_0";
            this.txtBoxSketchImageFolderPath_0.Size = new System.Drawing.Size(205, 20);
            this.txtBoxSketchImageFolderPath_0.TabIndex = 31;
            // 
            // btnGetPhotoImageFolderPath_0
            // 
            this.btnGetPhotoImageFolderPath_0.Location = new System.Drawing.Point(439, 21);
            this.btnGetPhotoImageFolderPath_0.Name = "btnGetPhotoImageFolderPath_0";
            this.btnGetPhotoImageFolderPath_0.Size = new System.Drawing.Size(34, 20);
            this.btnGetPhotoImageFolderPath_0.TabIndex = 12;
            this.btnGetPhotoImageFolderPath_0.Text = "...";
            this.btnGetPhotoImageFolderPath_0.UseVisualStyleBackColor = true;
            this.btnGetPhotoImageFolderPath_0.Click += new System.EventHandler(this.btnGetPhotoImageFolderPath_Click);
            // 
            // btnGetSketchImageFolderPath_0
            // 
            this.btnGetSketchImageFolderPath_0.Location = new System.Drawing.Point(825, 21);
            this.btnGetSketchImageFolderPath_0.Name = "btnGetSketchImageFolderPath_0";
            this.btnGetSketchImageFolderPath_0.Size = new System.Drawing.Size(34, 20);
            this.btnGetSketchImageFolderPath_0.TabIndex = 32;
            this.btnGetSketchImageFolderPath_0.Text = "...";
            this.btnGetSketchImageFolderPath_0.UseVisualStyleBackColor = true;
            this.btnGetSketchImageFolderPath_0.Click += new System.EventHandler(this.btnGetSketchImageFolderPath_Click);
            // 
            // radioBtnID
            // 
            this.radioBtnID.AutoSize = true;
            this.radioBtnID.Location = new System.Drawing.Point(12, 35);
            this.radioBtnID.Name = "radioBtnID";
            this.radioBtnID.Size = new System.Drawing.Size(36, 17);
            this.radioBtnID.TabIndex = 1;
            this.radioBtnID.TabStop = true;
            this.radioBtnID.Text = "ID";
            this.radioBtnID.UseVisualStyleBackColor = true;
            this.radioBtnID.Click += new System.EventHandler(this.radioBtnID_CheckedChanged);
            // 
            // radioBtnX1
            // 
            this.radioBtnX1.AutoSize = true;
            this.radioBtnX1.Location = new System.Drawing.Point(12, 58);
            this.radioBtnX1.Name = "radioBtnX1";
            this.radioBtnX1.Size = new System.Drawing.Size(38, 17);
            this.radioBtnX1.TabIndex = 2;
            this.radioBtnX1.TabStop = true;
            this.radioBtnX1.Text = "X1";
            this.radioBtnX1.UseVisualStyleBackColor = true;
            this.radioBtnX1.Click += new System.EventHandler(this.radioBtnX1_CheckedChanged);
            // 
            // radioBtnY1
            // 
            this.radioBtnY1.AutoSize = true;
            this.radioBtnY1.Location = new System.Drawing.Point(56, 58);
            this.radioBtnY1.Name = "radioBtnY1";
            this.radioBtnY1.Size = new System.Drawing.Size(38, 17);
            this.radioBtnY1.TabIndex = 3;
            this.radioBtnY1.TabStop = true;
            this.radioBtnY1.Text = "Y1";
            this.radioBtnY1.UseVisualStyleBackColor = true;
            this.radioBtnY1.Click += new System.EventHandler(this.radioBtnY1_CheckedChanged);
            // 
            // radioBtnPhoto_0
            // 
            this.radioBtnPhoto_0.AutoSize = true;
            this.radioBtnPhoto_0.Location = new System.Drawing.Point(147, 23);
            this.radioBtnPhoto_0.Name = "radioBtnPhoto_0";
            this.radioBtnPhoto_0.Size = new System.Drawing.Size(75, 17);
            this.radioBtnPhoto_0.TabIndex = 10;
            this.radioBtnPhoto_0.TabStop = true;
            this.radioBtnPhoto_0.Text = "PHOTO_0";
            this.radioBtnPhoto_0.UseVisualStyleBackColor = true;
            this.radioBtnPhoto_0.Click += new System.EventHandler(this.radioBtnPhoto_0_Click);
            // 
            // radioBtnSketch_0
            // 
            this.radioBtnSketch_0.AutoSize = true;
            this.radioBtnSketch_0.Location = new System.Drawing.Point(528, 23);
            this.radioBtnSketch_0.Name = "radioBtnSketch_0";
            this.radioBtnSketch_0.Size = new System.Drawing.Size(80, 17);
            this.radioBtnSketch_0.TabIndex = 30;
            this.radioBtnSketch_0.TabStop = true;
            this.radioBtnSketch_0.Text = "SKETCH_0";
            this.radioBtnSketch_0.UseVisualStyleBackColor = true;
            this.radioBtnSketch_0.Click += new System.EventHandler(this.radioBtnSketch_0_Click);
            // 
            // m_radY2
            // 
            this.m_radY2.AutoSize = true;
            this.m_radY2.Location = new System.Drawing.Point(56, 129);
            this.m_radY2.Name = "m_radY2";
            this.m_radY2.Size = new System.Drawing.Size(38, 17);
            this.m_radY2.TabIndex = 7;
            this.m_radY2.TabStop = true;
            this.m_radY2.Text = "Y2";
            this.m_radY2.UseVisualStyleBackColor = true;
            this.m_radY2.Click += new System.EventHandler(this.m_radY2_Click);
            // 
            // m_radX2
            // 
            this.m_radX2.AutoSize = true;
            this.m_radX2.Location = new System.Drawing.Point(12, 129);
            this.m_radX2.Name = "m_radX2";
            this.m_radX2.Size = new System.Drawing.Size(38, 17);
            this.m_radX2.TabIndex = 6;
            this.m_radX2.TabStop = true;
            this.m_radX2.Text = "X2";
            this.m_radX2.UseVisualStyleBackColor = true;
            this.m_radX2.Click += new System.EventHandler(this.m_radX2_Click);
            // 
            // radioBtnUSE
            // 
            this.radioBtnUSE.AutoSize = true;
            this.radioBtnUSE.Location = new System.Drawing.Point(12, 12);
            this.radioBtnUSE.Name = "radioBtnUSE";
            this.radioBtnUSE.Size = new System.Drawing.Size(47, 17);
            this.radioBtnUSE.TabIndex = 0;
            this.radioBtnUSE.TabStop = true;
            this.radioBtnUSE.Text = "USE";
            this.radioBtnUSE.UseVisualStyleBackColor = true;
            this.radioBtnUSE.Click += new System.EventHandler(this.radioBtnUSE_Click);
            // 
            // cbIgnoreFirstRow
            // 
            this.cbIgnoreFirstRow.AutoSize = true;
            this.cbIgnoreFirstRow.Location = new System.Drawing.Point(12, 158);
            this.cbIgnoreFirstRow.Name = "cbIgnoreFirstRow";
            this.cbIgnoreFirstRow.Size = new System.Drawing.Size(103, 17);
            this.cbIgnoreFirstRow.TabIndex = 8;
            this.cbIgnoreFirstRow.Text = "Ignore First Row";
            this.cbIgnoreFirstRow.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(691, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "SKETCHES";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(304, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "PHOTOS";
            // 
            // radioBtnPhoto_5
            // 
            this.radioBtnPhoto_5.AutoSize = true;
            this.radioBtnPhoto_5.Location = new System.Drawing.Point(147, 153);
            this.radioBtnPhoto_5.Name = "radioBtnPhoto_5";
            this.radioBtnPhoto_5.Size = new System.Drawing.Size(75, 17);
            this.radioBtnPhoto_5.TabIndex = 26;
            this.radioBtnPhoto_5.TabStop = true;
            this.radioBtnPhoto_5.Text = "PHOTO_5";
            this.radioBtnPhoto_5.UseVisualStyleBackColor = true;
            this.radioBtnPhoto_5.Visible = false;
            this.radioBtnPhoto_5.Click += new System.EventHandler(this.radioBtnPhoto_5_Click);
            // 
            // radioBtnSketch_5
            // 
            this.radioBtnSketch_5.AutoSize = true;
            this.radioBtnSketch_5.Location = new System.Drawing.Point(528, 153);
            this.radioBtnSketch_5.Name = "radioBtnSketch_5";
            this.radioBtnSketch_5.Size = new System.Drawing.Size(80, 17);
            this.radioBtnSketch_5.TabIndex = 47;
            this.radioBtnSketch_5.TabStop = true;
            this.radioBtnSketch_5.Text = "SKETCH_5";
            this.radioBtnSketch_5.UseVisualStyleBackColor = true;
            this.radioBtnSketch_5.Visible = false;
            this.radioBtnSketch_5.Click += new System.EventHandler(this.radioBtnSketch_5_Click);
            // 
            // radioBtnPhoto_4
            // 
            this.radioBtnPhoto_4.AutoSize = true;
            this.radioBtnPhoto_4.Location = new System.Drawing.Point(147, 127);
            this.radioBtnPhoto_4.Name = "radioBtnPhoto_4";
            this.radioBtnPhoto_4.Size = new System.Drawing.Size(75, 17);
            this.radioBtnPhoto_4.TabIndex = 23;
            this.radioBtnPhoto_4.TabStop = true;
            this.radioBtnPhoto_4.Text = "PHOTO_4";
            this.radioBtnPhoto_4.UseVisualStyleBackColor = true;
            this.radioBtnPhoto_4.Visible = false;
            this.radioBtnPhoto_4.Click += new System.EventHandler(this.radioBtnPhoto_4_Click);
            // 
            // radioBtnPhoto_3
            // 
            this.radioBtnPhoto_3.AutoSize = true;
            this.radioBtnPhoto_3.Location = new System.Drawing.Point(147, 101);
            this.radioBtnPhoto_3.Name = "radioBtnPhoto_3";
            this.radioBtnPhoto_3.Size = new System.Drawing.Size(75, 17);
            this.radioBtnPhoto_3.TabIndex = 20;
            this.radioBtnPhoto_3.TabStop = true;
            this.radioBtnPhoto_3.Text = "PHOTO_3";
            this.radioBtnPhoto_3.UseVisualStyleBackColor = true;
            this.radioBtnPhoto_3.Visible = false;
            this.radioBtnPhoto_3.Click += new System.EventHandler(this.radioBtnPhoto_3_Click);
            // 
            // radioBtnSketch_4
            // 
            this.radioBtnSketch_4.AutoSize = true;
            this.radioBtnSketch_4.Location = new System.Drawing.Point(528, 127);
            this.radioBtnSketch_4.Name = "radioBtnSketch_4";
            this.radioBtnSketch_4.Size = new System.Drawing.Size(80, 17);
            this.radioBtnSketch_4.TabIndex = 44;
            this.radioBtnSketch_4.TabStop = true;
            this.radioBtnSketch_4.Text = "SKETCH_4";
            this.radioBtnSketch_4.UseVisualStyleBackColor = true;
            this.radioBtnSketch_4.Visible = false;
            this.radioBtnSketch_4.Click += new System.EventHandler(this.radioBtnSketch_4_Click);
            // 
            // radioBtnPhoto_2
            // 
            this.radioBtnPhoto_2.AutoSize = true;
            this.radioBtnPhoto_2.Location = new System.Drawing.Point(147, 75);
            this.radioBtnPhoto_2.Name = "radioBtnPhoto_2";
            this.radioBtnPhoto_2.Size = new System.Drawing.Size(75, 17);
            this.radioBtnPhoto_2.TabIndex = 17;
            this.radioBtnPhoto_2.TabStop = true;
            this.radioBtnPhoto_2.Text = "PHOTO_2";
            this.radioBtnPhoto_2.UseVisualStyleBackColor = true;
            this.radioBtnPhoto_2.Visible = false;
            this.radioBtnPhoto_2.Click += new System.EventHandler(this.radioBtnPhoto_2_Click);
            // 
            // radioBtnPhoto_1
            // 
            this.radioBtnPhoto_1.AutoSize = true;
            this.radioBtnPhoto_1.Location = new System.Drawing.Point(147, 49);
            this.radioBtnPhoto_1.Name = "radioBtnPhoto_1";
            this.radioBtnPhoto_1.Size = new System.Drawing.Size(75, 17);
            this.radioBtnPhoto_1.TabIndex = 14;
            this.radioBtnPhoto_1.TabStop = true;
            this.radioBtnPhoto_1.Text = "PHOTO_1";
            this.radioBtnPhoto_1.UseVisualStyleBackColor = true;
            this.radioBtnPhoto_1.Visible = false;
            this.radioBtnPhoto_1.Click += new System.EventHandler(this.radioBtnPhoto_1_Click);
            // 
            // radioBtnSketch_3
            // 
            this.radioBtnSketch_3.AutoSize = true;
            this.radioBtnSketch_3.Location = new System.Drawing.Point(528, 101);
            this.radioBtnSketch_3.Name = "radioBtnSketch_3";
            this.radioBtnSketch_3.Size = new System.Drawing.Size(80, 17);
            this.radioBtnSketch_3.TabIndex = 40;
            this.radioBtnSketch_3.TabStop = true;
            this.radioBtnSketch_3.Text = "SKETCH_3";
            this.radioBtnSketch_3.UseVisualStyleBackColor = true;
            this.radioBtnSketch_3.Visible = false;
            this.radioBtnSketch_3.Click += new System.EventHandler(this.radioBtnSketch_3_Click);
            // 
            // btnGetPhotoImageFolderPath_5
            // 
            this.btnGetPhotoImageFolderPath_5.Location = new System.Drawing.Point(439, 151);
            this.btnGetPhotoImageFolderPath_5.Name = "btnGetPhotoImageFolderPath_5";
            this.btnGetPhotoImageFolderPath_5.Size = new System.Drawing.Size(34, 20);
            this.btnGetPhotoImageFolderPath_5.TabIndex = 28;
            this.btnGetPhotoImageFolderPath_5.Text = "...";
            this.btnGetPhotoImageFolderPath_5.UseVisualStyleBackColor = true;
            this.btnGetPhotoImageFolderPath_5.Visible = false;
            this.btnGetPhotoImageFolderPath_5.Click += new System.EventHandler(this.btnGetPhotoImageFolderPath_5_Click);
            // 
            // radioBtnSketch_2
            // 
            this.radioBtnSketch_2.AutoSize = true;
            this.radioBtnSketch_2.Location = new System.Drawing.Point(528, 75);
            this.radioBtnSketch_2.Name = "radioBtnSketch_2";
            this.radioBtnSketch_2.Size = new System.Drawing.Size(80, 17);
            this.radioBtnSketch_2.TabIndex = 37;
            this.radioBtnSketch_2.TabStop = true;
            this.radioBtnSketch_2.Text = "SKETCH_2";
            this.radioBtnSketch_2.UseVisualStyleBackColor = true;
            this.radioBtnSketch_2.Visible = false;
            this.radioBtnSketch_2.Click += new System.EventHandler(this.radioBtnSketch_2_Click);
            // 
            // txtBoxPhotoImageFolderPath_5
            // 
            this.txtBoxPhotoImageFolderPath_5.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBoxPhotoImageFolderPath_5.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtBoxPhotoImageFolderPath_5.Location = new System.Drawing.Point(228, 152);
            this.txtBoxPhotoImageFolderPath_5.Name = "txtBoxPhotoImageFolderPath_5";
            this.txtBoxPhotoImageFolderPath_5.Size = new System.Drawing.Size(205, 20);
            this.txtBoxPhotoImageFolderPath_5.TabIndex = 27;
            this.txtBoxPhotoImageFolderPath_5.Visible = false;
            // 
            // btnGetPhotoImageFolderPath_4
            // 
            this.btnGetPhotoImageFolderPath_4.Location = new System.Drawing.Point(439, 125);
            this.btnGetPhotoImageFolderPath_4.Name = "btnGetPhotoImageFolderPath_4";
            this.btnGetPhotoImageFolderPath_4.Size = new System.Drawing.Size(34, 20);
            this.btnGetPhotoImageFolderPath_4.TabIndex = 25;
            this.btnGetPhotoImageFolderPath_4.Text = "...";
            this.btnGetPhotoImageFolderPath_4.UseVisualStyleBackColor = true;
            this.btnGetPhotoImageFolderPath_4.Visible = false;
            this.btnGetPhotoImageFolderPath_4.Click += new System.EventHandler(this.btnGetPhotoImageFolderPath_4_Click);
            // 
            // radioBtnSketch_1
            // 
            this.radioBtnSketch_1.AutoSize = true;
            this.radioBtnSketch_1.Location = new System.Drawing.Point(528, 49);
            this.radioBtnSketch_1.Name = "radioBtnSketch_1";
            this.radioBtnSketch_1.Size = new System.Drawing.Size(80, 17);
            this.radioBtnSketch_1.TabIndex = 34;
            this.radioBtnSketch_1.TabStop = true;
            this.radioBtnSketch_1.Text = "SKETCH_1";
            this.radioBtnSketch_1.UseVisualStyleBackColor = true;
            this.radioBtnSketch_1.Visible = false;
            this.radioBtnSketch_1.Click += new System.EventHandler(this.radioBtnSketch_1_Click);
            // 
            // txtBoxPhotoImageFolderPath_4
            // 
            this.txtBoxPhotoImageFolderPath_4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBoxPhotoImageFolderPath_4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtBoxPhotoImageFolderPath_4.Location = new System.Drawing.Point(228, 126);
            this.txtBoxPhotoImageFolderPath_4.Name = "txtBoxPhotoImageFolderPath_4";
            this.txtBoxPhotoImageFolderPath_4.Size = new System.Drawing.Size(205, 20);
            this.txtBoxPhotoImageFolderPath_4.TabIndex = 24;
            this.txtBoxPhotoImageFolderPath_4.Visible = false;
            // 
            // btnGetPhotoImageFolderPath_3
            // 
            this.btnGetPhotoImageFolderPath_3.Location = new System.Drawing.Point(439, 99);
            this.btnGetPhotoImageFolderPath_3.Name = "btnGetPhotoImageFolderPath_3";
            this.btnGetPhotoImageFolderPath_3.Size = new System.Drawing.Size(34, 20);
            this.btnGetPhotoImageFolderPath_3.TabIndex = 22;
            this.btnGetPhotoImageFolderPath_3.Text = "...";
            this.btnGetPhotoImageFolderPath_3.UseVisualStyleBackColor = true;
            this.btnGetPhotoImageFolderPath_3.Visible = false;
            this.btnGetPhotoImageFolderPath_3.Click += new System.EventHandler(this.btnGetPhotoImageFolderPath_3_Click);
            // 
            // txtBoxPhotoImageFolderPath_3
            // 
            this.txtBoxPhotoImageFolderPath_3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBoxPhotoImageFolderPath_3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtBoxPhotoImageFolderPath_3.Location = new System.Drawing.Point(228, 100);
            this.txtBoxPhotoImageFolderPath_3.Name = "txtBoxPhotoImageFolderPath_3";
            this.txtBoxPhotoImageFolderPath_3.Size = new System.Drawing.Size(205, 20);
            this.txtBoxPhotoImageFolderPath_3.TabIndex = 21;
            this.txtBoxPhotoImageFolderPath_3.Visible = false;
            // 
            // txtBoxSketchImageFolderPath_1
            // 
            this.txtBoxSketchImageFolderPath_1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBoxSketchImageFolderPath_1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtBoxSketchImageFolderPath_1.Location = new System.Drawing.Point(614, 48);
            this.txtBoxSketchImageFolderPath_1.Name = "txtBoxSketchImageFolderPath_1";
            this.txtBoxSketchImageFolderPath_1.Size = new System.Drawing.Size(205, 20);
            this.txtBoxSketchImageFolderPath_1.TabIndex = 35;
            this.txtBoxSketchImageFolderPath_1.Visible = false;
            // 
            // btnGetPhotoImageFolderPath_2
            // 
            this.btnGetPhotoImageFolderPath_2.Location = new System.Drawing.Point(439, 73);
            this.btnGetPhotoImageFolderPath_2.Name = "btnGetPhotoImageFolderPath_2";
            this.btnGetPhotoImageFolderPath_2.Size = new System.Drawing.Size(34, 20);
            this.btnGetPhotoImageFolderPath_2.TabIndex = 19;
            this.btnGetPhotoImageFolderPath_2.Text = "...";
            this.btnGetPhotoImageFolderPath_2.UseVisualStyleBackColor = true;
            this.btnGetPhotoImageFolderPath_2.Visible = false;
            this.btnGetPhotoImageFolderPath_2.Click += new System.EventHandler(this.btnGetPhotoImageFolderPath_2_Click);
            // 
            // btnGetSketchImageFolderPath_1
            // 
            this.btnGetSketchImageFolderPath_1.Location = new System.Drawing.Point(825, 47);
            this.btnGetSketchImageFolderPath_1.Name = "btnGetSketchImageFolderPath_1";
            this.btnGetSketchImageFolderPath_1.Size = new System.Drawing.Size(34, 20);
            this.btnGetSketchImageFolderPath_1.TabIndex = 36;
            this.btnGetSketchImageFolderPath_1.Text = "...";
            this.btnGetSketchImageFolderPath_1.UseVisualStyleBackColor = true;
            this.btnGetSketchImageFolderPath_1.Visible = false;
            this.btnGetSketchImageFolderPath_1.Click += new System.EventHandler(this.btnGetSketchImageFolderPath_1_Click);
            // 
            // txtBoxPhotoImageFolderPath_2
            // 
            this.txtBoxPhotoImageFolderPath_2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBoxPhotoImageFolderPath_2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtBoxPhotoImageFolderPath_2.Location = new System.Drawing.Point(228, 74);
            this.txtBoxPhotoImageFolderPath_2.Name = "txtBoxPhotoImageFolderPath_2";
            this.txtBoxPhotoImageFolderPath_2.Size = new System.Drawing.Size(205, 20);
            this.txtBoxPhotoImageFolderPath_2.TabIndex = 18;
            this.txtBoxPhotoImageFolderPath_2.Visible = false;
            // 
            // txtBoxSketchImageFolderPath_2
            // 
            this.txtBoxSketchImageFolderPath_2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBoxSketchImageFolderPath_2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtBoxSketchImageFolderPath_2.Location = new System.Drawing.Point(614, 74);
            this.txtBoxSketchImageFolderPath_2.Name = "txtBoxSketchImageFolderPath_2";
            this.txtBoxSketchImageFolderPath_2.Size = new System.Drawing.Size(205, 20);
            this.txtBoxSketchImageFolderPath_2.TabIndex = 38;
            this.txtBoxSketchImageFolderPath_2.Visible = false;
            // 
            // btnGetPhotoImageFolderPath_1
            // 
            this.btnGetPhotoImageFolderPath_1.Location = new System.Drawing.Point(439, 47);
            this.btnGetPhotoImageFolderPath_1.Name = "btnGetPhotoImageFolderPath_1";
            this.btnGetPhotoImageFolderPath_1.Size = new System.Drawing.Size(34, 20);
            this.btnGetPhotoImageFolderPath_1.TabIndex = 16;
            this.btnGetPhotoImageFolderPath_1.Text = "...";
            this.btnGetPhotoImageFolderPath_1.UseVisualStyleBackColor = true;
            this.btnGetPhotoImageFolderPath_1.Visible = false;
            this.btnGetPhotoImageFolderPath_1.Click += new System.EventHandler(this.btnGetPhotoImageFolderPath_1_Click);
            // 
            // btnGetSketchImageFolderPath_2
            // 
            this.btnGetSketchImageFolderPath_2.Location = new System.Drawing.Point(825, 73);
            this.btnGetSketchImageFolderPath_2.Name = "btnGetSketchImageFolderPath_2";
            this.btnGetSketchImageFolderPath_2.Size = new System.Drawing.Size(34, 20);
            this.btnGetSketchImageFolderPath_2.TabIndex = 39;
            this.btnGetSketchImageFolderPath_2.Text = "...";
            this.btnGetSketchImageFolderPath_2.UseVisualStyleBackColor = true;
            this.btnGetSketchImageFolderPath_2.Visible = false;
            this.btnGetSketchImageFolderPath_2.Click += new System.EventHandler(this.btnGetSketchImageFolderPath_2_Click);
            // 
            // txtBoxPhotoImageFolderPath_1
            // 
            this.txtBoxPhotoImageFolderPath_1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBoxPhotoImageFolderPath_1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtBoxPhotoImageFolderPath_1.Location = new System.Drawing.Point(228, 48);
            this.txtBoxPhotoImageFolderPath_1.Name = "txtBoxPhotoImageFolderPath_1";
            this.txtBoxPhotoImageFolderPath_1.Size = new System.Drawing.Size(205, 20);
            this.txtBoxPhotoImageFolderPath_1.TabIndex = 15;
            this.txtBoxPhotoImageFolderPath_1.Visible = false;
            // 
            // btnGetSketchImageFolderPath_5
            // 
            this.btnGetSketchImageFolderPath_5.Location = new System.Drawing.Point(825, 151);
            this.btnGetSketchImageFolderPath_5.Name = "btnGetSketchImageFolderPath_5";
            this.btnGetSketchImageFolderPath_5.Size = new System.Drawing.Size(34, 20);
            this.btnGetSketchImageFolderPath_5.TabIndex = 49;
            this.btnGetSketchImageFolderPath_5.Text = "...";
            this.btnGetSketchImageFolderPath_5.UseVisualStyleBackColor = true;
            this.btnGetSketchImageFolderPath_5.Visible = false;
            this.btnGetSketchImageFolderPath_5.Click += new System.EventHandler(this.btnGetSketchImageFolderPath_5_Click);
            // 
            // txtBoxSketchImageFolderPath_3
            // 
            this.txtBoxSketchImageFolderPath_3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBoxSketchImageFolderPath_3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtBoxSketchImageFolderPath_3.Location = new System.Drawing.Point(614, 100);
            this.txtBoxSketchImageFolderPath_3.Name = "txtBoxSketchImageFolderPath_3";
            this.txtBoxSketchImageFolderPath_3.Size = new System.Drawing.Size(205, 20);
            this.txtBoxSketchImageFolderPath_3.TabIndex = 42;
            this.txtBoxSketchImageFolderPath_3.Visible = false;
            // 
            // txtBoxSketchImageFolderPath_5
            // 
            this.txtBoxSketchImageFolderPath_5.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBoxSketchImageFolderPath_5.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtBoxSketchImageFolderPath_5.Location = new System.Drawing.Point(614, 152);
            this.txtBoxSketchImageFolderPath_5.Name = "txtBoxSketchImageFolderPath_5";
            this.txtBoxSketchImageFolderPath_5.Size = new System.Drawing.Size(205, 20);
            this.txtBoxSketchImageFolderPath_5.TabIndex = 48;
            this.txtBoxSketchImageFolderPath_5.Visible = false;
            // 
            // btnGetSketchImageFolderPath_3
            // 
            this.btnGetSketchImageFolderPath_3.Location = new System.Drawing.Point(825, 99);
            this.btnGetSketchImageFolderPath_3.Name = "btnGetSketchImageFolderPath_3";
            this.btnGetSketchImageFolderPath_3.Size = new System.Drawing.Size(34, 20);
            this.btnGetSketchImageFolderPath_3.TabIndex = 43;
            this.btnGetSketchImageFolderPath_3.Text = "...";
            this.btnGetSketchImageFolderPath_3.UseVisualStyleBackColor = true;
            this.btnGetSketchImageFolderPath_3.Visible = false;
            this.btnGetSketchImageFolderPath_3.Click += new System.EventHandler(this.btnGetSketchImageFolderPath_3_Click);
            // 
            // btnGetSketchImageFolderPath_4
            // 
            this.btnGetSketchImageFolderPath_4.Location = new System.Drawing.Point(825, 125);
            this.btnGetSketchImageFolderPath_4.Name = "btnGetSketchImageFolderPath_4";
            this.btnGetSketchImageFolderPath_4.Size = new System.Drawing.Size(34, 20);
            this.btnGetSketchImageFolderPath_4.TabIndex = 46;
            this.btnGetSketchImageFolderPath_4.Text = "...";
            this.btnGetSketchImageFolderPath_4.UseVisualStyleBackColor = true;
            this.btnGetSketchImageFolderPath_4.Visible = false;
            this.btnGetSketchImageFolderPath_4.Click += new System.EventHandler(this.btnGetSketchImageFolderPath_4_Click);
            // 
            // txtBoxSketchImageFolderPath_4
            // 
            this.txtBoxSketchImageFolderPath_4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBoxSketchImageFolderPath_4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtBoxSketchImageFolderPath_4.Location = new System.Drawing.Point(614, 126);
            this.txtBoxSketchImageFolderPath_4.Name = "txtBoxSketchImageFolderPath_4";
            this.txtBoxSketchImageFolderPath_4.Size = new System.Drawing.Size(205, 20);
            this.txtBoxSketchImageFolderPath_4.TabIndex = 45;
            this.txtBoxSketchImageFolderPath_4.Visible = false;
            // 
            // btnSketchAdd
            // 
            this.btnSketchAdd.Location = new System.Drawing.Point(865, 22);
            this.btnSketchAdd.Name = "btnSketchAdd";
            this.btnSketchAdd.Size = new System.Drawing.Size(37, 30);
            this.btnSketchAdd.TabIndex = 33;
            this.btnSketchAdd.Text = "+";
            this.btnSketchAdd.UseVisualStyleBackColor = true;
            this.btnSketchAdd.Click += new System.EventHandler(this.btnSketchAdd_Click);
            // 
            // btnPhotoAdd
            // 
            this.btnPhotoAdd.Location = new System.Drawing.Point(479, 22);
            this.btnPhotoAdd.Name = "btnPhotoAdd";
            this.btnPhotoAdd.Size = new System.Drawing.Size(37, 30);
            this.btnPhotoAdd.TabIndex = 13;
            this.btnPhotoAdd.Text = "+";
            this.btnPhotoAdd.UseVisualStyleBackColor = true;
            this.btnPhotoAdd.Click += new System.EventHandler(this.btnPhotoAdd_Click);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 507);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(324, 13);
            this.label3.TabIndex = 51;
            this.label3.Text = "Note. Select a column and then select an appropriate radio button. ";
            // 
            // m_radZ1
            // 
            this.m_radZ1.AutoSize = true;
            this.m_radZ1.Location = new System.Drawing.Point(12, 81);
            this.m_radZ1.Name = "m_radZ1";
            this.m_radZ1.Size = new System.Drawing.Size(91, 17);
            this.m_radZ1.TabIndex = 4;
            this.m_radZ1.TabStop = true;
            this.m_radZ1.Text = "Z1 (Elevation)";
            this.m_radZ1.UseVisualStyleBackColor = true;
            this.m_radZ1.Click += new System.EventHandler(this.m_radZ1_Click);
            // 
            // m_radDESC
            // 
            this.m_radDESC.AutoSize = true;
            this.m_radDESC.Location = new System.Drawing.Point(12, 106);
            this.m_radDESC.Name = "m_radDESC";
            this.m_radDESC.Size = new System.Drawing.Size(116, 17);
            this.m_radDESC.TabIndex = 5;
            this.m_radDESC.TabStop = true;
            this.m_radDESC.Text = "DESC (Description)";
            this.m_radDESC.UseVisualStyleBackColor = true;
            this.m_radDESC.Click += new System.EventHandler(this.m_radDESC_Click);
            // 
            // frmSelectionCSV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(914, 535);
            this.Controls.Add(this.m_radDESC);
            this.Controls.Add(this.m_radZ1);
            this.Controls.Add(this.m_radY2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_radX2);
            this.Controls.Add(this.radioBtnUSE);
            this.Controls.Add(this.cbIgnoreFirstRow);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.radioBtnPhoto_5);
            this.Controls.Add(this.radioBtnX1);
            this.Controls.Add(this.radioBtnSketch_5);
            this.Controls.Add(this.radioBtnID);
            this.Controls.Add(this.radioBtnPhoto_4);
            this.Controls.Add(this.txtBoxSketchImageFolderPath_4);
            this.Controls.Add(this.radioBtnPhoto_3);
            this.Controls.Add(this.radioBtnY1);
            this.Controls.Add(this.radioBtnSketch_4);
            this.Controls.Add(this.btnGetSketchImageFolderPath_4);
            this.Controls.Add(this.radioBtnPhoto_2);
            this.Controls.Add(this.txtBoxPhotoImageFolderPath_0);
            this.Controls.Add(this.radioBtnPhoto_1);
            this.Controls.Add(this.btnGetSketchImageFolderPath_3);
            this.Controls.Add(this.radioBtnSketch_3);
            this.Controls.Add(this.btnGetPhotoImageFolderPath_0);
            this.Controls.Add(this.btnGetPhotoImageFolderPath_5);
            this.Controls.Add(this.txtBoxSketchImageFolderPath_5);
            this.Controls.Add(this.txtBoxSketchImageFolderPath_0);
            this.Controls.Add(this.radioBtnPhoto_0);
            this.Controls.Add(this.radioBtnSketch_2);
            this.Controls.Add(this.txtBoxSketchImageFolderPath_3);
            this.Controls.Add(this.txtBoxPhotoImageFolderPath_5);
            this.Controls.Add(this.btnPhotoAdd);
            this.Controls.Add(this.btnGetSketchImageFolderPath_0);
            this.Controls.Add(this.btnGetSketchImageFolderPath_5);
            this.Controls.Add(this.btnGetPhotoImageFolderPath_4);
            this.Controls.Add(this.txtBoxPhotoImageFolderPath_1);
            this.Controls.Add(this.radioBtnSketch_1);
            this.Controls.Add(this.btnGetSketchImageFolderPath_2);
            this.Controls.Add(this.txtBoxPhotoImageFolderPath_4);
            this.Controls.Add(this.btnGetPhotoImageFolderPath_1);
            this.Controls.Add(this.radioBtnSketch_0);
            this.Controls.Add(this.txtBoxSketchImageFolderPath_2);
            this.Controls.Add(this.btnGetPhotoImageFolderPath_3);
            this.Controls.Add(this.txtBoxPhotoImageFolderPath_2);
            this.Controls.Add(this.btnSketchAdd);
            this.Controls.Add(this.btnGetSketchImageFolderPath_1);
            this.Controls.Add(this.txtBoxPhotoImageFolderPath_3);
            this.Controls.Add(this.btnGetPhotoImageFolderPath_2);
            this.Controls.Add(this.txtBoxSketchImageFolderPath_1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(930, 400);
            this.Name = "frmSelectionCSV";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Column Identifier Form";
            this.Load += new System.EventHandler(this.frmSelectionCSV_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
#endregion

        /// <summary>
        /// Groups one slot's radio button, folder box and browse button so they are shown, hidden,
        /// enabled or disabled together.
        /// </summary>
        public class CtrlEntry
        {
            public CtrlEntry(RadioButton rad, TextBox txt, Button btn) { R = rad; T = txt; B = btn; }
            public RadioButton R { get; private set; }
            public TextBox T { get; private set; }
            public Button B { get; private set; }
            /// <summary>
            /// Reads true when any of the three controls is visible; setting it applies the same
            /// value to all three, and the local b only absorbs the chained assignment.
            /// </summary>
            public bool Visible { get { return R.Visible || T.Visible || B.Visible; } set { var b = T.Visible = B.Visible = R.Visible = value; } }
            /// <summary>
            /// Same rule for Enabled; slots disabled on load stay disabled for the life of the
            /// form, since nothing in it sets Enabled back to true.
            /// </summary>
            public bool Enabled { get { return R.Enabled || T.Enabled || B.Enabled; } set { var b = T.Enabled = B.Enabled = R.Enabled = value; } }
        }
    }
}
