/*
 * Keeps one static USB link to a device found by vendor ID 0x227F, using libusbK streams for bulk
 * traffic and a WMI watcher for hot-plug. InitilizeLink enumerates the attached devices and then
 * calls InitilizePort. InitilizePort opens the UsbK handle and builds a write stream on pipe 2 and
 * a read stream on pipe 0x81. InitUSBevent starts a watcher whose handler reruns InitilizePort
 * when the matching device is present and clears IsPortOpen when it is not. Write_Blk sends a
 * 512-byte padded block; Read_Blk sends one the same way and then reads the reply from the read
 * stream. All link state is static, so every instance shares it, and Dispose stops it for all of
 * them.
 */
namespace BeltaRex
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Management;
    using libusbK;

    using Xfer.UsbStream;
    using libusbK.Examples;
    using System.Threading;


    public class BrivatraUsbLink_C2
    {
        /// <summary>
        /// The write stream is rebuilt by each InitilizePort call and stopped by Dispose. Write_Blk
        /// and Read_Blk use it directly, so a successful InitilizePort must come before any block
        /// transfer.
        /// </summary>
        private static Xfer.UsbStream.UsbStream stmWrite = null;
        private static Xfer.UsbStream.UsbStream stmRead = null;
        /// <summary>
        /// Set from the write stream's Start result and cleared by the detach path. While it is
        /// false, Write_Blk and Read_Blk skip the write but still check the stream's
        /// transferreddata flag.
        /// </summary>
        private static bool IsPortOpen = false;
              
        private static StmTestParameters objUsbTestParams = null;

        /// <summary>
        /// Handle returned by ConfigureDevice. It is freed and replaced on every InitilizePort
        /// call. Being internal, it is reachable from elsewhere in the assembly.
        /// </summary>
        internal static UsbK objUsbK = null;
        /// <summary>
        /// Read-pipe information filled by ConfigureDevice; its PipeId feeds the read stream.
        /// </summary>
        private static WINUSB_PIPE_INFORMATION pipeInfoRead;
        /// <summary>
        /// Used as the out target of MoveNext during enumeration, then overwritten with the
        /// matching entry when there is one.
        /// </summary>
        private static KLST_DEVINFO_HANDLE deviceInfo;
        private DebugLogger m_DebugLog = null;
        /// <summary>
        /// Holds the watcher created by the latest InitUSBevent call, so that Dispose can stop it.
        /// </summary>
        private static ManagementEventWatcher m_mewWatcher;

        public BrivatraUsbLink_C2()
        {
            try
            {
                // Only this per-instance logger is created here; the static methods log through
                // UsbPDHelper.m_DebugLog.
                m_DebugLog = new DebugLogger();
            }

            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BrivatraUsbLink_C2 : InitilizeLink() -> ", ex);
            }

        }

        public static void InitUSBevent()
        {
            try
            {
                ManagementEventWatcher Insertwatcher = new ManagementEventWatcher();
                // Stored before the query is set up so that the catch block can stop a watcher
                // that failed part-way.
                m_mewWatcher = Insertwatcher;
                WqlEventQuery insertQuery = new WqlEventQuery();
                // __InstanceOperationEvent covers creation, deletion and modification of any
                // Win32_PnPEntity. The handler therefore runs for changes on unrelated devices
                // too.
                insertQuery.EventClassName = "__InstanceOperationEvent";
                // WMI polls for these events once per second.
                insertQuery.WithinInterval = new TimeSpan(0, 0, 1);
                insertQuery.Condition = "TargetInstance ISA 'Win32_PnPEntity'";
                Insertwatcher.EventArrived += new EventArrivedEventHandler(m_mewWatcher_EventArrived);
                Insertwatcher.Query = insertQuery;
                Insertwatcher.Start();                
            }
            catch (Exception ex)
            {
                if (m_mewWatcher != null)
                    m_mewWatcher.Stop();
                UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BrivatraUsbLink_C2-> InitUSBevent()" + ex, null);
            }
        }

        /// <summary>
        /// /Initializes controller link
        /// </summary>
        /// <returns></returns>
        public static bool InitilizeLink()
        {
            bool retValue = false;
            try
            {
                int cnt = 0;
                // KLST_FLAG.NONE lists the devices libusbK can currently see.
                LstK lstDevList = new LstK(KLST_FLAG.NONE);
                List<KLST_DEVINFO_HANDLE> lstDevInfo = new List<KLST_DEVINFO_HANDLE>();
                lstDevList.Count(ref cnt);

                // All entries are copied into a list first; the matching pass below runs over that
                // list.
                while (lstDevList.MoveNext(out deviceInfo))
                {
                    lstDevInfo.Add(deviceInfo);
                }

                // The loop does not break, so the last match wins. For example, with VID 0x227F at
                // indexes 1 and 3, deviceInfo ends as entry 3.
                for (int iIndex = 0; iIndex < lstDevInfo.Count; iIndex++)
                {
                    if (lstDevInfo[iIndex].Common.Vid == 0x227F)
                    {
                        deviceInfo = lstDevInfo[iIndex];
                        retValue = true;
                    }
          
                }             
                // Port setup runs whether or not a match was found, and its result is not
                // returned. A true result means only that a device with this vendor ID was listed.
                InitilizePort();
                lstDevList.Free();
            }
            catch (Exception)
            {
                retValue = false;
                // Any exception during enumeration or port setup ends here with a warning dialog
                // and a false result.
                System.Windows.Forms.MessageBox.Show("USB init-1 command error", "BRIVATRA-USB-PD Test Solution", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return retValue;
        }

        /// <summary>
        /// USB device attch/detach event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void m_mewWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            try
            {
                ManagementBaseObject eventObj = (ManagementBaseObject)e.NewEvent["TargetInstance"];  
                // The handler ignores which entity changed and queries WMI again for the one
                // expected DeviceID. Backslashes are doubled twice, once for the C# literal and
                // once for WQL, so the query sees single backslashes.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity where DeviceID Like \"USB\\\\VID_227F&PID_0003\\\\0001\"");
                ManagementObjectCollection collection = searcher.Get();
                UInt32 VID = 0x227F, PID = 0x0003;
                string ClassGUID = "ecfb0cfd-74c4-4f52-bbf7-343461cd72ac";
                UInt32 VendorID = 0, ProductID = 0;
                bool rc = false;
                // Trace for "USB\VID_227F&PID_0003\0001": splitting on '\' gives part 1
                // "VID_227F&PID_0003". Splitting that on '&' gives "VID_227F" and "PID_0003".
                // Splitting each on '_' gives hex "227F" = 0x227F and "0003" = 3.
                foreach (ManagementObject deviceItem in collection)
                {
                    string devDescription = (string)deviceItem["Description"];                   
                    string devicedeviceID = (string)deviceItem["DeviceID"];
                    string[] deviceIdParts = devicedeviceID.Split(new char[] { '\\' });
                    if (deviceIdParts.Length > 1)
                    {
                        string[] vidPidParts = deviceIdParts[1].Split(new char[] { '&' });

                        if (vidPidParts.Length > 0)
                        {
                            if (vidPidParts[0].StartsWith("VID"))
                            {
                                string[] vidParts = vidPidParts[0].Split(new char[] { '_' });
                                if (vidParts.Length > 0)
                                    VendorID = Convert.ToUInt32(vidParts[1], 16);
                                if (vidPidParts.Length > 1)
                                {
                                    string[] pidParts = vidPidParts[1].Split(new char[] { '_' });
                                    if (pidParts.Length > 0)
                                        ProductID = Convert.ToUInt32(pidParts[1], 16);
                                }

                                if (VendorID == VID && ProductID == PID)
                                {
                                    // Guid.ToString uses the lowercase hyphenated form without
                                    // braces, which is the same form as the ClassGUID constant, so
                                    // a plain string compare works.
                                    Guid item = new Guid((string)deviceItem["ClassGuid"]);
                                    if (item.ToString() == ClassGUID)
                                    {
                                        rc = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                }

                // Any PnP event while the device is present leads to Attachevent_EventArrived,
                // which restarts the streams. When no match is found, only the open flag is
                // cleared.
                if(rc)
                {
                    Attachevent_EventArrived();
                }
                else
                {
                    Detachevent_EventArrived();
                }

            }
            catch (Exception ex)
            {
                UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BrivatraUsbLink_C2-> m_mewWatcher_EventArrived()" + ex, null);                
            }

        }

        /// <summary>
        /// USB device detach event
        /// </summary>
        private static void Detachevent_EventArrived()
        {
            try
            {
                // Only the flag changes; the streams and the handle stay allocated until the next
                // InitilizePort or Dispose.
                IsPortOpen = false;
            }
            catch (Exception ex)
            {
                UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BrivatraUsbLink_C2-> Detachevent_EventArrived()" + ex, null);
            }
        }

        /// <summary>
        /// USB device attach event
        /// </summary>
        private static void Attachevent_EventArrived()
        {
            try
            {
               // The port is reopened from scratch, with the same teardown and setup as at
               // startup.
               InitilizePort();
            }
            catch (Exception ex)
            {
                UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BrivatraUsbLink_C2-> Attachevent_EventArrived()" + ex, null);
            }
        }



        /// <summary>
        /// USB port initilize
        /// </summary>
        /// <returns></returns>
        private static bool InitilizePort()
        {
            bool retValue = false;
            try
            {
                // The old streams and the old handle are released before reopening, so each call
                // starts from a freed handle. Stop is given a 5 ms timeout.
                if (stmWrite != null)
                    stmWrite.Stop(5);
                if (stmRead != null)
                    stmRead.Stop(5);
                if (objUsbK != null)
                    objUsbK.Free();
                // The read endpoint 0x81 is passed here. The later PipeId change to 2 selects the
                // write pipe.
                objUsbTestParams = new StmTestParameters(0x227f, 3, 00, 0x81, 1024, null, -1, 4, 64);
                // USB_ENDPOINT_DIRECTION_MASK is 0x80, the IN direction bit. ORing it into 0x81
                // leaves the value 0x81.
                objUsbTestParams.PipeId = objUsbTestParams.PipeId | AllKConstants.USB_ENDPOINT_DIRECTION_MASK;
                WINUSB_PIPE_INFORMATION tmpPipeInfo;

                USB_INTERFACE_DESCRIPTOR ifaceDescriptor;

                // ConfigureDevice opens the device, outputs the read-pipe information and the UsbK
                // handle. On failure the method returns false and IsPortOpen keeps its previous
                // value.
                if (objUsbTestParams.ConfigureDevice(out pipeInfoRead, out objUsbK, out ifaceDescriptor))
                    retValue = true;
                else
                    return false;
                // Pipe 0x02 for Writing USB, Pipe 0x81 for Reading USB. Pipe:2 is Write Pipe ID and Pipe:1 is Read Pipe ID                
                objUsbTestParams.PipeId = 2;
                USB_INTERFACE_DESCRIPTOR ifaceDesc;

                // With PipeId now 2, the write pipe's information lands in tmpPipeInfo, which
                // supplies the write stream's pipe and packet size.
                if (objUsbTestParams.FindPipeAndInterface(objUsbK, out ifaceDesc, out tmpPipeInfo))
                    retValue = true;
                else
                    return false;

                // Rounds 1024 up to a whole number of packets. A 64-byte packet gives 64 × 16 =
                // 1024; a 600-byte packet gives 600 × ((1024 + 599) / 600) = 600 × 2 = 1200.
                if (objUsbTestParams.TransferBufferSize == -1)
                    objUsbTestParams.TransferBufferSize = tmpPipeInfo.MaximumPacketSize * ((1024 + tmpPipeInfo.MaximumPacketSize - 1) / tmpPipeInfo.MaximumPacketSize);

                // The write stream gets a 3000 ms timeout.
                stmWrite = new Xfer.UsbStream.UsbStream(objUsbK, tmpPipeInfo.PipeId, objUsbTestParams.TransferBufferSize, objUsbTestParams.MaxPendingTransfers,
                            objUsbTestParams.MaxPendingIO, true, 3000 /*__miliseconds timeout*/);

                // The read stream gets a 1 ms timeout, so Read returns almost at once when no
                // reply is waiting.
                stmRead = new Xfer.UsbStream.UsbStream(objUsbK, pipeInfoRead.PipeId, objUsbTestParams.TransferBufferSize, objUsbTestParams.MaxPendingTransfers,
                                                 objUsbTestParams.MaxPendingIO, true, 1 /*__miliseconds timeout*/);

                Thread.Sleep(10);
                /*
                 Use buffered transfers for Write/Read to avoid need for PollingProc
                 and ContinuousWithAutoSubmit semantics.
               */
                Xfer.UsbStream.UsbStream.UseCallbacks = false;
                // Callbacks are switched off before either stream starts. Only the write stream's
                // Start result sets IsPortOpen; the read stream's result is discarded.
                IsPortOpen = stmWrite.Start();

                stmRead.Start();

            }
            catch (Exception ex2)
            {
                retValue = false;
                System.Windows.Forms.MessageBox.Show("USB init-2 command error", "BRIVATRA-USB-PD Test Solution", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BrivatraUsbLink_C2-> InitilizePort()" + ex2, null);
            }
            return retValue;
        }


        /// <summary>
        /// USB Control Transfer
        /// </summary>
        /// <param name="usb"></param>
        /// <param name="interfaceNumber"></param>
        /// <param name="testType"></param>
        /// <param name="dataBuffer"></param>
        /// <returns></returns>
        public static bool CntrlTransfr(UsbK usb, byte interfaceNumber, BM_TEST_TYPE testType, byte[] dataBuffer)
        {
            bool retValue = false;
            try
            {
                int byteCount;
                WINUSB_SETUP_PACKET Setup;
                const int TestSize = 64;

                byte[] testdata = new byte[TestSize];
                testdata[0] = 0x14;
                testdata[1] = 0x03;

                // Per the USB specification, bmRequestType 0x40 means host-to-device, vendor type,
                // device recipient. wValue carries the test type, wIndex the interface number, and
                // wLength is fixed at 64.
                Setup.RequestType = 0x40;
                Setup.Request = 0xE1;
                Setup.Value = (ushort)testType;
                Setup.Index = interfaceNumber;
                Setup.Length = TestSize;

                byte[] transferData = new byte[TestSize];
                // Payload is always 64 bytes: 10 input bytes are followed by 54 zero bytes, and
                // 100 input bytes are cut to the first 64.
                Array.Copy(dataBuffer, transferData, Math.Min(dataBuffer.Length, TestSize));
                // Pinned so the garbage collector cannot move the array while the native call uses
                // its address. The finally block frees the pin even if the transfer throws.
                GCHandle hTransferData = GCHandle.Alloc(transferData, GCHandleType.Pinned);
                try
                {
                    retValue = usb.ControlTransfer(Setup, hTransferData.AddrOfPinnedObject(), TestSize, out byteCount, IntPtr.Zero);
                }
                finally
                {
                    hTransferData.Free();
                }
            }

            catch (Exception)
            {
                // Any exception, such as a null dataBuffer, gives false without logging.
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Write USB Block
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static bool Write_Blk(byte[] buffer)
        {
            bool retValue = false;
            try
            {                
                byte[] sendBytes;
                // Every block goes out as exactly 512 bytes, zero-padded after the caller's data.
                int XFER_SIZE = 512;
               
                sendBytes = new byte[XFER_SIZE];

                // A buffer longer than 512 bytes throws here, which ends in the warning dialog and
                // a false result.
                for (int i = 0; i < buffer.Length; i++)
                {                   
                    sendBytes[i] = buffer[i];
                }                               

                if (IsPortOpen)
                    stmWrite.Write(sendBytes, 0, sendBytes.Length);

                // After a fixed 15 ms wait, success is read from the write stream's
                // transferreddata flag rather than from the Write call.
                Thread.Sleep(15);
                if (stmWrite.transferreddata)
                    retValue = true;
                else
                    retValue = false;

                string strTemp = ""; 
                for (int i = 0; i < buffer.Length; i++)
                {
                    // Each byte is logged as two-digit hex; for example 5 becomes "0x05, ". Only
                    // the caller's bytes are logged, not the padding.
                    strTemp = strTemp + "0x" + buffer[i].ToString("X").ToUpper().PadLeft(2, '0') + ", "; 
                }
                UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "PacketBulkLoop:FW Write:" + strTemp, null);
            }
            catch (Exception ex)
            {
                retValue = false;
                System.Windows.Forms.MessageBox.Show("USB write command error", "BRIVATRA-USB-PD Test Solution", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BrivatraUsbLink_C2-> Write_Blk()" + ex, null);
            }
            return retValue;
        }

        /// <summary>
        /// Read USB Block
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static bool Read_Blk(ref byte[] buffer)
        {
            bool retValue = false;
            try
            {               
                byte[] sendBytes;
                int XFER_SIZE = 512;
                sendBytes = new byte[XFER_SIZE];

                // The request block is padded to 512 bytes and sent on the write pipe, just as in
                // Write_Blk.
                for (int i = 0; i < buffer.Length; i++)
                    sendBytes[i] = buffer[i];

                if (IsPortOpen)                
                    stmWrite.Write(sendBytes, 0, sendBytes.Length);       

                Thread.Sleep(15);
                if (stmWrite.transferreddata)
                    retValue = true;
                else
                {
                    retValue = false;
                }

                if (retValue == true)
                {
                    // Once the write flag reports success, the caller's array is replaced with a
                    // new 513-byte array whatever happens next. If IsPortOpen is false, no read
                    // happens and the method returns true with all zeros.
                    buffer = new byte[513];
                    if (IsPortOpen)
                    {
                        // Success means the stream returned at least one byte within its 1 ms read
                        // timeout.
                        retValue = stmRead.Read(buffer, 0, buffer.Length) > 0;
                    }
                }                
                
            }
            catch (Exception ex)
            {
                retValue = false;
                // Unlike Write_Blk, a failure here is only logged; no dialog is shown.
                UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BrivatraUsbLink_C2-> Read_Blk()" + ex, null);
            }
            return retValue;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~BrivatraUsbLink_C2()
        {
            // The finalizer stops the shared static streams and watcher, so collecting any
            // instance affects every user of the link.
            Dispose();
        }

        /// <summary>
        /// Stops USB Read and Write, Stops USB attach event watcher
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Steps run in order. A null stream or watcher throws, skips the remaining stops
                // and is only logged.
                stmWrite.Stop(5);
                stmRead.Stop(5);
                m_mewWatcher.Stop();              
            }
            catch (Exception e)
            {
                UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BrivatraUsbLink_C2-> Dispose()" + e, null);
            }
        }

    }

}
