/*
 * Carries a PDTesterConnectionStatus value as event data, set once by the constructor and then
 * exposed read-only through ConnectionStatus.
 */
using System;

namespace BeltaRex
{
    public class ConnenctionStatusEventArg : EventArgs
    {
        private PDTesterConnectionStatus m_ConnectionStatus;

        public PDTesterConnectionStatus ConnectionStatus
        {
            get { return m_ConnectionStatus; }
        }
        public ConnenctionStatusEventArg(PDTesterConnectionStatus connectionStatus)
        {
            m_ConnectionStatus = connectionStatus;
        }
    }
}
