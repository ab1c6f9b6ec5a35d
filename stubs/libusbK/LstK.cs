// Stand-in for libusbK's device list (LstK): it lists the C2 controller stand-in, which is always attached.
using System.Collections.Generic;

namespace libusbK
{
    public enum KLST_FLAG
    {
        NONE = 0,
    }

    public struct KLST_DEV_COMMON_INFO
    {
        public int Vid;
        public int Pid;
    }

    public struct KLST_DEVINFO_HANDLE
    {
        public KLST_DEV_COMMON_INFO Common;
    }

    public class LstK
    {
        private readonly List<KLST_DEVINFO_HANDLE> m_Devices = new List<KLST_DEVINFO_HANDLE>();
        private int m_Position = -1;

        /// <summary>
        /// Flags is ignored; this stub always lists exactly one device, the C2 controller's VID and
        /// PID, where libusbK enumerates attached devices.
        /// </summary>
        public LstK(KLST_FLAG Flags)
        {
            KLST_DEVINFO_HANDLE device = new KLST_DEVINFO_HANDLE();
            device.Common.Vid = C2ControllerDevice.Vid;
            device.Common.Pid = C2ControllerDevice.Pid;
            m_Devices.Add(device);
        }

        public bool Count(ref int Count)
        {
            Count = m_Devices.Count;
            return true;
        }

        public bool MoveNext(out KLST_DEVINFO_HANDLE DeviceInfo)
        {
            DeviceInfo = new KLST_DEVINFO_HANDLE();
            if (m_Position + 1 >= m_Devices.Count)
                return false;
            m_Position++;
            DeviceInfo = m_Devices[m_Position];
            return true;
        }

        public void Free()
        {
            m_Devices.Clear();
            m_Position = -1;
        }
    }
}
