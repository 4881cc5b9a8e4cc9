/*
 * The chosen project files are parsed one after another. Each GCP point that has X2, Y2 and a true
 * USE becomes a row of one combined table, tagged with its project's file name and carrying the
 * deltas X2−X1 and Y2−Y1. That table is bound to the points grid. nameSpacePlot.Plot then computes
 * statistics over all rows and draws the circular plot, and showStatistics copies Plot's result
 * fields into a two-column grid.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace LorviTec.Forms
{
    /// <summary>
    /// Multi-project analysis: several saved projects (*.AAP) are read, and the accuracy
    /// statistics of all their measured, used points together are computed with nameSpacePlot.Plot.
    /// </summary>
    public class frmMultiProjectAnalysisTool : Form
    {
        /// <summary>
        /// Holds only the points from the most recent selection, because loadProjects rebuilds it
        /// each time.
        /// </summary>
        private DataTable _dataTablePoints;

        public frmMultiProjectAnalysisTool()
        {
            InitializeComponent();
        }

        private void btnSelectProjects_Click(object sender, EventArgs e)
        {
            clsFileHandler objClsFileHandler = new clsFileHandler();
            string[] strProjects = objClsFileHandler.openMultipleProjectsFileDialog();
            if (strProjects != null)
            {
                loadProjects(strProjects);
            }
        }

        private void loadProjects(string[] strProjects)
        {
            // A new table per call, so choosing projects again replaces the earlier points instead
            // of adding to them.
            _dataTablePoints = new DataTable();
            _dataTablePoints.Columns.Add("Project", typeof(string));
            _dataTablePoints.Columns.Add("ID", typeof(string));
            _dataTablePoints.Columns.Add("X1", typeof(double));
            _dataTablePoints.Columns.Add("Y1", typeof(double));
            _dataTablePoints.Columns.Add("X2", typeof(double));
            _dataTablePoints.Columns.Add("Y2", typeof(double));
            _dataTablePoints.Columns.Add("deltaX", typeof(double));
            _dataTablePoints.Columns.Add("deltaY", typeof(double));
            _dataTablePoints.Columns.Add("USE", typeof(bool));

            listProjects.Items.Clear();
            foreach (string strProject in strProjects)
            {
                try
                {
                    XDocument xdFile = XDocument.Load(strProject);
                    // TYPE decides how readCoordinate parses every coordinate of this file. A
                    // missing root element or TYPE attribute throws and is handled by the catch
                    // for this file only.
                    bool blnSingle = xdFile.Element("AccuracyAnalystProjectFile").Attribute("TYPE").Value == "SINGLE";
                    int intPoints = 0;
                    // Only the first GCP element is used, and Descendants yields every nested
                    // element under it, not just its direct children.
                    foreach (XElement takegcp in xdFile.Descendants("GCP").First().Descendants())
                    {
                        // The ?. operator gives null for an absent attribute instead of throwing.
                        string strX2 = takegcp.Attribute("X2")?.Value;
                        string strY2 = takegcp.Attribute("Y2")?.Value;
                        string strUse = takegcp.Attribute("USE")?.Value;
                        // Points without measured chip coordinates or not marked for use are left
                        // out of the table and the count.
                        if (strX2.isnotempty() && strY2.isnotempty() && strUse.isnotempty() && strUse.tobool())
                        {
                            DataRow dtRow = _dataTablePoints.NewRow();
                            dtRow["Project"] = Path.GetFileNameWithoutExtension(strProject);
                            dtRow["ID"] = takegcp.Attribute("ID")?.Value ?? "";
                            // X1 and Y1 are read without ?., so a kept point lacking either
                            // attribute throws and stops reading the rest of that file.
                            dtRow["X1"] = readCoordinate(takegcp.Attribute("X1").Value, blnSingle);
                            dtRow["Y1"] = readCoordinate(takegcp.Attribute("Y1").Value, blnSingle);
                            dtRow["X2"] = readCoordinate(strX2, blnSingle);
                            dtRow["Y2"] = readCoordinate(strY2, blnSingle);
                            // Example: X1 = 100.0 and X2 = 100.5 give deltaX = 0.5. The sign is
                            // second minus first.
                            dtRow["deltaX"] = (double)dtRow["X2"] - (double)dtRow["X1"];
                            dtRow["deltaY"] = (double)dtRow["Y2"] - (double)dtRow["Y1"];
                            dtRow["USE"] = true;
                            _dataTablePoints.Rows.Add(dtRow);
                            intPoints++;
                        }
                    }
                    // The count covers only the kept points of this file.
                    listProjects.Items.Add(strProject + " (" + intPoints + " points)");
                }
                catch (Exception)
                {
                    // Rows this file added before the failure stay in the table and are included
                    // in the statistics.
                    MessageBox.Show("The project file " + strProject + " could not be read.");
                }
            }

            // The grid is bound even when the table is empty, so it shows the columns with no
            // rows.
            dataGridViewPoints.DataSource = _dataTablePoints;
            if (_dataTablePoints.Rows.Count > 0)
            {
                nameSpacePlot.Plot newPlot = new nameSpacePlot.Plot();
                // This is called first. The plot and showStatistics then read newPlot's result
                // fields, such as _radiusCE90.
                newPlot.ErrorStatisticsCalculations(_dataTablePoints);
                newPlot.DrawCircularPlot(ref pictureBoxCircularPlot, _dataTablePoints, -1, newPlot._radiusCE90);
                showStatistics(newPlot);
            }
            else
            {
                // Clearing the binding keeps statistics from an earlier selection from staying on
                // screen.
                dataGridViewStatistics.DataSource = null;
                MessageBox.Show("The selected projects have no measured, used points.");
            }
        }

        private double readCoordinate(string strValue, bool blnSingle)
        {
            if (blnSingle)
            {
                return Convert.ToDouble(strValue);
            }
            return strValue.todouble(0);
        }

        private void showStatistics(nameSpacePlot.Plot newPlot)
        {
            // Every value is stored as text: results use three decimals, so 0.12345 shows as
            // "0.123", while Observations is a plain integer.
            DataTable dataTableStatistics = new DataTable();
            dataTableStatistics.Columns.Add("Statistic", typeof(string));
            dataTableStatistics.Columns.Add("Value", typeof(string));
            dataTableStatistics.Rows.Add("Observations", newPlot._intObservations.ToString());
            dataTableStatistics.Rows.Add("RMSE X", String.Format("{0:0.000}", newPlot._RootErrorX));
            dataTableStatistics.Rows.Add("RMSE Y", String.Format("{0:0.000}", newPlot._RootErrorY));
            dataTableStatistics.Rows.Add("RMSE R", String.Format("{0:0.000}", newPlot._dblRMSER));
            dataTableStatistics.Rows.Add("CE90", String.Format("{0:0.000}", newPlot._radiusCE90));
            dataTableStatistics.Rows.Add("CE95", String.Format("{0:0.000}", newPlot._radiusCE95));
            dataTableStatistics.Rows.Add("NSSDA 95%", String.Format("{0:0.000}", newPlot._dblNSSDA95));
            dataTableStatistics.Rows.Add("BIAS", String.Format("{0:0.000}", newPlot._dblBIAS));
            dataTableStatistics.Rows.Add("Min delta X", String.Format("{0:0.000}", newPlot._dblMinDeltaX));
            dataTableStatistics.Rows.Add("Max delta X", String.Format("{0:0.000}", newPlot._dblMaxDeltaX));
            dataTableStatistics.Rows.Add("Mean delta X", String.Format("{0:0.000}", newPlot._dblMeanDeltaX));
            dataTableStatistics.Rows.Add("Skew delta X", String.Format("{0:0.000}", newPlot._dblSkewDeltaX));
            dataTableStatistics.Rows.Add("Min delta Y", String.Format("{0:0.000}", newPlot._dblMinDeltaY));
            dataTableStatistics.Rows.Add("Max delta Y", String.Format("{0:0.000}", newPlot._dblMaxDeltaY));
            dataTableStatistics.Rows.Add("Mean delta Y", String.Format("{0:0.000}", newPlot._dblMeanDeltaY));
            dataTableStatistics.Rows.Add("Skew delta Y", String.Format("{0:0.000}", newPlot._dblSkewDeltaY));
            dataTableStatistics.Rows.Add("Standard deviation X", String.Format("{0:0.000}", newPlot._dblSDX));
            dataTableStatistics.Rows.Add("Standard deviation Y", String.Format("{0:0.000}", newPlot._dblSDY));
            dataTableStatistics.Rows.Add("Standard deviation H", String.Format("{0:0.000}", newPlot._dblSdH));
            dataGridViewStatistics.DataSource = dataTableStatistics;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.listProjects = new ListBox();
            this.dataGridViewPoints = new DataGridView();
            this.dataGridViewStatistics = new DataGridView();
            this.panelPlot = new Panel();
            this.pictureBoxCircularPlot = new PictureBox();
            this.flowButtons = new FlowLayoutPanel();
            this.btnSelectProjects = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();

            this.listProjects.Dock = DockStyle.Top;
            this.listProjects.Height = 80;
            this.dataGridViewPoints.Dock = DockStyle.Fill;
            this.dataGridViewPoints.ReadOnly = true;
            this.dataGridViewPoints.AllowUserToAddRows = false;
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Size = new System.Drawing.Size(760, 480);
            this.splitContainer.SplitterDistance = 420;
            this.splitContainer.Panel1.Controls.Add(this.dataGridViewPoints);
            this.splitContainer.Panel1.Controls.Add(this.listProjects);

            this.pictureBoxCircularPlot.Size = new System.Drawing.Size(240, 220);
            this.panelPlot.Dock = DockStyle.Top;
            this.panelPlot.Height = 220;
            this.panelPlot.Controls.Add(this.pictureBoxCircularPlot);
            this.dataGridViewStatistics.Dock = DockStyle.Fill;
            this.dataGridViewStatistics.ReadOnly = true;
            this.dataGridViewStatistics.AllowUserToAddRows = false;
            this.dataGridViewStatistics.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.splitContainer.Panel2.Controls.Add(this.dataGridViewStatistics);
            this.splitContainer.Panel2.Controls.Add(this.panelPlot);

            this.btnSelectProjects.Text = "Select Projects...";
            this.btnSelectProjects.AutoSize = true;
            this.btnSelectProjects.Click += new EventHandler(this.btnSelectProjects_Click);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.flowButtons.Dock = DockStyle.Bottom;
            this.flowButtons.AutoSize = true;
            this.flowButtons.FlowDirection = FlowDirection.RightToLeft;
            this.flowButtons.Controls.AddRange(new Control[] { this.btnClose, this.btnSelectProjects });

            this.ClientSize = new System.Drawing.Size(760, 520);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.flowButtons);
            this.Name = "frmMultiProjectAnalysisTool";
            this.Text = "Multi-Project Analysis Tool";
            this.StartPosition = FormStartPosition.CenterParent;
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private SplitContainer splitContainer;
        private ListBox listProjects;
        private DataGridView dataGridViewPoints;
        private DataGridView dataGridViewStatistics;
        private Panel panelPlot;
        private PictureBox pictureBoxCircularPlot;
        private FlowLayoutPanel flowButtons;
        private Button btnSelectProjects;
        private Button btnClose;
    }
}
