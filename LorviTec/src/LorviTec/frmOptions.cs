/*
 * Reads the options XML into the static option classes and four comment tables, shows those tables
 * in grids, and writes everything back as XML. Loading walks a fixed tree under
 * AccuracyAnalystProjectFile: General paths, per-shape-type drawing values under Shapes, Exclusion
 * lists under Comments, and an optional FixedScaleReview block. Saving rebuilds the same tree from
 * the static classes and the current table rows, overwrites the file, and then points several
 * other forms' static _strOptionsConfig at it. The comment tables are shared by loading, the grids
 * and saving, and on save copies of them go to staticOptionsForComments.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using MapWinGIS;
using System.Xml.Linq;

namespace LorviTec
{
    /// <summary>
    /// AccuracyAnalystOptions
    /// </summary>
    public partial class frmOptions : Form
    {
        /// <summary>
        /// Most lookups here assume the element exists. First() throws InvalidOperationException
        /// when nothing matches, and Element(...).Value throws NullReferenceException on a missing
        /// element. A file lacking any expected node therefore stops the load part-way, and the
        /// static values and table rows set before that point stay changed.
        /// </summary>
        private void loadMultipleFormOptions()
        {
           
            string loadedFormString = _strOptionsConfig;
            DataRow textRows = null;

            // With an empty path nothing is read and the tables stay empty, so updateDataGridView
            // at the end leaves every grid unbound.
            if (loadedFormString != "")
            {
                // XDocument.Load reads the whole file at once, so a missing file or malformed XML
                // throws here before any static value is touched.
                XDocument loadedValues = XDocument.Load(loadedFormString);

                
                // If the root is not named AccuracyAnalystProjectFile, Element returns null and
                // the General lookup throws. General and Shapes are searched only under this root.
                XElement aaRoot = loadedValues.Element("AccuracyAnalystProjectFile");
                

                var options = loadedValues.Descendants("Options").First();
                var general = aaRoot.Descendants("General").First();
                var shapes = aaRoot.Descendants("Shapes").First();

                // Comments is located on its own because Shapes also has AAV2, Reviewer and
                // SurveyPlanner children. Searching from comments picks the Exclusion lists rather
                // than the drawing settings, which come first in the saved layout.
                var comments = loadedValues.Descendants("Comments").First();
                var Aav2 = comments.Descendants("AAV2").First();

                // General Options
                staticGeneralProjectOptions.strAAHomePath = general.Element("optAAHomePath").Value.ToString();
                staticGeneralProjectOptions.strOptionsCFGPath = general.Element("optOptionCFGPath").Value.ToString();
                staticGeneralProjectOptions.strAAProjectPath = general.Element("optAAProjectPath").Value.ToString();
                staticGeneralProjectOptions.strShapesPath = general.Element("optShapesPath").Value.ToString();
                staticGeneralProjectOptions.strImagesPath = general.Element("optImagesPath").Value.ToString();
                staticGeneralProjectOptions.strReportsPath = general.Element("optReportsPath").Value.ToString();
                staticGeneralProjectOptions.strChunkImagePath = general.Element("optChunkImagePath").Value.ToString();
                staticGeneralProjectOptions.strGraphicExportPath = general.Element("optGraphicExportPath").Value.ToString();
                staticGeneralProjectOptions.strAncillaryShapePath = general.Element("optAncillaryShapePath").Value.ToString();
                // Convert.ToInt16 parses with the current culture. Text outside -32768..32767
                // throws OverflowException, and non-numeric text throws FormatException.
                staticGeneralProjectOptions.intSDMethod = Convert.ToInt16(general.Element("optSDMethod").Value.ToString());

                // AAV2
                var AAV2 = shapes.Element("AAV2").Element("Point");
                var AAV2PLine = shapes.Element("AAV2").Element("PolyLine");
                var AAV2PGon = shapes.Element("AAV2").Element("Polygon");

                // Colours are parsed as unsigned 32-bit integers, so "255" gives 255u, and a
                // negative number throws OverflowException.
                clsStaticOptionsForShapes.aav2SLPointColor = Convert.ToUInt32(AAV2.Element("optSLPointColor").Value.ToString());
                clsStaticOptionsForShapes.aav2SLPointSize= Convert.ToInt16(AAV2.Element("optSLPointSize").Value.ToString());
                clsStaticOptionsForShapes.aav2IDPointColor = Convert.ToUInt32(AAV2.Element("optIDPointColor").Value.ToString());
                clsStaticOptionsForShapes.aav2IDPointSize = Convert.ToInt16(AAV2.Element("optIDPointSize").Value.ToString());
                clsStaticOptionsForShapes.aav2LabelColor = Convert.ToUInt32(AAV2.Element("optLabelColor").Value.ToString());

                // Convert.ToBoolean accepts "True" or "False" in any letter case, which matches
                // what bool.ToString writes on save. Any other text throws FormatException.
                clsStaticOptionsForShapes.aav2LabelVisible = Convert.ToBoolean(AAV2.Element("optLabelVisible").Value.ToString());
                clsStaticOptionsForShapes.aav2LabelSize = Convert.ToInt16(AAV2.Element("optLabelSize").Value.ToString());


                // Reviewer
                var Rev = shapes.Element("Reviewer").Element("Point");
                // The Reviewer and SurveyPlanner blocks read the same set of values: Point size,
                // colours and label settings; PolyLine colour and width; and Polygon line colour,
                // width, fill colour and opacity. Element is used at each step, so Point, PolyLine
                // and Polygon must be direct children.
                var RevPL = shapes.Element("Reviewer").Element("PolyLine");
                var RevPG = shapes.Element("Reviewer").Element("Polygon");

                clsStaticOptionsForShapes.revPointShapeColor = Convert.ToUInt32(Rev.Element("optPointShapeColor").Value.ToString());
                clsStaticOptionsForShapes.revPointShapeSize = Convert.ToInt16(Rev.Element("optPointShapeSize").Value.ToString());
                clsStaticOptionsForShapes.revIDPointColor = Convert.ToUInt32(Rev.Element("optIDPointColor").Value.ToString());
                clsStaticOptionsForShapes.revIDPointSize = Convert.ToInt16(Rev.Element("optIDPointSize").Value.ToString());
                clsStaticOptionsForShapes.revLabelColor = Convert.ToUInt32(Rev.Element("optLabelColor").Value.ToString());

                clsStaticOptionsForShapes.revLabelVisible = Convert.ToBoolean(Rev.Element("optLabelVisible").Value.ToString());
                clsStaticOptionsForShapes.revLabelSize = Convert.ToInt16(Rev.Element("optLabelSize").Value.ToString());

                clsStaticOptionsForShapes.revPLLineColor = Convert.ToUInt32(RevPL.Element("optPLLineColor").Value.ToString());
                clsStaticOptionsForShapes.revPLLineWidth = Convert.ToInt16(RevPL.Element("optPLLineWidth").Value.ToString());

                clsStaticOptionsForShapes.revPGLineColor = Convert.ToUInt32(RevPG.Element("optPGLineColor").Value.ToString());
                clsStaticOptionsForShapes.revPGLineWidth = Convert.ToInt16(RevPG.Element("optPGLineWidth").Value.ToString());
                clsStaticOptionsForShapes.revPGFillColor = Convert.ToUInt32(RevPG.Element("optPGFillColor").Value.ToString());
                // Opacity is parsed with the invariant culture, so "0.5" reads as 0.5 even where
                // the current culture uses a comma separator. On save, XElement writes the float
                // in invariant form, so reading and writing agree.
                clsStaticOptionsForShapes.revPGFillOpacity = (float)Convert.ToDouble(RevPG.Element("optPGFillOpacity").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                

                // SurveyPlanner
                var SP = shapes.Element("SurveyPlanner").Element("Point");
                var SPPL = shapes.Element("SurveyPlanner").Element("PolyLine");
                var SPPG = shapes.Element("SurveyPlanner").Element("Polygon");

                clsStaticOptionsForShapes.spPointShapeColor = Convert.ToUInt32(SP.Element("optPointShapeColor").Value.ToString());
                clsStaticOptionsForShapes.spPointShapeSize = Convert.ToInt16(SP.Element("optPointShapeSize").Value.ToString());
                clsStaticOptionsForShapes.spIDPointColor = Convert.ToUInt32(SP.Element("optIDPointColor").Value.ToString());
                clsStaticOptionsForShapes.spIDPointSize = Convert.ToInt16(SP.Element("optIDPointSize").Value.ToString());
                clsStaticOptionsForShapes.spLabelColor = Convert.ToUInt32(SP.Element("optLabelColor").Value.ToString());

                clsStaticOptionsForShapes.spLabelVisible = Convert.ToBoolean(SP.Element("optLabelVisible").Value.ToString());
                clsStaticOptionsForShapes.spLabelSize = Convert.ToInt16(SP.Element("optLabelSize").Value.ToString());

                clsStaticOptionsForShapes.spPLLineColor = Convert.ToUInt32(SPPL.Element("optPLLineColor").Value.ToString());
                clsStaticOptionsForShapes.spPLLineWidth = Convert.ToInt16(SPPL.Element("optPLLineWidth").Value.ToString());

                clsStaticOptionsForShapes.spPGLineColor = Convert.ToUInt32(SPPG.Element("optPGLineColor").Value.ToString());
                clsStaticOptionsForShapes.spPGLineWidth = Convert.ToInt16(SPPG.Element("optPGLineWidth").Value.ToString());
                clsStaticOptionsForShapes.spPGFillColor = Convert.ToUInt32(SPPG.Element("optPGFillColor").Value.ToString());
                clsStaticOptionsForShapes.spPGFillOpacity = (float)Convert.ToDouble(SPPG.Element("optPGFillOpacity").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
               


                // Descendants() yields every element below AAV2 at any depth, so each of them
                // becomes a row and must carry both Reason and Abbreviation attributes. Attribute
                // returns null for a missing one, and reading .Value then throws. Rows are
                // appended in document order, so the table keeps the file's order.
                foreach (var Exclusion in Aav2.Descendants())
                {
                    textRows = _DataTableAAV2.NewRow();

                    // An empty attribute leaves that cell as DBNull rather than an empty string.
                    // The row is still added, so an Exclusion with both attributes empty yields a
                    // blank row.
                    if (!string.IsNullOrEmpty(Exclusion.Attribute("Reason").Value))
                        textRows["Comment"] = Convert.ToString(Exclusion.Attribute("Reason").Value);
                    if (!string.IsNullOrEmpty(Exclusion.Attribute("Abbreviation").Value))
                        textRows["Abbreviation"] = Convert.ToString(Exclusion.Attribute("Abbreviation").Value);
                    _DataTableAAV2.Rows.Add(textRows);
                }



                // Reviewer holds two lists, ImageExclusion and PointExclusion, and each is read
                // into its own table in the same way as AAV2.
                var ReviewerComments = comments.Descendants("Reviewer").First();
                var ImageRevComment = ReviewerComments.Descendants("ImageExclusion").First();

                foreach (var Exclusion in ImageRevComment.Descendants())
                {
                    textRows = _DataTableReviewImage.NewRow();

                    if (!string.IsNullOrEmpty(Exclusion.Attribute("Reason").Value))
                        textRows["Comment"] = Convert.ToString(Exclusion.Attribute("Reason").Value);
                    if (!string.IsNullOrEmpty(Exclusion.Attribute("Abbreviation").Value))
                        textRows["Abbreviation"] = Convert.ToString(Exclusion.Attribute("Abbreviation").Value);
                    _DataTableReviewImage.Rows.Add(textRows);
                        }


                var PointRevComment = ReviewerComments.Descendants("PointExclusion").First();
                
                foreach (var Exclusion in PointRevComment.Descendants())
                    {
                        textRows = _DataTableReviewPoint.NewRow();
                        
                        if (!string.IsNullOrEmpty(Exclusion.Attribute("Reason").Value))
                            textRows["Comment"] = Convert.ToString(Exclusion.Attribute("Reason").Value);
                        if (!string.IsNullOrEmpty(Exclusion.Attribute("Abbreviation").Value))
                            textRows["Abbreviation"] = Convert.ToString(Exclusion.Attribute("Abbreviation").Value);
                        _DataTableReviewPoint.Rows.Add(textRows);
                    }


                 // SurveyPlanner comments have no grouping level, so its Exclusion elements sit
                 // directly under it.
                 var SPXML = comments.Descendants("SurveyPlanner").First();

                foreach (var Exclusion in SPXML.Descendants())
                 {
                     textRows = _DataTableSurvey.NewRow();
                     
                     if (!string.IsNullOrEmpty(Exclusion.Attribute("Reason").Value))
                         textRows["Comment"] = Convert.ToString(Exclusion.Attribute("Reason").Value);
                     if (!string.IsNullOrEmpty(Exclusion.Attribute("Abbreviation").Value))
                         textRows["Abbreviation"] = Convert.ToString(Exclusion.Attribute("Abbreviation").Value);
                     _DataTableSurvey.Rows.Add(textRows);
                 }




               
                // FixedScaleReview is optional. Without it, clsOptionsFixedScaleReview keeps
                // whatever values it already held, and when it is present each child is applied
                // only if its text is non-empty.
                if (loadedValues.Descendants("FixedScaleReview").Count() != 0)
                {
                    XElement FSRoot = loadedValues.Descendants("FixedScaleReview").First();
                    if (!string.IsNullOrEmpty(FSRoot.Element("SliderIncrement").Value))
                        clsOptionsFixedScaleReview.dblSliderIncrements = Convert.ToInt16(FSRoot.Element("SliderIncrement").Value);
                    if (!string.IsNullOrEmpty(FSRoot.Element("SliderSteps").Value))
                        clsOptionsFixedScaleReview.dblSliderSteps = Convert.ToInt16(FSRoot.Element("SliderSteps").Value);
                }
            }

            // This runs whether or not a file was read, and with empty tables it binds nothing.
            updateDataGridView();
        }

        /// <summary>
        /// The four tables are bound and restyled only when the survey, review-image and
        /// review-point tables all contain rows. Otherwise the grids are left as they were.
        /// </summary>
        private void updateDataGridView()
        {

            if ((_DataTableSurvey.Rows.Count > 0) & (_DataTableReviewImage.Rows.Count > 0) & (_DataTableReviewPoint.Rows.Count > 0) & (_DataTableSurvey.Rows.Count > 0))
            {                

                // Binding must come before updateIndividualDataGridView, because each grid
                // generates its columns from the bound table and the styling code indexes those
                // columns.
                dataGridViewAAV2.DataSource = _DataTableAAV2;
                dataGridViewReviewImage.DataSource = _DataTableReviewImage;
                dataGridViewReviewPoint.DataSource = _DataTableReviewPoint;
                dataGridViewSurveyPlanner.DataSource = _DataTableSurvey;

                
                DataGridViewCellStyle style = new DataGridViewCellStyle();
                style.Format = "F3";
                updateIndividualDataGridView(dataGridViewAAV2, _DataTableAAV2);
                updateIndividualDataGridView(dataGridViewReviewImage, _DataTableReviewImage);
                updateIndividualDataGridView(dataGridViewReviewPoint, _DataTableReviewPoint);
                updateIndividualDataGridView(dataGridViewSurveyPlanner, _DataTableSurvey);                            
                
            }
        
        }

        /// <summary>
        /// Styles one bound grid. It indexes grid columns by the table's column positions, so it
        /// assumes the grid generated one column per table column in the same order.
        /// Columns["Abbreviation"] needs the column name set in newCommentTable.
        /// </summary>
        private void updateIndividualDataGridView(DataGridView dataGridViewIndividual, DataTable _DataTableIndividual)
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.Format = "F3";

            for (int i = 0; i < _DataTableIndividual.Columns.Count; i++) // set columns at 3 decimals
            {
                dataGridViewIndividual.Columns[i].DefaultCellStyle = style;
                dataGridViewIndividual.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
            }

            // AllCells sizes each column to fit its header and the content of every cell,
            // including rows that are scrolled out of view.
            dataGridViewIndividual.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridViewIndividual.Columns["Abbreviation"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            for (int i = 0; i < _DataTableIndividual.Columns.Count; i++)
            {
                // With NotSortable set, clicking a header cannot reorder the rows shown.
                dataGridViewIndividual.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        
        }

        /// <summary>
        /// Runs the save steps in a fixed order. saveIntoStaticClass comes last, so
        /// staticOptionsForComments receives the tables as they stand after the earlier steps.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
   
            populateOptionsClass();
            assignBlnValues();
            saveOptions();
            saveIntoStaticClass();
        }

        /// <summary>
        /// Publishes the form's comment tables to staticOptionsForComments. DataTable.Copy
        /// duplicates both structure and rows, so later edits in this form do not reach the
        /// published copies until the next save. After DataTablesClear, a table with no rows is
        /// skipped, and that static slot keeps whatever DataTablesClear left in it.
        /// </summary>
        private void saveIntoStaticClass()
        {
            
            staticOptionsForComments.DataTablesClear();
            
             
            if (_DataTableReviewImage.Rows.Count > 0) 
            {   
                staticOptionsForComments.DataTableReviewImage = _DataTableReviewImage.Copy();
            }

            if (_DataTableReviewPoint.Rows.Count > 0) 
            {
                staticOptionsForComments.DataTableReviewPoint = _DataTableReviewPoint.Copy();
            }

            if (_DataTableSurvey.Rows.Count > 0) 
            {   
                staticOptionsForComments.DataTableSurvey = _DataTableSurvey.Copy();
            }

            if (_DataTableAAV2.Rows.Count > 0)  
            {   
                staticOptionsForComments.DataTableAAV2 = _DataTableAAV2.Copy();
            }

        }

        private void SubSaveIntoStaticClass(DataTable DataTableToCopy, DataTable dataTableCopied)
        {
            
            if (DataTableToCopy.Rows.Count > 0)
            {
                dataTableCopied = DataTableToCopy.Copy();
            }
        }

        /// <summary>
        /// Writes all options to DefaultPath as one XML tree, taken from the static classes and the
        /// four comment tables. Each table row becomes an Exclusion element whose Reason and
        /// Abbreviation attributes come from the Comment and Abbreviation columns.
        /// </summary>
        private void saveOptions(string DefaultPath)
        {
            //Save the file to a XML file
            string filePath = DefaultPath;

            if (filePath != "")
            {
                
                // The loader finds General, Shapes, Comments and FixedScaleReview with
                // Descendants, so their depth is free. Inside Shapes it uses Element, so AAV2,
                // Reviewer and SurveyPlanner must stay direct children of Shapes, with Point,
                // PolyLine and Polygon directly under them. The comment lists must stay under
                // Comments, apart from the same-named blocks under Shapes.
                var Doc = new XDocument(
                
                    //Root
                    new XElement("AccuracyAnalystProjectFile",
                        new XElement("Options",

                        // General Tab                            
                        new XElement("General",                            
                            new XElement("optAAHomePath", staticGeneralProjectOptions.strAAHomePath),
                            new XElement("optOptionCFGPath", staticGeneralProjectOptions.strOptionsCFGPath),
                            new XElement("optAAProjectPath", staticGeneralProjectOptions.strAAProjectPath),
                            new XElement("optShapesPath", staticGeneralProjectOptions.strShapesPath),
                            new XElement("optImagesPath", staticGeneralProjectOptions.strImagesPath),
                            new XElement("optReportsPath", staticGeneralProjectOptions.strReportsPath),
                            new XElement("optChunkImagePath", staticGeneralProjectOptions.strChunkImagePath),
                            new XElement("optGraphicExportPath", staticGeneralProjectOptions.strGraphicExportPath),
                            new XElement("optAncillaryShapePath", staticGeneralProjectOptions.strAncillaryShapePath),
                            new XElement("optSDMethod", staticGeneralProjectOptions.intSDMethod),
                            new XElement("optCorruptImageShapeColor", clsStaticOptionsForShapes.CorruptImageShapeColor),
                            new XElement("optAbsentImageShapeColor", clsStaticOptionsForShapes.AbsentImageShapeColor)),

                        // Shapes (AAV2, Reviewer, and SP
                        // AAV2 Point
                        new XElement("Shapes",
                            new XElement("AAV2",
                                new XElement("Point",
                                new XElement("optSLPointColor", clsStaticOptionsForShapes.aav2SLPointColor),
                                new XElement("optSLPointSize", clsStaticOptionsForShapes.aav2SLPointSize),
                                new XElement("optIDPointColor", clsStaticOptionsForShapes.aav2IDPointColor),
                                new XElement("optIDPointSize", clsStaticOptionsForShapes.aav2IDPointSize),
                                new XElement("optLabelColor", clsStaticOptionsForShapes.aav2LabelColor),
                                new XElement("optLabelVisible", clsStaticOptionsForShapes.aav2LabelVisible.ToString()),
                                new XElement("optLabelSize", clsStaticOptionsForShapes.aav2LabelSize.ToString()))),
                            new XElement("Reviewer",
                                new XElement("Point",
                                new XElement("optPointShapeColor", clsStaticOptionsForShapes.revPointShapeColor),
                                new XElement("optPointShapeSize", clsStaticOptionsForShapes.revPointShapeSize),
                                new XElement("optIDPointColor", clsStaticOptionsForShapes.revIDPointColor),
                                new XElement("optIDPointSize", clsStaticOptionsForShapes.revIDPointSize),
                                new XElement("optLabelColor", clsStaticOptionsForShapes.revLabelColor),
                                new XElement("optLabelVisible", clsStaticOptionsForShapes.revLabelVisible.ToString()),
                                new XElement("optLabelSize", clsStaticOptionsForShapes.revLabelSize.ToString())),
                                new XElement("PolyLine",
                                new XElement("optPLLineColor", clsStaticOptionsForShapes.revPLLineColor),
                                new XElement("optPLLineWidth", clsStaticOptionsForShapes.revPLLineWidth)),
                                new XElement("Polygon",
                                new XElement("optPGLineColor", clsStaticOptionsForShapes.revPGLineColor),
                                new XElement("optPGLineWidth", clsStaticOptionsForShapes.revPGLineWidth),
                                new XElement("optPGFillColor", clsStaticOptionsForShapes.revPGFillColor),
                                new XElement("optPGFillOpacity", clsStaticOptionsForShapes.revPGFillOpacity)

                                )),
                             new XElement("SurveyPlanner",
                                new XElement("Point",
                                new XElement("optPointShapeColor", clsStaticOptionsForShapes.spPointShapeColor),
                                new XElement("optPointShapeSize", clsStaticOptionsForShapes.spPointShapeSize),
                                new XElement("optIDPointColor", clsStaticOptionsForShapes.spIDPointColor),
                                new XElement("optIDPointSize", clsStaticOptionsForShapes.spIDPointSize),
                                new XElement("optLabelColor", clsStaticOptionsForShapes.spLabelColor),
                                new XElement("optLabelVisible", clsStaticOptionsForShapes.spLabelVisible.ToString()),
                                new XElement("optLabelSize", clsStaticOptionsForShapes.spLabelSize.ToString())),
                                new XElement("PolyLine",
                                new XElement("optPLLineColor", clsStaticOptionsForShapes.spPLLineColor),
                                new XElement("optPLLineWidth", clsStaticOptionsForShapes.spPLLineWidth)),
                                new XElement("Polygon",
                                new XElement("optPGLineColor", clsStaticOptionsForShapes.spPGLineColor),
                                new XElement("optPGLineWidth", clsStaticOptionsForShapes.spPGLineWidth),
                                new XElement("optPGFillColor", clsStaticOptionsForShapes.spPGFillColor),
                                new XElement("optPGFillOpacity", clsStaticOptionsForShapes.spPGFillOpacity)

                                ))),
                        
                        
                        // Others
                        new XElement("Comments",
                            new XElement("AAV2", _DataTableAAV2.AsEnumerable().Select(rows => new XElement("Exclusion",
                                new XAttribute("Reason", rows["Comment"]),
                                new XAttribute("Abbreviation", rows["Abbreviation"])
                                ))),
                            new XElement("Reviewer",
                                new XElement("ImageExclusion", _DataTableReviewImage.AsEnumerable().Select(rows => new XElement("Exclusion",
                                new XAttribute("Reason", rows["Comment"]),
                                new XAttribute("Abbreviation", rows["Abbreviation"])
                                ))),
                                new XElement("PointExclusion", _DataTableReviewPoint.AsEnumerable().Select(rows => new XElement("Exclusion",
                                new XAttribute("Reason", rows["Comment"]),
                                new XAttribute("Abbreviation", rows["Abbreviation"])
                                )))),

                           new XElement("SurveyPlanner", _DataTableSurvey.AsEnumerable().Select(rows => new XElement("Exclusion",
                                new XAttribute("Reason", rows["Comment"]),
                                new XAttribute("Abbreviation", rows["Abbreviation"])
                                )))),
                         new XElement("FixedScaleReview",
                             new XElement("SliderIncrement", clsOptionsFixedScaleReview.dblSliderIncrements),
                            new XElement("SliderSteps", clsOptionsFixedScaleReview.dblSliderSteps)))));
                
                        // Doc.Save overwrites any file at filePath. It runs before the other forms
                        // are pointed at the path, so none of them is given a path to a file that
                        // has not been written yet.
                        Doc.Save(filePath);
                
                        // After a save, these forms' static option paths and this dialog's own
                        // field all refer to the file just written, so a later reload by any of
                        // them reads that same file.
                        frmIndexShape._strOptionsConfig = filePath;
                        frmMain._strOptionsConfig = filePath;
                        _strOptionsConfig = filePath;
                        LorviTec.Forms.frmPlanSurveyLocations._strOptionsConfig = filePath;
                        LorviTec.Forms.frmSinglePlanSurveyLocations._strOptionsConfig = filePath;
                        LorviTec.Forms.frmSingleReviewer._strOptionsConfig = filePath;
                        LorviTec.Forms.frmReviewer._strOptionsConfig = filePath;
            

            }
            else
            {
                if (filePath == "")
                {
                }
                else
                {
                    MessageBox.Show("You have tried to save a empty project. \n                        Please load a project or create a project, then select save project");
                }
            }
        }
    }
}
