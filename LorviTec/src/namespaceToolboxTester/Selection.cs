using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AxMapWinGIS;
using MapWinGIS;
using LorviTec;
using LorviTec.Forms;

namespace namespaceToolboxTester
{
    /// <summary>
    /// Drag-select of shapes on a map. While IsSelecting is on, a box dragged on the map selects the
    /// shapes of every shapefile layer that the box touches (a click selects the shapes under the
    /// point). The owning form reads them per layer with GetSelectedShapes when the map's MouseUp
    /// reaches it, and clears them with ClearSelectedShapes.
    /// </summary>
    public class Selection
    {
        public frmPlanSurveyLocations _frmParentFormPlanner;
        public frmReviewer _frmParentFormReviewer;
        public frmIndexShape _frmParentIndexShape;

        private AxMap m_Map;
        private bool _blnIsSelecting = false;
        private Dictionary<int, List<int>> _selectedShapes = new Dictionary<int, List<int>>();
        private System.Drawing.Point? _dragStart = null;
        private Rectangle _dragBox = Rectangle.Empty;
        private bool _blnBoxSelected = false;

        public Selection(AxMap map)
        {
            m_Map = map;
            m_Map.MouseDown += m_Map_MouseDown;
            m_Map.MouseMove += m_Map_MouseMove;
            m_Map.Paint += m_Map_Paint;
            m_Map.SelectBoxFinal += m_Map_SelectBoxFinal;
            m_Map.MouseUpEvent += m_Map_MouseUpEvent;
        }

        /// <summary>
        /// Arms or disarms the selection; armed, the map reports the dragged box.
        /// </summary>
        public bool IsSelecting
        {
            get { return _blnIsSelecting; }
            set
            {
                _blnIsSelecting = value;
                if (value)
                {
                    m_Map.SendSelectBoxFinal = true;
                }
                else
                {
                    EndDrag();
                }
            }
        }

        /// <summary>
        /// The shape indices selected in the layer, or null when none is selected there.
        /// </summary>
        public List<int> GetSelectedShapes(int layerHandle)
        {
            List<int> shapes;
            if (_selectedShapes.TryGetValue(layerHandle, out shapes) && shapes.Count > 0)
            {
                return new List<int>(shapes);
            }
            return null;
        }

        public void ClearSelectedShapes()
        {
            _selectedShapes.Clear();
        }

        /// <summary>
        /// Selects the shapes that lie in or cross the extent, in every shapefile layer of the map.
        /// </summary>
        public void SelectExtents(Extents ext)
        {
            _selectedShapes.Clear();
            for (int position = 0; position < m_Map.NumLayers; position++)
            {
                int layerHandle = m_Map.get_LayerHandle(position);
                Shapefile sf = m_Map.get_GetObject(layerHandle) as Shapefile;
                if (sf == null)
                {
                    continue;
                }

                object result = new object();
                if (sf.SelectShapes(ext, 0.0, SelectMode.INTERSECTION, ref result))
                {
                    int[] shapes = result as int[];
                    if (shapes != null && shapes.Length > 0)
                    {
                        _selectedShapes[layerHandle] = new List<int>(shapes);
                    }
                }
            }
        }

        private void m_Map_MouseDown(object sender, MouseEventArgs e)
        {
            if (_blnIsSelecting && e.Button == MouseButtons.Left)
            {
                _dragStart = e.Location;
                _dragBox = Rectangle.Empty;
            }
        }

        private void m_Map_MouseMove(object sender, MouseEventArgs e)
        {
            if (_dragStart != null && e.Button == MouseButtons.Left)
            {
                System.Drawing.Point start = _dragStart.Value;
                _dragBox = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
                m_Map.Invalidate();
            }
        }

        private void m_Map_Paint(object sender, PaintEventArgs e)
        {
            if (_dragStart != null && _dragBox.Width > 0 && _dragBox.Height > 0)
            {
                using (Pen pen = new Pen(Color.Red, 1))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    e.Graphics.DrawRectangle(pen, _dragBox);
                }
            }
        }

        /// <summary>
        /// The map reports the dragged box (pixels) before its MouseUp: its shapes become the selection.
        /// </summary>
        private void m_Map_SelectBoxFinal(object sender, _DMapEvents_SelectBoxFinalEvent e)
        {
            if (!_blnIsSelecting)
            {
                return;
            }
            SelectExtents(PixelBox(e.left, e.top, e.right, e.bottom));
            _blnBoxSelected = true;
            EndDrag();
        }

        /// <summary>
        /// A click with no box selects the shapes under the point.
        /// </summary>
        public void m_Map_MouseUpEvent(object sender, _DMapEvents_MouseUpEvent e)
        {
            if (_blnIsSelecting && e.button == 1 && !_blnBoxSelected)
            {
                SelectExtents(PixelBox(e.x, e.y, e.x, e.y));
            }
            _blnBoxSelected = false;
            EndDrag();
        }

        private Extents PixelBox(int left, int top, int right, int bottom)
        {
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            m_Map.PixelToProj(left, top, ref x1, ref y1);
            m_Map.PixelToProj(right, bottom, ref x2, ref y2);
            Extents ext = new ExtentsClass();
            ext.SetBounds(Math.Min(x1, x2), Math.Min(y1, y2), 0.0, Math.Max(x1, x2), Math.Max(y1, y2), 0.0);
            return ext;
        }

        private void EndDrag()
        {
            if (_dragStart != null)
            {
                _dragStart = null;
                _dragBox = Rectangle.Empty;
                m_Map.Invalidate();
            }
        }
    }
}
