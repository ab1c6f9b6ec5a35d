// Stand-in for the StmTestParameters class of libusbK's stream examples: it finds the device by VID and PID
// in the device list, opens it and looks up the pipe named by PipeId.
namespace libusbK.Examples
{
    public class StmTestParameters
    {
        private readonly int m_Vid;
        private readonly int m_Pid;
        public int PipeId;
        public int TransferBufferSize;
        public int MaxPendingTransfers;
        public int MaxPendingIO;

        /// <summary>
        /// This stub drops altInterfaceId, maxTransfersTotal and logFilename, which the libusbK
        /// example keeps.
        /// </summary>
        public StmTestParameters(int vid, int pid, int altInterfaceId, int pipeId, int maxTransfersTotal, string logFilename,
            int transferBufferSize, int maxPendingTransfers, int maxPendingIO)
        {
            m_Vid = vid;
            m_Pid = pid;
            PipeId = pipeId;
            TransferBufferSize = transferBufferSize;
            MaxPendingTransfers = maxPendingTransfers;
            MaxPendingIO = maxPendingIO;
        }

        public bool ConfigureDevice(out WINUSB_PIPE_INFORMATION pipeInfo, out UsbK usb, out USB_INTERFACE_DESCRIPTOR interfaceDescriptor)
        {
            usb = null;
            pipeInfo = new WINUSB_PIPE_INFORMATION();
            interfaceDescriptor = new USB_INTERFACE_DESCRIPTOR();
            LstK lst = new LstK(KLST_FLAG.NONE);
            KLST_DEVINFO_HANDLE deviceInfo;
            while (lst.MoveNext(out deviceInfo))
            {
                if (deviceInfo.Common.Vid == m_Vid && deviceInfo.Common.Pid == m_Pid)
                {
                    usb = new UsbK(deviceInfo);
                    break;
                }
            }
            lst.Free();
            if (usb == null)
                return false;
            return FindPipeAndInterface(usb, out interfaceDescriptor, out pipeInfo);
        }

        /// <summary>
        /// This stub never queries usb. It matches PipeId against the C2 controller's fixed pipe
        /// list and leaves interfaceDescriptor at its default, whereas libusbK's example reads both
        /// from the opened device.
        /// </summary>
        public bool FindPipeAndInterface(UsbK usb, out USB_INTERFACE_DESCRIPTOR interfaceDescriptor, out WINUSB_PIPE_INFORMATION pipeInfo)
        {
            interfaceDescriptor = new USB_INTERFACE_DESCRIPTOR();
            pipeInfo = new WINUSB_PIPE_INFORMATION();
            foreach (WINUSB_PIPE_INFORMATION pipe in C2ControllerDevice.Pipes)
            {
                if (pipe.PipeId == PipeId)
                {
                    pipeInfo = pipe;
                    return true;
                }
            }
            return false;
        }
    }
}
