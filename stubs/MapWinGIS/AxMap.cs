// Replaces AxMapWinGIS.AxMap (the aximp wrapper of the MapWinGIS map ActiveX) and MapWinGIS._DMap.
// A stand-in, not a renderer: a Windows Forms control that paints only its background. It keeps what the code sets
// and reads back: the layers (handles, positions, keys, names, objects, colours, sizes), the view extents (fitted to
// the control's size, keeping the aspect), the drawings, the cursor mode; converts pixels <-> map units by that view;
// zooms/pans by the cursor mode; and raises MouseUpEvent / MouseMoveEvent / SelectBoxFinal from its own mouse events
// when the Send... flags ask. SnapShot gives an Image of a plain bitmap (the background) of the control's size.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MapWinGIS;

namespace MapWinGIS
{
    /// <summary>The map's interface as the code casts to it.</summary>
    public interface _DMap
    {
        int NumLayers { get; }
        object get_GetObject(int LayerHandle);
        string get_LayerKey(int LayerHandle);
    }
}

namespace AxMapWinGIS
{
    public class _DMapEvents_MouseUpEvent
    {
        public short button; public short shift; public int x; public int y;
        public _DMapEvents_MouseUpEvent(short button, short shift, int x, int y) { this.button = button; this.shift = shift; this.x = x; this.y = y; }
    }

    public class _DMapEvents_MouseMoveEvent
    {
        public short button; public short shift; public int x; public int y;
        public _DMapEvents_MouseMoveEvent(short button, short shift, int x, int y) { this.button = button; this.shift = shift; this.x = x; this.y = y; }
    }

    public class _DMapEvents_SelectBoxFinalEvent
    {
        public int left; public int right; public int bottom; public int top;
        public _DMapEvents_SelectBoxFinalEvent(int left, int right, int bottom, int top) { this.left = left; this.right = right; this.bottom = bottom; this.top = top; }
    }

    public delegate void _DMapEvents_MouseUpEventHandler(object sender, _DMapEvents_MouseUpEvent e);
    public delegate void _DMapEvents_MouseMoveEventHandler(object sender, _DMapEvents_MouseMoveEvent e);
    public delegate void _DMapEvents_SelectBoxFinalEventHandler(object sender, _DMapEvents_SelectBoxFinalEvent e);

    public class AxMap : Control, ISupportInitialize, _DMap
    {
        class Layer
        {
            public int Handle; public object Object; public bool Visible; public string Key = "", Name = "";
            public uint FillColor = 0xFFFFFF, LineColor, PointColor;   // until set: white fill, black lines and points
            public float LineWidth = 1, PointSize = 1, FillTransparency = 1;
            public bool DrawFill = true, DrawLine = true;
            public readonly Dictionary<int, uint> ShapeFill = new Dictionary<int, uint>();
        }

        class Drawing
        {
            public string FontName = "Arial"; public int FontSize = 10;
            public readonly List<object[]> Items = new List<object[]>();   // circles (x, y, r, colour, fill) and labels (text, colour, x, y, justification)
        }

        readonly List<Layer> layers = new List<Layer>();   // in position order, 0 = bottom
        readonly SortedDictionary<int, Drawing> drawings = new SortedDictionary<int, Drawing>();
        int nextDrawing;
        Extents view = Extents.Of(0, 0, 0, 0);
        tkCursor mapCursor;
        System.Drawing.Point? downAt;
        short downButton;

        public AxMap() { BackColor = Color.White; }

        /// <summary>
        /// OcxState is only stored here and never applied, unlike AxHost, whose OcxState carries
        /// the ActiveX control's persisted state into the control.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// SendMouseDown is only stored: this stub declares no MouseDownEvent and raises nothing on
        /// a mouse press. The AxMapWinGIS wrapper has a MouseDownEvent that the map raises when
        /// this flag is set.
        /// </summary>
        public bool SendMouseDown { get; set; }
        public bool SendMouseMove { get; set; }
        public bool SendMouseUp { get; set; }
        public bool SendSelectBoxFinal { get; set; }
        public bool MultilineLabels { get; set; }
        public tkCursorMode CursorMode { get; set; } = tkCursorMode.cmZoomIn;

        public tkCursor MapCursor
        {
            get => mapCursor;
            set { mapCursor = value; Cursor = value == tkCursor.crsrCross ? Cursors.Cross : value == tkCursor.crsrArrow ? Cursors.Arrow : Cursors.Default; }
        }

        public event _DMapEvents_MouseUpEventHandler MouseUpEvent;
        public event _DMapEvents_MouseMoveEventHandler MouseMoveEvent;
        public event _DMapEvents_SelectBoxFinalEventHandler SelectBoxFinal;

        // ---- layers ----
        public int NumLayers => layers.Count;

        public int AddLayer(object Object, bool Visible)
        {
            int h = 0;
            while (layers.Any(l => l.Handle == h)) h++;   // the lowest free handle
            layers.Add(new Layer { Handle = h, Object = Object, Visible = Visible });
            if (layers.Count == 1) ZoomToMaxExtents();
            return h;
        }

        Layer L(int handle) => layers.FirstOrDefault(l => l.Handle == handle);

        public void RemoveLayer(int LayerHandle) { Layer l = L(LayerHandle); if (l != null) layers.Remove(l); }
        public void RemoveAllLayers() => layers.Clear();
        public object get_GetObject(int LayerHandle) => L(LayerHandle)?.Object;
        public int get_LayerHandle(int LayerPosition) => LayerPosition >= 0 && LayerPosition < layers.Count ? layers[LayerPosition].Handle : -1;
        public int get_LayerPosition(int LayerHandle) => layers.FindIndex(l => l.Handle == LayerHandle);
        public string get_LayerKey(int LayerHandle) => L(LayerHandle)?.Key ?? "";
        public void set_LayerKey(int LayerHandle, string lpszNewValue) { Layer l = L(LayerHandle); if (l != null) l.Key = lpszNewValue; }
        public string get_LayerName(int LayerHandle) => L(LayerHandle)?.Name ?? "";
        public void set_LayerName(int LayerHandle, string newVal) { Layer l = L(LayerHandle); if (l != null) l.Name = newVal; }
        public bool get_LayerVisible(int LayerHandle) => L(LayerHandle)?.Visible ?? false;
        public void set_LayerVisible(int LayerHandle, bool newVal) { Layer l = L(LayerHandle); if (l != null) l.Visible = newVal; }

        public bool MoveLayer(int InitialPosition, int TargetPosition)
        {
            if (InitialPosition < 0 || InitialPosition >= layers.Count || TargetPosition < 0 || TargetPosition >= layers.Count) return false;
            Layer l = layers[InitialPosition];
            layers.RemoveAt(InitialPosition);
            layers.Insert(TargetPosition, l);
            return true;
        }

        // ---- colours and sizes (OLE colours 0x00BBGGRR as uint) ----
        public void set_ShapeLayerFillColor(int LayerHandle, uint nNewValue) { Layer l = L(LayerHandle); if (l != null) { l.FillColor = nNewValue; l.ShapeFill.Clear(); } }
        public uint get_ShapeLayerFillColor(int LayerHandle) => L(LayerHandle)?.FillColor ?? 0;
        public void set_ShapeLayerLineColor(int LayerHandle, uint nNewValue) { Layer l = L(LayerHandle); if (l != null) l.LineColor = nNewValue; }
        public uint get_ShapeLayerLineColor(int LayerHandle) => L(LayerHandle)?.LineColor ?? 0;
        public void set_ShapeLayerPointColor(int LayerHandle, uint nNewValue) { Layer l = L(LayerHandle); if (l != null) l.PointColor = nNewValue; }
        public uint get_ShapeLayerPointColor(int LayerHandle) => L(LayerHandle)?.PointColor ?? 0;
        public void set_ShapeLayerLineWidth(int LayerHandle, float newValue) { Layer l = L(LayerHandle); if (l != null) l.LineWidth = newValue; }
        public float get_ShapeLayerLineWidth(int LayerHandle) => L(LayerHandle)?.LineWidth ?? 0;
        public void set_ShapeLayerPointSize(int LayerHandle, float newValue) { Layer l = L(LayerHandle); if (l != null) l.PointSize = newValue; }
        public float get_ShapeLayerPointSize(int LayerHandle) => L(LayerHandle)?.PointSize ?? 0;
        public void set_ShapeLayerFillTransparency(int LayerHandle, float newValue) { Layer l = L(LayerHandle); if (l != null) l.FillTransparency = newValue; }
        public float get_ShapeLayerFillTransparency(int LayerHandle) => L(LayerHandle)?.FillTransparency ?? 0;
        public void set_ShapeLayerDrawFill(int LayerHandle, bool bNewValue) { Layer l = L(LayerHandle); if (l != null) l.DrawFill = bNewValue; }
        public bool get_ShapeLayerDrawFill(int LayerHandle) => L(LayerHandle)?.DrawFill ?? false;
        public void set_ShapeLayerDrawLine(int LayerHandle, bool bNewValue) { Layer l = L(LayerHandle); if (l != null) l.DrawLine = bNewValue; }
        public bool get_ShapeLayerDrawLine(int LayerHandle) => L(LayerHandle)?.DrawLine ?? false;
        public void set_ShapeFillColor(int LayerHandle, int Shape, uint nNewValue) { Layer l = L(LayerHandle); if (l != null) l.ShapeFill[Shape] = nNewValue; }

        /// <summary>The shape's fill as a Color (the wrapper converts OLE_COLOR), named when it is a named colour.</summary>
        public Color get_ShapeFillColor(int LayerHandle, int Shape)
        {
            Layer l = L(LayerHandle);
            if (l == null) return Color.Empty;
            return FromOle(l.ShapeFill.TryGetValue(Shape, out uint c) ? c : l.FillColor);
        }

        static Dictionary<int, Color> named;
        static Color FromOle(uint ole)
        {
            Color c = Color.FromArgb((int)(ole & 0xFF), (int)((ole >> 8) & 0xFF), (int)((ole >> 16) & 0xFF));
            if (named == null)
            {
                named = new Dictionary<int, Color>();
                foreach (KnownColor k in Enum.GetValues(typeof(KnownColor)))
                {
                    Color n = Color.FromKnownColor(k);
                    if (!n.IsSystemColor && n.A == 255 && !named.ContainsKey(n.ToArgb())) named[n.ToArgb()] = n;
                }
            }
            return named.TryGetValue(c.ToArgb(), out Color known) ? known : c;
        }

        // ---- view ----
        /// <summary>The view; a new box is widened to the control's width/height ratio about its centre.</summary>
        public Extents Extents
        {
            get => view.Copy();
            set
            {
                if (value == null) return;
                double w = value.xMax - value.xMin, h = value.yMax - value.yMin;
                if (Width <= 0 || Height <= 0 || (w <= 0 && h <= 0)) { view = value.Copy(); Invalidate(); return; }
                double scale = Math.Max(w / Width, h / Height);
                double cx = (value.xMin + value.xMax) / 2, cy = (value.yMin + value.yMax) / 2;
                view = Extents.Of(cx - scale * Width / 2, cy - scale * Height / 2, cx + scale * Width / 2, cy + scale * Height / 2);
                Invalidate();
            }
        }

        /// <summary>A resized map keeps showing its view, refitted to the new size.</summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Extents = view;
        }

        static Extents LayerExtents(object o) => o is Shapefile sf ? (sf.NumShapes > 0 ? sf.Extents : null) : o is MapWinGIS.Image img ? img.Extents : null;

        void ZoomTo(Extents e) { if (e != null) Extents = e; }
        public void ZoomToLayer(int LayerHandle) => ZoomTo(LayerExtents(L(LayerHandle)?.Object));
        public void ZoomToShape(int LayerHandle, int Shape) => ZoomTo((L(LayerHandle)?.Object as Shapefile)?.get_Shape(Shape)?.Extents);
        public void ZoomToMaxExtents() => ZoomTo(layers.Select(l => LayerExtents(l.Object)).Where(e => e != null).Aggregate((Extents)null, (a, e) => e.Union(a)));
        public void ZoomToMaxVisibleExtents() => ZoomTo(layers.Where(l => l.Visible).Select(l => LayerExtents(l.Object)).Where(e => e != null).Aggregate((Extents)null, (a, e) => e.Union(a)));

        public void PixelToProj(double pixelX, double pixelY, ref double projX, ref double projY)
        {
            projX = view.xMin + pixelX * (view.xMax - view.xMin) / Math.Max(1, Width);
            projY = view.yMax - pixelY * (view.yMax - view.yMin) / Math.Max(1, Height);
        }

        public void ProjToPixel(double projX, double projY, ref double pixelX, ref double pixelY)
        {
            double w = view.xMax - view.xMin, h = view.yMax - view.yMin;
            pixelX = w == 0 ? 0 : (projX - view.xMin) * Width / w;
            pixelY = h == 0 ? 0 : (view.yMax - projY) * Height / h;
        }

        public void Redraw() => Invalidate();

        /// <summary>An Image of the control's size over the given box; its pixels are the background colour.</summary>
        public MapWinGIS.Image SnapShot(Extents BoundBox)
        {
            var bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(BackColor);
            return MapWinGIS.Image.FromBitmap(bmp, BoundBox ?? view);
        }

        // ---- drawings ----
        public int NewDrawing(tkDrawReferenceList Projection) { drawings[nextDrawing] = new Drawing(); return nextDrawing++; }
        public void ClearDrawing(int DrawHandle) => drawings.Remove(DrawHandle);
        public void ClearDrawings() => drawings.Clear();

        /// <summary>Draws into the newest drawing, as the map does.</summary>
        public void DrawCircle(double x, double y, double pixelRadius, uint color, bool fill)
        {
            if (drawings.Count > 0) drawings.Values.Last().Items.Add(new object[] { x, y, pixelRadius, color, fill });
        }

        public void DrawingFont(int drawHandle, string FontName, int FontSize)
        {
            if (drawings.TryGetValue(drawHandle, out Drawing d)) { d.FontName = FontName; d.FontSize = FontSize; }
        }

        public void AddDrawingLabel(int drawHandle, string Text, uint Color, double x, double y, tkHJustification hJustification)
        {
            if (drawings.TryGetValue(drawHandle, out Drawing d)) d.Items.Add(new object[] { Text, Color, x, y, hJustification });
        }

        // ---- mouse ----
        static short Button(MouseButtons b) => (short)(b == MouseButtons.Left ? 1 : b == MouseButtons.Right ? 2 : b == MouseButtons.Middle ? 4 : 0);
        static short Shift() => (short)(((ModifierKeys & Keys.Shift) != 0 ? 1 : 0) | ((ModifierKeys & Keys.Control) != 0 ? 2 : 0) | ((ModifierKeys & Keys.Alt) != 0 ? 4 : 0));

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            downAt = e.Location; downButton = Button(e.Button);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (SendMouseMove) MouseMoveEvent?.Invoke(this, new _DMapEvents_MouseMoveEvent(Button(e.Button), Shift(), e.X, e.Y));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            System.Drawing.Point from = downAt ?? e.Location;
            downAt = null;
            bool drag = Math.Abs(e.X - from.X) > 3 || Math.Abs(e.Y - from.Y) > 3;
            double x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            PixelToProj(from.X, from.Y, ref x0, ref y0);
            PixelToProj(e.X, e.Y, ref x1, ref y1);
            if (downButton == 1 && CursorMode == tkCursorMode.cmPan && drag)
                Extents = Extents.Of(view.xMin - (x1 - x0), view.yMin - (y1 - y0), view.xMax - (x1 - x0), view.yMax - (y1 - y0));
            else if (downButton == 1 && CursorMode == tkCursorMode.cmZoomIn)
                Extents = drag ? Extents.Of(Math.Min(x0, x1), Math.Min(y0, y1), Math.Max(x0, x1), Math.Max(y0, y1)) : Around(x1, y1, 0.5);
            else if (downButton == 1 && CursorMode == tkCursorMode.cmZoomOut)
                Extents = Around(x1, y1, 2);
            if (drag && SendSelectBoxFinal)
                SelectBoxFinal?.Invoke(this, new _DMapEvents_SelectBoxFinalEvent(Math.Min(from.X, e.X), Math.Max(from.X, e.X), Math.Max(from.Y, e.Y), Math.Min(from.Y, e.Y)));
            if (SendMouseUp) MouseUpEvent?.Invoke(this, new _DMapEvents_MouseUpEvent(Button(e.Button), Shift(), e.X, e.Y));
        }

        Extents Around(double x, double y, double factor)
        {
            double hw = (view.xMax - view.xMin) * factor / 2, hh = (view.yMax - view.yMin) * factor / 2;
            return Extents.Of(x - hw, y - hh, x + hw, y + hh);
        }
    }
}
