using System;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Layer manager of a map form. Its two legends are bound to the form's own map: the form adds
    /// its base layers (index or image, boundary) through legendBaselayers, and the ancillary layers
    /// are the other shapefile layers of that map, which turnOffAllAncillary / turnOnAllAncillary
    /// hide and show (e.g. around report snapshots). Closing the window only hides it, so the form's
    /// "Layer Manager" can show it again.
    /// </summary>
    public partial class frmLegend : Form
    {
        public LegendControl.Legend legendBaselayers;
        public LegendControl.Legend legendAncillary;

        private AxMapWinGIS.AxMap _axMap;

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBoxBaselayers;
        private System.Windows.Forms.GroupBox groupBoxAncillary;

        /// <param name="map">The calling form's map; both legends work on it.</param>
        /// <param name="mode">The calling form: "FRMINDEX", "REVIEWER" or "PLAN_SURVEY"; the layers are the same for each.</param>
        public frmLegend(ref AxMapWinGIS.AxMap map, string mode)
        {
            InitializeComponent();
            _axMap = map;
            legendBaselayers.Map = map;
            legendAncillary.Map = map;
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBoxBaselayers = new System.Windows.Forms.GroupBox();
            this.legendBaselayers = new LegendControl.Legend();
            this.groupBoxAncillary = new System.Windows.Forms.GroupBox();
            this.legendAncillary = new LegendControl.Legend();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBoxBaselayers.SuspendLayout();
            this.groupBoxAncillary.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxBaselayers);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxAncillary);
            this.splitContainer1.Size = new System.Drawing.Size(284, 461);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupBoxBaselayers
            // 
            this.groupBoxBaselayers.Controls.Add(this.legendBaselayers);
            this.groupBoxBaselayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxBaselayers.Name = "groupBoxBaselayers";
            this.groupBoxBaselayers.TabIndex = 0;
            this.groupBoxBaselayers.TabStop = false;
            this.groupBoxBaselayers.Text = "Base Layers";
            // 
            // legendBaselayers
            // 
            this.legendBaselayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legendBaselayers.Name = "legendBaselayers";
            this.legendBaselayers.TabIndex = 0;
            // 
            // groupBoxAncillary
            // 
            this.groupBoxAncillary.Controls.Add(this.legendAncillary);
            this.groupBoxAncillary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAncillary.Name = "groupBoxAncillary";
            this.groupBoxAncillary.TabIndex = 0;
            this.groupBoxAncillary.TabStop = false;
            this.groupBoxAncillary.Text = "Ancillary Layers";
            // 
            // legendAncillary
            // 
            this.legendAncillary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legendAncillary.Name = "legendAncillary";
            this.legendAncillary.TabIndex = 0;
            // 
            // frmLegend
            // 
            this.ClientSize = new System.Drawing.Size(284, 461);
            this.Controls.Add(this.splitContainer1);
            this.Name = "frmLegend";
            this.ShowInTaskbar = false;
            this.Text = "Layer Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLegend_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBoxBaselayers.ResumeLayout(false);
            this.groupBoxAncillary.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hides every ancillary layer of the map.
        /// </summary>
        public void turnOffAllAncillary()
        {
            setAncillaryVisible(false);
        }

        /// <summary>
        /// Shows every ancillary layer of the map again.
        /// </summary>
        public void turnOnAllAncillary()
        {
            setAncillaryVisible(true);
        }

        /// <summary>
        /// Ancillary layers are the map's shapefile layers that are not base layers: not the index
        /// (BaseLayer), the boundary, the images or the transparent highlight layer.
        /// </summary>
        private void setAncillaryVisible(bool blnVisible)
        {
            for (int i = 0; i < _axMap.NumLayers; i++)
            {
                int intLayerHandle = _axMap.get_LayerHandle(i);
                string strLayerKey = _axMap.get_LayerKey(intLayerHandle).ToUpper();
                if (_axMap.get_GetObject(intLayerHandle) is MapWinGIS.Shapefile &&
                    strLayerKey != "BASELAYER" && strLayerKey != "BOUNDARYLAYER" &&
                    strLayerKey != "IMAGE" && strLayerKey != "IMAGE_NEIGHBOR" && strLayerKey != "TRANSPARENTLAYER")
                {
                    _axMap.set_LayerVisible(intLayerHandle, blnVisible);
                }
            }
            _axMap.Redraw();
        }

        private void frmLegend_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && this.Visible)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
