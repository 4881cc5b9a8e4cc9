/*
 * Runs a GDAL command-line tool from the gdal\bin folder under the application's startup path. The
 * child process gets GDAL_DATA, GDAL_DRIVER_PATH and SDK_ROOT pointing into that folder. The
 * caller gets the tool's exit code, or -1 after showing an error box.
 */
using System.Diagnostics;

namespace LorviTec
{
    public static class GDALutil
    {
        // execute process in a system not dependent on the specific GDAL tools installation

        public static int Execute(string sexefilename, string sarguments)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"gdal\bin\" + sexefilename), sarguments);
                psi.CreateNoWindow = true;
                // UseShellExecute must be false, or the EnvironmentVariables changes below are not
                // applied to the child process.
                psi.UseShellExecute = false;
                var environmentVariables = psi.EnvironmentVariables;
                environmentVariables["SDK_ROOT"] = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"gdal\bin");
                environmentVariables["GDAL_DATA"] = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"gdal\data");
                environmentVariables["GDAL_DRIVER_PATH"] = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"gdal\plugins");
                using (Process p = Process.Start(psi))
                {
                    if (p == null)
                    {
                        stringext.msgbox_e("Could not run process '" + sexefilename + "' !");
                        return -1; // error code
                    }
                    // Blocks the calling thread until the tool ends, with no timeout.
                    p.WaitForExit();
                    return p.ExitCode; // 0 - ok, else error code
                }
            }
            catch (System.Exception e)
            {
                // A start failure, such as a missing executable, also returns -1.
                stringext.msgbox_e("Error running process '"+sexefilename+"'! " + e.Message);
                return -1;
            }
        }
    }
}
