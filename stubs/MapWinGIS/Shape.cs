// Replaces MapWinGIS Shape / ShapeClass, Point / PointClass and Field / FieldClass (MapWinGIS ActiveX, COM).
// A Shape is a list of points (one ring / line); shapes read from a file keep their NetTopologySuite geometry.
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;

namespace MapWinGIS
{
    /// <summary>
    /// Shapes built with InsertPoint keep a point list, which ToGeometry turns into a
    /// NetTopologySuite geometry on each call, choosing by the type name's prefix. Shapes read from
    /// a file return their stored geometry. Polygon points are closed by repeating the first one,
    /// and fewer than four then give a LineString.
    /// </summary>
    public class Point
    {
        public double x { get; set; }
        public double y { get; set; }
    }

    public class PointClass : Point { }

    public class Field
    {
        public string Key { get; set; } = "";
        public string Name { get; set; } = "";
        public FieldType Type { get; set; } = FieldType.STRING_FIELD;
        public int Width { get; set; }
        public int Precision { get; set; }
        internal NetTopologySuite.IO.Esri.Dbf.Fields.DbfField Dbf;   // the .dbf definition when read from a file
    }

    public class FieldClass : Field { }

    public class Shape
    {
        static readonly GeometryFactory factory = new GeometryFactory();
        internal ShpfileType type = ShpfileType.SHP_NULLSHAPE;
        readonly List<Point> points = new List<Point>();
        Geometry geometry;   // set when read from a file

        public bool Create(ShpfileType ShpType)
        {
            type = ShpType; points.Clear(); geometry = null;
            return true;
        }

        public bool InsertPoint(Point NewPoint, ref int PointIndex)
        {
            if (PointIndex < 0 || PointIndex > points.Count) PointIndex = points.Count;
            points.Insert(PointIndex, NewPoint);
            geometry = null;
            return true;
        }

        public Extents Extents
        {
            get
            {
                Envelope env = ToGeometry().EnvelopeInternal;
                return env.IsNull ? Extents.Of(0, 0, 0, 0) : Extents.Of(env.MinX, env.MinY, env.MaxX, env.MaxY);
            }
        }

        internal static Shape FromGeometry(ShpfileType type, Geometry g) => new Shape { type = type, geometry = g };

        /// <summary>The shape as a NetTopologySuite geometry (points → Point/MultiPoint, polyline → LineString, polygon → Polygon).</summary>
        internal Geometry ToGeometry()
        {
            if (geometry != null) return geometry;
            Coordinate[] c = points.Select(p => new Coordinate(p.x, p.y)).ToArray();
            string t = type.ToString();
            if (c.Length == 0) return factory.CreateGeometryCollection();
            if (t.StartsWith("SHP_POINT")) return factory.CreatePoint(c[0]);
            if (t.StartsWith("SHP_MULTIPOINT")) return factory.CreateMultiPointFromCoords(c);
            if (t.StartsWith("SHP_POLYLINE")) return c.Length > 1 ? (Geometry)factory.CreateLineString(c) : factory.CreatePoint(c[0]);
            if (t.StartsWith("SHP_POLYGON"))
            {
                if (!c[0].Equals2D(c[c.Length - 1])) c = c.Concat(new[] { c[0].Copy() }).ToArray();
                return c.Length >= 4 ? (Geometry)factory.CreatePolygon(c) : factory.CreateLineString(c);
            }
            return factory.CreateGeometryCollection();
        }
    }

    public class ShapeClass : Shape { }
}
