// Stand-in for the C2 controller, the USB PD tester's controller board (VID 0x227F, PID 0x0003) that
// BrivatraUsbLink_C2 reaches through libusbK. It is always attached. It keeps a DPCD register space
// for the AUX controller blocks, answers the next bulk read after an 0xE7 block with the stored bytes,
// and accepts vendor control transfers. It is not the controller's firmware.
using System;

namespace libusbK
{
    public static class C2ControllerDevice
    {
        public const int Vid = 0x227F;
        public const int Pid = 0x0003;
        public static readonly WINUSB_PIPE_INFORMATION[] Pipes =
        {
            new WINUSB_PIPE_INFORMATION { PipeId = 0x02, MaximumPacketSize = 512 },
            new WINUSB_PIPE_INFORMATION { PipeId = 0x81, MaximumPacketSize = 512 },
        };

        private const byte DPCD_WRITE = 0x73;
        private const byte DPCD_READ = 0xE7;
        private static readonly object m_Lock = new object();
        private static readonly byte[] m_Dpcd = new byte[0x100000];
        private static int m_ReadAddress = -1;

        /// <summary>Last block received on the bulk OUT pipe</summary>
        public static byte[] LastBlock { get; private set; }
        /// <summary>Setup packet and data of the last control transfer</summary>
        public static WINUSB_SETUP_PACKET LastSetup { get; private set; }
        public static byte[] LastControlData { get; private set; }

        public static void WriteBlock(byte[] buffer, int offset, int count)
        {
            byte[] block = new byte[count];
            Array.Copy(buffer, offset, block, 0, count);
            lock (m_Lock)
            {
                LastBlock = block;
                m_ReadAddress = -1;
                if (count < 6)
                    return;
                int address = block[1] | (block[2] << 8) | (block[3] << 16);
                if (block[0] == DPCD_WRITE)
                {
                    int length = (block[4] | (block[5] << 8)) + 1;
                    length = Math.Min(Math.Min(length, count - 6), m_Dpcd.Length - address);
                    if (length > 0)
                        Array.Copy(block, 6, m_Dpcd, address, length);
                }
                else if (block[0] == DPCD_READ && address < m_Dpcd.Length)
                {
                    m_ReadAddress = address;
                }
            }
        }

        public static int ReadBlock(byte[] buffer, int offset, int count)
        {
            lock (m_Lock)
            {
                Array.Clear(buffer, offset, count);
                if (m_ReadAddress >= 0)
                    Array.Copy(m_Dpcd, m_ReadAddress, buffer, offset, Math.Min(count, m_Dpcd.Length - m_ReadAddress));
                m_ReadAddress = -1;
            }
            return count;
        }

        public static void ControlTransfer(WINUSB_SETUP_PACKET setup, byte[] data)
        {
            lock (m_Lock)
            {
                LastSetup = setup;
                LastControlData = data;
            }
        }
    }
}
