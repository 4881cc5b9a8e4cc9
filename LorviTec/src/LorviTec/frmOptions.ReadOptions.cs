/*
 * Copies the options form's controls into the shared static settings that other code reads: folder
 * paths and a method number go to staticGeneralProjectOptions, shape colours, sizes, opacities and
 * label flags go to clsStaticOptionsForShapes, and slider settings go to
 * clsOptionsFixedScaleReview. populateOptionsClass does the copying, and colour text boxes hold
 * either a colour name or an "R,G,B" triple, which splitRGB turns into numbers. Stored colours are
 * OLE-packed unsigned values, and convertUintToRGB turns such a value back into the "R,G,B" text
 * that splitRGB reads. assignBlnValues sets, separately for the sp and rev colour groups, whether
 * any of four colours has been chosen.
 */
using System;
using System.Drawing;
using MapWinGIS;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace LorviTec
{
    public partial class frmOptions : Form
    {
        //need to get here and set clsoptions according to defaults and 
        //already selected data.

        public void populateOptionsClass()
        {
            // Each path is copied only when its box holds a real entry. An empty box or the
            // "Browse..." placeholder leaves the value already in staticGeneralProjectOptions as
            // it was, so a path loaded earlier is not wiped by an untouched box. The same rule
            // applies to all nine paths below.
            if (txtGeneralAncillaryShapePath.Text != "" && txtGeneralAncillaryShapePath.Text != "Browse...")
            {
                staticGeneralProjectOptions.strAncillaryShapePath = txtGeneralAncillaryShapePath.Text;
            }
            if (txtAAHomePath.Text != "" && txtAAHomePath.Text != "Browse...")
            {
                staticGeneralProjectOptions.strAAHomePath = txtAAHomePath.Text;
            }
            if (txtOptionsCFGPath.Text != "" && txtOptionsCFGPath.Text != "Browse...")
            {
                staticGeneralProjectOptions.strOptionsCFGPath = txtOptionsCFGPath.Text;
            }
            if (txtAAProjectPath.Text != "" && txtAAProjectPath.Text != "Browse...")
            {
                staticGeneralProjectOptions.strAAProjectPath = txtAAProjectPath.Text;
            }
            if (txtShapesPath.Text != "" && txtShapesPath.Text != "Browse...")
            {
                staticGeneralProjectOptions.strShapesPath = txtShapesPath.Text;
            }
            if (txtImagesPath.Text != "" && txtImagesPath.Text != "Browse...")
            {
                staticGeneralProjectOptions.strImagesPath = txtImagesPath.Text;
            }
            if (txtReportsPath.Text != "" && txtReportsPath.Text != "Browse...")
            {
                staticGeneralProjectOptions.strReportsPath = txtReportsPath.Text;
            }
            if (txtChunkImagePath.Text != "" && txtChunkImagePath.Text != "Browse...")
            {
                staticGeneralProjectOptions.strChunkImagePath = txtChunkImagePath.Text;
            }
            if (txtGraphicExportPath.Text != "" && txtGraphicExportPath.Text != "Browse...")
            {
                staticGeneralProjectOptions.strGraphicExportPath = txtGraphicExportPath.Text;
            }
            // The first radio button maps to 1 and the second to 3, so no 2 is ever stored here.
            // If neither button is checked, intSDMethod keeps whatever value it already had.
            if (rbSDMethod1.Checked || rbSDMethod2.Checked)
            {
                if (rbSDMethod1.Checked)
                {
                    staticGeneralProjectOptions.intSDMethod = 1;
                }
                else if (rbSDMethod2.Checked)
                {
                    staticGeneralProjectOptions.intSDMethod = 3;
                }
                else
                {
                    staticGeneralProjectOptions.intSDMethod = 1;
                }
            }
            
            //v3.5.0 giving back the static color used for image corruption and absence shapes
            if ((txtCorruptImageShapeColor.Text != "Choose...") && (txtCorruptImageShapeColor.Text != ""))
            {
                // Each colour box is read the same way. Text with no comma is taken as a colour
                // name, text with a comma is taken as an "R,G,B" triple, and an empty box or the
                // "Choose..." placeholder falls back to a fixed default colour. The result is
                // stored as an OLE colour, which ColorTranslator.ToOle packs as red in the low
                // byte, then green, then blue (0x00BBGGRR).
                if (txtCorruptImageShapeColor.Text.IndexOf(',') == -1)
                {
                    // Color.FromName does not throw on a name it does not recognise: it yields a
                    // colour whose ARGB is 0, so the stored value becomes 0 (black) rather than an
                    // error.
                    clsStaticOptionsForShapes.CorruptImageShapeColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtCorruptImageShapeColor.Text)));
                }
                else
                {
                    int[] rgbCorruptImageValues = splitRGB(txtCorruptImageShapeColor.Text);
                    // Example: "255,128,0" splits to {255,128,0}, and ToOle gives 255 + 128*256 +
                    // 0*65536 = 33023. A component outside 0–255 makes Color.FromArgb throw
                    // ArgumentException, which stops the rest of this method.
                    clsStaticOptionsForShapes.CorruptImageShapeColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbCorruptImageValues[0], rgbCorruptImageValues[1], rgbCorruptImageValues[2])));
                }
            }
            else
            {
                // The default is used for both the empty and the placeholder case, so the static
                // field is always overwritten. This differs from the path boxes above, which keep
                // their earlier value.
                clsStaticOptionsForShapes.CorruptImageShapeColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
            }

            // Same name-or-triple parsing as above; only the field and the default colour (silver
            // here) change.
            if ((txtAbsentImageShapeColor.Text != "Choose...") && (txtAbsentImageShapeColor.Text != ""))
            {
                if (txtAbsentImageShapeColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.AbsentImageShapeColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtAbsentImageShapeColor.Text)));
                }
                else
                {
                    int[] rgbAbsentImageValues = splitRGB(txtAbsentImageShapeColor.Text);
                    clsStaticOptionsForShapes.AbsentImageShapeColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbAbsentImageValues[0], rgbAbsentImageValues[1], rgbAbsentImageValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.AbsentImageShapeColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Silver));
            }

            // Each of the colour blocks from here down follows the same pattern, each with its own
            // default colour: red, lime, black or orange, or the cream-like ARGB fill used by the
            // two polygon fills.
            if ((txtAAV2LabelColor.Text != "Choose...") && (txtAAV2LabelColor.Text != ""))
            {
                if (txtAAV2LabelColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.aav2LabelColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtAAV2LabelColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtAAV2LabelColor.Text);
                    clsStaticOptionsForShapes.aav2LabelColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.aav2LabelColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Red));
            }
            if ((txtAAV2SLPointColor.Text != "Choose...") && (txtAAV2SLPointColor.Text != ""))
            {
                if (txtAAV2SLPointColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.aav2SLPointColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtAAV2SLPointColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtAAV2SLPointColor.Text);
                    clsStaticOptionsForShapes.aav2SLPointColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.aav2SLPointColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Lime));
            }
            if ((txtAAV2IDPointColor.Text != "Choose...") && (txtAAV2IDPointColor.Text != ""))
            {
                if (txtAAV2IDPointColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.aav2IDPointColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtAAV2IDPointColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtAAV2IDPointColor.Text);
                    clsStaticOptionsForShapes.aav2IDPointColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.aav2IDPointColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Red));
            }
            if ((txtSPLabelColor.Text != "Choose...") && (txtSPLabelColor.Text != ""))
            {
                if (txtSPLabelColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.spLabelColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtSPLabelColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtSPLabelColor.Text);
                    clsStaticOptionsForShapes.spLabelColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.spLabelColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Red));
            }
            if ((txtSPIDPointColor.Text != "Choose...") && (txtSPIDPointColor.Text != ""))
            {
                if (txtSPIDPointColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.spIDPointColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtSPIDPointColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtSPIDPointColor.Text);
                    clsStaticOptionsForShapes.spIDPointColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.spIDPointColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Red));
            }
            if ((txtSPPLLineColor.Text != "Choose...") && (txtSPPLLineColor.Text != ""))
            {
                if (txtSPPLLineColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.spPLLineColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtSPPLLineColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtSPPLLineColor.Text);
                    clsStaticOptionsForShapes.spPLLineColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.spPLLineColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
            }
            if ((txtSPPGLineColor.Text != "Choose...") && (txtSPPGLineColor.Text != ""))
            {
                if (txtSPPGLineColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.spPGLineColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtSPPGLineColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtSPPGLineColor.Text);
                    clsStaticOptionsForShapes.spPGLineColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.spPGLineColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
            }
            if ((txtSPPGFillColor.Text != "Choose...") && (txtSPPGFillColor.Text != ""))
            {
                if (txtSPPGFillColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.spPGFillColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtSPPGFillColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtSPPGFillColor.Text);
                    clsStaticOptionsForShapes.spPGFillColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                // The alpha of 255 is dropped by ToOle, so only the red, green and blue channels
                // reach the stored value. This is also why a colour given as a triple never
                // carries an opacity; fill opacity is set separately below.
                clsStaticOptionsForShapes.spPGFillColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(255, 241, 236, 205)));
            }
            if ((txtspPointShapeColor.Text != "Choose...") && (txtspPointShapeColor.Text != ""))
            {
                if (txtspPointShapeColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.spPointShapeColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtspPointShapeColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtspPointShapeColor.Text);
                    clsStaticOptionsForShapes.spPointShapeColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.spPointShapeColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Orange));
            }
            if ((txtrevPointShapeColor.Text != "Choose...") && (txtrevPointShapeColor.Text != ""))
            {
                if (txtrevPointShapeColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.revPointShapeColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtrevPointShapeColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtrevPointShapeColor.Text);
                    clsStaticOptionsForShapes.revPointShapeColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.revPointShapeColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Orange));
            }
            if ((txtRevLabelColor.Text != "Choose...") && (txtRevLabelColor.Text != ""))
            {
                if (txtRevLabelColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.revLabelColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtRevLabelColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtRevLabelColor.Text);
                    clsStaticOptionsForShapes.revLabelColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.revLabelColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Red));
            }
            if ((txtREVIDPointColor.Text != "Choose...") && (txtREVIDPointColor.Text != ""))
            {
                if (txtREVIDPointColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.revIDPointColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtREVIDPointColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtREVIDPointColor.Text);
                    clsStaticOptionsForShapes.revIDPointColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.revIDPointColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Red));
            }
            if ((txtREVPLLineColor.Text != "Choose...") && (txtREVPLLineColor.Text != ""))
            {
                if (txtREVPLLineColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.revPLLineColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtREVPLLineColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtREVPLLineColor.Text);
                    clsStaticOptionsForShapes.revPLLineColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.revPLLineColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
            }
            if ((txtREVPGLineColor.Text != "Choose...") && (txtREVPGLineColor.Text != ""))
            {
                if (txtREVPGLineColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.revPGLineColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtREVPGLineColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtREVPGLineColor.Text);
                    clsStaticOptionsForShapes.revPGLineColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.revPGLineColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
            }
            if ((txtREVPGFillColor.Text != "Choose...") && (txtREVPGFillColor.Text != ""))
            {
                if (txtREVPGFillColor.Text.IndexOf(',') == -1)
                {
                    clsStaticOptionsForShapes.revPGFillColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromName(txtREVPGFillColor.Text)));
                }
                else
                {
                    int[] rgbPointValues = splitRGB(txtREVPGFillColor.Text);
                    clsStaticOptionsForShapes.revPGFillColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(rgbPointValues[0], rgbPointValues[1], rgbPointValues[2])));
                }
            }
            else
            {
                clsStaticOptionsForShapes.revPGFillColor = System.Convert.ToUInt32(ColorTranslator.ToOle(Color.FromArgb(255, 241, 236, 205)));
            }

            // Sizes are parsed straight from the combo box text. Empty or non-numeric text throws
            // FormatException, and values outside the Int16 range throw OverflowException. Because
            // fields are written one by one, a throw here leaves the earlier fields updated and
            // the later ones unchanged.
            clsStaticOptionsForShapes.aav2IDPointSize = System.Convert.ToInt16(cbAAV2IDPointSize.Text);
            clsStaticOptionsForShapes.aav2SLPointSize = System.Convert.ToInt16(cbAAV2SLPointSize.Text);

            // The checkbox state is copied as is, both true and false, so this flag always mirrors
            // the control.
            if (cbAAV3LabelVisible.Checked)
            {
                clsStaticOptionsForShapes.aav2LabelVisible = true;
            }
            else
            {
                clsStaticOptionsForShapes.aav2LabelVisible = false;
            }
            clsStaticOptionsForShapes.aav2LabelSize = System.Convert.ToInt16(cbAAV3LabelSize.Text);
            clsStaticOptionsForShapes.spIDPointSize = System.Convert.ToInt16(cbSPIDPointSize.Text);
            clsStaticOptionsForShapes.spPLLineWidth = System.Convert.ToInt16(cbSPPLLineWidth.Text);
            clsStaticOptionsForShapes.spPGLineWidth = System.Convert.ToInt16(cbSPPGLineWidth.Text);
            // Unlike the other sizes, this value is parsed as unsigned, so negative text throws
            // OverflowException here while the matching rev size parses as Int16.
            clsStaticOptionsForShapes.spPointShapeSize = System.Convert.ToUInt16(cbspPointShapeSize.Text);
            clsStaticOptionsForShapes.spPGFillOpacity = System.Convert.ToSingle(Convert.ToDouble(cbSPPGFillOpacity.Text) / 100);
            if (cbSPLabelVisible.Checked)
            {
                clsStaticOptionsForShapes.spLabelVisible = true;
            }
            else
            {
                clsStaticOptionsForShapes.spLabelVisible = false;
            }
            clsStaticOptionsForShapes.spLabelSize = System.Convert.ToInt16(cbSPLabelSize.Text);
            clsStaticOptionsForShapes.revIDPointSize = System.Convert.ToInt16(cbREVIDPointSize.Text);
            clsStaticOptionsForShapes.revPLLineWidth = System.Convert.ToInt16(cbREVPLLineWidth.Text);
            clsStaticOptionsForShapes.revPGLineWidth = System.Convert.ToInt16(cbREVPGLineWidth.Text);
            // Parsed as a signed Int16, unlike spPointShapeSize, which is parsed as unsigned.
            clsStaticOptionsForShapes.revPointShapeSize = System.Convert.ToInt16(cbrevPointShapeSize.Text);
            // Same percentage-to-fraction conversion as the sp fill opacity.
            clsStaticOptionsForShapes.revPGFillOpacity = System.Convert.ToSingle(Convert.ToDouble(cbREVPGFillOpacity.Text) / 100);
            if (cbReviewLabelVisible.Checked)
            {
                clsStaticOptionsForShapes.revLabelVisible = true;
            }
            else
            {
                clsStaticOptionsForShapes.revLabelVisible = false;
            }
            clsStaticOptionsForShapes.revLabelSize = System.Convert.ToInt16(cbRevLabelSize.Text);

            // The first checked button in this chain wins. If none of the five is checked,
            // dblSliderIncrements keeps its previous value.
            if (btnSliderIncrement10.Checked)
            {
                clsOptionsFixedScaleReview.dblSliderIncrements = 10;
            }
            else if (btnSliderIncrement20.Checked)
            {
                clsOptionsFixedScaleReview.dblSliderIncrements = 20;
            }
            else if (btnSliderIncrement25.Checked)
            {
                clsOptionsFixedScaleReview.dblSliderIncrements = 25;
            }
            else if (btnSliderIncrement50.Checked)
            {
                clsOptionsFixedScaleReview.dblSliderIncrements = 50;
            }
            else if (btnSliderIncrement100.Checked)
            {
                clsOptionsFixedScaleReview.dblSliderIncrements = 100;
            }
            // The step count follows the same rule: the first checked of the three buttons is
            // used, and none checked leaves dblSliderSteps unchanged.
            if (btnSliderSteps100.Checked)
            {
                clsOptionsFixedScaleReview.dblSliderSteps = 100;
            }
            else if (btnSliderSteps250.Checked)
            {
                clsOptionsFixedScaleReview.dblSliderSteps = 250;
            }
            else if (btnSliderSteps500.Checked)
            {
                clsOptionsFixedScaleReview.dblSliderSteps = 500;
            }
        }
        //accepts rgb values 0,0,0 ect and returns an int array....
        public int[] splitRGB(string strRGBvalue)
        {
            // Returns {R, G, B} in the order the text gives them, which is the order
            // Color.FromArgb(r, g, b) expects in populateOptionsClass.
            int[] intRGB = new int[3];
            string[] strRGB = new string[3];
            // The array returned by Split replaces the one allocated above. Text with fewer than
            // three parts throws IndexOutOfRangeException below, and any parts after the third are
            // ignored.
            strRGB = strRGBvalue.Split(',');
            // Convert.ToInt16 accepts spaces around the digits, so "255, 128, 0" parses the same
            // as "255,128,0". Non-numeric parts throw FormatException. The 0–255 range is not
            // checked here, so it is only enforced later by Color.FromArgb.
            intRGB[0] = System.Convert.ToInt16(strRGB[0]);
            intRGB[1] = System.Convert.ToInt16(strRGB[1]);
            intRGB[2] = System.Convert.ToInt16(strRGB[2]);
            return intRGB;
        }
        //added for v3.4.0/86a to assign boolean values to whether they use or not the new shape creator options.
        public void assignBlnValues()
        {
            // The sp colour options count as in use if at least one of these four boxes (ID point,
            // polygon fill, polygon line, polyline line) holds a real value. The flag is false
            // only when all four are empty or still show "Choose...". The label and point-shape
            // colour boxes do not affect this flag.
            if ((string.IsNullOrEmpty(txtSPIDPointColor.Text) || (txtSPIDPointColor.Text == "Choose...")) &&
                    (string.IsNullOrEmpty(txtSPPGFillColor.Text) || (txtSPPGFillColor.Text == "Choose...")) &&
                    (string.IsNullOrEmpty(txtSPPGLineColor.Text) || (txtSPPGLineColor.Text == "Choose...")) &&
                    (string.IsNullOrEmpty(txtSPPLLineColor.Text) || (txtSPPLLineColor.Text == "Choose...")))
            {
                clsStaticOptionsForShapes.blnspUseColorOptions = false;
            }
            else
            {
                clsStaticOptionsForShapes.blnspUseColorOptions = true;
            }
            // Same test for the rev group: the flag is true as soon as any one of its four boxes
            // has been filled in.
            if ((string.IsNullOrEmpty(txtREVIDPointColor.Text) || (txtREVIDPointColor.Text == "Choose...")) &&
                    (string.IsNullOrEmpty(txtREVPGFillColor.Text) || (txtREVPGFillColor.Text == "Choose...")) &&
                    (string.IsNullOrEmpty(txtREVPGLineColor.Text) || (txtREVPGLineColor.Text == "Choose...")) &&
                    (string.IsNullOrEmpty(txtREVPLLineColor.Text) || (txtREVPLLineColor.Text == "Choose...")))
            {
                clsStaticOptionsForShapes.blnrevUseColorOptions = false;
            }
            else
            {
                clsStaticOptionsForShapes.blnrevUseColorOptions = true;
            }
        }
        //helper function to convert color.fromargb to rgb string values
        public string convertUintToRGB(uint savedColor)
        {
            string[] savedRGB = new string[3];
            string spPointColor;
            // The stored value is OLE-packed (0x00BBGGRR), but Color.FromArgb(int) reads it as
            // ARGB. As a result, the Color's B property holds the original red and its R property
            // holds the original blue. Values above Int32.MaxValue make Convert.ToInt32 throw
            // OverflowException.
            Color rgbc = Color.FromArgb(System.Convert.ToInt32(savedColor));
            // The channels are read in B, G, R order to undo that swap. Example: 33023
            // (0x000080FF) gives B=255, G=128, R=0, which becomes "255,128,0", the original red,
            // green and blue.
            savedRGB[0] = rgbc.B.ToString();
            savedRGB[1] = rgbc.G.ToString();
            savedRGB[2] = rgbc.R.ToString();
            if (rgbc.IsNamedColor)
            {
                spPointColor = rgbc.Name;
            }
            else
            {
                // The output uses the "R,G,B" comma form that populateOptionsClass recognises by
                // its comma and passes to splitRGB. A colour saved with convertUintToRGB and shown
                // in a text box therefore converts back to the same stored value.
                spPointColor = savedRGB[0] + "," + savedRGB[1] + "," + savedRGB[2];
            }
            return spPointColor;
        }
    }
}
