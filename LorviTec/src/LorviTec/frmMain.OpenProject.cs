/*
 * Reads an XML project file into the form's tables and static settings, then refreshes the grid,
 * charts and map from what was loaded. OpenMultipleProject takes only the index shapefile settings
 * and the ground control point rows. OpenSingleProject also fills UserInformation with project
 * metadata, loads the image, checks the photo and sketch folders, and rebuilds the survey and
 * review tables held in staticCompleteDataTableWithPaths. Both methods append rows to
 * _globalDataTable, and both call clearCupboard when loading fails. A missing required element or
 * attribute throws, and the method's catch reports it as a format error. LoadThresholdAndUnits
 * copies the stored threshold and units into the form's controls once a project is in place.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using MapWinGIS;
using LorviTec;
using nsAccuracyAnalyst;
using Microsoft.VisualBasic;

namespace LorviTec
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Loads a project file that names an index shapefile and appends its points to
        /// _globalDataTable. Returns true only when the whole body runs without throwing. A null
        /// path returns false and changes nothing.
        /// </summary>
        public bool OpenMultipleProject(string strProjFileName)
        {
            bool blnFileIsLoaded = false;
            DataRow dr = null;
            try
            {
                // With a null path nothing is read and the method returns false, with no message
                // and no cleanup.
                if (strProjFileName != null)
                {
                    // Every lookup below uses First() or reads .Value straight from an attribute,
                    // so a missing element or attribute throws and control goes to the catch
                    // block.
                    XDocument xDoc = XDocument.Load(strProjFileName);
                    XElement AAP_root = xDoc.Element("AccuracyAnalystProjectFile");
                    // The TYPE and TYPEID values must be present and TYPEID must be an integer,
                    // but this method does not check what they are.
                    String strType = AAP_root.Attribute("TYPE").Value.ToString();
                    Int32 TypeID = Convert.ToInt32(AAP_root.Attribute("TYPEID").Value);
                    // The index, image and GCP element lookups are required even though only
                    // strIndexFileName decides anything later in this method.
                    XElement Index = xDoc.Descendants("IndexShapeFile").First();
                    XElement IndexFileName = xDoc.Descendants("IndexShapeFileName").First();
                    String strIndexFileName = IndexFileName.Value.ToString();
                    XElement IndexFieldName = xDoc.Descendants("IndexShapeFieldName").First();
                    String strIndexFieldName = IndexFieldName.Value.ToString();
                    XElement ImagePath = xDoc.Descendants("ImagePath").First();
                    String strImageFileName = ImagePath.Value.ToString();

                    // Only the first GCP element is used. Descendants() walks all of its nested
                    // elements, so each child element becomes one row.
                    XElement GCPs = xDoc.Descendants("GCP").First();
                    // Each child must carry X1, Y1, X2, Y2, USE and ID attributes. An absent one
                    // gives a null attribute, and reading its Value throws.
                    foreach (XElement el in GCPs.Descendants())
                    {
                        dr = _globalDataTable.NewRow();
                        if (!String.IsNullOrEmpty(el.Attribute("X1").Value)) dr["X1"] = Convert.ToDouble(el.Attribute("X1").Value);
                        if (!String.IsNullOrEmpty(el.Attribute("Y1").Value)) dr["Y1"] = Convert.ToDouble(el.Attribute("Y1").Value);
                        if (!String.IsNullOrEmpty(el.Attribute("X2").Value))
                        {
                            dr["X2"] = Convert.ToDouble(el.Attribute("X2").Value);
                            // The delta is the second reading minus the first. For example, X1 =
                            // 100.25 and X2 = 100.75 give deltaX = 0.5. When X2 is present but X1
                            // is empty, converting the empty X1 throws.
                            dr["deltaX"] = Convert.ToDouble(el.Attribute("X2").Value) - Convert.ToDouble(el.Attribute("X1").Value);
                        }
                        if (!String.IsNullOrEmpty(el.Attribute("Y2").Value))
                        {
                            dr["Y2"] = Convert.ToDouble(el.Attribute("Y2").Value);
                            dr["deltaY"] = Convert.ToDouble(el.Attribute("Y2").Value) - Convert.ToDouble(el.Attribute("Y1").Value);
                        }
                        if (!String.IsNullOrEmpty(el.Attribute("USE").Value))
                        {
                            dr["USE"] = Convert.ToBoolean(el.Attribute("USE").Value);
                        }
                        // ID is written without an emptiness check, so an empty attribute stores
                        // an empty string.
                        dr["ID"] = Convert.ToString(el.Attribute("ID").Value);
                        // Rows are appended, and nothing in this method clears _globalDataTable
                        // first. Loading twice therefore leaves both sets of points in the table.
                        _globalDataTable.Rows.Add(dr);
                    }

                    // The grid and charts are refreshed only when the file names an index
                    // shapefile. Otherwise the rows are still added but are not displayed here.
                    if (!String.IsNullOrEmpty(strIndexFileName))
                    {
                        // _blnGRPLoaded stops a second load from rebinding the grid. Once it is
                        // set, later calls only show a message, but their rows have already been
                        // appended above.
                        if (!_blnGRPLoaded)
                        {
                            updateDataGridView();
                            plotCharts(dataGridView1.CurrentCellAddress.Y);
                            _blnGRPLoaded = true;
                        }
                        else
                        {
                            MessageBox.Show("Points already loaded");
                        }
                    }

                    // The project counts as loaded even if the grid was skipped by either check
                    // above.
                    _blnProjectLoaded = true;
                    blnFileIsLoaded = true;
                }

                return blnFileIsLoaded;
            }
            catch (Exception genEx)
            {
                // The exception text is appended to the message. clearCupboard resets the form,
                // and the method returns false because blnFileIsLoaded is still false at every
                // point that can throw.
                MessageBox.Show("Project File (AAP) is not in correct format\n" + genEx.Message);
                clearCupboard();
                return blnFileIsLoaded;
            }
        }

        /// <summary>
        /// Loads a single-type project. The order is metadata, format check, GCP rows, image, photo
        /// and sketch folders, survey and review tables, then grid, map and slider state. Returns
        /// _blnProjectLoaded, which is true only after a full successful load.
        /// </summary>
        public bool OpenSingleProject(String strProjFileName)
        {
            string strImageFileName;
            bool blnFileIsLoaded = false;
            DataRow dr = null;
            try
            {
                if (strProjFileName != null)
                {
                    // Missing required elements make First() throw, and unparsable numbers or
                    // dates make Parse throw. Both cases end in the catch block, which clears the
                    // form.
                    XDocument xDoc = XDocument.Load(strProjFileName);
                    XElement AAP_root = xDoc.Element("AccuracyAnalystProjectFile");
                    String strType = AAP_root.Attribute("TYPE").Value.ToString();
                    Int32 TypeID = Convert.ToInt32(AAP_root.Attribute("TYPEID").Value);

                    // AAPFilePath is optional. When it is absent, _strAAPFilePath keeps whatever
                    // it held before, and that value later decides whether Save is enabled.
                    if (xDoc.Element("AccuracyAnalystProjectFile").Element("AAPFilePath") != null)
                    {
                        _strAAPFilePath = xDoc.Element("AccuracyAnalystProjectFile").Element("AAPFilePath").Value;
                    }

                    var Index = xDoc.Descendants("Project").First();
                    var UserName = xDoc.Descendants("UserName").First();
                    // These metadata values are written into UserInformation before the format
                    // check below. A file that then fails the check has still overwritten them.
                    UserInformation.UserName = UserName.Value;
                    var ProjectName = xDoc.Descendants("ProjectName").First();
                    UserInformation.ProjectName = ProjectName.Value;
                    var CompanyName = xDoc.Descendants("CompanyName").First();
                    UserInformation.CompanyName = CompanyName.Value;
                    var VendorName = xDoc.Descendants("VendorName").First();
                    UserInformation.VendorName = VendorName.Value;
                    var SensorInfo = xDoc.Descendants("SensorInfo").First();
                    UserInformation.SensorInfo = SensorInfo.Value;
                    var SensorResolution = xDoc.Descendants("SensorResolution").First();
                    // Double.Parse uses the current culture, so the decimal separator in the file
                    // must match the machine's settings.
                    UserInformation.GSDresolution = Double.Parse(SensorResolution.Value);
                    var DataLocation = xDoc.Descendants("DataLocation").First();
                    UserInformation.DataLocation = DataLocation.Value;
                    var t = xDoc.Descendants("strThreshold").First();
                    UserInformation.Threshold = t.Value;

                    var Threshold = xDoc.Descendants("Threshold").First();
                    UserInformation.ThresholdValue = Double.Parse(Threshold.Value);
                    var Units = xDoc.Descendants("Units").First();
                    UserInformation.Units = Units.Value;

                    // Presence is tested under Project, but the value is read from the first
                    // ZoomExtent anywhere in the document. With no such element, SaveZoomExtent
                    // keeps its earlier value.
                    if (xDoc.Element("AccuracyAnalystProjectFile").Element("Project").Element("ZoomExtent") != null)
                    {
                        var ZoomExtent = xDoc.Descendants("ZoomExtent").First();
                        UserInformation.SaveZoomExtent = Int32.Parse(ZoomExtent.Value);
                    }

                    // An empty threshold defaults to CE90 in UserInformation only. The format
                    // check below tests the element text t.Value, so an empty threshold still
                    // fails it.
                    if (UserInformation.Threshold != "")
                    {
                        CBThreshold.SelectedItem = UserInformation.Threshold;
                    }
                    else UserInformation.Threshold = "CE90";

                    // A single DataAquisitionDate element sets both start and finish to the same
                    // date. Without it, the separate Start and Finish elements are both required.
                    if (xDoc.Element("AccuracyAnalystProjectFile").Element("Project").Element("DataAquisitionDate") != null)
                    {
                        var DataAcquisitionDates = xDoc.Descendants("DataAquisitionDate").First();
                        UserInformation.DataAquisitionStart = DateTime.Parse(DataAcquisitionDates.Value);
                        UserInformation.DataAquisitionFinish = DateTime.Parse(DataAcquisitionDates.Value);
                    }
                    else
                    {
                        // DateTime.Parse is culture-dependent, so a date written under a different
                        // culture can fail to parse or parse differently.
                        var DataAcquisitionDateStart = xDoc.Descendants("DataAquisitionDateStart").First();
                        UserInformation.DataAquisitionStart = DateTime.Parse(DataAcquisitionDateStart.Value);
                        var DataAcquisitionDateFinish = xDoc.Descendants("DataAquisitionDateFinish").First();
                        UserInformation.DataAquisitionFinish = DateTime.Parse(DataAcquisitionDateFinish.Value);
                    }

                    var ScalingFactors = xDoc.Descendants("ScalingFactor").First();

                    // An empty scaling factor is replaced with 200 in the in-memory document only,
                    // not in the file. That replacement is why the ScalingFactors check below
                    // passes for such files.
                    if (ScalingFactors.Value == "")
                    {
                        ScalingFactors.Value = "200";
                    }

                    ScalingFactor.Text = ScalingFactors.Value;
                    var imageFileName = xDoc.Descendants("imageFileName").First();
                    strImageFileName = imageFileName.Value.ToString();

                    // Accepts only TYPE "SINGLE" with TYPEID 0 and every metadata field non-empty.
                    // Any other file shows the format message and clears the form without reading
                    // points.
                    if (strType == "SINGLE" && TypeID == 0 && UserName.Value != "" && ProjectName.Value != "" && CompanyName.Value != "" && VendorName.Value != "" && SensorInfo.Value != ""
                        && SensorResolution.Value != "" && DataLocation.Value != "" && t.Value != "" && Threshold.Value != "" && Units.Value != "" && ScalingFactors.Value != "")
                    {
                        var GCPs = xDoc.Descendants("GCP").First();
                        // Each child element of the first GCP element becomes one row. X1, Y1, X2,
                        // Y2, USE, ID and STATUS are read without null checks, so each must exist
                        // as an attribute, even if empty.
                        foreach (XElement el in GCPs.Descendants())
                        {
                            dr = _globalDataTable.NewRow();
                            if (!String.IsNullOrEmpty(el.Attribute("X1").Value)) dr["X1"] = Convert.ToDouble(el.Attribute("X1").Value);
                            if (!String.IsNullOrEmpty(el.Attribute("Y1").Value)) dr["Y1"] = Convert.ToDouble(el.Attribute("Y1").Value);
                            if (!String.IsNullOrEmpty(el.Attribute("X2").Value))
                            {
                                dr["X2"] = Convert.ToDouble(el.Attribute("X2").Value);
                                dr["deltaX"] = Convert.ToDouble(el.Attribute("X2").Value) - Convert.ToDouble(el.Attribute("X1").Value);
                            }
                            if (!String.IsNullOrEmpty(el.Attribute("Y2").Value))
                            {
                                dr["Y2"] = Convert.ToDouble(el.Attribute("Y2").Value);
                                dr["deltaY"] = Convert.ToDouble(el.Attribute("Y2").Value) - Convert.ToDouble(el.Attribute("Y1").Value);
                            }
                            if (!String.IsNullOrEmpty(el.Attribute("USE").Value))
                            {
                                dr["USE"] = Convert.ToBoolean(el.Attribute("USE").Value);
                            }
                            // ID is written only when non-empty, so an empty ID leaves the column
                            // at its default value.
                            if (!String.IsNullOrEmpty(el.Attribute("ID").Value))
                            {
                                dr["ID"] = Convert.ToString(el.Attribute("ID").Value);
                            }

                            // A Reason is recorded only for points marked as not used. It is taken
                            // from STATUS, or set to an empty string when STATUS is empty.
                            if (!String.IsNullOrEmpty(el.Attribute("USE").Value))
                            {
                                dr["USE"] = Convert.ToBoolean(el.Attribute("USE").Value);

                                if (!Convert.ToBoolean(el.Attribute("USE").Value))
                                {
                                    if (!String.IsNullOrEmpty(el.Attribute("STATUS").Value))
                                    {
                                        dr["Reason"] = Convert.ToString(el.Attribute("STATUS").Value);
                                    }
                                    else
                                    {
                                        dr["Reason"] = "";
                                    }
                                }
                            }

                            // Up to six photo and six sketch references, numbered 0 through 5, are
                            // copied. These attributes are optional, so absent or empty ones leave
                            // the column unset.
                            for (int i = 0; i <= 5; i++)
                            {
                                if (el.Attribute("PHOTO_" + i) != null && !String.IsNullOrEmpty(el.Attribute("PHOTO_" + i).Value))
                                {
                                    dr["PHOTO_" + i] = Convert.ToString(el.Attribute("PHOTO_" + i).Value);
                                }

                                if (el.Attribute("SKETCH_" + i) != null && !String.IsNullOrEmpty(el.Attribute("SKETCH_" + i).Value))
                                {
                                    dr["SKETCH_" + i] = Convert.ToString(el.Attribute("SKETCH_" + i).Value);
                                }
                            }

                            // defaultReportPhoto has three outcomes: a number is stored as an int,
                            // an empty value becomes DBNull, and an absent attribute leaves the
                            // column untouched.
                            if (el.Attribute("defaultReportPhoto") != null)
                            {
                                if (!string.IsNullOrEmpty(el.Attribute("defaultReportPhoto").Value))
                                {
                                    dr["defaultReportPhoto"] = Convert.ToInt32(el.Attribute("defaultReportPhoto").Value);
                                }
                                else
                                {
                                    dr["defaultReportPhoto"] = DBNull.Value;
                                }
                            }

                            _globalDataTable.Rows.Add(dr);
                        }

                        // File.Exists also returns false for an empty name, so both cases ask the
                        // user to pick the image again. The rest of the load depends on the result
                        // of that image load.
                        if (!File.Exists(imageFileName.Value) || string.IsNullOrEmpty(imageFileName.Value))
                        {
                            MessageBox.Show("The Image File - " + imageFileName.Value + " doesn't exist.\nPlease reselect the image information");
                            blnFileIsLoaded = getAndLoadImage();
                        }
                        else
                        {
                            blnFileIsLoaded = loadImage(strImageFileName);
                        }

                        // Everything below runs only when an image was loaded. Otherwise
                        // clearCupboard runs and _blnProjectLoaded keeps its previous value, which
                        // is what the method returns.
                        if (blnFileIsLoaded)
                        {
                            // The Path section is optional. When it exists, it must contain at
                            // least six Photo_Path and six Sketch_Path elements for any slot that
                            // a row uses, or ElementAt throws.
                            if (xDoc.Element("AccuracyAnalystProjectFile").Element("Path") != null)
                            {
                                var PhotoPath = xDoc.Descendants("Photo_Path");
                                var SketchPath = xDoc.Descendants("Sketch_Path");
                                bool notMatch = false;
                                // For each of the six slots, every row that references a photo or
                                // sketch in that slot checks the stored folder. The folder is
                                // recorded either way, and any blank or missing folder sets
                                // notMatch.
                                for (int i = 0; i < 6; i++)
                                {
                                    for (int k = 0; k < _globalDataTable.Rows.Count; k++)
                                    {
                                        // ElementAt is evaluated inside the row loop, so with no
                                        // rows it never runs and a short path list does no harm.
                                        var path = PhotoPath.ElementAt(i);
                                        if (!_globalDataTable.Rows[k]["PHOTO_" + i].Equals(System.DBNull.Value))
                                        {
                                            if (path.Value.ToString() != "" && Directory.Exists(path.Value.ToString()))
                                            {
                                                staticCompleteDataTableWithPaths.PhotoPath[i] = path.Value.ToString();
                                            }
                                            else
                                            {
                                                notMatch = true;
                                                staticCompleteDataTableWithPaths.PhotoPath[i] = path.Value.ToString();
                                            }
                                        }
                                        var skpath = SketchPath.ElementAt(i);
                                        if (!_globalDataTable.Rows[k]["SKETCH_" + i].Equals(System.DBNull.Value))
                                        {
                                            if (skpath.Value.ToString() != "" && Directory.Exists(skpath.Value.ToString()))
                                            {
                                                staticCompleteDataTableWithPaths.SketchPath[i] = skpath.Value.ToString();
                                            }
                                            else
                                            {
                                                notMatch = true;
                                                staticCompleteDataTableWithPaths.SketchPath[i] = skpath.Value.ToString();
                                            }
                                        }
                                    }
                                }
                                // When a referenced folder is missing, a modal dialog receives
                                // _globalDataTable so the user can choose new folders before
                                // loading continues.
                                if (notMatch)
                                {
                                    using (LorviTec.Forms.frmPhotoSketchPathSelection frm = new LorviTec.Forms.frmPhotoSketchPathSelection(_globalDataTable))
                                    {
                                        frm.ShowDialog();
                                    }
                                }
                            }

                            // The survey section is read only when both Survey and
                            // Survey/SurveyGCP sit under the root. SurveyZoomExtent and
                            // SurveyPointsPrefix are then required.
                            if (xDoc.Element("AccuracyAnalystProjectFile").Element("Survey") != null && xDoc.Element("AccuracyAnalystProjectFile").Element("Survey").Element("SurveyGCP") != null)
                            {
                                var Survey = xDoc.Descendants("Survey").First();
                                var SurveyZoomExtent = Survey.Descendants("SurveyZoomExtent").First();
                                staticCompleteDataTableWithPaths.intSurveyZoomExtent = Int32.Parse(SurveyZoomExtent.Value);

                                var PrefixSv = Survey.Descendants("SurveyPointsPrefix").First();
                                staticCompleteDataTableWithPaths.strSurveyPointsPrefix = PrefixSv.Value.ToString();

                                if (xDoc.Element("AccuracyAnalystProjectFile").Element("Survey").Element("PlanningFilePath") != null)
                                {
                                    var PlanningFile = Survey.Descendants("PlanningFilePath").First();
                                    staticAccuracyAnalystProperties._strPlanningFilePath = PlanningFile.Value.ToString();
                                }

                                var SurveyGCPs = Survey.Descendants("SurveyGCP").First();

                                // Columns are rebuilt only when the table has fewer than six. A
                                // table that already has six or more keeps its existing schema,
                                // and the rows below must fit it.
                                if (staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Count < 6)
                                {
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Clear();
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Add("USE", typeof(bool));

                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Add("ID", typeof(string));
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Add("X1", typeof(double));
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Add("Y1", typeof(double));
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Add("Reason", typeof(string));
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Add("Comment", typeof(string));
                                }

                                // Survey rows are appended to SurveyDataTable. Each child needs
                                // X1, Y1, USE, Comment and ID attributes, and it needs STATUS when
                                // USE is false.
                                foreach (XElement el in SurveyGCPs.Descendants())
                                {
                                    dr = staticCompleteDataTableWithPaths.SurveyDataTable.NewRow();

                                    if (!String.IsNullOrEmpty(el.Attribute("X1").Value)) dr["X1"] = Convert.ToDouble(el.Attribute("X1").Value);
                                    if (!String.IsNullOrEmpty(el.Attribute("Y1").Value)) dr["Y1"] = Convert.ToDouble(el.Attribute("Y1").Value);
                                    if (!String.IsNullOrEmpty(el.Attribute("USE").Value))
                                    {
                                        dr["USE"] = Convert.ToBoolean(el.Attribute("USE").Value);
                                        if (!Convert.ToBoolean(el.Attribute("USE").Value))
                                        {
                                            if (!String.IsNullOrEmpty(el.Attribute("STATUS").Value))
                                            {
                                                dr["Reason"] = Convert.ToString(el.Attribute("STATUS").Value);
                                            }
                                            else
                                            {
                                                dr["Reason"] = "";
                                            }
                                        }
                                    }
                                    if (!String.IsNullOrEmpty(el.Attribute("Comment").Value)) dr["Comment"] = Convert.ToString(el.Attribute("Comment").Value);
                                    dr["ID"] = Convert.ToString(el.Attribute("ID").Value);
                                    staticCompleteDataTableWithPaths.SurveyDataTable.Rows.Add(dr);
                                }

                            }
                            // The review section follows the survey pattern. One difference:
                            // Reason is filled from STATUS whenever USE is present and STATUS
                            // exists, whether or not the point is used.
                            if (xDoc.Element("AccuracyAnalystProjectFile").Element("Review") != null && xDoc.Element("AccuracyAnalystProjectFile").Element("Review").Element("ReviewGCP") != null)
                            {
                                var Review = xDoc.Descendants("Review").First();
                                var ReviewZoomExtent = Review.Descendants("ReviewZoomExtent").First();
                                staticCompleteDataTableWithPaths.intReviewZoomExtent = Int32.Parse(ReviewZoomExtent.Value);

                                var PrefixRv = Review.Descendants("ReviewPointsPrefix").First();
                                staticCompleteDataTableWithPaths.strReviewPointsPrefix = PrefixRv.Value.ToString();

                                if (xDoc.Element("AccuracyAnalystProjectFile").Element("Review").Element("ReviewFilePath") != null)
                                {
                                    var PlanningFile = Review.Descendants("ReviewFilePath").First();
                                    staticAccuracyAnalystProperties._strReviewFilePath = PlanningFile.Value.ToString();
                                }

                                var ReviewGCPs = Review.Descendants("ReviewGCP").First();

                                // A rebuilt review table has eight columns, adding FullReason and
                                // Initials to the survey layout. The fewer-than-six test means a
                                // table with six or seven columns is left as it is.
                                if (staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Count < 6)
                                {
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Clear();
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("USE", typeof(bool));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("ID", typeof(string));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("X1", typeof(double));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("Y1", typeof(double));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("Reason", typeof(string));

                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("FullReason", typeof(string));

                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("Comment", typeof(string));
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Add("Initials", typeof(string));
                                }

                                foreach (XElement el in ReviewGCPs.Descendants())
                                {
                                    dr = staticCompleteDataTableWithPaths.ReviewDataTable.NewRow();

                                    if (!String.IsNullOrEmpty(el.Attribute("X1").Value)) dr["X1"] = Convert.ToDouble(el.Attribute("X1").Value);
                                    if (!String.IsNullOrEmpty(el.Attribute("Y1").Value)) dr["Y1"] = Convert.ToDouble(el.Attribute("Y1").Value);
                                    // Reason is written only when USE is non-empty. An empty
                                    // STATUS stores an empty string, and an absent STATUS leaves
                                    // Reason unset.
                                    if (!String.IsNullOrEmpty(el.Attribute("USE").Value))
                                    {
                                        dr["USE"] = Convert.ToBoolean(el.Attribute("USE").Value);
                                        if (el.Attribute("STATUS") != null)
                                        {
                                            if (!String.IsNullOrEmpty(el.Attribute("STATUS").Value))
                                            {
                                                dr["Reason"] = Convert.ToString(el.Attribute("STATUS").Value);
                                            }
                                            else
                                            {
                                                dr["Reason"] = "";
                                            }
                                        }
                                    }

                                    // FullReason and Initials are optional attributes, copied
                                    // as-is when present, even when empty.
                                    if (el.Attribute("FullReason") != null)
                                    {
                                        dr["FullReason"] = Convert.ToString(el.Attribute("FullReason").Value);
                                    }

                                    if (!String.IsNullOrEmpty(el.Attribute("Comment").Value)) dr["Comment"] = Convert.ToString(el.Attribute("Comment").Value);
                                    dr["ID"] = Convert.ToString(el.Attribute("ID").Value);

                                    if (el.Attribute("Initials") != null)
                                    {
                                        dr["Initials"] = Convert.ToString(el.Attribute("Initials").Value);
                                    }
                                    staticCompleteDataTableWithPaths.ReviewDataTable.Rows.Add(dr);
                                }

                            }
                            // This branch binds the grid and charts but does not set
                            // _blnGRPLoaded, unlike OpenMultipleProject. A later call will
                            // therefore bind again.
                            if (!_blnGRPLoaded)
                            {
                                updateDataGridView();
                                plotCharts(dataGridView1.CurrentCellAddress.Y);
                            }
                            else
                            {
                                MessageBox.Show("Points already loaded");
                            }

                            // The map is zoomed to its full extent before any saved slider value
                            // is restored below.
                            axMap1.ZoomToMaxExtents();

                            LoadThresholdAndUnits();

                            rowUnselectable();

                            // A positive saved zoom value restores the slider, turns on the
                            // context-extent mode and marks its button tan. Zero or a negative
                            // value keeps the default extent.
                            if (UserInformation.SaveZoomExtent > 0)
                            {
                                _SavedSlideBarValue = UserInformation.SaveZoomExtent;
                                _blnSvContextExtent = true;
                                _SlideBarValue = _SavedSlideBarValue;
                                BtnSlideBar.Value = _SavedSlideBarValue;
                                btnSvContextExtent.BackColor = Color.Tan;

                            }
                            _blnProjectLoaded = true;
                            updateAxmap();
                        }
                        else
                        {
                            // Reached when the image could not be loaded. The form is cleared, but
                            // the return value is the existing _blnProjectLoaded.
                            clearCupboard();
                        }
                    }
                    else
                    {
                        // Reached when the type check or a required metadata field failed. No
                        // points have been read at this point.
                        MessageBox.Show("Project File (AAP) is not in correct format");
                        _blnProjectLoaded = false;
                        clearCupboard();
                    }

                    // Save is enabled only when a project file path is known. This runs after both
                    // accepted and rejected files, so it reflects any path left from before.
                    if (_strAAPFilePath != "")
                    {
                        saveToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        saveToolStripMenuItem.Enabled = false;
                    }
                }
                else
                {
                    // Reached only when the path argument is null.
                    MessageBox.Show("The AAP is corrupted. The location of the shapefile and the images have been changed. Undo the changes and Try again.");
                    _blnProjectLoaded = false;
                    clearCupboard();

                }

                // The result is the shared flag rather than a local value, so callers see the same
                // state the rest of the form uses.
                return _blnProjectLoaded;
            }
            catch (Exception genEx)
            {
                // Catches any parse, lookup or missing-attribute failure, including ones raised
                // after rows were already appended. The form is then cleared through
                // clearCupboard.
                MessageBox.Show("Project File (AAP) is not in correct format\n" + genEx.Message);
                _blnProjectLoaded = false;
                clearCupboard();
                return _blnProjectLoaded;
            }
        }

        /// <summary>
        /// Copies the loaded units and threshold into the combo boxes. It must run after
        /// UserInformation has been filled, as OpenSingleProject does.
        /// </summary>
        private void LoadThresholdAndUnits()
        {
            CBUnits.SelectedItem = UserInformation.Units;
            CBThreshold.SelectedItem = UserInformation.Threshold;

            // The comparison ignores case. Only an "OTHER" threshold shows the numeric value in
            // the text box, and any other choice disables the box without changing its text.
            if (CBThreshold.SelectedItem.ToString().ToUpper() == "OTHER")
            {
                txtBoxThreshold.Text = UserInformation.ThresholdValue.ToString();
            }
            else txtBoxThreshold.Enabled = false;
        }
    }
}
