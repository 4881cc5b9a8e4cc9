/*
 * Edits the project's descriptive information held in the static UserInformation. The constructor
 * fills the controls from it, and only OK writes them back, after all text fields are filled and
 * GSD is a positive number. OK then packs part of the values into a UserInfo and passes it to the
 * one callback selected by the form type given to the constructor, and closes with
 * DialogResult.OK. Cancel closes without writing anything, because it only sets DialogResult. The
 * caller must set the matching callback before OK is clicked; if it is unset, or the form type is
 * not 0, 1 or 2, no callback runs.
 */
using System;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// "Add Project Information": the user, company, vendor, project, sensor, ground sample
    /// distance, data location, acquisition dates and units of the project. OK writes them into the
    /// static UserInformation (which the project file is saved from) and calls back the form that
    /// opened the dialog: formType is that form's _int_FORM_TYPE (0 frmMain, 1 frmIndexShape,
    /// 2 frmI2IMode). Every field must be filled, as a project file with an empty field cannot be
    /// opened again.
    /// </summary>
    public partial class frmUserInfo : Form
    {
        public frmIndexShape.getUserInfo AddItemCallback;
        public frmMain.getUserInfoFrmMain AddItemCallbackFrmMain;
        public frmI2IMode.getUserInfo AddItemCallbackFrmI2IMode;

        private int _intFormType;

        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.Label lblVendorName;
        private System.Windows.Forms.TextBox txtVendorName;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.TextBox txtProjectName;
        private System.Windows.Forms.Label lblSensorInfo;
        private System.Windows.Forms.TextBox txtSensorInfo;
        private System.Windows.Forms.Label lblGSDresolution;
        private System.Windows.Forms.TextBox txtGSDresolution;
        private System.Windows.Forms.Label lblDataLocation;
        private System.Windows.Forms.TextBox txtDataLocation;
        private System.Windows.Forms.Label lblDataAquisitionStart;
        private System.Windows.Forms.DateTimePicker dtpDataAquisitionStart;
        private System.Windows.Forms.Label lblDataAquisitionFinish;
        private System.Windows.Forms.DateTimePicker dtpDataAquisitionFinish;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.ComboBox cbUnits;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public frmUserInfo(int formType)
        {
            InitializeComponent();
            _intFormType = formType;

            // show what the project holds already
            txtUserName.Text = UserInformation.UserName;
            txtCompanyName.Text = UserInformation.CompanyName;
            txtVendorName.Text = UserInformation.VendorName;
            txtProjectName.Text = UserInformation.ProjectName;
            txtSensorInfo.Text = UserInformation.SensorInfo;
            // A GSD of -1 means none is stored yet, and is shown as an empty box.
            txtGSDresolution.Text = UserInformation.GSDresolution == -1 ? "" : UserInformation.GSDresolution.ToString();
            txtDataLocation.Text = UserInformation.DataLocation;
            // The picker would throw for a value below MinDate, so unset dates such as the default
            // DateTime leave the picker at its own default.
            if (UserInformation.DataAquisitionStart > dtpDataAquisitionStart.MinDate)
                dtpDataAquisitionStart.Value = UserInformation.DataAquisitionStart;
            if (UserInformation.DataAquisitionFinish > dtpDataAquisitionFinish.MinDate)
                dtpDataAquisitionFinish.Value = UserInformation.DataAquisitionFinish;
            cbUnits.SelectedItem = UserInformation.Units;
            // A stored unit that is not one of the three entries leaves nothing selected (-1), and
            // Meters is chosen instead.
            if (cbUnits.SelectedIndex < 0)
                cbUnits.SelectedItem = "Meters";
        }

        private void InitializeComponent()
        {
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.lblVendorName = new System.Windows.Forms.Label();
            this.txtVendorName = new System.Windows.Forms.TextBox();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.lblSensorInfo = new System.Windows.Forms.Label();
            this.txtSensorInfo = new System.Windows.Forms.TextBox();
            this.lblGSDresolution = new System.Windows.Forms.Label();
            this.txtGSDresolution = new System.Windows.Forms.TextBox();
            this.lblDataLocation = new System.Windows.Forms.Label();
            this.txtDataLocation = new System.Windows.Forms.TextBox();
            this.lblDataAquisitionStart = new System.Windows.Forms.Label();
            this.dtpDataAquisitionStart = new System.Windows.Forms.DateTimePicker();
            this.lblDataAquisitionFinish = new System.Windows.Forms.Label();
            this.dtpDataAquisitionFinish = new System.Windows.Forms.DateTimePicker();
            this.lblUnits = new System.Windows.Forms.Label();
            this.cbUnits = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.Row(this.lblUserName, "lblUserName", "User Name", this.txtUserName, "txtUserName", 0);
            this.Row(this.lblCompanyName, "lblCompanyName", "Company Name", this.txtCompanyName, "txtCompanyName", 1);
            this.Row(this.lblVendorName, "lblVendorName", "Vendor Name", this.txtVendorName, "txtVendorName", 2);
            this.Row(this.lblProjectName, "lblProjectName", "Project Name", this.txtProjectName, "txtProjectName", 3);
            this.Row(this.lblSensorInfo, "lblSensorInfo", "Sensor", this.txtSensorInfo, "txtSensorInfo", 4);
            this.Row(this.lblGSDresolution, "lblGSDresolution", "GSD Resolution", this.txtGSDresolution, "txtGSDresolution", 5);
            this.Row(this.lblDataLocation, "lblDataLocation", "Data Location", this.txtDataLocation, "txtDataLocation", 6);
            this.Row(this.lblDataAquisitionStart, "lblDataAquisitionStart", "Acquisition Start", this.dtpDataAquisitionStart, "dtpDataAquisitionStart", 7);
            this.Row(this.lblDataAquisitionFinish, "lblDataAquisitionFinish", "Acquisition Finish", this.dtpDataAquisitionFinish, "dtpDataAquisitionFinish", 8);
            this.Row(this.lblUnits, "lblUnits", "Units", this.cbUnits, "cbUnits", 9);
            this.dtpDataAquisitionStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDataAquisitionFinish.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnits.Items.AddRange(new object[] {
            "Meters",
            "US Survey Feet",
            "International Feet"});
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(172, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 20;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(253, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            // 
            // frmUserInfo
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 326);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUserInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project Information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One label and its input, one row every 27 pixels.
        /// </summary>
        private void Row(Label label, string labelName, string text, Control input, string inputName, int row)
        {
            label.AutoSize = true;
            // Rows are 27 pixels apart. The label sits 3 pixels lower than its input so the texts
            // line up. For row 3 the label is at y 96 and the input at y 93.
            label.Location = new System.Drawing.Point(12, 15 + row * 27);
            label.Name = labelName;
            label.Text = text;
            input.Location = new System.Drawing.Point(128, 12 + row * 27);
            input.Name = inputName;
            input.Size = new System.Drawing.Size(200, 20);
            // The tab order follows the rows 0 to 9. OK (20) and Cancel (21) come after the last
            // row.
            input.TabIndex = row;
            this.Controls.Add(label);
            this.Controls.Add(input);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double dblGSDresolution;
            // Whitespace-only entries count as empty, because each text is trimmed before the
            // check.
            if (txtUserName.Text.Trim() == "" || txtCompanyName.Text.Trim() == "" || txtVendorName.Text.Trim() == "" ||
                txtProjectName.Text.Trim() == "" || txtSensorInfo.Text.Trim() == "" || txtDataLocation.Text.Trim() == "" ||
                txtGSDresolution.Text.Trim() == "")
            {
                MessageBox.Show("Please fill in all of the project information.");
                return;
            }
            // Parsed with the current culture. Entries like 0 or -2, or text that is not a number,
            // are rejected, and the dialog stays open.
            if (!double.TryParse(txtGSDresolution.Text, out dblGSDresolution) || dblGSDresolution <= 0)
            {
                MessageBox.Show("GSD Resolution should be a number greater than zero");
                return;
            }

            UserInformation.UserName = txtUserName.Text.Trim();
            UserInformation.CompanyName = txtCompanyName.Text.Trim();
            UserInformation.VendorName = txtVendorName.Text.Trim();
            UserInformation.ProjectName = txtProjectName.Text.Trim();
            UserInformation.SensorInfo = txtSensorInfo.Text.Trim();
            UserInformation.GSDresolution = dblGSDresolution;
            UserInformation.DataLocation = txtDataLocation.Text.Trim();
            // Only the date part is stored; the time of day from the picker is dropped.
            UserInformation.DataAquisitionStart = dtpDataAquisitionStart.Value.Date;
            UserInformation.DataAquisitionFinish = dtpDataAquisitionFinish.Value.Date;
            UserInformation.Units = cbUnits.SelectedItem.ToString();

            // The callback receives only the names, location, start date and the stored threshold
            // values. Sensor, GSD, finish date and units reach the caller only through
            // UserInformation.
            UserInfo objUserInfo = new UserInfo();
            objUserInfo.strUserName = UserInformation.UserName;
            objUserInfo.strCompanyName = UserInformation.CompanyName;
            objUserInfo.strVendorName = UserInformation.VendorName;
            objUserInfo.strDataLocation = UserInformation.DataLocation;
            objUserInfo.strProjectName = UserInformation.ProjectName;
            objUserInfo.dateDataAquisition = UserInformation.DataAquisitionStart;
            objUserInfo.intThreshold = UserInformation.ThresholdIndex;
            objUserInfo.dblThresholdValue = UserInformation.ThresholdValue;

            if (_intFormType == 0)
            {
                AddItemCallbackFrmMain?.Invoke(objUserInfo);
            }
            else if (_intFormType == 1)
            {
                AddItemCallback?.Invoke(objUserInfo);
            }
            else if (_intFormType == 2)
            {
                AddItemCallbackFrmI2IMode?.Invoke(objUserInfo);
            }

            // Setting DialogResult before Close lets a caller using ShowDialog see OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
