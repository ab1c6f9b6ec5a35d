using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace BeltaRex.Tests
{
    // Starts the DPR-100 stand-in (stubs/Dpr100) at the far end of a pseudo-terminal and opens that port;
    // the frames the stand-in receives come back on socat's standard error.
    public class Dpr100StandInFixture : IDisposable
    {
        private readonly Process socat;
        private readonly BlockingCollection<string> frames = new BlockingCollection<string>();
        public readonly SerialPort Port;

        public Dpr100StandInFixture()
        {
            // A unique link name keeps fixtures from sharing a pseudo-terminal.
            string link = Path.Combine(Path.GetTempPath(), "ttyDPR100-" + Guid.NewGuid().ToString("N"));
            string standIn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dpr100.exe");
            // EXEC is quoted so that "mono" and the path stay one socat address.
            socat = Process.Start(new ProcessStartInfo("socat", "pty,link=" + link + ",raw,echo=0 \"EXEC:mono " + standIn + "\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            });
            socat.ErrorDataReceived += (sender, e) => { if (e.Data != null) frames.Add(e.Data); };
            socat.BeginErrorReadLine();
            // Waits up to 200 × 50 ms = 10 s for socat to create the link.
            for (int i = 0; i < 200 && !File.Exists(link); i++)
                Thread.Sleep(50);
            Port = new SerialPort(link) { ReadTimeout = 10000 };
            Port.Open();
            // wait until the stand-in answers a DPCD read of address 0
            Port.Write(new byte[] { 0x06, 0x72, 0x1A, 0x00, 0x00, 0x6E }, 0, 6);
            // The answer is 0x05 0x72 0x1A, the register value and a checksum: five bytes.
            for (int i = 0; i < 5; i++)
                Port.ReadByte();
            // Takes the probe's trace line, so NextFrame returns only frames that the tests send.
            NextFrame();
            Port.ReadTimeout = 1500;
        }

        /// <summary>The next frame the stand-in received, or null when none comes within the time given</summary>
        public string NextFrame(int timeoutMs = 3000)
        {
            string frame;
            frames.TryTake(out frame, timeoutMs);
            return frame;
        }

        public void Dispose()
        {
            Port.Close();
            if (!socat.HasExited)
                socat.Kill();
        }
    }
}
