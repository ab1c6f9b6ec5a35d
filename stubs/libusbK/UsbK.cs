// Stand-in for libusbK's device handle (UsbK) and the WinUSB types that BrivatraUsbLink_C2 uses:
// control transfers go to the C2 controller stand-in.
using System;
using System.Runtime.InteropServices;

namespace libusbK
{
    public delegate int KLIB_HANDLE_CLEANUP_CB(IntPtr Handle);

    public struct WINUSB_PIPE_INFORMATION
    {
        public byte PipeId;
        public ushort MaximumPacketSize;
    }

    public struct USB_INTERFACE_DESCRIPTOR
    {
    }

    public struct WINUSB_SETUP_PACKET
    {
        public byte RequestType;
        public byte Request;
        public ushort Value;
        public ushort Index;
        public ushort Length;
    }

    public class UsbK
    {
        private bool m_IsFreed = false;

        /// <summary>
        /// DevInfo is ignored here, whereas libusbK's UsbK opens the device it names.
        /// </summary>
        public UsbK(KLST_DEVINFO_HANDLE DevInfo)
        {
        }

        /// <summary>Releases the handle: later transfers on it fail</summary>
        public bool Free()
        {
            m_IsFreed = true;
            return true;
        }

        public bool ControlTransfer(WINUSB_SETUP_PACKET SetupPacket, IntPtr Buffer, int BufferLength, out int LengthTransferred, IntPtr Overlapped)
        {
            LengthTransferred = 0;
            if (m_IsFreed)
                return false;
            byte[] data = new byte[Math.Min(SetupPacket.Length, BufferLength)];
            if (data.Length > 0)
                Marshal.Copy(Buffer, data, 0, data.Length);
            C2ControllerDevice.ControlTransfer(SetupPacket, data);
            LengthTransferred = data.Length;
            return true;
        }
    }
}
