/*
 * Opens the static BrivatraUsbLink_C2 link and reports its result; an exception while opening is
 * written to the debug log and becomes false.
 */
using System;

namespace BeltaRex
{
    public class PD_Controller
    {
        private DebugLogger m_DebugLog = new DebugLogger();

        public bool InitBrivatraUsbLink()
        {
            bool isValid = false;
            try
            {
                isValid = BrivatraUsbLink_C2.InitilizeLink();
            }
            catch (Exception e)
            {
                isValid = false;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : PD_Controller -> InitBrivatraUsbLink() -> ", e);
            }
            return isValid;
        }
    }
}
