// Replaces MapWinGIS Extents / ExtentsClass / IExtents (MapWinGIS ActiveX, COM): a bounding box.
namespace MapWinGIS
{
    public class Extents
    {
        public double xMin { get; private set; }
        public double yMin { get; private set; }
        public double zMin { get; private set; }
        public double xMax { get; private set; }
        public double yMax { get; private set; }
        public double zMax { get; private set; }

        public void SetBounds(double xMin, double yMin, double zMin, double xMax, double yMax, double zMax)
        {
            this.xMin = xMin; this.yMin = yMin; this.zMin = zMin;
            this.xMax = xMax; this.yMax = yMax; this.zMax = zMax;
        }

        public void GetBounds(out double xMin, out double yMin, out double zMin, out double xMax, out double yMax, out double zMax)
        {
            xMin = this.xMin; yMin = this.yMin; zMin = this.zMin;
            xMax = this.xMax; yMax = this.yMax; zMax = this.zMax;
        }

        internal static Extents Of(double xMin, double yMin, double xMax, double yMax)
        {
            var e = new Extents();
            e.SetBounds(xMin, yMin, 0, xMax, yMax, 0);
            return e;
        }

        internal Extents Copy()
        {
            var e = new Extents();
            e.SetBounds(xMin, yMin, zMin, xMax, yMax, zMax);
            return e;
        }

        internal Extents Union(Extents o) => o == null ? this
            : Of(System.Math.Min(xMin, o.xMin), System.Math.Min(yMin, o.yMin), System.Math.Max(xMax, o.xMax), System.Math.Max(yMax, o.yMax));
    }

    public class ExtentsClass : Extents { }

    /// <summary>
    /// The code writes both `Extents e = map.Extents;` and `map.Extents = (IExtents)e;`. A class (not an interface)
    /// with conversions both ways lets both forms bind against the one property type Extents.
    /// </summary>
    public sealed class IExtents
    {
        private readonly Extents ext;
        private IExtents(Extents e) { ext = e; }
        public static explicit operator IExtents(Extents e) => e == null ? null : new IExtents(e);
        public static implicit operator Extents(IExtents i) => i?.ext;
    }
}
