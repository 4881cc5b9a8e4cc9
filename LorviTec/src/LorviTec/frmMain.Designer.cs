using System.Windows.Forms;
using System.IO;
using System;
using System.Linq;
using MapWinGIS;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using AxMapWinGIS;
using LorviTec.Forms;
using System.Security.Permissions;
using LorviTec.Classes;

namespace LorviTec
{
	 public partial class frmMain : System.Windows.Forms.Form {
		 private void getImageValues() {
		    double[] imgdetails = new double[6];
		    imgdetails = _zooming._dblImgDetails;
		    _imgHeight = (Int32)imgdetails[0];
		    _imgWidth = (Int32)imgdetails[1];
		    _imgdx = imgdetails[2];
		    _imgdy = imgdetails[3];
		    _imgXLlCenter = imgdetails[4];
		    _imgYLlCenter = imgdetails[5];
		}
		private void highLightRowsDataGrid(double dblThreshold, int intCurrentRowIndex) {
		    double deltax;
		    double deltaxx;
		    double deltayy;
		    Int32 i;
		    for ((i) = 0; (i) < dataGridView1.RowCount; (i)++) {
		        if (((_globalDataTable.Rows[i]["X2"] != Convert.DBNull) && _globalDataTable.Rows[i]["X1"] != Convert.DBNull) && _globalDataTable.Rows[i]["Y2"] != Convert.DBNull && !(_globalDataTable.Rows[i]["Y1"] == Convert.DBNull)) {
		            deltax = Math.Abs(Convert.ToDouble(_globalDataTable.Rows[i]["X2"]) - Convert.ToDouble(_globalDataTable.Rows[i]["X1"]));
		            deltayy = Math.Abs(Convert.ToDouble((_globalDataTable.Rows[i]["Y2"])) - Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]));
		            deltaxx = (Math.Sqrt((deltax * deltax) + (deltayy * deltayy)));
		            if (deltaxx > dblThreshold) {
		                highLightOneRowDataGrid((Int32)(i), intCurrentRowIndex);
		            } else {
		                defaultOneRowDataGrid((Int32)(i), intCurrentRowIndex);
		            }
		        }
		    }
		}
		private void highLightOneRowDataGrid(Int32 intRow, Int32 intCurrentRowIndex) {
		    DataGridViewCellStyle defaultCellSTyle = new DataGridViewCellStyle();
		    defaultCellSTyle.ForeColor = _highLightTextColor;
		    dataGridView1.Rows[intRow].DefaultCellStyle = defaultCellSTyle;
		    if (intRow == intCurrentRowIndex) {
		        dataGridView1.DefaultCellStyle.SelectionForeColor = _highLightTextColor;
		    }
		}
		private void changeToModeClear() {
		    axMap1.CursorMode = (tkCursorMode)(tkCursorMode.cmNone);
		    axMap1.MapCursor = (MapWinGIS.tkCursor.crsrArrow);
		    btnSelectPoint_unSelected();
		    btnZoomIn_unSelected();
		    btnZoomOut_unSelected();
		    btnPan_unSelected();
		    btnFullExtent_unSelected();
		}
		private void defaultOneRowDataGrid(Int32 intRow, Int32 intCurrentRowIndex) {
		    DataGridViewCellStyle defaultCellSTyle = new DataGridViewCellStyle();
		    defaultCellSTyle.ForeColor = _defaultTextColor;
		    dataGridView1.Rows[intRow].DefaultCellStyle = defaultCellSTyle;
		    if (intRow == intCurrentRowIndex) {
		        dataGridView1.DefaultCellStyle.SelectionForeColor = _defaultTextColor;
		    }
		}
		private void btnUpNavigateDGV_Click(System.Object sender, System.EventArgs e) {
		    dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
		    if (_globalDataTable.Rows.Count != 0) {
		        Int32 intCurrRow = 0;
		        Int32 intNextRow = 0;
		        intCurrRow = dataGridView1.CurrentRow.Index;
		        intNextRow = intCurrRow + 1;
		        if (intNextRow >= 0 && intNextRow < dataGridView1.Rows.Count) {
		            dataGridView1.CurrentCell = dataGridView1.Rows[intNextRow].Cells[0];
		            dataGridView1.Rows[intNextRow].Selected = true;
		            dataGridView1_SelectionChanged(null, null);
		            dataGridView1.Refresh();
		            if (!_blnSelectPoint)
		                changeToModeSelectPoint();
		        }
		    }
		    dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
		}
		private void btnDownNavigateDGV_Click(System.Object sender, System.EventArgs e) {
		    dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
		    if (_globalDataTable.Rows.Count != 0) {
		        Int32 intCurrRow = 0;
		        Int32 intNextRow = 0;
		        intCurrRow = dataGridView1.CurrentRow.Index;
		        intNextRow = intCurrRow - 1;
		        if (intNextRow >= 0 && intNextRow < dataGridView1.Rows.Count) {
		            dataGridView1.CurrentCell = dataGridView1.Rows[intNextRow].Cells[0];
		            dataGridView1.Rows[intNextRow].Selected = true;
		            dataGridView1_SelectionChanged(null, null);
		            dataGridView1.Refresh();
		            if (!_blnSelectPoint)
		                changeToModeSelectPoint();
		        }
		    }
		    dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
		}
		private void changeToModeDefault() {
		    axMap1.CursorMode = (tkCursorMode)(tkCursorMode.cmNone);
		    axMap1.MapCursor = (MapWinGIS.tkCursor.crsrArrow);
		    btnSelectPoint_unSelected();
		}
		private void changeToModeSelectPoint() {
		    AAMapUtilities mpUtil = new AAMapUtilities();
		    if (mpUtil.checkLayers(ref axMap1) && _blnGRPLoaded) {
		        _blnSelectPoint = !_blnSelectPoint;
		        if (_blnSelectPoint) {
		            axMap1.CursorMode = (tkCursorMode)(tkCursorMode.cmNone);
		            axMap1.MapCursor = (MapWinGIS.tkCursor.crsrCross);
		            btnSelectPoint.Checked = true;
		        } else {
		            axMap1.MapCursor = (MapWinGIS.tkCursor.crsrMapDefault);
		            btnSelectPoint.Checked = false;
		        }
		    } else {
		        if (mpUtil.checkLayers(ref axMap1)) {
		        } else if (_blnGRPLoaded) {
		        } else {
		        }
		    }
		}
		private static void closeFrmPhotoBook() {
		    foreach (Form photobook in Application.OpenForms.Cast<Form>().ToList()) {
		        if (photobook is frmPhotoBook) {
		            photobook.Close();
		        }
		    }
		}
		private void clearData() {
		    if (_intCurrDrawing > -1)
		        axMap1.ClearDrawing(_intCurrDrawing);
		    if (_globalDataTable != null) {
		        _globalDataTable.Clear();
				staticCompleteDataTableWithPaths.clear();
		        StaticReportOptions.ClearDataTables();
		    }
		    dataGridView1.DefaultCellStyle.SelectionForeColor = _defaultTextColor;
		    dataGridView1.Refresh();
		    _blnChrtLoaded = false;
		    _blnGRPLoaded = false;
		    this._newPlot.ClearCircularPlot(ref this.picturebox_circularPlot);
		    this._newPlot.ClearVectorPlot(ref this.pictureBox_vectorPlot);
		    foreach (Control ctrl in groupBox2.Controls) {
		        if (ctrl is TextBox) {
		            ctrl.Text = "";
		        }
		    }
		    staticOptionsForComments.DataTablesClear();
		    staticCompleteDataTableWithPaths.ReviewDataTable.Clear();
		    staticCompleteDataTableWithPaths.SurveyDataTable.Clear();
		}
		public void removeUnmeasured() {
		    DataTable tempTable = _globalDataTable.Copy();
		    DataTable cleanTable = _globalDataTable.Clone();
		    for (Int32 i = 0; i < tempTable.Rows.Count; i++) {
		        if (((tempTable.Rows[i]["X2"] != Convert.DBNull) && tempTable.Rows[i]["Y2"] != Convert.DBNull && tempTable.Rows[i]["deltaX"] != Convert.DBNull) && !(tempTable.Rows[i]["deltaY"] == Convert.DBNull)) {
		            cleanTable.Rows.Add(tempTable.Rows[i].ItemArray);
		        }
		    }
		    if (cleanTable.Rows.Count > 0) {
		        dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
		        dataGridView1.DataSource = null;
		        dataGridView1.Rows.Clear();
		        dataGridView1.Refresh();
		        _globalDataTable.Clear();
		        _globalDataTable.AcceptChanges();
		        _globalDataTable = cleanTable.Copy();
		        dataGridView1.DataSource = _globalDataTable;
		        dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
		        dataGridView1.Refresh();
		    } else {
		        if (cleanTable.Rows.Count == tempTable.Rows.Count) {
		            return;
		        }
		        clearData();
		    }
		}
		public void unselectUnmeasured() {
		    for (Int32 i = 0; i < _globalDataTable.Rows.Count; i++) {
		        if ((_globalDataTable.Rows[i]["X2"] == Convert.DBNull && _globalDataTable.Rows[i]["Y2"] == Convert.DBNull && _globalDataTable.Rows[i]["deltaX"] == Convert.DBNull && _globalDataTable.Rows[i]["deltaY"] == Convert.DBNull)) {
		            dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
		            dataGridView1.Rows[i].Cells[0].Value = false;
		            dataGridView1.Rows[i].Cells["Reason"].Value = "B";
		            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
		        }
		    }
		    plotCharts(dataGridView1.CurrentRow.Index);
		}
		public void unselectAll() {
		    for (Int32 i = 0; i < _globalDataTable.Rows.Count; i++) {
		        dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
		        dataGridView1.Rows[i].Cells[0].Value = false;
		        dataGridView1.Rows[i].Cells["Reason"].Value = "B";
		        dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
		    }
		    plotCharts(dataGridView1.CurrentRow.Index);
		}
		public void selectAll() {
		    for (Int32 i = 0; i < _globalDataTable.Rows.Count; i++) {
		        dataGridView1.Rows[i].Cells[0].Value = true;
		    }
		    plotCharts(dataGridView1.CurrentRow.Index);
		}
		public void selectMeasured() {
		    for (Int32 i = 0; i < _globalDataTable.Rows.Count; i++) {
		        if ((_globalDataTable.Rows[i]["X2"] != Convert.DBNull && _globalDataTable.Rows[i]["Y2"] != Convert.DBNull && _globalDataTable.Rows[i]["deltaX"] != Convert.DBNull && !(_globalDataTable.Rows[i]["deltaY"] == Convert.DBNull))) {
		            dataGridView1.Rows[i].Cells[0].Value = true;
		        }
		    }
		    plotCharts(dataGridView1.CurrentRow.Index);
		}
		private void singleImageProjectToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    if (_blnProjectLoaded || _blnImageLoaded) {
		        MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
		        DialogResult result;
		        result = MessageBox.Show("Do you want to save the current project?", "", buttons);
		        if (result == DialogResult.Yes) {
		            if (saveProjectAs()) {
		                clearCupboard();
		            }
		        } else if (result == DialogResult.No) {
		            clearCupboard();
		        } else if (result == DialogResult.Cancel) {
		        }
		    } else {
		        clearCupboard();
		    }
		}
		private void multipleImageProjectToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    if (_blnProjectLoaded || _blnImageLoaded) {
		        MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
		        DialogResult result;
		        result = MessageBox.Show("Do you want to save the current project?", "", buttons);
		        if (result == DialogResult.Yes) {
		            if (saveProjectAs()) {
		                clearCupboard();
		                loadMultipleProject();
		            }
		        } else if (result == DialogResult.No) {
		            clearCupboard();
		            loadMultipleProject();
		        } else if (result == DialogResult.Cancel) {
		        }
		    } else {
		        clearCupboard();
		        loadMultipleProject();
		    }
		}
		private void loadMultipleProject() {
		    this.Hide();
		    frmIndexShape indexShape = new frmIndexShape(false);
		    indexShape.ShowDialog();
		    this.Close();
		}
		private void addProjectInformationToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
			var isOpen = false;
			foreach (Form frmOpen in Application.OpenForms)
			{
				if (frmOpen is frmUserInfo)
				{
					if ((int)(frmOpen.WindowState) != 0) { frmOpen.WindowState = FormWindowState.Normal; }
					frmOpen.BringToFront();
					isOpen = true;
					break;
				}
			}
			if(!isOpen)
			{
				frmUserInfo infoForm = new frmUserInfo(_int_FORM_TYPE);
				infoForm.AddItemCallbackFrmMain = new getUserInfoFrmMain(getUserInfo);
				infoForm.ShowDialog();
			}
		}
		private void getUserInfo(UserInfo userInformation)  {
		    CBUnits.SelectedItem = UserInformation.Units;
		    if (!_blnProjectLoaded)
		        addImageToolStripMenuItem.Enabled = true;
		    if (_blnImageLoaded)
		        addImageToolStripMenuItem.Enabled = false;
		}
		private void getThresholdValue() {
		    if (UserInformation.Threshold.ToUpper() == "CE90") {
		        if (this.ce90.Text != "" && Double.TryParse(this.ce90.Text, out _dblThreshold)) {
		            _dblThreshold = System.Convert.ToDouble(this.ce90.Text);
		            UserInformation.ThresholdValue = _dblThreshold;
		        } else {
		            _dblThreshold = Double.MaxValue;
		        }
		    } else if (UserInformation.Threshold.ToUpper() == "CE95") {
		        if (this.ce95.Text != "" && Double.TryParse(this.ce95.Text, out _dblThreshold)) {
		            _dblThreshold = System.Convert.ToDouble(this.ce95.Text);
		            UserInformation.ThresholdValue = _dblThreshold;
		        } else {
		            _dblThreshold = Double.MaxValue;
		        }
		    } else if (UserInformation.Threshold.ToUpper() == "MAX RMSE") {
		        if (this.rms_x.Text != "" && Double.TryParse(this.rms_x.Text, out _dblThreshold) && this.rms_y.Text != "" && Double.TryParse(this.rms_y.Text, out _dblThreshold)) {
					if (System.Convert.ToDouble(rms_x.Text) > Convert.ToDouble(this.rms_y.Text)) {
						_dblThreshold = System.Convert.ToDouble(rms_x.Text);
						UserInformation.ThresholdValue = _dblThreshold;
					}
					else if (System.Convert.ToDouble(rms_x.Text) < Convert.ToDouble(this.rms_y.Text)) {
						_dblThreshold = System.Convert.ToDouble(rms_y.Text);
						UserInformation.ThresholdValue = _dblThreshold ;
					}
					else if (System.Convert.ToDouble(rms_x.Text) == Convert.ToDouble(this.rms_y.Text)) {
						_dblThreshold = System.Convert.ToDouble(rms_x.Text);
						UserInformation.ThresholdValue = _dblThreshold;
					}
		        } else {
		            _dblThreshold = Double.MaxValue;
		        }
		    } else if (UserInformation.Threshold.ToUpper() == "NSSDA") {
		        if (this.tbNSSDA95.Text != "" && Double.TryParse(this.tbNSSDA95.Text, out _dblThreshold)) {
		            _dblThreshold = System.Convert.ToDouble(this.tbNSSDA95.Text);
		            UserInformation.ThresholdValue = _dblThreshold;
		        } else {
		            _dblThreshold = Double.MaxValue;
		        }
		    } else if (UserInformation.Threshold.ToUpper() == "OTHER") {
		        _dblThreshold = UserInformation.ThresholdValue;
		    } else {
		        _dblThreshold = Double.MaxValue;
		    }
		}
		private void ThresholdandUnits() {
			this.CBThreshold.Items.Add((object)"CE90");
			this.CBThreshold.Items.Add((object)"CE95");
			this.CBThreshold.Items.Add((object)"Max RMSE");
			this.CBThreshold.Items.Add((object)"NSSDA");
			this.CBThreshold.Items.Add((object)"Other");

			this.CBUnits.Items.Add((object)"Meters");
			this.CBUnits.Items.Add((object)"US Survey Feet");
			this.CBUnits.Items.Add((object)"International Feet");

			this.CBThreshold.DropDownStyle = (ComboBoxStyle.DropDownList);
			this.CBUnits.DropDownStyle = (ComboBoxStyle.DropDownList);
			this.CBThreshold.SelectedItem = "NSSDA";
			this.CBUnits.SelectedItem = "Meters";
			this.txtBoxThreshold.Enabled = false;
		}
		private void txtBoxThreshold_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {
			LorviTec.validate valid = new LorviTec.validate();
			bool blnValid = valid.validateDataTable2Cols(ref this._globalDataTable);
		    if (blnValid) {
		        if (e.KeyValue == 13) {
		            double valTH = 0.0;
		            if (this.CBThreshold.SelectedItem.ToString().ToUpper() == "OTHER") {
		                if (this.txtBoxThreshold.Text != "" && Double.TryParse(this.txtBoxThreshold.Text, out valTH) && valTH > 0) {
							UserInformation.ThresholdValue = valTH;
							plotCharts(this.dataGridView1.CurrentCellAddress.Y);
		                } else {
		                    MessageBox.Show("Threshold value should be a number greater than zero");
		                }
		            } else {
		            }
		        } else {
		        }
		    }
		}
		private void CBUnits_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
		    UserInformation.Units = CBUnits.SelectedItem.ToString();
		}
		private void CBThreshold_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
		    if (this.CBThreshold.SelectedItem.ToString().ToUpper() == "CE90") {
				if (this.ce90.Text.ToString() != "") {
					UserInformation.ThresholdValue = Convert.ToDouble(this.ce90.Text);
					UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
		            plotCharts(this.dataGridView1.CurrentCellAddress.Y);
		        }
		        this.txtBoxThreshold.Text = null;
		        this.txtBoxThreshold.Enabled = false;
				UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
		    } else if (this.CBThreshold.SelectedItem.ToString().ToUpper() == "CE95") {
				if (this.ce95.Text.ToString() != "") {
					UserInformation.ThresholdValue = Convert.ToDouble(this.ce95.Text);
					UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
		            plotCharts(this.dataGridView1.CurrentCellAddress.Y);
		        }
		        this.txtBoxThreshold.Text = null;
		        this.txtBoxThreshold.Enabled = false;
				UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
		    } else if (this.CBThreshold.SelectedItem.ToString().ToUpper() == "MAX RMSE") {
				if (this.rms_x.Text.ToString() != "" && this.rms_y.Text.ToString() != "") {
					if (System.Convert.ToDouble(this.rms_x.Text) > Convert.ToDouble(this.rms_y.Text)) {
						UserInformation.ThresholdValue = Convert.ToDouble(this.rms_x.Text);
						UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
		                plotCharts(this.dataGridView1.CurrentCellAddress.Y);
					}
					else if (System.Convert.ToDouble(this.rms_x.Text) < Convert.ToDouble(this.rms_y.Text)) {
						UserInformation.ThresholdValue = Convert.ToDouble(this.rms_y.Text);
						UserInformation.Threshold =this.CBThreshold.SelectedItem.ToString();
		                plotCharts(this.dataGridView1.CurrentCellAddress.Y);
					}
					else if (System.Convert.ToDouble(this.rms_x.Text) == Convert.ToDouble(this.rms_y.Text)) {
						UserInformation.ThresholdValue = Convert.ToDouble(this.rms_x.Text) ;
						UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();	
		                plotCharts(this.dataGridView1.CurrentCellAddress.Y);
					}
		        }
		        this.txtBoxThreshold.Text = null;
		        this.txtBoxThreshold.Enabled = false;
				UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
		    } else if (this.CBThreshold.SelectedItem.ToString().ToUpper() == "NSSDA") {
				if (this.tbNSSDA95.Text.ToString() != "") {
					UserInformation.ThresholdValue = Convert.ToDouble(this.tbNSSDA95.Text);
					UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
					plotCharts(this.dataGridView1.CurrentCellAddress.Y);
		        }
		        this.txtBoxThreshold.Text = null;
		        this.txtBoxThreshold.Enabled = false;
				UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
		    } else if (this.CBThreshold.SelectedItem.ToString().ToUpper() == "OTHER") {
		        this.txtBoxThreshold.Text = null;
		        this.txtBoxThreshold.Enabled = true;
				UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
		    }
		}
		private void outOfBoundsToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    if (_blnCellValueChanged) {
		        if (_StatusRowNumber >= 0) {
		            _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "OB";
		            _blnCellValueChanged = false;
		            drawCircles(dataGridView1.CurrentCellAddress.Y);
		            axMap1.Refresh();
		            dataGridView1.Refresh();
		        }
		    }
		    contextMenuDataGrid.Close();
		}
		private void ambigiousLocationToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    if (_blnCellValueChanged) {
		        if (_StatusRowNumber >= 0) {
		            _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "AL";
		            _blnCellValueChanged = false;
		            dataGridView1.Refresh();
		        }
		    }
		    contextMenuDataGrid.Close();
		}
		private void obscuredLocationToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    if (_blnCellValueChanged) {
		        if (_StatusRowNumber >= 0) {
		            _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "OL";
		            _blnCellValueChanged = false;
		            dataGridView1.Refresh();
		        }
		    }
		    contextMenuDataGrid.Close();
		}
		private void aboveGroundLocationToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    if (_blnCellValueChanged) {
		        if (_StatusRowNumber >= 0) {
		            _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "AG";
		            _blnCellValueChanged = false;
		            dataGridView1.Refresh();
		        }
		    }
		    contextMenuDataGrid.Close();
		}
		private void damagedLocationToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    if (_blnCellValueChanged) {
		        if (_StatusRowNumber >= 0) {
		            _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "DL";
		            _blnCellValueChanged = false;
		            dataGridView1.Refresh();
		        }
		    }
		    contextMenuDataGrid.Close();
		}
		private void otherToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    if (_blnCellValueChanged) {
		        if (_StatusRowNumber >= 0) {
		            _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "OT";
		            _blnCellValueChanged = false;
		            dataGridView1.Refresh();
		        }
		    }
		    contextMenuDataGrid.Close();
		}
		private void outlierToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    if (_blnCellValueChanged) {
		        if (_StatusRowNumber >= 0) {
		            _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "OU";
		            _blnCellValueChanged = false;
		            dataGridView1.Refresh();
		        }
		    }
		    contextMenuDataGrid.Close();
		}
		private void blunderToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    if (_blnCellValueChanged) {
		        if (_StatusRowNumber >= 0) {
		            _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "BL";
		            _blnCellValueChanged = false;
		            dataGridView1.Refresh();
		        }
		    }
		    contextMenuDataGrid.Close();
		}
		private void frmMain_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e) {
		    if (_blnProjectLoaded || _blnImageLoaded) {
		        closeFrmPhotoBook();
		        MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
		        DialogResult result;
		        result = MessageBox.Show("Do you want to save the current project?", "", buttons);
		        if (result == DialogResult.Yes) {
		            if (!saveProjectAs()) {
		                e.Cancel = true;
		            }
		        } else if (result == DialogResult.No) {
		            clearCupboard();
		        } else if (result == DialogResult.Cancel) {
		            e.Cancel = true;
		        }
		    }
		}
		private void contextMenuDataGrid_Closing(System.Object sender, ToolStripDropDownClosingEventArgs e) {
		    if (_globalDataTable.Rows.Count != 0) {
		        if (_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"].ToString() =="") {
		            _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "OT";
		            dataGridView1.Refresh();
		            contextMenuDataGrid.Close();
		        }
		    }
		}
		private void userManualToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    string FPATH = Application.StartupPath + "\\DOCS\\SIS_AAV3_USER_GUIDE.PDF";
		    if ((File.Exists(FPATH))) {
		        System.Diagnostics.Process.Start(FPATH);
		    } else {
		        MessageBox.Show("File:\t" + FPATH + " doesn\'t exit.");
		    }
		}
		private void cbShowSurveyedLocation_CheckedChanged(System.Object sender, System.EventArgs e) {
		    _blnDrawGreenCircles = cbShowSurveyedLocation.Checked;
		    if (_blnGRPLoaded) {
		        drawCircles(dataGridView1.CurrentCellAddress.Y);
		    }
		}
		private void btnPhotoBook_Click(System.Object sender, System.EventArgs e) {
		    showPhotoBook();
		}
		private void showPhotoBook() {
		    var isOpen = false;
		    foreach (Form frmOpen in Application.OpenForms) {
		        if (frmOpen is frmPhotoBook) {
		            if ((int)(frmOpen.WindowState) != 0) { frmOpen.WindowState = FormWindowState.Normal; }
		            frmOpen.BringToFront();
		            isOpen = true;
		            break;
		        }
		    }
		    if (!isOpen) {
		        if (staticCompleteDataTableWithPaths.PhotoPath[0] != "" ||staticCompleteDataTableWithPaths.SketchPath[0] != "") {
					if (staticCompleteDataTableWithPaths.CompleteDataTable != null && staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count > 0)
					{
						for (var j = 0; j < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count && j < this._globalDataTable.Rows.Count; j++)
						{
							this._globalDataTable.Rows[j]["defaultReportPhoto"] = (staticCompleteDataTableWithPaths.CompleteDataTable.Rows[j])["defaultReportPhoto"];
						}
					}
		            if (_globalDataTable.Rows.Count != 0) {
		                pointBook = new frmPhotoBook();
		                if (staticCompleteDataTableWithPaths.CompleteDataTable == null) {
							staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();
							staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Add("PATH", Type.GetType("System.String"));
		                    pointBook.m_rowselected = dataGridView1.CurrentCellAddress.Y;
		                    pointBook.Show();
						} else if (staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count != 0 && !(staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Contains("PATH"))) {
							staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Add("PATH", Type.GetType("System.String"));
		                    pointBook.m_rowselected = dataGridView1.CurrentCellAddress.Y;
		                    pointBook.Show();
						} else if (staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count != 0 && staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Contains("PATH")) {
		                    pointBook.m_rowselected = dataGridView1.CurrentCellAddress.Y;
		                    pointBook.Show();
		                } else {
		                    MessageBox.Show("Please load global command points before using the Point Photo Book.");
		                }
		            }
		        } else {
		            MessageBox.Show("Unable to use Photo Book unless Photos are present.");
		        }
		    }
		}
		private void accuracyAnalystWindowToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
			exportToolStripMenuItem.HideDropDown();
			this.Refresh();
			System.Drawing.Image screenShot = null;
		    try {
		        ScreenShot.ScreenCapture sc = new ScreenShot.ScreenCapture();
				screenShot = sc.CaptureWindowToFile(this.Handle);
			}
		    catch (System.Exception 	ex) {
		        MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		        return;
		    }
			clsFileHandler fileHandle = new clsFileHandler();
			System.Drawing.Bitmap i = new System.Drawing.Bitmap(screenShot);
			i.SetResolution((float)300.0, (float)300.0);
			string fName = fileHandle.saveShapefileFormFileDialog();
			if (fName != null) { i.Save(fName, System.Drawing.Imaging.ImageFormat.Bmp); }
			i.Dispose();
			screenShot.Dispose();
		}
		private void mapToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    if (_blnProjectLoaded || _blnImageLoaded) {
		        clsFileHandler fileHandle = new clsFileHandler();
		        string fName = fileHandle.saveAxMapFileDialog();
		        if (fName != null) {
		            MapWinGIS.Image mapShot = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);
		            bool blnSaved = mapShot.Save(fName, false, ImageType.USE_FILE_EXTENSION, null);
		        }
		    }
		}
		private void circularErrorPlotToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
		    bool blnIsValid = false;
		    LorviTec.validate valid = new LorviTec.validate();
		    if ((_blnProjectLoaded || _blnImageLoaded) && _blnChrtLoaded) {
		        if (_globalDataTable != null && dataGridView1.CurrentCell != null) {
		            DataTable current;
		            copyDataTableUseFields(out current, dataGridView1.CurrentCell.RowIndex);
		            blnIsValid = valid.validateDataTable4Cols(ref current);
		            if (current.Rows.Count == 0) {
		                blnIsValid = false;
		            }
		        }
		        if (blnIsValid) {
		            var isOpen = false;
		            foreach (Form frmOpen in Application.OpenForms) {
		                if (frmOpen is frmUserInfo) {
		                    if ((int)(frmOpen.WindowState) != 0) {
		                        frmOpen.WindowState = FormWindowState.Normal;
		                        this.TopMost = true;
		                    }
		                    frmOpen.BringToFront();
		                    isOpen = true;
		                    break;
		                }
		            }
		            if (!isOpen) {
		                frmCircularPlot circularPlt = new frmCircularPlot(_globalDataTable, this.dataGridView1.CurrentCellAddress.Y, this._dblThreshold);
		                circularPlt.ShowDialog();
		            }
		        }
		    }
		}
	}
}
