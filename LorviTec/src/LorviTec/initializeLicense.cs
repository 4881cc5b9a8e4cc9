using System;
using System.Windows.Forms;
using SytaLix;

namespace LorviTec
{
    // The start-up licence gate: Program.Main opens the main window only when checkLicense() returns true.
    // It runs through SytaLix.License (the SSCProt licence component); where that component can't be
    // created or doesn't confirm a licence, the check refuses.
    public class initializeLicense
    {
        // The product's licence file name and passwords are not part of the source.
        private const string LicenseName = "";
        private const string LicensePassword = "";
        private const string GlobalPassword = "";
        private const int FPCode = 0;

        public initializeLicense() { }

        public bool checkLicense()
        {
            try
            {
                int returncode;
                License license = new License(LicenseName, LicensePassword, GlobalPassword, FPCode, out returncode);
                if (returncode == 0 && !(license.status() && license.isLicenseGood()))
                {
                    string sn = Microsoft.VisualBasic.Interaction.InputBox("Enter your serial number to activate " + Application.ProductName + ".", "Activation", "");
                    if (sn.isnotempty())
                        license.activate(sn);
                }
                if (returncode == 0 && license.status() && license.isLicenseGood())
                    return true;
                MessageBox.Show("The licence could not be confirmed.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("The licence could not be confirmed: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
    }
}
