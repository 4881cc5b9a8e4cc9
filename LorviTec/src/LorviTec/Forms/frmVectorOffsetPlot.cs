using System;
using System.Data;

namespace LorviTec.Forms
{
    /// <summary>
    /// Large vector offset plot: the offsets of the used points drawn as arrows (times the scaling
    /// factor) over the map snapshot of the caller; Save writes it to a BMP file (window: frmLargePlot).
    /// </summary>
    public class frmVectorOffsetPlot : frmLargePlot
    {
        private DataTable _dtPoints;
        private int _intHighlight;
        private MapWinGIS.Extents _mapExtents;
        private int _intScalingFactor;
        private double _dblThreshold;
        private string _strMapScreenShot;

        public frmVectorOffsetPlot(DataTable globalTable, int intCurrentRow, MapWinGIS.Extents mapExtents, int intScalingFactor, double dblThreshold, string strMapScreenShot)
            : base("frmVectorOffsetPlot", "Vector Offset Plot", new clsFileHandler().saveVectorOffsetPlotFileDialog)
        {
            _dtPoints = globalTable;
            _intHighlight = intCurrentRow;
            _mapExtents = mapExtents;
            _intScalingFactor = intScalingFactor;
            _dblThreshold = dblThreshold;
            _strMapScreenShot = strMapScreenShot;
            this.Load += new EventHandler(this.frmVectorOffsetPlot_Load);
        }

        private void frmVectorOffsetPlot_Load(object sender, EventArgs e)
        {
            nameSpacePlot.Plot newPlot = new nameSpacePlot.Plot();
            newPlot.DrawVectorPlot(ref pictureBoxPlot, _dtPoints, _intHighlight, _mapExtents, _intScalingFactor, _dblThreshold, _strMapScreenShot);
        }
    }
}
