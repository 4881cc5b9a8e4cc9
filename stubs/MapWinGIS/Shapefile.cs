// Replaces MapWinGIS Shapefile / ShapefileClass / IShapefile (MapWinGIS ActiveX, COM).
// Reads and writes real .shp/.shx/.dbf/.prj files through NetTopologySuite.IO.Esri.Shapefile. That library reads and
// writes forward only, so Open reads the whole file into memory, edits change the memory copy, and StopEditing(true)
// / SaveAs write the whole file anew. Selection tests use NetTopologySuite geometry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using NtsShapefile = NetTopologySuite.IO.Esri.Shapefile;

namespace MapWinGIS
{
    /// <summary>
    /// The shapes, fields and rows lists stay parallel: row i holds shape i's cells in field order.
    /// So inserting a shape adds a row of nulls, and inserting a field adds a null to every row.
    /// The editing flags gate EditCellValue, EditInsertField and EditInsertShape. Stopping an edit
    /// with ApplyChanges saves through Write; otherwise Reload reopens the file from disk and keeps
    /// Key, though StopEditingTable skips that while shapes are still being edited. Failures set
    /// lastError for LastErrorCode and go to the callback when one is given.
    /// </summary>
    public interface IShapefile
    {
        string Filename { get; }
        string Key { get; set; }
        string Projection { get; set; }
        Extents Extents { get; }
        ShpfileType ShapefileType { get; }
        int NumShapes { get; }
        int NumFields { get; }
        bool Open(string ShapefileName, ICallback cBack = null);
        bool Close();
        MapWinGIS.Shape get_Shape(int ShapeIndex);
        object get_CellValue(int FieldIndex, int ShapeIndex);
        bool SelectShapes(Extents BoundBox, double Tolerance, SelectMode SelectMode, ref object Result);
    }

    public class Shapefile : IShapefile
    {
        const int ErrNone = 0, ErrNotEditing = 1, ErrIndex = 2, ErrFile = 3, ErrNoName = 4;
        static readonly string[] messages = { "No Error", "Not in editing mode", "Index out of bounds", "File could not be read or written", "No file name" };

        ShpfileType type = ShpfileType.SHP_NULLSHAPE;
        readonly List<MapWinGIS.Shape> shapes = new List<MapWinGIS.Shape>();
        readonly List<Field> fields = new List<Field>();
        readonly List<List<object>> rows = new List<List<object>>();
        bool editingShapes, editingTable;
        int lastError;

        public string Filename { get; private set; } = "";
        public string Key { get; set; } = "";
        public string Projection { get; set; } = "";
        public string CdlgFilter => "ESRI Shapefiles (*.shp)|*.shp";
        public ShpfileType ShapefileType => type;
        public int NumShapes => shapes.Count;
        public int NumFields => fields.Count;

        /// <summary>The last error code; reading it resets it.</summary>
        public int LastErrorCode { get { int e = lastError; lastError = ErrNone; return e; } }
        public string get_ErrorMsg(int ErrorCode) => ErrorCode >= 0 && ErrorCode < messages.Length ? messages[ErrorCode] : "Unknown error " + ErrorCode;

        /// <summary>`sf.Shape[i]` as the COM interop allowed it.</summary>
        public ShapeList Shape => new ShapeList(this);
        public class ShapeList
        {
            readonly Shapefile owner;
            internal ShapeList(Shapefile sf) { owner = sf; }
            public MapWinGIS.Shape this[int ShapeIndex] => owner.get_Shape(ShapeIndex);
        }

        public Extents Extents
        {
            get
            {
                Extents all = null;
                foreach (var s in shapes) { Extents e = s.Extents; all = all == null ? e : all.Union(e); }
                return all ?? MapWinGIS.Extents.Of(0, 0, 0, 0);
            }
        }

        static string Native(string path) => Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;

        public bool Open(string ShapefileName, ICallback cBack = null)
        {
            Close();
            Filename = ShapefileName;
            try
            {
                using (var r = NtsShapefile.OpenRead(Native(ShapefileName)))
                {
                    type = (ShpfileType)(int)r.ShapeType;
                    Projection = r.Projection ?? "";
                    foreach (DbfField f in r.Fields) fields.Add(FromDbf(f));
                    while (r.Read(out bool deleted))
                    {
                        shapes.Add(MapWinGIS.Shape.FromGeometry(type, r.Geometry));
                        rows.Add(r.Fields.Cast<DbfField>().Select(f => f.Value).ToList());
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                if (cBack != null) cBack.Error(Key, ex.Message);
                Close();
                lastError = ErrFile;
                return false;
            }
        }

        public bool Close()
        {
            shapes.Clear(); fields.Clear(); rows.Clear();
            type = ShpfileType.SHP_NULLSHAPE; Filename = ""; Projection = "";
            editingShapes = editingTable = false;
            return true;
        }

        /// <summary>A new empty shapefile in memory, in editing mode; written by StopEditingShapes / SaveAs.</summary>
        public bool CreateNew(string ShapefileName, ShpfileType ShapefileType)
        {
            Close();
            Filename = ShapefileName; type = ShapefileType;
            editingShapes = editingTable = true;
            return true;
        }

        public bool SaveAs(string ShapefileName, ICallback cBack = null)
        {
            if (!Write(ShapefileName, cBack)) return false;
            Filename = ShapefileName;
            return true;
        }

        public bool StartEditingShapes(bool StartEditTable = true, ICallback cBack = null)
        {
            editingShapes = true;
            if (StartEditTable) editingTable = true;
            return true;
        }

        public bool StartEditingTable(ICallback cBack = null) { editingTable = true; return true; }

        public bool StopEditingShapes(bool ApplyChanges = true, bool StopEditTable = true, ICallback cBack = null)
        {
            bool ok = ApplyChanges ? Write(Filename, cBack) : Reload();
            editingShapes = false;
            if (StopEditTable) editingTable = false;
            return ok;
        }

        public bool StopEditingTable(bool ApplyChanges = true, ICallback cBack = null)
        {
            bool ok = ApplyChanges ? Write(Filename, cBack) : (editingShapes || Reload());
            editingTable = false;
            return ok;
        }

        bool Reload()
        {
            string name = Filename, key = Key;
            bool ok = File.Exists(Native(name)) && Open(name);
            Key = key;
            return ok;
        }

        public MapWinGIS.Shape get_Shape(int ShapeIndex)
        {
            if (ShapeIndex < 0 || ShapeIndex >= shapes.Count) { lastError = ErrIndex; return null; }
            return shapes[ShapeIndex];
        }

        public Field get_Field(int FieldIndex)
        {
            if (FieldIndex < 0 || FieldIndex >= fields.Count) { lastError = ErrIndex; return null; }
            return fields[FieldIndex];
        }

        /// <summary>The cell as the field's type: int, double or string (a blank cell gives 0, 0.0 or "").</summary>
        public object get_CellValue(int FieldIndex, int ShapeIndex)
        {
            if (FieldIndex < 0 || FieldIndex >= fields.Count || ShapeIndex < 0 || ShapeIndex >= rows.Count) { lastError = ErrIndex; return null; }
            object v = rows[ShapeIndex][FieldIndex];
            bool blank = v == null || v is DBNull || (v is string s && s.Trim() == "");
            switch (fields[FieldIndex].Type)
            {
                case FieldType.INTEGER_FIELD: return blank ? 0 : Convert.ToInt32(v);
                case FieldType.DOUBLE_FIELD: return blank ? 0.0 : Convert.ToDouble(v);
                default: return v == null || v is DBNull ? "" : v is string ? ((string)v).TrimEnd() : v;
            }
        }

        public bool EditCellValue(int FieldIndex, int ShapeIndex, object NewVal)
        {
            if (!editingTable) { lastError = ErrNotEditing; return false; }
            if (FieldIndex < 0 || FieldIndex >= fields.Count || ShapeIndex < 0 || ShapeIndex >= rows.Count) { lastError = ErrIndex; return false; }
            rows[ShapeIndex][FieldIndex] = NewVal;
            return true;
        }

        public bool EditInsertField(Field NewField, ref int FieldIndex, ICallback cBack = null)
        {
            if (!editingTable) { lastError = ErrNotEditing; return false; }
            if (FieldIndex < 0 || FieldIndex > fields.Count) FieldIndex = fields.Count;
            fields.Insert(FieldIndex, NewField);
            foreach (var row in rows) row.Insert(FieldIndex, null);
            return true;
        }

        public bool EditInsertShape(MapWinGIS.Shape Shape, ref int ShapeIndex)
        {
            if (!editingShapes) { lastError = ErrNotEditing; return false; }
            if (ShapeIndex < 0 || ShapeIndex > shapes.Count) ShapeIndex = shapes.Count;
            shapes.Insert(ShapeIndex, Shape);
            rows.Insert(ShapeIndex, Enumerable.Repeat<object>(null, fields.Count).ToList());
            return true;
        }

        /// <summary>
        /// Indices (int[], empty when none) of the shapes that meet the box widened by Tolerance: INTERSECTION = the shape
        /// touches the box; INCLUSION = the shape lies inside the box, or, for a box that is a single point, the shape holds it.
        /// </summary>
        public bool SelectShapes(Extents BoundBox, double Tolerance, SelectMode SelectMode, ref object Result)
        {
            var env = new Envelope(BoundBox.xMin - Tolerance, BoundBox.xMax + Tolerance, BoundBox.yMin - Tolerance, BoundBox.yMax + Tolerance);
            Geometry box = new GeometryFactory().ToGeometry(env);
            bool isPoint = env.Width == 0 && env.Height == 0;
            var found = new List<int>();
            for (int i = 0; i < shapes.Count; i++)
            {
                Geometry g = shapes[i].ToGeometry();
                if (g.IsEmpty) continue;
                bool hit = SelectMode == SelectMode.INTERSECTION || isPoint ? g.Intersects(box) : box.Covers(g);
                if (hit) found.Add(i);
            }
            Result = found.ToArray();
            return found.Count > 0;
        }

        static Field FromDbf(DbfField f)
        {
            FieldType t = f.FieldType == NetTopologySuite.IO.Esri.Dbf.DbfType.Character ? FieldType.STRING_FIELD
                : (f.FieldType == NetTopologySuite.IO.Esri.Dbf.DbfType.Numeric || f.FieldType == NetTopologySuite.IO.Esri.Dbf.DbfType.Float)
                    ? (f.NumericScale == 0 ? FieldType.INTEGER_FIELD : FieldType.DOUBLE_FIELD) : FieldType.STRING_FIELD;
            return new Field { Name = f.Name, Key = f.Name, Type = t, Width = f.Length, Precision = f.NumericScale, Dbf = f };
        }

        /// <summary>The .dbf column for a field: the one read from the file, else one made from Type/Width/Precision
        /// (a string field without a width gets the .dbf maximum, 254).</summary>
        static DbfField ToDbf(Field f)
        {
            if (f.Dbf != null && f.Dbf.Name == f.Name) return f.Dbf;
            switch (f.Type)
            {
                case FieldType.INTEGER_FIELD: return f.Width > 0 ? new DbfNumericInt32Field(f.Name, f.Width) : new DbfNumericInt32Field(f.Name);
                case FieldType.DOUBLE_FIELD: return f.Width > 0 ? new DbfNumericDoubleField(f.Name, f.Width, f.Precision) : new DbfNumericDoubleField(f.Name);
                default: return new DbfCharacterField(f.Name, f.Width > 0 ? Math.Min(f.Width, 254) : 254);
            }
        }

        static object ToDbfValue(DbfField f, object v)
        {
            if (v == null || v is DBNull || (!(f is DbfCharacterField) && v is string s && s.Trim() == "")) return null;
            if (f is DbfCharacterField) return Convert.ToString(v);
            if (f is DbfNumericInt32Field) return Convert.ToInt32(v);
            if (f is DbfNumericInt64Field) return Convert.ToInt64(v);
            if (f is DbfNumericDecimalField) return Convert.ToDecimal(v);
            if (f is DbfNumericDoubleField || f is DbfFloatField) return Convert.ToDouble(v);
            if (f is DbfDateField) return Convert.ToDateTime(v);
            if (f is DbfLogicalField) return Convert.ToBoolean(v);
            return v;
        }

        bool Write(string path, ICallback cBack)
        {
            if (string.IsNullOrEmpty(path)) { lastError = ErrNoName; return false; }
            try
            {
                DbfField[] dbf = fields.Select(ToDbf).ToArray();
                var opts = new ShapefileWriterOptions((ShapeType)(int)type, dbf);
                if (!string.IsNullOrEmpty(Projection)) opts.Projection = Projection;
                using (var w = NtsShapefile.OpenWrite(Native(path), opts))
                {
                    for (int i = 0; i < shapes.Count; i++)
                    {
                        w.Geometry = shapes[i].ToGeometry();
                        for (int j = 0; j < dbf.Length; j++) w.Fields[j].Value = ToDbfValue(dbf[j], rows[i][j]);
                        w.Write();
                    }
                }
                for (int j = 0; j < dbf.Length; j++) fields[j].Dbf = dbf[j];
                return true;
            }
            catch (Exception ex)
            {
                if (cBack != null) cBack.Error(Key, ex.Message);
                lastError = ErrFile;
                return false;
            }
        }
    }

    public class ShapefileClass : Shapefile { }

    /// <summary>
    /// A few call sites pass the selection result with `out` where the library declares `ref`; a method cannot have
    /// both, so these extensions take the `out` form and hand on to SelectShapes.
    /// </summary>
    public static class ShapefileOutExtensions
    {
        public static bool SelectShapes(this IShapefile sf, Extents BoundBox, double Tolerance, SelectMode SelectMode, out object Result)
        {
            Result = null;
            return sf.SelectShapes(BoundBox, Tolerance, SelectMode, ref Result);
        }
    }
}
