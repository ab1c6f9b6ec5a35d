using System.IO;
using System.IO.Ports;
using AuxControl_C2;
using Xunit;

namespace BeltaRex.Tests
{
    // Job 11: AuxCtrlClass's serial commands against the DPR-100 stand-in, through the port the caller hands in.
    [Collection("C2 link")]
    public class SerialAuxControllerTests : IClassFixture<Dpr100StandInFixture>
    {
        private readonly Dpr100StandInFixture standIn;
        private readonly AuxCtrlClass aux = new AuxCtrlClass();

        public SerialAuxControllerTests(Dpr100StandInFixture standIn)
        {
            this.standIn = standIn;
            AuxCtrlClass.iSleepTime = 2;
            AuxCtrlClass.m_SerialPort = standIn.Port;
            aux.Init();
            // NextFrame(0) returns null once nothing is waiting, so this loop drops leftovers from
            // Init and earlier tests.
            while (standIn.NextFrame(0) != null)
            {
            }
        }

        [Fact]
        public void DpcdIsWrittenAndReadThroughTheSerialController()
        {
            byte value = 0;

            Assert.Equal(0, aux.WriteDPCDDPR100(0x0102, 0x5A));
            Assert.Equal(0, aux.ReadDCPDDPR100(0x0102, ref value));

            Assert.Equal(0x5A, value);
            // The leading 07 matches the seven-byte frame length, and address 0x0102 is sent low
            // byte first as 02 01.
            Assert.Equal("07 72 1B 02 01 5A 0F", standIn.NextFrame());
            Assert.Equal("06 72 1A 02 01 6B", standIn.NextFrame());
        }

        [Fact]
        public void AuxLevelIsSentAsItsAmplitudeCodeAndSensitivityIsMeasured()
        {
            // 500 mV lies between the 460 and 620 thresholds: the eighth amplitude code, 48
            Assert.Equal(0, aux.SetAUXLevel(500));
            Assert.Equal("05 73 34 30 24", standIn.NextFrame());

            Assert.Equal(1, aux.SensitivityTest(100));
            // The level 100 appears as its hex value 64.
            Assert.Equal("06 73 35 64 00 EE", standIn.NextFrame());
            Assert.Equal(0, aux.SensitivityTest(0));

            // no reply comes on a port that is not open
            AuxCtrlClass.m_SerialPort = new SerialPort();
            Assert.Equal(-1, aux.SensitivityTest(100));
        }

        [Fact]
        public void LinkTrainingRequestsAreSent()
        {
            // Link initialisation on PD_Controller must succeed before the training requests are
            // checked.
            Assert.True(new PD_Controller().InitBrivatraUsbLink());

            Assert.Equal(0u, aux.InitiateLinkTraining("1.4", "8.1", "4", "Enable"));
            // The version "1.4" appears as 14 and the lane count "4" as 04.
            Assert.Equal("0E 73 37 14 1E 04 01 00 00 00 B8 0B 0F 3F", standIn.NextFrame());

            Assert.Equal(0u, aux.InitiateAutomatedTestPhyRequest("1.4", "Swing 2", "Pre-emphasis 1", "Level 0", "PRBS 7"));
            Assert.Equal("09 73 3A 14 02 01 00 03 30", standIn.NextFrame());
        }

        [Fact]
        public void DefaultEdidIsLoadedBlockByBlock()
        {
            // on Linux the Windows path the method falls back to is one file name in the working folder
            string edid = @"E:\Data\DisplayPort\AUX-Control\AUXController\DefaultEDID.ED";
            // Only the two "$offset - bytes" lines produce frames, one each at offsets 00 and 08,
            // while the comment and blank lines send nothing.
            File.WriteAllText(edid, "; default EDID\n\n$00 - 00 FF FF FF FF FF FF 00\n$08 - 4C 2D 00 00 00 00 00 00\n");
            try
            {
                Assert.Equal(0, aux.LoadDefaultEDID());
            }
            finally
            {
                // The file is removed even if loading throws.
                File.Delete(edid);
            }
            Assert.Equal("0F 73 33 00 00 08 00 FF FF FF FF FF FF 00 49", standIn.NextFrame());
            Assert.Equal("0F 73 33 00 08 08 4C 2D 00 00 00 00 00 00 C2", standIn.NextFrame());
        }

        [Fact]
        public void LicenceKeyIsRefused()
        {
            Assert.Equal(-1, aux.SendLicenseKey("0123456789ABCDEF0123456789ABCDEF01234567"));
            // The 40 hex digits are packed into 20 bytes, four fewer than the 0x18 frame length.
            Assert.Equal("18 73 12 01 23 45 67 89 AB CD EF 01 23 45 67 89 AB CD EF 01 23 45 67 13", standIn.NextFrame());

            Assert.Equal(-1, aux.SendLicenseKey("0123"));
            // A key this short sends no frame at all, and the wait is longer than the
            // constructor's zero-wait drain.
            Assert.Null(standIn.NextFrame(500));
        }
    }
}
