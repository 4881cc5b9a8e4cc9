using System;
using System.Diagnostics;
using System.IO;

namespace LorviTec.Tests
{
    // Test input made on the spot: GeoTIFF tiles (gdal_create), their tile index (gdaltindex), text files.
    internal static class TestData
    {
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lorvitec-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static void Run(string exe, string args, string workDir = null)
        {
            var info = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true, WorkingDirectory = workDir ?? Path.GetTempPath() };
            using (var p = Process.Start(info))
            {
                string err = p.StandardError.ReadToEnd() + p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException(exe + " " + args + ": " + err);
            }
        }

        // A 100 x 100 pixel GeoTIFF (UTM 33N) whose upper-left corner is (x, y), pixel size `pixel` metres.
        public static string GeoTiff(string dir, string name, double x, double y, double pixel = 10)
        {
            string file = Path.Combine(dir, name + ".tif");
            Run("gdal_create", string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "-of GTiff -outsize 100 100 -bands 1 -burn 128 -a_srs EPSG:32633 -a_ullr {0} {1} {2} {3} \"{4}\"",
                x, y, x + 100 * pixel, y - 100 * pixel, file));
            return file;
        }

        // Tiles T1..T4 of 1000 x 1000 m in a 2 x 2 grid from (500000, 4002000) down to (502000, 4000000),
        // and their index shapefile tiles.shp (field "location" = tile file name without folder).
        public static string TileIndex(string dir)
        {
            int n = 1;
            for (int row = 0; row < 2; row++)
                for (int col = 0; col < 2; col++)
                    GeoTiff(dir, "T" + n++, 500000 + col * 1000, 4002000 - row * 1000);
            Run("gdaltindex", "tiles.shp T1.tif T2.tif T3.tif T4.tif", dir);
            return Path.Combine(dir, "tiles.shp");
        }

        public static string Text(string dir, string name, params string[] lines)
        {
            string file = Path.Combine(dir, name);
            File.WriteAllLines(file, lines);
            return file;
        }
    }
}
