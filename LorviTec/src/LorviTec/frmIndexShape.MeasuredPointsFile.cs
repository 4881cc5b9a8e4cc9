/*
 * Loads a point-pair text file into the form's shared table, once the map holds an image layer. It
 * reads the file into a scratch table first, then lets the user map its columns in a selection
 * dialog. The merged result is shown in the grid, and repeated IDs are replaced with new global
 * IDs. Offsets are then filled in for each row before calculateTable runs. A second menu opens the
 * ground control point archive in the browser, and Dispose releases the designer components.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MapWinGIS;
using LorviTec.Forms;

namespace LorviTec
{
    /// <summary>
    /// Creates Shape from CSV Data, gets an Index or chip from the images used to compute the shape. 
    /// </summary>
    public partial class frmIndexShape : Form, ICallback
    {
        /// <summary>
        /// Static flag that is read right after checkRepeatIDS runs. It is set back to false here
        /// only after a global ID assignment succeeds.
        /// </summary>
        public static bool _LoadedCSVhasReps;

        /// <summary>
        /// private method to load the CSV file and identify in the Grid
        /// </summary>
        private void loadX1Y1X2Y2DataFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sFilenameT = null;
            bool bSuccess = false;
            clsFileHandler csvHandeler = new clsFileHandler();

            AAMapUtilities AaMapUtil = new AAMapUtilities();

            // If the check fails, nothing is read and the user is asked to load an image.
            if (AaMapUtil.checkLayers(ref m_axmap))
            {
                // Any exception raised anywhere in the load, including a bad cast in the offset
                // loop, ends in the corrupt-file message below.
                try //A try and catch for if there are corrupt csv files being loaded, the program will catch the fault
                {
                    sFilenameT = csvHandeler.csvFileDialog();
                    if (sFilenameT != null)
                    {
                        //form only has 22 elements to the table but  loading the csv file will have more 

                        if (_globalDataTable.Columns.Count < 22)
                        {
                            // Only a table with fewer than 22 columns is initialised, so a table
                            // already built keeps its rows.
                            initializeDataTable(_globalDataTable);
                        }

                        //attempts to load the full CSV file 
                        var tempDataTable = new System.Data.DataTable();
                        // The file goes into a separate table, so the shared table is left alone
                        // until the selection dialog returns a result.
                        bSuccess = csvHandeler.CSVreadMultipleColumns(sFilenameT, ref tempDataTable, _globalDataTable.Rows.Count);

                        if (bSuccess)
                        {
                            //send it to the selection form, where from the users will select what and where they want to read in the data 
                            var selectionCsvForm = new Forms.frmSelectionCSV(true, _globalDataTable.Copy(), tempDataTable,
                                _SHPfile, null);
                            // The dialog is modal, so everything below runs only after the user
                            // closes it.
                            selectionCsvForm.ShowDialog();
                            Refresh();

                            // The handler is detached while the grid is rebuilt, so the rebuild
                            // does not fire it. It is attached again after the update.
                            dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;

                            // The dialog hands back its result through this static holder. If it
                            // is null, the previous table stays in place.
                            if (staticCompleteDataTableWithPaths.CompleteDataTable != null)
                            {
                                _globalDataTable = staticCompleteDataTableWithPaths.CompleteDataTable;
                            }

                            if (_globalDataTable.Rows.Count != 0)
                            {
                                updateDataGridView();
                                rowUnselectable();
                            }

                            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;

                            checkRepeatIDS();
                            if (_LoadedCSVhasReps)
                            {
                                MessageBox.Show(
                                    "Because of repetition of IDS a Global ID must be created.");
                                var formGlobalID = new Forms.frmGlobalID();
                                formGlobalID.ShowDialog();
                                if (frmGlobalID.blnSuccess)
                                {
                                    dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;

                                    string fillerNew = "";
                                    // Writes the new IDs straight into the shared table by
                                    // reference. The handler is detached meanwhile, as before.
                                    formGlobalID.assignNewID(ref _globalDataTable, ref fillerNew);
                                    dataGridView1.Refresh();
                                    dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;

                                    // Redraws the markers for the grid's current row once the IDs
                                    // have changed.
                                    drawCircles(dataGridView1.CurrentCellAddress.Y);

                                    _LoadedCSVhasReps = false;
                                    // Clears the dialog's static success flag, so a later load
                                    // cannot reuse a stale result.
                                    frmGlobalID.blnSuccess = false;
                                }
                            }

                            for (int i = 0; i < dataGridView1.Rows.Count; i++)
                            {
                                // A row gets offsets only when all four coordinates are non-empty.
                                // For example, X1=100 and X2=103.5 give deltaX=3.5.
                                if (_globalDataTable.Rows[i]["X2"].ToString() != "" &&
                                    _globalDataTable.Rows[i]["X1"].ToString() != "" &&
                                    _globalDataTable.Rows[i]["Y2"].ToString() != "" &&
                                    _globalDataTable.Rows[i]["Y1"].ToString() != "")
                                {
                                    // The casts need the cells to hold doubles. Any other type
                                    // throws and lands in the catch.
                                    _globalDataTable.Rows[i]["deltaX"] = ((double) _globalDataTable.Rows[i]["X2"]) -
                                                                         ((double) _globalDataTable.Rows[i]["X1"]);
                                    _globalDataTable.Rows[i]["deltaY"] = ((double) _globalDataTable.Rows[i]["Y2"]) -
                                                                         ((double) _globalDataTable.Rows[i]["Y1"]);
                                }
                                else
                                {
                                    // A row with any missing coordinate is excluded by clearing
                                    // its USE flag.
                                    _globalDataTable.Rows[i]["USE"] = false;
                                }
                            }
                            // Runs after every row has an offset or a cleared USE flag.
                            calculateTable();
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Possibly corrupt CSV File. Please check the file and retry.", "Corrupt CSV");
                    return;
                }
            }
            else
            {
                MessageBox.Show("Please load an image.");
            }
        }

        /// <summary>
        /// private method to open the GCP database
        /// </summary>
        private void gCPDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hands the archive address to the shell, which opens the default browser.
            Process.Start("http://gcp-archive.example/archive.htm");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true. base.Dispose always
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
