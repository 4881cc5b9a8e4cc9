/*
 * Opens a raster once through GDAL and copies its pixel size, three metadata domains and
 * projection details into read-only properties. Dispose releases the dataset, and the properties
 * stay readable afterwards.
 */
using System;
using OSGeo.GDAL;
using OSGeo.OSR;

namespace nameSpaceProjection
{
    /// <summary>
    /// A raster opened through GDAL: its size, its metadata blocks and its projection (WKT and the parts of it).
    /// </summary>
    public class DataAbstraction : IDisposable
    {
        private Dataset ds;

        public DataAbstraction(string strFileName, Access access)
        {
            ds = Gdal.Open(strFileName, access);
            // If Gdal.Open gives null, every property keeps its default: 0 for the sizes and null
            // for the strings.
            if (ds == null) return;
            Img_Width = ds.RasterXSize;
            Img_Height = ds.RasterYSize;
            MetaData = ds.GetMetadata("");
            Img_Structure = ds.GetMetadata("IMAGE_STRUCTURE");
            GeoLocation = ds.GetMetadata("GEOLOCATION");
            Wkt = ds.GetProjectionRef();
            // GetAttrValue(name, 0) reads the first child of the named WKT node, such as the
            // datum's name.
            using (SpatialReference srs = new SpatialReference(Wkt))
            {
                Datum = srs.GetAttrValue("DATUM", 0);
                Units = srs.GetAttrValue("UNIT", 0);
                ProjCS = srs.GetAttrValue("PROJCS", 0);
                Spheroid = srs.GetAttrValue("SPHEROID", 0);
            }
        }

        public int Img_Width { get; private set; }
        public int Img_Height { get; private set; }
        public string[] MetaData { get; private set; }
        public string[] Img_Structure { get; private set; }
        public string[] GeoLocation { get; private set; }
        public string Wkt { get; private set; }
        public string Datum { get; private set; }
        public string Units { get; private set; }
        public string ProjCS { get; private set; }
        public string Spheroid { get; private set; }

        public void Dispose()
        {
            // Setting ds to null makes a second Dispose call do nothing.
            if (ds != null) ds.Dispose();
            ds = null;
        }
    }
}
