/*
 * Receives MapWinGIS callbacks. Errors are shown as "sender:message" through
 * LorviTec.stringext.msgbox_e, and intProgress keeps the most recent percent reported.
 */
using MapWinGIS;

namespace nameSpaceCallback
{
    /// <summary>
    /// simple callback
    /// </summary>
    public class mapCallback : ICallback
    {
        /// <summary>
        /// This value is overwritten on every Progress call and never reset, so it keeps the last
        /// operation's final percent.
        /// </summary>
        public int intProgress = 0;
        public void Error(string KeyOfSender, string ErrorMsg)
        {
            LorviTec.stringext.msgbox_e(KeyOfSender + ":" + ErrorMsg);
        }

        public void Progress(string KeyOfSender, int Percent, string Message)
        {
            intProgress = Percent;
        }



    }


}
