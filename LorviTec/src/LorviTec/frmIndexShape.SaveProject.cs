/*
 * Serializes the form's current project into an XML project file on disk. saveProject writes to
 * the path already held in _strAAPFilePath. saveProjectAs asks for a file name, writes the same
 * document there and makes that name the current project path. createNewProject writes a reduced
 * skeleton to a file name chosen in a create dialog. All three read shared state: the form's
 * shapefile, image and projection fields, the grid's DataTable, UserInformation, and the static
 * path and survey/review tables on staticCompleteDataTableWithPaths, so those must be filled
 * before a full save succeeds.
 */
using System.Linq;

using System.Xml.Linq;
using MapWinGIS;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace LorviTec
{
    public partial class frmIndexShape
    {
        //===========================================================================
        // <summary>
        // SaveProject to .aap File if a Project was created
        // </summary>
        // <returns>Return true if sucessfully saved a Project file</returns>
        //============================================================================
        #region Save project
        public bool saveProject()
        {
            // Takes a local copy of the current project path; it is both the target of Save and
            // the value written into the AAPFilePath element, so both always agree in this method.
            string strAAPFilePath = _strAAPFilePath;
            int tb1;

            // The scaling factor is kept only when it parses as a positive int. Empty text, "abc",
            // "0", "-5" or a value too large for int all make TryParse fail or the test fail, and
            // the field is reset; "150" passes and is left untouched.
            if ((!string.IsNullOrEmpty(ScalingFactor.Text)) && int.TryParse(ScalingFactor.Text, out tb1) && tb1 > 0)
            {

            }
            else
            {
                // Resetting the textbox itself, not a local, means the default of 200 is both
                // shown to the user and written into the ScalingFactor element below.
                ScalingFactor.Text = "200";
            }

            // Create the XML Document for saveProject()
            // Make sure all the values that were harvested from shapefile are not null
            if ((strAAPFilePath != null) && (this._strSHPFileName != null) && (this._strFieldID != null) && (this._strImgType != null) &&
                (this._strImageFolders[0] != null) && (this._strProjInfo != null) && (this.CBUnits.SelectedItem != null))
            {
                // Saving the User Inputs
                XDocument xmlStrSaveProject = null;
                // The whole tree is built in one expression. XElement constructors enumerate the
                // embedded LINQ queries immediately, so every DataTable row is read at this point.
                // Each row must have every named column, or the indexer throws. Null content such
                // as a missing boundary shapefile name yields an empty element rather than an
                // error. ImageType drops the first character of _strImgType, so ".tif" is stored
                // as "tif", and the string must have at least one character. The grid column
                // "Reason" is written under the attribute name STATUS. The PhotoPath and
                // SketchPath arrays are indexed 0 to 5, so each needs at least six entries.
                xmlStrSaveProject = new XDocument(
                    new XElement("AccuracyAnalystProjectFile",
                        new XAttribute("TYPE", "MULTIPLE"),
                        new XAttribute("TYPEID", 1),
                        new XElement("AAPFilePath", strAAPFilePath),
                        new XElement("Project",
                            new XElement("UserName", UserInformation.UserName),
                            new XElement("ProjectName", UserInformation.ProjectName),
                            new XElement("CompanyName", UserInformation.CompanyName),
                            new XElement("SensorInfo", UserInformation.SensorInfo),
                            new XElement("SensorResolution", UserInformation.GSDresolution),
                            new XElement("VendorName", UserInformation.VendorName),
                            new XElement("DataLocation", UserInformation.DataLocation),
                            new XElement("DataAquisitionDateStart", UserInformation.DataAquisitionStart),
                            new XElement("DataAquisitionDateFinish", UserInformation.DataAquisitionFinish),
                            new XElement("strThreshold", UserInformation.Threshold),
                            new XElement("Threshold", UserInformation.ThresholdValue),
                            new XElement("Units", UserInformation.Units),
                            new XElement("ZoomExtent", UserInformation.SaveZoomExtent),
                            new XElement("ScalingFactor", ScalingFactor.Text)),
                        new XElement("IndexShapeFile",
                            new XElement("IndexShapeFileName", this._strSHPFileName),
                            new XElement("IndexShapeFieldName", this._strFieldID),
                            new XElement("BoundaryShapeFileName", this._strBoundarySHPFileName),
                            new XElement("ImageType", this._strImgType.Substring(1, this._strImgType.Length - 1))),
                        new XElement("ImagePaths",
                        from strImageFolder in this._strImageFolders
                        select new XElement("ImagePath", strImageFolder)),
                        new XElement("ProjectionInfo", this._strProjInfo),
                        // We write every DataRow in DataTable
                        new XElement("GCP",
                        from rows in this._globalDataTable.AsEnumerable()
                        select new XElement("Point",
                                new XAttribute("X1", rows["X1"]),
                                new XAttribute("Y1", rows["Y1"]),
                                new XAttribute("X2", rows["X2"]),
                                new XAttribute("Y2", rows["Y2"]),
                                new XAttribute("Z1", rows["Z1"]),
                                new XAttribute("DESC", rows["DESC"]),
                                new XAttribute("USE", rows["USE"]),
                                new XAttribute("ID", rows["ID"]),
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
                                new XAttribute("defaultReportPhoto", rows["defaultReportPhoto"])
                                )),
                        // We save the formatted Path, NonFormatted Path, and the Datatable
                        new XElement("Path",
                                new XElement("PHOTOS",
                                    new XElement("Photo_Path", LorviTec.staticCompleteDataTableWithPaths.PhotoPath[0]),
                                    new XElement("Photo_Path", LorviTec.staticCompleteDataTableWithPaths.PhotoPath[1]),
                                    new XElement("Photo_Path", LorviTec.staticCompleteDataTableWithPaths.PhotoPath[2]),
                                    new XElement("Photo_Path", LorviTec.staticCompleteDataTableWithPaths.PhotoPath[3]),
                                    new XElement("Photo_Path", LorviTec.staticCompleteDataTableWithPaths.PhotoPath[4]),
                                    new XElement("Photo_Path", LorviTec.staticCompleteDataTableWithPaths.PhotoPath[5])),
                                 new XElement("SKETCH",
                                    new XElement("Sketch_Path", LorviTec.staticCompleteDataTableWithPaths.SketchPath[0]),
                                    new XElement("Sketch_Path", LorviTec.staticCompleteDataTableWithPaths.SketchPath[1]),
                                    new XElement("Sketch_Path", LorviTec.staticCompleteDataTableWithPaths.SketchPath[2]),
                                    new XElement("Sketch_Path", LorviTec.staticCompleteDataTableWithPaths.SketchPath[3]),
                                    new XElement("Sketch_Path", LorviTec.staticCompleteDataTableWithPaths.SketchPath[4]),
                                    new XElement("Sketch_Path", LorviTec.staticCompleteDataTableWithPaths.SketchPath[5]))
                                    ),
                        new XElement("Survey",
                            new XElement("SurveyZoomExtent", LorviTec.staticCompleteDataTableWithPaths.intSurveyZoomExtent),
                            new XElement("SurveyPointsPrefix", LorviTec.staticCompleteDataTableWithPaths.strSurveyPointsPrefix),
                            new XElement("PlanningFilePath", nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath),
                            new XElement("SurveyGCP",
                                from rows in LorviTec.staticCompleteDataTableWithPaths.SurveyDataTable.AsEnumerable()
                                select new XElement("Point",
                                        new XAttribute("X1", rows["X1"]),
                                        new XAttribute("Y1", rows["Y1"]),
                                        new XAttribute("USE", rows["USE"]),
                                        new XAttribute("ID", rows["ID"]),
                                        new XAttribute("STATUS", rows["Reason"]),
                                        new XAttribute("Comment", rows["Comment"]
                                        )))),
                        new XElement("Review",
                            new XElement("ReviewZoomExtent", LorviTec.staticCompleteDataTableWithPaths.intReviewZoomExtent),
                            new XElement("ReviewPointsPrefix", LorviTec.staticCompleteDataTableWithPaths.strReviewPointsPrefix),
                            new XElement("ReviewFilePath", nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewFilePath),
                            new XElement("ReviewGCP",
                                from rows in LorviTec.staticCompleteDataTableWithPaths.ReviewDataTable.AsEnumerable()
                                select new XElement("Point",
                                        new XAttribute("X1", rows["X1"]),
                                        new XAttribute("Y1", rows["Y1"]),
                                        new XAttribute("USE", rows["USE"]),
                                        new XAttribute("ID", rows["ID"]),
                                        new XAttribute("STATUS", rows["Reason"]),
                                        new XAttribute("FullReason", rows["FullReason"]),
                                        new XAttribute("Comment", rows["Comment"]),
                                        new XAttribute("Initials", rows["Initials"]),
                                        new XAttribute("TileID", rows["TileID"]
                                        ))))
                        ));
                // XDocument.Save creates the file or overwrites an existing one at that path; any
                // I/O exception propagates to the caller, and true is returned only after a
                // successful write.
                xmlStrSaveProject.Save(strAAPFilePath);
                return true;
            }
            // If they're not all filled in, show it to them and let the user know
            else if (strAAPFilePath != null)
            {
                // Reached when a project path exists but one of the required fields is still null,
                // for example no shapefile loaded yet or no unit selected in CBUnits; nothing is
                // written.
                MessageBox.Show("You have tried to save a empty project. \r\n                        Please load a project or create a project, then select save project");
            }
            // False covers both the incomplete-project case and the case where no project path was
            // ever set, which returns silently without a message.
            return false;
        }
        // Save As Project

        public bool saveProjectAs()
        {
            // The dialog is handed either a real existing path or null, never an empty string, so
            // an unset or blank _strAAPFilePath is normalised to null below.
            string strAAPFilePath = "";
            if ((_strAAPFilePath != null) && (_strAAPFilePath != ""))
            {
                // With a current project, its full path is passed so the dialog can start from it.
                strAAPFilePath = _strAAPFilePath;
            }
            else
            {
                // Null tells the save dialog there is no previous project file to start from.
                strAAPFilePath = null;
            }

            // Need a project name for saveProjectDialog method
            clsFileHandler fileHandler = new clsFileHandler();
            // The chosen name becomes both the save target and the AAPFilePath value in the
            // document. A null result skips the save and, because the else-if below also tests it,
            // shows no message.
            string strProjectFileName = fileHandler.saveProjectFileDialog(strAAPFilePath);


            // Only used as the out target of TryParse; the parsed number itself is not kept.
            int tb1;

            // Same validation as in saveProject: text that is not a positive int, such as "" or
            // "0", is replaced with "200" before it is serialized.
            if ((!string.IsNullOrEmpty(ScalingFactor.Text)) && int.TryParse(ScalingFactor.Text, out tb1) && tb1 > 0)
            {

            }
            else
            {
                // Writing the default back into the textbox keeps the form and the saved
                // ScalingFactor element in step.
                ScalingFactor.Text = "200";
            }

            // Create the XML Document for saveProject()
            // Make sure all the values that were harvested from shapefile are not null
            if ((strProjectFileName != null) && (this._strSHPFileName != null) && (this._strFieldID != null) && (this._strImgType != null) &&
                (this._strImageFolders[0] != null) && (this._strProjInfo != null) && (this.CBUnits.SelectedItem != null))
            {

                // Saving the User Inputs
                XDocument xmlStrSaveProject = null;
                // Same document layout as saveProject, element for element, except that
                // AAPFilePath holds the newly chosen file name. The same column, array-length and
                // ImageType preconditions apply, and null content again produces empty elements.
                // Any change to one layout has to be mirrored in the other.
                xmlStrSaveProject = new XDocument(
                    new XElement("AccuracyAnalystProjectFile",
                        new XAttribute("TYPE", "MULTIPLE"),
                        new XAttribute("TYPEID", 1),
                        new XElement("AAPFilePath", strProjectFileName),
                        new XElement("Project",
                            new XElement("UserName", UserInformation.UserName),
                            new XElement("ProjectName", UserInformation.ProjectName),
                            new XElement("CompanyName", UserInformation.CompanyName),
                            new XElement("SensorInfo", UserInformation.SensorInfo),
                            new XElement("SensorResolution", UserInformation.GSDresolution),
                            new XElement("VendorName", UserInformation.VendorName),
                            new XElement("DataLocation", UserInformation.DataLocation),
                            new XElement("DataAquisitionDateStart", UserInformation.DataAquisitionStart),
                            new XElement("DataAquisitionDateFinish", UserInformation.DataAquisitionFinish),
                            new XElement("strThreshold", UserInformation.Threshold),
                            new XElement("Threshold", UserInformation.ThresholdValue),
                            new XElement("Units", UserInformation.Units),
                            new XElement("ZoomExtent", UserInformation.SaveZoomExtent),
                            new XElement("ScalingFactor", ScalingFactor.Text)),
                        new XElement("IndexShapeFile",
                            new XElement("IndexShapeFileName", this._strSHPFileName),
                            new XElement("IndexShapeFieldName", this._strFieldID),
                            new XElement("BoundaryShapeFileName", this._strBoundarySHPFileName),
                            new XElement("ImageType", this._strImgType.Substring(1, this._strImgType.Length - 1))),
                        new XElement("ImagePaths",
                        from strImageFolder in this._strImageFolders
                        select new XElement("ImagePath", strImageFolder)),
                        new XElement("ProjectionInfo", this._strProjInfo),
                        // We write every DataRow in DataTable
                        new XElement("GCP",
                        from rows in this._globalDataTable.AsEnumerable()
                        select new XElement("Point",
                                new XAttribute("X1", rows["X1"]),
                                new XAttribute("Y1", rows["Y1"]),
                                new XAttribute("X2", rows["X2"]),
                                new XAttribute("Y2", rows["Y2"]),
                                new XAttribute("Z1", rows["Z1"]),
                                new XAttribute("DESC", rows["DESC"]),
                                new XAttribute("USE", rows["USE"]),
                                new XAttribute("ID", rows["ID"]),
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
                                new XAttribute("defaultReportPhoto", rows["defaultReportPhoto"])
                                )),
                        // We save the formatted Path, NonFormatted Path, and the Datatable
                        new XElement("Path",
                                new XElement("PHOTOS",
                                    new XElement("Photo_Path", LorviTec.staticCompleteDataTableWithPaths.PhotoPath[0]),
                                    new XElement("Photo_Path", LorviTec.staticCompleteDataTableWithPaths.PhotoPath[1]),
                                    new XElement("Photo_Path", LorviTec.staticCompleteDataTableWithPaths.PhotoPath[2]),
                                    new XElement("Photo_Path", LorviTec.staticCompleteDataTableWithPaths.PhotoPath[3]),
                                    new XElement("Photo_Path", LorviTec.staticCompleteDataTableWithPaths.PhotoPath[4]),
                                    new XElement("Photo_Path", LorviTec.staticCompleteDataTableWithPaths.PhotoPath[5])),
                                 new XElement("SKETCH",
                                    new XElement("Sketch_Path", LorviTec.staticCompleteDataTableWithPaths.SketchPath[0]),
                                    new XElement("Sketch_Path", LorviTec.staticCompleteDataTableWithPaths.SketchPath[1]),
                                    new XElement("Sketch_Path", LorviTec.staticCompleteDataTableWithPaths.SketchPath[2]),
                                    new XElement("Sketch_Path", LorviTec.staticCompleteDataTableWithPaths.SketchPath[3]),
                                    new XElement("Sketch_Path", LorviTec.staticCompleteDataTableWithPaths.SketchPath[4]),
                                    new XElement("Sketch_Path", LorviTec.staticCompleteDataTableWithPaths.SketchPath[5]))
                                    ),
                        new XElement("Survey",
                            new XElement("SurveyZoomExtent", LorviTec.staticCompleteDataTableWithPaths.intSurveyZoomExtent),
                            new XElement("SurveyPointsPrefix", LorviTec.staticCompleteDataTableWithPaths.strSurveyPointsPrefix),
                            new XElement("PlanningFilePath", nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath),
                            new XElement("SurveyGCP",
                                from rows in LorviTec.staticCompleteDataTableWithPaths.SurveyDataTable.AsEnumerable()
                                select new XElement("Point",
                                        new XAttribute("X1", rows["X1"]),
                                        new XAttribute("Y1", rows["Y1"]),
                                        new XAttribute("USE", rows["USE"]),
                                        new XAttribute("ID", rows["ID"]),
                                        new XAttribute("STATUS", rows["Reason"]),
                                        new XAttribute("Comment", rows["Comment"]
                                        )))),
                        new XElement("Review",
                            new XElement("ReviewZoomExtent", LorviTec.staticCompleteDataTableWithPaths.intReviewZoomExtent),
                            new XElement("ReviewPointsPrefix", LorviTec.staticCompleteDataTableWithPaths.strReviewPointsPrefix),
                            new XElement("ReviewFilePath", nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewFilePath),
                            new XElement("ReviewGCP",
                                from rows in LorviTec.staticCompleteDataTableWithPaths.ReviewDataTable.AsEnumerable()
                                select new XElement("Point",
                                        new XAttribute("X1", rows["X1"]),
                                        new XAttribute("Y1", rows["Y1"]),
                                        new XAttribute("USE", rows["USE"]),
                                        new XAttribute("ID", rows["ID"]),
                                        new XAttribute("STATUS", rows["Reason"]),
                                        new XAttribute("FullReason", rows["FullReason"]),
                                        new XAttribute("Comment", rows["Comment"]),
                                        new XAttribute("Initials", rows["Initials"]),
                                        new XAttribute("TileID", rows["TileID"]
                                        ))))
                        ));

                // The element was just created above, so this reads back the new file name from
                // the document rather than from the dialog result.
                if (xmlStrSaveProject.Element("AccuracyAnalystProjectFile").Element("AAPFilePath") != null)
                {
                    // From here on _strAAPFilePath points at the new file, so a later plain
                    // saveProject writes to this location. The field is set before the Save call
                    // below, so it already holds the new name even if writing the file then
                    // throws.
                    _strAAPFilePath = xmlStrSaveProject.Element("AccuracyAnalystProjectFile").Element("AAPFilePath").Value.ToString();
                }

                // Plain Save is only offered once there is a non-empty project path to write to.
                if (_strAAPFilePath != "")
                {
                    // Enables the menu entry that leads to saveProject, now that a target file is
                    // known.
                    saveToolStripMenuItem.Enabled = true;
                }
                else
                {
                    // Keeps plain Save unavailable when the read-back path is empty.
                    saveToolStripMenuItem.Enabled = false;
                }

                // Writes the document to the chosen file, creating or overwriting it; exceptions
                // from the write propagate to the caller.
                xmlStrSaveProject.Save(strProjectFileName);
                return true;
            }
            // If they're not all filled in, show it to them and let the user know
            else if (strProjectFileName != null)
            {
                // Shown only when a file name was chosen but required project data is still
                // missing; the chosen name is not stored in that case.
                MessageBox.Show("You have tried to save a empty project. \r\n                        Please load a project or create a project, then select save project");
            }
            // False means either the dialog gave no file name or the project was incomplete.
            return false;
        }


        // Create Blank Project
        private void createNewProject()
        {
            // Need a project name for createProjectDialog method
            clsFileHandler fileHandler = new clsFileHandler();

            // No project fields are validated here. Whatever the form currently holds, including
            // nulls that become empty elements, is written as the starting content of the new
            // file.
            string strProjectFileName = fileHandler.createProjectFileDialog();

            // Create a project
            if (strProjectFileName != null)
            {
                // Creating a blank project
                XDocument xmlStrSaveProject = new XDocument(
                            new XElement("AccuracyAnalystProjectFile",
                                new XAttribute("TYPE", "MULTIPLE"),
                                new XAttribute("TYPEID", 1),
                                new XElement("IndexShapeFile",
                                    new XElement("IndexShapeFileName", this._strSHPFileName),
                                    new XElement("IndexShapeFieldName", this._strFieldID)),
                                new XElement("ImagePaths",
                                from strImageFolder in this._strImageFolders
                                select new XElement("ImagePath", strImageFolder)),
                                new XElement("ProjectionInfo", this._strProjInfo),
                                // We write every DataRow in DataTable
                                new XElement("GCP",
                                from rows in this._globalDataTable.AsEnumerable()
                                select new XElement("Point",
                                        new XAttribute("X1", rows["X1"]),
                                        new XAttribute("Y1", rows["Y1"]),
                                        new XAttribute("X2", rows["X2"]),
                                        new XAttribute("Y2", rows["Y2"]),
                                        new XAttribute("USE", rows["USE"]),
                                        new XAttribute("ID", rows["ID"]))))
                            );

                // Creates or overwrites the chosen file with the skeleton, which has only index
                // shapefile, image paths, projection and a reduced GCP list (X1, Y1, X2, Y2, USE,
                // ID). The new name is not stored in _strAAPFilePath and the save menu state is
                // not changed here.
                xmlStrSaveProject.Save(strProjectFileName);
            }
        }
        #endregion
    }
}
