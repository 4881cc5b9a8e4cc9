/*
 * Fills a list with one entry per survey option row, in row order, so OK can read the abbreviation
 * back by list index. The global result is reset first, so Cancel or closing the window leaves it
 * empty.
 */
using System;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Asks the point type of a newly planned survey point. The choices are the survey planner
    /// comments of the options (staticOptionsForComments.DataTableSurvey, Comment/Abbreviation);
    /// the abbreviation of the chosen one is left in staticAccuracyAnalystProperties._strPlannerPointType,
    /// which the caller writes into the new row's Reason column. Closed without a choice it is "".
    /// </summary>
    public class frmExclusiveReasonsPlanner : Form
    {
        private ListBox listPointTypes;
        private Label lblPointType;
        private Button btnOK;
        private Button btnCancel;

        public frmExclusiveReasonsPlanner()
        {
            InitializeComponent();

            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlannerPointType = "";
            for (int intCounter = 0; intCounter < staticOptionsForComments.DataTableSurvey.Rows.Count; intCounter++)
            {
                listPointTypes.Items.Add(staticOptionsForComments.DataTableSurvey.Rows[intCounter]["Comment"].ToString() + " (" +
                    staticOptionsForComments.DataTableSurvey.Rows[intCounter]["Abbreviation"].ToString() + ")");
            }
            // Preselects the first row, so pressing Enter or OK without clicking still picks it;
            // an empty options table leaves nothing selected.
            if (listPointTypes.Items.Count > 0)
                listPointTypes.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            lblPointType = new Label();
            listPointTypes = new ListBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblPointType.AutoSize = true;
            lblPointType.Location = new System.Drawing.Point(9, 9);
            lblPointType.Text = "Point type of the new survey point:";

            listPointTypes.Location = new System.Drawing.Point(12, 28);
            listPointTypes.Size = new System.Drawing.Size(300, 160);
            listPointTypes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listPointTypes.DoubleClick += btnOK_Click;

            btnOK.Location = new System.Drawing.Point(156, 196);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;

            btnCancel.Location = new System.Drawing.Point(237, 196);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(324, 231);
            Controls.Add(lblPointType);
            Controls.Add(listPointTypes);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            TopMost = true;
            Text = "Survey Point Type";
            ResumeLayout(false);
            PerformLayout();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing selected (an empty table), the reset empty value stays, yet the dialog
            // still returns OK.
            if (listPointTypes.SelectedIndex >= 0)
            {
                // The list index matches the row index only because items were added in row order
                // and none were removed.
                nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlannerPointType =
                    staticOptionsForComments.DataTableSurvey.Rows[listPointTypes.SelectedIndex]["Abbreviation"].ToString();
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
