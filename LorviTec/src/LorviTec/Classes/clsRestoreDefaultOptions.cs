/*
 * Resets the program's shared option state to built-in defaults. It writes straight into static
 * fields of several option classes and appends default rows to the comment tables. Folder paths
 * come from the running executable and the user's documents folder. Shape colors are stored as OLE
 * color numbers, and each comment category gets its own list of comment/abbreviation pairs.
 * Everything runs in one try block, so an exception stops the reset part way, and values written
 * before the failure stay in place.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

#endregion

namespace LorviTec.Classes
{
  internal class clsRestoreDefaultOptions
  {
    /// <summary>
    /// Returns true only after every assignment and row insertion below has completed; any
    /// exception at any step makes it return false instead.
    /// </summary>
    public bool restoreDefaultOptions()
    {
      bool blnRestorationOptionsSuccessful = false;

      try
      {
        // Both paths end in a backslash so a file name can be appended directly; the project path
        // is the current user's documents folder.
        string strAAProjectPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";
        string strAAHomePath = Path.GetDirectoryName(Application.ExecutablePath) + @"\";

        //OPTIONS GENERAL
        staticGeneralProjectOptions.strAAHomePath = strAAHomePath;
        // CommonAppDataPath is supplied by WinForms as a per-product folder under the shared
        // application data location.
        staticGeneralProjectOptions.strOptionsCFGPath = Application.CommonAppDataPath;

        // All project working folders start out pointing at the same documents folder.
        staticGeneralProjectOptions.strAAProjectPath = strAAProjectPath;
        staticGeneralProjectOptions.strShapesPath = strAAProjectPath;
        staticGeneralProjectOptions.strImagesPath = strAAProjectPath;
        staticGeneralProjectOptions.strReportsPath = strAAProjectPath;
        staticGeneralProjectOptions.strChunkImagePath = strAAProjectPath;
        staticGeneralProjectOptions.strGraphicExportPath = strAAProjectPath;
        staticGeneralProjectOptions.strAncillaryShapePath = strAAProjectPath; 
        staticGeneralProjectOptions.intSDMethod = 1;//Sample deviation is activated by default

        //SHAPES OPTIONS
        clsStaticOptionsForShapes.CorruptImageShapeColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
        // ToOle packs a color as 0x00BBGGRR, so blue sits in the high byte: Black gives 0, Red
        // gives 255 and Lime gives 65280. These values are never negative, so Convert.ToUInt32
        // does not overflow.
        clsStaticOptionsForShapes.AbsentImageShapeColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Silver));

        // The aav2, rev and sp groups are separate fields; rev and sp receive identical defaults
        // here, but each can later be changed without affecting the other.
        clsStaticOptionsForShapes.aav2IDPointColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Red));
        clsStaticOptionsForShapes.aav2IDPointSize = 2;
        clsStaticOptionsForShapes.aav2SLPointColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Lime));
        clsStaticOptionsForShapes.aav2SLPointSize = 2;
        clsStaticOptionsForShapes.aav2LabelColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
        clsStaticOptionsForShapes.aav2LabelVisible = true;
        clsStaticOptionsForShapes.aav2LabelSize = 8;

        clsStaticOptionsForShapes.revIDPointColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Red));
        clsStaticOptionsForShapes.revIDPointSize = 2;
        clsStaticOptionsForShapes.revPGFillColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Lime));
        // Opacity is given as a fraction, here one tenth.
        clsStaticOptionsForShapes.revPGFillOpacity = .1f;
        clsStaticOptionsForShapes.revPGLineColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
        clsStaticOptionsForShapes.revPGLineWidth = 1;
        // FromArgb(255, 255, 191) is a pale yellow; as an OLE color it becomes 0xBFFFFF, that is
        // 12582911.
        clsStaticOptionsForShapes.revPLLineColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(255, 255, 191)));
        clsStaticOptionsForShapes.revPLLineWidth = 2;
        clsStaticOptionsForShapes.revLabelColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
        clsStaticOptionsForShapes.revPointShapeColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Orange));
        clsStaticOptionsForShapes.revPointShapeSize = 6;
        clsStaticOptionsForShapes.revLabelVisible = true;
        clsStaticOptionsForShapes.revLabelSize = 8;

        clsStaticOptionsForShapes.spIDPointColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Red));
        clsStaticOptionsForShapes.spIDPointSize = 2;
        clsStaticOptionsForShapes.spPGFillColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Lime));
        clsStaticOptionsForShapes.spPGFillOpacity = .1f;
        clsStaticOptionsForShapes.spPGLineColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
        clsStaticOptionsForShapes.spPGLineWidth = 1;
        clsStaticOptionsForShapes.spPLLineColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(255, 255, 191)));
        clsStaticOptionsForShapes.spPLLineWidth = 2;
        clsStaticOptionsForShapes.spLabelColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
        clsStaticOptionsForShapes.spPointShapeColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Orange));
        clsStaticOptionsForShapes.spPointShapeSize = 6;
        clsStaticOptionsForShapes.spLabelVisible = true;
        clsStaticOptionsForShapes.spLabelSize = 8;

        //COMMENTS OPTIONS
        DataRow DR = null;

        //this application defined standards
        //AA-V2 Points
        DR = staticOptionsForComments.DataTableAAV2.NewRow();
        // Rows are appended without clearing the tables first, so calling this method twice leaves
        // every default comment in its table twice. Column names must match the table exactly or
        // the indexer throws and the whole reset returns false.
        DR["Comment"] = "Ambigious location";
        DR["Abbreviation"] = "AL";
        staticOptionsForComments.DataTableAAV2.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableAAV2.NewRow();
        DR["Comment"] = "Obscured location";
        DR["Abbreviation"] = "OL";
        staticOptionsForComments.DataTableAAV2.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableAAV2.NewRow();
        DR["Comment"] = "Above ground location";
        DR["Abbreviation"] = "AG";
        staticOptionsForComments.DataTableAAV2.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableAAV2.NewRow();
        DR["Comment"] = "Damaged location";
        DR["Abbreviation"] = "DL";
        staticOptionsForComments.DataTableAAV2.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableAAV2.NewRow();
        DR["Comment"] = "Other location";
        DR["Abbreviation"] = "OT";
        staticOptionsForComments.DataTableAAV2.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableAAV2.NewRow();
        DR["Comment"] = "Out of bounds";
        DR["Abbreviation"] = "OB";
        staticOptionsForComments.DataTableAAV2.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableAAV2.NewRow();
        DR["Comment"] = "Outlier";
        DR["Abbreviation"] = "OU";
        staticOptionsForComments.DataTableAAV2.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableAAV2.NewRow();
        DR["Comment"] = "Blunder";
        DR["Abbreviation"] = "BL";
        staticOptionsForComments.DataTableAAV2.Rows.Add(DR);

        //Review Image
        DR = staticOptionsForComments.DataTableReviewImage.NewRow();
        // Abbreviations are unique within each table but repeat across tables (OT, BL, CL), so an
        // abbreviation alone does not identify a comment unless its table is known.
        DR["Comment"] = "Image Quality Poor";
        DR["Abbreviation"] = "IQ";
        staticOptionsForComments.DataTableReviewImage.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewImage.NewRow();
        DR["Comment"] = "Obscured areas or Cloud cover";
        DR["Abbreviation"] = "CL";
        staticOptionsForComments.DataTableReviewImage.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewImage.NewRow();
        DR["Comment"] = "Improper color balance";
        DR["Abbreviation"] = "IC";
        staticOptionsForComments.DataTableReviewImage.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewImage.NewRow();
        DR["Comment"] = "Cut-line needs adjustment";
        DR["Abbreviation"] = "CA";
        staticOptionsForComments.DataTableReviewImage.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewImage.NewRow();
        DR["Comment"] = "Edge / Feature mismatch across tiles";
        DR["Abbreviation"] = "EM";
        staticOptionsForComments.DataTableReviewImage.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewImage.NewRow();
        DR["Comment"] = "Acquisition time of day / illumination problem";
        DR["Abbreviation"] = "IP";
        staticOptionsForComments.DataTableReviewImage.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewImage.NewRow();
        DR["Comment"] = "Other";
        DR["Abbreviation"] = "OT";
        staticOptionsForComments.DataTableReviewImage.Rows.Add(DR);

        //Review Point
        DR = staticOptionsForComments.DataTableReviewPoint.NewRow();
        // The review point table gets nine defaults; its CL means "Cut Line", while the image
        // table uses CL for cloud cover and the survey table for control.
        DR["Comment"] = "Clouds";
        DR["Abbreviation"] = "CD";
        staticOptionsForComments.DataTableReviewPoint.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewPoint.NewRow();
        DR["Comment"] = "Elevation Smear";
        DR["Abbreviation"] = "ES";
        staticOptionsForComments.DataTableReviewPoint.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewPoint.NewRow();
        DR["Comment"] = "Cut Line";
        DR["Abbreviation"] = "CL";
        staticOptionsForComments.DataTableReviewPoint.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewPoint.NewRow();
        DR["Comment"] = "Building Lean";
        DR["Abbreviation"] = "BL";
        staticOptionsForComments.DataTableReviewPoint.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewPoint.NewRow();
        DR["Comment"] = "Water Flare";
        DR["Abbreviation"] = "WF";
        staticOptionsForComments.DataTableReviewPoint.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewPoint.NewRow();
        DR["Comment"] = "Illumination";
        DR["Abbreviation"] = "IL";
        staticOptionsForComments.DataTableReviewPoint.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewPoint.NewRow();
        DR["Comment"] = "Image Gap";
        DR["Abbreviation"] = "IG";
        staticOptionsForComments.DataTableReviewPoint.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewPoint.NewRow();
        DR["Comment"] = "Bridge";
        DR["Abbreviation"] = "BR";
        staticOptionsForComments.DataTableReviewPoint.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableReviewPoint.NewRow();
        DR["Comment"] = "Color / Tone";
        DR["Abbreviation"] = "CT";
        staticOptionsForComments.DataTableReviewPoint.Rows.Add(DR);

        //Survey
        DR = staticOptionsForComments.DataTableSurvey.NewRow();
        DR["Comment"] = "CheckPoint";
        DR["Abbreviation"] = "CP";
        staticOptionsForComments.DataTableSurvey.Rows.Add(DR);

        DR = staticOptionsForComments.DataTableSurvey.NewRow();
        DR["Comment"] = "Control";
        DR["Abbreviation"] = "CL";
        staticOptionsForComments.DataTableSurvey.Rows.Add(DR);

        // The slider defaults are stored as doubles: an increment of 50 and a step count of 500.
        clsOptionsFixedScaleReview.dblSliderIncrements = 50;
        clsOptionsFixedScaleReview.dblSliderSteps = 500;

        blnRestorationOptionsSuccessful = true;
        return blnRestorationOptionsSuccessful;
      }
      catch(Exception)
      {
        // Every exception type is caught here, including a null table or a missing column; the
        // message carries no detail, so the user is not told the cause.
        MessageBox.Show("Error Loading Default Options.", "Error!");
        blnRestorationOptionsSuccessful = false;
        return blnRestorationOptionsSuccessful;
      }
    }
  }
}
