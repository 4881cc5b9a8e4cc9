// Replaces the GDAL C# bindings (gdal_csharp / osr_csharp: namespaces OSGeo.GDAL and OSGeo.OSR).
// Only what the project and the MapWinGIS stand-in use: Access, Gdal.Open, Dataset (size, geotransform,
// projection, metadata) and SpatialReference.GetAttrValue. Calls go to Debian's GDAL C API (libgdal.so.32).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace OSGeo.GDAL
{
    public enum Access { GA_ReadOnly = 0, GA_Update = 1 }

    internal static class Native
    {
        internal const string Lib = "libgdal.so.32";
        [DllImport(Lib)] internal static extern void GDALAllRegister();
        [DllImport(Lib)] internal static extern IntPtr GDALOpen(string path, int access);
        [DllImport(Lib)] internal static extern void GDALClose(IntPtr ds);
        [DllImport(Lib)] internal static extern int GDALGetRasterXSize(IntPtr ds);
        [DllImport(Lib)] internal static extern int GDALGetRasterYSize(IntPtr ds);
        [DllImport(Lib)] internal static extern int GDALGetRasterCount(IntPtr ds);
        [DllImport(Lib)] internal static extern int GDALGetGeoTransform(IntPtr ds, [Out] double[] gt);
        [DllImport(Lib)] internal static extern IntPtr GDALGetProjectionRef(IntPtr ds);
        [DllImport(Lib)] internal static extern IntPtr GDALGetMetadata(IntPtr obj, string domain);
        [DllImport(Lib)] internal static extern IntPtr CPLGetLastErrorMsg();
        [DllImport(Lib)] internal static extern IntPtr OSRNewSpatialReference(string wkt);
        [DllImport(Lib)] internal static extern void OSRDestroySpatialReference(IntPtr srs);
        [DllImport(Lib)] internal static extern IntPtr OSRGetAttrValue(IntPtr srs, string key, int child);

        internal static string Str(IntPtr p) => p == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(p);

        // A NULL-terminated char** list ("KEY=VALUE" entries) as strings; null when GDAL gives none.
        internal static string[] StrList(IntPtr p)
        {
            if (p == IntPtr.Zero) return null;
            var list = new List<string>();
            for (int i = 0; ; i++)
            {
                IntPtr s = Marshal.ReadIntPtr(p, i * IntPtr.Size);
                if (s == IntPtr.Zero) break;
                list.Add(Marshal.PtrToStringAnsi(s));
            }
            return list.ToArray();
        }
    }

    public static class Gdal
    {
        static bool registered;

        public static void AllRegister()
        {
            if (!registered) { Native.GDALAllRegister(); registered = true; }
        }

        /// <summary>Opens a raster; returns null when GDAL cannot open it (as the bindings do).</summary>
        public static Dataset Open(string utf8_path, Access eAccess)
        {
            AllRegister();
            // The code joins paths with '\'; the native library does not see Mono's path mapping.
            if (Path.DirectorySeparatorChar == '/') utf8_path = utf8_path.Replace('\\', '/');
            IntPtr h = Native.GDALOpen(utf8_path, (int)eAccess);
            return h == IntPtr.Zero ? null : new Dataset(h);
        }

        public static string GetLastErrorMsg() => Native.Str(Native.CPLGetLastErrorMsg());
    }

    public class Dataset : IDisposable
    {
        IntPtr handle;
        internal Dataset(IntPtr h) { handle = h; }

        public int RasterXSize => Native.GDALGetRasterXSize(handle);
        public int RasterYSize => Native.GDALGetRasterYSize(handle);
        public int RasterCount => Native.GDALGetRasterCount(handle);

        /// <summary>Fills argout with the six geotransform terms; the C API's default (0,1,0,0,0,1) when the file has none.</summary>
        public void GetGeoTransform(double[] argout) => Native.GDALGetGeoTransform(handle, argout);

        /// <summary>True when the file carries a geotransform (CE_None).</summary>
        public bool HasGeoTransform(double[] argout) => Native.GDALGetGeoTransform(handle, argout) == 0;

        public string GetProjectionRef() => Native.Str(Native.GDALGetProjectionRef(handle));

        /// <summary>"KEY=VALUE" entries of a metadata domain ("" = default); null when the domain is empty.</summary>
        public string[] GetMetadata(string pszDomain) => Native.StrList(Native.GDALGetMetadata(handle, pszDomain == "" ? null : pszDomain));

        public void Dispose()
        {
            if (handle != IntPtr.Zero) { Native.GDALClose(handle); handle = IntPtr.Zero; }
        }
    }
}

namespace OSGeo.OSR
{
    using OSGeo.GDAL;

    public class SpatialReference : IDisposable
    {
        IntPtr handle;
        public SpatialReference(string wkt) { handle = Native.OSRNewSpatialReference(string.IsNullOrEmpty(wkt) ? null : wkt); }

        /// <summary>Value of the named WKT node (e.g. "DATUM", "UNIT", "PROJCS", "SPHEROID"), child 0 = its name.</summary>
        public string GetAttrValue(string name, int child) => Native.Str(Native.OSRGetAttrValue(handle, name, child));

        public void Dispose()
        {
            if (handle != IntPtr.Zero) { Native.OSRDestroySpatialReference(handle); handle = IntPtr.Zero; }
        }
    }
}
