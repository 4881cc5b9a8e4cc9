/*
 * Lets the user pick which PHOTO_n or SKETCH_n column each record uses as its report image. On
 * load it binds a copy of the shared complete table to the grid. It hides image columns that are
 * empty in every row, along with fixed bookkeeping columns. Setting a default writes a slot code
 * and an image path for each row into StaticReportOptions.dtPaths, mirrors the code into the
 * shared table, and rebinds a fresh copy. Both tables are matched by row position, so they must
 * hold the same records in the same order.
 */
using System;
using System.Windows.Forms;

namespace LorviTec.Forms;

public class frmDefaultColumnSelection : Form
{
	public frmDefaultColumnSelection()
	{
		this.InitializeComponent();
	}

	private void frmDefaultRowSelection_Load(object sender, EventArgs e)
	{
		this.dtTempDataTable = new System.Data.DataTable();
		// The grid binds to this copy; the shared table itself is only changed by
		// btnSetDefault_Click.
		this.dtTempDataTable = staticCompleteDataTableWithPaths.CompleteDataTable.Copy();
		string[] array = new string[staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Count];
		int num = 0;
		this.dataGridView1.DataSource = this.dtTempDataTable;
		// Image columns are taken to run from PHOTO_0 through the last column, and each is checked
		// in turn.
		int num2 = this.dtTempDataTable.Columns.IndexOf("PHOTO_0");
		for (int i = num2; i < this.dtTempDataTable.Columns.Count; i++)
		{
			bool flag = false;
			// A column is hidden only when every row is DBNull; with zero rows the flag stays
			// false, so nothing is hidden.
			for (int j = 0; j < this.dtTempDataTable.Rows.Count; j++)
			{
				if (this.dtTempDataTable.Rows[j][i].Equals(DBNull.Value))
				{
					flag = true;
				}
				else
				{
					flag = false;
					break;
				}
			}
			if (flag)
			{
				string columnName = this.dtTempDataTable.Columns[i].ColumnName;
				array[num] = columnName;
				num++;
				this.dtTempDataTable.AcceptChanges();
				this.dataGridView1.Columns[columnName].Visible = false;
			}
		}
		this.dataGridView1.Columns["ID"].Visible = false;
		this.dataGridView1.Columns["USE"].Visible = false;
		this.dataGridView1.Columns["X1"].Visible = false;
		this.dataGridView1.Columns["Y1"].Visible = false;
		this.dataGridView1.Columns["X2"].Visible = false;
		this.dataGridView1.Columns["Y2"].Visible = false;
		this.dataGridView1.Columns["deltaX"].Visible = false;
		this.dataGridView1.Columns["deltaY"].Visible = false;
		this.dataGridView1.Columns["Reason"].Visible = false;
		this.dataGridView1.Columns["defaultReportPhoto"].Visible = false;
		for (int k = 0; k < staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Count; k++)
		{
			this.dataGridView1.Columns[k].SortMode = DataGridViewColumnSortMode.NotSortable;
			this.dataGridView1.Columns[k].ReadOnly = true;
		}
		// Full-column selection lets one click pick a whole column, which btnSetDefault_Click
		// reads through SelectedColumns.
		this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullColumnSelect;
		this.dataGridView1.Refresh();
	}

	private void btnSetDefault_Click(object sender, EventArgs e)
	{
		int index = -1;
		int num = 0;
		string str = "";
		// Without exactly one selected column, strDefaultRow keeps its previous value and index
		// stays -1, so no column is reselected afterwards.
		if (this.dataGridView1.SelectedColumns.Count == 1)
		{
			StaticReportOptions.strDefaultRow = this.dataGridView1.SelectedColumns[0].HeaderText;
			index = this.dataGridView1.SelectedColumns[0].Index;
		}
		if (!StaticReportOptions.dtPaths.Columns.Contains("defaultReportPhoto"))
		{
			StaticReportOptions.dtPaths.Columns.Add("defaultReportPhoto", typeof(int));
		}
		for (int i = 0; i < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count; i++)
		{
			// Codes already set in the shared table are carried into dtPaths by row position.
			if (staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["defaultReportPhoto"] != DBNull.Value)
			{
				StaticReportOptions.dtPaths.Rows[i]["defaultReportPhoto"] = staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["defaultReportPhoto"];
			}
		}
		for (int j = 0; j < StaticReportOptions.dtPaths.Rows.Count; j++)
		{
			// Slot codes: PHOTO_k gives k and SKETCH_k gives k + 6. For example, SKETCH_2 gives 8
			// and a path of SketchPath[2], a backslash, the row's SKETCH_2 value and ".jpg".
			for (int k = 0; k < 6; k++)
			{
				if (StaticReportOptions.strDefaultRow == "PHOTO_" + k.ToString())
				{
					num = k;
					str = this._PhotoPath[k] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[j]["PHOTO_" + k.ToString()].ToString() + this.ImagePathExtension;
					break;
				}
				if (StaticReportOptions.strDefaultRow == "SKETCH_" + k.ToString())
				{
					num = k + 6;
					str = this._SketchPath[k] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[j]["SKETCH_" + k.ToString()].ToString() + this.ImagePathExtension;
					break;
				}
			}
			// If the header matches no slot name, every row gets the initial 0 and an empty
			// USED_IMAGE.
			StaticReportOptions.dtPaths.Rows[j]["defaultReportPhoto"] = num;
			staticCompleteDataTableWithPaths.CompleteDataTable.Rows[j]["defaultReportPhoto"] = num;
			StaticReportOptions.dtPaths.Rows[j]["USED_IMAGE"] = str;
			StaticReportOptions.dtPaths.AcceptChanges();
		}
		// Rebinding a fresh copy shows the new codes, and the saved index then restores the user's
		// column selection.
		this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
		this.frmDefaultRowSelection_Load(null, null);
		this.dataGridView1.MultiSelect = false;
		if (index >= 0)
		{
			this.dataGridView1.Columns[index].Selected = true;
		}
	}

	private void button1_Click(object sender, EventArgs e)
	{
		base.Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmDefaultColumnSelection));
		this.dataGridView1 = new DataGridView();
		this.btnSetDefault = new Button();
		this.button1 = new Button();
		this.label1 = new Label();
		((System.ComponentModel.ISupportInitialize)this.dataGridView1).BeginInit();
		base.SuspendLayout();
		this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		this.dataGridView1.Location = new System.Drawing.Point(12, 12);
		this.dataGridView1.Name = "dataGridView1";
		this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
		this.dataGridView1.Size = new System.Drawing.Size(632, 295);
		this.dataGridView1.TabIndex = 0;
		this.btnSetDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.btnSetDefault.Location = new System.Drawing.Point(404, 311);
		this.btnSetDefault.Name = "btnSetDefault";
		this.btnSetDefault.Size = new System.Drawing.Size(147, 23);
		this.btnSetDefault.TabIndex = 1;
		this.btnSetDefault.Text = "Set As Default Column";
		this.btnSetDefault.UseVisualStyleBackColor = true;
		this.btnSetDefault.Click += new EventHandler(this.btnSetDefault_Click);
		this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.button1.Location = new System.Drawing.Point(557, 311);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(87, 23);
		this.button1.TabIndex = 2;
		this.button1.Text = "Exit";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new EventHandler(this.button1_Click);
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(13, 314);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(361, 13);
		this.label1.TabIndex = 3;
		this.label1.Text = "Note. Select a column and set it as the default column for photos in reports.";
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		base.ClientSize = new System.Drawing.Size(656, 346);
		base.Controls.Add(this.label1);
		base.Controls.Add(this.button1);
		base.Controls.Add(this.btnSetDefault);
		base.Controls.Add(this.dataGridView1);
		base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
		base.Name = "frmDefaultColumnSelection";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Select Default Column For Photo Book";
		base.Load += new EventHandler(this.frmDefaultRowSelection_Load);
		((System.ComponentModel.ISupportInitialize)this.dataGridView1).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	private System.Data.DataTable dtTempDataTable;

	/// <summary>
	/// Folder for each photo slot 0 to 5, read from the shared holder when the form is created.
	/// </summary>
	private string[] _PhotoPath = staticCompleteDataTableWithPaths.PhotoPath;

	private string[] _SketchPath = staticCompleteDataTableWithPaths.SketchPath;

	private string ImagePathExtension = ".jpg";

	private System.ComponentModel.IContainer components = null;

	private DataGridView dataGridView1;

	private Button btnSetDefault;

	private Button button1;

	private Label label1;
}
