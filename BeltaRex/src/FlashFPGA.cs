/*
 * Programs an SPI flash through the native LibMPSSE library with the bytes of the file named in
 * m_strFilename, then reads them back to verify. Flash_PHY drives the whole run. It restarts the
 * library, opens SPI channel 0, configures it and reads the flash ID. If the ID is accepted it
 * erases the chip and writes the file from address 0; otherwise it repeats these steps on channel
 * 1. FlashErase and PAGE_PROGRAM poll the flash status register until the wanted bits appear. Each
 * method catches its own exceptions and logs most of them.
 */
using System;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
 

namespace BeltaRex
{
    public class FlashFPGA
    {

        #region Statics
        // Flash commands
        private const byte WRITE_STATUS_CMD = 0x01;     // WRITE STATUS REGISTER command
        private const byte WRITE_CMD = 0x02;            // WRITE MEMORY command
        private const byte READ_CMD = 0x03;             // READ MEMORY command
        private const byte WRITE_DISABLE_CMD = 0x04;    // WRITE DISABLE command
        private const byte READ_STATUS_CMD = 0x05;      // READ STATUS REGISTER command
        private const byte WRITE_ENABLE_CMD = 0x06;     // WRITE ENABLE command
        private const byte FAST_READ_CMD = 0x0B;        // FAST READ MEMORY command
        private const byte CHIP_ERASE_CMD = 0xC7;       // Entire memory array erase command
        private const byte SECTOR_ERASE_CMD = 0xD8;     // Sector erase command
        const byte READ_ID = 0x9F;
        private const byte Release_Deep_POWER_Down = 0xAB;
        // Command size
        private const byte RD_ID_SIZE = 4;  

        private const byte DUMMY_SIZE = 1;      // Dummy byte after command
        private const byte DATA_OFFSET = RD_ID_SIZE;		// Command + address = 4 bytes
        private const byte COMMAND_OFFSET = 0;      // Command is the first byte of the outgoing buffer
        private const byte ADDRESS_1_OFFSET = 1;    // 3 bytes address, byte by byte: MS. Byte first
        private const byte ADDRESS_2_OFFSET = 2;
        private const byte ADDRESS_3_OFFSET = 3;

        private const byte OVERHEAD_SIZE = RD_ID_SIZE;
        private const uint MAX_DATA = 0x100000;
        static int TestAddress = 0;
        #endregion
        #region file open functions
        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Init_libMPSSE();

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Cleanup_libMPSSE();

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS FT_WriteGPIO(uint ftHandle, byte dir, byte value);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_GetNumChannels(ref uint numChannels);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_OpenChannel(uint index, ref uint ftHandle);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_CloseChannel(uint ftHandle);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_InitChannel(uint ftHandle, ref SPIChannelConfig config);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_GetChannelInfo(uint index, ref FT_DEVICE_LIST_INFO_NODE ChanInfo);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS FT_ReadGPIO(uint ftHandle, ref byte value);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_Write(uint ftHandle, ref byte buffer,
            uint SizeToTransfer, ref uint SizeTransferred, uint TransferOptions);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_Read(uint ftHandle, ref byte buffer,
            uint SizeToTransfer, ref uint SizeTransferred, uint TransferOptions);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_ReadWrite(uint ftHandle, ref byte inbuffer, ref byte outbuffer,
            uint SizeToTransfer, ref uint SizeTransferred, uint TransferOptions);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_IsBusy(uint ftHandle, ref bool State);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_ChangeCS(uint ftHandle, uint ConfigOptions);

        #endregion

        private FT_STATUS ftStatus = new FT_STATUS();
        /// <summary>
        /// Only byte 0 is used, to hold the chip erase command that FlashErase sends.
        /// </summary>
        private byte[] WriteBuffer = new byte[256];
        private Byte[] ReadBuffer = new byte[MAX_DATA + 5]; // Readbuffer can hold MAX_DATA+4 Byte, + STATUS BYTE
        public DebugLogger m_DebugLog = null;
        /// <summary>
        /// Path of the image to program. FlashWrite opens it, so it must be set before Flash_PHY
        /// runs; a missing file ends the write with FT_FAILED_TO_WRITE_DEVICE.
        /// </summary>
        public string m_strFilename = "";
        PD_Controller m_PdCtrlr = null;

        /// <summary>
        /// Uses the given logger, or a new DebugLogger when null, so m_DebugLog is available to the
        /// other methods' logging calls.
        /// </summary>
        public FlashFPGA(DebugLogger debugLog)
        {
            try
            {
                if (null != debugLog)
                    m_DebugLog = debugLog;
                else
                    m_DebugLog = new DebugLogger();
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Creates a new PD_Controller on each call, keeps it in m_PdCtrlr, and returns that
        /// controller's own InitBrivatraUsbLink result; an exception is logged and yields false.
        /// </summary>
        public bool InitBrivatraUsbLink()
        {
            bool isValid = false;
            try
            {
                m_PdCtrlr = new PD_Controller();
                isValid =  m_PdCtrlr.InitBrivatraUsbLink();
            }
            catch (Exception e)
            {
                isValid = false;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA -> InitBrivatraUsbLink()" + e, null);
            }
            return isValid;
        }

        /// <summary>
        /// Returns FT_OK only when an accepted flash was erased, written and verified and its
        /// channel then closed without error. A failed write or verify overrides the close status,
        /// and an exception returns whatever status had been reached.
        /// </summary>
        public FT_STATUS Flash_PHY(bool is8KFlash=false) 
        {
            FT_STATUS ftStatus = FT_STATUS.FT_FAILED_TO_WRITE_DEVICE;
            try
            {
                uint ftHandle = 0;
                FT_DEVICE_LIST_INFO_NODE ChanInfo = new FT_DEVICE_LIST_INFO_NODE();
                uint numChannels = 0;
                byte iDataflash = 0;
                Cleanup_libMPSSE();
                Init_libMPSSE();
                ftStatus = SPI_GetNumChannels(ref numChannels);
                // With no SPI channels found the method stops with FT_DEVICE_NOT_OPENED before
                // opening anything.
                if (numChannels == 0)
                {
                    m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "/nCould not able to open the port, check the connection", null);
                    ftStatus = FT_STATUS.FT_DEVICE_NOT_OPENED;
                    return ftStatus;

                }
                // Channel 0 is opened and closed once, with 10 ms pauses, before its info is read
                // and it is opened again for use. Failures in this stretch call Cleanup_libMPSSE
                // but do not stop the method; only the second open's status can make it return.
                ftStatus = SPI_OpenChannel(0, ref ftHandle);
                Thread.Sleep(10);
                ftStatus = SPI_CloseChannel(ftHandle);
                Thread.Sleep(10);
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    Cleanup_libMPSSE();
                }
                ftStatus = SPI_GetChannelInfo(0, ref ChanInfo);
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    Cleanup_libMPSSE();
                }
                ftStatus = SPI_OpenChannel(0, ref ftHandle);
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    Cleanup_libMPSSE();
                    return ftStatus;
                }
                // The channel is configured with the bus-4 settings before the ID read, so the ID
                // exchange runs on an initialised channel.
                ftStatus = Flash_8K_1K(ftHandle);
                Thread.Sleep(10);
                iDataflash = FlashReadID(ftHandle);
                Thread.Sleep(250);


                // Only these three ID byte values count as a supported flash; any other value
                // moves the method on to channel 1.
                if ((iDataflash == 0x20) || (iDataflash == 0x16) || (iDataflash == 0xba))
                {

                    // The whole chip is erased before programming starts; the method's result then
                    // comes from the write and the close, not from the erase status.
                    ftStatus = FlashErase(ftHandle);
                    TestAddress = 0;
                    FT_STATUS writeStatus = FlashWrite(ftHandle, 0, WRITE_CMD);
                    Thread.Sleep(100);
                    ftStatus = SPI_CloseChannel(ftHandle);
                    if (writeStatus != FT_STATUS.FT_OK)
                        ftStatus = writeStatus;
                }
                else
                {
                  
                    ftStatus = SPI_CloseChannel(ftHandle);
                    // Channel 1 gets the same configure, ID, erase and write sequence as channel
                    // 0.
                    ftStatus = SPI_OpenChannel(1, ref ftHandle);
                    if (ftStatus != FT_STATUS.FT_OK)
                    {
                        Cleanup_libMPSSE();
                        return ftStatus;
                    }
                    ftStatus = Flash_8K_1K(ftHandle);
                    Thread.Sleep(10);
                    iDataflash = FlashReadID(ftHandle);
                    Thread.Sleep(250);
                    if ((iDataflash == 0x20) || (iDataflash == 0x16) || (iDataflash == 0xba))
                    {
                        ftStatus = FlashErase(ftHandle);
                        TestAddress = 0;
                        FT_STATUS writeStatus = FlashWrite(ftHandle, 0, WRITE_CMD);
                        Thread.Sleep(100);
                        ftStatus = SPI_CloseChannel(ftHandle);
                        if (writeStatus != FT_STATUS.FT_OK)
                            ftStatus = writeStatus;

                    }
                    else
                    {
                        // If neither channel reports an accepted ID, the method returns
                        // FT_FAILED_TO_WRITE_DEVICE and logs the ID byte read from channel 1.
                        ftStatus = SPI_CloseChannel(ftHandle);
                        ftStatus = FT_STATUS.FT_FAILED_TO_WRITE_DEVICE;
                        m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "/nFlashFPGA : Flash_PHY : " + ftStatus.ToString() + " : Read ID = " + iDataflash, null);
                    }


                }
               
                Cleanup_libMPSSE();
                return ftStatus;
                
            }
            catch (System.Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA : Flash_PHY() -> " , e);
            }
            return ftStatus;
        }


        /// <summary>
        /// Initialises the channel with the settings Configuration returns for bus 4. On failure it
        /// also calls Cleanup_libMPSSE, and it returns the status either way.
        /// </summary>
        private FT_STATUS Flash_8K_1K(uint fthandle)
        {
            FT_STATUS ftStatus = FT_STATUS.FT_OK;
            try
            {
                SPIChannelConfig channelConfiguration = Configuration(fthandle, 4);
                ftStatus = SPI_InitChannel(fthandle, ref channelConfiguration);
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    Cleanup_libMPSSE();
                }
            }
            catch (System.Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA : Flash_8K() -> " , e);
            }
            return ftStatus;
        }

        /// <summary>
        /// Returns one byte of the flash ID: the reply to byte 1 of an 8-byte full-duplex exchange,
        /// which is the first byte clocked in after the command goes out. A single
        /// release-from-deep-power-down byte is sent first, followed by a 10 ms wait. If an
        /// exception comes before the transfer, 0 is returned because the array starts zeroed.
        /// </summary>
        private byte FlashReadID(uint fthandle)
        {
            uint dwCount = 0;
            uint uiSize = 0x04;
            byte[] idOutBuffer = new byte[8];
            byte[] idInBuffer = new byte[8];
            byte[] wakeInBuffer = new byte[4];
            byte[] wakeOutBuffer = new byte[4];
            try
            {
                wakeOutBuffer[0] = Release_Deep_POWER_Down;

                FT_STATUS ftStatus = FT_STATUS.FT_OK;

                /* Read ID */
                idOutBuffer[0] = READ_ID;
                idOutBuffer[1] = 0x00;
                idOutBuffer[2] = 0x00;
                idOutBuffer[3] = 0x00;		//dummy byte

                // Bytes 4 to 7 stay zero, so the uiSize + 4 = 8 byte exchange sends only the
                // command and three zero bytes of real content while reading eight bytes back.
                for (dwCount = 0; dwCount < uiSize; dwCount++)
                    idOutBuffer[4 + dwCount] = 0;

                dwCount = 0;

                // Use IN and OUT buffers
                ftStatus = SPI_ReadWrite(fthandle, ref wakeInBuffer[0], ref wakeOutBuffer[0], 1, ref dwCount, 0x06);
                Thread.Sleep(10);
                ftStatus = SPI_ReadWrite(fthandle, ref idInBuffer[0], ref idOutBuffer[0], uiSize + 4, ref dwCount, 0x06);
                Thread.Sleep(2);
                for (dwCount = 0; dwCount < 8; dwCount++)
                   Console.WriteLine("ID : " + idInBuffer[dwCount]);
            }
            catch (System.Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA -> FLashReadID()" + e, null);
            }

            return idInBuffer[1];
        
        
        }

        /// <summary>
        /// Sends the single write-enable byte. FlashWrite calls it once before the first page, and
        /// PAGE_PROGRAM sends the same byte itself after each page it writes.
        /// </summary>
        private FT_STATUS WriteEnable(uint fthandle)
        {
            FT_STATUS ftStatus = FT_STATUS.FT_OK;
            try
            {
                byte byOutBuffer = WRITE_ENABLE_CMD;
                uint tmpBytes = 0;

                ftStatus = SPI_Write(fthandle, ref byOutBuffer, 1, ref tmpBytes, 0x06);
                // A failed write also calls Cleanup_libMPSSE, the same handling WriteDisable and
                // Flash_8K_1K use.
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    Cleanup_libMPSSE();
                }
                else
                {
                    System.Console.WriteLine("write Enable is success");
                }
            }
            catch (System.Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA -> WriteEnable()" + e, null);
            }
            return ftStatus;
        }


        /// <summary>
        /// Sends the write-disable byte; FlashWrite calls it after the last page and before reading
        /// the flash back.
        /// </summary>
        private FT_STATUS WriteDisable(uint fthandle)
        {
            FT_STATUS ftStatus = FT_STATUS.FT_OK;
            try
            {
                byte byOutBuffer = WRITE_DISABLE_CMD;
                uint tmpBytes = 0;

                ftStatus = SPI_Write(fthandle, ref byOutBuffer, 1, ref tmpBytes, 0x06);
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    Cleanup_libMPSSE();
                }
                else
                {
                    System.Console.WriteLine("write Disable is success");
                }
            }
            catch (System.Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA -> writeDisable()" + e, null);
            }
            return ftStatus;
        }

        /// <summary>
        /// Clears protection and erases the whole chip in a fixed order. It sends write enable,
        /// waits for the enable bit, writes 0 to the status register and waits for bits 0x1C to
        /// read 0. It then sends write enable again, waits for it, sends chip erase and waits for
        /// the busy bit to clear. Each status read is a 2-byte exchange whose reply byte 1 holds
        /// the status, since byte 0 comes back while the command is still going out. The loops poll
        /// back to back with no pause.
        /// </summary>
        private FT_STATUS FlashErase(uint fthandle)
        {
            FT_STATUS ftStatus = FT_STATUS.FT_OK;
            try
            {
                byte byOutBuffer = WRITE_ENABLE_CMD;
                byte[] readStatusCmd = new byte[2];
                readStatusCmd[0] = READ_STATUS_CMD;
                readStatusCmd[1] = 0x00;
                byte[] writeStatusCmd = new byte[2];
                writeStatusCmd[0] = WRITE_STATUS_CMD;
                writeStatusCmd[1] = 0x00;
                byte[] statusData = new byte[2];
                uint tmpBytes = 0;
                ftStatus = SPI_Write(fthandle, ref byOutBuffer, 1, ref tmpBytes, 0x06);

                // Check Write Enable Bit
                while (true)
                {
                    ftStatus = SPI_ReadWrite(fthandle, ref statusData[0], ref readStatusCmd[0], 2, ref tmpBytes, 0x06);
                    if ((statusData[1] & 0x02) == 0x02)
                        break;
                }
                // Write status register
                ftStatus = SPI_Write(fthandle, ref writeStatusCmd[0], 2, ref tmpBytes, 0x06);

                // To Check Protection(Block and TB) bits
                while (true)
                {
                    ftStatus = SPI_ReadWrite(fthandle, ref statusData[0], ref readStatusCmd[0], 2, ref tmpBytes, 0x06);
                    if ((statusData[1] & 0x1C) == 0)
                        break;
                }


                ftStatus = SPI_Write(fthandle, ref byOutBuffer, 1, ref tmpBytes, 0x06);


                // Check Write Enable Bit
                while (true)
                {
                    ftStatus = SPI_ReadWrite(fthandle, ref statusData[0], ref readStatusCmd[0], 2, ref tmpBytes, 0x06);
                    if ((statusData[1] & 0x02) == 0x02)
                        break;
                }
                WriteBuffer[0] = CHIP_ERASE_CMD;
                ftStatus = SPI_Write(fthandle, ref WriteBuffer[0], 1, ref tmpBytes, 0x06);

                // Check Busy Bit
                while (true)
                {
                    ftStatus = SPI_ReadWrite(fthandle, ref statusData[0], ref readStatusCmd[0], 2, ref tmpBytes, 0x06);
                    if ((statusData[1] & 0x01) == 0)
                        break;
                }



            }
            catch (System.Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA -> FlashErase()" + e , null);

            }
            return ftStatus;
        }



        /// <summary>
        /// Programs one page from a 260-byte buffer laid out as command, three address bytes and
        /// 256 data bytes. The page goes out only when SPI_IsBusy sets status to true; otherwise
        /// nothing is sent and that call's status is returned. After sending, it waits 1 ms, polls
        /// the busy bit until clear, then sends write enable ready for the next page.
        /// </summary>
        private FT_STATUS PAGE_PROGRAM(uint fthandle, byte[] data)
        {
            FT_STATUS ftStatus = FT_STATUS.FT_OK;
            byte[] statusData = new byte[2];
            byte[] readStatusCmd = new byte[2];
            readStatusCmd[0] = READ_STATUS_CMD;
            readStatusCmd[1] = 0x00;
            byte byOutBuffer = WRITE_ENABLE_CMD;

            bool status = false;
            uint tmpBytes = 0;
            try
            {
                ftStatus = SPI_IsBusy(fthandle, ref status);
                if (status)
                {
                    ftStatus = SPI_Write(fthandle, ref data[0], 260, ref tmpBytes, 0x06);
                    Thread.Sleep(1);
                    status = false;
                    ftStatus = SPI_IsBusy(fthandle, ref status);
                    // Check Busy Bit
                    while (true)
                    {
                        ftStatus = SPI_ReadWrite(fthandle, ref statusData[0], ref readStatusCmd[0], 2, ref tmpBytes, 0x06);
                        if ((statusData[1] & 0x01) == 0)
                            break;
                    }
                    ftStatus = SPI_Write(fthandle, ref byOutBuffer, 1, ref tmpBytes, 0x06);
                }
            }
            catch (System.Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : FlashFPGA -> Page_Program()" + e, null);
            }
            return ftStatus;
        }

        /// <summary>
        /// Programs the whole file page by page from Address, then reads the same length back from
        /// address 0 in 4096-byte blocks and compares every byte. Returns FT_OK only if Command is
        /// WRITE_CMD and all bytes match; any other command does nothing and returns
        /// FT_FAILED_TO_WRITE_DEVICE. An empty file writes nothing and returns FT_OK, because zero
        /// matches equal the zero length.
        /// </summary>
        private FT_STATUS FlashWrite(uint fthandle, int Address, byte Command)
        {
            FT_STATUS writeStatus = FT_STATUS.FT_FAILED_TO_WRITE_DEVICE;
            try
            {
                FT_STATUS ftStatus = FT_STATUS.FT_OK;
                byte[] data = new byte[260];
                // Opening the file first makes a missing or unreadable file throw here, and the
                // catch turns that into FT_FAILED_TO_WRITE_DEVICE. The array sized from the file
                // length is then replaced by ReadFile's result.
                System.IO.FileStream fs_Write = new System.IO.FileStream(m_strFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                byte[] FileData = new byte[fs_Write.Length + OVERHEAD_SIZE];
                fs_Write.Close();
                FileData = ReadFile(m_strFilename);
                int total_write_toflash = FileData.Length;
                int k = 0, j;
                int FlashAddress = Address;
                if (Command == WRITE_CMD)
                {
                    ftStatus = WriteEnable(fthandle);
                    // total_write_toflash is never decremented; the loop ends through the break
                    // once k has consumed every file byte.
                    while (total_write_toflash > 0)
                    {
                        j = DATA_OFFSET;

                        // Example: a 600-byte file gives three pages. The page at 0x000 holds
                        // bytes 0 to 255 and the one at 0x100 holds bytes 256 to 511. The page at
                        // 0x200 holds bytes 512 to 599 followed by 168 bytes of 0xFF.
                        for (; j < 260; j++, k++)
                        {
                            if (k == FileData.Length)
                                break;

                            data[j] = FileData[k];
                        }
                        for (; j < 260; j++)
                            data[j] = 0xFF;
                        data[COMMAND_OFFSET] = Command;
                        // The masks keep 24 address bits, so any bits above 0xFFFFFF are dropped.
                        data[ADDRESS_1_OFFSET] = (byte)((FlashAddress & 0xFF0000) >> 16);
                        data[ADDRESS_2_OFFSET] = (byte)((FlashAddress & 0xFF00) >> 8);
                        data[ADDRESS_3_OFFSET] = (byte)((FlashAddress & 0xFF));
                        ftStatus = PAGE_PROGRAM(fthandle, data);
                        FlashAddress += 0x100;
                        if (k == FileData.Length)
                            break;
                    }

                    ftStatus = WriteDisable(fthandle);
                    #region Flash Verify Code
                    uint ByteCount = 4096;
                    uint bytesTransferred = 0;
                    byte[] Inbuffer = new byte[ByteCount + DATA_OFFSET];
                    byte[] Outbuffer = new byte[ByteCount + DATA_OFFSET];
                    byte[] ReadBuffer_Flash = new byte[FileData.Length];

                    // Read Flash from start to stop
                    k = 0;
                    j = 0;

                    // Each read exchanges 4096 + 4 bytes. The first 4 reply bytes arrive while
                    // command and address go out, so data is copied from Inbuffer index
                    // DATA_OFFSET, and the last block copies only up to the file length.
                    for (; j < FileData.Length; j += 4096)
                    {
                        Address = j;
                        Outbuffer[COMMAND_OFFSET] = READ_CMD;
                        Outbuffer[ADDRESS_1_OFFSET] = (byte)((Address & 0xFF0000) >> 16);
                        Outbuffer[ADDRESS_2_OFFSET] = (byte)((Address & 0xFF00) >> 8);
                        Outbuffer[ADDRESS_3_OFFSET] = (byte)((Address & 0xFF));

                        ftStatus = SPI_ReadWrite(fthandle, ref Inbuffer[0], ref Outbuffer[0], ByteCount + DATA_OFFSET, ref bytesTransferred, 0x06);

                        for (int i = 0; i < 4096; i++, k++)
                        {
                            if (k == FileData.Length)
                                break;

                            ReadBuffer_Flash[i + j] = Inbuffer[i + DATA_OFFSET];

                        }
                    }

                   
                    k = 0;
                    j = 0;

                    // k now counts matching bytes, so a single mismatch anywhere leaves it below
                    // the file length.
                    for (; j < FileData.Length; j++)
                    {
                        if (ReadBuffer_Flash[j] == FileData[j])
                        {
                            k++;
                        }
                    }
                    if (k == FileData.Length)
                    {
                        System.Console.WriteLine("Program Varifying Success");
                        writeStatus = FT_STATUS.FT_OK;
                    }
                    else {
                        System.Console.WriteLine("Program written Failed");
                    }
                }
                #endregion
            }
            catch (System.Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex: FlashFPGA : FlashWrite() -> " , e);
            }
            return writeStatus;
        }

        /// <summary>
        /// Sends the given command and 24-bit address and clocks ByteCount data bytes into a local
        /// array. The first OVERHEAD_SIZE reply bytes are those received during command and
        /// address, and nothing is returned to the caller.
        /// </summary>
        private void FlashRead(uint fthandle, int Address, uint ByteCount, byte Command)
        {
            try
            {
                uint TransferByteCount = 0;

                byte[] data = new byte[ByteCount + OVERHEAD_SIZE];
                byte[] outbuffer = new byte[ByteCount + OVERHEAD_SIZE];


                outbuffer[COMMAND_OFFSET] = Command;
                outbuffer[ADDRESS_1_OFFSET] = (byte)((Address & 0xFF0000) >> 16);
                outbuffer[ADDRESS_2_OFFSET] = (byte)((Address & 0xFF00) >> 8);
                outbuffer[ADDRESS_3_OFFSET] = (byte)((Address & 0xFF));
                FT_STATUS ftStatus = FT_STATUS.FT_OK;

                ftStatus = SPI_ReadWrite(fthandle, ref data[0], ref outbuffer[0], ByteCount + DATA_OFFSET, ref TransferByteCount, 0x06);
            }
            catch (System.Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex: FlashFPGA : FlashRead() -> " , e);
            }
        }

        /// <summary>
        /// Returns the SPI settings for bus 3 or bus 4; any other bus number returns a
        /// default-constructed SPIChannelConfig.
        /// </summary>
        public SPIChannelConfig Configuration(uint fthandle, int bus)
        {
            SPIChannelConfig channelConfiguration = new SPIChannelConfig();
            try
            {
                SPIChannelConfig chanConf8k = new SPIChannelConfig(); // 8K config
                SPIChannelConfig chanConf = new SPIChannelConfig();
                if (bus == 3)
                {
                    chanConf8k.ClockRate = 15000000;	//15Mhz
                    chanConf8k.LatencyTimer = 5;
                    chanConf8k.ConfigOptions = 0x20;	//SPI Mode-00	//SPI_CONFIG_OPTION_CS_DBUS3 = 32= 0x20
                    chanConf8k.Pins = 0xD8DB09BB;
                    channelConfiguration = chanConf8k;
                }
                else if (bus == 4)
                {
                    chanConf.ClockRate = 15000000;	//15Mhz
                    chanConf.LatencyTimer = 2;
                    chanConf.ConfigOptions = 0x24;	//SPI_CONFIG_OPTION_CS_ACTIVELOW = 4  + SPI_CONFIG_OPTION_CS_DBUS3 = 32 == 0x24
                    chanConf.Pins = 0xD8DB08DB;
                    channelConfiguration = chanConf;
                }
            }
            catch (System.Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex: FlashFPGA : Configuration() -> " , e);
            }
            return channelConfiguration;

        }

        /// <summary>
        /// Reads the whole file into a new array, looping because Read may return fewer bytes than
        /// asked. Returns null if opening or reading throws, after logging through UsbPDHelper's
        /// logger.
        /// </summary>
        public static byte[] ReadFile(string filePath)
        {
            byte[] buffer = null;
            try
            {
                FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                try
                {
                    int length = (int)fileStream.Length;  // get file length
                    buffer = new byte[length];            // create buffer
                    int count;                            // actual number of bytes read
                    int sum = 0;                          // total number of bytes read
                    // The loop ends when Read returns 0, which happens once sum reaches length
                    // because the requested count is then 0.
                    while ((count = fileStream.Read(buffer, sum, length - sum)) > 0)
                        sum += count;  // sum is a buffer offset for next reading
                }
                finally
                {
                    fileStream.Close();
                }

            }
            catch (Exception e)
            {
                UsbPDHelper.m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex: FlashFPGA : ReadFile() -> ", e);
            }
            return buffer;
        }
    }
}
