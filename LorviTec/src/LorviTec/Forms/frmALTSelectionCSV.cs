/*
 * Lets the user tag columns of an imported table shown in a grid, then turns the tagged rows into
 * points appended to a working copy of the caller's point table. Each radio-button handler first
 * clears its tag from any other column, then writes the tag into the current column's HeaderText
 * and Name, so each tag sits on at most one column and btnOK_Click can read cells by tag name. On
 * OK, rows with valid X1/Y1 that are not reported as repeats are appended with shortened IDs and
 * any optional fields. The table is then checked against the shapefile or the extents, copied to
 * staticCompleteDataTableWithPaths.CompleteDataTable, and both reviewer forms' blnDoneLoadCSV
 * flags are set before the dialog closes. The ID and INITIALS tags also run CheckIDColumn, which
 * may shorten values in the grid before OK reads them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using System.IO;
using MapWinGIS;

namespace LorviTec.Forms
{
    public partial class frmALTSelectionCSV : Form
    {

        int _intDynamicButtonCount = -1;

        /// <summary>
        /// Working copy of the caller's point table that receives new rows. It must already have
        /// the ID, X1, Y1 and USE columns, and Reason, FullReason, Comment, Initials and TileID for
        /// any tag used, because DataRow's string indexer throws on an unknown column name.
        /// </summary>
        public DataTable _globalDataTable = new DataTable();
        DataTable _csvMultipleReadDataTable = new DataTable();

        /// <summary>
        /// Kept by reference. btnOK_Click checks against this shapefile only when its Filename
        /// exists on disk, and falls back to _Extents otherwise.
        /// </summary>
        Shapefile _SHPfile = new Shapefile();
        Extents _Extents = new Extents();

        /// <summary>
        /// Both tables are taken with DataTable.Copy, so tagging and appending never change the
        /// caller's tables. The caller sees the result only through
        /// staticCompleteDataTableWithPaths.
        /// </summary>
        public frmALTSelectionCSV(DataTable globalDataTable, DataTable csvMultipleReadDataTable, Shapefile SHPfile, Extents extents)
        {
            InitializeComponent();
            _globalDataTable = globalDataTable.Copy();
            _csvMultipleReadDataTable = csvMultipleReadDataTable.Copy();
            _SHPfile = SHPfile;
            _Extents = extents;
        }

        private void frmALTSelectionCSV_Load(object sender, EventArgs e)
        {

            cbIgnoreFirstRow.Checked = true;

            _intDynamicButtonCount = _csvMultipleReadDataTable.Columns.Count - 3;
            _intDynamicButtonCount--; 

            // The grid is bound straight to the copied table, with no added rows and no sorting,
            // so grid row i is always table row i; btnOK_Click relies on this when it loops over
            // Rows.Count but reads grid cells.
            dataGridView1.DataSource = _csvMultipleReadDataTable;

            for (int i = 0; i < _csvMultipleReadDataTable.Columns.Count; i++)
            {
                dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[i].ReadOnly = true;
                // An empty header marks a column as untagged. The tag handlers and btnOK_Click
                // treat only the header text as a tag.
                dataGridView1.Columns[i].HeaderText = "";
            }

            // Full-column selection with column 0 selected puts the current cell in a column, and
            // the tag handlers use CurrentCellAddress.X as the column to tag.
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullColumnSelect;
            dataGridView1.Columns[0].Selected = true;
            dataGridView1.MultiSelect = false;

            dataGridView1.Refresh();

            ToolTip toolTip1 = new ToolTip();
            toolTip1.AutoPopDelay = 1000;
            toolTip1.InitialDelay = 500;
            toolTip1.ReshowDelay = 500;
            // Force the ToolTip text to be displayed whether or not the form is active.
            toolTip1.ShowAlways = true;

        }

        /// <summary>
        /// Rejects the selection unless ID, X1 and Y1 are all tagged. It then converts each data
        /// row and ends with the bounds check and hand-off.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            bool blnXandYSelected = true;

            bool blnColumnNamesProvided = false;

            int intcbFulFilledCount = 0;
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                if (dataGridView1.Columns[i].HeaderText == "ID" || dataGridView1.Columns[i].HeaderText == "X1" || dataGridView1.Columns[i].HeaderText == "Y1")
                {
                    intcbFulFilledCount++;
                }
            }

            // Because CheckforMultipleNames keeps each tag on a single column, a count of 3 can
            // only mean that ID, X1 and Y1 are each present once.
            if (intcbFulFilledCount == 3)
            {
                blnColumnNamesProvided = true;
            }

            if(blnColumnNamesProvided == false)
            {
                MessageBox.Show("The columns ID, X1, Y1 are not selected. Please try again with these column selected."
                                , "Column Names Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (blnXandYSelected == true)
                {

                    validate validate = new validate();
                    clsFileHandler clsFileHandler = new clsFileHandler();
                    clsExtentsCheck clsExtentsCheck = new clsExtentsCheck();


                    DataRow dataRow = null;

                    // Shared length limit for IDs. For example, with a limit of 8, "ABCDEFGHIJ" is
                    // stored as "ABCDEFGH"; shorter IDs are kept as they are.
                    int intTruncateLength = nsAccuracyAnalyst.staticAccuracyAnalystProperties._intIDLength;
                    int intDuplicateCount = 0;

                    int intFirstRowState = 0;

                    // Skipping index 0 drops the first row, which is treated as a header row when
                    // the box is checked, as it is by default after Load.
                    if (cbIgnoreFirstRow.Checked)
                        intFirstRowState = 1;

                    int intRowsBefore = _globalDataTable.Rows.Count;
                    for (int i = intFirstRowState; i < _csvMultipleReadDataTable.Rows.Count; i++)
                    {
                        if (validate.validation(dataGridView1.Rows[i].Cells["X1"].Value.ToString()) && validate.validation(dataGridView1.Rows[i].Cells["Y1"].Value.ToString()))
                        {
                            // The method is given the table that grows with each added row, so
                            // each file row is tested against the caller's points and against rows
                            // added earlier in this loop. A true result skips the row and counts
                            // it.
                            bool blnDuplicate = clsFileHandler.checkCSVptRepetitions(ref _globalDataTable, Convert.ToDouble(dataGridView1.Rows[i].Cells["X1"].Value.ToString()), Convert.ToDouble(dataGridView1.Rows[i].Cells["Y1"].Value.ToString()));
                            
                            if (!blnDuplicate)
                            {
                                dataRow = _globalDataTable.NewRow();

                                string strTruncatedID = Convert.ToString(dataGridView1.Rows[i].Cells["ID"].Value);
                                if (strTruncatedID.Length > intTruncateLength)
                                    strTruncatedID = strTruncatedID.Substring(0, intTruncateLength);

                                dataRow["ID"] = strTruncatedID;
                                dataRow["X1"] = Convert.ToDouble(dataGridView1.Rows[i].Cells["X1"].Value);
                                dataRow["Y1"] = Convert.ToDouble(dataGridView1.Rows[i].Cells["Y1"].Value);

                                // Optional fields are copied only when their tag was assigned. An
                                // untagged field stays at the new row's default value.
                                if (dataGridView1.Columns.Contains("CALLOUT_ABBR"))
                                {
                                    dataRow["Reason"] = Convert.ToString(dataGridView1.Rows[i].Cells["CALLOUT_ABBR"].Value);
                                }

                                if (dataGridView1.Columns.Contains("CALLOUT"))
                                {
                                    dataRow["FullReason"] = Convert.ToString(dataGridView1.Rows[i].Cells["CALLOUT"].Value);
                                }

                                if (dataGridView1.Columns.Contains("COMMENT"))
                                {
                                    dataRow["Comment"] = Convert.ToString(dataGridView1.Rows[i].Cells["COMMENT"].Value);
                                }

                                if (dataGridView1.Columns.Contains("INITIALS"))
                                {
                                    dataRow["Initials"] = Convert.ToString(dataGridView1.Rows[i].Cells["INITIALS"].Value);
                                }

                                if (dataGridView1.Columns.Contains("TileID"))
                                {
                                    dataRow["TileID"] = Convert.ToString(dataGridView1.Rows[i].Cells["TileID"].Value);
                                }

                                // Without a REJECT column, every added point gets USE = true.
                                if (dataGridView1.Columns.Contains("REJECT"))
                                {
                                    bool blnUse;
                                    if (bool.TryParse(Convert.ToString(dataGridView1.Rows[i].Cells["REJECT"].Value), out blnUse))
                                    {
                                        dataRow["USE"] = blnUse;
                                    }
                                    else
                                    {
                                        dataRow["USE"] = true;
                                    }

                                }
                                else
                                {
                                    dataRow["USE"] = true;
                                }

                                _globalDataTable.Rows.Add(dataRow);
                            }
                            else
                            {
                                intDuplicateCount++;
                            }
                        }
                        else 
                        {
                            // The first row whose X1 or Y1 fails validation ends the handler
                            // after validation's message. Rows already appended are taken out
                            // again and the dialog stays open.
                            while (_globalDataTable.Rows.Count > intRowsBefore) _globalDataTable.Rows.RemoveAt(intRowsBefore);
                            return;                         
                        }

                    }
                    // A shapefile whose file exists on disk takes precedence over the extents. If
                    // there is neither, no bounds check runs.
                    if ((object)_SHPfile != null && File.Exists(_SHPfile.Filename))
                        clsExtentsCheck.checkWithoutExtents(ref _globalDataTable, _SHPfile);
                    else if ((object)_Extents != null)
                        clsExtentsCheck.checkWithExtents(ref _globalDataTable, _Extents);

                    int intColumnHeadersCount = 0;

                    if (cbIgnoreFirstRow.Checked)
                    {
                        intColumnHeadersCount += 1;
                    }


                    // The counts are built from grid rows, and the ignored first row is added to
                    // the omitted count. For example, 10 grid rows, 2 repeats and the box checked
                    // give "7 were added and 3 points were omitted". The message appears only when
                    // at least one repeat was found.
                    if (intDuplicateCount > 0)
                    {
                        MessageBox.Show("Out of " + dataGridView1.Rows.Count.ToString() +
                            " points. " + (dataGridView1.Rows.Count - (intDuplicateCount + intColumnHeadersCount)).ToString() +
                            " were added and " + (intDuplicateCount + intColumnHeadersCount).ToString() + " points were omitted because of duplicate locations.", "Points Omitted");

                    }

                    // The count includes rows the caller passed in, so the hand-off and close run
                    // even when no new row was added, as long as the caller's table had rows. With
                    // an empty result the dialog stays open.
                    if (_globalDataTable.Rows.Count > 0)
                    {
                        staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();

                        frmReviewer.blnDoneLoadCSV = true;
                        frmSingleReviewer.blnDoneLoadCSV = true;

                        this.Close();
                    }

                }
            }
        }

        /// <summary>
        /// Adds one string-typed column to _globalDataTable for each non-empty grid header it
        /// lacks, so a tag name can also serve as a column name in the output table.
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This handler is wired to Click rather than CheckedChanged, as are the X1 and Y1
        /// handlers, so clicking the already-checked button again re-tags the newly selected
        /// column. The other tags use CheckedChanged and fire only when their button changes state.
        /// </summary>
        private void radioBtnID_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnID.Checked == true)
            {
                string strColumnNameCheck = "ID";
                CheckforMultipleNames(strColumnNameCheck);
                // Runs before the header is set, so shortening happens on the raw cell values of
                // the column about to become ID.
                bool checkIDLength = CheckIDColumn(dataGridView1.CurrentCellAddress.X);
                if (!checkIDLength)
                {
                    dataGridView1.Refresh();
                    return;
                }

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;

                dataGridView1.Refresh();
            }
        }
        /// <summary>
        /// Scans the column until the first value longer than the limit and asks once whether to
        /// continue. Yes then shortens every over-long value in the column in place. The result is
        /// true when no value is too long or the user answered Yes, and false when the user
        /// answered No; the values are then left as they are.
        /// </summary>
        private bool CheckIDColumn(int intColumnNo)
        {
            bool blnIDLengthCheck = false;
            DialogResult dlgResult = DialogResult.No;
            int intTruncateLength = nsAccuracyAnalyst.staticAccuracyAnalystProperties._intIDLength;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string strIDtoCheck = dataGridView1.Rows[i].Cells[intColumnNo].Value.ToString();
                if (strIDtoCheck.Length > intTruncateLength)
                {
                    dlgResult = MessageBox.Show("The ID length of one or more IDs is higher than maximum allowed characters of\n\n\t" + intTruncateLength.ToString() + "\n\n"
                    + "The IDs will be truncated. \nDo you want to continue?"
                    , "", MessageBoxButtons.YesNo);


                    if (dlgResult == System.Windows.Forms.DialogResult.Yes)
                    blnIDLengthCheck = true;
                    else
                        blnIDLengthCheck = false;

                    // One prompt covers the whole column, so the scan stops at the first over-long
                    // value.
                    break;
                }
                else
                    blnIDLengthCheck = true;

            }
            if (dlgResult == System.Windows.Forms.DialogResult.Yes)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string strCurrentIDValue = dataGridView1.Rows[i].Cells[intColumnNo].Value.ToString();

                    if (strCurrentIDValue.Length > intTruncateLength)
                    {
                        strCurrentIDValue = strCurrentIDValue.Substring(0, intTruncateLength);
                        // Writing through the grid changes the bound copy of the table, so
                        // btnOK_Click later reads the shortened values.
                        dataGridView1.Rows[i].Cells[intColumnNo].Value = strCurrentIDValue;
                    }
                }
            }
            return blnIDLengthCheck;

        }

        /// <summary>
        /// Clears the tag from every column that holds it, including the current one, before the
        /// caller tags the current column. This keeps each tag on at most one column.
        /// </summary>
        private void CheckforMultipleNames(string strColumnNameCheck)
        {
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                if (dataGridView1.Columns[i].HeaderText == strColumnNameCheck)
                {
                    dataGridView1.Columns[i].HeaderText = "";
                    dataGridView1.Columns[i].Name = "";
                }
            }
        }

        private void radioBtnX1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnX1.Checked == true)
            {
                string strColumnNameCheck = "X1";
                CheckforMultipleNames(strColumnNameCheck);
                // Name is set together with HeaderText because btnOK_Click looks cells up by Name
                // through Cells["X1"] and Columns.Contains, while counting tags by HeaderText.
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;

                dataGridView1.Refresh();

            }
        }

        private void radioBtnY1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnY1.Checked == true)
            {
                string strColumnNameCheck = "Y1";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;

                dataGridView1.Refresh();

            }
        }

        /// <summary>
        /// Shows the full exception text for any grid data error in a message box.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(e.Exception.ToString());
        }

        private void radioBtnReason_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnReason.Checked == true)
            {
                // The CALLOUT ABBREVIATION button tags the column CALLOUT_ABBR, and btnOK_Click
                // stores that column in the Reason field.
                string strColumnNameCheck = "CALLOUT_ABBR";
                CheckforMultipleNames(strColumnNameCheck);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;

                dataGridView1.Refresh();

            }
        }

        private void radioBtnComment_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnComment.Checked == true)
            {
                string strColumnNameCheck = "COMMENT";
                CheckforMultipleNames(strColumnNameCheck);
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;

                dataGridView1.Refresh();

            }
        }

        private void radioBtnInitials_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnInitials.Checked == true)
            {
                string strColumnNameCheck = "INITIALS";
                CheckforMultipleNames(strColumnNameCheck);
                // The INITIALS column is checked against the same ID length limit, so long
                // initials can be shortened here with the same prompt.
                bool checkIDLength = CheckIDColumn(dataGridView1.CurrentCellAddress.X);

                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;

                dataGridView1.Refresh();

            }
        }

        private void radioBtnTileID_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnTileID.Checked == true)
            {
                string strColumnNameCheck = "TileID";
                CheckforMultipleNames(strColumnNameCheck);
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;

                dataGridView1.Refresh();
            }
        }

        private void radiobtnCallout_CheckedChanged(object sender, EventArgs e)
        {
            if (radiobtnCallout.Checked == true)
            {
                // CALLOUT is stored in FullReason, separate from the abbreviation that goes to
                // Reason.
                string strColumnNameCheck = "CALLOUT";
                CheckforMultipleNames(strColumnNameCheck);
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;

                dataGridView1.Refresh();
            }
        }

        private void radioBtnREJECT_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnREJECT.Checked == true)
            {
                // A column tagged REJECT decides the USE value of each added row in btnOK_Click.
                string strColumnNameCheck = "REJECT";
                CheckforMultipleNames(strColumnNameCheck);
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].HeaderText = strColumnNameCheck;
                dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].Name = strColumnNameCheck;

                dataGridView1.Refresh();
            }
        }
    }
}
