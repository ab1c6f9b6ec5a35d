using System;
using System.IO;
using Xunit;

namespace BeltaRex.Tests
{
    // Job 8: the bitstream file is written to the SPI flash of the LibMPSSE stand-in (stubs/LibMPSSE) and read back.
    public class FlashFpgaTests
    {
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
        public void MissingBitstreamIsLoggedAndNotVerified()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bit");
            long start = DebugLogReader.Length();
            FT_STATUS status;

            string output = FlashWithConsole(missing, out status);

            Assert.DoesNotContain("Program Varifying Success", output);
            Assert.Contains(DebugLogReader.LinesFrom(start), l => l.Contains("FlashWrite()") && l.Contains(missing));
        }
    }
}
