// Stand-in for the DPR-100 serial AUX controller that AuxCtrlClass drives through its SerialPort.
// It reads frames on its standard input and answers on its standard output, so that it can run at the
// far end of a pseudo-terminal:
//   socat pty,link=/tmp/ttyDPR100,raw,echo=0 EXEC:'mono Dpr100.exe'
// A frame's first byte is its length, checksum included; its last byte is the two's complement of the
// sum of the others. It keeps a DPCD register space and always refuses the licence key. Each frame
// received is traced as hex on its standard error.
// It is not the DPR-100's firmware: link training, EDID and AUX levels are acknowledged, not performed.
using System;
using System.IO;

namespace Dpr100
{
    public static class Dpr100StandIn
    {
        private static readonly byte[] Ack = { 0x04, 0x73, 0x0C };
        private static readonly byte[] Nack = { 0x04, 0x73, 0x0B };
        private static readonly byte[] AckDpcd = { 0x04, 0x72, 0x0C };
        private static readonly byte[] Dpcd = new byte[0x10000];

        public static int Main()
        {
            Stream input = Console.OpenStandardInput();
            Stream output = Console.OpenStandardOutput();
            byte[] frame;
            while ((frame = ReadFrame(input)) != null)
            {
                Console.Error.WriteLine(BitConverter.ToString(frame).Replace('-', ' '));
                byte[] answer = Answer(frame);
                output.Write(answer, 0, answer.Length);
                output.Write(new byte[] { Checksum(answer) }, 0, 1);
                output.Flush();
            }
            return 0;
        }

        private static byte[] ReadFrame(Stream input)
        {
            int length = input.ReadByte();
            if (length <= 0)
                return null;
            byte[] frame = new byte[length];
            frame[0] = (byte)length;
            for (int i = 1; i < length; i++)
            {
                int value = input.ReadByte();
                if (value < 0)
                    return null;
                frame[i] = (byte)value;
            }
            return frame;
        }

        private static byte[] Answer(byte[] frame)
        {
            int command = frame.Length >= 3 ? (frame[1] << 8) | frame[2] : 0;
            switch (command)
            {
                case 0x7333: // EDID block
                case 0x7334: // AUX amplitude
                case 0x7337: // initiate link training
                case 0x733A: // automated test phy request
                    return Ack;
                case 0x7335: // sensitivity test at an AUX level (low byte, high byte)
                    int level = frame[3] | (frame[4] << 8);
                    return new byte[] { 0x05, 0x73, 0x35, (byte)(level > 0 ? 1 : 0) };
                case 0x721B: // DPCD write (address low, address high, value)
                    Dpcd[frame[3] | (frame[4] << 8)] = frame[5];
                    return AckDpcd;
                case 0x721A: // DPCD read (address low, address high)
                    return new byte[] { 0x05, 0x72, 0x1A, Dpcd[frame[3] | (frame[4] << 8)] };
                default: // 0x7312 licence key, and any other command
                    return Nack;
            }
        }

        private static byte Checksum(byte[] data)
        {
            int sum = 0;
            foreach (byte b in data)
                sum += b;
            return (byte)(0x100 - (sum & 0xFF));
        }
    }
}
