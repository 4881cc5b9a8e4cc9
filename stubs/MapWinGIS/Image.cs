// Replaces MapWinGIS Image / ImageClass / IImage (MapWinGIS ActiveX, COM).
// Open reads size and georeferencing through GDAL (GeoTIFF tags, or the world file GDAL finds beside a JPEG/PNG/BMP/TIFF);
// pixels are not loaded. An Image made by AxMap.SnapShot holds a bitmap; Save writes that bitmap (or a copy of the
// opened file's picture) in the format of the file extension, with a world file when asked.
using System;
using System.Drawing.Imaging;
using System.IO;
using OSGeo.GDAL;

namespace MapWinGIS
{
    /// <summary>
    /// Open first clears the image through Close. It then fills size, pixel size and the lower-left
    /// pixel centre from the GDAL geotransform. FromBitmap fills the same fields from a map extent,
    /// and the Extents property turns them back into a box. For example, a 200-pixel-wide bitmap
    /// over x 0 to 100 gives dX 0.5 and XllCenter 0.25. Save picks the writer by extension and
    /// re-reads the opened file when no bitmap is held. It names the world file from the
    /// extension's first and last letters plus w.
    /// </summary>
    public interface IImage
    {
        bool Open(string ImageFileName, ImageType FileType = ImageType.USE_FILE_EXTENSION, bool InRam = false, ICallback cBack = null);
        bool Close();
        string Filename { get; }
    }

    public class Image : IImage
    {
        internal System.Drawing.Bitmap Bitmap;

        public string Filename { get; private set; } = "";
        public string Key { get; set; } = "";
        public uint TransparencyColor { get; set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public int OriginalWidth => Width;
        public int OriginalHeight => Height;
        public double dX { get; set; }
        public double dY { get; set; }
        public double XllCenter { get; set; }
        public double YllCenter { get; set; }
        public string CdlgFilter => "Image Files (*.tif;*.tiff;*.jpg;*.jpeg;*.png;*.bmp;*.gif)|*.tif;*.tiff;*.jpg;*.jpeg;*.png;*.bmp;*.gif|All Files (*.*)|*.*";

        /// <summary>The code calls these accessors with a ref argument, as the COM interop let it.</summary>
        public int get_OriginalWidth(ref int width) { width = Width; return width; }
        public int get_OriginalHeight(ref int height) { height = Height; return height; }

        static string Native(string path) => Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;

        public bool Open(string ImageFileName, ImageType FileType = ImageType.USE_FILE_EXTENSION, bool InRam = false, ICallback cBack = null)
        {
            Close();
            using (Dataset ds = Gdal.Open(ImageFileName, Access.GA_ReadOnly))
            {
                if (ds == null)
                {
                    if (cBack != null) cBack.Error(Key, Gdal.GetLastErrorMsg());
                    return false;
                }
                Filename = ImageFileName;
                Width = ds.RasterXSize;
                Height = ds.RasterYSize;
                var gt = new double[6];
                if (!ds.HasGeoTransform(gt)) gt = new double[] { 0, 1, 0, Height, 0, -1 };   // no georeference: pixel units, lower-left corner at 0,0
                dX = gt[1];
                dY = -gt[5];
                XllCenter = gt[0] + dX / 2;
                YllCenter = gt[3] + gt[5] * Height + dY / 2;
            }
            return true;
        }

        public bool Close()
        {
            if (Bitmap != null) Bitmap.Dispose();
            Bitmap = null;
            Filename = "";
            Width = Height = 0;
            dX = dY = XllCenter = YllCenter = 0;
            return true;
        }

        internal static Image FromBitmap(System.Drawing.Bitmap bmp, Extents ext)
        {
            var img = new Image { Bitmap = bmp, Width = bmp.Width, Height = bmp.Height };
            img.dX = (ext.xMax - ext.xMin) / bmp.Width;
            img.dY = (ext.yMax - ext.yMin) / bmp.Height;
            img.XllCenter = ext.xMin + img.dX / 2;
            img.YllCenter = ext.yMin + img.dY / 2;
            return img;
        }

        internal Extents Extents => Extents.Of(XllCenter - dX / 2, YllCenter - dY / 2, XllCenter - dX / 2 + dX * Width, YllCenter - dY / 2 + dY * Height);

        public bool Save(string ImageFileName, bool WriteWorldFile = false, ImageType FileType = ImageType.USE_FILE_EXTENSION, ICallback cBack = null)
        {
            string path = Native(ImageFileName);
            string ext = Path.GetExtension(path).ToLowerInvariant();
            ImageFormat fmt = ext == ".bmp" ? ImageFormat.Bmp : ext == ".png" ? ImageFormat.Png : ext == ".gif" ? ImageFormat.Gif
                : ext == ".tif" || ext == ".tiff" ? ImageFormat.Tiff : ext == ".jpg" || ext == ".jpeg" ? ImageFormat.Jpeg : null;
            try
            {
                if (fmt == null) throw new ArgumentException("Unknown image type: " + ImageFileName);
                if (Bitmap != null) Bitmap.Save(path, fmt);
                else using (var pic = System.Drawing.Image.FromFile(Native(Filename))) pic.Save(path, fmt);
                if (WriteWorldFile && ext.Length > 2)
                {
                    string wld = Path.ChangeExtension(path, "." + ext[1] + ext[ext.Length - 1] + "w");
                    double ulx = XllCenter, uly = YllCenter + dY * (Height - 1);   // centre of the upper-left pixel
                    File.WriteAllLines(wld, new[] { R(dX), "0", "0", R(-dY), R(ulx), R(uly) });
                }
                return true;
            }
            catch (Exception ex)
            {
                if (cBack != null) cBack.Error(Key, ex.Message);
                return false;
            }
        }

        static string R(double v) => v.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
    }

    public class ImageClass : Image { }
}
