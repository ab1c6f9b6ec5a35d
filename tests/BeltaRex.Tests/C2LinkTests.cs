/*
 * Drives BrivatraUsbLink_C2 and AuxCtrlClass against C2ControllerDevice, which records the last
 * bulk block and control transfer. It also keeps a DPCD register space that 0x73 blocks write and
 * 0xE7 blocks read back. xUnit builds a new instance per test, so the constructor reopens the
 * static link and runs aux.Init before each test. Results are read through the Dpcd helper or
 * through C2ControllerDevice's LastBlock, LastSetup and LastControlData.
 */
using System;
using System.Linq;
using AuxControl_C2;
using libusbK;
using libusbK.Examples;
using Xunit;

namespace BeltaRex.Tests
{
    // The link, the C2 controller stand-in and AuxCtrlClass.m_SerialPort are static: these tests run one at a time.
    [CollectionDefinition("C2 link", DisableParallelization = true)]
    public class C2LinkCollection
    {
    }

    // Jobs 7, 9 and 10 against the C2 controller stand-in in stubs/libusbK.
    [Collection("C2 link")]
    public class C2LinkTests
    {
        private readonly AuxCtrlClass aux = new AuxCtrlClass();

        public C2LinkTests()
        {
            AuxCtrlClass.iSleepTime = 2;
            // The link is opened before aux.Init, and the result is asserted so that a failed open
            // stops the test here.
            Assert.True(new PD_Controller().InitBrivatraUsbLink());
            aux.Init();
        }

        private byte Dpcd(uint address)
        {
            byte value = 0;
            aux.ReadDCPD(address, ref value);
            return value;
        }

        [Fact]
        public void LinkExchangesBlocksAndControlTransfers()
        {
            Assert.True(new FlashFPGA(null).InitBrivatraUsbLink());
            // The address is 0x000110, taken from bytes 1 to 3, and the count is bytes 4 and 5
            // plus one, which is 2. So AB CD are stored at 0x110, and the 0xE7 block then names
            // that same address for the read.
            Assert.True(BrivatraUsbLink_C2.Write_Blk(new byte[] { 0x73, 0x10, 0x01, 0x00, 0x01, 0x00, 0xAB, 0xCD }));
            byte[] block = { 0xE7, 0x10, 0x01, 0x00, 0x03 };
            Assert.True(BrivatraUsbLink_C2.Read_Blk(ref block));
            Assert.Equal(new byte[] { 0xAB, 0xCD }, block.Take(2).ToArray());

            WINUSB_PIPE_INFORMATION pipe;
            UsbK usb;
            USB_INTERFACE_DESCRIPTOR descriptor;
            // Vendor 0x227F and product 3 match C2ControllerDevice.Vid and Pid.
            Assert.True(new StmTestParameters(0x227F, 3, 0, 0x81, 1024, null, -1, 4, 64).ConfigureDevice(out pipe, out usb, out descriptor));
            byte[] data = new byte[64];
            data[0] = 0x5A;
            // UsbK.ControlTransfer hands the setup packet and a copy of the data to
            // C2ControllerDevice, which keeps them as LastSetup and LastControlData.
            Assert.True(BrivatraUsbLink_C2.CntrlTransfr(usb, 0, BM_TEST_TYPE.LOOP, data));
            Assert.Equal(0xE1, C2ControllerDevice.LastSetup.Request);
            Assert.Equal((ushort)BM_TEST_TYPE.LOOP, C2ControllerDevice.LastSetup.Value);
            Assert.Equal(0x5A, C2ControllerDevice.LastControlData[0]);
            // a buffer shorter than the 64-byte transfer goes out padded with zeros
            Assert.True(BrivatraUsbLink_C2.CntrlTransfr(usb, 0, BM_TEST_TYPE.LOOP, new byte[] { 0x5A, 0x5B }));
            Assert.Equal(new byte[62], C2ControllerDevice.LastControlData.Skip(2).ToArray());
        }

        [Fact]
        public void DisposeStopsTheStreamsUntilTheLinkIsOpenedAgain()
        {
            var link = new BrivatraUsbLink_C2();
            link.Dispose();
            // Keeps any finalizer from running on this disposed instance later, while another test
            // is using the static link.
            GC.SuppressFinalize(link);

            // Disposing leaves the shared link unusable, so a write fails until InitilizeLink
            // reopens it.
            Assert.False(BrivatraUsbLink_C2.Write_Blk(new byte[] { 0x6A }));
            Assert.True(BrivatraUsbLink_C2.InitilizeLink());
            Assert.True(BrivatraUsbLink_C2.Write_Blk(new byte[] { 0x6A }));
        }

        [Fact]
        public void DpcdIsWrittenAndReadOverTheLink()
        {
            Assert.Equal(0, aux.Initialize("COM1"));
            Assert.Equal(0x14, Dpcd(0x000));

            aux.WriteDPCD(0x100, 0x0A);
            Assert.Equal(0x0A, Dpcd(0x100));
            aux.WriteNBytesDPCD(0x120, 3, new byte[] { 1, 2, 3 });
            byte[] values = null;
            aux.ReadNByteDCPD(0x120, 3, ref values);
            Assert.Equal("01 02 03", aux.BytesToString(values));

            aux.AttachDUT();
            // LastBlock holds only the most recent bulk OUT block, so each command is checked
            // right after it is sent.
            Assert.Equal(new byte[] { 0x18, 0x01 }, C2ControllerDevice.LastBlock.Take(2).ToArray());
            aux.DetachDUT();
            Assert.Equal(new byte[] { 0x18, 0x00 }, C2ControllerDevice.LastBlock.Take(2).ToArray());
            aux.ClearBuffer();
            Assert.Equal(0x6A, C2ControllerDevice.LastBlock[0]);
        }

        [Fact]
        public void RequestSignalSetsTheTestSignalRegistersAndPulsesHpd()
        {
            Assert.True(aux.RequestSignal("PRBS 7", "4", "Enable", "8.1", "1", "2", "0"));

            Assert.Equal(0x03, Dpcd(0x248));
            // 0x1E is 30, and 30 × 0.27 Gbps gives the requested 8.1 Gbps; register 0x220 then
            // takes the lane count of 4.
            Assert.Equal(0x1E, Dpcd(0x219));
            Assert.Equal(4, Dpcd(0x220));
            Assert.Equal(1, Dpcd(0x003));
            // 0x66 repeats the nibble 6 for each of four lanes, which is 2 in bits 1:0 and 1 in
            // bits 3:2.
            Assert.Equal(0x66, Dpcd(0x206));
            Assert.Equal(0x66, Dpcd(0x207));
            Assert.Equal(0, Dpcd(0x20C));
            // the last HPD pulse asks for an IRQ
            Assert.Equal(0xDC, C2ControllerDevice.LastSetup.Request);
            // These are bytes 7 and 8 of the last control data; HPDUnPlug and HPDPlug below differ
            // only in bit 7 of byte 7, giving 0x09 against 0x89.
            Assert.Equal(new byte[] { 0x8A, 0x01 }, C2ControllerDevice.LastControlData.Skip(7).Take(2).ToArray());

            aux.HPDUnPlug();
            Assert.Equal(0x09, C2ControllerDevice.LastControlData[7]);
            aux.HPDPlug();
            Assert.Equal(0x89, C2ControllerDevice.LastControlData[7]);
        }

        [Fact]
        public void LinkTrainingDumpGoesToTheDebugLogWhenEnabled()
        {
            // Only lines appended after this offset are searched, because other tests write to the
            // same log file.
            long start = DebugLogReader.Length();
            aux.ISlogEnabled = true;

            aux.LinkTraining("PRBS 7", "4", "Enable", "8.1", "1", "2", "0");

            string[] lines = DebugLogReader.LinesFrom(start);
            Assert.Contains(lines, l => l.Contains(" Log : ################### Link Training Transactions"));
            Assert.Contains(lines, l => l.Contains(" Log : Address: 00: 0x"));
            Assert.Contains(lines, l => l.Contains(" Log : ################### Link Training (END)"));
        }

        [Fact]
        public void AutomatedTestLinkTrainingAdvertisesRevisionAndRate()
        {
            Assert.Equal(0u, aux.InitiateAutomatedTestLinkTraining("1.4", "5.4", "4", "Enable", "Swing 0", "Pre-emphasis 0", "Level 0"));

            Assert.Equal(0x14, Dpcd(0x000));
            // 0x14 at address 0x001 is 20 × 0.27 Gbps = 5.4 Gbps, and 0x14 at address 0x000
            // matches the revision 1.4.
            Assert.Equal(0x14, Dpcd(0x001));
            Assert.Equal(0x01, Dpcd(0x003));
        }
    }
}
