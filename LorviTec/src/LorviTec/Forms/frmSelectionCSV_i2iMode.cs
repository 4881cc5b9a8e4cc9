/*
 * Lets the user give roles to the columns of an imported table. The user selects a grid column and
 * clicks a radio button, which sets that column's Name and HeaderText to ID, USE, iChips, PHOTO_n
 * or SKETCH_n. Folder pickers store the photo, sketch and chip folders both in the text boxes and
 * in the shared staticCompleteDataTableWithPaths paths. On OK, btnOK_Click checks the roles, uses
 * doPhotosExist and checkNonExistingImagesCount to find missing images, copies each grid row into
 * _globalDataTable, filters it with clsExtentsCheck and runs checkForTiffWorldFiles; if the user
 * accepts, the shared CompleteDataTable is replaced with a copy. The + buttons reveal extra photo
 * and sketch slots from one budget, shared by both kinds and derived from the column count at
 * load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// FrmSelectionCSVi2iMode class is used to manage information in form frmSelectionCSVi2iMode.
    /// </summary>
    public class frmSelectionCSV_i2iMode : Form
    {
        /// <summary>
        /// Static, so it is shared by every instance of the form. It holds row indices into
        /// _globalDataTable whose chip has no world file; checkForTiffWorldFiles fills it, and
        /// btnOK_Click reads it to list the IDs.
        /// </summary>
        public static List<int> _intRowIchipWorldfileNotExist = new List<int>();
 
        #region global variables
        /// <summary>
        /// Remaining number of + clicks for photos and sketches combined; it stays -1 until the
        /// Load handler derives it from the column count.
        /// </summary>
        private int _intDynamicButtonCount = -1;//Create dynamic buttons
        /// <summary>
        /// Count of photo slots revealed beyond slot 0, from 0 to 5; it selects which hidden row
        /// the next + click shows.
        /// </summary>
        private int _intDynamicPhotoAdd = 0;
        /// <summary>
        /// Count of sketch slots revealed beyond slot 0, from 0 to 5, used by btnSketchAdd_Click in
        /// the same way as the photo counter.
        /// </summary>
        private int _intDynamicSketchAdd = 0;

        /**
         * _globalDataTable - this datatable will hold the new datatable of each import with the appropriate column names.
         * 
         */
        public DataTable _globalDataTable = new DataTable();

        /// <summary>
        /// Grid data source; because sorting, adding and deleting rows are all disabled, grid row i
        /// is always table row i.
        /// </summary>
        private DataTable _csvMultipleReadDataTable = new DataTable();

        /// <summary>
        /// Used for the bounds check when the object is set and its file exists on disk; otherwise
        /// _Extents is used.
        /// </summary>
        private MapWinGIS.Shapefile _SHPfile = new MapWinGIS.Shapefile();
        /// <summary>
        /// Prefixes joined with a slot number 0 to 5 to form the role names PHOTO_n and SKETCH_n
        /// given to grid columns.
        /// </summary>
        private string _strPhoto = "PHOTO_";
        private string _strSketch = "SKETCH_";
        private MapWinGIS.Extents _Extents = new MapWinGIS.ExtentsClass();

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// The caller's tables are copied, so edits made here never reach them until btnOK_Click
        /// stores its result in the shared CompleteDataTable.
        /// </summary>
        public frmSelectionCSV_i2iMode(DataTable globalDataTable, DataTable csvMultipleReadDataTable, MapWinGIS.Shapefile SHPfile, MapWinGIS.Extents extents)
        {
            InitializeComponent();

            this._globalDataTable = globalDataTable.Copy();

            this._csvMultipleReadDataTable = csvMultipleReadDataTable.Copy();
            // The shapefile and extents are kept as references to the caller's objects, not
            // copied.
            this._SHPfile = SHPfile;
            this._Extents = extents;
        }

        /// <summary>
        /// frmSelectionCSVi2iMode_Load function loads the initial user interface.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSelectionCSV_i2iMode_Load(object sender, EventArgs e)
        {
            cbIgnoreFirstRow.Checked = true;

            // Starts the shared + budget at the column count minus four, three here and one more
            // on the next line. With 8 imported columns the budget is 4, so at most four extra
            // photo or sketch slots can be shown in total.
            _intDynamicButtonCount = _csvMultipleReadDataTable.Columns.Count - 3; //3 = two for label and textbox for photos and sketches+ last 1 for ignore first row.
            _intDynamicButtonCount--;

            // Binding the copied table makes the grid create one column per data column in the
            // same order, which CreateGlobalDataTableWithNewColums relies on.
            dataGridView1.DataSource = _csvMultipleReadDataTable;

            // Every column must be NotSortable before SelectionMode becomes FullColumnSelect
            // below, because the grid throws InvalidOperationException otherwise. Blank headers
            // make only the roles assigned by the radio buttons visible.
            for (int i = 0; i < _csvMultipleReadDataTable.Columns.Count; i++)
            {
                //disable headers sort mode              
                dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[i].ReadOnly = true;
                dataGridView1.Columns[i].HeaderText = "";
            }

            // Whole-column selection lets CurrentCellAddress.X in the radio handlers name the
            // column the user picked. Column 0 is preselected, so a role can be given before any
            // click.
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullColumnSelect;
            dataGridView1.Columns[0].Selected = true;
            dataGridView1.MultiSelect = false;

            dataGridView1.Refresh();

            //fill the default photo and sketch values from static data. If the initial folder path is new, then do not update form fields.
            if (staticCompleteDataTableWithPaths.PhotoPath[0] != "")
            {
                txtBoxPhotoImageFolderPath_0.Text = staticCompleteDataTableWithPaths.PhotoPath[0];
            }


            if (staticCompleteDataTableWithPaths.SketchPath[0] != "")
            {
                txtBoxSketchImageFolderPath_0.Text = staticCompleteDataTableWithPaths.SketchPath[0];
            }

            // btnOK_Click writes row["iChips"] into new rows of _globalDataTable, which throws
            // ArgumentException if the column is missing, so both the shared table and the local
            // copy get the column here.
            if (!staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Contains("iChips"))
            {
                staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Add("iChips");
            }

            if (!_globalDataTable.Columns.Contains("iChips"))
            {
                _globalDataTable.Columns.Add("iChips");
            }

            // Delays are in milliseconds: a tip appears after half a second and hides after one
            // second.
            ToolTip toolTip1 = new ToolTip();
            toolTip1.AutoPopDelay = 1000;
            toolTip1.InitialDelay = 500;
            toolTip1.ReshowDelay = 500;
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(btnPhotoAdd, "Click this button to add new column names for photos");
            toolTip1.SetToolTip(btnSketchAdd, "Click this button to add new column names for sketches");
        }


        /// <summary>
        /// btnOK_Click function is called once all the needed form fields are filled. When OK is clicked, it will add the data to global data table.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Clears indices left by an earlier OK press, so the dialog lists only the missing
            // world files of this run.
            _intRowIchipWorldfileNotExist.Clear();
            bool bReturn = true;
            bool bColumnHeaderReturn = true;
            int intIDCount = 0;
            bool ifIDExists = false;

            #region ID Checks

            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                if (dataGridView1.Columns.Contains("ID"))
                {
                    ifIDExists = true;
                    break;
                }
            }

            #endregion

            // Nothing is built unless a column carries the ID role; the final else tells the user
            // to pick one.
            if (ifIDExists)
            {
                #region iChips Checks

                bool ifIChipsPathExists = false;

                // The iChips role counts only when the chip folder box also holds text. The later
                // world-file check reads the shared _strIChipsPath, which the chip folder handlers
                // set together with this box.
                if (dataGridView1.Columns.Contains("iChips"))
                {
                    if (txtICHIPSpath.Text != "" && txtICHIPSpath.Text != null)
                    {
                        ifIChipsPathExists = true;
                    }
                }

                #endregion

                if (ifIChipsPathExists)
                {
                    #region Photo and Sketch Checks

                    // Photo slots 1 to 5 are accepted only when slot 0 is tagged too, and the
                    // block below applies the same rule to sketches.
                    if ((dataGridView1.Columns.Contains("PHOTO_1") ||
                        dataGridView1.Columns.Contains("PHOTO_2") ||
                        dataGridView1.Columns.Contains("PHOTO_3") ||
                        dataGridView1.Columns.Contains("PHOTO_4") ||
                        dataGridView1.Columns.Contains("PHOTO_5")) && (!dataGridView1.Columns.Contains("PHOTO_0")))
                    {
                        bColumnHeaderReturn = false;
                    }

                    if ((dataGridView1.Columns.Contains("SKETCH_1") ||
                        dataGridView1.Columns.Contains("SKETCH_2") ||
                        dataGridView1.Columns.Contains("SKETCH_3") ||
                        dataGridView1.Columns.Contains("SKETCH_4") ||
                        dataGridView1.Columns.Contains("SKETCH_5")) && (!dataGridView1.Columns.Contains("SKETCH_0")))
                    {
                        bColumnHeaderReturn = false;
                    }

                    {
                        if (!bColumnHeaderReturn)
                        {
                            MessageBox.Show("If photos or sketches are being used, PHOTO_0 or SKETCH_0 must be selected respectively.", "Column Names Error",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // doPhotosExist returns false only when images are missing and the
                            // user answers No, which stops the build.
                            bReturn = doPhotosExist();

                            if (!bReturn)
                            {
                                // After a refusal every radio button in groupBox1 is unchecked, so
                                // the user chooses roles again. Headers already assigned keep
                                // their names.
                                RadioButton radioBtnOb = new RadioButton();
                                foreach (Control control in groupBox1.Controls)
                                {
                                    if (control.GetType() == typeof(RadioButton))
                                    {
                                        radioBtnOb = (RadioButton)control;
                                        radioBtnOb.Checked = false;
                                    }
                                }
                            }

                            if (bReturn)
                            {
                                #region validate object is instantiated only once and used at multiple places

                                validate _validate = new validate();
                                clsFileHandler cfh = new clsFileHandler();

                                #endregion

                                clsExtentsCheck exeCheck = new clsExtentsCheck();

                                DataRow row = null;

                                // IDs longer than the project limit are cut while copying; with a
                                // limit of 6, "PT000123" becomes "PT0001".
                                int intIDLength = nsAccuracyAnalyst.staticAccuracyAnalystProperties._intIDLength;
                                int intStartingRow = 0;

                                // With Ignore First Row checked, grid row 0 is not copied,
                                // matching the row that checkNonExistingImagesCount skips.
                                if (cbIgnoreFirstRow.Checked)
                                    intStartingRow = 1;

                                // Row i of the grid and of _csvMultipleReadDataTable is the same
                                // record, so indices can be used in either.
                                for (int i = intStartingRow; i < _csvMultipleReadDataTable.Rows.Count; i++)
                                {
                                    #region Populate Data into table

                                    #region Fill in basic data

                                    row = _globalDataTable.NewRow();
                                    string strID = Convert.ToString(dataGridView1.Rows[i].Cells["ID"].Value);

                                    if (strID.Length > intIDLength)
                                        strID = strID.Substring(0, intIDLength);


                                    if (dataGridView1.Columns.Contains("ID"))
                                    {
                                        row["ID"] = strID;
                                    }
                                    else
                                    {
                                        row["ID"] = i.ToString();
                                    }

                                    if (dataGridView1.Columns.Contains("USE"))
                                    {
                                        bool blnUse;
                                        if (bool.TryParse(Convert.ToString(dataGridView1.Rows[i].Cells["USE"].Value), out blnUse))
                                        {
                                            row["USE"] = blnUse;
                                        }
                                        else
                                        {
                                            row["USE"] = true;
                                        }
                                    }
                                    else
                                    {
                                        // Without a tagged USE column every point is marked usable
                                        // (true).
                                        row["USE"] = true;
                                    }

                                    if (dataGridView1.Columns.Contains("iChips"))
                                    {
                                        row["iChips"] = dataGridView1.Rows[i].Cells["iChips"].Value.ToString();
                                    }

                                    #endregion

                                    #region Fill in photos and sketches

                                    // Probes PHOTO_j and SKETCH_j for each j below the grid's
                                    // column count; since the radio handlers create only slots 0
                                    // to 5, only those can match. Each tagged cell is copied as
                                    // text, and the assignment throws ArgumentException if
                                    // _globalDataTable lacks that column.
                                    int intcolumnnumbers = dataGridView1.Columns.Count;
                                    for (int j = 0; j < intcolumnnumbers; j++)
                                    {
                                        #region Add Photos

                                        if (dataGridView1.Columns.Contains(_strPhoto + j.ToString()))
                                        {
                                            row[_strPhoto + j.ToString()] = Convert.ToString(dataGridView1.Rows[i].Cells[_strPhoto + j.ToString()].Value);
                                        }
                                        #endregion

                                        #region Add Sketches

                                        if (dataGridView1.Columns.Contains(_strSketch + j.ToString()))
                                        {
                                            row[_strSketch + j.ToString()] = Convert.ToString(dataGridView1.Rows[i].Cells[_strSketch + j.ToString()].Value);
                                        }
                                        #endregion
                                    }
                                    // defaultReportPhoto becomes 0 when PHOTO_0 is tagged and 6
                                    // when only SKETCH_0 is; with neither tagged the field keeps
                                    // the column's default.
                                    if (dataGridView1.Columns.Contains(_strPhoto + "0"))
                                    {
                                        row["defaultReportPhoto"] = Convert.ToInt32(0);
                                    }
                                    else if (dataGridView1.Columns.Contains(_strSketch + "0"))
                                    {
                                        row["defaultReportPhoto"] = Convert.ToInt32(6);
                                    }
                                    #endregion

                                    // Rows are added in grid order, so row k of _globalDataTable
                                    // matches the k-th copied grid row until filtering below
                                    // removes rows.
                                    _globalDataTable.Rows.Add(row);

                                    #endregion
                                }

                                #region Remove out of bounds rows

                                // Shapefile bounds take priority when the object exists and its
                                // file is on disk. Otherwise the extents object is used, and with
                                // neither the table stays unfiltered.
                                if (_SHPfile != null && File.Exists(_SHPfile.Filename))
                                {
                                    #region Extents using shapefile

                                    // The table is passed by ref so the check can change or
                                    // replace it. SortDataTableOutofBounds then returns the table
                                    // that replaces _globalDataTable, copied on the way in and out
                                    // so no reference to the checker's tables is kept.
                                    exeCheck.checkWithoutExtents_I2IMode(ref _globalDataTable, _SHPfile);
                                    _globalDataTable = exeCheck.SortDataTableOutofBounds(_globalDataTable.Copy()).Copy();

                                    #endregion
                                }
                                else if (_Extents != null)
                                {
                                    #region Extents using extents

                                    exeCheck.checkWithExtents_I2IMode(ref _globalDataTable, _Extents);
                                    _globalDataTable = exeCheck.SortDataTableOutofBounds(_globalDataTable.Copy()).Copy();

                                    #endregion
                                }
                                #endregion

                                int intFirstRowIdentifier = 0;
                                if (cbIgnoreFirstRow.Checked)
                                {
                                    intFirstRowIdentifier = intFirstRowIdentifier + 1;
                                }

                                // If filtering leaves no rows, the handler ends with the dialog
                                // still open and nothing stored.
                                if (_globalDataTable.Rows.Count > 0)
                                {
                                    // Runs after filtering, so the indices it records address the
                                    // rows of the filtered table that are read just below.
                                    checkForTiffWorldFiles();
                                    bool continueToContinue = true;
                                    if (_intRowIchipWorldfileNotExist.Count > 0)
                                    {
                                        #region Print non existing IDs

                                        List<string> fileIDs = new List<string>();
                                        for (int s = 0; s < _intRowIchipWorldfileNotExist.Count; s++)
                                        {
                                            fileIDs.Add(_globalDataTable.Rows[_intRowIchipWorldfileNotExist[s]]["ID"].ToString());
                                        }

                                        string textStr12 = "";
                                        // At most ten IDs are listed. With 13 missing, the first
                                        // 10 appear followed by a line reporting 3 more.
                                        if (_intRowIchipWorldfileNotExist.Count <= 10)
                                        {
                                            for (int s = 0; s < _intRowIchipWorldfileNotExist.Count; s++)
                                                textStr12 += "\n" + fileIDs[s];
                                        }
                                        else
                                        {
                                            for (int s = 0; s < 10; s++)
                                                textStr12 += "\n" + fileIDs[s];

                                            textStr12 = textStr12 + "\n" + " .........." + (_intRowIchipWorldfileNotExist.Count - 10) + "  MORE FILES ............";

                                        }

                                        DialogResult dlgResult12;

                                        string message12 = "The following Tiff World files do not exist in the image folder " + "\n" + textStr12
                                                        + "\n\nDo you want to Continue?";

                                        dlgResult12 = MessageBox.Show(message12, "LorviTec", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (dlgResult12 == DialogResult.Yes)
                                            continueToContinue = true;
                                        else
                                            continueToContinue = false;

                                        textStr12 = "";
                                        fileIDs.Clear();
                                        #endregion
                                    }
                                    // Reached with true when no world file is missing or when the
                                    // user answers Yes to the list.
                                    if (continueToContinue)
                                    {
                                        if (!staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Contains("iChips"))
                                        {
                                            staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Add("iChips");
                                        }

                                        staticCompleteDataTableWithPaths.CompleteDataTable = null;

                                        // The shared CompleteDataTable is replaced, not merged: it
                                        // receives an independent copy, so later edits to this
                                        // form's table do not reach it.
                                        staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();

                                        Close();
                                    }
                                    else
                                    {
                                        // On No, rows are dropped but columns are kept, so a later
                                        // OK press rebuilds the table from the grid without
                                        // duplicating points.
                                        _intRowIchipWorldfileNotExist.Clear();
                                        _globalDataTable.Clear();
                                    }
                                    
                                }
                            }
                        }
                    }

                    #endregion
                }
                else
                {
                    MessageBox.Show("Please select a path for the iChips.");
                }
            }
            else
            {
                MessageBox.Show("Please select an ID column.");
            }
        }


        /// <summary>
        /// CreateGlobalDataTableWithNewColums function adds the assigned column header names of the grid to the global data table.
        /// </summary>
        private void CreateGlobalDataTableWithNewColums()
        {
            // Grid column i is table column i because the grid is bound to
            // _csvMultipleReadDataTable. Blank headers (no role) and names already present are
            // skipped, so a second call adds nothing new.
            for (int i = 0; i < _csvMultipleReadDataTable.Columns.Count; i++)
            {
                if (!_globalDataTable.Columns.Contains(dataGridView1.Columns[(i)].HeaderText) && !string.IsNullOrEmpty(dataGridView1.Columns[(i)].HeaderText))
                {
                    _globalDataTable.Columns.Add(dataGridView1.Columns[(i)].HeaderText);
                }
            }
        }

        /// <summary>
        /// Records in the static list each row whose chip has no world file in the chip folder.
        /// With no rows or no stored chip folder the list stays empty and every row counts as
        /// present.
        /// </summary>
        private void checkForTiffWorldFiles()
        {
            _intRowIchipWorldfileNotExist.Clear();

            if (_globalDataTable.Rows.Count > 0)
            {
                if (staticCompleteDataTableWithPaths._strIChipsPath != "" && staticCompleteDataTableWithPaths._strIChipsPath != null)
                {
                    for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                    {
                        // Only the file name of the chip value is kept. For "C:\data\A12.tif" the
                        // check looks for "A12.tfw" in the chosen chip folder, whatever folder the
                        // value itself names.
                        var tempPath12 = Path.GetFileNameWithoutExtension(_globalDataTable.Rows[i]["iChips"].ToString());
                        string newPath = staticCompleteDataTableWithPaths._strIChipsPath + "\\" + tempPath12;

                        string tempPath122 = newPath + ".tfw";
                        //Record the row if the tiff World File does not exist
                        if (!File.Exists(tempPath122))
                        {
                            _intRowIchipWorldfileNotExist.Add(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// BtnCancel_Click function is called assuming that user does not want to proceed with the column assignment.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing here leaves CompleteDataTable unchanged, but folder paths picked in this
            // session have already been written to the shared path arrays.
            Close();
        }
      
        /// <summary>
        /// CheckIDColumn function checks if any ID in the column is longer than the allowed ID length and, if the user agrees, truncates those IDs.
        /// </summary>
        /// <param name="intColumnNo"></param>
        /// <returns></returns>
        private bool CheckIDColumn(int intColumnNo)
        {
            // Returns true when no ID exceeds the limit or when the user agrees to truncation. The
            // scan stops at the first long ID, so the question is asked at most once.
            bool ifReplacable = false;
            DialogResult dialogResult = DialogResult.No;
            int intIDLength = nsAccuracyAnalyst.staticAccuracyAnalystProperties._intIDLength;

            for (int j = 0; j < dataGridView1.Rows.Count; j++)
            {
                #region Check if the value needs to be replaced due to too high length.
                string tempValue = dataGridView1.Rows[j].Cells[intColumnNo].Value.ToString();

                if (tempValue.Length > intIDLength)
                {
                    dialogResult = MessageBox.Show("The ID length of one or more IDs is higher than maximum allowed characters of\n\n\t" + intIDLength + "\n\nThe IDs will be truncated. \nDo you want to continue?",
                        "", MessageBoxButtons.YesNo);
                    if (dialogResult == DialogResult.Yes)
                        ifReplacable = true;
                    else
                        ifReplacable = false;
                    break;
                }
                else
                {
                    ifReplacable = true;
                }

                #endregion
            }

            // Truncation runs only after a Yes and covers every row, including an ignored first
            // row. With a limit of 4, "ABCDE" becomes "ABCD" in the grid cell itself.
            if (dialogResult == DialogResult.Yes)
            {
                #region Replace the text with truncated text.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    string tempValue = dataGridView1.Rows[j].Cells[intColumnNo].Value.ToString();

                    if (tempValue.Length > intIDLength)
                    {
                        tempValue = tempValue.Substring(0, intIDLength);

                        dataGridView1.Rows[j].Cells[intColumnNo].Value = tempValue;
                    }
                }
                #endregion
            }
            // With no grid rows the scan never runs, and the method returns false.
            return ifReplacable;
        }

        private void CheckforMultipleNames(string strColumnNameCheck)
        {
            // Clears the header and Name of every column that already has this role, so each role
            // maps to at most one column. Callers run it before giving the role to the current
            // column, so re-choosing the same column clears it and sets it again.
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                if (dataGridView1.Columns[i].HeaderText == strColumnNameCheck)
                {
                    dataGridView1.Columns[i].HeaderText = "";
                    dataGridView1.Columns[i].Name = "";
                }
            }
        }

        private void radioBtnPhoto_0_CheckedChanged(object sender, EventArgs e) { }
        private void radioBtnSketch_0_CheckedChanged(object sender, EventArgs e) { }

        /// <summary>
        /// Acts only while PHOTO_0 is checked. The chosen folder, or the old text on cancel, goes
        /// to both the text box and PhotoPath[0], which doPhotosExist reads.
        /// </summary>
        private void btnGetPhotoImageFolderPath_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_0.Checked)
            {
                string snewPath = imgFolderDialog(txtBoxPhotoImageFolderPath_0.Text);
                txtBoxPhotoImageFolderPath_0.Text = snewPath;
                staticCompleteDataTableWithPaths.PhotoPath[0] = snewPath;
            }
        }

        /// <summary>
        /// Same steps as the photo browse button, for SKETCH_0 and SketchPath[0].
        /// </summary>
        private void btnGetSketchImageFolderPath_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_0.Checked)
            {
                string snewPath = imgFolderDialog(txtBoxSketchImageFolderPath_0.Text);
                txtBoxSketchImageFolderPath_0.Text = snewPath;
                staticCompleteDataTableWithPaths.SketchPath[0] = snewPath;
            }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

            // Handling this event replaces the grid's default data-error dialog with the full
            // exception text.
            MessageBox.Show(e.Exception.ToString());
        }

        private void btnPhotoAdd_Click(object sender, EventArgs e)
        {
            // Counter values 0 to 4 each reveal slot counter+1, so five clicks show slots 1 to 5
            // and the sixth shows the limit message.
            if (_intDynamicPhotoAdd < 5) // 0 .... 1,2,3,4,5
            {
                // With two columns or fewer, the click does nothing and shows no message.
                if (_csvMultipleReadDataTable.Columns.Count > 2)
                {
                    // Each reveal spends one unit of _intDynamicButtonCount, which
                    // btnSketchAdd_Click shares; once it reaches 0, neither kind of slot can be
                    // added.
                    if (_intDynamicButtonCount > 0)
                    {
                        if (_intDynamicPhotoAdd == 0)
                        {
                            radioBtnPhoto_1.Visible = true;
                            txtBoxPhotoImageFolderPath_1.Visible = true;
                            btnGetPhotoImageFolderPath_1.Visible = true;
                            // A newly shown slot is prefilled with the path stored for that slot
                            // number in PhotoPath, when one exists.
                            if (staticCompleteDataTableWithPaths.PhotoPath[_intDynamicPhotoAdd + 1] != "")
                            {
                                txtBoxPhotoImageFolderPath_1.Text = staticCompleteDataTableWithPaths.PhotoPath[_intDynamicPhotoAdd + 1];
                            }
                        }
                        else if (_intDynamicPhotoAdd == 1)
                        {
                            radioBtnPhoto_2.Visible = true;
                            txtBoxPhotoImageFolderPath_2.Visible = true;
                            btnGetPhotoImageFolderPath_2.Visible = true;
                            if (staticCompleteDataTableWithPaths.PhotoPath[_intDynamicPhotoAdd + 1] != "")
                            {
                                txtBoxPhotoImageFolderPath_2.Text = staticCompleteDataTableWithPaths.PhotoPath[_intDynamicPhotoAdd + 1];
                            }
                        }
                        else if (_intDynamicPhotoAdd == 2)
                        {
                            radioBtnPhoto_3.Visible = true;
                            txtBoxPhotoImageFolderPath_3.Visible = true;
                            btnGetPhotoImageFolderPath_3.Visible = true;
                            if (staticCompleteDataTableWithPaths.PhotoPath[_intDynamicPhotoAdd + 1] != "")
                            {
                                txtBoxPhotoImageFolderPath_3.Text = staticCompleteDataTableWithPaths.PhotoPath[_intDynamicPhotoAdd + 1];
                            }
                        }
                        else if (_intDynamicPhotoAdd == 3)
                        {
                            radioBtnPhoto_4.Visible = true;
                            txtBoxPhotoImageFolderPath_4.Visible = true;
                            btnGetPhotoImageFolderPath_4.Visible = true;
                            if (staticCompleteDataTableWithPaths.PhotoPath[_intDynamicPhotoAdd + 1] != "")
                            {
                                txtBoxPhotoImageFolderPath_4.Text = staticCompleteDataTableWithPaths.PhotoPath[_intDynamicPhotoAdd + 1];
                            }
                        }
                        else if (_intDynamicPhotoAdd == 4)
                        {
                            radioBtnPhoto_5.Visible = true;
                            txtBoxPhotoImageFolderPath_5.Visible = true;
                            btnGetPhotoImageFolderPath_5.Visible = true;
                            if (staticCompleteDataTableWithPaths.PhotoPath[_intDynamicPhotoAdd + 1] != "")
                            {
                                txtBoxPhotoImageFolderPath_5.Text = staticCompleteDataTableWithPaths.PhotoPath[_intDynamicPhotoAdd + 1];
                            }
                        }

                        _intDynamicPhotoAdd++;
                        _intDynamicButtonCount--;
                    }

                    else
                    {
                        MessageBox.Show("The total columns available are sufficient to select the columns being displayed.");
                    }
                }
            }
            else
            {
                MessageBox.Show("Total Number of Photos supported are only 5 and Sketches are 5 implying a max total of 10 photographs can be appended for a point.");
            }
        }

        private void btnSketchAdd_Click(object sender, EventArgs e)
        {
            // Mirrors btnPhotoAdd_Click for sketch slots, using SketchPath and drawing from the
            // same shared budget.
            if (_intDynamicSketchAdd < 5)
            {
                if (_csvMultipleReadDataTable.Columns.Count > 2)
                {
                    if (_intDynamicButtonCount > 0)
                    {
                        if (_intDynamicSketchAdd == 0)
                        {
                            radioBtnSketch_1.Visible = true;
                            txtBoxSketchImageFolderPath_1.Visible = true;
                            btnGetSketchImageFolderPath_1.Visible = true;
                            if (staticCompleteDataTableWithPaths.SketchPath[_intDynamicSketchAdd + 1] != "")
                            {
                                txtBoxSketchImageFolderPath_1.Text = staticCompleteDataTableWithPaths.SketchPath[_intDynamicSketchAdd + 1];
                            }
                        }
                        else if (_intDynamicSketchAdd == 1)
                        {
                            radioBtnSketch_2.Visible = true;
                            txtBoxSketchImageFolderPath_2.Visible = true;
                            btnGetSketchImageFolderPath_2.Visible = true;
                            if (staticCompleteDataTableWithPaths.SketchPath[_intDynamicSketchAdd + 1] != "")
                            {
                                txtBoxSketchImageFolderPath_2.Text = staticCompleteDataTableWithPaths.SketchPath[_intDynamicSketchAdd + 1];
                            }
                        }
                        else if (_intDynamicSketchAdd == 2)
                        {
                            radioBtnSketch_3.Visible = true;
                            txtBoxSketchImageFolderPath_3.Visible = true;
                            btnGetSketchImageFolderPath_3.Visible = true;
                            if (staticCompleteDataTableWithPaths.SketchPath[_intDynamicSketchAdd + 1] != "")
                            {
                                txtBoxSketchImageFolderPath_3.Text = staticCompleteDataTableWithPaths.SketchPath[_intDynamicSketchAdd + 1];
                            }
                        }
                        else if (_intDynamicSketchAdd == 3)
                        {
                            radioBtnSketch_4.Visible = true;
                            txtBoxSketchImageFolderPath_4.Visible = true;
                            btnGetSketchImageFolderPath_4.Visible = true;
                            if (staticCompleteDataTableWithPaths.SketchPath[_intDynamicSketchAdd + 1] != "")
                            {
                                txtBoxSketchImageFolderPath_4.Text = staticCompleteDataTableWithPaths.SketchPath[_intDynamicSketchAdd + 1];
                            }
                        }
                        else if (_intDynamicSketchAdd == 4)
                        {
                            radioBtnSketch_5.Visible = true;
                            txtBoxSketchImageFolderPath_5.Visible = true;
                            btnGetSketchImageFolderPath_5.Visible = true;
                            if (staticCompleteDataTableWithPaths.SketchPath[_intDynamicSketchAdd + 1] != "")
                            {
                                txtBoxSketchImageFolderPath_5.Text = staticCompleteDataTableWithPaths.SketchPath[_intDynamicSketchAdd + 1];
                            }
                        }

                        _intDynamicSketchAdd++;
                        _intDynamicButtonCount--;

                    }

                    else
                    {
                        MessageBox.Show("The total columns available are sufficient to select the columns being displayed.");
                    }
                }
            }
            else
            {
                MessageBox.Show("Total Number of Photos supported are only 5 and Sketches are 5 implying a max total of 10 photographs can be appended for a point.");
            }
        }

        /// <summary>
        /// Returns true when every tagged photo or sketch cell has an image file, or when the user
        /// chooses to go on despite missing ones. A false result sends btnOK_Click back to role
        /// selection.
        /// </summary>
        private bool doPhotosExist()
        {
            List<string> nonExistingFileList = new List<string>();

            string imgFolderPath = "";
            string photoFilesName = "";
            string strtempPath = "";
            bool flag = false;


            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                // X1, Y1 and ID columns are skipped. For the others, j from 0 to 5 is matched
                // against both Name and HeaderText, which the radio handlers always set together,
                // and that slot's folder from PhotoPath or SketchPath is checked.
                if (dataGridView1.Columns[i].HeaderText != "X1" &&
                    dataGridView1.Columns[i].HeaderText != "Y1" &&
                    dataGridView1.Columns[i].HeaderText != "ID" )
                {
                    for (int j = 0; j < 6; j++)
                    {
                        if (dataGridView1.Columns.Contains("PHOTO_" + j.ToString()) && ("PHOTO_" + j.ToString() == dataGridView1.Columns[i].HeaderText))
                        {
                            strtempPath = staticCompleteDataTableWithPaths.PhotoPath[j];
                            imgFolderPath = checkNonExistingImagesCount(nonExistingFileList, strtempPath, ref photoFilesName, i);
                            break;
                        }
                        else if (dataGridView1.Columns.Contains("SKETCH_" + j.ToString()) && ("SKETCH_" + j.ToString() == dataGridView1.Columns[i].HeaderText))
                        {
                            strtempPath = staticCompleteDataTableWithPaths.SketchPath[j];
                            imgFolderPath = checkNonExistingImagesCount(nonExistingFileList, strtempPath, ref photoFilesName, i);
                            break;
                        }
                    }
                }

            }

            if (nonExistingFileList.Count == 0)
            {
                flag = true;
            }
            else
            {
                string textStr = "";
                // Lists at most ten paths; with 15 missing, ten are shown followed by a line
                // reporting 5 more.
                if (nonExistingFileList.Count <= 10)
                {
                    for (int i = 0; i < nonExistingFileList.Count; i++)
                        textStr += "\n" + nonExistingFileList[i];
                }
                else
                {
                    for (int i = 0; i < 10; i++)
                        textStr += "\n" + nonExistingFileList[i];

                    textStr += "\n" + " .........." + (nonExistingFileList.Count - 10) + "  MORE FILES ............";
                }

                DialogResult dlgResult;

                string message = "The following files do not exist in the image folder " + "\n" + textStr
                                + "\n\nDo you want to Continue?";

                dlgResult = MessageBox.Show(message, "LorviTec", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.Yes)
                    flag = true;
                else
                    flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Adds to nonExistingFileList the folder-plus-cell path of each row in column i that
        /// matches no file under any of six image extensions. An empty folder path skips the column
        /// and adds nothing.
        /// </summary>
        private string checkNonExistingImagesCount(List<string> nonExistingFileList, string strPath, ref string strFileName, int i)
        {
            string imgFolderPath = "";
            int j = 0;
            int intStartingRow = 0;

            if (cbIgnoreFirstRow.Checked)
                intStartingRow = 1;

            if (strPath != "")
            {
                for (j = intStartingRow; j < dataGridView1.Rows.Count; j++)
                {
                    // With folder "D:\img" and cell "P01", "D:\img\P01" is tried as .jpg, .bmp,
                    // .jpeg, .png, .tif and .tiff. The path is listed without an extension if none
                    // is found.
                    strFileName = dataGridView1[i, j].Value.ToString();
                    imgFolderPath = strPath + "\\" + (Path.HasExtension(strFileName) ? Path.ChangeExtension(strFileName, null) : strFileName);

                    if (!File.Exists(imgFolderPath + ".jpg") && !File.Exists(imgFolderPath + ".bmp") && !File.Exists(imgFolderPath + ".jpeg") &&
                        !File.Exists(imgFolderPath + ".png") && !File.Exists(imgFolderPath + ".tif") && !File.Exists(imgFolderPath + ".tiff"))
                    {
                        nonExistingFileList.Add(imgFolderPath);
                    }
                }
            }

            // Returns the last path built and leaves strFileName at the last cell read;
            // doPhotosExist decides its result from the list alone.
            return imgFolderPath;
        }

        /// <summary>
        /// Starts the browser at scurpath when it exists, otherwise at the process's current
        /// directory. Cancel returns scurpath unchanged, or an empty string for null, so callers
        /// can always assign the result.
        /// </summary>
        private string imgFolderDialog(string scurpath)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = "Select Photo/Sketch Image Directory";
                if (scurpath.isnotempty() && Directory.Exists(scurpath))
                {
                    dlg.SelectedPath = scurpath;
                }
                else
                {
                    dlg.SelectedPath = Directory.GetCurrentDirectory();
                }
                dlg.ShowNewFolderButton = true;
                var result = dlg.ShowDialog();
                return result != DialogResult.OK ? scurpath ?? string.Empty : dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Same contract as imgFolderDialog with one more fallback: when there is no usable current
        /// path and the project options enable an initial directory, the browser starts at
        /// strChunkImagePath.
        /// </summary>
        private string I2I_imgFolderDialog(string scurpath)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = "Select Image Chip Directory";
                if (scurpath.isnotempty() && Directory.Exists(scurpath))
                {
                    dlg.SelectedPath = scurpath;
                }
                else if (staticGeneralProjectOptions.UseInitialDir && staticGeneralProjectOptions.strChunkImagePath.isnotempty())
                {
                    dlg.SelectedPath = staticGeneralProjectOptions.strChunkImagePath;
                }
                else
                {
                    dlg.SelectedPath = Directory.GetCurrentDirectory();
                }
                dlg.ShowNewFolderButton = true;
                var result = dlg.ShowDialog();
                return result != DialogResult.OK ? scurpath ?? string.Empty : dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Browse buttons for photo slots 1 to 5 follow the slot 0 pattern: they act only while
        /// their radio button is checked and write to the matching PhotoPath index.
        /// </summary>
        private void btnGetPhotoImageFolderPath_1_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_1.Checked)
            {
                string snewPath = imgFolderDialog(txtBoxPhotoImageFolderPath_1.Text);
                txtBoxPhotoImageFolderPath_1.Text = snewPath;
                staticCompleteDataTableWithPaths.PhotoPath[1] = snewPath;
            }
        }

        private void btnGetPhotoImageFolderPath_2_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_2.Checked)
            {
                string snewPath = imgFolderDialog(txtBoxPhotoImageFolderPath_2.Text);
                txtBoxPhotoImageFolderPath_2.Text = snewPath;
                staticCompleteDataTableWithPaths.PhotoPath[2] = snewPath;
            }
        }

        private void btnGetPhotoImageFolderPath_3_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_3.Checked)
            {
                string snewPath = imgFolderDialog(txtBoxPhotoImageFolderPath_3.Text);
                txtBoxPhotoImageFolderPath_3.Text = snewPath;
                staticCompleteDataTableWithPaths.PhotoPath[3] = snewPath;
            }
        }

        private void btnGetPhotoImageFolderPath_4_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_4.Checked)
            {
                string snewPath = imgFolderDialog(txtBoxPhotoImageFolderPath_4.Text);
                txtBoxPhotoImageFolderPath_4.Text = snewPath;
                staticCompleteDataTableWithPaths.PhotoPath[4] = snewPath;
            }
        }

        private void btnGetPhotoImageFolderPath_5_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_5.Checked)
            {
                string snewPath = imgFolderDialog(txtBoxPhotoImageFolderPath_5.Text);
                txtBoxPhotoImageFolderPath_5.Text = snewPath;
                staticCompleteDataTableWithPaths.PhotoPath[5] = snewPath;
            }
        }

        /// <summary>
        /// Browse buttons for sketch slots 1 to 5 follow the same pattern, writing to the matching
        /// SketchPath index.
        /// </summary>
        private void btnGetSketchImageFolderPath_1_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_1.Checked)
            {
                string snewPath = imgFolderDialog(txtBoxSketchImageFolderPath_1.Text);
                txtBoxSketchImageFolderPath_1.Text = snewPath;
                staticCompleteDataTableWithPaths.SketchPath[1] = snewPath;
            }
        }

        private void btnGetSketchImageFolderPath_2_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_2.Checked)
            {
                string snewPath = imgFolderDialog(txtBoxSketchImageFolderPath_2.Text);
                txtBoxSketchImageFolderPath_2.Text = snewPath;
                staticCompleteDataTableWithPaths.SketchPath[2] = snewPath;
            }
        }

        private void btnGetSketchImageFolderPath_3_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_3.Checked)
            {
                string snewPath = imgFolderDialog(txtBoxSketchImageFolderPath_3.Text);
                txtBoxSketchImageFolderPath_3.Text = snewPath;
                staticCompleteDataTableWithPaths.SketchPath[3] = snewPath;
            }
        }

        private void btnGetSketchImageFolderPath_4_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_4.Checked)
            {
                string snewPath = imgFolderDialog(txtBoxSketchImageFolderPath_4.Text);
                txtBoxSketchImageFolderPath_4.Text = snewPath;
                staticCompleteDataTableWithPaths.SketchPath[4] = snewPath;
            }
        }

        private void btnGetSketchImageFolderPath_5_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_5.Checked)
            {
                string snewPath = imgFolderDialog(txtBoxSketchImageFolderPath_5.Text);
                txtBoxSketchImageFolderPath_5.Text = snewPath;
                staticCompleteDataTableWithPaths.SketchPath[5] = snewPath;
            }
        }

        /// <summary>
        /// Wired to Click. CheckIDColumn offers to truncate long IDs, and the role then moves to
        /// the current column whatever the answer; btnOK_Click still cuts long IDs while building
        /// rows.
        /// </summary>
        private void radioBtnID_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnID.Checked)
            {
                string strColumnNameCheck = "ID";
                CheckforMultipleNames(strColumnNameCheck);


                bool ifIDIsReplacedSuccessfully = CheckIDColumn(dataGridView1.CurrentCellAddress.X);
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;

                dataGridView1.Refresh();
            }
        }

        /// <summary>
        /// The USE role moves to the current column; btnOK_Click treats its absence as every point
        /// usable.
        /// </summary>
        private void radioBtnUSE_Click(object sender, EventArgs e)
        {
            if (radioBtnUSE.Checked)
            {
                string strColumnNameCheck = "USE";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();
            }
        }

        /// <summary>
        /// Tagging the chip column opens the folder browser only while no chip path is set, and
        /// btnIChipsBrowse changes it later. The text box and _strIChipsPath are kept equal:
        /// btnOK_Click checks the first and checkForTiffWorldFiles reads the second.
        /// </summary>
        private void radioBtnIChip_Click(object sender, EventArgs e)
        {
            if (radioBtnIChip.Checked)
            {
                string strColumnNameCheck = "iChips";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;

                if (txtICHIPSpath.Text == "")
                {
                    string str = I2I_imgFolderDialog(txtICHIPSpath.Text);
                    txtICHIPSpath.Text = str;
                    staticCompleteDataTableWithPaths._strIChipsPath = txtICHIPSpath.Text;
                }
                dataGridView1.Refresh();
            }
        }

        /// <summary>
        /// Changes the chip folder only while the iChips role button is checked, keeping the text
        /// box and shared path in step.
        /// </summary>
        private void btnIChipsBrowse_Click(object sender, EventArgs e)
        {
            #region Select iChip Path if radioBtnIChip is checked

            if (radioBtnIChip.Checked)
            {
                string str = I2I_imgFolderDialog(txtICHIPSpath.Text);
                txtICHIPSpath.Text = str;
                staticCompleteDataTableWithPaths._strIChipsPath = txtICHIPSpath.Text;
            }
            #endregion

        }

        /// <summary>
        /// Wired to CheckedChanged, which also fires on unchecking, for example when btnOK_Click
        /// clears the radio buttons; the Checked test stops that from reassigning the role. The
        /// dialog opens only when PhotoPath[0] is empty, and the box then shows the stored path.
        /// </summary>
        private void radioBtnPhoto_0_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioBtnPhoto_0.Checked)
            {
                string strColumnNameCheck = _strPhoto + "0";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();

                if (staticCompleteDataTableWithPaths.PhotoPath[0] == "")
                {
                    var snewPath = imgFolderDialog(txtBoxPhotoImageFolderPath_0.Text);
                    staticCompleteDataTableWithPaths.PhotoPath[0] = snewPath;
                }
                txtBoxPhotoImageFolderPath_0.Text = staticCompleteDataTableWithPaths.PhotoPath[0];
            }
        }

        /// <summary>
        /// Photo slots 1 to 5 use Click and repeat the slot 0 steps for their own index: move the
        /// role to the current column, ask for a folder only if none is stored, then show the
        /// stored path.
        /// </summary>
        private void radioBtnPhoto_1_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_1.Checked)
            {
                string strColumnNameCheck = _strPhoto + "1";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();
                if (staticCompleteDataTableWithPaths.PhotoPath[1] == "")
                {
                    var snewPath = imgFolderDialog(txtBoxPhotoImageFolderPath_1.Text);
                    staticCompleteDataTableWithPaths.PhotoPath[1] = snewPath;
                }
                txtBoxPhotoImageFolderPath_1.Text = staticCompleteDataTableWithPaths.PhotoPath[1];
            }
        }

        private void radioBtnPhoto_2_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_2.Checked)
            {
                string strColumnNameCheck = _strPhoto + "2";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();
                if (staticCompleteDataTableWithPaths.PhotoPath[2] == "")
                {
                    var snewPath = imgFolderDialog(txtBoxPhotoImageFolderPath_2.Text);
                    staticCompleteDataTableWithPaths.PhotoPath[2] = snewPath;
                }
                txtBoxPhotoImageFolderPath_2.Text = staticCompleteDataTableWithPaths.PhotoPath[2];
            }
        }

        private void radioBtnPhoto_3_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_3.Checked)
            {
                string strColumnNameCheck = _strPhoto + "3";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();
                if (staticCompleteDataTableWithPaths.PhotoPath[3] == "")
                {
                    var snewPath = imgFolderDialog(txtBoxPhotoImageFolderPath_3.Text);
                    staticCompleteDataTableWithPaths.PhotoPath[3] = snewPath;
                }
                txtBoxPhotoImageFolderPath_3.Text = staticCompleteDataTableWithPaths.PhotoPath[3];
            }
        }

        private void radioBtnPhoto_4_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_4.Checked)
            {
                string strColumnNameCheck = _strPhoto + "4";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();
                if (staticCompleteDataTableWithPaths.PhotoPath[4] == "")
                {
                    var snewPath = imgFolderDialog(txtBoxPhotoImageFolderPath_4.Text);
                    staticCompleteDataTableWithPaths.PhotoPath[4] = snewPath;
                }
                txtBoxPhotoImageFolderPath_4.Text = staticCompleteDataTableWithPaths.PhotoPath[4];
            }
        }

        private void radioBtnPhoto_5_Click(object sender, EventArgs e)
        {
            if (radioBtnPhoto_5.Checked)
            {
                string strColumnNameCheck = _strPhoto + "5";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();
                if (staticCompleteDataTableWithPaths.PhotoPath[5] == "")
                {
                    var snewPath = imgFolderDialog(txtBoxPhotoImageFolderPath_5.Text);
                    staticCompleteDataTableWithPaths.PhotoPath[5] = snewPath;
                }
                txtBoxPhotoImageFolderPath_5.Text = staticCompleteDataTableWithPaths.PhotoPath[5];
            }
        }

        /// <summary>
        /// Sketch slots 1 to 5 repeat the same steps with SketchPath and the SKETCH_n role names.
        /// </summary>
        private void radioBtnSketch_1_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_1.Checked)
            {
                string strColumnNameCheck = _strSketch + "1";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();

                if (staticCompleteDataTableWithPaths.SketchPath[1] == "")
                {
                    var snewPath = imgFolderDialog(txtBoxSketchImageFolderPath_1.Text);
                    staticCompleteDataTableWithPaths.SketchPath[1] = snewPath;
                }
                txtBoxSketchImageFolderPath_1.Text = staticCompleteDataTableWithPaths.SketchPath[1];
            }
        }

        private void radioBtnSketch_2_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_2.Checked)
            {
                string strColumnNameCheck = _strSketch + "2";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();
                if (staticCompleteDataTableWithPaths.SketchPath[2] == "")
                {
                    var snewPath = imgFolderDialog(txtBoxSketchImageFolderPath_2.Text);
                    staticCompleteDataTableWithPaths.SketchPath[2] = snewPath;
                }
                txtBoxSketchImageFolderPath_2.Text = staticCompleteDataTableWithPaths.SketchPath[2];
            }
        }

        private void radioBtnSketch_3_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_3.Checked)
            {
                string strColumnNameCheck = _strSketch + "3";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();
                if (staticCompleteDataTableWithPaths.SketchPath[3] == "")
                {
                    var snewPath = imgFolderDialog(txtBoxSketchImageFolderPath_3.Text);
                    staticCompleteDataTableWithPaths.SketchPath[3] = snewPath;
                }
                txtBoxSketchImageFolderPath_3.Text = staticCompleteDataTableWithPaths.SketchPath[3];
            }
        }

        private void radioBtnSketch_4_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_4.Checked)
            {
                string strColumnNameCheck = _strSketch + "4";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();
                if (staticCompleteDataTableWithPaths.SketchPath[4] == "")
                {
                    var snewPath = imgFolderDialog(txtBoxSketchImageFolderPath_4.Text);
                    staticCompleteDataTableWithPaths.SketchPath[4] = snewPath;
                }
                txtBoxSketchImageFolderPath_4.Text = staticCompleteDataTableWithPaths.SketchPath[4];
            }
        }

        private void radioBtnSketch_5_Click(object sender, EventArgs e)
        {
            if (radioBtnSketch_5.Checked)
            {
                string strColumnNameCheck = _strSketch + "5";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();
                if (staticCompleteDataTableWithPaths.SketchPath[5] == "")
                {
                    var snewPath = imgFolderDialog(txtBoxSketchImageFolderPath_5.Text);
                    staticCompleteDataTableWithPaths.SketchPath[5] = snewPath;
                }
                txtBoxSketchImageFolderPath_5.Text = staticCompleteDataTableWithPaths.SketchPath[5];
            }
        }

        /// <summary>
        /// Like the PHOTO_0 handler, wired to CheckedChanged and guarded by Checked so unchecking
        /// does not move the role.
        /// </summary>
        private void radioBtnSketch_0_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioBtnSketch_0.Checked)
            {
                string strColumnNameCheck = _strSketch + "0";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;
                dataGridView1.Refresh();
                if (staticCompleteDataTableWithPaths.SketchPath[0] == "")
                {
                    var snewPath = imgFolderDialog(txtBoxSketchImageFolderPath_0.Text);
                    staticCompleteDataTableWithPaths.SketchPath[0] = snewPath;
                }
                txtBoxSketchImageFolderPath_0.Text = staticCompleteDataTableWithPaths.SketchPath[0];
            }
        }

        /// <summary>
        /// Releases the designer components; the DataTables and the shapefile are not disposed
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
   
        /// <summary>
        /// Builds the layout. Slots 1 to 5 start hidden until the + buttons reveal them, and the
        /// grid forbids adding, deleting and resizing, so its rows stay aligned with the bound
        /// table.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSelectionCSV_i2iMode));
            this.dataGridView1 = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.txtBoxPhotoImageFolderPath_0 = new TextBox();
            this.txtBoxSketchImageFolderPath_0 = new TextBox();
            this.btnGetPhotoImageFolderPath_0 = new Button();
            this.btnGetSketchImageFolderPath_0 = new Button();
            this.radioBtnID = new RadioButton();
            this.radioBtnPhoto_0 = new RadioButton();
            this.radioBtnSketch_0 = new RadioButton();
            this.btnSketchAdd = new Button();
            this.btnPhotoAdd = new Button();
            this.groupBox1 = new GroupBox();
            this.btnIChipsBrowse = new System.Windows.Forms.Button();
            this.cbIgnoreFirstRow = new System.Windows.Forms.CheckBox();
            this.label1 = new Label();
            this.radioBtnUSE = new System.Windows.Forms.RadioButton();
            this.txtICHIPSpath = new System.Windows.Forms.TextBox();
            this.radioBtnPhoto_5 = new RadioButton();
            this.radioBtnPhoto_4 = new RadioButton();
            this.radioBtnIChip = new System.Windows.Forms.RadioButton();
            this.radioBtnPhoto_3 = new RadioButton();
            this.label2 = new Label();
            this.radioBtnSketch_5 = new RadioButton();
            this.radioBtnPhoto_2 = new RadioButton();
            this.btnGetSketchImageFolderPath_5 = new Button();
            this.btnGetSketchImageFolderPath_2 = new Button();
            this.btnGetSketchImageFolderPath_4 = new Button();
            this.btnGetSketchImageFolderPath_3 = new Button();
            this.btnGetSketchImageFolderPath_1 = new Button();
            this.radioBtnPhoto_1 = new RadioButton();
            this.radioBtnSketch_4 = new RadioButton();
            this.btnGetPhotoImageFolderPath_5 = new Button();
            this.txtBoxPhotoImageFolderPath_5 = new TextBox();
            this.radioBtnSketch_3 = new RadioButton();
            this.btnGetPhotoImageFolderPath_4 = new Button();
            this.radioBtnSketch_2 = new RadioButton();
            this.txtBoxPhotoImageFolderPath_4 = new TextBox();
            this.radioBtnSketch_1 = new RadioButton();
            this.btnGetPhotoImageFolderPath_3 = new Button();
            this.txtBoxPhotoImageFolderPath_3 = new TextBox();
            this.btnGetPhotoImageFolderPath_2 = new Button();
            this.txtBoxSketchImageFolderPath_1 = new TextBox();
            this.txtBoxSketchImageFolderPath_2 = new TextBox();
            this.txtBoxPhotoImageFolderPath_2 = new TextBox();
            this.txtBoxSketchImageFolderPath_5 = new TextBox();
            this.txtBoxSketchImageFolderPath_3 = new TextBox();
            this.btnGetPhotoImageFolderPath_1 = new Button();
            this.txtBoxPhotoImageFolderPath_1 = new TextBox();
            this.txtBoxSketchImageFolderPath_4 = new TextBox();
            this.label3 = new Label();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Location = new System.Drawing.Point(12, 227);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(924, 94);
            this.dataGridView1.TabIndex = 111;
            this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(781, 327);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 122;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(862, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 123;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // txtBoxPhotoImageFolderPath_0
            // 
            this.txtBoxPhotoImageFolderPath_0.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBoxPhotoImageFolderPath_0.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtBoxPhotoImageFolderPath_0.Location = new System.Drawing.Point(167, 33);
            this.txtBoxPhotoImageFolderPath_0.Name = "txtBoxPhotoImageFolderPath_0";
            this.txtBoxPhotoImageFolderPath_0.Size = new System.Drawing.Size(126, 20);
            this.txtBoxPhotoImageFolderPath_0.TabIndex = 124;
            // 
            // txtBoxSketchImageFolderPath_0
            // 
            this.txtBoxSketchImageFolderPath_0.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBoxSketchImageFolderPath_0.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtBoxSketchImageFolderPath_0.Location = new System.Drawing.Point(473, 34);
            this.txtBoxSketchImageFolderPath_0.Name = "txtBoxSketchImageFolderPath_0";
            this.txtBoxSketchImageFolderPath_0.Size = new System.Drawing.Size(126, 20);
            this.txtBoxSketchImageFolderPath_0.TabIndex = 125;
            // 
            // btnGetPhotoImageFolderPath_0
            // 
            this.btnGetPhotoImageFolderPath_0.Location = new System.Drawing.Point(299, 32);
            this.btnGetPhotoImageFolderPath_0.Name = "btnGetPhotoImageFolderPath_0";
            this.btnGetPhotoImageFolderPath_0.Size = new System.Drawing.Size(34, 20);
            this.btnGetPhotoImageFolderPath_0.TabIndex = 126;
            this.btnGetPhotoImageFolderPath_0.Text = "...";
            this.btnGetPhotoImageFolderPath_0.UseVisualStyleBackColor = true;
            this.btnGetPhotoImageFolderPath_0.Click += new EventHandler(this.btnGetPhotoImageFolderPath_Click);
            // 
            // btnGetSketchImageFolderPath_0
            // 
            this.btnGetSketchImageFolderPath_0.Location = new System.Drawing.Point(605, 33);
            this.btnGetSketchImageFolderPath_0.Name = "btnGetSketchImageFolderPath_0";
            this.btnGetSketchImageFolderPath_0.Size = new System.Drawing.Size(34, 20);
            this.btnGetSketchImageFolderPath_0.TabIndex = 127;
            this.btnGetSketchImageFolderPath_0.Text = "...";
            this.btnGetSketchImageFolderPath_0.UseVisualStyleBackColor = true;
            this.btnGetSketchImageFolderPath_0.Click += new EventHandler(this.btnGetSketchImageFolderPath_Click);
            // 
            // radioBtnID
            // 
            this.radioBtnID.AutoSize = true;
            this.radioBtnID.Location = new System.Drawing.Point(10, 57);
            this.radioBtnID.Name = "radioBtnID";
            this.radioBtnID.Size = new System.Drawing.Size(36, 17);
            this.radioBtnID.TabIndex = 128;
            this.radioBtnID.TabStop = true;
            this.radioBtnID.Text = "ID";
            this.radioBtnID.UseVisualStyleBackColor = true;
            this.radioBtnID.Click += new EventHandler(this.radioBtnID_CheckedChanged);
            // 
            // radioBtnPhoto_0
            // 
            this.radioBtnPhoto_0.AutoSize = true;
            this.radioBtnPhoto_0.Location = new System.Drawing.Point(86, 34);
            this.radioBtnPhoto_0.Name = "radioBtnPhoto_0";
            this.radioBtnPhoto_0.Size = new System.Drawing.Size(75, 17);
            this.radioBtnPhoto_0.TabIndex = 131;
            this.radioBtnPhoto_0.TabStop = true;
            this.radioBtnPhoto_0.Text = "PHOTO_0";
            this.radioBtnPhoto_0.UseVisualStyleBackColor = true;
            this.radioBtnPhoto_0.CheckedChanged += new EventHandler(this.radioBtnPhoto_0_CheckedChanged_1);
            // 
            // radioBtnSketch_0
            // 
            this.radioBtnSketch_0.AutoSize = true;
            this.radioBtnSketch_0.Location = new System.Drawing.Point(387, 35);
            this.radioBtnSketch_0.Name = "radioBtnSketch_0";
            this.radioBtnSketch_0.Size = new System.Drawing.Size(80, 17);
            this.radioBtnSketch_0.TabIndex = 132;
            this.radioBtnSketch_0.TabStop = true;
            this.radioBtnSketch_0.Text = "SKETCH_0";
            this.radioBtnSketch_0.UseVisualStyleBackColor = true;
            this.radioBtnSketch_0.CheckedChanged += new EventHandler(this.radioBtnSketch_0_CheckedChanged_1);
            // 
            // btnSketchAdd
            // 
            this.btnSketchAdd.Location = new System.Drawing.Point(645, 35);
            this.btnSketchAdd.Name = "btnSketchAdd";
            this.btnSketchAdd.Size = new System.Drawing.Size(37, 30);
            this.btnSketchAdd.TabIndex = 134;
            this.btnSketchAdd.Text = "+";
            this.btnSketchAdd.UseVisualStyleBackColor = true;
            this.btnSketchAdd.Click += new EventHandler(this.btnSketchAdd_Click);
            // 
            // btnPhotoAdd
            // 
            this.btnPhotoAdd.Location = new System.Drawing.Point(339, 34);
            this.btnPhotoAdd.Name = "btnPhotoAdd";
            this.btnPhotoAdd.Size = new System.Drawing.Size(37, 30);
            this.btnPhotoAdd.TabIndex = 135;
            this.btnPhotoAdd.Text = "+";
            this.btnPhotoAdd.UseVisualStyleBackColor = true;
            this.btnPhotoAdd.Click += new EventHandler(this.btnPhotoAdd_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnIChipsBrowse);
            this.groupBox1.Controls.Add(this.cbIgnoreFirstRow);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.radioBtnUSE);
            this.groupBox1.Controls.Add(this.txtICHIPSpath);
            this.groupBox1.Controls.Add(this.radioBtnPhoto_5);
            this.groupBox1.Controls.Add(this.radioBtnID);
            this.groupBox1.Controls.Add(this.radioBtnPhoto_4);
            this.groupBox1.Controls.Add(this.radioBtnIChip);
            this.groupBox1.Controls.Add(this.radioBtnPhoto_3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.radioBtnSketch_5);
            this.groupBox1.Controls.Add(this.radioBtnPhoto_2);
            this.groupBox1.Controls.Add(this.btnSketchAdd);
            this.groupBox1.Controls.Add(this.btnGetSketchImageFolderPath_0);
            this.groupBox1.Controls.Add(this.btnGetSketchImageFolderPath_5);
            this.groupBox1.Controls.Add(this.btnGetSketchImageFolderPath_2);
            this.groupBox1.Controls.Add(this.btnGetSketchImageFolderPath_4);
            this.groupBox1.Controls.Add(this.btnGetSketchImageFolderPath_3);
            this.groupBox1.Controls.Add(this.btnGetSketchImageFolderPath_1);
            this.groupBox1.Controls.Add(this.radioBtnPhoto_1);
            this.groupBox1.Controls.Add(this.radioBtnSketch_4);
            this.groupBox1.Controls.Add(this.btnGetPhotoImageFolderPath_5);
            this.groupBox1.Controls.Add(this.txtBoxPhotoImageFolderPath_5);
            this.groupBox1.Controls.Add(this.radioBtnSketch_3);
            this.groupBox1.Controls.Add(this.btnGetPhotoImageFolderPath_4);
            this.groupBox1.Controls.Add(this.radioBtnSketch_2);
            this.groupBox1.Controls.Add(this.txtBoxSketchImageFolderPath_0);
            this.groupBox1.Controls.Add(this.txtBoxPhotoImageFolderPath_4);
            this.groupBox1.Controls.Add(this.radioBtnSketch_1);
            this.groupBox1.Controls.Add(this.btnGetPhotoImageFolderPath_3);
            this.groupBox1.Controls.Add(this.radioBtnSketch_0);
            this.groupBox1.Controls.Add(this.txtBoxPhotoImageFolderPath_3);
            this.groupBox1.Controls.Add(this.btnGetPhotoImageFolderPath_2);
            this.groupBox1.Controls.Add(this.txtBoxSketchImageFolderPath_1);
            this.groupBox1.Controls.Add(this.txtBoxSketchImageFolderPath_2);
            this.groupBox1.Controls.Add(this.txtBoxPhotoImageFolderPath_2);
            this.groupBox1.Controls.Add(this.txtBoxSketchImageFolderPath_5);
            this.groupBox1.Controls.Add(this.txtBoxSketchImageFolderPath_3);
            this.groupBox1.Controls.Add(this.btnGetPhotoImageFolderPath_1);
            this.groupBox1.Controls.Add(this.txtBoxPhotoImageFolderPath_1);
            this.groupBox1.Controls.Add(this.txtBoxSketchImageFolderPath_4);
            this.groupBox1.Controls.Add(this.btnPhotoAdd);
            this.groupBox1.Controls.Add(this.radioBtnPhoto_0);
            this.groupBox1.Controls.Add(this.btnGetPhotoImageFolderPath_0);
            this.groupBox1.Controls.Add(this.txtBoxPhotoImageFolderPath_0);
            this.groupBox1.Location = new System.Drawing.Point(12, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(924, 217);
            this.groupBox1.TabIndex = 136;
            this.groupBox1.TabStop = false;
            // 
            // btnIChipsBrowse
            // 
            this.btnIChipsBrowse.Location = new System.Drawing.Point(879, 32);
            this.btnIChipsBrowse.Name = "btnIChipsBrowse";
            this.btnIChipsBrowse.Size = new System.Drawing.Size(34, 20);
            this.btnIChipsBrowse.TabIndex = 217;
            this.btnIChipsBrowse.Text = "...";
            this.btnIChipsBrowse.UseVisualStyleBackColor = true;
            this.btnIChipsBrowse.Click += new System.EventHandler(this.btnIChipsBrowse_Click);
            // 
            // cbIgnoreFirstRow
            // 
            this.cbIgnoreFirstRow.AutoSize = true;
            this.cbIgnoreFirstRow.Location = new System.Drawing.Point(6, 192);
            this.cbIgnoreFirstRow.Name = "cbIgnoreFirstRow";
            this.cbIgnoreFirstRow.Size = new System.Drawing.Size(103, 17);
            this.cbIgnoreFirstRow.TabIndex = 213;
            this.cbIgnoreFirstRow.Text = "Ignore First Row";
            this.cbIgnoreFirstRow.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(202, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 211;
            this.label1.Text = "PHOTOS";
            // 
            // radioBtnUSE
            // 
            this.radioBtnUSE.AutoSize = true;
            this.radioBtnUSE.Location = new System.Drawing.Point(10, 34);
            this.radioBtnUSE.Name = "radioBtnUSE";
            this.radioBtnUSE.Size = new System.Drawing.Size(47, 17);
            this.radioBtnUSE.TabIndex = 214;
            this.radioBtnUSE.TabStop = true;
            this.radioBtnUSE.Text = "USE";
            this.radioBtnUSE.UseVisualStyleBackColor = true;
            this.radioBtnUSE.Click += new System.EventHandler(this.radioBtnUSE_Click);
            // 
            // txtICHIPSpath
            // 
            this.txtICHIPSpath.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtICHIPSpath.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtICHIPSpath.Location = new System.Drawing.Point(747, 33);
            this.txtICHIPSpath.Name = "txtICHIPSpath";
            this.txtICHIPSpath.Size = new System.Drawing.Size(126, 20);
            this.txtICHIPSpath.TabIndex = 216;
            // 
            // radioBtnPhoto_5
            // 
            this.radioBtnPhoto_5.AutoSize = true;
            this.radioBtnPhoto_5.Location = new System.Drawing.Point(86, 164);
            this.radioBtnPhoto_5.Name = "radioBtnPhoto_5";
            this.radioBtnPhoto_5.Size = new System.Drawing.Size(75, 17);
            this.radioBtnPhoto_5.TabIndex = 205;
            this.radioBtnPhoto_5.TabStop = true;
            this.radioBtnPhoto_5.Text = "PHOTO_5";
            this.radioBtnPhoto_5.UseVisualStyleBackColor = true;
            this.radioBtnPhoto_5.Visible = false;
            this.radioBtnPhoto_5.Click += new EventHandler(this.radioBtnPhoto_5_Click);
            // 
            // radioBtnPhoto_4
            // 
            this.radioBtnPhoto_4.AutoSize = true;
            this.radioBtnPhoto_4.Location = new System.Drawing.Point(86, 138);
            this.radioBtnPhoto_4.Name = "radioBtnPhoto_4";
            this.radioBtnPhoto_4.Size = new System.Drawing.Size(75, 17);
            this.radioBtnPhoto_4.TabIndex = 204;
            this.radioBtnPhoto_4.TabStop = true;
            this.radioBtnPhoto_4.Text = "PHOTO_4";
            this.radioBtnPhoto_4.UseVisualStyleBackColor = true;
            this.radioBtnPhoto_4.Visible = false;
            this.radioBtnPhoto_4.Click += new EventHandler(this.radioBtnPhoto_4_Click);
            // 
            // radioBtnIChip
            // 
            this.radioBtnIChip.AutoSize = true;
            this.radioBtnIChip.Location = new System.Drawing.Point(688, 35);
            this.radioBtnIChip.Name = "radioBtnIChip";
            this.radioBtnIChip.Size = new System.Drawing.Size(53, 17);
            this.radioBtnIChip.TabIndex = 215;
            this.radioBtnIChip.TabStop = true;
            this.radioBtnIChip.Text = "iChips";
            this.radioBtnIChip.UseVisualStyleBackColor = true;
            this.radioBtnIChip.Click += new System.EventHandler(this.radioBtnIChip_Click);
            // 
            // radioBtnPhoto_3
            // 
            this.radioBtnPhoto_3.AutoSize = true;
            this.radioBtnPhoto_3.Location = new System.Drawing.Point(86, 112);
            this.radioBtnPhoto_3.Name = "radioBtnPhoto_3";
            this.radioBtnPhoto_3.Size = new System.Drawing.Size(75, 17);
            this.radioBtnPhoto_3.TabIndex = 203;
            this.radioBtnPhoto_3.TabStop = true;
            this.radioBtnPhoto_3.Text = "PHOTO_3";
            this.radioBtnPhoto_3.UseVisualStyleBackColor = true;
            this.radioBtnPhoto_3.Visible = false;
            this.radioBtnPhoto_3.Click += new EventHandler(this.radioBtnPhoto_3_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(504, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 212;
            this.label2.Text = "SKETCHES";
            // 
            // radioBtnSketch_5
            // 
            this.radioBtnSketch_5.AutoSize = true;
            this.radioBtnSketch_5.Location = new System.Drawing.Point(387, 165);
            this.radioBtnSketch_5.Name = "radioBtnSketch_5";
            this.radioBtnSketch_5.Size = new System.Drawing.Size(80, 17);
            this.radioBtnSketch_5.TabIndex = 210;
            this.radioBtnSketch_5.TabStop = true;
            this.radioBtnSketch_5.Text = "SKETCH_5";
            this.radioBtnSketch_5.UseVisualStyleBackColor = true;
            this.radioBtnSketch_5.Visible = false;
            this.radioBtnSketch_5.Click += new EventHandler(this.radioBtnSketch_5_Click);
            // 
            // radioBtnPhoto_2
            // 
            this.radioBtnPhoto_2.AutoSize = true;
            this.radioBtnPhoto_2.Location = new System.Drawing.Point(86, 86);
            this.radioBtnPhoto_2.Name = "radioBtnPhoto_2";
            this.radioBtnPhoto_2.Size = new System.Drawing.Size(75, 17);
            this.radioBtnPhoto_2.TabIndex = 202;
            this.radioBtnPhoto_2.TabStop = true;
            this.radioBtnPhoto_2.Text = "PHOTO_2";
            this.radioBtnPhoto_2.UseVisualStyleBackColor = true;
            this.radioBtnPhoto_2.Visible = false;
            this.radioBtnPhoto_2.Click += new EventHandler(this.radioBtnPhoto_2_Click);
            // 
            // btnGetSketchImageFolderPath_5
            // 
            this.btnGetSketchImageFolderPath_5.Location = new System.Drawing.Point(605, 163);
            this.btnGetSketchImageFolderPath_5.Name = "btnGetSketchImageFolderPath_5";
            this.btnGetSketchImageFolderPath_5.Size = new System.Drawing.Size(34, 20);
            this.btnGetSketchImageFolderPath_5.TabIndex = 200;
            this.btnGetSketchImageFolderPath_5.Text = "...";
            this.btnGetSketchImageFolderPath_5.UseVisualStyleBackColor = true;
            this.btnGetSketchImageFolderPath_5.Visible = false;
            this.btnGetSketchImageFolderPath_5.Click += new EventHandler(this.btnGetSketchImageFolderPath_5_Click);
            // 
            // btnGetSketchImageFolderPath_2
            // 
            this.btnGetSketchImageFolderPath_2.Location = new System.Drawing.Point(605, 85);
            this.btnGetSketchImageFolderPath_2.Name = "btnGetSketchImageFolderPath_2";
            this.btnGetSketchImageFolderPath_2.Size = new System.Drawing.Size(34, 20);
            this.btnGetSketchImageFolderPath_2.TabIndex = 194;
            this.btnGetSketchImageFolderPath_2.Text = "...";
            this.btnGetSketchImageFolderPath_2.UseVisualStyleBackColor = true;
            this.btnGetSketchImageFolderPath_2.Visible = false;
            this.btnGetSketchImageFolderPath_2.Click += new EventHandler(this.btnGetSketchImageFolderPath_2_Click);
            // 
            // btnGetSketchImageFolderPath_4
            // 
            this.btnGetSketchImageFolderPath_4.Location = new System.Drawing.Point(605, 137);
            this.btnGetSketchImageFolderPath_4.Name = "btnGetSketchImageFolderPath_4";
            this.btnGetSketchImageFolderPath_4.Size = new System.Drawing.Size(34, 20);
            this.btnGetSketchImageFolderPath_4.TabIndex = 198;
            this.btnGetSketchImageFolderPath_4.Text = "...";
            this.btnGetSketchImageFolderPath_4.UseVisualStyleBackColor = true;
            this.btnGetSketchImageFolderPath_4.Visible = false;
            this.btnGetSketchImageFolderPath_4.Click += new EventHandler(this.btnGetSketchImageFolderPath_4_Click);
            // 
            // btnGetSketchImageFolderPath_3
            // 
            this.btnGetSketchImageFolderPath_3.Location = new System.Drawing.Point(605, 111);
            this.btnGetSketchImageFolderPath_3.Name = "btnGetSketchImageFolderPath_3";
            this.btnGetSketchImageFolderPath_3.Size = new System.Drawing.Size(34, 20);
            this.btnGetSketchImageFolderPath_3.TabIndex = 196;
            this.btnGetSketchImageFolderPath_3.Text = "...";
            this.btnGetSketchImageFolderPath_3.UseVisualStyleBackColor = true;
            this.btnGetSketchImageFolderPath_3.Visible = false;
            this.btnGetSketchImageFolderPath_3.Click += new EventHandler(this.btnGetSketchImageFolderPath_3_Click);
            // 
            // btnGetSketchImageFolderPath_1
            // 
            this.btnGetSketchImageFolderPath_1.Location = new System.Drawing.Point(605, 59);
            this.btnGetSketchImageFolderPath_1.Name = "btnGetSketchImageFolderPath_1";
            this.btnGetSketchImageFolderPath_1.Size = new System.Drawing.Size(34, 20);
            this.btnGetSketchImageFolderPath_1.TabIndex = 192;
            this.btnGetSketchImageFolderPath_1.Text = "...";
            this.btnGetSketchImageFolderPath_1.UseVisualStyleBackColor = true;
            this.btnGetSketchImageFolderPath_1.Visible = false;
            this.btnGetSketchImageFolderPath_1.Click += new EventHandler(this.btnGetSketchImageFolderPath_1_Click);
            // 
            // radioBtnPhoto_1
            // 
            this.radioBtnPhoto_1.AutoSize = true;
            this.radioBtnPhoto_1.Location = new System.Drawing.Point(86, 60);
            this.radioBtnPhoto_1.Name = "radioBtnPhoto_1";
            this.radioBtnPhoto_1.Size = new System.Drawing.Size(75, 17);
            this.radioBtnPhoto_1.TabIndex = 201;
            this.radioBtnPhoto_1.TabStop = true;
            this.radioBtnPhoto_1.Text = "PHOTO_1";
            this.radioBtnPhoto_1.UseVisualStyleBackColor = true;
            this.radioBtnPhoto_1.Visible = false;
            this.radioBtnPhoto_1.Click += new EventHandler(this.radioBtnPhoto_1_Click);
            // 
            // radioBtnSketch_4
            // 
            this.radioBtnSketch_4.AutoSize = true;
            this.radioBtnSketch_4.Location = new System.Drawing.Point(387, 139);
            this.radioBtnSketch_4.Name = "radioBtnSketch_4";
            this.radioBtnSketch_4.Size = new System.Drawing.Size(80, 17);
            this.radioBtnSketch_4.TabIndex = 209;
            this.radioBtnSketch_4.TabStop = true;
            this.radioBtnSketch_4.Text = "SKETCH_4";
            this.radioBtnSketch_4.UseVisualStyleBackColor = true;
            this.radioBtnSketch_4.Visible = false;
            this.radioBtnSketch_4.Click += new EventHandler(this.radioBtnSketch_4_Click);
            // 
            // btnGetPhotoImageFolderPath_5
            // 
            this.btnGetPhotoImageFolderPath_5.Location = new System.Drawing.Point(299, 162);
            this.btnGetPhotoImageFolderPath_5.Name = "btnGetPhotoImageFolderPath_5";
            this.btnGetPhotoImageFolderPath_5.Size = new System.Drawing.Size(34, 20);
            this.btnGetPhotoImageFolderPath_5.TabIndex = 190;
            this.btnGetPhotoImageFolderPath_5.Text = "...";
            this.btnGetPhotoImageFolderPath_5.UseVisualStyleBackColor = true;
            this.btnGetPhotoImageFolderPath_5.Visible = false;
            this.btnGetPhotoImageFolderPath_5.Click += new EventHandler(this.btnGetPhotoImageFolderPath_5_Click);
            // 
            // txtBoxPhotoImageFolderPath_5
            // 
            this.txtBoxPhotoImageFolderPath_5.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBoxPhotoImageFolderPath_5.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtBoxPhotoImageFolderPath_5.Location = new System.Drawing.Point(167, 163);
            this.txtBoxPhotoImageFolderPath_5.Name = "txtBoxPhotoImageFolderPath_5";
            this.txtBoxPhotoImageFolderPath_5.Size = new System.Drawing.Size(126, 20);
            this.txtBoxPhotoImageFolderPath_5.TabIndex = 189;
            this.txtBoxPhotoImageFolderPath_5.Visible = false;
            // 
            // radioBtnSketch_3
            // 
            this.radioBtnSketch_3.AutoSize = true;
            this.radioBtnSketch_3.Location = new System.Drawing.Point(387, 113);
            this.radioBtnSketch_3.Name = "radioBtnSketch_3";
            this.radioBtnSketch_3.Size = new System.Drawing.Size(80, 17);
            this.radioBtnSketch_3.TabIndex = 208;
            this.radioBtnSketch_3.TabStop = true;
            this.radioBtnSketch_3.Text = "SKETCH_3";
            this.radioBtnSketch_3.UseVisualStyleBackColor = true;
            this.radioBtnSketch_3.Visible = false;
            this.radioBtnSketch_3.Click += new EventHandler(this.radioBtnSketch_3_Click);
            // 
            // btnGetPhotoImageFolderPath_4
            // 
            this.btnGetPhotoImageFolderPath_4.Location = new System.Drawing.Point(299, 136);
            this.btnGetPhotoImageFolderPath_4.Name = "btnGetPhotoImageFolderPath_4";
            this.btnGetPhotoImageFolderPath_4.Size = new System.Drawing.Size(34, 20);
            this.btnGetPhotoImageFolderPath_4.TabIndex = 188;
            this.btnGetPhotoImageFolderPath_4.Text = "...";
            this.btnGetPhotoImageFolderPath_4.UseVisualStyleBackColor = true;
            this.btnGetPhotoImageFolderPath_4.Visible = false;
            this.btnGetPhotoImageFolderPath_4.Click += new EventHandler(this.btnGetPhotoImageFolderPath_4_Click);
            // 
            // radioBtnSketch_2
            // 
            this.radioBtnSketch_2.AutoSize = true;
            this.radioBtnSketch_2.Location = new System.Drawing.Point(387, 87);
            this.radioBtnSketch_2.Name = "radioBtnSketch_2";
            this.radioBtnSketch_2.Size = new System.Drawing.Size(80, 17);
            this.radioBtnSketch_2.TabIndex = 207;
            this.radioBtnSketch_2.TabStop = true;
            this.radioBtnSketch_2.Text = "SKETCH_2";
            this.radioBtnSketch_2.UseVisualStyleBackColor = true;
            this.radioBtnSketch_2.Visible = false;
            this.radioBtnSketch_2.Click += new EventHandler(this.radioBtnSketch_2_Click);
            // 
            // txtBoxPhotoImageFolderPath_4
            // 
            this.txtBoxPhotoImageFolderPath_4.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBoxPhotoImageFolderPath_4.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtBoxPhotoImageFolderPath_4.Location = new System.Drawing.Point(167, 137);
            this.txtBoxPhotoImageFolderPath_4.Name = "txtBoxPhotoImageFolderPath_4";
            this.txtBoxPhotoImageFolderPath_4.Size = new System.Drawing.Size(126, 20);
            this.txtBoxPhotoImageFolderPath_4.TabIndex = 187;
            this.txtBoxPhotoImageFolderPath_4.Visible = false;
            // 
            // radioBtnSketch_1
            // 
            this.radioBtnSketch_1.AutoSize = true;
            this.radioBtnSketch_1.Location = new System.Drawing.Point(387, 61);
            this.radioBtnSketch_1.Name = "radioBtnSketch_1";
            this.radioBtnSketch_1.Size = new System.Drawing.Size(80, 17);
            this.radioBtnSketch_1.TabIndex = 206;
            this.radioBtnSketch_1.TabStop = true;
            this.radioBtnSketch_1.Text = "SKETCH_1";
            this.radioBtnSketch_1.UseVisualStyleBackColor = true;
            this.radioBtnSketch_1.Visible = false;
            this.radioBtnSketch_1.Click += new EventHandler(this.radioBtnSketch_1_Click);
            // 
            // btnGetPhotoImageFolderPath_3
            // 
            this.btnGetPhotoImageFolderPath_3.Location = new System.Drawing.Point(299, 110);
            this.btnGetPhotoImageFolderPath_3.Name = "btnGetPhotoImageFolderPath_3";
            this.btnGetPhotoImageFolderPath_3.Size = new System.Drawing.Size(34, 20);
            this.btnGetPhotoImageFolderPath_3.TabIndex = 186;
            this.btnGetPhotoImageFolderPath_3.Text = "...";
            this.btnGetPhotoImageFolderPath_3.UseVisualStyleBackColor = true;
            this.btnGetPhotoImageFolderPath_3.Visible = false;
            this.btnGetPhotoImageFolderPath_3.Click += new EventHandler(this.btnGetPhotoImageFolderPath_3_Click);
            // 
            // txtBoxPhotoImageFolderPath_3
            // 
            this.txtBoxPhotoImageFolderPath_3.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBoxPhotoImageFolderPath_3.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtBoxPhotoImageFolderPath_3.Location = new System.Drawing.Point(167, 111);
            this.txtBoxPhotoImageFolderPath_3.Name = "txtBoxPhotoImageFolderPath_3";
            this.txtBoxPhotoImageFolderPath_3.Size = new System.Drawing.Size(126, 20);
            this.txtBoxPhotoImageFolderPath_3.TabIndex = 185;
            this.txtBoxPhotoImageFolderPath_3.Visible = false;
            // 
            // btnGetPhotoImageFolderPath_2
            // 
            this.btnGetPhotoImageFolderPath_2.Location = new System.Drawing.Point(299, 84);
            this.btnGetPhotoImageFolderPath_2.Name = "btnGetPhotoImageFolderPath_2";
            this.btnGetPhotoImageFolderPath_2.Size = new System.Drawing.Size(34, 20);
            this.btnGetPhotoImageFolderPath_2.TabIndex = 184;
            this.btnGetPhotoImageFolderPath_2.Text = "...";
            this.btnGetPhotoImageFolderPath_2.UseVisualStyleBackColor = true;
            this.btnGetPhotoImageFolderPath_2.Visible = false;
            this.btnGetPhotoImageFolderPath_2.Click += new EventHandler(this.btnGetPhotoImageFolderPath_2_Click);
            // 
            // txtBoxSketchImageFolderPath_1
            // 
            this.txtBoxSketchImageFolderPath_1.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBoxSketchImageFolderPath_1.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtBoxSketchImageFolderPath_1.Location = new System.Drawing.Point(473, 60);
            this.txtBoxSketchImageFolderPath_1.Name = "txtBoxSketchImageFolderPath_1";
            this.txtBoxSketchImageFolderPath_1.Size = new System.Drawing.Size(126, 20);
            this.txtBoxSketchImageFolderPath_1.TabIndex = 191;
            this.txtBoxSketchImageFolderPath_1.Visible = false;
            // 
            // txtBoxSketchImageFolderPath_2
            // 
            this.txtBoxSketchImageFolderPath_2.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBoxSketchImageFolderPath_2.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtBoxSketchImageFolderPath_2.Location = new System.Drawing.Point(473, 86);
            this.txtBoxSketchImageFolderPath_2.Name = "txtBoxSketchImageFolderPath_2";
            this.txtBoxSketchImageFolderPath_2.Size = new System.Drawing.Size(126, 20);
            this.txtBoxSketchImageFolderPath_2.TabIndex = 193;
            this.txtBoxSketchImageFolderPath_2.Visible = false;
            // 
            // txtBoxPhotoImageFolderPath_2
            // 
            this.txtBoxPhotoImageFolderPath_2.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBoxPhotoImageFolderPath_2.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtBoxPhotoImageFolderPath_2.Location = new System.Drawing.Point(167, 85);
            this.txtBoxPhotoImageFolderPath_2.Name = "txtBoxPhotoImageFolderPath_2";
            this.txtBoxPhotoImageFolderPath_2.Size = new System.Drawing.Size(126, 20);
            this.txtBoxPhotoImageFolderPath_2.TabIndex = 183;
            this.txtBoxPhotoImageFolderPath_2.Visible = false;
            // 
            // txtBoxSketchImageFolderPath_5
            // 
            this.txtBoxSketchImageFolderPath_5.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBoxSketchImageFolderPath_5.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtBoxSketchImageFolderPath_5.Location = new System.Drawing.Point(473, 164);
            this.txtBoxSketchImageFolderPath_5.Name = "txtBoxSketchImageFolderPath_5";
            this.txtBoxSketchImageFolderPath_5.Size = new System.Drawing.Size(126, 20);
            this.txtBoxSketchImageFolderPath_5.TabIndex = 199;
            this.txtBoxSketchImageFolderPath_5.Visible = false;
            // 
            // txtBoxSketchImageFolderPath_3
            // 
            this.txtBoxSketchImageFolderPath_3.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBoxSketchImageFolderPath_3.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtBoxSketchImageFolderPath_3.Location = new System.Drawing.Point(473, 112);
            this.txtBoxSketchImageFolderPath_3.Name = "txtBoxSketchImageFolderPath_3";
            this.txtBoxSketchImageFolderPath_3.Size = new System.Drawing.Size(126, 20);
            this.txtBoxSketchImageFolderPath_3.TabIndex = 195;
            this.txtBoxSketchImageFolderPath_3.Visible = false;
            // 
            // btnGetPhotoImageFolderPath_1
            // 
            this.btnGetPhotoImageFolderPath_1.Location = new System.Drawing.Point(299, 58);
            this.btnGetPhotoImageFolderPath_1.Name = "btnGetPhotoImageFolderPath_1";
            this.btnGetPhotoImageFolderPath_1.Size = new System.Drawing.Size(34, 20);
            this.btnGetPhotoImageFolderPath_1.TabIndex = 182;
            this.btnGetPhotoImageFolderPath_1.Text = "...";
            this.btnGetPhotoImageFolderPath_1.UseVisualStyleBackColor = true;
            this.btnGetPhotoImageFolderPath_1.Visible = false;
            this.btnGetPhotoImageFolderPath_1.Click += new EventHandler(this.btnGetPhotoImageFolderPath_1_Click);
            // 
            // txtBoxPhotoImageFolderPath_1
            // 
            this.txtBoxPhotoImageFolderPath_1.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBoxPhotoImageFolderPath_1.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtBoxPhotoImageFolderPath_1.Location = new System.Drawing.Point(167, 59);
            this.txtBoxPhotoImageFolderPath_1.Name = "txtBoxPhotoImageFolderPath_1";
            this.txtBoxPhotoImageFolderPath_1.Size = new System.Drawing.Size(126, 20);
            this.txtBoxPhotoImageFolderPath_1.TabIndex = 181;
            this.txtBoxPhotoImageFolderPath_1.Visible = false;
            // 
            // txtBoxSketchImageFolderPath_4
            // 
            this.txtBoxSketchImageFolderPath_4.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBoxSketchImageFolderPath_4.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.txtBoxSketchImageFolderPath_4.Location = new System.Drawing.Point(473, 138);
            this.txtBoxSketchImageFolderPath_4.Name = "txtBoxSketchImageFolderPath_4";
            this.txtBoxSketchImageFolderPath_4.Size = new System.Drawing.Size(126, 20);
            this.txtBoxSketchImageFolderPath_4.TabIndex = 197;
            this.txtBoxSketchImageFolderPath_4.Visible = false;
            // 
            // label3
            // 
            this.label3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 334);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(324, 13);
            this.label3.TabIndex = 137;
            this.label3.Text = "Note. Select a column and then select an appropriate radio button. ";
            // 
            // frmSelectionCSV_i2iMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(949, 362);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(965, 400);
            this.Name = "frmSelectionCSV_i2iMode";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Column Identifier Form";
            this.Load += new EventHandler(this.frmSelectionCSV_i2iMode_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Its column Name and HeaderText carry the roles that btnOK_Click, doPhotosExist and
        /// CheckforMultipleNames read.
        /// </summary>
        private DataGridView dataGridView1;
        private Button btnOK;
        private Button btnCancel;
        private TextBox txtBoxPhotoImageFolderPath_0;
        private TextBox txtBoxSketchImageFolderPath_0;
        private Button btnGetPhotoImageFolderPath_0;
        private Button btnGetSketchImageFolderPath_0;
        private RadioButton radioBtnID;
        private RadioButton radioBtnPhoto_0;
        private RadioButton radioBtnSketch_0;
        private Button btnSketchAdd;
        private Button btnPhotoAdd;
        private GroupBox groupBox1;
        /// <summary>
        /// Hidden at start and made visible in order by btnPhotoAdd_Click.
        /// </summary>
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
        /// <summary>
        /// Hidden at start and made visible in order by btnSketchAdd_Click.
        /// </summary>
        private RadioButton radioBtnSketch_5;
        private RadioButton radioBtnSketch_4;
        private RadioButton radioBtnSketch_3;
        private RadioButton radioBtnSketch_2;
        private RadioButton radioBtnSketch_1;
        private Label label2;
        private Label label1;
        private Label label3;
        /// <summary>
        /// Checked at load. btnOK_Click and checkNonExistingImagesCount each read it, so both skip
        /// the same first row.
        /// </summary>
        private CheckBox cbIgnoreFirstRow;
        private RadioButton radioBtnUSE;
        private RadioButton radioBtnIChip;
        private Button btnIChipsBrowse;
        /// <summary>
        /// btnOK_Click requires this box to be non-empty when the iChips role is assigned.
        /// </summary>
        private TextBox txtICHIPSpath;
    }
}
