/*
 * Drives a DisplayPort AUX test controller through three channels. Block writes and reads over
 * BrivatraUsbLink_C2 handle DPCD registers and captured logs, SPI writes through the fx3 field set
 * HPD, and length-prefixed, checksummed hex frames go over the shared static serial port for
 * controller commands. RequestSignal is the main path: it runs LinkTraining, LinkTrainingTA, a
 * default LinkPhyRequest and then the requested LinkPhyRequest. Each phase clears key registers,
 * programs DPCD values through the Set*DPCD helpers and WriteDPCD, then drops, raises or pulses
 * HPD and waits. Init must run first because every phase reports progress through delStaUpdate,
 * and the lane count stored by SetLaneCountDPCD decides how swing, pre-emphasis and post-cursor
 * values are packed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Ports;
using BeltaRex;
using System.Threading;

namespace AuxControl_C2
{
    /// <summary>
    /// Keeps per-instance state (the current lane count, the SPI buffer, the DPCD write format)
    /// while the serial port is static and so shared by every instance; most methods report failure
    /// as -1 (InitiateLinkTraining uses 1) instead of throwing, though parse errors in some helpers
    /// reach the caller.
    /// </summary>
    public class AuxCtrlClass
    {
        /// <summary>
        /// Static, so one port serves all instances; nothing in this class creates or opens it, so
        /// the caller must assign an open port before WriteComPort or ReadBytes, otherwise the null
        /// access is swallowed by their catch blocks and the command silently sends nothing or
        /// reads null.
        /// </summary>
        public static SerialPort m_SerialPort = null;
        /// <summary>
        /// Scratch buffer for the SPI command; each HPD method replaces it with a fresh 11-byte
        /// array, so its initial 128-byte size never reaches the device from these methods.
        /// </summary>
        private byte[] databuffer = new byte[128];
        /// <summary>
        /// Holds the result of the most recent fx3.WriteSPI call; it is overwritten on every HPD
        /// call and only read immediately afterwards.
        /// </summary>
        private bool operationStatus = false;
        /// <summary>
        /// Selects the frame WriteDPCD builds: exactly "1.0" sends the fixed five-byte form, any
        /// other value, including this default, sends the counted form built by WriteNBytesDPCD.
        /// </summary>
        public String DPCDMethod = "1.1";
        private CypressFx3 fx3 = new CypressFx3();
        /// <summary>
        /// These reply strings are compared against BytesToString output, which is uppercase hex
        /// separated by single spaces, so they must keep that exact format. Each ends with the byte
        /// WriteComPort's checksum rule yields, for example 0x04 + 0x73 + 0x0C = 0x83 and 256 -
        /// 0x83 = 0x7D.
        /// </summary>
        private string ACK = "04 73 0C 7D";
        private string ACKDPR100 = "04 72 0C 7E";
        private string NACK = "04 73 0B 7E";
        private string NACKDPR100 = "04 72 0B 7F";
        public string m_PortNum = "COM1";
        /// <summary>
        /// Lane count last set by SetLaneCountDPCD (4 until then); SetPC2DPCD and SetPELevelDPCD
        /// read it to decide which lanes their packed values cover, so the lane count must be set
        /// before them.
        /// </summary>
        private int m_iLaneNo = 4;
        /// <summary>
        /// When true, each training phase dumps captured transactions and address pages to
        /// UsbPDHelper.m_DebugLog after it finishes; the dumps add 24 block reads and about 2.6 s
        /// of sleeps per phase.
        /// </summary>
        public bool ISlogEnabled = false;
        /// <summary>
        /// Static base delay in milliseconds shared by all instances; the training waits are
        /// multiples of it (3 × 500 = 1500 ms after HPD low at the default), so changing it
        /// rescales every phase.
        /// </summary>
        public static int iSleepTime = 500;

        /// <summary>
        /// Progress sink called with short status strings; it is null until Init runs, and calling
        /// it while null throws, which the training and HPD methods turn into a -1 result through
        /// their catch blocks.
        /// </summary>
        public StatusUpdatecallback delStaUpdate;
        /// <summary>
        /// Default target for delStaUpdate; its body is empty, so progress text is discarded unless
        /// a caller replaces the public delegate after Init.
        /// </summary>
        public void StatusUpdate(string status_update)
        {

        }

        private void Configure_AltMode()
        {
            try
            {
            }
            catch (Exception)
            {
                
            }
        }

        //Do the Initial Activity
        public void Init()
        {
            // Must run before any method that reports progress; calling Init again also overwrites
            // any handler the caller assigned earlier.
            delStaUpdate = StatusUpdate;
        }

        public void SetController()
        {
        }

        //Detach the DUT
        public void DetachDUT()
        {
            try
            {
                // Sends the two-byte block 0x18 0x00, while AttachDUT sends 0x18 0x01, so the
                // second byte alone selects detach or attach. The Write_Blk result and any
                // exception are discarded, so callers get no failure signal.
                Byte[] WriteData = new byte[2];
                WriteData[0] = 0x18;
                WriteData[1] = 0x00;
                BeltaRex.BrivatraUsbLink_C2.Write_Blk(WriteData);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Mirror of DetachDUT with 0x01 as the second byte; failures are likewise not reported.
        /// </summary>
        public void AttachDUT()
        {
            try
            {
                Byte[] WriteData = new byte[2];
                WriteData[0] = 0x18;
                WriteData[1] = 0x01;
                BeltaRex.BrivatraUsbLink_C2.Write_Blk(WriteData);
            }
            catch (Exception)
            {
                
            }
        }

        //Initialize the device
        public int Initialize(string PortNum)
        {
            // Returns 0 even when the DPCD write fails, because WriteDPCD reports failure by
            // return code, not exception; -1 comes only from an exception, such as delStaUpdate
            // still being null because Init was not called.
            try
            {
                delStaUpdate("Opening port...");

                // Writes 0x14 to DPCD address 0, the same value LinkTraining's inline comment
                // labels as the 1.4 capability.
                WriteDPCD(0x0, 0x14);
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        //Convert bytes to string
        public string BytesToString(byte[] dataBytes)
        {
            // A null array, which is ReadBytes' failure result, becomes an empty string, so
            // comparisons against the reply constants simply fail instead of throwing.
            if (dataBytes == null)
                return "";
            string str = "";
            // Example: {0x04, 0x73, 0x0C, 0x7D} becomes "04 73 0C 7D"; a space goes between bytes
            // but not after the last, matching the reply constants.
            for (int i = 0; i < dataBytes.Length; i++)
            {
                string text = string.Format("{0:x2}", dataBytes[i]);
                if (text.Length == 1)
                {
                    text = "0" + text;
                }
                str += text;
                if (i != dataBytes.Length - 1)
                {
                    str += " ";
                }
            }
            // Uppercasing at the end lets the lowercase "x2" output match the uppercase reply
            // constants.
            return str.ToUpper();
        }

        /// <summary>
        /// Reads one reply frame whose first byte is its own total length: a first byte of 4 reads
        /// three more bytes and returns all four, with the length stored back at index 0 so the
        /// frame matches the reply constants. A zero or negative length returns null, and any
        /// exception (null port, timeout, closed port) also returns null, dropping any partial
        /// frame.
        /// </summary>
        public byte[] ReadBytes()
        {
            byte[] readData = null;
            try
            {
                int iNoOfBytes = m_SerialPort.ReadByte();
                if (iNoOfBytes <= 0)
                {
                    return null;
                }
                readData = new byte[iNoOfBytes];
                readData[0] = (byte)iNoOfBytes;
                for (int i = 1; i < iNoOfBytes; i++)
                {
                    int t = m_SerialPort.ReadByte();
                    readData[i] = (byte)t;
                }
            }
            catch
            {
                return null;
            }
            return readData;
        }

        public void SetBitRateCapability(String strBitRate)
        {
            // Converts rate text in Gbps to the register code by scaling by 100 and dividing by 27
            // in integer arithmetic: "5.4" gives 540 / 27 = 20 (0x14), "2.7" gives 10. The initial
            // 0x06 is always replaced, and non-numeric text makes double.Parse throw to the
            // caller.
            Byte bBitRateCap = 0x06;
            double dBitRate = double.Parse(strBitRate);
            bBitRateCap = (byte)(((int)(dBitRate * 100)) / 27);
            WriteDPCD(0x01, bBitRateCap);
        }

        /// <summary>
        /// Runs four phases in a fixed order and stops at the first that returns -1: LinkTraining,
        /// LinkTrainingTA, a LinkPhyRequest with "Default" (mapped to pattern 0x00), then a
        /// LinkPhyRequest with the requested pattern. Returns true only when none returns -1;
        /// individual DPCD write outcomes do not stop the sequence.
        /// </summary>
        public Boolean RequestSignal(String strTestPattern,
                        String strLaneCount,
                        String strSSC,
                        String strBitRate,
                        String strPreEmphasis,
                        String strLevel,
                        String strPostCursor2)
        {
            int iResult;
            //Link Training
            iResult = this.LinkTraining(strTestPattern,
                       strLaneCount,
                       strSSC,
                       strBitRate,
                       strPreEmphasis,
                       strLevel,
                       strPostCursor2);

            if (iResult == -1)
                return false;

            iResult = LinkTrainingTA(strTestPattern,
                       strLaneCount,
                       strSSC,
                       strBitRate,
                       strPreEmphasis,
                       strLevel,
                       strPostCursor2);
            if (iResult == -1)
                return false;

            //Default Link Phy Request
            iResult =  LinkPhyRequest("Default",
                       strLaneCount,
                       strSSC,
                       strBitRate,
                       strPreEmphasis,
                       strLevel,
                       strPostCursor2);
            if (iResult == -1)
                return false;

            //Link Phy Request
            iResult = LinkPhyRequest(strTestPattern,
                       strLaneCount,
                       strSSC,
                       strBitRate,
                       strPreEmphasis,
                       strLevel,
                       strPostCursor2);
            if (iResult == -1)
                return false;

            return true;
        }

        public int ClearRelevantBytes()
        {
            // Clear test pattern and IRQ bit, so we can start on a clean slate
            var addresses = new List<uint>
            {
                0x260, //Witness Error Count
                0x218, // IRQ Vector
                0x219, // Link Rate

                0x206, //CHANGE V SWING
                0x207, //CHANGE PE
                0x248, //Test Pattern
            };

            // Writes 0 to each listed address in list order and always returns 0, because the
            // individual WriteDPCD results are not checked.
            foreach (var address in addresses)
            {
                WriteDPCD(address, 0x00);
            }

            return 0;
        }

        public int LinkTraining(String strTestPattern,
                        String strLaneCount,
                        String strSSC,
                        String strBitRate,
                        String strPreEmphasis,
                        String strLevel,
                        String strPostCursor2)
        {
            // Starts at 0 so a run without exceptions returns HPDPlug's result; -1 comes from
            // HPDPlug failing or from any exception, including a null delStaUpdate.
            int iRetValue = 0;
            try
            {
                ClearBuffer();
                delStaUpdate("Link Training....");
                ClearRelevantBytes();

                WriteDPCD(0x260, 0x00); // witness error count read bit off
                HPDUnPlug();
                Thread.Sleep(3 * iSleepTime);
                // The clear is repeated after the 3 × iSleepTime wait with HPD low, so those
                // registers are zeroed again immediately before the values below are written.
                ClearRelevantBytes();

                WriteDPCD(0x200, 0x01); //sink count
                WriteDPCD(0x201, 0x00);

                WriteDPCD(0x218, 0x02); //Irq Vector
                WriteDPCD(0x221, 0x00);

                // Written while HPD is still low, so these capability values are in place before
                // HPDPlug raises HPD.
                WriteDPCD(0x00, 0x14); //DPCD Capability LT=1.4
                WriteDPCD(0x02, 0x84); //Enchanced Framing 
                WriteDPCD(0x06, 0x01); //Training Pattern Set

                SetSSCDPCD(strSSC);

                // The same three lane-status values are written by every training phase and by
                // InitiateAutomatedTestLinkTraining.
                WriteDPCD(0x202, 0x77); //Lane Status and Adjustment
                WriteDPCD(0x203, 0x77);
                WriteDPCD(0x204, 0x81);

                WriteDPCD(0x206, 0x00);
                WriteDPCD(0x207, 0x00);

                // This becomes the phase result; the 4 × iSleepTime wait (2000 ms at the default)
                // follows whether or not the HPD write succeeded.
                iRetValue = HPDPlug();
                Thread.Sleep(4 * iSleepTime);

                // Logging runs after the wait so the dumps cover this phase's traffic; dump
                // failures inside ReadTransactions and ReadAddress are swallowed, but an exception
                // from the logger itself would turn the result into -1.
                if (ISlogEnabled == true)
                {
                    UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, "################### Link Training Transactions #####################", null);
                    List<String> strDebugData = ReadTransactions();
                    for (int i = 0; i < strDebugData.Count; i++)
                    {
                        UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, strDebugData[i], null);
                    }

                    UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, "################### Link Training Read Address #####################", null);
                    List<String> strDebugAddressData = ReadAddress();
                    for (int i = 0; i < strDebugAddressData.Count; i++)
                    {
                        UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, strDebugAddressData[i], null);
                    }

                    UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, "################### Link Training (END) #####################", null);
                
                }
            }
            catch (Exception)
            {
                iRetValue = -1;
            }
            return iRetValue;
        }

        public int LinkTrainingTA(String strTestPattern,
            String strLaneCount,
            String strSSC,
            String strBitRate,
            String strPreEmphasis,
            String strLevel,
            String strPostCursor2)
        {
            // Starts at -1 but is replaced by SendHPDPulse's result, so an exception-free run
            // returns whatever the pulse returned.
            int iRetValue = -1;
            try
            {
                ClearBuffer();
                Thread.Sleep(iSleepTime);
                delStaUpdate("Link Training TA...");
                ClearRelevantBytes();
                // This value at 0x01 is overwritten by SetBitRateCapability on the next line, so
                // the value that remains at 0x01 is the one derived from strBitRate.
                WriteDPCD(0x01, 0x14);
                SetBitRateCapability(strBitRate); //DPCD Capability
                WriteDPCD(0x02, 0x84); //Enchanced Framing 
                WriteDPCD(0x06, 0x01); //Training Pattern Set
                WriteDPCD(0x260, 0x00); // witness error count read bit off
                WriteDPCD(0x201, 0x02);
                WriteDPCD(0x218, 0x01);

                WriteDPCD(0x202, 0x77); //Lane Status and Adjustment
                WriteDPCD(0x203, 0x77);
                WriteDPCD(0x204, 0x81);

                // SetDataRateDPCD and SetLaneCountDPCD parse their text; a malformed value throws
                // into the catch below and the phase returns -1 before any HPD pulse.
                // SetLaneCountDPCD also updates m_iLaneNo, which the later LinkPhyRequest relies
                // on.
                SetDataRateDPCD(strBitRate);

                SetLaneCountDPCD(strLaneCount);

                SetSSCDPCD(strSSC); //Register DPCD 003h

                // Reg 248h
                SetTestPatternDPCD("DEFAULT"); 

                // Pulses HPD with the IRQ flag; the 2 is a delay in ms added to the iSleepTime/2
                // wait inside SendHPDPulse before the command is sent.
                iRetValue = SendHPDPulse(2, true);
                Thread.Sleep(4 * iSleepTime);

                // Same dump sequence as in LinkTraining, with its own marker lines.
                if (ISlogEnabled == true)
                {
                    UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, "################### Link Training_TA Transactions #####################", null);

                    List<String> strDebugData = ReadTransactions();
                    for (int i = 0; i < strDebugData.Count; i++)
                    {
                        UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, strDebugData[i], null);
                    }

                    UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, "################### Link Training_TA Read Address #####################", null);
                    List<String> strDebugAddressData = ReadAddress();
                    for (int i = 0; i < strDebugAddressData.Count; i++)
                    {
                        UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, strDebugAddressData[i], null);
                    }
                    UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, "################### Link Training_TA (END) #####################", null);
                }                
            }
            catch (Exception)
            {
                iRetValue = -1;
            }
            return iRetValue;

        }

        public int LinkPhyRequest(String strTestPattern,
            String strLaneCount,
            String strSSC,
            String strBitRate,
            String strPreEmphasis,
            String strLevel,
            String strPostCursor2)
        {
            // As in LinkTrainingTA, the result is the HPD pulse status unless an exception sets
            // -1.
            int iRetValue = -1;
            try
            {
                ClearBuffer();
                Thread.Sleep(iSleepTime);
                delStaUpdate("Link Phy Request...");
                ClearRelevantBytes();
                Thread.Sleep(iSleepTime);
                WriteDPCD(0x260, 0x00); // witness error count read bit off
                WriteDPCD(0x201, 0x02);
                // Each phase writes a different value to 0x218 after ClearRelevantBytes has zeroed
                // it: 0x02 in LinkTraining, 0x01 in LinkTrainingTA and 0x08 here.
                WriteDPCD(0x218, 0x08);
                WriteDPCD(0x02, 0x84); //Enchanced Framing 
                WriteDPCD(0x06, 0x01); //Training Pattern Set
                WriteDPCD(0x202, 0x77);
                WriteDPCD(0x203, 0x77);
                WriteDPCD(0x204, 0x81);


                // SetLaneCountDPCD must run before SetPELevelDPCD and SetPC2DPCD because both read
                // the m_iLaneNo it stores. An unrecognised pattern writes nothing to 0x248 and its
                // -1 is ignored, leaving the 0 written by ClearRelevantBytes.
                SetTestPatternDPCD(strTestPattern);
                SetDataRateDPCD(strBitRate);
                Thread.Sleep(iSleepTime);
                SetLaneCountDPCD(strLaneCount);
                SetPELevelDPCD(strPreEmphasis, strLevel);
                SetPC2DPCD(strPostCursor2);
                SetSSCDPCD(strSSC);
                iRetValue = SendHPDPulse(2, true);
                Thread.Sleep(iSleepTime);

                Console.WriteLine("Link Training Phy Request");
                if (ISlogEnabled == true)
                {
                    UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, "################### Phy-Request Transactions #####################", null);

                    List<String> strDebugData = ReadTransactions();
                    for (int i = 0; i < strDebugData.Count; i++)
                    {
                        UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, strDebugData[i], null);
                    }

                    UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, "################### Phy-Request  Read Address #####################", null);
                    List<String> strDebugAddressData = ReadAddress();
                    for (int i = 0; i < strDebugAddressData.Count; i++)
                    {
                        UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, strDebugAddressData[i], null);
                    }

                    UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.Log, "################### Phy-Request  (END) #####################", null);
                }                
            }
            catch(Exception)
            {
                iRetValue = -1;
            }
            finally
            {
                Console.WriteLine("Link Training Phy Request");
            }
            return iRetValue;
        }

        //Set SSC
        public int SetSSCDPCD(String strSSC)
        {
            byte bSSC = 0x00;
            // Case-insensitive substring match: "Enable" or "SSC Enabled" give 1, while "Disable"
            // gives 0 because "DISABLE" does not contain "ENABLE". A null argument throws.
            if (strSSC.ToUpper().Contains("ENABLE"))
                bSSC = 0x01;
            return WriteDPCD(0x003, bSSC);
        }

        //Sets the test pattern
        public int SetTestPatternDPCD(String strTestPattern)
        {
            // Matching is by substring on the trimmed, uppercased name, so "prbs 7" and "PRBS7"
            // both select 0x03.
            strTestPattern = strTestPattern.ToUpper();
            strTestPattern = strTestPattern.Trim();

            int iResult = -1;
            // The CPAT test stands outside the else-if chain below, so "HBR2CPAT" writes 0x05 and
            // then still runs through the chain; it matches none of the later tests, so 0x05
            // stays.
            if (strTestPattern.Contains("CPAT"))
            {
                iResult = WriteDPCD(0x248, 0x05);
            }
            if (strTestPattern.Contains("TPS4"))
            {                
                iResult = WriteDPCD(0x248, 0x7);
            }
            else if (strTestPattern.Contains("PLTPAT"))
            {
                // Both custom patterns write 0x04 to 0x248 and then ten bytes to 0x250–0x259; only
                // the last write's result is returned, so an earlier failed byte is not reported.
                WriteDPCD(0x248, 0x04);
                WriteDPCD(0x250, 0x1F);
                WriteDPCD(0x251, 0x7C);
                WriteDPCD(0x252, 0xF0);
                WriteDPCD(0x253, 0xC1);
                WriteDPCD(0x254, 0x07);
                WriteDPCD(0x255, 0x1F);
                WriteDPCD(0x256, 0x7C);
                WriteDPCD(0x257, 0xF0);
                WriteDPCD(0x258, 0xC1);
                iResult = WriteDPCD(0x259, 0x07);
            }
            else if (strTestPattern.Contains("PCTPAT"))
            {
                WriteDPCD(0x248, 0x04);
                WriteDPCD(0x250, 0x07);
                WriteDPCD(0x251, 0xC1);
                WriteDPCD(0x252, 0xF0);
                WriteDPCD(0x253, 0x7C);
                WriteDPCD(0x254, 0xCC);
                WriteDPCD(0x255, 0xCC);
                WriteDPCD(0x256, 0xCC);
                WriteDPCD(0x257, 0xCD);
                WriteDPCD(0x258, 0x55);
                iResult = WriteDPCD(0x259, 0x55);
            }
            else if (strTestPattern.Contains("PRBS"))
            {
                iResult = WriteDPCD(0x248, 0x03);
            }
            else if (strTestPattern.Contains("D10.2"))
            {
                iResult = WriteDPCD(0x248, 0x01);
            }
            else if (strTestPattern.Contains("DEFAULT"))
            {
                iResult = WriteDPCD(0x248, 0x00);
            }
            // Stays -1 when no name matched, and then nothing was written.
            return iResult;
        }

        //Set Data Rate
        public int SetDataRateDPCD(String strBitRate)
        {
            // Same conversion as SetBitRateCapability ("8.1" gives 810 / 27 = 30, 0x1E), but
            // written to 0x219 instead of 0x01.
            Byte bBitRateCap = 0x06;
            double dBitRate = double.Parse(strBitRate);
            bBitRateCap = (byte)(((int)(dBitRate * 100)) / 27);
            return WriteDPCD(0x219, bBitRateCap);
        }

        //Sets the Lane count of link
        public int SetLaneCountDPCD(String strLaneCount)
        {
            // byte.Parse accepts only 0–255 and throws otherwise; the value is stored before the
            // write, so m_iLaneNo changes even when WriteDPCD then fails.
            Byte usiLaneCount = byte.Parse(strLaneCount);
            m_iLaneNo = usiLaneCount;
            return WriteDPCD(0x220, usiLaneCount);
        }

        //Sets the Post Cursor 2
        public int SetPC2DPCD(String PostCursor2)
        {
            // Replicates a per-lane value into one byte for 0x20C: usiTemp puts it at bit 0 and
            // again two bits up, and usiTemp2 copies that nibble into the upper nibble. Example
            // for 1: usiTemp = 4 + 1 = 5, usiTemp2 = 0x50 + 5 = 0x55.
            Byte usiPC2 = byte.Parse(PostCursor2);
            Byte usiTemp;
            Byte usiTemp2;
            usiTemp = (byte)((usiPC2 << 2) + usiPC2); //2 bits for Lane1 and Lane2
            usiTemp2 = (byte)((usiTemp << 4) + usiTemp); //Expand the result 4 times

            int iretValue = -1;
            // The checks are not exclusive: with four lanes the ">= 2" write of usiTemp runs first
            // and is then overwritten by usiTemp2. One lane writes the raw value, two or three
            // lanes write usiTemp, and a lane count of 0 writes nothing and returns -1.
            if (m_iLaneNo == 1)
            {
                iretValue = WriteDPCD(0x20C, usiPC2);
            }
            if (m_iLaneNo >= 2)
            {
                iretValue = WriteDPCD(0x20C, usiTemp);
            }
            if (m_iLaneNo == 4)
            {
                iretValue = WriteDPCD(0x20C, (usiTemp2));
            }
            return iretValue;
        }

        //Sets the preemphasis and the swing level
        public int SetPELevelDPCD(String strPreEmp, String strLevel)
        {
            // Builds a nibble from pre-emphasis shifted left by two plus the swing, then copies it
            // into both halves of a byte. Example: pre-emphasis "1" and level "2" give 4 + 2 = 6,
            // then 0x60 + 6 = 0x66.
            int level = 0;
            // Unparsable level text leaves 0, and only the low two bits are kept, so 5 becomes 1;
            // pre-emphasis uses Byte.Parse instead and throws on bad text.
            int.TryParse(strLevel, out level);
            Byte swing = (Byte)(level & 0x03);
           
            Byte preemp = Byte.Parse(strPreEmp);            
            preemp <<= 2;
            Byte usiPEVSWING = (Byte)(preemp + swing);
            int iRetValue = -1;

            // One lane and two-or-more lanes are never both true, so the doubled byte is built
            // once and written to 0x206; with four lanes 0x207 receives the same byte as well. A
            // lane count of 0 writes nothing and returns -1.
            if (m_iLaneNo == 1)
            {
                usiPEVSWING = (Byte)((usiPEVSWING << 4) + usiPEVSWING);
                iRetValue = WriteDPCD(0x206, usiPEVSWING);
            }
            if (m_iLaneNo >= 2)
            {
                usiPEVSWING = (Byte)((usiPEVSWING << 4) + usiPEVSWING);
                iRetValue = WriteDPCD(0x206, usiPEVSWING);
            }
            if (m_iLaneNo == 4)
            {
                iRetValue = WriteDPCD(0x207, usiPEVSWING);
            }
            return iRetValue;
        }

        //Load Default EDID to the Firmware
        public int LoadDefaultEDID()
        {
            // Uses a fixed installation path and falls back to a second fixed path when it is
            // absent; the fallback is not checked, so if neither exists the StreamReader
            // constructor throws to the caller.
            string strEDIDPath = @"C:\Program Files (x86)\LeCroy\XReplay\eDP\Automation\DefaultEDID.ED";
            if (!System.IO.File.Exists(strEDIDPath))
            {
                strEDIDPath = @"E:\Data\DisplayPort\AUX-Control\AUXController\DefaultEDID.ED";
            }
            StreamReader objSr = new StreamReader(strEDIDPath);
            if (objSr == null)
                return -1;
            // Lines starting with ';' and empty lines are skipped; a data line must split on '-'
            // into exactly two parts, an address and a value, and lines with no '-' or several are
            // ignored.
            while (objSr.Peek() != -1)
            {
                string str = objSr.ReadLine();
                if (str.StartsWith(";"))
                    continue;
                if (str == "")
                    continue;
                string[] strTemp = str.Split('-');
                if (strTemp.Length == 2)
                {
                    // "$" is stripped so the address is plain hex for WriteComPort; double spaces
                    // in the value are collapsed once, and any empty tokens left are skipped by
                    // WriteComPort.
                    string strAddress = strTemp[0].Trim().Replace("$", "");
                    string strValue = strTemp[1].Trim().Replace("  ", " ");
                    // The leading 0F equals the frame length only for one address token and eight
                    // value tokens (4 header tokens + address + 08 + 8 values + checksum = 15).
                    // Any reply other than exactly ACK stops loading with -1, and later lines are
                    // not sent.
                    this.WriteComPort("0F 73 33 00 " + strAddress + " 08 " + strValue);
                    
                    string strData = this.BytesToString(this.ReadBytes());
                    if (strData.ToUpper() != ACK)
                    {
                        objSr.Close();
                        return -1;
                    }
                }
            }
            objSr.Close();
            return 0;
        }

        //Write the DPCD with 2byte address write method
        public int WriteDPCDDPR100(uint address, byte data)
        {
            string str = "";
            string valu = "";
            // Formats the address as four hex digits and swaps the halves so the low byte goes
            // first: 0x0248 becomes "0248" and then "48 02". The leading 07 matches the frame
            // length of 3 + 2 address + 1 data + checksum.
            str = string.Format("{0:x4}", address).ToUpper();
            str = str.Substring(2, 2) + (" ") + str.Substring(0, 2);
            valu = string.Format("{0:x2}", data).ToUpper();
            
            WriteComPort("07 72 1B " + str + " " + valu);
            byte[] strData = this.ReadBytes();
            if (strData == null)
                return -1;
            string dat = this.BytesToString(strData);
            // Success needs a reply equal to ACKDPR100 exactly; a missing reply has already
            // returned -1.
            if (dat == ACKDPR100)
                return 0;
            else
                return -1;
        }

        //Write the 1 DPCD address
        public int WriteDPCD(uint address, byte data)
        {
            // The "1.0" block is opcode 0x73, the address as three little-endian bytes, then the
            // data byte, so 0x05 to 0x248 becomes 73 48 02 00 05; every other DPCDMethod value
            // goes through WriteNBytesDPCD, which adds a two-byte count.
            if (DPCDMethod == "1.0")
            {
                Byte[] WriteData = new byte[5];
                WriteData[0] = 0x73;
                WriteData[1] = (byte)(address & 0x00ff);
                WriteData[2] = (byte)((address & 0xff00) >> 8);
                WriteData[3] = (byte)((address & 0xff0000) >> 16);
                WriteData[4] = data;
                if (!BeltaRex.BrivatraUsbLink_C2.Write_Blk(WriteData))
                    return -1;
                return 0;
            }
            else
            {
                 return WriteNBytesDPCD(address, 1, new byte[] { data });
            }
        }

        //Write the DPCD address pointed
        public int WriteNBytesDPCD(uint address, int nByte, byte[] data)
        {
            try
            {
                // The count is sent as nByte − 1 in two little-endian bytes, so a single byte goes
                // out as 00 00: writing 0x05 to 0x248 this way produces 73 48 02 00 00 00 05.
                nByte = nByte - 1;
                // The buffer length follows data.Length, not nByte, so every element of data is
                // sent whatever count is given; only three address bytes are sent, so bits above
                // 0xFFFFFF are dropped.
                Byte[] WriteData = new Byte[data.Length + 6];
                WriteData[0] = 0x73;
                WriteData[1] = (byte)(address & 0x00ff);
                WriteData[2] = (byte)((address & 0xff00) >> 8);
                WriteData[3] = (byte)((address & 0xff0000) >> 16);
                WriteData[4] = (byte)((nByte & 0xff));
                WriteData[5] = (byte)((nByte & 0xff00) >> 8);

                for (int i = 0; i < data.Length; i++)
                    WriteData[5 + i + 1] = data[i];

                if (!BeltaRex.BrivatraUsbLink_C2.Write_Blk(WriteData))
                    return -1;

            }
            catch (Exception ex)
            {
                // Any exception, for example a null data array, gives -1 just as a false return
                // from Write_Blk does.
                return -1;
            }
            return 0;
        }

        //Read the DPCD with 2byte address read
        public int ReadDCPDDPR100(uint address, ref byte value)
        {
            string str = "";
            // Address bytes are swapped as in WriteDPCDDPR100. A valid reply is exactly five bytes
            // with the register value at index 3 after the length byte; a NACK reply or any other
            // length returns -1 and leaves value unchanged.
            str = string.Format("{0:x4}", address).ToUpper();
            str = str.Substring(2, 2) + (" ") + str.Substring(0, 2);
            this.WriteComPort("06 72 1A " + str);
            byte[] strData = this.ReadBytes();
            if (strData == null)
                return -1;
            else if (this.BytesToString(strData) == NACK)
            {
                return -1;
            }
            else
            {
                if (strData.Length == 5)
                {
                    value = strData[3];
                    return 0;
                }
            }
            return -1;
        }

        //Read DPCD starting with address (N bytes)
        public int ReadNByteDCPD(uint address, long nByte, ref byte[] value)
        {
            // Builds a 512-byte request: 0xE7, three little-endian address bytes, and nByte + 1
            // cast to a byte, so counts above 254 wrap. Read_Blk takes the array by reference, the
            // first nByte bytes from index 0 are copied out, and 0 is returned on every path.
            Byte[] ReadData = new byte[512];
            ReadData[0] = 0xE7;
            ReadData[1] = (byte)(address & 0x00ff);
            ReadData[2] = (byte)((address & 0xff00) >> 8);
            ReadData[3] = (byte)((address & 0xff0000) >> 16);
            ReadData[4] = (byte)(nByte+1);
            BeltaRex.BrivatraUsbLink_C2.Read_Blk(ref ReadData);                      
            // An nByte above 512 makes the copy loop throw IndexOutOfRangeException, which is not
            // caught here.
            value = new byte[nByte];
            for (int i = 0; i < nByte; i++)
            {
                value[i] = ReadData[i];          
            }
            return 0;
        }

        //Read the DPCD 1 address 
        public int ReadDCPD(uint address, ref byte value)
        {
            byte[] dByte = null;
            // Reads one byte through ReadNByteDCPD and passes on its status, which is always 0.
            int i = ReadNByteDCPD(address, 1, ref dByte);
            value = dByte[0];
            return i;
        }

        //Make HPD low
        public int HPDUnPlug()
        {
            int iRetStatus = 0;
            try
            {
                delStaUpdate("HPD is OFF...");
                // Waits iSleepTime/2 (250 ms at the default) before sending. This 11-byte SPI
                // block matches HPDPlug's except index 7 (0x09 here, 0x89 there). The result is 0
                // when WriteSPI returns true and -1 when it returns false or anything throws.
                Thread.Sleep(iSleepTime / 2);
                databuffer = new byte[11];
                databuffer[0] = 0x00;
                databuffer[1] = 0x4F;
                databuffer[2] = 0x20;
                databuffer[3] = 0x06;
                databuffer[4] = 0x81;
                databuffer[5] = 0x01;
                databuffer[6] = 0xff;
                databuffer[7] = 0x09;
                databuffer[8] = 0x00;
                databuffer[9] = 0x00;
                databuffer[10] = 0x00;
                operationStatus = fx3.WriteSPI(0xDC, 0x00, 0x00, databuffer, databuffer.Length);
                if (!operationStatus)
                    iRetStatus = -1;
            }
            catch (Exception ex)
            {
                iRetStatus = -1;
            }

            return iRetStatus;
        }

        //Make HPD high
        public int HPDPlug()
        {
            int iRetStatus = 0;
            try
            {
                delStaUpdate("HPD ON...");
                // Same layout as HPDUnPlug apart from index 7; SendHPDPulse without the IRQ flag
                // sends exactly this block too.
                Thread.Sleep(iSleepTime / 2);
                databuffer = new byte[11];
                databuffer[0] = 0x00;
                databuffer[1] = 0x4F;
                databuffer[2] = 0x20;
                databuffer[3] = 0x06;
                databuffer[4] = 0x81;
                databuffer[5] = 0x01;
                databuffer[6] = 0xff;
                databuffer[7] = 0x89;
                databuffer[8] = 0x00;
                databuffer[9] = 0x00;
                databuffer[10] = 0x00;
                operationStatus = fx3.WriteSPI(0xDC, 0x00, 0x00, databuffer, databuffer.Length);
                if (!operationStatus)
                    iRetStatus = -1;
            }
            catch (Exception ex)
            {
                iRetStatus = -1;
            }
            return iRetStatus;
        }

        //Send HPD Pulse to the device
        //iTime in ms, If IS_IRQ_Req then there will be an IRQ request
        public int SendHPDPulse(UInt32 iTime, bool IS_IRQ_Req = false)
        {
            int iRetStatus = 0;
            try
            {
                delStaUpdate("Sending HPD Pulse...");
                // Both waits, iSleepTime/2 and then iTime ms, happen before the command is sent;
                // nothing is sent after them.
                Thread.Sleep(iSleepTime / 2);
                Thread.Sleep((int)iTime);
                databuffer = new byte[11];
                databuffer[0] = 0x00;
                databuffer[1] = 0x4F;
                databuffer[2] = 0x20;
                databuffer[3] = 0x06;
                databuffer[4] = 0x81;
                databuffer[5] = 0x01;
                databuffer[6] = 0xff;
                databuffer[7] = 0x89;
                databuffer[8] = 0x00;
                databuffer[9] = 0x00;
                databuffer[10] =0x00;

                // The IRQ request changes index 7 to 0x8A and index 8 to 0x01, where HPDPlug's
                // block has 0x89 and 0x00; both training phases that follow LinkTraining call this
                // with IS_IRQ_Req true.
                if (IS_IRQ_Req == true)
                {
                    databuffer[7] = 0x8A;
                    databuffer[8] = 0x01;
                }
                operationStatus = fx3.WriteSPI(0xDC, 0x00, 0x00, databuffer, databuffer.Length);
                if (!operationStatus)
                    iRetStatus = -1;
            }
            catch (Exception ex)
            {
                iRetStatus = -1;
            }
            return iRetStatus;
        }

        //Writes the data to the serial port
        public void WriteComPort(String WriteData)
        {
            try
            {
                if (m_SerialPort.IsOpen == true)
                {
                    // Pending input is discarded first so the next ReadBytes returns the reply to
                    // this command, not a leftover frame.
                    m_SerialPort.DiscardInBuffer();
                    int i = 0;
                    // Tokens are hex strings separated by spaces; empty tokens from doubled spaces
                    // are skipped, and a token above FF makes Convert.ToByte throw, so nothing is
                    // sent and the exception is swallowed below.
                    String[] strTemp = WriteData.Split(' ');
                    List<byte> bytearr = new List<byte>();
                    foreach (string str in strTemp)
                    {
                        if (str != string.Empty)
                        {
                            int iValue = Convert.ToInt32(str, 16);
                            bytearr.Add(Convert.ToByte(iValue));
                            i = i + iValue;
                        }
                    }
                    // Appends a two's-complement checksum so all bytes including it sum to 0 mod
                    // 256: "05 73 34 20" sums to 0xCC, and 256 − 0xCC = 0x34 is appended. A sum of
                    // 0 mod 256 appends 0.
                    Byte bval = (byte)i;
                    if (bval == 0)
                        bval = 0;
                    else
                        bval = (byte)(255 - bval + 1);
                    bytearr.Add(bval);
                    m_SerialPort.Write(bytearr.ToArray(), 0, bytearr.Count);
                    // Adds a fixed 100 ms pause after every frame, on top of any waits in the
                    // callers.
                    Thread.Sleep(100);
                }
                else
                {
                    // With the port closed nothing is sent; only the status message is raised.
                    delStaUpdate("Serial port was closed. Please re-start this application");
                }
            }
            catch (Exception ex)
            {
            }
        }

        //Send the license key
        public int SendLicenseKey(string strLicenseKey)
        {
            try
            {
                // Needs exactly 40 characters, sent as 20 two-character hex tokens; the header 18
                // equals 3 header tokens + 20 + checksum = 24. A null key throws into the catch
                // and returns -1.
                if (strLicenseKey.Length != 40)
                    return -1;
                String strData = "18 73 12";
                for (int i = 0; i < strLicenseKey.Length; i++)
                {
                    // A space goes before every even index, so "AB12…" becomes " AB 12 …" after
                    // the header.
                    if (i % 2 == 0)
                        strData += " ";
                    strData += strLicenseKey[i];
                }
                WriteComPort(strData);
                string strResponse = BytesToString(ReadBytes());

                if (strResponse.Trim() == ACK)
                    return 0;                
            }
            catch (Exception ex)
            {

            }
            return -1;
        }

        //Initiate the auto link training
        public uint InitiateLinkTraining(String strDPCTSVersion,
                                                String strMaxLinkRate,
                                                String strMaxLaneCount,
                                                String strMaxDownSpread)
        {
            // Fills the final swing, pre-emphasis and post-cursor arguments with level-0 strings
            // in the exact format the full overload strips and parses.
            return InitiateLinkTraining(strDPCTSVersion, strMaxLinkRate,
                strMaxLaneCount, strMaxDownSpread, "Swing 0",
                "Pre-emphasis 0", "Level 0");
        }

        public uint InitiateLinkTraining(String strDPCTSVersion,
                                                String strMaxLinkRate,
                                                String strMaxLaneCount,
                                                String strMaxDownSpread,
                                                String strFinalVSwing,
                                                 String strFinalPreEmphasis,
                                                 String strFinalPostCursor2)
        {
            // "1.4" becomes "14", which WriteComPort sends as the byte 0x14.
            String strStandard = strDPCTSVersion.Replace(".", "");

            String strMaxData = "06";
            Byte bBitRateCap = 0x06;
            // The rate text may carry "Gbps" and spaces: "8.1 Gbps" gives 8.1, then 810 / 27 = 30,
            // formatted "1E".
            double dBitRate = double.Parse(strMaxLinkRate.Replace("Gbps", "").Replace(" ", ""));
            bBitRateCap = (byte)(((int)(dBitRate * 100)) / 27);
            strMaxData = bBitRateCap.ToString("X2");
            if (strMaxData.Length == 1)
                strMaxData = "0" + strMaxData;
            // Single-digit values become two-character tokens, so "4" gives "04"; the swing,
            // pre-emphasis and post-cursor fields are built the same way after their labels are
            // removed, so "Swing 2" gives "02".
            String strLane = "0" + short.Parse(strMaxLaneCount);
            String strDownspread = "01";
            // Down-spread is sent as "01" unless the text contains "DISABLE" in any case.
            if (strMaxDownSpread.ToUpper().Contains("DISABLE"))
            {
                strDownspread = "00";
            }
            String strFinalVoltageSwing = "0" + short.Parse(strFinalVSwing.ToUpper().Replace("SWING", ""));
            String strFinalPE = "0" + short.Parse(strFinalPreEmphasis.ToUpper().Replace("PRE-EMPHASIS", ""));
            String strFinalPC = "0" + short.Parse(strFinalPostCursor2.ToUpper().Replace("LEVEL", ""));
            String strAdvertisigreg = "B8 0B";
            int iPHYRepeater = 0x0F;
            String strPhyRepeater = string.Format("{0:x2}", iPHYRepeater).ToUpper();
            // The body has ten tokens (version, rate, lanes, down-spread, swing, pre-emphasis,
            // post-cursor, two fixed bytes and 0F), so the header 0E equals 3 + 10 + checksum =
            // 14.
            String strValue = strStandard + " " + strMaxData + " " + strLane + " " + strDownspread + " " +
                strFinalVoltageSwing + " " + strFinalPE + " " + strFinalPC + " " + strAdvertisigreg + " " + strPhyRepeater;
            WriteComPort("0E 73 37 " + strValue);
            Thread.Sleep(iSleepTime * 2);
            String dat = BytesToString(ReadBytes());
            // Reads after waiting 2 × iSleepTime; returns 0 on an exact ACK and 1 on anything
            // else, including no reply.
            if (dat.Trim() == ACK)
                return 0;
            else
                return 1;

        }

        //Initiates the Automated Test Link Training
        public uint InitiateAutomatedTestLinkTraining(String strDPCTSVersion,
                                                String strLinkRate,
                                                String strLaneCount,
                                                String strDownSpread,
                                                String strVSwing,
                                                String strPreEmphasis,
                                                String strPostCursor2)
        {
            // Only "1.2" and "1.4" write DPCD 0x00; any other version leaves it untouched. No
            // write result is checked and 0 is always returned.
            if (strDPCTSVersion == "1.2")
                WriteDPCD(0x00, 0x12);

            if (strDPCTSVersion == "1.4")
                WriteDPCD(0x00, 0x14);

            SetBitRateCapability(strLinkRate);
            WriteDPCD(0x02, 0x84);
            // This match is case-sensitive, unlike SetSSCDPCD: "enable" does not write 0x03, and
            // nothing here clears 0x03 when down-spread is off.
            if (strDownSpread.Contains("Enable"))
                WriteDPCD(0x03, 0x01);
            WriteDPCD(0x06, 0x01);
            WriteDPCD(0x202, 0x77);
            WriteDPCD(0x203, 0x77);
            WriteDPCD(0x204, 0x81);
            WriteDPCD(0x205, 0xCC);
            WriteDPCD(0x206, 0xCC);
            WriteDPCD(0x218, 0x00);
            WriteDPCD(0x248, 00);
            WriteDPCD(0x200, 0x01);
            WriteDPCD(0x201, 0x00);

            WriteDPCD(0x260, 0x00);

            return 0;
        }

        //Initiates the Phy Request
        public uint InitiateAutomatedTestPhyRequest(String strDPCTSVersion,
                                                String strVSwing,
                                                String strPreEmphasis,
                                                String strPostCursor2,
                                                String strTestPattern)
        {
            String strStandard = strDPCTSVersion.Replace(".", "");
            // Labels are stripped and values padded as in InitiateLinkTraining, so "Pre-emphasis
            // 1" gives "01".
            String strVoltageSwing = "0" + short.Parse(strVSwing.ToUpper().Replace("SWING", ""));
            String strPE = "0" + short.Parse(strPreEmphasis.ToUpper().Replace("PRE-EMPHASIS", ""));
            String strLevel = "0" + short.Parse(strPostCursor2.ToUpper().Replace("LEVEL", ""));
            String strTestPatternData = "00";
            int ioperationStatus = 0;
            // The switch is exact and case-sensitive ("PRBS 7" with its space, "HBR2CPAT"), and an
            // unlisted name sends "00". The custom-pattern cases write their ten bytes to
            // 0x250–0x259 before the command frame goes out.
            switch (strTestPattern)
            {
                case "TPS4":
                    strTestPatternData = "07";
                    break;
                case "HBR2CPAT":
                    strTestPatternData = "05";
                    break;
                case "PLTPAT":
                    strTestPatternData = "04";
                    ioperationStatus = WriteDPCD(0x250, 0x1F);
                    ioperationStatus = WriteDPCD(0x251, 0x7C);
                    ioperationStatus = WriteDPCD(0x252, 0xF0);
                    ioperationStatus = WriteDPCD(0x253, 0xC1);
                    ioperationStatus = WriteDPCD(0x254, 0x07);
                    ioperationStatus = WriteDPCD(0x255, 0x1F);
                    ioperationStatus = WriteDPCD(0x256, 0x7C);
                    ioperationStatus = WriteDPCD(0x257, 0xF0);
                    ioperationStatus = WriteDPCD(0x258, 0xC1);
                    ioperationStatus = WriteDPCD(0x259, 0x07);
                    break;
                case "PCTPAT":
                    strTestPatternData = "04";
                    ioperationStatus = WriteDPCD(0x250, 0x1F);
                    ioperationStatus = WriteDPCD(0x251, 0x7C);
                    ioperationStatus = WriteDPCD(0x252, 0xF0);
                    ioperationStatus = WriteDPCD(0x253, 0xC1);
                    ioperationStatus = WriteDPCD(0x254, 0xCC);
                    ioperationStatus = WriteDPCD(0x255, 0xCC);
                    ioperationStatus = WriteDPCD(0x256, 0xCC);
                    ioperationStatus = WriteDPCD(0x257, 0x4C);
                    ioperationStatus = WriteDPCD(0x258, 0x55);
                    ioperationStatus = WriteDPCD(0x259, 0x55);
                    break;
                case "PRBS 7":
                    strTestPatternData = "03";
                    break;
                case "D10.2":
                    strTestPatternData = "01";
                    break;
                case "DEFAULT":
                    strTestPatternData = "00";
                    break;
            }
            // Five body tokens make the header 09 equal 3 + 5 + checksum.
            String strValue = strStandard + " " + strVoltageSwing + " " + strPE + " " + strLevel + " " + strTestPatternData;
            WriteDPCD(0x260, 0x00);
            // One frame is read and dropped before sending, and WriteComPort then discards any
            // remaining input. After the 2 × iSleepTime wait one reply is read and dropped, and 0
            // is returned whatever it holds.
            ReadBytes();
            WriteComPort("09 73 3A " + strValue);
            bool fResult = false;
            Thread.Sleep(iSleepTime * 2);
            while (!fResult)
            {
                ReadBytes();
                break;

            }
            return 0;

        }
        
        
        //Makes measurement for sensitivity test using Internal DUT
        public int SensitivityTest(uint AUXLevel)
        {
            // Splits the level into low and high byte tokens: 300 (0x12C) gives "2c" and "01", and
            // lowercase hex is accepted by WriteComPort's parser. Bits above 16 are dropped.
            String strValue1 = string.Format("{0:x2}", (0xFF & AUXLevel));
            String strValue2 = string.Format("{0:x2}", ((0xFF00 & AUXLevel) >> 8));
            WriteComPort("06 73 35 " + strValue1 + " " + strValue2);
            // Waits only 8 ms; ReadBytes then blocks on the port until the reply arrives or the
            // read times out.
            Thread.Sleep(8);
            String strStatus = BytesToString(ReadBytes());
          
            // NACK or no reply gives -1; otherwise the byte at index 3 decides, 1 returning 1 and
            // any other value 0. A reply shorter than four bytes makes that index throw out of
            // this method.
            if (strStatus.Trim() == NACK || strStatus == "")
                return -1;

            if (Convert.ToInt32(strStatus.Split(' ')[3], 16) == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        //Sets the Aux Controller Level
        public int SetAUXLevel(int AUXLevel)
        {
            // Maps a requested level to a device code by half-open ranges: a value in
            // [LevelThresholds[i], LevelThresholds[i+1]) selects LevelArray[i]. Example: 300 lies
            // in [300, 370) at i = 5 and selects 32, sent as "20".
            List<int> LevelArray = new List<int>();
            List<int> LevelThresholds = new List<int>();

            LevelArray.Add(4);
            LevelArray.Add(8);
            LevelArray.Add(11);
            LevelArray.Add(16);
            LevelArray.Add(24);
            LevelArray.Add(32);
            LevelArray.Add(40);
            LevelArray.Add(48);
            LevelArray.Add(64);
            LevelArray.Add(80);
            LevelArray.Add(96);
            LevelArray.Add(128);
            LevelArray.Add(160);


            LevelThresholds.Add(30);
            LevelThresholds.Add(70);
            LevelThresholds.Add(90);
            LevelThresholds.Add(140);
            LevelThresholds.Add(220);
            LevelThresholds.Add(300);
            LevelThresholds.Add(370);
            LevelThresholds.Add(460);
            LevelThresholds.Add(620);
            LevelThresholds.Add(790);
            LevelThresholds.Add(960);
            LevelThresholds.Add(1270);
            LevelThresholds.Add(1580);

            int iCorrectLevel = 1000;
            // The loop stops one short of the end, giving twelve ranges; values below 30 or at
            // 1580 and above keep the 1000 marker and return -1 without sending.
            for (int i = 0; i < LevelThresholds.Count - 1; i++)
            {
                if ((AUXLevel >= LevelThresholds[i]) && (AUXLevel < LevelThresholds[i + 1]))
                {
                    iCorrectLevel = LevelArray[i];
                }
            }
            if (iCorrectLevel == 1000)
                return -1;

            String strLevel = string.Format("{0:x2}", iCorrectLevel);
            WriteComPort("05 73 34 " + strLevel); //Aux Amplitude
            String dat = BytesToString(ReadBytes());
            // Success needs an exact ACK reply.
            if (dat.Trim() == ACK)
                return 0;
            else
                return -1;
        }

        //Reads the Transactions happened till then
        public List<string> ReadTransactions()
        {
            List<string> lsTransactData = new List<string>();
            try 
            {
                // Requests 20 pages with header E3 01 and formats each page's first 496 bytes as
                // "0xNN, " entries. A new entry starts before every AA BB or CC DD pair not at
                // index 0, so each such entry begins with its marker, and the page remainder is
                // added last, so each page adds at least one entry.
                int iPageCount = 20;
                byte[] pArrayBuffer = new byte[512];
                for (int i = 0; i < iPageCount; i++)
                {
                    pArrayBuffer = new byte[512];
                    pArrayBuffer[0] = 0xE3;
                    pArrayBuffer[1] = 0x01;

                    BeltaRex.BrivatraUsbLink_C2.Read_Blk(ref pArrayBuffer);
                    System.Threading.Thread.Sleep(30);
                    String strData = "";
                    for (int ipCount = 0; ipCount < 496; ipCount++)
                    {
                        if (ipCount != 0)
                        {
                            // ipCount + 1 reaches at most 496, still inside the 512-byte buffer.
                            if (((pArrayBuffer[ipCount] == 0xAA) && (pArrayBuffer[ipCount + 1] == 0xBB)) ||
                                ((pArrayBuffer[ipCount] == 0xCC) && (pArrayBuffer[ipCount + 1] == 0xDD)))
                            {
                                lsTransactData.Add(strData);
                                strData = "";
                            }
                        }

                        strData = strData + "0x" + pArrayBuffer[ipCount].ToString("X").ToUpper().PadLeft(2, '0') + ", ";
                    }
                    lsTransactData.Add(strData);
                    // The sleeps add 130 ms per page, about 2.6 s for 20 pages; an exception ends
                    // the loop, but the entries gathered so far are still returned.
                    System.Threading.Thread.Sleep(100);
                }
            } catch(Exception ex)
            {

            }
            return lsTransactData;
        }
        
        //Reads the DPCD address dump from the firmware
        public List<string> ReadAddress()
        {
            List<string> sDebugData = new List<string>();
            try
            {
                // Reads 4 pages with header E3 02 and labels each byte with a running counter that
                // continues across pages, 0 to 7BF in hex. A line is emitted at each nonzero
                // multiple of ten, so a page's first line holds eleven entries and later lines
                // ten; labels are dump positions, not values read from the data.
                int iPageCount = 4;
                byte[] pArrayBuffer = new byte[512];
                int iAddrPos = 0;
                for (int i = 0; i < iPageCount; i++)
                {
                    pArrayBuffer = new byte[512];
                    pArrayBuffer[0] = 0xE3;
                    pArrayBuffer[1] = 0x02;

                    BeltaRex.BrivatraUsbLink_C2.Read_Blk(ref pArrayBuffer);
                    String strData = "";
                    for (int ipCount = 0; ipCount < 496; ipCount++)
                    {

                        strData = strData + "Address: " + iAddrPos.ToString("X").ToUpper().PadLeft(2, '0') + ": 0x" + pArrayBuffer[ipCount].ToString("X").ToUpper().PadLeft(2, '0') + ", ";
                        iAddrPos++;
                        if ((ipCount != 0))
                        {
                            if ((ipCount % 10) == 0)
                            {
                                sDebugData.Add(strData);
                                strData = "";
                            }
                        }
                        
                    }
                    
                }
            } 
            catch(Exception ex)
            {

            }
            return sDebugData;
        }

        //Clears the buffer
        public void ClearBuffer()
        {
            // Sends 0x6A with a zero second byte; the Write_Blk result is not checked, and any
            // exception reaches the caller, which the training phases turn into -1.
            byte[] WriteData = new byte[2];
            WriteData[0] = 0x6a;
            BeltaRex.BrivatraUsbLink_C2.Write_Blk(WriteData);
        }

    }

    
}
