/*
 * Runs FlashFPGA.Flash_PHY on a bitstream file and judges it by the FT_STATUS it returns and the
 * console text it prints, and for a missing file also by the debug log. One test first sets the
 * flash chip's protection bits through raw libMPSSE SPI calls. It then checks that flashing still
 * completes within 20 seconds.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace BeltaRex.Tests
{
    // Job 8: the bitstream file is written to the SPI flash of the LibMPSSE stand-in (stubs/LibMPSSE) and read back.
    public class FlashFpgaTests
    {
        /// <summary>
        /// Console.Out is swapped to capture Flash_PHY's messages and restored in finally, so a
        /// flash that throws does not leave later output captured.
        /// </summary>
        private static string FlashWithConsole(string fileName, out FT_STATUS status)
        {
            var flash = new FlashFPGA(null);
            flash.m_strFilename = fileName;
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                status = flash.Flash_PHY();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void BitstreamIsProgrammedAndVerified()
        {
            string bitstream = Path.GetTempFileName();
            // A fixed seed gives the same 5000 bytes on every run.
            var random = new Random(8);
            byte[] data = new byte[5000];
            random.NextBytes(data);
            File.WriteAllBytes(bitstream, data);
            FT_STATUS status;

            string output = FlashWithConsole(bitstream, out status);

            File.Delete(bitstream);
            Assert.Equal(FT_STATUS.FT_OK, status);
            Assert.Contains("Program Varifying Success", output);
        }

        [Fact]
        public async Task ProtectedFlashIsUnprotectedThenProgrammed()
        {
            // the chip comes with its block-protection bits set
            uint handle = 0, transferred = 0;
            // 0x06 is the SPI flash write-enable command; 0x01 then writes 0x1C into the status
            // register, which sets bits 2 to 4.
            byte writeEnable = 0x06;
            byte[] protect = { 0x01, 0x1C };
            FlashFPGA.Init_libMPSSE();
            FlashFPGA.SPI_OpenChannel(0, ref handle);
            FlashFPGA.SPI_Write(handle, ref writeEnable, 1, ref transferred, 0x06);
            FlashFPGA.SPI_Write(handle, ref protect[0], 2, ref transferred, 0x06);
            FlashFPGA.SPI_CloseChannel(handle);
            string bitstream = Path.GetTempFileName();
            File.WriteAllBytes(bitstream, new byte[] { 0x12, 0x34, 0x56 });
            FT_STATUS status = FT_STATUS.FT_OK;
            string output = "";

            // Racing Flash_PHY against a 20-second delay makes a hang fail the test instead of
            // blocking it; the task itself keeps running after the timeout.
            Task flashing = Task.Run(() => output = FlashWithConsole(bitstream, out status));
            bool done = await Task.WhenAny(flashing, Task.Delay(TimeSpan.FromSeconds(20))) == flashing;

            File.Delete(bitstream);
            Assert.True(done);
            Assert.Equal(FT_STATUS.FT_OK, status);
            Assert.Contains("Program Varifying Success", output);
        }

        [Fact]
        public void MissingBitstreamIsLoggedAndNotVerified()
        {
            // A fresh GUID name gives a path that does not exist.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bit");
            long start = DebugLogReader.Length();
            FT_STATUS status;

            string output = FlashWithConsole(missing, out status);

            Assert.Equal(FT_STATUS.FT_FAILED_TO_WRITE_DEVICE, status);
            Assert.DoesNotContain("Program Varifying Success", output);
            Assert.Contains(DebugLogReader.LinesFrom(start), l => l.Contains("FlashWrite()") && l.Contains(missing));
        }
    }
}
