/*
 * Loads saved project files into the form's tables and controls, and records the reason a grid
 * point is excluded from its context menu. The multiple-image loader first reads every project
 * detail into UserInformation, checking that none is empty. It then loads the index shapefile and,
 * only if that succeeds, appends GCP rows to _globalDataTable. After that it resolves the photo
 * and sketch folders and fills the shared survey and review tables, then refreshes the grid,
 * charts, threshold controls and map. The single-image loader reads only GCP rows, and both
 * loaders route any exception into one message and a false result.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using MapWinGIS;
using System.Xml.Linq;
using System.Diagnostics;
using System.Drawing;
using nsAccuracyAnalyst;
using LorviTec.Forms;
using LorviTec.Properties;

namespace LorviTec
{
    public partial class frmI2IMode : Form, ICallback
    {
        #region Variables
        #endregion

        #region Open Project
        /// <summary>
        /// Returns the _blnProjectLoaded field rather than a local, so a null file name returns
        /// whatever that field already held. The field is set true only after a full load, false
        /// when the type or required-field check fails, and left unchanged by this method when the
        /// shapefile flag is not set. An exception skips all of this, clears the loaded shapefile
        /// and returns false.
        /// </summary>
        public bool OpenMultipleI2IProject(string strProjFileName)
        {

            // Initialize the table if not done so correctly
            if (_globalDataTable.Rows.Count == 0)
            {
                // The schema is rebuilt only when the table is empty and has fewer than 23
                // columns, so a table that already holds rows keeps its columns and the rows
                // appended below must fit them.
                if (_globalDataTable.Columns.Count < 23)
                {
                    // Passed by ref so the method can fill the shared field's table in place or
                    // replace it.
                    initializeDataTable(ref _globalDataTable);
                }
            }

            // Initialize the variables before loading
            ThresholdandUnits();

            //DataRow structure
            bool blnOpenMultipleI2IProject = false;

            // One row variable is reused by the GCP, survey and review loops; each iteration calls
            // NewRow on the table it then adds to.
            DataRow oRow = null;

            // Every element read below uses First(), which throws when the element is absent. Any
            // missing required element therefore ends in the catch block instead of a partial
            // load.
            try
            {
                // With a null name nothing is read or cleared; control falls through to enabling
                // the GPS menu item and returning the field.
                if (strProjFileName != null)
                {
                    // Load the XML document 
                    XDocument XDoc = XDocument.Load(strProjFileName);

                    // Read the document datatype and check if it matches
                    XElement prjFile = XDoc.Element("AccuracyAnalystProjectFile");
                    // TYPE and TYPEID are only compared later, together with the required values,
                    // after all elements have been read. A missing attribute makes .Value throw
                    // here and the catch handles it.
                    string strProjectType = prjFile.Attribute("TYPE").Value.ToString();
                    // Convert.ToInt32 throws FormatException on a non-numeric TYPEID, which also
                    // lands in the catch block.
                    int intProjectType = Convert.ToInt32(prjFile.Attribute("TYPEID").Value);
                    // Read and load the project details from the project file

                    // Project Details
                    XElement project = XDoc.Descendants("Project").First();

                    // Descendants searches the whole document, so the first element with this name
                    // anywhere in the file is used, not necessarily the one under Project.
                    XElement user = XDoc.Descendants("UserName").First();
                    UserInformation.UserName = user.Value;

                    XElement prj = XDoc.Descendants("ProjectName").First();
                    UserInformation.ProjectName = prj.Value;

                    XElement companyname = XDoc.Descendants("CompanyName").First();
                    UserInformation.CompanyName = companyname.Value;

                    XElement vendorname = XDoc.Descendants("VendorName").First();
                    UserInformation.VendorName = vendorname.Value;

                    XElement sensorinfo = XDoc.Descendants("SensorInfo").First();
                    UserInformation.SensorInfo = sensorinfo.Value;

                    XElement sensorResolution = XDoc.Descendants("SensorResolution").First();
                    // double.Parse uses the current culture, so the decimal separator in the file
                    // must match the machine's settings for the resolution to parse.
                    UserInformation.GSDresolution = double.Parse(sensorResolution.Value);

                    XElement datalocation = XDoc.Descendants("DataLocation").First();
                    UserInformation.DataLocation = datalocation.Value;

                    XElement strthreshold = XDoc.Descendants("strThreshold").First();
                    UserInformation.Threshold = strthreshold.Value;

                    XElement threshold = XDoc.Descendants("Threshold").First();
                    // The numeric threshold is stored as parsed; which threshold mode applies is
                    // decided by the string value read just above.
                    UserInformation.ThresholdValue = double.Parse(threshold.Value);

                    XElement units = XDoc.Descendants("Units").First();
                    UserInformation.Units = units.Value;

                    // AAP Forward Compatibility - Zoom Extent
                    if(XDoc.Element("AccuracyAnalystProjectFile").Element("Project").Element("ZoomExtent") != null)
                    {
                        XElement zoomextent = XDoc.Descendants("ZoomExtent").First();
                        // Optional element: when Project has no direct ZoomExtent child,
                        // SaveZoomExtent keeps whatever value it already had before this load.
                        UserInformation.SaveZoomExtent = int.Parse(zoomextent.Value);
                    }

                    // Normalizes the threshold mode to exactly two values with a case-sensitive
                    // match: "Other" and "CE90" stay, anything else such as "CE95" or "other"
                    // becomes "CE90". The required-field check later tests the raw element text,
                    // not this normalized value.
                    if (UserInformation.Threshold == "Other" || UserInformation.Threshold == "CE90")
                    {
                        // do nothing
                    }
                    else
                    {
                        UserInformation.Threshold = "CE90";
                    }

                    // AAP Forward Compatibility - Data Acquisition Date
                    if (XDoc.Element("AccuracyAnalystProjectFile").Element("Project").Element("DataAquisitionDate") != null)
                    {
                        // A single acquisition date sets both start and finish to the same moment,
                        // so a one-date file behaves like a zero-length range.
                        XElement dataacquisitiondate = XDoc.Descendants("DataAquisitionDate").First();
                        UserInformation.DataAquisitionStart = DateTime.Parse(dataacquisitiondate.Value);
                        UserInformation.DataAquisitionFinish = DateTime.Parse(dataacquisitiondate.Value);
                    }
                    else
                    {
                        // AAP Forward Compatibility - Start and Finish date attributes
                        XElement dataacquisitionstart = XDoc.Descendants("DataAquisitionDateStart").First();

                        // Reached only without the single-date element; if the start and finish
                        // elements are also missing, First() throws and the load fails.
                        UserInformation.DataAquisitionStart = DateTime.Parse(dataacquisitionstart.Value);

                        XElement dataacquisitionfinish = XDoc.Descendants("DataAquisitionDateFinish").First();

                        UserInformation.DataAquisitionFinish = DateTime.Parse(dataacquisitionfinish.Value);
                    }



                    // The scaling factor element must exist, but it may be empty.
                    XElement sf = XDoc.Descendants("ScalingFactor").First();
                    // An empty value is replaced with "200" on the in-memory element only; the
                    // file is not rewritten. Because sf.Value is then non-empty, the
                    // required-field check on it always passes for an empty scaling factor.
                    if (sf.Value == "")
                    {
                        sf.Value = "200";
                    }
                    // Shows the possibly defaulted value in the ScalingFactor text box.
                    ScalingFactor.Text = sf.Value;

                    XElement SFile = XDoc.Descendants("IndexShapeFile").First();
                    XElement SFileName = XDoc.Descendants("IndexShapeFileName").First();
                    // This name is tested with File.Exists before loadShapeFile is called, so a
                    // relative or moved path fails that test.
                    string strShapeFileName = SFileName.Value.ToString();

                    XElement SFieldName = XDoc.Descendants("IndexShapeFieldName").First();
                    string strFieldID = SFieldName.Value.ToString();
                    // Kept in _strFieldID for use outside this method.
                    _strFieldID = strFieldID;


                    XElement ImageType = XDoc.Descendants("ImageType").First();
                    string strImgType = ImageType.Value.ToString();
                    // Stored lowercased with a leading dot, e.g. "TIF" becomes ".tif", so it can
                    // be compared with file extensions.
                    _strImgType = "." + strImgType.ToLower();

                    XElement ImagePath = XDoc.Descendants("ImagePath").First();
                    // The image folder must exist as a directory for the shapefile to be loaded
                    // below.
                    string strImgFilePath = ImagePath.Value.ToString();


                    XElement iChipsPath = XDoc.Descendants("iChipsPath").First();
                    string strIChipsPathValue = iChipsPath.Value.ToString();
                    // The iChips root goes into the shared static holder, so it is replaced even
                    // if validation below fails.
                    staticCompleteDataTableWithPaths._strIChipsPath = strIChipsPathValue;

                    //Check if the project file doesn't contain any null value
                    if (strProjectType == "MULTIPLE_I2I" && intProjectType == 3 && user.Value != "" && prj.Value != "" && companyname.Value != "" && vendorname.Value != "" && sensorinfo.Value != "" && sensorResolution.Value != "" && datalocation.Value != "" && strthreshold.Value != "" && threshold.Value != "" && units.Value != "" && sf.Value != "")
                    {
                        // Load the information and display the user control

                        if (!string.IsNullOrEmpty(strShapeFileName) && File.Exists(strShapeFileName) && Directory.Exists(strImgFilePath)) loadShapeFile(strShapeFileName, strImgFilePath);
                        else
                        {
                            // Reached when the shapefile name is empty, the file is missing or the
                            // image folder is absent. Execution still continues to the
                            // _blnShpFileLoaded check, which decides between loading points and
                            // clearCupboard.
                            string msg = "The project information are not valid. Please select the correct project information";
                            MessageBox.Show(msg);
                        }
                        // All point, path, survey and review loading depends on this flag; without
                        // it only clearCupboard runs.
                        if (_blnShpFileLoaded == true)
                        {

                            //Read the point section from the project file
                            //global datatable add rows of point data.
                            XElement gpLocs = XDoc.Descendants("GCP").First();
                            //add points to datatable.
                            foreach (XElement point in gpLocs.Descendants())
                            {
                                //update the dataTable with the points values.
                                oRow = _globalDataTable.NewRow();

                                // Every descendant of the first GCP element becomes one row. X1,
                                // Y1, X2, Y2, USE and ID are required attributes, because reading
                                // .Value on a missing attribute throws.
                                if (!string.IsNullOrEmpty(point.Attribute("X1").Value)) oRow["X1"] = Convert.ToDouble(point.Attribute("X1").Value);
                                if (!string.IsNullOrEmpty(point.Attribute("Y1").Value)) oRow["Y1"] = Convert.ToDouble(point.Attribute("Y1").Value);

                                if (!string.IsNullOrEmpty(point.Attribute("X2").Value))
                                {
                                    oRow["X2"] = Convert.ToDouble(point.Attribute("X2").Value);
                                    oRow["deltaX"] = Convert.ToDouble(point.Attribute("X2").Value) - Convert.ToDouble(point.Attribute("X1").Value);
                                }
                                if (!string.IsNullOrEmpty(point.Attribute("Y2").Value))
                                {
                                    oRow["Y2"] = Convert.ToDouble(point.Attribute("Y2").Value);
                                    // deltaY is worked the same way, Y2 minus Y1, and needs a
                                    // parseable Y1.
                                    oRow["deltaY"] = Convert.ToDouble(point.Attribute("Y2").Value) - Convert.ToDouble(point.Attribute("Y1").Value);
                                }
                                if (!string.IsNullOrEmpty(point.Attribute("USE").Value))
                                {
                                    // Convert.ToBoolean accepts "True" or "False" in any letter
                                    // case. A Reason is stored only for rows marked unused, taken
                                    // from STATUS, which is then required.
                                    oRow["USE"] = Convert.ToBoolean(point.Attribute("USE").Value);
                                    if (!Convert.ToBoolean(point.Attribute("USE").Value))
                                    {
                                        if (!string.IsNullOrEmpty(point.Attribute("STATUS").Value))
                                        {
                                            oRow["Reason"] = Convert.ToString(point.Attribute("STATUS").Value);
                                        }
                                        else
                                        {
                                            oRow["Reason"] = "";
                                        }
                                    }
                                }
                                // b runs from 0 to 5 inclusive, six slots each for PHOTO_ and
                                // SKETCH_. Missing or empty slot attributes are skipped, so files
                                // with fewer slots still load.
                                for (int b = 0; b <= 5; b++)
                                {
                                    if (point.Attribute("PHOTO_" + b) != null && !string.IsNullOrEmpty(point.Attribute("PHOTO_" + b).Value))
                                    {
                                        oRow["PHOTO_" + b] = Convert.ToString(point.Attribute("PHOTO_" + b).Value);
                                    }
                                    if (point.Attribute("SKETCH_" + b) != null && !string.IsNullOrEmpty(point.Attribute("SKETCH_" + b).Value))
                                    {
                                        oRow["SKETCH_" + b] = Convert.ToString(point.Attribute("SKETCH_" + b).Value);
                                    }
                                }

                                // Default Report Photo
                                if (point.Attribute("defaultReportPhoto") != null)
                                {
                                    // Absent attribute: the column keeps its default. Present but
                                    // empty: explicitly DBNull. Otherwise the value is parsed as
                                    // an integer index.
                                    if(!string.IsNullOrEmpty(point.Attribute("defaultReportPhoto").Value))
                                    {
                                        oRow["defaultReportPhoto"] = Convert.ToInt32(point.Attribute("defaultReportPhoto").Value);
                                    }
                                    else
                                    {
                                        oRow["defaultReportPhoto"] = DBNull.Value;
                                    }
                                    
                                }

                                // ID is read unconditionally, so every GCP child element must
                                // carry it.
                                oRow["ID"] = Convert.ToString(point.Attribute("ID").Value);

                                // iChips is optional per point and only stored when present and
                                // non-empty.
                                if (point.Attribute("iChips") != null)
                                {
                                    if (!string.IsNullOrEmpty(point.Attribute("iChips").Value))
                                    {
                                        oRow["iChips"] = Convert.ToString(point.Attribute("iChips").Value);
                                    }
                                }
                                // Rows are appended, so rows already in the table from an earlier
                                // load remain alongside these.
                                _globalDataTable.Rows.Add(oRow);

                            }

                            //add paths to globaldatatable
                            if (XDoc.Element("AccuracyAnalystProjectFile").Element("Path") != null)
                            {
                                // Becomes true when any row uses a photo or sketch slot whose
                                // saved folder is blank or does not exist; that triggers the
                                // folder selection dialog below.
                                bool blnPhotoSketchPathExists = false;
                                // Outer loop over the six slots, inner loop over rows. With zero
                                // rows the inner loop never runs and no path element is read.
                                for (int u = 0; u < 6; u++)
                                {
                                    for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                                    {
                                        // Takes the u-th Photo_Path element in document order. A
                                        // file with fewer than u+1 such elements throws
                                        // ArgumentOutOfRangeException on the first row, even if no
                                        // row uses that slot.
                                        XElement PhotoPath = XDoc.Descendants("Photo_Path").ElementAt(u);
                                        if (_globalDataTable.Rows[i]["PHOTO_" + u] != DBNull.Value)
                                        {
                                            if (PhotoPath.Value.ToString() != "" && Directory.Exists(PhotoPath.Value.ToString()))
                                            {
                                                // The path is stored whether or not the folder
                                                // exists; only the flag differs between the two
                                                // branches.
                                                staticCompleteDataTableWithPaths.PhotoPath[u] = PhotoPath.Value.ToString();
                                            }
                                            else
                                            {
                                                blnPhotoSketchPathExists = true;
                                                staticCompleteDataTableWithPaths.PhotoPath[u] = PhotoPath.Value.ToString();
                                            }
                                        }

                                        // Sketch folders follow the same u-th element rule as
                                        // photo folders.
                                        XElement SketchPath = XDoc.Descendants("Sketch_Path").ElementAt(u);
                                        if (_globalDataTable.Rows[i]["SKETCH_" + u] != DBNull.Value)
                                        {
                                            if (SketchPath.Value.ToString() != "" && Directory.Exists(SketchPath.Value.ToString()))
                                            {
                                                staticCompleteDataTableWithPaths.SketchPath[u] = SketchPath.Value.ToString();
                                            }
                                            else
                                            {
                                                blnPhotoSketchPathExists = true;
                                                staticCompleteDataTableWithPaths.SketchPath[u] = SketchPath.Value.ToString();
                                            }
                                        }
                                    }
                                }

                                //Check if the photo path  and sketch path do not exists or doesn't have any value. Then ask for creating a new one. 
                                //Process: 1) display three options (select the photo path, select the sketch path, select the photo and sketch path).
                                if (blnPhotoSketchPathExists)
                                {
                                    // Modal: ShowDialog blocks until the user closes the dialog,
                                    // and it receives the same _globalDataTable just filled.
                                    frmPhotoSketchPathSelection pPathSelection = new frmPhotoSketchPathSelection(_globalDataTable);
                                    pPathSelection.ShowDialog();
                                }
                            }

                            //Load the Survey Data if exists
                            //survey Zoom extent
                            if (XDoc.Element("AccuracyAnalystProjectFile").Element("Survey") != null
                                && XDoc.Element("AccuracyAnalystProjectFile").Element("Survey").Element("SurveyGCP") != null)
                            {
                                // Entered only when Survey and SurveyGCP are direct children.
                                // Inside, values come from the first Survey element anywhere, and
                                // SurveyZoomExtent and SurveyPointsPrefix are then required.
                                XElement xSurveyZoomExtent = XDoc.Descendants("Survey").First();

                                XElement xSZoomExtent = xSurveyZoomExtent.Descendants("SurveyZoomExtent").First();
                                // int.Parse throws on an empty or non-integer extent, which sends
                                // the whole load to the catch block.
                                staticCompleteDataTableWithPaths.intSurveyZoomExtent = int.Parse(xSZoomExtent.Value);

                                XElement SPP = xSurveyZoomExtent.Descendants("SurveyPointsPrefix").First();
                                staticCompleteDataTableWithPaths.strSurveyPointsPrefix = SPP.Value.ToString();

                                if (XDoc.Element("AccuracyAnalystProjectFile").Element("Survey").Element("PlanningFilePath") != null)
                                {
                                    XElement SPFileNames = xSurveyZoomExtent.Descendants("PlanningFilePath").First();
                                    // The planning file path is optional and goes into a shared
                                    // static property.
                                    staticAccuracyAnalystProperties._strPlanningFilePath = SPFileNames.Value.ToString();
                                }

                                XElement SGCP = xSurveyZoomExtent.Descendants("SurveyGCP").First();

                                //initialize the staticCompleteDataTableWithPaths (add columns)

                                if (staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Count < 5)
                                {
                                    // Columns are rebuilt only when there are fewer than 5, e.g. a
                                    // fresh table with 0 columns gets the six added here. A table
                                    // that already has them keeps its schema and receives appended
                                    // rows.
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Clear();
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Add("USE", typeof(bool));
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Add("ID", typeof(string));
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Add("X1", typeof(double));
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Add("Y1", typeof(double));
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Add("Reason", typeof(string));
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Add("Comment", typeof(string));
                                }

                                foreach (XElement point in SGCP.Descendants())
                                {
                                    //update the dataTable with the points values.
                                    oRow = staticCompleteDataTableWithPaths.SurveyDataTable.NewRow();

                                    // Survey points fill only X1, Y1, USE, Reason and ID; the
                                    // Comment column is not set from the file here.
                                    if (!string.IsNullOrEmpty(point.Attribute("X1").Value)) oRow["X1"] = Convert.ToDouble(point.Attribute("X1").Value);
                                    if (!string.IsNullOrEmpty(point.Attribute("Y1").Value)) oRow["Y1"] = Convert.ToDouble(point.Attribute("Y1").Value);
                                    if (!string.IsNullOrEmpty(point.Attribute("USE").Value))
                                    {
                                        oRow["USE"] = Convert.ToBoolean(point.Attribute("USE").Value);
                                        if (!Convert.ToBoolean(point.Attribute("USE").Value))
                                        {
                                            // As for GCP rows, STATUS is read only when USE is
                                            // false, and it must then exist.
                                            if (!string.IsNullOrEmpty(point.Attribute("STATUS").Value))
                                            {
                                                oRow["Reason"] = Convert.ToString(point.Attribute("STATUS").Value);
                                            }
                                            else
                                            {
                                                oRow["Reason"] = "";
                                            }
                                        }
                                    }
                                    oRow["ID"] = Convert.ToString(point.Attribute("ID").Value);

                                    staticCompleteDataTableWithPaths.SurveyDataTable.Rows.Add(oRow);

                                }
                            }

                            //Load the Review Data if exists
                            //review Zoom extent
                            if (XDoc.Element("AccuracyAnalystProjectFile").Element("Review") != null
                                && XDoc.Element("AccuracyAnalystProjectFile").Element("Review").Element("ReviewGCP") != null)
                            {
                                XElement xReviewZoomExtent = XDoc.Descendants("Review").First();

                                XElement xRZoomExtent = xReviewZoomExtent.Descendants("ReviewZoomExtent").First();
                                // The review block mirrors the survey block. ReviewZoomExtent and
                                // ReviewPointsPrefix are required once Review and ReviewGCP exist
                                // as direct children.
                                staticCompleteDataTableWithPaths.intReviewZoomExtent = int.Parse(xRZoomExtent.Value);

                                XElement RPP = xReviewZoomExtent.Descendants("ReviewPointsPrefix").First();
                                staticCompleteDataTableWithPaths.strReviewPointsPrefix = RPP.Value.ToString();

                                if (XDoc.Element("AccuracyAnalystProjectFile").Element("Review").Element("ReviewFilePath") != null)
                                {
                                    XElement RFileNames = xReviewZoomExtent.Descendants("ReviewFilePath").First();
                                    // The review file path is optional, like the planning path.
                                    staticAccuracyAnalystProperties._strReviewFilePath = RFileNames.Value.ToString();
                                }

                                XElement RGCP = xReviewZoomExtent.Descendants("ReviewGCP").First();

                                //initialize the review table (add columns)
                                if (staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Count < 6)
                                {
                                    // Rebuilt when fewer than 6 columns exist, adding nine,
                                    // including FullReason, Initials and TileID used only by
                                    // review points.
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Clear();
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("USE", typeof(bool));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("ID", typeof(string));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("X1", typeof(double));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("Y1", typeof(double));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("Reason", typeof(string));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("FullReason", typeof(string));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("Comment", typeof(string));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("Initials", typeof(string));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("TileID", typeof(string));
                                }

                                foreach (XElement point in RGCP.Descendants())
                                {
                                    //update the dataTable with the points values.
                                    oRow = staticCompleteDataTableWithPaths.ReviewDataTable.NewRow();

                                    if (!string.IsNullOrEmpty(point.Attribute("X1").Value)) oRow["X1"] = Convert.ToDouble(point.Attribute("X1").Value);
                                    if (!string.IsNullOrEmpty(point.Attribute("Y1").Value)) oRow["Y1"] = Convert.ToDouble(point.Attribute("Y1").Value);
                                    if (!string.IsNullOrEmpty(point.Attribute("USE").Value))
                                    {
                                        oRow["USE"] = Convert.ToBoolean(point.Attribute("USE").Value);
                                        // Unlike GCP and survey points, the review Reason is
                                        // stored whenever USE is non-empty and STATUS exists, for
                                        // both true and false USE values.
                                        if (point.Attribute("STATUS") != null)
                                        {
                                            if (!string.IsNullOrEmpty(point.Attribute("STATUS").Value))
                                            {
                                                oRow["Reason"] = Convert.ToString(point.Attribute("STATUS").Value);
                                            }
                                            else
                                            {
                                                oRow["Reason"] = "";
                                            }
                                        }
                                    }
                                    if (point.Attribute("FullReason") != null)
                                    {
                                        // FullReason, Initials and TileID are optional per point,
                                        // but Comment is read without a null check, so every
                                        // review point must carry a Comment attribute.
                                        oRow["FullReason"] = Convert.ToString(point.Attribute("FullReason").Value);
                                    }
                                    if (!string.IsNullOrEmpty(point.Attribute("Comment").Value)) oRow["Comment"] = Convert.ToString(point.Attribute("Comment").Value);
                                    oRow["ID"] = Convert.ToString(point.Attribute("ID").Value);
                                    if (point.Attribute("Initials") != null)
                                    {
                                        oRow["Initials"] = Convert.ToString(point.Attribute("Initials").Value);
                                    }
                                    if (point.Attribute("TileID") != null)
                                    {
                                        oRow["TileID"] = Convert.ToString(point.Attribute("TileID").Value);
                                    }

                                    // Review rows are appended to the shared table, so repeated
                                    // loads add to earlier review rows.
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Rows.Add(oRow);

                                }
                            }

                            // placed updateDataGridView inside of a if statement. 2/13/2014

                            if (!_blnGRPLoaded)
                            {
                                // populate the datagridview
                                updateDataGridView();
                                // plot the charts on the panel.
                                plotCharts(dataGridView1.CurrentCellAddress.Y);


                                // Marks the grid as populated so that a later load shows "Points
                                // already loaded" instead of refreshing again.
                                _blnGRPLoaded = true;
                            }
                            else
                            {
                                // New rows are still in _globalDataTable, but the grid and charts
                                // are not refreshed on this path.
                                MessageBox.Show("Points already loaded");
                            }
                            // Runs after the grid is filled, and pushes the normalized threshold
                            // mode and units into the combo boxes.
                            LoadThresholdAndUnits();

                            rowUnselectable();

                            // A positive saved extent, e.g. 3, sets the slider to 3, turns on
                            // saved-extent mode and colors the toggle button Tan. With 0 or less
                            // the slider is left as it is.
                            if (UserInformation.SaveZoomExtent > 0)
                            {
                                _SavedSlideBarValue = UserInformation.SaveZoomExtent;
                                _blnSvContextExtent = true;
                                _SlideBarValue = _SavedSlideBarValue;
                                BtnSlideBar.Value = _SavedSlideBarValue;
                                btnSvContextExtent.BackColor = Color.Tan;
                            }

                            // Set before updateAxmap so the map update runs with the project
                            // marked as loaded.
                            _blnProjectLoaded = true;
                            updateAxmap();
                        }
                        else
                        {
                            //Clear the shapefile being loaded
                            clearCupboard();
                        }
                    }
                    else
                    {
                        // Reached when TYPE is not MULTIPLE_I2I, TYPEID is not 3, or any required
                        // project value is empty.
                        string msg1 = "The AAP is corrupted. The location of the shapefile and the images have been changed. Undo the changes and Try again.";
                        MessageBox.Show(msg1);
                        _blnProjectLoaded = false;
                        //Clear the shapefile being loaded
                        clearCupboard();
                    }

                }

                // Runs on every path that does not throw, including a null file name and failed
                // validation; the catch block does not enable it.
                addGPSPointsToolStripMenuItem.Enabled = true;
                return _blnProjectLoaded;
            }
            catch (Exception ex)
            {
                // One message covers every failure: missing file, missing element or attribute,
                // bad number, bad boolean, bad date or a missing path element.
                MessageBox.Show("Project File (AAP) is not in correct format");
                // Clear the shapefile being loaded
                clearCupboard();
                return blnOpenMultipleI2IProject;
            }


        }

        /// <summary>
        /// Copies the saved units and threshold mode into the combo boxes. Only the "Other" mode
        /// shows the numeric threshold for editing.
        /// </summary>
        private void LoadThresholdAndUnits()
        {
            CBUnits.SelectedItem = UserInformation.Units;
            CBThreshold.SelectedItem = UserInformation.Threshold;
            // Compared in upper case, so "Other" and "OTHER" both match. A null SelectedItem
            // throws here, which the calling loaders' try blocks catch.
            if (CBThreshold.SelectedItem.ToString().ToUpper() == "OTHER")
            {
                // This branch fills the text but does not change Enabled, so a box disabled by an
                // earlier load stays disabled.
                txtBoxThreshold.Text = UserInformation.ThresholdValue.ToString();
            }
            else
                txtBoxThreshold.Enabled = false;
        }

        /// <summary>
        /// Loads only GCP rows, with no table initialization, metadata, shapefile, paths, survey or
        /// review data. Returns true only when every step succeeds, and false for a null file name
        /// or any exception.
        /// </summary>
        public bool OpenSingleProject(string strProjFileName)
        {
            string strImg;
            //DataRow Structure
            bool blnOpenSingleProject = false;
            DataRow oRow = null;
            try
            {
                if (strProjFileName != null)
                {
                    //Load the XML document 
                    XDocument XDoc = XDocument.Load(strProjFileName);

                    //Read the document datatype and check if it matches
                    XElement prjFile = XDoc.Element("AccuracyAnalystProjectFile");
                    string strProjectType = prjFile.Attribute("TYPE").Value.ToString();
                    int intProjectType = Convert.ToInt32(prjFile.Attribute("TYPEID").Value);
                    //Read the image section from the project file

                    XElement imgLoc = XDoc.Descendants("imageFileName").First();
                    strImg = imgLoc.Value.ToString();
                    //Read the point section from the project file
                    //global datatable add rows of point data.
                    XElement gpLocs = XDoc.Descendants("GCP").First();
                    //add points to datatable.
                    foreach (XElement point in gpLocs.Descendants())
                    {
                        //update the dataTable with the points values.
                        oRow = _globalDataTable.NewRow();

                        // Same required attributes as the multiple-image loader, but only
                        // coordinates, USE and ID are stored.
                        if (!string.IsNullOrEmpty(point.Attribute("X1").Value)) oRow["X1"] = Convert.ToDouble(point.Attribute("X1").Value);
                        if (!string.IsNullOrEmpty(point.Attribute("Y1").Value)) oRow["Y1"] = Convert.ToDouble(point.Attribute("Y1").Value);

                        if (!string.IsNullOrEmpty(point.Attribute("X2").Value))
                        {
                            oRow["X2"] = Convert.ToDouble(point.Attribute("X2").Value);
                            // Here deltaX is X1 minus X2, e.g. X1 = 100.0 and X2 = 102.5 give
                            // -2.5; deltaY below is worked the same way.
                            oRow["deltaX"] = Convert.ToDouble(point.Attribute("X1").Value) - Convert.ToDouble(point.Attribute("X2").Value);
                        }
                        if (!string.IsNullOrEmpty(point.Attribute("Y2").Value))
                        {
                            oRow["Y2"] = Convert.ToDouble(point.Attribute("Y2").Value);
                            oRow["deltaY"] = Convert.ToDouble(point.Attribute("Y1").Value) - Convert.ToDouble(point.Attribute("Y2").Value);
                        }
                        if (!string.IsNullOrEmpty(point.Attribute("USE").Value))
                        {
                            // USE is stored without any Reason, so unused points from this format
                            // carry no status.
                            oRow["USE"] = Convert.ToBoolean(point.Attribute("USE").Value);
                        }
                        oRow["ID"] = Convert.ToString(point.Attribute("ID").Value);
                        _globalDataTable.Rows.Add(oRow);

                    }
                    // This loader checks _blnGRPLoaded but does not set it, so a later load still
                    // refreshes the grid.
                    if (!_blnGRPLoaded)
                    {
                        // populate the datagridview
                        updateDataGridView();
                        // plot the charts on the panel.
                        plotCharts(dataGridView1.CurrentCellAddress.Y);
                    }
                    else
                    {
                        MessageBox.Show("Points already loaded");
                    }
                    LoadThresholdAndUnits();
                    // Both the shared field and the local result are set only after the threshold
                    // controls load without throwing.
                    _blnProjectLoaded = true;
                    blnOpenSingleProject = true;
                }
                return blnOpenSingleProject;
            }
            catch (Exception ex)
            {
                // Any exception shows the same format message and returns false; unlike the
                // multiple loader, no shapefile is cleared here.
                MessageBox.Show("Project File (AAP) is not in correct format");
                return blnOpenSingleProject;
            }
        }
        #endregion

        #region Force use of neightbouring layers for 2 px width sensors
        /// <summary>
        /// Only sets the neighbouring-layer flag; nothing in this method clears it again.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            _blnImgNeighbourLayer = true;
        }
        #endregion

        #region DataGrid Context Menu
        /// <summary>
        /// Each reason handler writes only when a status edit is pending (_blnCellValueChanged) and
        /// a row is recorded. It then clears the flag, so a second menu pick for the same edit
        /// changes nothing.
        /// </summary>
        private void outOfBoundsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    // "OB" is the only reason that also redraws the circles for the current grid
                    // row and refreshes the map as well as the grid.
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "OB";
                    _blnCellValueChanged = false;
                    drawCircles(dataGridView1.CurrentCellAddress.Y);
                    axMap1.Refresh();
                    dataGridView1.Refresh();
                }
            }
            // The menu closes on every click, even when nothing was written.
            contextMenuDataGrid.Close();
        }

        private void ambigiousLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    // Stores "AL" as the row's reason and refreshes only the grid.
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "AL";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }
            contextMenuDataGrid.Close();
        }

        private void obscuredLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    // Stores "OL", with the same pending-edit guard and a grid-only refresh.
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "OL";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }
            contextMenuDataGrid.Close();
        }

        private void aboveGroundLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    // Stores "AG", with the same pending-edit guard and a grid-only refresh.
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "AG";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }
            contextMenuDataGrid.Close();
        }

        private void damagedLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    // Stores "DL", with the same pending-edit guard and a grid-only refresh.
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "DL";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }
            contextMenuDataGrid.Close();
        }


        private void otherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    // Stores "OT", with the same pending-edit guard and a grid-only refresh.
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "OT";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }
            contextMenuDataGrid.Close();
        }
        #endregion

    }
}
