/*
 * Fills the options dialog from shared static option classes, lets the user change folders,
 * colours and comment abbreviations, and writes the result back. populateDefaultShapeOptions and
 * populateFixedScaleReviewOptions copy values from clsStaticOptionsForShapes,
 * staticGeneralProjectOptions and clsOptionsFixedScaleReview into text boxes, combo boxes, check
 * boxes and radio buttons. The defaults button empties the static comment tables, restores the
 * defaults and then refills both the fields and the form's private table copies. Each edit button
 * checks its grid before switching it into or out of edit mode. Saving runs four steps in order,
 * from reading the form to updating the static class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using LorviTec.Classes;

namespace LorviTec
{
    public partial class frmOptions
    {
        /// <summary>
        /// Copies every shape, path and label option from the static classes into the form
        /// controls. Colours go through convertUintToRGB before they reach a text box. A path that
        /// is null or a size that is not positive leaves the control alone or falls back to a fixed
        /// combo index. The defaults button calls this again after a restore, so it must only read
        /// the static classes and never depend on what the controls already show.
        /// </summary>
        public void populateDefaultShapeOptions()
        {
            // The corrupt-image and absent-image colours are shown as converted text; the uint
            // locals are not read again in this method.
            uint normallLineColorTemp = clsStaticOptionsForShapes.CorruptImageShapeColor;
            txtCorruptImageShapeColor.Text = convertUintToRGB(clsStaticOptionsForShapes.CorruptImageShapeColor);
            uint pointShapeColorTemp = clsStaticOptionsForShapes.AbsentImageShapeColor;
            txtAbsentImageShapeColor.Text = convertUintToRGB(clsStaticOptionsForShapes.AbsentImageShapeColor);

            // Project Settings tab
            // This is the default, may be overidden at startup or open project by reading from the project file
            if (staticGeneralProjectOptions.strAncillaryShapePath != null)
            {
                // A null path skips the assignment, so the text box keeps whatever text it already
                // had, whether from the designer or from an earlier fill.
                txtGeneralAncillaryShapePath.Text = staticGeneralProjectOptions.strAncillaryShapePath;
            }
            if (staticGeneralProjectOptions.strAAHomePath != null)
            {
                txtAAHomePath.Text = staticGeneralProjectOptions.strAAHomePath;
            }
            // The config path is rebuilt on every call from Application.CommonAppDataPath plus
            // Options.conf. This overwrites the static field as a side effect, so the box always
            // shows that location and not any value set earlier.
            staticGeneralProjectOptions.strOptionsCFGPath = "";
            staticGeneralProjectOptions.strOptionsCFGPath = Application.CommonAppDataPath + "\\Options.conf";
            if (staticGeneralProjectOptions.strOptionsCFGPath != null)
            {
                txtOptionsCFGPath.Text = staticGeneralProjectOptions.strOptionsCFGPath;
            }
            if (staticGeneralProjectOptions.strAAProjectPath != null)
            {
                txtAAProjectPath.Text = staticGeneralProjectOptions.strAAProjectPath;
            }
            if (staticGeneralProjectOptions.strShapesPath != null)
            {
                txtShapesPath.Text = staticGeneralProjectOptions.strShapesPath;
            }
            if (staticGeneralProjectOptions.strImagesPath != null)
            {
                txtImagesPath.Text = staticGeneralProjectOptions.strImagesPath;
            }
           

            if (staticGeneralProjectOptions.strReportsPath != null)
            {
                txtReportsPath.Text = staticGeneralProjectOptions.strReportsPath;
            }
            if (staticGeneralProjectOptions.strChunkImagePath != null)
            {
                txtChunkImagePath.Text = staticGeneralProjectOptions.strChunkImagePath;
            }
            if (staticGeneralProjectOptions.strGraphicExportPath != null)
            {
                txtGraphicExportPath.Text = staticGeneralProjectOptions.strGraphicExportPath;
            }
            // Only intSDMethod 3 selects rbSDMethod2; 1 and every other value select rbSDMethod1.
            // For example, a stored value of 2 checks rbSDMethod1.
            int intSDMethodTemp = staticGeneralProjectOptions.intSDMethod;
            if (staticGeneralProjectOptions.intSDMethod == 1)
            {
                rbSDMethod1.Checked = true;
            }
            else if (staticGeneralProjectOptions.intSDMethod == 3)
            {
                rbSDMethod2.Checked = true;
            }
            else
            {
                rbSDMethod1.Checked = true;
            }

            //Shapefile Options - AVV2 comment layer
            // set index of combo box with text from default options
            uint aav2LabelColorTemp = clsStaticOptionsForShapes.aav2LabelColor;
            // The AAV2 comment layer label, ID point and SL point colours each go through the same
            // convertUintToRGB conversion.
            txtAAV2LabelColor.Text = convertUintToRGB(clsStaticOptionsForShapes.aav2LabelColor);
            uint aav2IDPointColorTemp = clsStaticOptionsForShapes.aav2IDPointColor;
            if (true)
            {
                txtAAV2IDPointColor.Text = convertUintToRGB(clsStaticOptionsForShapes.aav2IDPointColor);
            }
            uint aav2SLPointColorTemp = clsStaticOptionsForShapes.aav2SLPointColor;
            if (true)
            {
                txtAAV2SLPointColor.Text = convertUintToRGB(clsStaticOptionsForShapes.aav2SLPointColor);
            }
            // if the option is not set then a default entry of the combobox is selected.
            if (clsStaticOptionsForShapes.aav2IDPointSize > 0)
            {
                // A size above zero is written into the combo's text even when it is not one of
                // the listed items. For example, 7 shows as "7".
                cbAAV2IDPointSize.Text = clsStaticOptionsForShapes.aav2IDPointSize.ToString();
            }
            else
            {
                // A size of zero or less selects the combo entry at index 1, whatever item the
                // designer placed there.
                cbAAV2IDPointSize.SelectedIndex = 1;
            }
            if (clsStaticOptionsForShapes.aav2SLPointSize > 0)
            {
                cbAAV2SLPointSize.Text = clsStaticOptionsForShapes.aav2SLPointSize.ToString();
            }
            else
            {
                cbAAV2SLPointSize.SelectedIndex = 1;
            }


            //Shapefile Options - Review comment layer
            uint revPointShapeColorTemp = clsStaticOptionsForShapes.revPointShapeColor;
            // The review comment layer covers the point, label, ID point, polygon fill, polygon
            // line and polyline colours, filled in the same way as the AAV2 layer.
            txtrevPointShapeColor.Text = convertUintToRGB(clsStaticOptionsForShapes.revPointShapeColor);
            uint revLabelColourTemp = clsStaticOptionsForShapes.revLabelColor;
            txtRevLabelColor.Text = convertUintToRGB(clsStaticOptionsForShapes.revLabelColor);
            uint revIDPointColorTemp = clsStaticOptionsForShapes.revIDPointColor;
            if (true)
            {
                txtREVIDPointColor.Text = convertUintToRGB(clsStaticOptionsForShapes.revIDPointColor);
            }
            uint revPGFillColorTemp = clsStaticOptionsForShapes.revPGFillColor;
            if (true)
            {
                txtREVPGFillColor.Text = convertUintToRGB(clsStaticOptionsForShapes.revPGFillColor);
            }
            uint revPGLineColorTemp = clsStaticOptionsForShapes.revPGLineColor;
            if (true)
            {
                txtREVPGLineColor.Text = convertUintToRGB(clsStaticOptionsForShapes.revPGLineColor);
            }
            uint revPLLineColorTemp = clsStaticOptionsForShapes.revPLLineColor;
            if (true)
            {
                txtREVPLLineColor.Text = convertUintToRGB(clsStaticOptionsForShapes.revPLLineColor);
            }
            // if the option is not set then a default entry of the combobox is selected.
            if (clsStaticOptionsForShapes.revPointShapeSize > 0)
            {
                // This size has no else branch, so a value of zero or less leaves
                // cbrevPointShapeSize showing its previous text.
                cbrevPointShapeSize.Text = clsStaticOptionsForShapes.revPointShapeSize.ToString();
            }
            if (clsStaticOptionsForShapes.revIDPointSize > 0)
            {
                cbREVIDPointSize.Text = clsStaticOptionsForShapes.revIDPointSize.ToString();
            }
            else
            {
                cbREVIDPointSize.SelectedIndex = 1;
            }
            // Opacity is stored as a fraction and shown as a percentage. For example, 0.5 times
            // 100 shows as "50".
            if (clsStaticOptionsForShapes.revPGFillOpacity <= 1)  // Can only be between 0 and 100 %
            {
                cbREVPGFillOpacity.Text = (clsStaticOptionsForShapes.revPGFillOpacity * 100).ToString();
            }
            else
            {
                // A stored opacity above 1 selects the combo entry at index 10.
                cbREVPGFillOpacity.SelectedIndex = 10;
            }
            if (clsStaticOptionsForShapes.revPGLineWidth > 0)
            {
                cbREVPGLineWidth.Text = clsStaticOptionsForShapes.revPGLineWidth.ToString();
            }
            else
            {
                // Polygon and polyline widths of zero or less fall back to index 0 instead of
                // index 1, unlike the point sizes.
                cbREVPGLineWidth.SelectedIndex = 0;
            }
            if (clsStaticOptionsForShapes.revPLLineWidth > 0)
            {
                cbREVPLLineWidth.Text = clsStaticOptionsForShapes.revPLLineWidth.ToString();
            }
            else
            {
                cbREVPLLineWidth.SelectedIndex = 0;
            }

                
            // Shapefile Options - Survey Planner line
            uint spPointShapeColorTemp = clsStaticOptionsForShapes.spPointShapeColor;
            // The survey planner layer mirrors the review layer field for field, using the sp
            // values and the SP controls.
            txtspPointShapeColor.Text = convertUintToRGB(clsStaticOptionsForShapes.spPointShapeColor);
            uint spLabelColourTemp = clsStaticOptionsForShapes.spLabelColor;
            txtSPLabelColor.Text = convertUintToRGB(clsStaticOptionsForShapes.spLabelColor);
            uint spIDPointColorTemp = clsStaticOptionsForShapes.spIDPointColor;
            if (true)
            {
                txtSPIDPointColor.Text = convertUintToRGB(clsStaticOptionsForShapes.spIDPointColor);
            }
            uint spPGFillColorTemp = clsStaticOptionsForShapes.spPGFillColor;
            if (true)
            {
                txtSPPGFillColor.Text = convertUintToRGB(clsStaticOptionsForShapes.spPGFillColor);
            }
            uint spPGLineColorTemp = clsStaticOptionsForShapes.spPGLineColor;
            if (true)
            {
                txtSPPGLineColor.Text = convertUintToRGB(clsStaticOptionsForShapes.spPGLineColor);
            }
            uint spPLLineColorTemp = clsStaticOptionsForShapes.spPLLineColor;
            if (true)
            {
                txtSPPLLineColor.Text = convertUintToRGB(clsStaticOptionsForShapes.spPLLineColor);
            }
            // if the option is not set then a default entry of the combobox is selected.
            if (clsStaticOptionsForShapes.spPointShapeSize > 0)
            {
                // As with the review point size, there is no fallback here, so a non-positive
                // spPointShapeSize leaves the combo unchanged.
                cbspPointShapeSize.Text = clsStaticOptionsForShapes.spPointShapeSize.ToString();
            }
            if (clsStaticOptionsForShapes.spIDPointSize > 0)
            {
                cbSPIDPointSize.Text = clsStaticOptionsForShapes.spIDPointSize.ToString();
            }
            else
            {
                cbSPIDPointSize.SelectedIndex = 1;
            }
            if (clsStaticOptionsForShapes.spPGFillOpacity <= 1)  // Can only be between 0 and 100 %
            {
                // The same fraction-to-percent rule applies as for the review polygon. For
                // example, 1 shows as "100" and 1.2 selects index 10.
                cbSPPGFillOpacity.Text = (clsStaticOptionsForShapes.spPGFillOpacity * 100).ToString();
            }
            else
            {
                cbSPPGFillOpacity.SelectedIndex = 10;
            }
            if (clsStaticOptionsForShapes.spPGLineWidth > 0)
            {
                cbSPPGLineWidth.Text = clsStaticOptionsForShapes.spPGLineWidth.ToString();
            }
            else
            {
                cbSPPGLineWidth.SelectedIndex = 0;
            }
            if (clsStaticOptionsForShapes.spPLLineWidth > 0)
            {
                cbSPPLLineWidth.Text = clsStaticOptionsForShapes.spPLLineWidth.ToString();
            }
            else
            {
                cbSPPLLineWidth.SelectedIndex = 0;
            }
           
            // Each label-visible flag is passed through Convert.ToBoolean. The if/else then sets
            // Checked to exactly that result, so an earlier checked state never carries over.
            if (Convert.ToBoolean(clsStaticOptionsForShapes.spLabelVisible))
            {
                cbSPLabelVisible.Checked = true;
            }
            else
            {
                cbSPLabelVisible.Checked = false;
            }
            if (Convert.ToBoolean(clsStaticOptionsForShapes.aav2LabelVisible))
            {
                // The aav2LabelVisible value drives the check box named cbAAV3LabelVisible.
                cbAAV3LabelVisible.Checked = true;
            }
            else
            {
                cbAAV3LabelVisible.Checked = false;
            }
            if (Convert.ToBoolean(clsStaticOptionsForShapes.revLabelVisible))
            {
                cbReviewLabelVisible.Checked = true;
            }
            else
            {
                cbReviewLabelVisible.Checked = false;
            }
            // Label sizes are written without a range check, so a stored 0 appears as "0" in the
            // combo text.
            cbAAV3LabelSize.Text = clsStaticOptionsForShapes.aav2LabelSize.ToString();
            cbSPLabelSize.Text = clsStaticOptionsForShapes.spLabelSize.ToString();
            cbRevLabelSize.Text = clsStaticOptionsForShapes.revLabelSize.ToString();
        }

        #region Fixed Scale comment positioning
        /// <summary>
        /// Checks the radio button matching the fixed-scale slider increment and step count held in
        /// clsOptionsFixedScaleReview. Each value is compared by exact equality against a fixed
        /// list, 10/20/25/50/100 for increments and 100/250/500 for steps. A value outside the
        /// list, such as 30, checks nothing, and the radio buttons keep whatever state they had.
        /// </summary>
        public void populateFixedScaleReviewOptions()
        {
            // Since a clsStaticOptionsFixedScaleReview class does not exist, we are using the clsOptionsFixedScaleReview class from the frmFixedScaleReview Class
            // The clsOptionsFixedScaleReview has the init function that reads from the options conf file
            if (clsOptionsFixedScaleReview.dblSliderIncrements == 10)
            {
                btnSliderIncrement10.Checked = true;
            }
            else if (clsOptionsFixedScaleReview.dblSliderIncrements == 20)
            {
                btnSliderIncrement20.Checked = true;
            }
            else if (clsOptionsFixedScaleReview.dblSliderIncrements == 25)
            {
                btnSliderIncrement25.Checked = true;
            }
            else if (clsOptionsFixedScaleReview.dblSliderIncrements == 50)
            {
                btnSliderIncrement50.Checked = true;
            }
            else if (clsOptionsFixedScaleReview.dblSliderIncrements == 100)
            {
                btnSliderIncrement100.Checked = true;
            }

            // The step count is matched on its own, so a listed increment can appear with an
            // unlisted step count, or the other way round.
            if (clsOptionsFixedScaleReview.dblSliderSteps == 100)
            {
                btnSliderSteps100.Checked = true;
            }
            else if (clsOptionsFixedScaleReview.dblSliderSteps == 250)
            {
                btnSliderSteps250.Checked = true;
            }
            else if (clsOptionsFixedScaleReview.dblSliderSteps == 500)
            {
                btnSliderSteps500.Checked = true;
            }
        }

        #endregion

        /// <summary>
        ///  This button is pressed if you want to return all options to the original defaults.  
        ///  The comment datatables are emptied, the default options are restored and 
        ///  the form fields and grids are filled again from the restored data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefaults_Click(object sender, EventArgs e)
        {
            //We need to reset the datatables for the comments back to empties.  Then restore teh defaults and add them this way.
            Classes.clsRestoreDefaultOptions restoreOptions = new Classes.clsRestoreDefaultOptions();
            // we need to reset back to empty the datatables first before the restore process
            staticOptionsForComments.DataTableAAV2.Clear();
            // The static tables are emptied before restoreDefaultOptions runs, so the restore adds
            // its rows to empty tables and does not append to the existing comment lists.
            staticOptionsForComments.DataTableReviewImage.Clear();
            staticOptionsForComments.DataTableReviewPoint.Clear();
            staticOptionsForComments.DataTableSurvey.Clear();
            // Only a true result refreshes the form. If it returns false, nothing below runs and
            // the fields and grids are left as they are.
            Boolean status = restoreOptions.restoreDefaultOptions();
            if (status)
            {
                // This just populates the form fields from a read of the attached options file
                populateDefaultShapeOptions();


                // For each grid, the old private table is cleared, the grid is unbound and redrawn
                // empty, and a fresh table is then taken from the static one. Unbinding first
                // means the grid never shows a table while it is being replaced.
                _DataTableAAV2.Clear();
                dataGridViewAAV2.DataSource = null;
                dataGridViewAAV2.Update();
                dataGridViewAAV2.Refresh();
                // DataTable.Copy gives a separate table with the same schema and rows. Edits made
                // in the grid therefore stay in this copy and do not reach
                // staticOptionsForComments.
                _DataTableAAV2 = staticOptionsForComments.DataTableAAV2.Copy();

                _DataTableReviewImage.Clear();
                dataGridViewReviewImage.DataSource = null;
                dataGridViewReviewImage.Update();
                dataGridViewReviewImage.Refresh();
                _DataTableReviewImage = staticOptionsForComments.DataTableReviewImage.Copy();

                _DataTableReviewPoint.Clear();
                dataGridViewReviewPoint.DataSource = null;
                dataGridViewReviewPoint.Update();
                dataGridViewReviewPoint.Refresh();
                _DataTableReviewPoint = staticOptionsForComments.DataTableReviewPoint.Copy();

                _DataTableSurvey.Clear();
                dataGridViewSurveyPlanner.DataSource = null;
                dataGridViewSurveyPlanner.Update();
                dataGridViewSurveyPlanner.Refresh();
                _DataTableSurvey = staticOptionsForComments.DataTableSurvey.Copy();

                // Runs only once all four private tables have been replaced, so it sees the
                // restored rows for every grid.
                updateDataGridView();

            }
        }
        #region Option Browse Button Clicks

        // These several function call the same procedures but in order to have intellisense function well these support the IDE functions
        private void txtAAHomePath_MouseClick(Object sender, MouseEventArgs e)
        {
            // This mouse-click handler opens the dialog with no starting folder and writes the
            // choice only when the user confirms with OK; cancelling keeps the old text.
            System.Windows.Forms.FolderBrowserDialog objfbd = new System.Windows.Forms.FolderBrowserDialog();
            if (objfbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtAAHomePath.Text = objfbd.SelectedPath;
            }
        }
        /// <summary>
        /// Shared browse routine for any control whose Text holds a folder path. It reads and
        /// writes only c.Text, so a single method serves all the browse buttons below.
        /// </summary>
        private void DoBrowse(Control c)
        {
            using (FolderBrowserDialog objfbd = new FolderBrowserDialog())
            {
                // The dialog starts at the current path only when that folder exists. Empty or
                // stale text opens the dialog at its default location instead.
                if (Directory.Exists(c.Text)) objfbd.SelectedPath = c.Text;
                // Any result other than OK leaves the control's text untouched. The using block
                // disposes the dialog on both paths.
                if (objfbd.ShowDialog() == DialogResult.OK) c.Text = objfbd.SelectedPath;
            }
        }
        /// <summary>
        /// Unlike DoBrowse, this handler passes the text box value to SelectedPath without checking
        /// that the folder exists.
        /// </summary>
        private void txtAAProjectPath_MouseClick(object sender, MouseEventArgs e)
        {
            
            System.Windows.Forms.FolderBrowserDialog objfbd = new System.Windows.Forms.FolderBrowserDialog();
            objfbd.SelectedPath = txtAAProjectPath.Text;
            if (objfbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtAAProjectPath.Text = objfbd.SelectedPath;
            }
        }
        private void txtOptionsCFGPath_MouseClick(Object sender, MouseEventArgs e)
        {
        }
        private void txtShapesPath_MouseClick(Object sender, MouseEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog objfbd = new System.Windows.Forms.FolderBrowserDialog();
            if (objfbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtShapesPath.Text = objfbd.SelectedPath;
            }
        }
        private void txtImagesPath_MouseClick(Object sender, MouseEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog objfbd = new System.Windows.Forms.FolderBrowserDialog();
            if (objfbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtImagesPath.Text = objfbd.SelectedPath;
            }
        }
        private void txtReportsPath_MouseClick(Object sender, MouseEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog objfbd = new System.Windows.Forms.FolderBrowserDialog();
            if (objfbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Clicking the reports box sets both the reports and chunk image paths to the same
                // folder. The reports browse button goes through DoBrowse instead and changes only
                // the reports path.
                txtReportsPath.Text = objfbd.SelectedPath;
                txtChunkImagePath.Text = objfbd.SelectedPath;
            }
        }
        private void txtGraphicExportPath_MouseClick(Object sender, MouseEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog objfbd = new System.Windows.Forms.FolderBrowserDialog();
            if (objfbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtGraphicExportPath.Text = objfbd.SelectedPath;
            }
        }
        #endregion
        #region Save button

        /// <summary>
        /// Saves the dialog in a fixed order: the form values are gathered into the options object,
        /// the boolean values are adjusted for XML, the file is written, and then the static class
        /// is updated. Because the static class is updated last, the in-memory options change only
        /// after saveOptions has returned. The file path is built from the user's temporary folder
        /// with an AA_Options subfolder and Options.conf.
        /// </summary>
        private void btnSaveDefault_Click(object sender, System.EventArgs e)
        {
            //get all the properties of the newOptions class
            populateOptionsClass();
            //Check the bln values so that xml is compliant
            assignBlnValues();
            //Set the path for saving
            string strVarOptionsPath = System.IO.Path.GetTempPath().ToString() + "\\AA_Options\\Options.conf";
            //save the options file
            saveOptions(strVarOptionsPath);
            //save into static class 
            saveIntoStaticClass();
        }
        #endregion
        #region Color Chooser
        /// <summary>
        /// Each colour box opens newOptions.colorChooser seeded with the colour stored in
        /// clsStaticOptionsForShapes, not with the text now in the box. Whatever colorChooser
        /// returns replaces the box text.
        /// </summary>
        private void tbSPLabelColor_MouseClick(Object sender, MouseEventArgs e)
        {
            txtSPLabelColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.spLabelColor);
        }
        private void txtAAV2LabelColor_MouseClick(Object sender, MouseEventArgs e)
        {
            txtAAV2LabelColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.aav2LabelColor);
        }
        private void txtRevLabelColor_MouseClick(Object sender, MouseEventArgs e)
        {
            txtRevLabelColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.revLabelColor);
        }
        private void txtspPointShapeColor_MouseClick(Object sender, MouseEventArgs e)
        {
            txtspPointShapeColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.spPointShapeColor);
        }
        private void txtrevPointShapeColor_MouseClick(Object sender, MouseEventArgs e)
        {
            txtrevPointShapeColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.revPointShapeColor);
        }
         #endregion
        /// <summary>
        /// This handler follows the same pattern as the other mouse-click browsers: no starting
        /// folder, and the text changes only on OK.
        /// </summary>
        private void txtGeneralAncillaryShapePath_MouseClick(Object sender, MouseEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog objfbd = new System.Windows.Forms.FolderBrowserDialog();
            if (objfbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtGeneralAncillaryShapePath.Text = objfbd.SelectedPath;
            }
        }
        #region Grid reviewPoint and ReviewImage, AAV2 Handler to edit
        /// <summary>
        /// Make the datagridView to Readonly (for editing)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditReviewPoint_Click(object sender, EventArgs e)
        {
            //validate the grid and refresh data
            Boolean validText = true;
            // Both flags start true and are only ever set false, so a single bad row or one
            // duplicate blocks the mode switch.
            Boolean uniqueCheck = true;
            // Every row is checked, and each failure shows its own message box, so one row can
            // raise up to three boxes. For example, an empty comment with abbreviation "A" shows
            // two.
            for (int i = 0; i < dataGridViewReviewPoint.Rows.Count; i++)
            {
                // validate the input textbox
                // check for the text and if empty then return missing errors
                string varComment = Convert.ToString(dataGridViewReviewPoint.Rows[i].Cells[0].Value); 
                string varShort = Convert.ToString(dataGridViewReviewPoint.Rows[i].Cells[1].Value);
                string strMessage;
                // Convert.ToString turns a null cell into an empty string, so a blank comment is
                // caught by the length check rather than throwing. Comments from 1 to 35
                // characters inclusive pass.
                if (varComment.Length < 1)  { strMessage = "Comment: '" + varComment + "' should be at least 1 character"; MessageBox.Show(strMessage); validText = false; }
                if (varComment.Length > 35) { strMessage = "Comment: '" + varComment + "' should be less than 35 characters"; MessageBox.Show(strMessage); validText = false; }
                // An abbreviation must be exactly two characters. Both "A" and "ABC" fail.
                if (varShort.Length != 2)   { strMessage = "Abbreviation: '" + varShort + "' should be equal two characters"; MessageBox.Show(strMessage); validText = false; }
            }
            //Abbreviation uniqueness check
            for (int i = 0; i < dataGridViewReviewPoint.Rows.Count; i++)
            {
                // Compares every abbreviation with every other row's abbreviation using ordinal,
                // case-sensitive string equality. For example, "ab" and "AB" count as different,
                // while "ab" on two rows clears uniqueCheck.
                string abv = dataGridViewReviewPoint.Rows[i].Cells[1].Value.ToString();
                for (int j = 0; j < dataGridViewReviewPoint.Rows.Count; j++)
                {
                    // Skipping i equal to j keeps a row from matching itself; without this check
                    // every grid with at least one row would fail.
                    if (i != j)
                    {
                        string others = dataGridViewReviewPoint.Rows[j].Cells[1].Value.ToString();
                        if (abv == others)
                        {
                            uniqueCheck = false;
                            // The break leaves only the inner loop. The outer loop keeps going,
                            // but the flag cannot become true again.
                            break;
                        }
                    }
                }
            }
            // A duplicate shows a single message however many pairs repeat, whereas the length
            // checks above show one message per failure.
            if (uniqueCheck == false)
            {
                MessageBox.Show("Comment Abbreviations can not be repeated. Please make each Abbrevation unique.");
            }
            // if no errors proceed to edit mode
            if ((validText == true) && (uniqueCheck == true))
            {
                // The same validation gates both directions of the toggle. A grid with an error
                // stays in its current mode whether the user is entering or leaving edit mode.
                if (dataGridReviewPointEditMode == false)
                {
                    dataGridReviewPointEditMode = true;
                    // Entering edit mode makes cells writable and switches to row-header selection
                    // so single cells can be selected. Add and delete are disabled until the user
                    // leaves edit mode, and light blue with black text marks the grid as editable.
                    this.dataGridViewReviewPoint.ReadOnly = false;
                    dataGridViewReviewPoint.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                    btnAddReviewPoint.Enabled = false;
                    btnDeleteReviewPoint.Enabled = false;
                    dataGridViewReviewPoint.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightBlue;
                    dataGridViewReviewPoint.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
                }
                else if (dataGridReviewPointEditMode == true)
                {
                    // Leaving edit mode reverses every change: the grid is read-only again, full
                    // rows are selected, add and delete are enabled, and the system highlight
                    // colours return.
                    dataGridReviewPointEditMode = false;
                    this.dataGridViewReviewPoint.ReadOnly = true;
                    dataGridViewReviewPoint.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    btnAddReviewPoint.Enabled = true;
                    btnDeleteReviewPoint.Enabled = true;
                    dataGridViewReviewPoint.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                    dataGridViewReviewPoint.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                }
            }
        }
        /// <summary>
        /// Make the datagridView to Readonly (for editing)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditReviewImage_Click(object sender, EventArgs e)
        {
            //validate the grid and refresh data
            Boolean validText = true;
            // The review image grid uses the same rules as the review point grid: comments of 1 to
            // 35 characters, two-character abbreviations, no repeats, and one message per failure.
            Boolean uniqueCheck = true;
            // Cells[0] holds the comment and Cells[1] the abbreviation, the same column order as
            // in the other comment grids.
            for (int i = 0; i < dataGridViewReviewImage.Rows.Count; i++)
            {
                // validate the input textbox
                // check for the text and if empty then return missing errors
                string varComment = Convert.ToString(dataGridViewReviewImage.Rows[i].Cells[0].Value);
                string varShort = Convert.ToString(dataGridViewReviewImage.Rows[i].Cells[1].Value);
                string strMessage;
                if (varComment.Length < 1) { strMessage = "Comment: '" + varComment + "' should be at least 1 character"; MessageBox.Show(strMessage); validText = false; }
                if (varComment.Length > 35) { strMessage = "Comment: '" + varComment + "' should be less than 35 characters"; MessageBox.Show(strMessage); validText = false; }
                if (varShort.Length != 2) { strMessage = "Abbreviation: '" + varShort + "' should be equal two characters"; MessageBox.Show(strMessage); validText = false; }
            }
            //Abbreviation uniqueness check
            for (int i = 0; i < dataGridViewReviewImage.Rows.Count; i++)
            {
                string abv = dataGridViewReviewImage.Rows[i].Cells[1].Value.ToString();
                for (int j = 0; j < dataGridViewReviewImage.Rows.Count; j++)
                {
                    if (i != j)
                    {
                        string others = dataGridViewReviewImage.Rows[j].Cells[1].Value.ToString();
                        if (abv == others)
                        {
                            uniqueCheck = false;
                            break;
                        }
                    }
                }
            }
            if (uniqueCheck == false)
            {
                MessageBox.Show("Comment Abbreviations can not be repeated. Please make each Abbrevation unique.");
            }

            // if no errors proceed to edit mode
            if ((validText == true) && (uniqueCheck == true))
            {
                // dataGridReviewImageEditMode is this grid's own flag, so switching this grid does
                // not change the mode of the other grids.
                if (dataGridReviewImageEditMode == false)
                {
                    dataGridReviewImageEditMode = true;
                    this.dataGridViewReviewImage.ReadOnly = false;
                    dataGridViewReviewImage.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                    btnAddReviewImage.Enabled = false;
                    btnDeleteReviewImage.Enabled = false;
                    dataGridViewReviewImage.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightBlue;
                    dataGridViewReviewImage.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
                }
                else if (dataGridReviewImageEditMode == true)
                {
                    dataGridReviewImageEditMode = false;
                    this.dataGridViewReviewImage.ReadOnly = true;
                    dataGridViewReviewImage.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    btnAddReviewImage.Enabled = true;
                    btnDeleteReviewImage.Enabled = true;
                    dataGridViewReviewImage.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                    dataGridViewReviewImage.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                }
            }
        }
        /// <summary>
        /// Make the datagridView to Readonly (for editing)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditAAV2_Click(object sender, EventArgs e)
        {
            //validate the grid and refresh data
            Boolean validText = true;
            // The AAV2 grid uses the same validation and toggle steps, tracked by its own
            // dataGridAAV2EditMode flag.
            Boolean uniqueCheck = true;
            for (int i = 0; i < dataGridViewAAV2.Rows.Count; i++)
            {
                // validate the input textbox
                // check for the text and if empty then return missing errors
                string varComment = Convert.ToString(dataGridViewAAV2.Rows[i].Cells[0].Value);
                string varShort = Convert.ToString(dataGridViewAAV2.Rows[i].Cells[1].Value);
                string strMessage;
                if (varComment.Length < 1) { strMessage = "Comment: '" + varComment + "' should be at least 1 character"; MessageBox.Show(strMessage); validText = false; }
                if (varComment.Length > 35) { strMessage = "Comment: '" + varComment + "' should be less than 35 characters"; MessageBox.Show(strMessage); validText = false; }
                if (varShort.Length != 2) { strMessage = "Abbreviation: '" + varShort + "' should be equal two characters"; MessageBox.Show(strMessage); validText = false; }
            }
            //Abbreviation uniqueness check
            for (int i = 0; i < dataGridViewAAV2.Rows.Count; i++)
            {
                // Value.ToString here is called directly on the cell value, not through
                // Convert.ToString as in the length loop above.
                string abv = dataGridViewAAV2.Rows[i].Cells[1].Value.ToString();
                for (int j = 0; j < dataGridViewAAV2.Rows.Count; j++)
                {
                    if (i != j)
                    {
                        string others = dataGridViewAAV2.Rows[j].Cells[1].Value.ToString();
                        if (abv == others)
                        {
                            uniqueCheck = false;
                            break;
                        }
                    }
                }
            }
            if (uniqueCheck == false)
            {
                MessageBox.Show("Comment Abbreviations can not be repeated. Please make each Abbrevation unique.");
            }

            // if no errors proceed to edit mode
            if ((validText == true) && (uniqueCheck == true))
            {
                // The AAV2 add and delete buttons are enabled and disabled together with this
                // grid's read-only state.
                if (dataGridAAV2EditMode == false)
                {
                    dataGridAAV2EditMode = true;
                    this.dataGridViewAAV2.ReadOnly = false;
                    dataGridViewAAV2.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                    btnAddAAV2.Enabled = false;
                    btnDeleteAAV2.Enabled = false;
                    dataGridViewAAV2.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightBlue;
                    dataGridViewAAV2.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
                }
                else if (dataGridAAV2EditMode == true)
                {
                    dataGridAAV2EditMode = false;
                    this.dataGridViewAAV2.ReadOnly = true;
                    dataGridViewAAV2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    btnAddAAV2.Enabled = true;
                    btnDeleteAAV2.Enabled = true;
                    dataGridViewAAV2.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                    dataGridViewAAV2.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                }
            }
        }
        #endregion
        /// <summary>
        /// The corrupt and absent image colours use the same chooser pattern, each seeded with its
        /// stored static colour.
        /// </summary>
        private void txtCorruptImageShapeColor_MouseClick(Object sender, MouseEventArgs e)
        {
            txtCorruptImageShapeColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.CorruptImageShapeColor);
        }
        private void txtAbsentImageShapeColor_MouseClick(Object sender, MouseEventArgs e)
        {
            txtAbsentImageShapeColor.Text = newOptions.colorChooser(clsStaticOptionsForShapes.AbsentImageShapeColor);
        }
        #region Replacement of button click with call to subroutine

        /// <summary>
        /// The browse buttons pass their text box to DoBrowse, so they all share its
        /// existing-folder check and OK-only update.
        /// </summary>
        private void btnAAHomePath_browse_Click(object sender, EventArgs e)
        {
            DoBrowse(txtAAHomePath);
        }
        private void btnOptionsCFGPath_browse_Click(object sender, EventArgs e)
        {
        }

        private void btnAAProjectPath_browse_Click(object sender, EventArgs e)
        {
            DoBrowse(txtAAProjectPath);
        }

        private void btnShapesPath_browse_Click(object sender, EventArgs e)
        {
            DoBrowse(txtShapesPath);
        }

        private void btnImagesPath_browse_Click(object sender, EventArgs e)
        {
            DoBrowse(txtImagesPath);
        }

        private void btnGeneralAncillaryShapePath_browse_Click(object sender, EventArgs e)
        {
            DoBrowse(txtGeneralAncillaryShapePath);
        }

        private void btnReportsPath_browse_Click(object sender, EventArgs e)
        {
            DoBrowse(txtReportsPath);
        }

        private void btnChunkImagePath_browse_Click(object sender, EventArgs e)
        {
            DoBrowse(txtChunkImagePath);
        }

        private void btnGraphicExportPath_browse_Click(object sender, EventArgs e)
        {
            DoBrowse(txtGraphicExportPath);
        }
        #endregion
        #region Clean up
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose call and only when
            // the designer created it. The base class then releases the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

       
    }
}
