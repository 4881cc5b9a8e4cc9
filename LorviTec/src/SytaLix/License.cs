/*
 * Wraps one SSCProt.SSCProtectorClass instance for license handling. The constructor starts it up
 * and, when isFirstRun reports true, seeds authorization details 5 and 15. Later calls reuse the
 * same instance to take activation codes and serial numbers, request activation strings, check the
 * run state and count days to expiry, so the constructor must run before any of them.
 */
using System;
using System.Windows.Forms;

namespace SytaLix
{
    public class License
    {
        private SSCProt.SSCProtectorClass scp;
       
        /// <summary>
        /// Returns the inverse of the flag read from authorization detail 15, so it is true when
        /// that flag is false; the other outputs are discarded.
        /// </summary>
        private bool isFirstRun()
        {

            bool IsFirstRun;
            string Password;
            int Code;
            int Status;
            scp.GetAuthorizationDetailsEx(15, out IsFirstRun, out Code, out Password, out Status);
            if (IsFirstRun)
                return false;
            else
                return true;
        }

        internal License(string LName, string LPass, string GPass, int FPCode, out int returncode)
        {

            int retcode = 0;

            scp=new SSCProt.SSCProtectorClass();

            scp.StartUp(LName,LPass,GPass,FPCode,63,out retcode);

            if (isFirstRun())
            {
                scp.SetAuthorizationDetails(5, "<AUTHORIZATION_DETAIL_5>", true, 0, out retcode);
                scp.SetAuthorizationDetails(15, "<AUTHORIZATION_DETAIL_15>", true, 0, out retcode);
            }

            // Holds the code of the last call made, so when the seeding calls run, StartUp's code
            // is overwritten by theirs.
            returncode = retcode;
        }

        internal int inputAc(string ac)
        {
            int retcode;
            scp.InputActivationCode(ac, out retcode);
            return retcode;
         
        }

        internal string getArc()
        {
            string Arc; int retCode;
            scp.RequestActivation(4, out Arc, out retCode);
            return Arc;
        }

        /// <summary>
        /// Same as getArc but with request mode 5; both discard the return code.
        /// </summary>
        internal string getArc2()
        {
            string Arc; 
            int retCode;
            scp.RequestActivation(5 , out Arc, out retCode);
            return Arc;
        }

        internal bool status()
        {
            int retCode;
            scp.Run( out retCode);
            // Only return codes 519 and 517 count as running; any other code gives false.
            if (retCode == 519 || retCode == 517) return true; 
            else return false;
        }

        internal int daysLeft()
        {

            int  expyear,expmon,expday, exphr, expminu;
            bool expday11;
            int days;
            scp.GetExpirePeriodDate(out expyear, out expmon, out expday, out exphr, out expminu, out expday11);

            if(expyear>=0)
            {
                DateTime expDate = new DateTime(expyear, expmon, expday, exphr, expminu, 0);
                // Rounds partial days up: expiry 36 hours ahead gives 1.5, so 2; 12 hours past
                // gives -0.5, so 0.
                days = Convert.ToInt32(Math.Ceiling((expDate - DateTime.Now).TotalDays));
                return days;
            }
            else
            {
                // A negative expiry year yields 0 days, which isLicenseGood counts as not good.
                return 0;
            }
            
        }

        internal bool isLicenseGood()
        {
            // Needs at least one day after rounding up, so a license expiring in 12 hours still
            // passes.
            if (daysLeft() < 1)
                return false;
            else
                return true;
        }

        internal int activate(string sn)
        {
        int ret;
        scp.AutoActivateSerialNumber(sn, out ret);

        return ret;
        
        }
    }

    public class PassSNArgs : EventArgs
    {
        public readonly string Message;
        public PassSNArgs(string message)
        {
            Message = message;
        }
    }
}
