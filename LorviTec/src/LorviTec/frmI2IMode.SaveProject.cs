using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using MapWinGIS;
using nsAccuracyAnalyst;

namespace LorviTec
{
    public partial class frmI2IMode : Form, ICallback
    {
        #region "Open a Project File"

        public bool saveProject()
        {
            string strAAPFilePath;
            strAAPFilePath = _strAAPFilePath;
            int scalingFactor;
            if (!string.IsNullOrEmpty(ScalingFactor.Text) && int.TryParse(ScalingFactor.Text, out scalingFactor))
            {
                if (scalingFactor <= 0)
                {
                    ScalingFactor.Text = "200";
                }
            }
            else
            {
                ScalingFactor.Text = "200";
            }

            if (strAAPFilePath != null
                && _strSHPFileName != null
                && _strFieldID != null
                && _strImgType != null
                && _strImageFolder != null
                && _strProjInfo != null
                && CBUnits.SelectedItem != null)
            {
                // create an xml document
                XDocument myCreatedDoc = null;
                // create the xml doc with all the project info
                myCreatedDoc = new XDocument(
                    // create an xml element named AccuracyAnalystProjectFile
                    new XElement("AccuracyAnalystProjectFile",
                        new XAttribute("TYPE", "MULTIPLE_I2I"),
                        new XAttribute("TYPEID", 3),

                        // setup tag for the AAPFilePath path
                        new XElement("AAPFilePath", strAAPFilePath),

                        // setup tag for the Project project information
                        new XElement("Project",
                            // put The Users Name in the project info part
                            new XElement("UserName", UserInformation.UserName),
                            // put Project Name in the project info part
                            new XElement("ProjectName", UserInformation.ProjectName),
                            // put Compnay Name in the project info part
                            new XElement("CompanyName", UserInformation.CompanyName),
                            // put sensor info in the project info part
                            new XElement("SensorInfo", UserInformation.SensorInfo),
                            new XElement("SensorResolution", UserInformation.GSDresolution),
                            // put vendor name in the project info part
                            new XElement("VendorName", UserInformation.VendorName),
                            // put data location in the project info part
                            new XElement("DataLocation", UserInformation.DataLocation),
                            // put data start time in the project info part
                            new XElement("DataAquisitionDateStart",
                                UserInformation.DataAquisitionStart),
                            // put data end time in the project info part
                            new XElement("DataAquisitionDateFinish",
                                UserInformation.DataAquisitionFinish),
                            new XElement("strThreshold", UserInformation.Threshold),
                            new XElement("Threshold", UserInformation.ThresholdValue),
                            new XElement("Units", UserInformation.Units),
                            new XElement("ZoomExtent", UserInformation.SaveZoomExtent),
                            new XElement("ScalingFactor", ScalingFactor.Text)
                       ),

                        new XElement("IndexShapeFile",
                            new XElement("IndexShapeFileName", _strSHPFileName),
                            new XElement("IndexShapeFieldName", _strFieldID),
                            new XElement("ImageType", _strImgType.Substring(1, _strImgType.Length - 1))
                        ),
                       // setup the tag for the Image Path
                       new XElement("ImagePath", _strImageFolder),
                        // setup the tag for the iChips Path
                       new XElement("iChipsPath", staticCompleteDataTableWithPaths._strIChipsPath),

                        // setup the tag for the Projection info
                       new XElement("ProjectionInfo", _strProjInfo),

                        // setup the tag for the GCP
                       new XElement("GCP",
                            // Select all the rows in the _globalDataTable
                           from rows in _globalDataTable.AsEnumerable()
                           select new XElement("Point",
                               // Add X1
                               new XAttribute("X1", rows["X1"]),
                               // Add Y1
                               new XAttribute("Y1", rows["Y1"]),
                               // Add X2
                               new XAttribute("X2", rows["X2"]),
                               //  Add Y2
                               new XAttribute("Y2", rows["Y2"]),
                               // If this row is being used
                               new XAttribute("USE", rows["USE"]),
                               // add the string type Unique ID
                               new XAttribute("ID", rows["ID"]),
                               // add thw status if file was processed correctly or not
                               new XAttribute("STATUS", rows["Reason"]),
                               new XAttribute("PHOTO_0", rows["PHOTO_0"]),
                               new XAttribute("PHOTO_1", rows["PHOTO_1"]),
                               new XAttribute("PHOTO_2", rows["PHOTO_2"]),
                               new XAttribute("PHOTO_3", rows["PHOTO_3"]),
                               new XAttribute("PHOTO_4", rows["PHOTO_4"]),
                               new XAttribute("PHOTO_5", rows["PHOTO_5"]),
                               new XAttribute("SKETCH_0", rows["SKETCH_0"]),
                               new XAttribute("SKETCH_1", rows["SKETCH_1"]),
                               new XAttribute("SKETCH_2", rows["SKETCH_2"]),
                               new XAttribute("SKETCH_3", rows["SKETCH_3"]),
                               new XAttribute("SKETCH_4", rows["SKETCH_4"]),
                               new XAttribute("SKETCH_5", rows["SKETCH_5"]),
                               new XAttribute("defaultReportPhoto", rows["defaultReportPhoto"]),
                               new XAttribute("iChips", rows["iChips"])
                           )
                       ),
                       new XElement("Path",
                           new XElement("PHOTOS",
                                new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[0]),
                                new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[1]),
                                new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[2]),
                                new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[3]),
                                new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[4]),
                                new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[5])
                                ),
                            new XElement("SKETCH",
                                new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[0]),
                                new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[1]),
                                new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[2]),
                                new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[3]),
                                new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[4]),
                                new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[5])
                                )
                       ),
                       // setup the tag for the survey information
                       new XElement("Survey",
                            new XElement("SurveyZoomExtent", staticCompleteDataTableWithPaths.intSurveyZoomExtent),
                            new XElement("SurveyPointsPrefix", staticCompleteDataTableWithPaths.strSurveyPointsPrefix),
                            new XElement("PlanningFilePath", staticAccuracyAnalystProperties._strPlanningFilePath),
                            new XElement("SurveyGCP",
                                // Select all the rows in the survey data table
                               from rows in staticCompleteDataTableWithPaths.SurveyDataTable.AsEnumerable()
                               select new XElement("Point",
                                   // Add X1
                                   new XAttribute("X1", rows["X1"]),
                                   // Add Y1
                                   new XAttribute("Y1", rows["Y1"]),
                                   // add the status of if to use this data
                                   new XAttribute("USE", rows["USE"]),
                                   // add the string type Unique ID
                                   new XAttribute("ID", rows["ID"]),
                                   // add the status
                                   new XAttribute("STATUS", rows["Reason"])
                               )
                           )
                        ),
                       // setup the tag for the review section
                       new XElement("Review",
                       new XElement("ReviewZoomExtent", staticCompleteDataTableWithPaths.intReviewZoomExtent),
                           new XElement("ReviewPointsPrefix", staticCompleteDataTableWithPaths.strReviewPointsPrefix),
                            new XElement("ReviewFilePath", staticAccuracyAnalystProperties._strReviewFilePath),
                            new XElement("ReviewGCP",
                                // Select all the rows in the review data table
                               from rows in staticCompleteDataTableWithPaths.ReviewDataTable.AsEnumerable()
                               select new XElement("Point",
                                   // Add X1
                                   new XAttribute("X1", rows["X1"]),
                                   // Add Y1
                                   new XAttribute("Y1", rows["Y1"]),
                                   // add the status of if to use this data
                                   new XAttribute("USE", rows["USE"]),
                                   // add the string type Unique ID
                                   new XAttribute("ID", rows["ID"]),
                                   // add the status
                                   new XAttribute("STATUS", rows["Reason"]),
                                   new XAttribute("FullReason", rows["FullReason"]),
                                   new XAttribute("Comment", rows["Comment"]),
                                   new XAttribute("Initials", rows["Initials"]),
                                   new XAttribute("TileID", rows["TileID"])
                               )
                           ))));
                // save the file to the path
                myCreatedDoc.Save(strAAPFilePath);
                return true;
            }
            else
            {
                if (strAAPFilePath == null)
                {
                }
                else
                {
                    MessageBox.Show("You have tried to save a empty project. \r\n" +
                       "                        Please load a project or create a project, then select save project");
                }
                return false;
            }
        }
        #endregion

        #region "Save File Path"

        private bool saveProjectAs()
        {
            // Save the AAPFilePath path from the global variable
            string strAAPFilePath = "";
            // if the _strAAPFilePath path is not null
            // set the AAPFilePath path to the coresponding global AAPFilePath path
            if (_strAAPFilePath != null && _strAAPFilePath != "")
            {
                strAAPFilePath = _strAAPFilePath;
            }
            // if it is null 
            else
            {
                strAAPFilePath = null;
            }
            // Call the file handler class to save the project
            clsFileHandler fileHandler = new clsFileHandler();
            // Record the AAPFilePath path user selects
            string strSaveProjectPath = fileHandler.saveProjectFileDialog(strAAPFilePath);
            int scalingFactor;
            if (!string.IsNullOrEmpty(ScalingFactor.Text) && int.TryParse(ScalingFactor.Text, out scalingFactor))
            {
                if (scalingFactor <= 0)
                {
                    ScalingFactor.Text = "200";
                }
            }
            else
            {
                ScalingFactor.Text = "200";
            }
            if (strSaveProjectPath != null
                && _strSHPFileName != null
                && _strFieldID != null
                && _strImgType != null
                && _strImageFolder != null
                && _strProjInfo != null
                && CBUnits.SelectedItem != null)
            {
                // create an xml document
                XDocument myCreatedDoc = null;
                // create the xml doc with all the project info
                myCreatedDoc = new XDocument(
                    // create an xml element named AccuracyAnalystProjectFile
                    new XElement("AccuracyAnalystProjectFile",
                        new XAttribute("TYPE", "MULTIPLE_I2I"),
                        new XAttribute("TYPEID", 3),

                        // setup tag for the AAPFilePath path
                        new XElement("AAPFilePath", strSaveProjectPath),

                        // setup tag for the Project project information
                        new XElement("Project",
                            // put The Users Name in the project info part
                            new XElement("UserName", UserInformation.UserName),
                            // put Project Name in the project info part
                            new XElement("ProjectName", UserInformation.ProjectName),
                            // put Compnay Name in the project info part
                            new XElement("CompanyName", UserInformation.CompanyName),
                            // put sensor info in the project info part
                            new XElement("SensorInfo", UserInformation.SensorInfo),
                            new XElement("SensorResolution", UserInformation.GSDresolution),
                            // put vendor name in the project info part
                            new XElement("VendorName", UserInformation.VendorName),
                            // put data location in the project info part
                            new XElement("DataLocation", UserInformation.DataLocation),
                            // put data start time in the project info part
                            new XElement("DataAquisitionDateStart",
                                UserInformation.DataAquisitionStart),
                            // put data end time in the project info part
                            new XElement("DataAquisitionDateFinish",
                                UserInformation.DataAquisitionFinish),
                            new XElement("strThreshold", UserInformation.Threshold),
                            new XElement("Threshold", UserInformation.ThresholdValue),
                            new XElement("Units", UserInformation.Units),
                            new XElement("ZoomExtent", UserInformation.SaveZoomExtent),
                            new XElement("ScalingFactor", ScalingFactor.Text)
                       ),

                        new XElement("IndexShapeFile",
                            new XElement("IndexShapeFileName", _strSHPFileName),
                            new XElement("IndexShapeFieldName", _strFieldID),
                            new XElement("ImageType", _strImgType.Substring(1, _strImgType.Length - 1))
                        ),
                       // setup the tag for the Image Path
                       new XElement("ImagePath", _strImageFolder),
                       // setup the tag for the iChips Path
                       new XElement("iChipsPath", staticCompleteDataTableWithPaths._strIChipsPath),

                        // setup the tag for the Projection info
                       new XElement("ProjectionInfo", _strProjInfo),

                        // setup the tag for the GCP
                       new XElement("GCP",
                            // Select all the rows in the _globalDataTable
                           from rows in _globalDataTable.AsEnumerable()
                           select new XElement("Point",
                               // Add X1
                               new XAttribute("X1", rows["X1"]),
                               // Add Y1
                               new XAttribute("Y1", rows["Y1"]),
                               // Add X2
                               new XAttribute("X2", rows["X2"]),
                               //  Add Y2
                               new XAttribute("Y2", rows["Y2"]),
                               // If this row is being used
                               new XAttribute("USE", rows["USE"]),
                               // add the string type Unique ID
                               new XAttribute("ID", rows["ID"]),
                               // add thw status if file was processed correctly or not
                               new XAttribute("STATUS", rows["Reason"]),
                               new XAttribute("PHOTO_0", rows["PHOTO_0"]),
                               new XAttribute("PHOTO_1", rows["PHOTO_1"]),
                               new XAttribute("PHOTO_2", rows["PHOTO_2"]),
                               new XAttribute("PHOTO_3", rows["PHOTO_3"]),
                               new XAttribute("PHOTO_4", rows["PHOTO_4"]),
                               new XAttribute("PHOTO_5", rows["PHOTO_5"]),
                               new XAttribute("SKETCH_0", rows["SKETCH_0"]),
                               new XAttribute("SKETCH_1", rows["SKETCH_1"]),
                               new XAttribute("SKETCH_2", rows["SKETCH_2"]),
                               new XAttribute("SKETCH_3", rows["SKETCH_3"]),
                               new XAttribute("SKETCH_4", rows["SKETCH_4"]),
                               new XAttribute("SKETCH_5", rows["SKETCH_5"]),
                               new XAttribute("defaultReportPhoto", rows["defaultReportPhoto"]),
                               new XAttribute("iChips", rows["iChips"])
                           )
                       ),
                        new XElement("Path",
                           new XElement("PHOTOS",
                                new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[0]),
                                new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[1]),
                                new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[2]),
                                new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[3]),
                                new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[4]),
                                new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[5])
                                ),
                            new XElement("SKETCH",
                                new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[0]),
                                new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[1]),
                                new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[2]),
                                new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[3]),
                                new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[4]),
                                new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[5])
                                )
                       ),
                       // setup the tag for the survey information
                       new XElement("Survey",
                            new XElement("SurveyZoomExtent", staticCompleteDataTableWithPaths.intSurveyZoomExtent),
                            new XElement("SurveyPointsPrefix", staticCompleteDataTableWithPaths.strSurveyPointsPrefix),
                            new XElement("PlanningFilePath", staticAccuracyAnalystProperties._strPlanningFilePath),
                            new XElement("SurveyGCP",
                                // Select all the rows in the survey data table
                               from rows in staticCompleteDataTableWithPaths.SurveyDataTable.AsEnumerable()
                               select new XElement("Point",
                                   // Add X1
                                   new XAttribute("X1", rows["X1"]),
                                   // Add Y1
                                   new XAttribute("Y1", rows["Y1"]),
                                   // add the status of if to use this data
                                   new XAttribute("USE", rows["USE"]),
                                   // add the string type Unique ID
                                   new XAttribute("ID", rows["ID"]),
                                   // add the status
                                   new XAttribute("STATUS", rows["Reason"])
                               )
                           )
                        ),
                       // setup the tag for the review section
                       new XElement("Review",
                       new XElement("ReviewZoomExtent", staticCompleteDataTableWithPaths.intReviewZoomExtent),
                           new XElement("ReviewPointsPrefix", staticCompleteDataTableWithPaths.strReviewPointsPrefix),
                            new XElement("ReviewFilePath", staticAccuracyAnalystProperties._strReviewFilePath),
                            new XElement("ReviewGCP",
                                // Select all the rows in the review data table
                               from rows in staticCompleteDataTableWithPaths.ReviewDataTable.AsEnumerable()
                               select new XElement("Point",
                                   // Add X1
                                   new XAttribute("X1", rows["X1"]),
                                   // Add Y1
                                   new XAttribute("Y1", rows["Y1"]),
                                   // add the status of if to use this data
                                   new XAttribute("USE", rows["USE"]),
                                   // add the string type Unique ID
                                   new XAttribute("ID", rows["ID"]),
                                   // add the status
                                   new XAttribute("STATUS", rows["Reason"]),
                                   new XAttribute("FullReason", rows["FullReason"]),
                                   new XAttribute("Comment", rows["Comment"]),
                                   new XAttribute("Initials", rows["Initials"]),
                                   new XAttribute("TileID", rows["TileID"])
                               )
                           ))));
                // set the AAPFilePath path to the Project current AAPFilePath path
                if (myCreatedDoc.Element("AccuracyAnalystProjectFile").Element("AAPFilePath") != null)
                {
                    _strAAPFilePath = myCreatedDoc.Element("AccuracyAnalystProjectFile").Element("AAPFilePath").Value.ToString();
                }
                // if the projectDoc Path is not null
                if (_strAAPFilePath != "")
                {
                    //  enable the save project button 
                    saveToolStripMenuItem.Enabled = true;

                }
                // otherwise
                else
                {
                    // disable the save project button
                    saveToolStripMenuItem.Enabled = false;
                }
                // save the file to the path
                myCreatedDoc.Save(strSaveProjectPath);
                return true;
            }
            else
            {
                if (strSaveProjectPath == null)
                {
                }
                else
                {
                    MessageBox.Show("You have tried to save a empty project. \r\n" +
                       "                        Please load a project or create a project, then select save project");
                }
                return false;
            }
        }
        private void createNewProject()
        {
            // Call the file handler class to save the project
            clsFileHandler fileHandler = new clsFileHandler();
            // Record the AAPFilePath path user selects
            string strSaveProjectPath = fileHandler.createProjectFileDialog();
            if (strSaveProjectPath != null)
            {
                // create an xml document
                XDocument newSavedDoc = null;
                // create the xml doc with all the project info
                newSavedDoc = new XDocument(
                    // create an xml element named AccuracyAnalystProjectFile
                    new XElement("AccuracyAnalystProjectFile",
                        new XAttribute("TYPE", "MULTIPLE_I2I"),
                        new XAttribute("TYPEID", 3),
                        // setup the tags for the index shapefile and the Image Path
                        new XElement("IndexShapeFile",
                            new XElement("IndexShapeFileName", _strSHPFileName),
                            new XElement("IndexShapeFieldName", _strFieldID)),
                       new XElement("ImagePath", _strImageFolder),
                        // setup the tag for the Projection info
                       new XElement("ProjectionInfo", _strProjInfo),

                        // setup the tag for the GCP
                       new XElement("GCP",
                            // Select all the rows in the _globalDataTable
                           from rows in _globalDataTable.AsEnumerable()
                           select new XElement("Point",
                               // Add X1
                               new XAttribute("X1", rows["X1"]),
                               // Add Y1
                               new XAttribute("Y1", rows["Y1"]),
                               // Add X2
                               new XAttribute("X2", rows["X2"]),
                               //  Add Y2
                               new XAttribute("Y2", rows["Y2"]),
                               // If this row is being used
                               new XAttribute("USE", rows["USE"]),
                               // add the string type Unique ID
                               new XAttribute("ID", rows["ID"])

                           )
                       )));
                // save the file to the path
                newSavedDoc.Save(strSaveProjectPath);

            }
        }
        #endregion
    }
}
