/*
 * Reads and writes the form's options as an XML file at _strOptionsConfig, and turns the stored
 * AAV2 comments into a context menu for filling in the grid's Reason column. LoadOptions runs the
 * sequence: it resets the four comment DataTables, writes a defaults file through saveOptions if
 * none exists, parses the file into the static option holders with loadMultipleFormOptions, and
 * falls back to defaults when parsing throws. saveOptions builds the same element tree that
 * loadMultipleFormOptions reads, so the element names in the two methods must stay in step.
 * Choosing a menu item copies that comment's abbreviation into the current status row, and closing
 * the menu with an empty Reason fills in "OT". A shapefile type check and thin save and redraw
 * wrappers complete the file.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.Linq;
using Microsoft.VisualBasic;
using MapWinGIS;
using OSGeo.GDAL;
using LorviTec.Classes;
using Extensions = System.Data.DataTableExtensions;

namespace LorviTec
{
    public partial class frmIndexShape : Form, ICallback
    {
        /// <summary>
        /// Copies every setting from the XML file into the static holders and appends one row per
        /// stored comment to the four comment tables. Rows are added, never replaced, so the tables
        /// must be emptied first, which LoadOptions does before calling this. A missing required
        /// element makes Element return null and .Value throw, and First throws when no match
        /// exists. Any such exception, or a failed number conversion, propagates to the try block
        /// in LoadOptions.
        /// </summary>
        private void loadMultipleFormOptions()
        {
            XDocument loadedData = new XDocument();
            DataRow aDataTableRow = null;

            // With an empty path nothing is read, and the static holders and comment tables keep
            // whatever they held before.
            if (_strOptionsConfig != "")
            {
                loadedData = XDocument.Load(_strOptionsConfig);

                XElement parentelement;
                XElement optioncategories;

                XElement general;
                XElement shapes;
                XElement comments;
                XElement aav2;
                XElement commentElement;

                parentelement = loadedData.Element("AccuracyAnalystProjectFile");
                optioncategories = loadedData.Descendants("Options").First();

                // General and Shapes are found by searching under the root element; Comments is
                // found anywhere in the document.
                general = (parentelement.Descendants("General")).First();
                shapes = (parentelement.Descendants("Shapes")).First();
                comments = loadedData.Descendants("Comments").First();

                //General options
                staticGeneralProjectOptions.strAAHomePath = (String)general.Element("optAAHomePath").Value;
                staticGeneralProjectOptions.strOptionsCFGPath = (String)general.Element("optOptionCFGPath").Value;
                staticGeneralProjectOptions.strAAProjectPath = (String)general.Element("optAAProjectPath").Value;
                staticGeneralProjectOptions.strShapesPath = (String)general.Element("optShapesPath").Value;
                staticGeneralProjectOptions.strImagesPath = (String)general.Element("optImagesPath").Value;
                staticGeneralProjectOptions.strReportsPath = (String)general.Element("optReportsPath").Value;
                staticGeneralProjectOptions.strChunkImagePath = (String)general.Element("optChunkImagePath").Value;
                staticGeneralProjectOptions.strGraphicExportPath = (String)general.Element("optGraphicExportPath").Value;
                staticGeneralProjectOptions.strAncillaryShapePath = (String)general.Element("optAncillaryShapePath").Value;

                // These two colours are optional in value: an empty element keeps the current
                // colour, but the element itself must still be present, or .Value on null throws.
                if (!string.IsNullOrEmpty(general.Element("optCorruptImageShapeColor").Value))
                {
                    clsStaticOptionsForShapes.CorruptImageShapeColor = Convert.ToUInt32(general.Element("optCorruptImageShapeColor").Value.ToString());
                }
                if (!string.IsNullOrEmpty(general.Element("optAbsentImageShapeColor").Value))
                {
                    clsStaticOptionsForShapes.AbsentImageShapeColor = Convert.ToUInt32(general.Element("optAbsentImageShapeColor").Value.ToString());
                }

 
                XElement aav2Element;

                XElement aav2PointElement;
                XElement aav2PolylineElement;
                XElement aav2PolygonElement;

                XElement revElement;

                XElement revPointElement;
                XElement revPolylineElement;
                XElement revPolygonElement;

                // Only the Point child of AAV2 is read, which matches the AAV2 section that
                // saveOptions writes.
                aav2Element = shapes.Element("AAV2");

                aav2PointElement = aav2Element.Element("Point");
                aav2PolylineElement = aav2Element.Element("PolyLine");
                aav2PolygonElement = aav2Element.Element("Polygon");

                // Colours are parsed as UInt32 and sizes as Int16 from decimal text. Text out of
                // range throws OverflowException, for example a size of "40000", since Int16 stops
                // at 32767. Non-numeric text throws FormatException. Either exception sends
                // LoadOptions down its default-restoring path.
                clsStaticOptionsForShapes.aav2SLPointColor = Convert.ToUInt32(aav2PointElement.Element("optSLPointColor").Value.ToString());
                clsStaticOptionsForShapes.aav2SLPointSize = Convert.ToInt16(aav2PointElement.Element("optSLPointSize").Value.ToString());

                clsStaticOptionsForShapes.aav2IDPointColor = Convert.ToUInt32(aav2PointElement.Element("optIDPointColor").Value.ToString());
                clsStaticOptionsForShapes.aav2IDPointSize = Convert.ToInt16(aav2PointElement.Element("optIDPointSize").Value.ToString());

                clsStaticOptionsForShapes.aav2LabelColor = Convert.ToUInt32(aav2PointElement.Element("optLabelColor").Value.ToString());
                // Convert.ToBoolean accepts "True" or "False" in any letter case, which matches
                // the bool.ToString() text that saveOptions writes.
                clsStaticOptionsForShapes.aav2LabelVisible = Convert.ToBoolean(aav2PointElement.Element("optLabelVisible").Value.ToString());
                clsStaticOptionsForShapes.aav2LabelSize = Convert.ToInt16(aav2PointElement.Element("optLabelSize").Value.ToString());

                revElement = shapes.Element("Reviewer");

                revPointElement = revElement.Element("Point");
                revPolylineElement = revElement.Element("PolyLine");
                revPolygonElement = revElement.Element("Polygon");

                clsStaticOptionsForShapes.revPointShapeColor = Convert.ToUInt32(revPointElement.Element("optPointShapeColor").Value.ToString());
                clsStaticOptionsForShapes.revPointShapeSize = Convert.ToInt16(revPointElement.Element("optPointShapeSize").Value.ToString());

                clsStaticOptionsForShapes.revIDPointColor = Convert.ToUInt32(revPointElement.Element("optIDPointColor").Value.ToString());
                clsStaticOptionsForShapes.revIDPointSize = Convert.ToInt16(revPointElement.Element("optIDPointSize").Value.ToString());

                clsStaticOptionsForShapes.revLabelColor = Convert.ToUInt32(revPointElement.Element("optLabelColor").Value.ToString());
                clsStaticOptionsForShapes.revLabelVisible = Convert.ToBoolean(revPointElement.Element("optLabelVisible").Value.ToString());
                clsStaticOptionsForShapes.revLabelSize = Convert.ToInt16(revPointElement.Element("optLabelSize").Value.ToString());

                clsStaticOptionsForShapes.revPLLineColor = Convert.ToUInt32(revPolylineElement.Element("optPLLineColor").Value.ToString());
                clsStaticOptionsForShapes.revPLLineWidth = Convert.ToInt16(revPolylineElement.Element("optPLLineWidth").Value.ToString());

                clsStaticOptionsForShapes.revPGLineColor = Convert.ToUInt32(revPolygonElement.Element("optPGLineColor").Value.ToString());
                clsStaticOptionsForShapes.revPGLineWidth = Convert.ToInt16(revPolygonElement.Element("optPGLineWidth").Value.ToString());

                clsStaticOptionsForShapes.revPGFillColor = Convert.ToUInt32(revPolygonElement.Element("optPGFillColor").Value.ToString());
                // Opacity is parsed with the invariant culture, so "0.5" reads the same on
                // machines that use a comma as the decimal separator. XElement also writes the
                // float in invariant form, so the value round-trips.
                clsStaticOptionsForShapes.revPGFillOpacity = (float)Convert.ToDouble(revPolygonElement.Element("optPGFillOpacity").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

                XElement spElement;

                XElement spPointElement;
                XElement spPolylineElement;
                XElement spPolygonElement;

                spElement = shapes.Element("SurveyPlanner");

                spPointElement = spElement.Element("Point");
                spPolylineElement = spElement.Element("PolyLine");
                spPolygonElement = spElement.Element("Polygon");

                clsStaticOptionsForShapes.spPointShapeColor = Convert.ToUInt32(spPointElement.Element("optPointShapeColor").Value.ToString());
                clsStaticOptionsForShapes.spPointShapeSize = Convert.ToInt16(spPointElement.Element("optPointShapeSize").Value.ToString());

                clsStaticOptionsForShapes.spIDPointColor = Convert.ToUInt32(spPointElement.Element("optIDPointColor").Value.ToString());
                clsStaticOptionsForShapes.spIDPointSize = Convert.ToInt16(spPointElement.Element("optIDPointSize").Value.ToString());

                clsStaticOptionsForShapes.spLabelColor = Convert.ToUInt32(spPointElement.Element("optLabelColor").Value.ToString());
                clsStaticOptionsForShapes.spLabelVisible = Convert.ToBoolean(spPointElement.Element("optLabelVisible").Value.ToString());
                clsStaticOptionsForShapes.spLabelSize = Convert.ToInt16(spPointElement.Element("optLabelSize").Value.ToString());

                clsStaticOptionsForShapes.spPLLineColor = Convert.ToUInt32(spPolylineElement.Element("optPLLineColor").Value.ToString());
                clsStaticOptionsForShapes.spPLLineWidth = Convert.ToInt16(spPolylineElement.Element("optPLLineWidth").Value.ToString());

                clsStaticOptionsForShapes.spPGLineColor = Convert.ToUInt32(spPolygonElement.Element("optPGLineColor").Value.ToString());
                clsStaticOptionsForShapes.spPGLineWidth = Convert.ToInt16(spPolygonElement.Element("optPGLineWidth").Value.ToString());

                clsStaticOptionsForShapes.spPGFillColor = Convert.ToUInt32(spPolygonElement.Element("optPGFillColor").Value.ToString());
                clsStaticOptionsForShapes.spPGFillOpacity = (float)Convert.ToDouble(spPolygonElement.Element("optPGFillOpacity").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

                //AAV2 comment options
                                commentElement = comments.Descendants("AAV2").First();

                                // The AAV2 element is searched for under Comments only, so the
                                // Shapes/AAV2 element is never picked up here. Descendants() with
                                // no name returns every nested element, and each one must carry
                                // both a Reason and an Abbreviation attribute, or .Value on the
                                // null attribute throws. An empty attribute leaves that column
                                // DBNull. For example, Reason="" with Abbreviation="X" gives a row
                                // with Comment DBNull and Abbreviation "X".
                                foreach (var row in commentElement.Descendants())
                                {
                                    aDataTableRow = staticOptionsForComments.DataTableAAV2.NewRow();
                                    
                                    if (!string.IsNullOrEmpty(row.Attribute("Reason").Value))
                                        aDataTableRow["Comment"] = System.Convert.ToString(row.Attribute("Reason").Value);

                                    if (!string.IsNullOrEmpty(row.Attribute("Abbreviation").Value))
                                        aDataTableRow["Abbreviation"] = System.Convert.ToString(row.Attribute("Abbreviation").Value);

                                    staticOptionsForComments.DataTableAAV2.Rows.Add(aDataTableRow);
                                }

                                XElement reviewerCommentElement;
                                XElement commentsElementImageExclude;
                                // Searching under Comments picks the comment Reviewer element
                                // rather than the Shapes/Reviewer one. The Reviewer comments are
                                // split into two tables, one filled from ImageExclusion and one
                                // from PointExclusion.
                                reviewerCommentElement = comments.Descendants("Reviewer").First();
                                commentsElementImageExclude = reviewerCommentElement.Descendants("ImageExclusion").First();

                                foreach (var row in commentsElementImageExclude.Descendants())
                                {
                                    aDataTableRow = staticOptionsForComments.DataTableReviewImage.NewRow();
                                    
                                    if (!string.IsNullOrEmpty(row.Attribute("Reason").Value))
                                        aDataTableRow["Comment"] = System.Convert.ToString(row.Attribute("Reason").Value);

                                    if (!string.IsNullOrEmpty(row.Attribute("Abbreviation").Value))
                                        aDataTableRow["Abbreviation"] = System.Convert.ToString(row.Attribute("Abbreviation").Value);

                                    staticOptionsForComments.DataTableReviewImage.Rows.Add(aDataTableRow);
                                }

                                XElement commentsElementPointExclude;
                                // This follows the same attribute rules as the image exclusions
                                // above, but the rows go into DataTableReviewPoint.
                                commentsElementPointExclude = reviewerCommentElement.Descendants("PointExclusion").First();

                                foreach (var row in commentsElementPointExclude.Descendants())
                                {
                                    aDataTableRow = staticOptionsForComments.DataTableReviewPoint.NewRow();
                                    

                                    if (!string.IsNullOrEmpty(row.Attribute("Reason").Value))
                                        aDataTableRow["Comment"] = System.Convert.ToString(row.Attribute("Reason").Value);

                                    if (!string.IsNullOrEmpty(row.Attribute("Abbreviation").Value))
                                        aDataTableRow["Abbreviation"] = System.Convert.ToString(row.Attribute("Abbreviation").Value);

                                    staticOptionsForComments.DataTableReviewPoint.Rows.Add(aDataTableRow);
                                }

                                XElement spcommentElement;
                                // As with Reviewer, the search is limited to Comments so that the
                                // Shapes/SurveyPlanner element is not matched.
                                spcommentElement = comments.Descendants("SurveyPlanner").First();

                                foreach (var row in spcommentElement.Descendants())
                                {
                                    aDataTableRow = staticOptionsForComments.DataTableSurvey.NewRow();
                                    

                                    if (!string.IsNullOrEmpty(row.Attribute("Reason").Value))
                                        aDataTableRow["Comment"] = System.Convert.ToString(row.Attribute("Reason").Value);

                                    if (!string.IsNullOrEmpty(row.Attribute("Abbreviation").Value))
                                        aDataTableRow["Abbreviation"] = System.Convert.ToString(row.Attribute("Abbreviation").Value);

                                    staticOptionsForComments.DataTableSurvey.Rows.Add(aDataTableRow);
                                }

                //Fixed scale review options
                if (loadedData.Descendants("FixedScaleReview").Count() != 0)
                {
                    // This section is optional and saveOptions never writes it, so a file produced
                    // by saveOptions leaves both slider values unchanged. If the section is
                    // present, both child elements must exist. Their text is parsed as Int16, so a
                    // value such as "2.5" throws FormatException, which is handled by the fallback
                    // in LoadOptions.
                    XElement fixedScaleReviewElement;
                    fixedScaleReviewElement = loadedData.Descendants("FixedScaleReview").First();

                    if (!string.IsNullOrEmpty(fixedScaleReviewElement.Element("SliderIncrement").Value))
                        clsOptionsFixedScaleReview.dblSliderIncrements = Convert.ToInt16(fixedScaleReviewElement.Element("SliderIncrement").Value);

                    if (!string.IsNullOrEmpty(fixedScaleReviewElement.Element("SliderSteps").Value))
                        clsOptionsFixedScaleReview.dblSliderSteps = Convert.ToInt16(fixedScaleReviewElement.Element("SliderSteps").Value);
                }
            }
        }

        /// <summary>
        /// The order of steps matters. Tables are cleared because loading appends rows. Columns are
        /// ensured because the loader writes by column name. The file is created when missing so
        /// the loader has something to parse. The menu is built last, so it lists the comments that
        /// were just loaded.
        /// </summary>
        private void LoadOptions()
        {

            //Reinitialize the object
            staticOptionsForComments.DataTablesClear();
            // Columns are only added when a table lacks two, so calling LoadOptions repeatedly
            // does not stack duplicate columns.
            initializeOptionsDataTable(staticOptionsForComments.DataTableAAV2);
            initializeOptionsDataTable(staticOptionsForComments.DataTableReviewImage);
            initializeOptionsDataTable(staticOptionsForComments.DataTableReviewPoint);
            initializeOptionsDataTable(staticOptionsForComments.DataTableSurvey);

            //Load any saved options
            if (File.Exists(_strOptionsConfig))
            {
                //Do nothing, we continue below with the File.Exists "True" snippet
            }
            else
            {
                //The config file doesn't exist, restore defaults
                clsRestoreDefaultOptions restoreDefaultOptions = new clsRestoreDefaultOptions();
                // saveOptions then serializes whatever the static holders contain once
                // restoreDefaultOptions has run, and this creates the file that the load below
                // reads. This call sits outside the try block, so an exception from Save here
                // leaves LoadOptions without loading or building the menu.
                restoreDefaultOptions.restoreDefaultOptions();

                saveOptions(_strOptionsConfig);
            }

            try
            {
                // Settings read before the failing element have already been written to the static
                // holders and tables. The catch path then runs restoreDefaultOptions and rewrites
                // the file from the resulting state.
                loadMultipleFormOptions();

            }
            catch (Exception)
            {
                // The message comes first; then the file on disk is overwritten, so the next
                // LoadOptions parses the rewritten file instead of the one that failed.
                MessageBox.Show("Corrupted Options Configuration File. Reverting to Default Options.", "Corrupt Options File", MessageBoxButtons.OK);

                clsRestoreDefaultOptions restoreDefaultOptions = new clsRestoreDefaultOptions();
                restoreDefaultOptions.restoreDefaultOptions();
                saveOptions(_strOptionsConfig);
             
            }

            // The menu is rebuilt from DataTableAAV2 in both the success and the fallback path.
            LoadContextMenu();
        }


        /// <summary>
        /// When the path is empty, nothing is written and none of the path fields are changed. The
        /// whole document is built in one nested expression. Each comment table row becomes an
        /// Exclusion element whose Reason attribute comes from the Comment column. A DBNull cell is
        /// turned into an empty attribute, because DBNull.ToString() is empty, and the loader then
        /// reads it back as DBNull. This keeps the round trip consistent.
        /// </summary>
        private void saveOptions(string DefaultPath)
        {
            string path = DefaultPath;
            if (path != "")
            {
                XDocument loadedData = null;
                
                //create options.cfg xml
                loadedData = new XDocument(new XElement("AccuracyAnalystProjectFile",
                                    //optioncategories parent element
                                    new XElement("Options",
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
                                            new XElement("optAbsentImageShapeColor", clsStaticOptionsForShapes.AbsentImageShapeColor) 
                                            ),
                                        new XElement("Shapes",
                                            new XElement("AAV2",
                                                new XElement("Point",
                                                    new XElement("optSLPointColor", clsStaticOptionsForShapes.aav2SLPointColor),
                                                    new XElement("optSLPointSize", clsStaticOptionsForShapes.aav2SLPointSize),
                                                    new XElement("optIDPointColor", clsStaticOptionsForShapes.aav2IDPointColor),
                                                    new XElement("optIDPointSize", clsStaticOptionsForShapes.aav2IDPointSize),
                                                    new XElement("optLabelColor", clsStaticOptionsForShapes.aav2LabelColor),
                                                    new XElement("optLabelVisible", clsStaticOptionsForShapes.aav2LabelVisible.ToString()),
                                                    new XElement("optLabelSize", clsStaticOptionsForShapes.aav2LabelSize.ToString())
                                                    )
                                                ),
                                            new XElement("Reviewer",
                                                new XElement("Point",
                                                    new XElement("optPointShapeColor", clsStaticOptionsForShapes.revPointShapeColor),
                                                    new XElement("optPointShapeSize", clsStaticOptionsForShapes.revPointShapeSize),
                                                    new XElement("optIDPointColor", clsStaticOptionsForShapes.revIDPointColor),
                                                    new XElement("optIDPointSize", clsStaticOptionsForShapes.revIDPointSize),
                                                    new XElement("optLabelColor", clsStaticOptionsForShapes.revLabelColor),
                                                    new XElement("optLabelVisible", clsStaticOptionsForShapes.revLabelVisible.ToString()),
                                                    new XElement("optLabelSize", clsStaticOptionsForShapes.revLabelSize.ToString())
                                                    ),
                                                new XElement("PolyLine",
                                                    new XElement("optPLLineColor", clsStaticOptionsForShapes.revPLLineColor),
                                                    new XElement("optPLLineWidth", clsStaticOptionsForShapes.revPLLineWidth)
                                                    ),
                                                new XElement("Polygon",
                                                    new XElement("optPGLineColor", clsStaticOptionsForShapes.revPGLineColor),
                                                    new XElement("optPGLineWidth", clsStaticOptionsForShapes.revPGLineWidth),
                                                    new XElement("optPGFillColor", clsStaticOptionsForShapes.revPGFillColor),
                                                    new XElement("optPGFillOpacity", clsStaticOptionsForShapes.revPGFillOpacity)
                                                    )
                                                ),
                                            new XElement("SurveyPlanner",
                                                new XElement("Point",
                                                    new XElement("optPointShapeColor", clsStaticOptionsForShapes.spPointShapeColor),
                                                    new XElement("optPointShapeSize", clsStaticOptionsForShapes.spPointShapeSize),
                                                    new XElement("optIDPointColor", clsStaticOptionsForShapes.spIDPointColor),
                                                    new XElement("optIDPointSize", clsStaticOptionsForShapes.spIDPointSize),
                                                    new XElement("optLabelColor", clsStaticOptionsForShapes.spLabelColor),
                                                    new XElement("optLabelVisible", clsStaticOptionsForShapes.spLabelVisible.ToString()),
                                                    new XElement("optLabelSize", clsStaticOptionsForShapes.spLabelSize.ToString())
                                                    ),
                                                new XElement("PolyLine",
                                                    new XElement("optPLLineColor", clsStaticOptionsForShapes.spPLLineColor),
                                                    new XElement("optPLLineWidth", clsStaticOptionsForShapes.spPLLineWidth)
                                                    ),
                                                new XElement("Polygon",
                                                    new XElement("optPGLineColor", clsStaticOptionsForShapes.spPGLineColor),
                                                    new XElement("optPGLineWidth", clsStaticOptionsForShapes.spPGLineWidth),
                                                    new XElement("optPGFillColor", clsStaticOptionsForShapes.spPGFillColor),
                                                    new XElement("optPGFillOpacity", clsStaticOptionsForShapes.spPGFillOpacity)
                                                    )
                                                )
                                            ),
                                        new XElement ("Comments",
                                            new XElement("AAV2",
                                                from rows in staticOptionsForComments.DataTableAAV2
                                                .AsEnumerable()
                                                select new XElement("Exclusion",
                                                    new XAttribute("Reason", rows["Comment"]),
                                                    new XAttribute("Abbreviation", rows["Abbreviation"]))
                                                ),
                                            new XElement("Reviewer",
                                                new XElement("ImageExclusion",
                                                    from rows in staticOptionsForComments.DataTableReviewImage
                                                    .AsEnumerable()
                                                    select new XElement("Exclusion",
                                                        new XAttribute("Reason", rows["Comment"]),
                                                        new XAttribute("Abbreviation", rows["Abbreviation"]))
                                                    ),
                                                new XElement("PointExclusion",
                                                    from rows in staticOptionsForComments.DataTableReviewPoint
                                                    .AsEnumerable()
                                                    select new XElement("Exclusion",
                                                        new XAttribute("Reason", rows["Comment"]),
                                                        new XAttribute("Abbreviation", rows["Abbreviation"]))
                                                    )
                                                ),
                                            new XElement("SurveyPlanner",
                                                from rows in staticOptionsForComments.DataTableSurvey
                                                .AsEnumerable()
                                                select new XElement("Exclusion",
                                                    new XAttribute("Reason", rows["Comment"]),
                                                    new XAttribute("Abbreviation", rows["Abbreviation"]))
                                                )
                                            )
                                        )
                                    )
                );
                // Save replaces any existing file at the path. If it throws, the path fields below
                // are not updated.
                loadedData.Save(path);

                //Saved in a scoped location
               _strOptionsConfig = path;
                // The saved path is copied into the _strOptionsConfig fields of the main form and
                // the survey-planning and reviewer forms, so they all refer to the file that was
                // just written.
                frmMain._strOptionsConfig = path;
                Forms.frmPlanSurveyLocations._strOptionsConfig = path;
                Forms.frmSinglePlanSurveyLocations._strOptionsConfig = path;
                Forms.frmSingleReviewer._strOptionsConfig = path;
                Forms.frmReviewer._strOptionsConfig = path;
            }

        }

       
        /// <summary>
        /// Each call builds a new ContextMenuStrip that replaces the previous one in
        /// contextMenuOptionDynamic, with one item per AAV2 comment row in table order. An item's
        /// text is the Comment column, so a DBNull comment gives an item with empty text. Every
        /// item shares mnuItem_Click, which later finds the chosen row again by matching this text.
        /// </summary>
        private void LoadContextMenu()
        {
            // Create the dynamic context
            contextMenuOptionDynamic = new ContextMenuStrip();
            contextMenuOptionDynamic.Closing += new ToolStripDropDownClosingEventHandler(contextMenuOptionDynamic_Closing);
            ToolStripMenuItem menuItem;

            for (int i = 0; i < staticOptionsForComments.DataTableAAV2.Rows.Count; i++)
            {
                menuItem = new ToolStripMenuItem();
                
                menuItem.Text = staticOptionsForComments.DataTableAAV2.Rows[i]["Comment"].ToString();

                menuItem.Click += new EventHandler(mnuItem_Click);
                contextMenuOptionDynamic.Items.Add(menuItem);
            }
        }

        /// <summary>
        /// The clicked item is matched back to its row by comparing its text with each Comment, and
        /// the first match wins. If two rows share the text "Cloud", the abbreviation always comes
        /// from the earlier row. The Reason cell is written only when _blnCellValueChanged is set
        /// and _StatusRowNumber is not negative. Clearing the flag means a second choice does
        /// nothing until it is set again. On any match the menu is closed, whether or not a value
        /// was written.
        /// </summary>
        private void mnuItem_Click(Object sender, EventArgs e)
        {
            ToolStripMenuItem newMenu = new ToolStripMenuItem();
            newMenu = (ToolStripMenuItem)sender;
            for (int i = 0; i < staticOptionsForComments.DataTableAAV2.Rows.Count; i++)
            {
                if (newMenu.Text == staticOptionsForComments.DataTableAAV2.Rows[i]["Comment"].ToString())
                {
                    if (_blnCellValueChanged)
                    {
                        if (_StatusRowNumber >= 0)
                        {
                            _globalDataTable.Rows[_StatusRowNumber]["Reason"] = staticOptionsForComments.DataTableAAV2.Rows[i]["Abbreviation"].ToString();
                            _blnCellValueChanged = false;
                            // The grid is refreshed so the new Reason shows immediately.
                            dataGridView1.Refresh();
                        }
                    }

                    contextMenuOptionDynamic.Close();

                    return;
                }
            }
        }

        /// <summary>
        /// Tables that already have exactly two columns are left alone. Any other column count,
        /// including zero on first use, gets both string columns added.
        /// </summary>
        private void initializeOptionsDataTable(DataTable dblDataTable)
        {
            if (dblDataTable.Columns.Count != 2)
            {
                dblDataTable.Columns.Add("Comment", typeof(string));
                dblDataTable.Columns.Add("Abbreviation", typeof(string));
            }
        }

        /// <summary>
        /// This runs on every close of the comment menu, including the Close call in mnuItem_Click.
        /// It fills in "OT" only when the current row's Reason is still empty, and DBNull also
        /// counts as empty because its ToString() is "". So dismissing the menu without a choice
        /// leaves "OT", while a Reason already written by mnuItem_Click is kept. The grid's current
        /// row index is used directly as a row index into _globalDataTable.
        /// </summary>
        private void contextMenuOptionDynamic_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (_globalDataTable.Rows.Count != 0)
            {
                if (_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"].ToString() == "")
                {
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "OT";

                    dataGridView1.Refresh();

                    // The grid's own context menu is closed as well, but only on this path, when a
                    // default was just written.
                    contextMenuDataGrid.Close();
                }
            }

        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveProjectAs();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveProject();
        }


        /// <summary>
        /// Passes the grid's current row index to drawCircles.
        /// </summary>
        public void updateAxmap()
        {
            drawCircles(dataGridView1.CurrentCellAddress.Y);
        }

        /// <summary>
        /// Opens the shapefile with no callback and accepts the plain, Z and M polygon types. The
        /// non-short-circuit | evaluates all three comparisons, with the same result as ||. Any
        /// other type shows a message naming the actual type and returns false. The shapefile is
        /// closed in both branches before returning.
        /// </summary>
        private bool CheckPolygonShapefileType(String strSHPFileName)
        {
            MapWinGIS.Shapefile axMapShapefile = new MapWinGIS.Shapefile();
            axMapShapefile.Open(strSHPFileName, null);

            if (axMapShapefile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGON | axMapShapefile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONZ | axMapShapefile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONM)
            {
                axMapShapefile.Close();
                return true;
            }
            else
            {
                MessageBox.Show("Shapefile is of type " +  axMapShapefile.ShapefileType.ToString() 
                    + ". \n Select a Shapefile of Polygon / PolygonZ / PolygonM format.");
                axMapShapefile.Close();
                return false;
            }

        }
    }
}
