/*
 * Receives MapWinGIS callbacks with no user interface. Errors are written to the console as
 * "sender:message", and intProgress keeps the latest percent reported.
 */
using MapWinGIS;
using System;

namespace nameSpaceCallback_I2IMode
{
    /// <summary>
    /// simple callback
    /// </summary>
    public class mapCallback : ICallback
    {
        /// <summary>
        /// The value starts at zero and is overwritten on each Progress call, so readers see only
        /// the most recent percent.
        /// </summary>
        public int intProgress;
        public void Error(string KeyOfSender, string ErrorMsg)
        {


            Console.WriteLine(KeyOfSender + ":" + ErrorMsg);
        }

        public void Progress(string KeyOfSender, int Percent, string Message)
        {
            intProgress = Percent;
        }



    }


}
