/*
 * Wraps Windows Forms open, save and folder dialogs for the program's project, options, image,
 * shapefile, CSV, report and export files, and parses CSV files into DataTables supplied by the
 * caller. Most dialogs take their starting folder from a path in staticGeneralProjectOptions, and
 * only when UseInitialDir is set; the two image dialogs do not follow that rule. Export dialogs
 * build a time-stamped default name with dateTimeStamp and hand the dialog to saveFileName, which
 * shows it. CSV point lists go through CSVread, which calls checkCSVptRepetitions for each row to
 * skip duplicate coordinates, while CSVreadMultipleColumns stores every field as a string.
 * Cancelling a dialog returns null, except for the options save dialog.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;

using System.Windows.Forms;
using MapWinGIS;

namespace LorviTec
{
    /// <summary>
    /// Instances hold only the filter strings and currFolder; DoOpenFileDialog, dateTimeStamp and
    /// saveFileName are static and need no instance.
    /// </summary>
    public class clsFileHandler
    {
        //This will have all of the functions for getting data from files and clsoing files, etc

        string strImgFilter = "TIFF files (*.tif)|*.tif|"
                            + "Sid files (*.sid)|*.sid|"
                            + "Img files (*.img)|*.img|"
                            + "ECW files (*.ecw)|*.ecw|"
                            + "JP2 files (*.jp2)|*.jp2|"
                            + "JPG files (*.jpg)|*.jpg|"
                            + "BITMAP files (*.bmp)|*.bmp|"
                            + "BIL files (*.bil)|*.bil";

        /// <summary>
        /// The filter strings are shared by several dialogs below, so changing one changes every
        /// dialog that uses it.
        /// </summary>
        string strProjectFilter = "LorviTec Project File (*.AAP)|*.AAP";

        string strOptionsFilter = "LorviTec Options Configuration File (*.conf)|*.conf";
        string strCSVFilter = "CSV files (*.csv)|*.csv";

        /// <summary>
        /// Written by shpFileDialog and ancShpFileDialog with the full path of the chosen file, not
        /// a directory.
        /// </summary>
        string currFolder = "";

        public clsFileHandler()
        { }

        /// <summary>
        /// Picks the index shapefile; the filter comes from a MapWinGIS Shapefile instance's
        /// CdlgFilter, and the start folder is strShapesPath when UseInitialDir is on and that path
        /// is non-empty.
        /// </summary>
        public string shpFileDialog()
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Open Index Shape File";
            openFileDialog.Filter = new Shapefile().CdlgFilter;

            if ( staticGeneralProjectOptions.UseInitialDir )
            {
                if ( stringext.isnotempty(staticGeneralProjectOptions.strShapesPath) )
                    openFileDialog.InitialDirectory = staticGeneralProjectOptions.strShapesPath;
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                currFolder = openFileDialog.FileName;
                return openFileDialog.FileName;
            }
            else
                return null;
        }
        /// <summary>
        /// Same as shpFileDialog, title included, but starts in strAncillaryShapePath; both
        /// overwrite currFolder.
        /// </summary>
        public string ancShpFileDialog()
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Open Index Shape File";
            openFileDialog.Filter = new Shapefile().CdlgFilter;

            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (stringext.isnotempty(staticGeneralProjectOptions.strAncillaryShapePath))
                    openFileDialog.InitialDirectory = staticGeneralProjectOptions.strAncillaryShapePath;
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                currFolder = openFileDialog.FileName;
                return openFileDialog.FileName;
            }
            else
                return null;
        }
        /// <summary>
        /// No initial directory is set here, so the dialog opens wherever its own default places
        /// it, whatever UseInitialDir says.
        /// </summary>
        public string imgFileDialog()
        {
            //Usr the open file dialog to get a file
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Open Image File";
            // strImgFilter has one description|pattern pair per raster format and no combined
            // entry, so the user sees one format at a time, TIFF first.
            openFileDialog.Filter = strImgFilter;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
                return openFileDialog.FileName;
            else
                return null;
        }

        /// <summary>
        /// Start folder is the current working directory, replaced by strImagesPath whenever it is
        /// non-null, regardless of UseInitialDir; an empty strImagesPath is still assigned.
        /// </summary>
        public string imgFolderDialog()
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "Select Image Directory";

            folderBrowserDialog.SelectedPath = Directory.GetCurrentDirectory();

            if (staticGeneralProjectOptions.strImagesPath != null)
                folderBrowserDialog.SelectedPath = staticGeneralProjectOptions.strImagesPath;

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                return folderBrowserDialog.SelectedPath;
            else
                return null;
        }

        public string csvFileDialog()
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Open CSV File";
            openFileDialog.Filter = strCSVFilter;

            // CSV point files are looked for in the project folder, strAAProjectPath.
            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (stringext.isnotempty(staticGeneralProjectOptions.strAAProjectPath))
                    openFileDialog.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The stream is opened read-only with FileShare.Read purely as a probe: if
                    // another process holds the file open for writing, the open fails with
                    // IOException and the user is told the file is in use. The stream is closed at
                    // once and only the path is returned.
                    FileStream streamTest = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    streamTest.Close();
                    return openFileDialog.FileName;
                }
                catch (IOException)
                {
                    MessageBox.Show("The file is in use by another program. Please close the application and try again.");
                    return null;
                }
                catch (Exception ex)
                {
                    // Any other failure, such as missing access rights, is shown as its own
                    // message and also yields null.
                    MessageBox.Show(ex.Message);
                    return null;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Appends points from a three-column CSV (ID, X, Y) to dblDataTable, which must already
        /// have ID, X1, Y1 and USE columns. Reading stops at the first line whose column count is
        /// not three (after a message) or whose X or Y fails validate.validation; rows added before
        /// that stay. Returns true once any line has passed the numeric check, even if every point
        /// was a repeat; an empty file returns false.
        /// </summary>
        public bool CSVread(string strFileName, ref DataTable dblDataTable)
        {
            bool CSVReadSuccessful = false;
            string[] subCSVLines;
            int repetitions = 0;
            // IDs longer than nine characters are cut to their first nine, e.g. "STATION1234"
            // becomes "STATION12".
            int maxIDLength = 9;
            DataRow row = null;

            string[] AllCSVLines = File.ReadAllLines(strFileName);
            validate NumCheck = new validate();

            // Counts lines that passed both checks, repeats included; it is the total shown in the
            // omission message.
            int iPointCounter = 0;
            foreach (string currCSVLine in AllCSVLines)
            {
                subCSVLines = currCSVLine.Split(',');

                if (subCSVLines.Length == 3)
                {
                    if (NumCheck.validation(subCSVLines[1].Trim()) && NumCheck.validation(subCSVLines[2].Trim()))
                    {
                        bool bRepeted = false; 
                        // The check runs against every row already in the table, including rows
                        // added from earlier lines of this file, so duplicates within one file are
                        // caught too.
                        bRepeted = checkCSVptRepetitions(ref dblDataTable, Convert.ToDouble(subCSVLines[1].Trim()), Convert.ToDouble(subCSVLines[2].Trim()));
                        if ( ! bRepeted)
                        {
                            row = dblDataTable.NewRow();
                            string strAux = Convert.ToString(subCSVLines[0].Trim());
                            if (strAux.Length > maxIDLength)
                                strAux = strAux.Substring(0, maxIDLength);
                            row["ID"] = strAux; 
                            row["X1"] = Convert.ToDouble(subCSVLines[1].Trim());
                            row["Y1"] = Convert.ToDouble(subCSVLines[2].Trim());
                            // Every newly read point starts with USE set to true.
                            row["USE"] = true;
                            dblDataTable.Rows.Add(row);
                        }
                        else
                        {
                            repetitions++;
                        }
                        CSVReadSuccessful = true;
                    }
                    else
                    {
                        // A non-numeric coordinate ends reading at this line without a message;
                        // later lines are ignored.
                        break;
                    }
                }
                else
                {
                    MessageBox.Show("Wrong Number of Columns in the CSV file, use 1st column - ID, 2nd column - X, 3rd column - Y");
                    break;
                }

                iPointCounter++;
            }

            // Example: 10 valid lines with 3 repeats gives "Out of 10 points. 7 were added and 3
            // points were omitted because of repetition."
            if (repetitions != 0)
            {
                MessageBox.Show("Out of " + iPointCounter.ToString() + " points. " + (iPointCounter - repetitions).ToString()
                    + " were added and " + repetitions.ToString() + " points were omitted because of repetition.", "Points Omitted");
            }

            return CSVReadSuccessful;
        }

        /// <summary>
        /// The column count comes from the first line: "a,b,c" gives string columns Path_0 to
        /// Path_2. Every line, the first included, becomes a row; fields beyond that count are
        /// dropped and missing ones stay DBNull. The table must not already hold these column
        /// names, since DataColumnCollection.Add throws DuplicateNameException on a repeated name.
        /// </summary>
        public bool CSVreadMultipleColumns(string strFileName, ref DataTable dblDataTable)
        {
            bool CSVReadSuccessful = false;
            string[] subCSVLines;
            DataRow row = null;

            string[] AllCSVLines = File.ReadAllLines(strFileName);
            validate NumCheck = new validate();

            // An empty file returns false before any column is added, leaving the table unchanged.
            if (AllCSVLines.Length == 0)
                return CSVReadSuccessful;

            string strFirstRow = AllCSVLines[0];
            subCSVLines = strFirstRow.Split(',');
            int glintColumns = subCSVLines.Length;

            for(int i = 0; i < glintColumns; i++)
            {
                dblDataTable.Columns.Add("Path_" + i.ToString(), typeof(string));
            }

            int ilintPathsCount = dblDataTable.Columns.Count;

            foreach (string currCSVLine in AllCSVLines)
            {
                // A blank line splits into one empty field, so it still adds a row whose Path_0 is
                // an empty string.
                subCSVLines = currCSVLine.Split(',');

                row = dblDataTable.NewRow();

                // Both bounds matter: a short line must not read past its own fields, and a long
                // line must not address a Path_ column that was never created.
                for (int i = 0; i < subCSVLines.Length && i < glintColumns; i++)
                {
                    row["Path_" + i.ToString()] = Convert.ToString(subCSVLines[i].Trim());
                }
                
                dblDataTable.Rows.Add(row);
                CSVReadSuccessful = true;
            }
            return CSVReadSuccessful;
        }

        /// <summary>
        /// Same as the two-argument overload, plus a NUM_ID string column numbered upward from
        /// intNumRowsGlobalDataTable, one number per line; NUM_ID must not exist in the table yet
        /// either.
        /// </summary>
        public bool CSVreadMultipleColumns(string strFileName, ref DataTable dblDataTable, int intNumRowsGlobalDataTable)
        {
            bool CSVReadSuccessful = false;
            string[] subCSVLines;
            DataRow row = null;

            string[] AllCSVLines = File.ReadAllLines(strFileName);
            validate NumCheck = new validate();

            if (AllCSVLines.Length == 0)
                return CSVReadSuccessful;

            string strFirstRow = AllCSVLines[0];
            subCSVLines = strFirstRow.Split(',');
            int glintColumns = subCSVLines.Length;
            // Example: starting at 5 with three lines gives NUM_ID values "5", "6" and "7".
            int intID = intNumRowsGlobalDataTable;

            
            // Added before the path columns, so NUM_ID is the first column when the table starts
            // empty.
            dblDataTable.Columns.Add("NUM_ID", typeof(string));
            
            for (int i = 0; i < glintColumns; i++)
            {
                dblDataTable.Columns.Add("Path_" + i.ToString(), typeof(string));
            }

            int ilintPathsCount = dblDataTable.Columns.Count;

            
            foreach (string currCSVLine in AllCSVLines)
            {
                subCSVLines = currCSVLine.Split(',');

                row = dblDataTable.NewRow();
                row["NUM_ID"] = Convert.ToString(intID);
                intID++;
                for (int i = 0; i < subCSVLines.Length && i < glintColumns; i++)
                {
                    row["Path_" + i.ToString()] = Convert.ToString(subCSVLines[i].Trim());
                }

                dblDataTable.Rows.Add(row);
                CSVReadSuccessful = true;
            }
            return CSVReadSuccessful;
        }

        /// <summary>
        /// Scans every row of dblDataTable; the stored X1 and Y1 and the candidate coordinates are
        /// each formatted with "F3" and parsed back, so points match when both coordinates round to
        /// the same three decimals. Example: 100.0004 and 100.0001 both become 100.000 and match,
        /// while 100.0006 becomes 100.001 and does not. Each call is one pass over the table, so
        /// CSVread's work grows with the square of the point count.
        /// </summary>
        public bool checkCSVptRepetitions(ref DataTable dblDataTable, double dblCsvValueX, double dblCsvValueY)
        {
            bool bRepeated = false; 

            for (int iDTPointCounter = 0; iDTPointCounter < dblDataTable.Rows.Count; iDTPointCounter++)
            {
                double dblValueX = Convert.ToDouble(dblDataTable.Rows[iDTPointCounter]["X1"]);
                string strValueX = dblValueX.ToString("F3");
                Double dblValueXcvt = Convert.ToDouble(strValueX);

                double dblValueY = Convert.ToDouble(dblDataTable.Rows[iDTPointCounter]["Y1"]);
                string strValueY = dblValueY.ToString("F3");
                Double dblValueYcvt = Convert.ToDouble(strValueY);

                // Y is checked only when X matches, and the first full match ends the scan.
                if (Convert.ToDouble(dblCsvValueX.ToString("F3")) == dblValueXcvt)
                {
                    if (Convert.ToDouble(dblCsvValueY.ToString("F3")) == dblValueYcvt)
                    {
                        bRepeated = true;
                        break;
                    }
                }
            }
            return bRepeated;
        }

        //This will open dialog for saving project
        public string saveProjectFileDialog(string strAlreadySavedPath)
        {
            // The file name and folder are pre-filled from strAlreadySavedPath when it is given;
            // the options project folder applies only when there is no saved path, so re-saving
            // opens where the project already is.
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save LorviTec Project File";
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Filter = strProjectFilter;

            if ( strAlreadySavedPath != null )
            {
                saveFileDialog.FileName = Path.GetFileName(strAlreadySavedPath);
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(strAlreadySavedPath);
            }

            saveFileDialog.AddExtension = true;
            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (stringext.isnotempty(staticGeneralProjectOptions.strAAProjectPath) && ( strAlreadySavedPath == null ) )
                {
                    saveFileDialog.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;
                }
            }
            saveFileDialog.CreatePrompt = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The last four characters are compared case-insensitively: "survey" becomes
                // "survey.aap", while "survey.AAP" is returned unchanged.
                string ext = saveFileDialog.FileName.Substring(saveFileDialog.FileName.Length - 4);
                string filepath = ""; 
                if (ext.ToLower() != ".aap")
                {
                    filepath = saveFileDialog.FileName + ".aap";
                }
                else
                {
                    filepath = saveFileDialog.FileName;
                }
                return filepath;
            }
            else
                return null;
        }

        //This will open dialog for creating project
        public string createProjectFileDialog()
        {
            // Returns the name exactly as the dialog gives it, with no extension check, unlike
            // saveProjectFileDialog.
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Create New LorviTec Project File";
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Filter = strProjectFilter;

            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (stringext.isnotempty(staticGeneralProjectOptions.strAAProjectPath) )
                {
                    saveFileDialog.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;
                }
            }
            saveFileDialog.CreatePrompt = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                return saveFileDialog.FileName;
            }
            else
                return null;
        }

        /// <summary>
        /// Shared open helper; using disposes the dialog on every path. Title and filter are set
        /// only when non-empty, and sinitialpath is applied only when UseInitialDir is on and the
        /// folder exists on disk. Cancel returns sdefaultretval, which is null unless the caller
        /// passes another value.
        /// </summary>
        public static string DoOpenFileDialog( string stitle, string sfilter, string sinitialpath, string sdefaultretval = null )
        {
            using ( OpenFileDialog oFiledlg = new OpenFileDialog() )
            {
                if ( stringext.isnotempty(stitle) )
                    oFiledlg.Title = stitle;

                if ( stringext.isnotempty(sfilter) )
                    oFiledlg.Filter = sfilter;

                if ( staticGeneralProjectOptions.UseInitialDir )
                {
                    if ( stringext.isnotempty(sinitialpath) && Directory.Exists(sinitialpath) )
                        oFiledlg.InitialDirectory = sinitialpath;
                }

                if ( oFiledlg.ShowDialog() != DialogResult.OK )
                    return sdefaultretval;

                return oFiledlg.FileName;
            }            
        }


        //This will open dialog for opening project
        public string openProjectFileDialog()
        {
            // Going through DoOpenFileDialog means a project folder that does not exist is not
            // used as the start folder.
            return DoOpenFileDialog("Open LorviTec Project", strProjectFilter, staticGeneralProjectOptions.strAAProjectPath);
        }

        public string openOptionsConfigurationFileDialog()
        {
            return DoOpenFileDialog("Open LorviTec Options Configuration File", strOptionsFilter, staticGeneralProjectOptions.strOptionsCFGPath);
        }

        public string saveOptionsConfigurationFileDialog()
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Create New LorviTec Options Configuration File";
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Filter = strOptionsFilter;
            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (stringext.isnotempty(staticGeneralProjectOptions.strOptionsCFGPath))
                {
                    saveFileDialog.InitialDirectory = staticGeneralProjectOptions.strOptionsCFGPath;
                }
            }
            saveFileDialog.CreatePrompt = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                 // Checks the last five characters for ".conf" case-insensitively and appends it
                 // when absent.
                 string ext = saveFileDialog.FileName.Substring(saveFileDialog.FileName.Length - 5);
                 string filepath = "";
                 if (ext.ToLower() != ".conf")
                 {
                     filepath = saveFileDialog.FileName + ".conf";
                 }
                 else
                 {
                     filepath = saveFileDialog.FileName;
                 }
                 return filepath;
            }
            else
                return "";
        }

        public string saveReportFileDialog()
        {
            // The default name is "LorviTec_", the 14-digit stamp, then ".pdf".
            string dtstr = dateTimeStamp();
            dtstr = "LorviTec_" + dtstr + ".pdf";

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save LorviTec Report File";
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Filter = "PDF(.pdf)|*.pdf";
            saveFileDialog.FileName = dtstr;
            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (stringext.isnotempty(staticGeneralProjectOptions.strReportsPath))
                {
                    saveFileDialog.InitialDirectory = staticGeneralProjectOptions.strReportsPath;
                }
            }

            // This later assignment wins, so the report dialog does not ask before creating a new
            // file.
            saveFileDialog.CreatePrompt = false;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // ".pdf" is appended unless the name already ends with it, in any letter case.
                string ext = saveFileDialog.FileName.Substring(saveFileDialog.FileName.Length - 4);
                string filepath = "";
                if (ext.ToLower() != ".pdf")
                {
                    filepath = saveFileDialog.FileName + ".pdf";
                }
                else
                {
                    filepath = saveFileDialog.FileName;
                }
                return filepath;
            }
            else
                return null;
        }

        /// <summary>
        /// Day, month, four-digit year, then 24-hour hours, minutes and seconds with no separators,
        /// 14 digits in all; local time is used, so two names made in the same second are
        /// identical.
        /// </summary>
        static string dateTimeStamp()
        {
            var dt = System.DateTime.Now;
            return dt.ToString("ddMMyyyyHHmmss");
        }

        /// <summary>
        /// The save dialogs that call saveFileName share one pattern: a prefix plus the time stamp
        /// as the default name, a start folder from options when UseInitialDir is on and the path
        /// is non-null (an empty string is still assigned), then saveFileName shows the dialog.
        /// </summary>
        public string saveCircularErrorPlotFileDialog()
        {
            string dtstr = dateTimeStamp();
            dtstr = "LorviTec_CEP_" + dtstr + ".bmp";

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save LorviTec Circular Error Plot File";
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Filter = "BMP(.bmp)|*.bmp";
            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (staticGeneralProjectOptions.strGraphicExportPath != null)
                {
                    saveFileDialog.InitialDirectory = staticGeneralProjectOptions.strGraphicExportPath;
                }
            }

            return saveFileName(dtstr, saveFileDialog);
        }

        public string saveVectorOffsetPlotFileDialog()
        {
            string dtstr = dateTimeStamp();
            dtstr = "LorviTec_VOP_" + dtstr + ".bmp";

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save LorviTec Vector Offset Plot File";
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Filter = "BMP(.bmp)|*.bmp";
            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (staticGeneralProjectOptions.strGraphicExportPath != null)
                {
                    saveFileDialog.InitialDirectory = staticGeneralProjectOptions.strGraphicExportPath;
                }
            }

            return saveFileName(dtstr, saveFileDialog);
        }

        public string saveShapefileFormFileDialog()
        {
            string dtstr = dateTimeStamp();
            dtstr = "LorviTec_Shapefile_Form_" + dtstr + ".bmp";

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save LorviTec Shapefile Form File";
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Filter = "BMP(.bmp)|*.bmp";
            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (staticGeneralProjectOptions.strGraphicExportPath != null)
                {
                    saveFileDialog.InitialDirectory = staticGeneralProjectOptions.strGraphicExportPath;
                }
            }

            return saveFileName(dtstr, saveFileDialog);
        }

        /// <summary>
        /// Sets the default name and turns CreatePrompt on, overriding the caller's setting, then
        /// shows the dialog. No extension is appended, so the result is whatever name the dialog
        /// returns. The dialog is disposed after FileName is read on OK, so callers must not use it
        /// afterwards.
        /// </summary>
        static string saveFileName( string fname, SaveFileDialog svFileDialog )
        {
            svFileDialog.FileName = fname;
            svFileDialog.CreatePrompt = true;

            if (svFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fPath = svFileDialog.FileName;
                svFileDialog.Dispose();
                return fPath;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The CSV and shapefile save dialogs start in strAAProjectPath rather than the graphics
        /// export folder used by the image exports.
        /// </summary>
        public string savePointsDialog()
        {
            string dtstr = dateTimeStamp();
            dtstr = "LorviTec_Pts_" + dtstr + ".csv";

            var saveCSVFileDialog = new SaveFileDialog();
            saveCSVFileDialog.Title = "Save Points File";
            saveCSVFileDialog.CreatePrompt = true;
            saveCSVFileDialog.Filter = "CSV(.csv)|*.csv";

            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (staticGeneralProjectOptions.strAAProjectPath != null)
                {
                    saveCSVFileDialog.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;
                }
            }

            return saveFileName(dtstr, saveCSVFileDialog);
        }

        public string saveReviewPointsDialog()
        {
            string dtstr = dateTimeStamp();
            dtstr = "LorviTec_Review_Pts_" + dtstr + ".csv";

            var saveCSVFileDialog = new SaveFileDialog();
            saveCSVFileDialog.Title = "Save Review Points File";
            saveCSVFileDialog.CreatePrompt = true;
            saveCSVFileDialog.Filter = "CSV(.csv)|*.csv";

            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (staticGeneralProjectOptions.strAAProjectPath != null)
                {
                    saveCSVFileDialog.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;
                }
            }

            return saveFileName(dtstr, saveCSVFileDialog);
        }

        public string saveEditedShapefileDialog()
        {
            string dtstr = dateTimeStamp();
            dtstr = "LorviTec_Edited_Shapefile_" + dtstr + ".shp";

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save LorviTec Edited Shapefile";
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Filter = "Shapefile (*.shp)|*.shp";

            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (staticGeneralProjectOptions.strAAProjectPath != null)
                {
                    saveFileDialog.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;
                }
            }

            return saveFileName(dtstr, saveFileDialog);
        }

        public string saveConvertedShapefileDialog()
        {
            string dtstr = dateTimeStamp();
            dtstr = "LorviTec_Point_Shapefile_" + dtstr + ".shp";

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save LorviTec Converted Shapefile";
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Filter = "Shapefile (*.shp)|*.shp";

            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (staticGeneralProjectOptions.strAAProjectPath != null)
                {
                    saveFileDialog.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;
                }
            }

            return saveFileName(dtstr, saveFileDialog);
        }

        public string saveConvertedReviewShapefileDialog()
        {
            string dtstr = dateTimeStamp();
            dtstr = "LorviTec_Review_Point_Shapefile_" + dtstr + ".shp";

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save LorviTec Review Converted Shapefile";
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Filter = "Shapefile (*.shp)|*.shp";

            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (staticGeneralProjectOptions.strAAProjectPath != null)
                {
                    saveFileDialog.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;
                }
            }

            return saveFileName(dtstr, saveFileDialog);
        }

        /// <summary>
        /// The exported map view goes to strGraphicExportPath as a BMP, like the plot exports.
        /// </summary>
        public string saveAxMapFileDialog()
        {
            string dtstr = dateTimeStamp();
            dtstr = "LorviTec_Extents_" + dtstr + ".bmp";

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save LorviTec Displayed Extents";
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Filter = "BMP(.bmp)|*.bmp";
            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (staticGeneralProjectOptions.strGraphicExportPath != null)
                {
                    saveFileDialog.InitialDirectory = staticGeneralProjectOptions.strGraphicExportPath;
                }
            }

            return saveFileName(dtstr, saveFileDialog);
        }
        /// <summary>
        /// Start folder, in order: scurfolder if non-empty; otherwise strImagesPath when
        /// UseInitialDir is on and that path is non-empty; otherwise the current working directory.
        /// The New Folder button lets the user create the target folder here, and using disposes
        /// the dialog.
        /// </summary>
        public string photosAndSketchesFolderDialog(string scurfolder = null )
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.Description = "Select Photos/Sketches Directory";
                folderBrowserDialog.SelectedPath = stringext.isnotempty(scurfolder) ? scurfolder : (staticGeneralProjectOptions.UseInitialDir && stringext.isnotempty(staticGeneralProjectOptions.strImagesPath) ? staticGeneralProjectOptions.strImagesPath : Directory.GetCurrentDirectory());
                folderBrowserDialog.ShowNewFolderButton = true;
                return folderBrowserDialog.ShowDialog() == DialogResult.OK ?
                                                             folderBrowserDialog.SelectedPath : null;
            }
        }

        public string savePointShapefileDialog()
        {
            string dtstr = dateTimeStamp();
            dtstr = "LorviTec_Point_Shapefile_With_Comments_" + dtstr + ".shp";

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save LorviTec Point Shapefile With Comments";
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Filter = "Shapefile (*.shp)|*.shp";

            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (staticGeneralProjectOptions.strAAProjectPath != null)
                {
                    saveFileDialog.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;
                }
            }

            return saveFileName(dtstr, saveFileDialog);
        }

        /// <summary>
        /// With Multiselect on, FileNames holds one full path per chosen file; cancel returns null
        /// rather than an empty array.
        /// </summary>
        public string[] openMultipleProjectsFileDialog()
        {
            //This will give the Multiple Project strings
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Open/Select Multiple LorviTec Projects";
            openFileDialog.Filter = strProjectFilter;
            openFileDialog.Multiselect = true;
            if (staticGeneralProjectOptions.UseInitialDir)
            {
                if (staticGeneralProjectOptions.strAAProjectPath != null)
                {
                    openFileDialog.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;
                }
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                return openFileDialog.FileNames;
            }
            else
                return null;
        }


    }
}
