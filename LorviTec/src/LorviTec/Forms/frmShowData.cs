/*
 * Opens the shapefile at the given path, copies each field of each shape into an untyped
 * DataTable, closes the file, and binds the table to the read-only grid built in
 * InitializeComponent.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MapWinGIS;

namespace LorviTec.Forms
{
    /// <summary>
    /// Shows the attribute table (the .dbf records) of a shapefile, one row per shape, read-only.
    /// </summary>
    public partial class frmShowData : Form
    {
        private System.Windows.Forms.DataGridView dataGridView1;

        public frmShowData(string strShapeFileName)
        {
            InitializeComponent();
            // This must follow InitializeComponent, because that method sets the title to the
            // plain "Attribute Table".
            this.Text = "Attribute Table - " + Path.GetFileName(strShapeFileName);

            Shapefile sf = new ShapefileClass();
            if (!sf.Open(strShapeFileName, null))
            {
                MessageBox.Show("The Shapefile \n " + strShapeFileName + "\n couldn't be loaded");
                // On failure the form still opens, with an empty grid.
                return;
            }

            DataTable attributeTable = new DataTable();
            for (int i = 0; i < sf.NumFields; i++)
            {
                // Object-typed columns accept any cell type.
                attributeTable.Columns.Add(sf.get_Field(i).Name, typeof(object));
            }
            for (int intShape = 0; intShape < sf.NumShapes; intShape++)
            {
                DataRow row = attributeTable.NewRow();
                for (int i = 0; i < sf.NumFields; i++)
                {
                    // Field index comes first, then shape index; null cells are stored as DBNull.
                    row[i] = sf.get_CellValue(i, intShape) ?? DBNull.Value;
                }
                attributeTable.Rows.Add(row);
            }
            // The table holds its own copies, so the file can close before binding.
            sf.Close();

            dataGridView1.DataSource = attributeTable;
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.TabIndex = 0;
            // 
            // frmShowData
            // 
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.dataGridView1);
            this.Name = "frmShowData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Attribute Table";
            this.ResumeLayout(false);
        }
    }
}
