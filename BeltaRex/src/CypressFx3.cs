/*
 * Sends a caller's buffer to the device as a vendor OUT control transfer over the libusbK handle
 * held in BrivatraUsbLink_C2.objUsbK. It returns the transfer's result, or false after logging any
 * exception.
 */
using System;
using System.Runtime.InteropServices;
using libusbK;

namespace BeltaRex
{
    public class CypressFx3
    {
        private DebugLogger m_DebugLog = new DebugLogger();

        /// <summary>
        /// Sends the buffer to the C2 controller as a vendor control transfer
        /// </summary>
        public bool WriteSPI(byte request, ushort value, ushort index, byte[] buffer, int length)
        {
            bool retValue = false;
            // The buffer is pinned so the address handed to the native ControlTransfer stays fixed
            // during the call; the finally block frees it on every path.
            GCHandle hBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                int byteCount;
                WINUSB_SETUP_PACKET Setup;
                // 0x40 in the setup packet means host-to-device, vendor request, device recipient.
                Setup.RequestType = 0x40;
                Setup.Request = request;
                Setup.Value = value;
                Setup.Index = index;
                // The same length fills both the setup packet's length field and the byte count
                // passed with the pointer.
                Setup.Length = (ushort)length;

                retValue = BrivatraUsbLink_C2.objUsbK.ControlTransfer(Setup, hBuffer.AddrOfPinnedObject(), length, out byteCount, IntPtr.Zero);
            }
            catch (Exception e)
            {
                retValue = false;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : CypressFx3 -> WriteSPI() -> ", e);
            }
            finally
            {
                hBuffer.Free();
            }
            return retValue;
        }
    }
}
