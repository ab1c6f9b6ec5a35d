// Stand-in for the UsbStream class of libusbK's stream examples: a started stream on the bulk OUT pipe
// hands each written block to the C2 controller stand-in, one on the bulk IN pipe reads its answer.
using libusbK;

namespace Xfer.UsbStream
{
    public class UsbStream
    {
        public static bool UseCallbacks = true;
        public bool transferreddata = false;
        private readonly byte m_PipeId;
        private bool m_IsStarted = false;

        public UsbStream(UsbK usb, byte pipeId, int transferBufferSize, int maxPendingTransfers, int maxPendingIO, bool useTimeout, int timeout)
        {
            m_PipeId = pipeId;
        }

        public bool Start()
        {
            m_IsStarted = true;
            return true;
        }

        public bool Stop(int timeout)
        {
            m_IsStarted = false;
            return true;
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            transferreddata = m_IsStarted && (m_PipeId & 0x80) == 0;
            if (transferreddata)
                C2ControllerDevice.WriteBlock(buffer, offset, count);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            if (!m_IsStarted || (m_PipeId & 0x80) == 0)
                return 0;
            return C2ControllerDevice.ReadBlock(buffer, offset, count);
        }
    }
}
