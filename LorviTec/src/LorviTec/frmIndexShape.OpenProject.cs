/*
 * Handles the menu actions that start a new single- or multiple-image project, and reads saved
 * project XML files with root element AccuracyAnalystProjectFile back into the start window. When
 * a project, image or shapefile is loaded, the menu handlers first ask whether to save, then call
 * clearCupboard; the single-image handler then hands control to a modal frmMain.
 * OpenMultipleProject fills the static UserInformation settings and checks the index shapefile and
 * image folders. Only once the shapefile is loaded does it fill _globalDataTable with GCP rows and
 * fill the survey and review tables in staticCompleteDataTableWithPaths, then refresh the grid,
 * charts and map. OpenSingleProject reads only the image name and the GCP rows, and both loaders
 * report any exception in a message box and return false.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using MapWinGIS;
using nsAccuracyAnalyst;
using LorviTec.Forms;

namespace LorviTec
{
    /// <summary>
    /// Start window for LorviTec tool
    /// </summary>
    public partial class frmIndexShape : Form, ICallback
    {
        #region Variables
        #endregion Variables

        #region Methods
        /// <summary>
        /// Handles the menu item for a new single-image project. If a project, image or shapefile
        /// is loaded, it offers to save first. Yes saves through saveProjectAs and moves on only if
        /// that returns true, No discards, and Cancel leaves everything as it is. If nothing is
        /// loaded, the grid is cleared only when it still holds rows, and then loadSingleProject
        /// hands over to the main window.
        /// </summary>
        private void singleImageProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnProjectLoaded || _blnImageLoaded || _blnShpFileLoaded)
            {
                MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
                DialogResult result = MessageBox.Show("Do you want to save the current project?", "", buttons);
                if (result == DialogResult.Yes)
                {
                    // A save that returns false keeps the current project open and skips the
                    // switch to the single-image window.
                    if (saveProjectAs())
                    {
                        // Clearing comes before loadSingleProject, because that call does not
                        // return until frmMain is closed, and it then closes this window.
                        clearCupboard();
                        loadSingleProject();
                    }
                }
                else if (result == DialogResult.No)
                {
                    clearCupboard();
                    loadSingleProject();
                }
                else if (result == DialogResult.Cancel)
                {

                }
            }
            else
            {
                // Rows can remain in dataGridView1 even with no project flags set; they are
                // cleared only in that case before the switch.
                if (dataGridView1.Rows.Count > 0)
                {
                    clearCupboard();
                }
                loadSingleProject();
            }
        }
        /// <summary>
        /// Load Single image project through GUI
        /// </summary>
        private void loadSingleProject()
        {
            // The start window is hidden rather than closed, because ShowDialog blocks here until
            // frmMain is dismissed. Close then runs afterwards, so this form is not shown again
            // once frmMain returns.
            this.Hide();
            frmMain l_frmMain = new frmMain(false);
            l_frmMain.ShowDialog();
            Close();
        }
        /// <summary>
        /// Handles the menu item for a new multiple-image project with the same save prompt as the
        /// single-image handler, but it only clears the current state and opens no other window.
        /// </summary>
        private void multipleImageProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnProjectLoaded || _blnImageLoaded || _blnShpFileLoaded)
            {
                MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
                DialogResult result = MessageBox.Show("Do you want to save the current project?", "", buttons);
                if (result == DialogResult.Yes)
                {
                    // Clearing follows only a successful save, so a save that returns false leaves
                    // the loaded data in place.
                    if (saveProjectAs())
                    {
                        clearCupboard();
                    }
                }
                else if (result == DialogResult.No)
                {
                    clearCupboard();
                }
                else if (result == DialogResult.Cancel)
                {

                }
            }
            else
            {
                // Unlike the single-image handler, this branch calls clearCupboard whether or not
                // the grid holds rows.
                clearCupboard();
            }
        }

        /// <summary>
        /// open Aap file and load all the elements into corresponding files
        /// First load project information and check for the availability of the image and shapefile
        /// If not available display a frmShapefile window to browse for files
        /// </summary>
        /// <param name="strProjFileName"></param>
        /// <returns></returns>
        public  bool OpenMultipleProject(string strProjFileName)
        {
            // _vReturn stays false and is returned only from the catch block; the normal path
            // returns _blnProjectLoaded instead.
            bool _vReturn = false;
            DataRow _dtRow = null;
            try
            {
                // A null path skips all loading, and the method then returns whatever
                // _blnProjectLoaded already held.
                if (strProjFileName != null)
                {
                    // XDocument.Load throws for a missing or malformed file, and the exception
                    // lands in the catch at the end of the method.
                    XDocument xdFile = XDocument.Load(strProjFileName);

                    XElement _xeElem = xdFile.Element("AccuracyAnalystProjectFile");

                    // TYPE and TYPEID must both exist on the root element. A missing attribute, or
                    // a TYPEID that does not convert to an integer, throws and is reported as a
                    // format error. Their values are compared later, together with the user
                    // fields.
                    String _Type = _xeElem.Attribute("TYPE").Value.ToString();
                    int _TypeID = Convert.ToInt32(_xeElem.Attribute("TYPEID").Value);

                    // check the project type and ID
                    XElement _xe = (from xe5 in xdFile.Descendants("Project") select xe5).First();
                    // load user information
                    XElement userName = (from xe5 in xdFile.Descendants("UserName") select xe5).First();
                    // Each user field below is read with First(), so every one of these elements
                    // must appear somewhere in the file or First() throws
                    // InvalidOperationException. The XElements are kept in locals because the
                    // validity check further down tests their raw values for emptiness.
                    UserInformation.UserName = userName.Value;
                    XElement projectName = (from xe5 in xdFile.Descendants("ProjectName") select xe5).First();
                    UserInformation.ProjectName = projectName.Value;
                    XElement companyName = (from xe5 in xdFile.Descendants("CompanyName") select xe5).First();
                    UserInformation.CompanyName = companyName.Value;
                    XElement vendorName = (from xe5 in xdFile.Descendants("VendorName") select xe5).First();
                    UserInformation.VendorName = vendorName.Value;
                    XElement sensorInfo = (from xe5 in xdFile.Descendants("SensorInfo") select xe5).First();
                    UserInformation.SensorInfo = sensorInfo.Value;
                    XElement gsdResolution = (from xe5 in xdFile.Descendants("SensorResolution") select xe5).First();
                    // SensorResolution and Threshold go through Double.Parse, so an empty or
                    // non-numeric value throws here, before the emptiness check is ever reached.
                    UserInformation.GSDresolution = Double.Parse(gsdResolution.Value);
                    XElement dataLocation = (from xe5 in xdFile.Descendants("DataLocation") select xe5).First();
                    UserInformation.DataLocation = dataLocation.Value;
                    XElement threshold = (from xe5 in xdFile.Descendants("strThreshold") select xe5).First();
                    UserInformation.Threshold = threshold.Value;
                    XElement thresholdValue = (from xe5 in xdFile.Descendants("Threshold") select xe5).First();
                    UserInformation.ThresholdValue = Double.Parse(thresholdValue.Value);
                    XElement units = (from xe5 in xdFile.Descendants("Units") select xe5).First();
                    UserInformation.Units = units.Value;


                    //Load Zoom Extents
                    if (xdFile.Element("AccuracyAnalystProjectFile").Element("Project").Element("ZoomExtent") != null)
                    {
                        // The presence test looks only for a ZoomExtent that is a direct child of
                        // Project, while the read takes the first ZoomExtent anywhere in the
                        // document; the value must parse as an integer.
                        XElement zoomExtent = (from xe5 in xdFile.Descendants("ZoomExtent") select xe5).First();
                        UserInformation.SaveZoomExtent = Int32.Parse(zoomExtent.Value);
                    }

                    //Load Threshold Settings
                    if (UserInformation.Threshold != "")
                    {
                        // A stored threshold name selects the matching entry in CBThreshold. An
                        // empty one is replaced by CE90 in UserInformation only; the strThreshold
                        // element itself keeps its empty value.
                        CBThreshold.SelectedItem = UserInformation.Threshold;
                    }
                    else UserInformation.Threshold = "CE90";

                    //load data acqusition date
                    if (xdFile.Element("AccuracyAnalystProjectFile").Element("Project").Element("DataAquisitionDate") != null)
                    {
                        // A file with a single DataAquisitionDate uses it as both start and
                        // finish. Otherwise both DataAquisitionDateStart and
                        // DataAquisitionDateFinish are required, and each must parse as a date.
                        XElement dataAcquisitionDate = (from xe5 in xdFile.Descendants("DataAquisitionDate") select xe5).First();
                        UserInformation.DataAquisitionStart = DateTime.Parse(dataAcquisitionDate.Value);
                        UserInformation.DataAquisitionFinish = DateTime.Parse(dataAcquisitionDate.Value);
                    }
                    else
                    {
                        XElement dataAcquisitionDateStart = (from xe5 in xdFile.Descendants("DataAquisitionDateStart") select xe5).First();
                        UserInformation.DataAquisitionStart = DateTime.Parse(dataAcquisitionDateStart.Value);
                        XElement dataAcquisitionDateFinish = (from xe5 in xdFile.Descendants("DataAquisitionDateFinish") select xe5).First();
                        UserInformation.DataAquisitionFinish = DateTime.Parse(dataAcquisitionDateFinish.Value);
                    }

                    //load scaling factor
                    XElement scalingFactor = (from xe5 in xdFile.Descendants("ScalingFactor") select xe5).First();
                    // An empty ScalingFactor is written back into the loaded XElement as 200. For
                    // example, an empty ScalingFactor element ends up as 200 both in the text box
                    // and in the non-empty test below, while the file on disk is not changed.
                    if(scalingFactor.Value == "")
                    {
                        scalingFactor.Value = "200";
                    }
                    ScalingFactor.Text = scalingFactor.Value;

                    // load index shapefile
                    XElement l_xeIndexShp = (from xe5 in xdFile.Descendants("IndexShapeFile") select xe5).First();

                    //load ShapeFile Path
                    XElement ShapeFileName = (from xe5 in xdFile.Descendants("IndexShapeFileName") select xe5).First();
                    string strShapeFileNameValue = ShapeFileName.Value.ToString();


                    // load index shapefile field name
                    XElement ShapeFileFieldName = (from xe5 in xdFile.Descendants("IndexShapeFieldName") select xe5).First();
                    string strShapeFileFieldNameValue = ShapeFileFieldName.Value.ToString();
                    // _strFieldID keeps the index field name on the form, while the local copy is
                    // passed to the consistency check and to the index shape dialog.
                    _strFieldID = strShapeFileFieldNameValue;

                    //load boundary shapefile
                    string strBoundaryShapeFileNameValue = null;
                    // The boundary shapefile is optional. Presence is tested as a direct child of
                    // IndexShapeFile, and the value is taken from the first BoundaryShapeFileName
                    // in the document. When it is absent, null is passed on to loadShapeFile and
                    // _strBoundarySHPFileName keeps its previous value.
                    if (l_xeIndexShp.Element("BoundaryShapeFileName") != null)
                    {
                        XElement BoundaryShapeFileName = (from xe5 in xdFile.Descendants("BoundaryShapeFileName") select xe5).First();
                        strBoundaryShapeFileNameValue = BoundaryShapeFileName.Value.ToString();
                        _strBoundarySHPFileName = strBoundaryShapeFileNameValue;
                    }
                    
                    //load ImageType
                    XElement ImgType = (from xe5 in xdFile.Descendants("ImageType") select xe5).First();
                    string strImgType = ImgType.Value.ToString();

                    // _strImgType holds the extension with a leading dot in lower case, so TIF
                    // becomes .tif; the consistency check below receives the dot plus the original
                    // casing.
                    _strImgType = "." + strImgType.ToLower();

                    // add Image paths
                    string[] _strImgFolder = new string[Math.Max(10, xdFile.Descendants("ImagePaths").Descendants().Count())];
                    // Files without an ImagePaths element carry a single ImagePath, which goes
                    // into slot 0; a file with neither element makes First() throw.
                    if (xdFile.Element("AccuracyAnalystProjectFile").Element("ImagePaths") != null)
                    {
                        int i3 = 0;
                        foreach (XElement takeImagePath in xdFile.Descendants("ImagePaths").Descendants())
                        {
                            _strImgFolder[i3] = takeImagePath.Value.ToString();
                            i3++;
                        }
                    } else
                    {
                        XElement takeImgPath = (from xe5 in xdFile.Descendants("ImagePath") select xe5).First();
                        _strImgFolder[0] = takeImgPath.Value.ToString();

                    }

                    // Loading continues only for a MULTIPLE project with TYPEID 1 and non-empty
                    // raw values in every user field and in the scaling factor. Anything else is
                    // reported as a corrupted AAP and the form is cleared. For example, a file
                    // with TYPE SINGLE or an empty CompanyName ends in the message below.
                    if (_Type == "MULTIPLE" && _TypeID == 1
                        && userName.Value != "" && projectName.Value != "" && companyName.Value != "" && vendorName.Value != "" && sensorInfo.Value != "" && gsdResolution.Value != "" && dataLocation.Value != "" && threshold.Value != "" && thresholdValue.Value != "" && units.Value != "" && scalingFactor.Value != "")
                    {
                        clsConsistencyCheck objConsistencyCheck_WithImage = new clsConsistencyCheck(strShapeFileNameValue, _strImgFolder, "." + strImgType);
                        // If the consistency check passes, the shapefile and the first image
                        // folder are still checked on disk. If either is missing, or the check
                        // fails, frmLoadIndexShape opens with the stored values, and
                        // GetSetShpFileImgFolder is registered as its AddItemCallback.
                        bool blnImageCheck = objConsistencyCheck_WithImage.checkFileConsistancy(strShapeFileFieldNameValue, true, _strImgFolder);
                        if (blnImageCheck)
                        {
                            if (!string.IsNullOrEmpty(strShapeFileNameValue) && System.IO.File.Exists(strShapeFileNameValue)
                                && System.IO.Directory.Exists(_strImgFolder[0]))
                            {
                                // Only the first image folder is tested for existence before
                                // loadShapeFile receives the whole array, including any null
                                // trailing slots.
                                loadShapeFile(strShapeFileNameValue, strBoundaryShapeFileNameValue, _strImgFolder);
                            }
                            else
                            {
                                String l_strMessageBox = "The project information are not valid. Please select the correct project information";
                                MessageBox.Show(l_strMessageBox);
                                frmLoadIndexShape l_frmSHP = new frmLoadIndexShape(_int_FORM_TYPE, strShapeFileNameValue, strShapeFileFieldNameValue, _strImgFolder, strImgType);
                                l_frmSHP.AddItemCallback = new getIndexShape_ImgFolder(GetSetShpFileImgFolder);
                                l_frmSHP.ShowDialog();
                            }
                        }
                        else
                        {
                            frmLoadIndexShape l_frmSHP5 = new frmLoadIndexShape(_int_FORM_TYPE, strShapeFileNameValue, strShapeFileFieldNameValue, _strImgFolder, strImgType);
                            l_frmSHP5.AddItemCallback = new getIndexShape_ImgFolder(GetSetShpFileImgFolder);
                            l_frmSHP5.ShowDialog();
                        }

                        // Everything after this point depends on the shapefile having been loaded,
                        // either directly or through the dialog. If _blnShpFileLoaded is still
                        // false, no GCP data is read, the form is cleared and _blnProjectLoaded is
                        // returned.
                        if (_blnShpFileLoaded)
                        {
                            // Set global DataTable
                            XElement gcp = (from xe5 in xdFile.Descendants("GCP") select xe5).First();
                            String strVarX1, strVarX2;
                            foreach (XElement takegcp in gcp.Descendants())
                            {
                                _dtRow = _globalDataTable.NewRow();

                                var vSX1 = takegcp.Attribute("X1")?.Value;
                                strVarX1 = vSX1;
                                if (vSX1.isnotempty()) _dtRow["X1"] = strVarX1.todouble(0);

                                var vSY1 = takegcp.Attribute("Y1")?.Value;
                                strVarX2 = vSY1;
                                if (vSY1.isnotempty()) _dtRow["Y1"] = strVarX2.todouble(0);

                                var vSX2 = takegcp.Attribute("X2")?.Value;
                                strVarX1 = vSX2;
                                if (vSX2.isnotempty())
                                {
                                    _dtRow["X2"] = strVarX1.todouble(0);
                                    // deltaX is X2 minus X1 of the same point, so X1 100.5 and X2
                                    // 101.0 give 0.5. X1 is read here without a null check, so a
                                    // point that has X2 must also carry X1.
                                    _dtRow["deltaX"] = strVarX1.todouble(0) - takegcp.Attribute("X1").Value.todouble(0);
                                }

                                var vSY2 = takegcp.Attribute("Y2")?.Value;
                                strVarX2 = vSY2;
                                if (vSY2.isnotempty())
                                {
                                    _dtRow["Y2"] = strVarX2.todouble(0);
                                    // deltaY follows the same rule with Y1 and Y2, so Y1 20.0 and
                                    // Y2 19.75 give -0.25. Y1 must exist whenever Y2 does.
                                    _dtRow["deltaY"] = strVarX2.todouble(0) - takegcp.Attribute("Y1").Value.todouble(0);
                                }

                                var vSZ1 = takegcp.Attribute("Z1")?.Value;
                                strVarX1 = vSZ1;
                                if (vSZ1.isnotempty()) _dtRow["Z1"] = strVarX1.todouble(0);

                                var strDESC = takegcp.Attribute("DESC")?.Value;
                                strVarX2 = strDESC;
                                if (strDESC.isnotempty()) _dtRow["DESC"] = strVarX2;

                                // USE is applied only when it is present and accepted by
                                // isnotempty. For an unused point, STATUS is read directly, so it
                                // must exist; ifempty is given an empty string for the Reason.
                                if (takegcp.Attribute("USE")?.Value.isnotempty() == true)
                                {
                                    bool vbUse = takegcp.Attribute("USE").Value.tobool();
                                    _dtRow["USE"] = vbUse;

                                    if (!vbUse) _dtRow["Reason"] = takegcp.Attribute("STATUS").Value.ifempty("");
                                }

                                // Six photo slots and six sketch slots, PHOTO_0 to PHOTO_5 and
                                // SKETCH_0 to SKETCH_5, are copied when present. This range
                                // matches the six path slots read in the Path block below.
                                for (int i = 0; i <= 5; i++)
                                {
                                    var strPName = string.Format("PHOTO_{0}", i);
                                    var vsP = takegcp.Attribute(strPName)?.Value;
                                    strVarX2 = vsP;
                                    if (vsP.isnotempty()) _dtRow[strPName] = strVarX2;

                                    var strSName = string.Format("SKETCH_{0}", i);
                                    var vsS = takegcp.Attribute(strSName)?.Value;
                                    strVarX2 = vsS;
                                    if (vsS.isnotempty()) _dtRow[strSName] = strVarX2;
                                }

                                var strPhotoDefaultReport = "defaultReportPhoto";
                                var vsPhotoDefaultReport = takegcp.Attribute(strPhotoDefaultReport)?.Value;
                                strVarX2 = vsPhotoDefaultReport;
                                // defaultReportPhoto is stored as an integer only when hasnumbers
                                // accepts the text; otherwise the column is explicitly set to
                                // DBNull.
                                if (vsPhotoDefaultReport.hasnumbers()) _dtRow[strPhotoDefaultReport] = strVarX2.toint(0);
                                else _dtRow[strPhotoDefaultReport] = DBNull.Value;

                                // A missing ID becomes an empty string, so every row gets an ID
                                // value.
                                _dtRow["ID"] = takegcp.Attribute("ID")?.Value ?? "";

                                _globalDataTable.Rows.Add(_dtRow);
                            }

                            // Load the Photo and Sketch Paths
                            if (xdFile.Element("AccuracyAnalystProjectFile").Element("Path") != null)
                            {
                                // checkFiles becomes true when any slot used by at least one row
                                // has an empty or non-existent folder. In that case
                                // frmPhotoSketchPathSelection opens on the loaded table after both
                                // loops finish.
                                bool checkFiles = false;
                                for (int j = 0; j < 6; j++)
                                {
                                    for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                                    {
                                        // Photo_Path and Sketch_Path are matched to slots by
                                        // position: the j-th such element in the document belongs
                                        // to PHOTO_j or SKETCH_j. ElementAt(j) throws when fewer
                                        // than j+1 elements exist, which ends in the outer catch.
                                        // With no GCP rows, the inner loop never runs and nothing
                                        // is read.
                                        XElement photoPath = (from xe5 in xdFile.Descendants("Photo_Path") select xe5).ElementAt(j);
                                        if (_globalDataTable.Rows[i]["PHOTO_" + j.ToString()] != DBNull.Value)
                                        {
                                            if (photoPath.Value.ToString() != "" && Directory.Exists(photoPath.Value.ToString()))
                                            {
                                                // The stored path is assigned in both branches, and
                                                // only the flag differs. For example, if row 4 has
                                                // PHOTO_2 and the third Photo_Path names a folder
                                                // that is gone, PhotoPath[2] still gets that text
                                                // and checkFiles becomes true.
                                                staticCompleteDataTableWithPaths.PhotoPath[j] = photoPath.Value.ToString();
                                            }
                                            else
                                            {
                                                checkFiles = true;
                                                staticCompleteDataTableWithPaths.PhotoPath[j] = photoPath.Value.ToString();
                                            }
                                        }
                                        XElement sketchPath = (from xe5 in xdFile.Descendants("Sketch_Path") select xe5).ElementAt(j);
                                        if (_globalDataTable.Rows[i]["SKETCH_" + j.ToString()] != DBNull.Value)
                                        {
                                            if (sketchPath.Value.ToString() != "" && Directory.Exists(sketchPath.Value.ToString()))
                                            {
                                                staticCompleteDataTableWithPaths.SketchPath[j] = sketchPath.Value.ToString();
                                            }
                                            else
                                            {
                                                checkFiles = true;
                                                staticCompleteDataTableWithPaths.SketchPath[j] = sketchPath.Value.ToString();
                                            }
                                        }
                                    }
                                }
                                if (checkFiles)
                                {
                                    frmPhotoSketchPathSelection l_frm = new frmPhotoSketchPathSelection(_globalDataTable);
                                    l_frm.ShowDialog();
                                }
                            }

                            /// LOAD SURVEY POINTS
                            if (xdFile.Element("AccuracyAnalystProjectFile").Element("Survey") != null && xdFile.Element("AccuracyAnalystProjectFile").Element("Survey").Element("SurveyGCP") != null)
                            {
                                // Survey points load only when Survey and SurveyGCP both exist
                                // under the root. SurveyZoomExtent and SurveyPointsPrefix are then
                                // required, and the zoom extent must parse as an integer, while
                                // PlanningFilePath is optional.
                                XElement xeSurvey = (xdFile.Descendants("Survey")).First();

                                //Load Zoom Extents
                                XElement surveyZoomExtent = (from xe5 in xeSurvey.Descendants("SurveyZoomExtent") select xe5).First();
                                staticCompleteDataTableWithPaths.intSurveyZoomExtent = int.Parse(surveyZoomExtent.Value);

                                XElement surveyPointsPrefix = (from xe5 in xeSurvey.Descendants("SurveyPointsPrefix") select xe5).First();
                                staticCompleteDataTableWithPaths.strSurveyPointsPrefix = surveyPointsPrefix.Value.ToString();

                                if (xdFile.Element("AccuracyAnalystProjectFile").Element("Survey").Element("PlanningFilePath") != null)
                                {
                                    XElement planningFilePath = (from xe5 in xeSurvey.Descendants("PlanningFilePath") select xe5).First();
                                    staticAccuracyAnalystProperties._strPlanningFilePath = planningFilePath.Value.ToString();
                                }

                                XElement surveyGCP = (from xe5 in xeSurvey.Descendants("SurveyGCP") select xe5).First();
                                // SurveyDataTable is rebuilt with its six columns only when it has
                                // fewer than five, so a table that already has the layout keeps
                                // its columns and gains rows.
                                if (staticCompleteDataTableWithPaths.SurveyDataTable.Columns.Count < 5)
                                {
                                    var _dt = staticCompleteDataTableWithPaths.SurveyDataTable;
                                    _dt.Columns.Clear();
                                    _dt.Columns.Add("USE", typeof(bool));
                                    _dt.Columns.Add("ID", typeof(string));
                                    _dt.Columns.Add("X1", typeof(double));
                                    _dt.Columns.Add("Y1", typeof(double));
                                    _dt.Columns.Add("Reason", typeof(string));
                                    _dt.Columns.Add("Comment", typeof(string));
                                }
                                // Each survey point must carry X1, Y1, USE, Comment and ID
                                // attributes, because their Value is read without a null test and
                                // a missing one throws into the outer catch. STATUS is also
                                // required when USE is false, and USE must convert to true or
                                // false through Convert.ToBoolean.
                                foreach (XElement takegcp in surveyGCP.Descendants())
                                {
                                    _dtRow = staticCompleteDataTableWithPaths.SurveyDataTable.NewRow();

                                    if (!string.IsNullOrEmpty(takegcp.Attribute("X1").Value)) _dtRow["X1"] = Convert.ToDouble(takegcp.Attribute("X1").Value);
                                    if (!string.IsNullOrEmpty(takegcp.Attribute("Y1").Value)) _dtRow["Y1"] = Convert.ToDouble(takegcp.Attribute("Y1").Value);

                                    if (!string.IsNullOrEmpty(takegcp.Attribute("USE").Value))
                                    {
                                        _dtRow["USE"] = Convert.ToBoolean(takegcp.Attribute("USE").Value);

                                        if (!Convert.ToBoolean(takegcp.Attribute("USE").Value))
                                        {
                                            if (!string.IsNullOrEmpty(takegcp.Attribute("STATUS").Value))
                                            {
                                                _dtRow["Reason"] = Convert.ToString(takegcp.Attribute("STATUS").Value);
                                            }
                                            else
                                            {
                                                // An unused point with an empty STATUS gets an empty
                                                // Reason rather than leaving the column unset.
                                                _dtRow["Reason"] = "";
                                            }
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(takegcp.Attribute("Comment").Value))
                                        _dtRow["Comment"] = Convert.ToString(takegcp.Attribute("Comment").Value);

                                    _dtRow["ID"] = Convert.ToString(takegcp.Attribute("ID").Value);

                                    staticCompleteDataTableWithPaths.SurveyDataTable.Rows.Add(_dtRow);
                                }
                            }
                            // LOAD REVIEW POINTS
                            if (xdFile.Element("AccuracyAnalystProjectFile").Element("Review") != null && xdFile.Element("AccuracyAnalystProjectFile").Element("Review").Element("ReviewGCP") != null)
                            {
               
                                // Review points follow the survey pattern, with a required
                                // ReviewZoomExtent and ReviewPointsPrefix and an optional
                                // ReviewFilePath.
                                XElement xeReview = (xdFile.Descendants("Review")).First();


                                //Load Zoom Extents
                                XElement reviewZoomExtent = (from xe5 in xeReview.Descendants("ReviewZoomExtent") select xe5).First();
                                staticCompleteDataTableWithPaths.intReviewZoomExtent = int.Parse(reviewZoomExtent.Value);

                                XElement reviewPointsPrefix = (from xe5 in xeReview.Descendants("ReviewPointsPrefix") select xe5).First();
                                staticCompleteDataTableWithPaths.strReviewPointsPrefix = reviewPointsPrefix.Value.ToString();

                                if (xdFile.Element("AccuracyAnalystProjectFile").Element("Review").Element("ReviewFilePath") != null)
                                {
                                    XElement reviewFilePath = (from xe5 in xeReview.Descendants("ReviewFilePath") select xe5).First();
                                    staticAccuracyAnalystProperties._strReviewFilePath = reviewFilePath.Value.ToString();
                                }

                                XElement reviewGCP = (from xe5 in xeReview.Descendants("ReviewGCP") select xe5).First();
                                // The review layout has nine columns, and it is rebuilt only when
                                // the table has fewer than six.
                                if (staticCompleteDataTableWithPaths.ReviewDataTable.Columns.Count < 6)
                                {
                                    var _dt = staticCompleteDataTableWithPaths.ReviewDataTable;
                                    _dt.Columns.Clear();
                                    _dt.Columns.Add("USE", typeof(bool));
                                    _dt.Columns.Add("ID", typeof(string));
                                    _dt.Columns.Add("X1", typeof(double));
                                    _dt.Columns.Add("Y1", typeof(double));
                                    _dt.Columns.Add("Reason", typeof(string));

                                    _dt.Columns.Add("FullReason", typeof(string));
                                    _dt.Columns.Add("Comment", typeof(string));
                                    _dt.Columns.Add("Initials", typeof(string));
                                    _dt.Columns.Add("TileID", typeof(string));
                                }
                                // Review points require X1, Y1, USE, Comment and ID, while STATUS,
                                // FullReason, Initials and TileID are tested for null and may be
                                // absent. Unlike survey points, Reason is taken from STATUS
                                // whether USE is true or false.
                                foreach (XElement takegcp in reviewGCP.Descendants())
                                {
                                    _dtRow = staticCompleteDataTableWithPaths.ReviewDataTable.NewRow();

                                    if (!string.IsNullOrEmpty(takegcp.Attribute("X1").Value)) _dtRow["X1"] = Convert.ToDouble(takegcp.Attribute("X1").Value);
                                    if (!string.IsNullOrEmpty(takegcp.Attribute("Y1").Value)) _dtRow["Y1"] = Convert.ToDouble(takegcp.Attribute("Y1").Value);

                                    if (!string.IsNullOrEmpty(takegcp.Attribute("USE").Value))
                                    {
                                        _dtRow["USE"] = Convert.ToBoolean(takegcp.Attribute("USE").Value);

                                        if (takegcp.Attribute("STATUS") != null)
                                        {
                                            if (!string.IsNullOrEmpty(takegcp.Attribute("STATUS").Value))
                                            {
                                                _dtRow["Reason"] = Convert.ToString(takegcp.Attribute("STATUS").Value);
                                            }
                                            else
                                            {
                                                _dtRow["Reason"] = "";
                                            }
                                        }
                                    }

                                    if (takegcp.Attribute("FullReason") != null)
                                    {
                                        _dtRow["FullReason"] = Convert.ToString(takegcp.Attribute("FullReason").Value);
                                    }



                                    if (!string.IsNullOrEmpty(takegcp.Attribute("Comment").Value))
                                        _dtRow["Comment"] = Convert.ToString(takegcp.Attribute("Comment").Value);

                                    _dtRow["ID"] = Convert.ToString(takegcp.Attribute("ID").Value);

                                    if (takegcp.Attribute("Initials") != null)
                                    {
                                        _dtRow["Initials"] = Convert.ToString(takegcp.Attribute("Initials").Value);
                                    }

                                    if (takegcp.Attribute("TileID") != null)
                                    {
                                        _dtRow["TileID"] = Convert.ToString(takegcp.Attribute("TileID").Value);
                                    }

                                    staticCompleteDataTableWithPaths.ReviewDataTable.Rows.Add(_dtRow);
                                }
                            }


                            // The grid and charts are refreshed only on the first load;
                            // _blnGRPLoaded is then set, so a later load shows the Points already
                            // loaded message instead. plotCharts receives the row index of the
                            // grid's current cell.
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
                            //open multi aap
                            LoadThresholdAndUnits();
                            // These calls run only after all tables are filled, and
                            // _blnProjectLoaded becomes true here, which is the value the method
                            // returns.
                            rowUnselectable();
                            _blnProjectLoaded = true;
                            updateAxmap();
                        }
                        else
                        {
                            clearCupboard();
                        }
                    }

                    else
                    {
                        MessageBox.Show("The AAP is corrupted. The location of the shapefile and the images have been changed. Undo the changes and Try again.");
                        // Setting the flag to false makes the method return false for a file that
                        // fails the type and field check.
                        _blnProjectLoaded = false;
                        clearCupboard();
                    }
                }

                return _blnProjectLoaded;
            }
            catch (Exception ex)
            {
                // Any exception, including a missing required element or attribute and any parse
                // failure, is shown with its full text; then the form is cleared and false is
                // returned.
                MessageBox.Show("Project File (AAP) is not in correct format: " + ex);
                clearCupboard();
                return _vReturn;
            }
        }

        /// <summary>
        /// Copies units and threshold from UserInformation into the combo boxes. The custom
        /// threshold text box is filled only when the selected item reads OTHER in any letter case,
        /// and it is disabled for any other name such as CE90. CBThreshold must end up with a
        /// selected item, since ToString is called on it.
        /// </summary>
        private void LoadThresholdAndUnits()
        {
            CBUnits.SelectedItem = UserInformation.Units;
            CBThreshold.SelectedItem = UserInformation.Threshold;
            if(CBThreshold.SelectedItem.ToString().ToUpper() == "OTHER")
            {
                txtBoxThreshold.Text = UserInformation.ThresholdValue.ToString();
            }
            else txtBoxThreshold.Enabled = false;
        }
        /// <summary>
        /// open single Aap file and load all the elements into corresponding files
        /// First load project information and check for the availability of the image and shapefile
        /// If not available display a frmShapefile window to browse for files
        /// </summary>
        /// <param name="strProjFileName"></param>
        /// <returns></returns>
        public bool OpenSingleProject(string strProjFileName)
        {
            // Single-image files are read much more narrowly. TYPE and TYPEID must exist and
            // TYPEID must convert, but neither is compared to anything. Only imageFileName and the
            // GCP points are loaded, and no file or folder is checked on disk.
            string strImgFolderName;
            bool _vReturn = false;
            DataRow _dtRow = null;
            try
            {
                if (strProjFileName != null)
                {
                    XDocument xdFile = XDocument.Load(strProjFileName);

                    // check the project type and ID
                    XElement _xeElem = xdFile.Element("AccuracyAnalystProjectFile");

                    String _Type = _xeElem.Attribute("TYPE").Value.ToString();
                    int _TypeID = Convert.ToInt32(_xeElem.Attribute("TYPEID").Value);

                    // Read image file name
                    XElement l_xeImageFileName = (from xe5 in xdFile.Descendants("imageFileName") select xe5).First();
                    // imageFileName is required, because First() throws when the element is
                    // absent.
                    strImgFolderName = l_xeImageFileName.Value.ToString();
 
                    // loading GCP coordinates in a global data table
                    XElement l_xeGRP = (from xe5 in xdFile.Descendants("GCP") select xe5).First();
                    //attributes X1,Y1,X2,Y2 are of type string 
                    String strVarX1, strVarX2;
                    // Each GCP point becomes a row under the same rules as in the multiple-image
                    // loader, but without the photo, sketch and defaultReportPhoto columns.
                    foreach (XElement takegrp in l_xeGRP.Descendants())
                    {
                        _dtRow = _globalDataTable.NewRow();
                        
                        var vSX1 = takegrp.Attribute("X1")?.Value;
                        strVarX1 = vSX1;
                        if (vSX1.isnotempty()) _dtRow["X1"] = strVarX1.todouble(0);

                        var vSY1 = takegrp.Attribute("Y1")?.Value;
                        strVarX2 = vSY1;
                        if (vSY1.isnotempty()) _dtRow["Y1"] = strVarX2.todouble(0);

                        var vSX2 = takegrp.Attribute("X2")?.Value;
                        strVarX1 = vSX2;
                        if (vSX2.isnotempty())
                        {
                            _dtRow["X2"] = strVarX1.todouble(0);
                            // As in the multiple-image loader, X1 must exist whenever X2 does,
                            // since it is read here without a null check; the same holds for Y1
                            // with Y2.
                            _dtRow["deltaX"] = strVarX1.todouble(0) - takegrp.Attribute("X1").Value.todouble(0);
                        }

                        var vSY2 = takegrp.Attribute("Y2")?.Value;
                        strVarX2 = vSY2;
                        if (vSY2.isnotempty())
                        {
                            _dtRow["Y2"] = strVarX2.todouble(0);
                            _dtRow["deltaY"] = strVarX2.todouble(0) - takegrp.Attribute("Y1").Value.todouble(0);
                        }

                        var vSZ1 = takegrp.Attribute("Z1")?.Value;
                        strVarX1 = vSZ1;
                        if (vSZ1.isnotempty()) _dtRow["Z1"] = strVarX1.todouble(0);

                        var strDESC = takegrp.Attribute("DESC")?.Value;
                        strVarX2 = strDESC;
                        if (strDESC.isnotempty()) _dtRow["DESC"] = strVarX2;

                        if (takegrp.Attribute("USE")?.Value.isnotempty() == true)
                        {
                            bool vbUse = takegrp.Attribute("USE").Value.tobool();
                            _dtRow["USE"] = vbUse;

                            // STATUS must exist on any point whose USE converts to false.
                            if(!vbUse) _dtRow["Reason"] = takegrp.Attribute("STATUS").Value.ifempty("");
                        }

                        _dtRow["ID"] = takegrp.Attribute("ID")?.Value ?? "";
                        
                        _globalDataTable.Rows.Add(_dtRow);
                    }

                    // Unlike the multiple-image loader, this method never sets _blnGRPLoaded, so
                    // the check depends only on what other code has set.
                    if (!_blnGRPLoaded)
                    {
                        updateDataGridView();
                        plotCharts(dataGridView1.CurrentCellAddress.Y);
                    }
                    else
                    {
                        MessageBox.Show("Points already loaded");
                    }

                    LoadThresholdAndUnits();
                    // Success sets both the form flag and the return value. The catch leaves the
                    // flag unchanged, shows the error and returns false without clearing the form.
                    _blnProjectLoaded = true;
                    _vReturn = true;
                }
                return _vReturn;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Project File (AAP) is not in correct format: " + ex);
                return _vReturn;
            }
        }
        /// <summary>
        /// Only sets _blnImgNeighbourLayer; nothing else happens on this click.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            _blnImgNeighbourLayer = true;
        }
        #endregion
    }
}
