/*
 * Imports planned survey points from an already-parsed CSV table into a working copy of the global
 * point table. The grid shows the CSV rows unsorted and read-only, and the user picks a column and
 * then a radio button to give that column a role: ID, X1, Y1, Point Type or COMMENT. Each role is
 * stored as both the column's HeaderText and its Name, so later code can find cells with
 * Cells["X1"]. OK checks that all three required roles are set and appends each new location,
 * skipping duplicates. It then checks the table against a shapefile or an extent and publishes the
 * result through static members read by the planning forms.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MapWinGIS;

namespace LorviTec.Forms
{
    public partial class frmALTSelectionCSV_Planner : Form
    {
        private DataGridView dataGridView1;
        private Button btnOK;
        private Button btnCancel;
        private RadioButton radioBtnID;
        private RadioButton radioBtnX1;
        private RadioButton radioBtnY1;
        private GroupBox groupBox1;
        private Label label3;
        private CheckBox cbIgnoreFirstRow;
        private Label label1;
        private RadioButton radioBtnComment;
        private RadioButton radioBtnPointType;

        private int _intDynamicButtonCount = -1;
        
        /// <summary>
        /// Working copy of the caller's point table, made in the constructor. Imported rows are
        /// appended here, so duplicate checks see both existing and new points.
        /// </summary>
        public DataTable _globalDataTable = new DataTable();
        private DataTable _csvMultipleReadDataTable = new DataTable();

        private Shapefile _SHPfile = new Shapefile();
        private string _strPhoto = "PHOTO_";
        private string _strSketch = "SKETCH_";
        
        /// <summary>
        /// Bounds used for the area check only when no shapefile file is found on disk.
        /// </summary>
        private Extents _Extents = new Extents();


        /// <summary>
        /// The DataTables are copied, so the caller's tables stay unchanged until OK publishes a
        /// result. The shapefile and extents are kept by reference.
        /// </summary>
        public frmALTSelectionCSV_Planner(DataTable globalDataTable, DataTable csvMultipleReadDataTable, Shapefile SHPfile, Extents extents)
        {
            InitializeComponent();
            _globalDataTable = globalDataTable.Copy();
            _csvMultipleReadDataTable = csvMultipleReadDataTable.Copy();
            _SHPfile = SHPfile;
            _Extents = extents;
        }

        private void frmALTSelectionCSV_Load(object sender, EventArgs e)
        {
            //User Selects that there is no header in the first row.
            cbIgnoreFirstRow.Checked = true;

            // Count button number to be dynamically created. _csvMultipleReadDataTable +3(Reason, Comment, Ignore)-6(use,ID,X1,Y1,DateTime,Operator)
            _intDynamicButtonCount = _csvMultipleReadDataTable.Columns.Count - 3;
            // For example, a 10-column CSV table gives 10 - 3 - 1 = 6.
            _intDynamicButtonCount--;
            
            // Assign CSV information to the datagrid.
            dataGridView1.DataSource = _csvMultipleReadDataTable;

            // Modify Grid view with unsortable columns.
            for (int i = 0; i < _csvMultipleReadDataTable.Columns.Count; i++)
            {
                // Every column must be NotSortable before FullColumnSelect is set below, or
                // WinForms throws an InvalidOperationException. It also keeps grid row q matching
                // table row q, which btnOK relies on.
                dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[i].ReadOnly = true;
                // Blank headers mean no role is assigned yet. The radio handlers fill them in.
                dataGridView1.Columns[i].HeaderText = "";
            }
            // Replaces the CellSelect mode set in the designer, so a click marks a whole column
            // and sets the current cell that the radio handlers read.
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullColumnSelect;

            // Select First Tile in datagirdview
            dataGridView1.Columns[0].Selected = true;
            dataGridView1.MultiSelect = false;

            // Reshow the information in datagridview
            dataGridView1.Refresh();

            // Universal tip setting.
            var ToolTip1 = new ToolTip();
            ToolTip1.AutoPopDelay = 1000;
            ToolTip1.InitialDelay = 500;
            ToolTip1.ReshowDelay = 500;
            ToolTip1.ShowAlways = true;
        }

        /// <summary>
        /// The role names are also column Names, so a single CSV value is read as
        /// Rows[q].Cells["X1"].
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //Check if there are missing columns and which columns are missing.
            bool blnIsCorrectHeader = true;
                // If user does not select valid column names, it will not be completed.

            // Check to see if column names are ID, X1, Y1
            bool blnXYColumnCheck = false;
            int intXYColumnCount = 0;

            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {

                // Count the ID, X1 and Y1 columns
                if (dataGridView1.Columns[i].HeaderText == "ID" ||
                    dataGridView1.Columns[i].HeaderText == "X1" || dataGridView1.Columns[i].HeaderText == "Y1")
                {
                    // CheckforMultipleNames lets each role label at most one column, so a count of
                    // 3 means ID, X1 and Y1 are all assigned.
                    intXYColumnCount++;
                }
            }
            if (intXYColumnCount == 3)
            {
                blnXYColumnCheck = true;
            }

            // Run the tests, do tests contain columns X1, Y1 ID.
            if (!blnXYColumnCheck)
            {
                MessageBox.Show(
                    "The columns ID, X1, Y1 are not selected. Please try again with these column selected.",
                    "Column Names Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (blnIsCorrectHeader)
            {
                // Declare neccessary variables
                var validate = new validate();
                var G = new clsFileHandler();
                var myExtentsCheck = new clsExtentsCheck();

                //New Data Row to be added to Data Table from the CSV File
                DataRow newRow = null;
                // Over-long IDs are cut to this length again here, even if the user said No to the
                // truncation prompt.
                int intMaxIDLength = nsAccuracyAnalyst.staticAccuracyAnalystProperties._intIDLength;

                // Define the beginning point of data 
                int intStartingPoint = 0;

                // Starting at 1 skips the header line. Grid rows and table rows share indices
                // because the grid is bound to the table, user row adding is off and sorting is
                // disabled.
                if (cbIgnoreFirstRow.Checked == true) intStartingPoint = 1;
                // Cycle through all data 
                int intIgnoredCount = 0;
                // If a row's X1 or Y1 fails validation, the handler returns after validation's
                // message and takes out the rows it added. Then no area check runs, nothing is
                // published and the form stays open.
                int intRowsBefore = _globalDataTable.Rows.Count;
                for (var q = intStartingPoint; q < _csvMultipleReadDataTable.Rows.Count; q++)
                {
                    // Define X and Y
                    if (validate.validation(dataGridView1.Rows[q].Cells["X1"].Value.ToString()) &&
                        validate.validation(dataGridView1.Rows[q].Cells["Y1"].Value.ToString()))
                    {
                        //                  Test for duplicate number in data table, if it does not exist, it will return false.
                        var blnPTReplication = G.checkCSVptRepetitions(ref _globalDataTable,
                            Convert.ToDouble(dataGridView1.Rows[q].Cells["X1"].Value.ToString()),
                            Convert.ToDouble(dataGridView1.Rows[q].Cells["Y1"].Value.ToString()));
                        // The check gets the table as it stands, including rows appended in
                        // earlier passes of this loop. A true result counts the row as omitted.
                        if (!blnPTReplication)
                        {
                            //Add new row in table
                            newRow = _globalDataTable.NewRow();

                            // Find ID number, shorten ID if above maximum length.
                            string myID = Convert.ToString(dataGridView1.Rows[q].Cells["ID"].Value);
                            if (myID.Length > intMaxIDLength) myID = myID.Substring(0, intMaxIDLength);
                            // The USE, ID, X1, Y1, Reason and Comment columns must exist in the
                            // global table, or the DataRow indexer throws ArgumentException.
                            newRow["USE"] = true;
                            newRow["ID"] = myID;
                            newRow["X1"] =
                                Convert.ToDouble(dataGridView1.Rows[q].Cells["X1"].Value);
                            newRow["Y1"] =
                                Convert.ToDouble(dataGridView1.Rows[q].Cells["Y1"].Value);

                            // If Point type is selected, add details.
                            if (dataGridView1.Columns.Contains("Point Type"))
                            {
                                // The Point Type role is stored in the table's Reason column.
                                newRow["Reason"] =
                                    Convert.ToString(dataGridView1.Rows[q].Cells["Point Type"].Value);
                            }

                            // If Comment is Selected, add details.
                            if (dataGridView1.Columns.Contains("COMMENT"))
                            {
                                newRow["Comment"] =
                                    Convert.ToString(dataGridView1.Rows[q].Cells["COMMENT"].Value);
                            }
                            // Rows are added one at a time, so the next duplicate check includes
                            // this point.
                            _globalDataTable.Rows.Add(newRow);

                        }
                        else
                        {
                            intIgnoredCount++;
                        }
                    }
                    else
                    {
                        while (_globalDataTable.Rows.Count > intRowsBefore) _globalDataTable.Rows.RemoveAt(intRowsBefore);
                        return;
                    }
                }

                // Add mySHP/myExtents into the datatable.
                if (!string.IsNullOrEmpty(_SHPfile?.Filename) && System.IO.File.Exists(_SHPfile.Filename))
                {
                    // A shapefile that exists on disk takes precedence. The extent is used only
                    // when there is none, and with neither, no area check runs.
                    myExtentsCheck.checkWithoutExtents(ref _globalDataTable, _SHPfile);
                }
                else if (_Extents!=null)
                {
                    myExtentsCheck.checkWithExtents(ref _globalDataTable, _Extents);
                }

                // Count the header row as omitted
                int intNegative = 0;
                // When the first row is skipped, it is counted as omitted, which is why the
                // message says "omitted" for it too.
                if (cbIgnoreFirstRow.Checked) { intNegative++; }
                if (intIgnoredCount > 0)
                {
                    // Example: 10 grid rows, first row ignored, 2 duplicates gives "Out of 10
                    // points. 7 were added and 3 points were omitted because of duplicate
                    // locations."
                    MessageBox.Show("Out of " + dataGridView1.Rows.Count + " points. " +
                        (dataGridView1.Rows.Count - (intIgnoredCount + intNegative)) + " were added and " +
                        (intIgnoredCount + intNegative) + " points were omitted because of duplicate locations.",
                        "Points Omitted");
                }
                
                // With an empty table the dialog stays open and nothing is published.
                if (_globalDataTable.Rows.Count > 0)
                {
                    //Save the modified data table.
                    staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();

                    //Let the Main Form know it has finished
                    frmPlanSurveyLocations.blnDoneLoadCSV = true;
                    // Both planning forms have their static flag set, so either one sees that the
                    // import finished.
                    frmSinglePlanSurveyLocations.blnDoneLoadCSV = true;
                    Close();
                }

            }
        }

        /// <summary>
        /// Adds one string column to the global table for each assigned role header it lacks.
        /// Unassigned columns have blank headers and are skipped.
        /// </summary>
        private void CreateGlobalDataTableWithNewColums()
        {
            // Check to see if datatable has the corresponding column names, if not, add column name.
            for (int i = 0; i < _csvMultipleReadDataTable.Columns.Count; i++)
            {
                if ((!_globalDataTable.Columns.Contains(dataGridView1.Columns[i].HeaderText)) &&
                    (!string.IsNullOrEmpty(dataGridView1.Columns[i].HeaderText)))
                {
                    _globalDataTable.Columns.Add(dataGridView1.Columns[i].HeaderText);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing here leaves CompleteDataTable and the done flags unchanged.
            Close();
        }

        /// <summary>
        /// Wired to Click in the designer, not CheckedChanged, so clicking an already checked ID
        /// button applies the role again to the current column.
        /// </summary>
        private void radioBtnID_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnID.Checked)
            {
                string strHeader = "ID";
                // Remove other similar names in column.
                CheckforMultipleNames(strHeader);

                // Check ID name, to see if ID numbers will be modified
                bool blnIDLengthExceedCheck = CheckIDColumn(dataGridView1.CurrentCellAddress.X);
                if (!blnIDLengthExceedCheck)
                {
                    dataGridView1.Refresh();
                    return;
                }

                //Change column name.
                dataGridView1.Columns[(dataGridView1.CurrentCellAddress.X)].HeaderText = strHeader;
                // The Name is set too, because btnOK looks cells up by column name.
                dataGridView1.Columns[(dataGridView1.CurrentCellAddress.X)].Name = strHeader;
                dataGridView1.Refresh();
            }
        }


        /// <summary>
        /// Checks the IDs in the given column and shows at most one prompt, at the first over-long
        /// ID. Returns true if none are too long or the user answers Yes. Returns false for No or
        /// for a grid with no rows.
        /// </summary>
        private bool CheckIDColumn(int intColumnNo)
        {
            bool blnIDLengthExceedCheck = false;
            DialogResult myResult = DialogResult.No;
            int intMaxIDLength = nsAccuracyAnalyst.staticAccuracyAnalystProperties._intIDLength;

            // Check to see if exceeding character limit, prompt a dialog if exceeds.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // All grid rows are checked, including a first row that may be skipped later as a
                // header.
                string myID = dataGridView1.Rows[i].Cells[intColumnNo].Value.ToString();
                if (myID.Length > intMaxIDLength)
                {
                    myResult = MessageBox.Show(
                        "The ID length of one or more IDs is higher than maximum allowed characters of\n\n\t" +
                        intMaxIDLength +
                        "\n\nThe IDs will be truncated. \nDo you want to continue?", "",
                        MessageBoxButtons.YesNo);
                    if (myResult == DialogResult.Yes) blnIDLengthExceedCheck = true;
                    else blnIDLengthExceedCheck = false;
                    break;
                }
                    // Reached only for IDs within the limit, because an over-long ID breaks out
                    // above.
                    blnIDLengthExceedCheck = true;
            }

            // Change the text based on yes or no.
            if (myResult == DialogResult.Yes)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string myID = dataGridView1.Rows[i].Cells[intColumnNo].Value.ToString();
                    if (myID.Length > intMaxIDLength)
                    {
                        // Example: with a limit of 4, "P-00123" becomes "P-00".
                        myID = myID.Substring(0, intMaxIDLength);
                        dataGridView1.Rows[i].Cells[intColumnNo].Value = myID;
                    }
                }
            }
            return blnIDLengthExceedCheck;
        }

        /// <summary>
        /// Clears every column already labelled with this role, so a role sits on at most one
        /// column. The current column's old role, if it had one, is lost when the caller relabels
        /// it.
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

        /// <summary>
        /// Like the ID handler but without the length check, and also wired to Click.
        /// </summary>
        private void radioBtnX1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnX1.Checked)
            {
                string strHeader = "X1";
                // Remove other similar names in column. 
                CheckforMultipleNames(strHeader);

                // Change column name.
                dataGridView1.Columns[(dataGridView1.CurrentCellAddress.X)].HeaderText = strHeader;
                dataGridView1.Columns[(dataGridView1.CurrentCellAddress.X)].Name = strHeader;
                dataGridView1.Refresh();
            }
        }

        private void radioBtnY1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnY1.Checked)
            {
                string strHeader = "Y1";
                // Remove other similar names in column.
                CheckforMultipleNames(strHeader);

                // Change column name.
                dataGridView1.Columns[(dataGridView1.CurrentCellAddress.X)].HeaderText = strHeader;
                dataGridView1.Columns[(dataGridView1.CurrentCellAddress.X)].Name = strHeader;
                dataGridView1.Refresh();
            }
        }

        /// <summary>
        /// Handling DataError replaces the grid's default error dialog with the full exception
        /// text.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(e.Exception.ToString());
        }

        /// <summary>
        /// Wired to CheckedChanged, which also fires on uncheck, so the Checked guard keeps the
        /// handler from relabelling then.
        /// </summary>
        private void radioBtnComment_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnComment.Checked)
            {
                string strHeader = "COMMENT";
                // Remove other similar names in column.
                CheckforMultipleNames(strHeader);

                // Change column name.
                dataGridView1.Columns[(dataGridView1.CurrentCellAddress.X)].HeaderText = strHeader;
                dataGridView1.Columns[(dataGridView1.CurrentCellAddress.X)].Name = strHeader;
                dataGridView1.Refresh();
            }
        }

        /// <summary>
        /// Wired to CheckedChanged, so clicking it again while already checked does not relabel the
        /// current column.
        /// </summary>
        private void radioBtnPointType_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnPointType.Checked)
            {
                string strHeader = "Point Type";
                // Remove other similar names in column.
                CheckforMultipleNames(strHeader);

                // Change column name.
                dataGridView1.Columns[(dataGridView1.CurrentCellAddress.X)].HeaderText = strHeader;
                dataGridView1.Columns[(dataGridView1.CurrentCellAddress.X)].Name = strHeader;
                dataGridView1.Refresh();
            }
        }
    }
}
