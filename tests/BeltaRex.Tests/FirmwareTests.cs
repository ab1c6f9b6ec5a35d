using System.Collections.Generic;
using Xunit;

namespace BeltaRex.Tests
{
    // Jobs 5 and 6: the tester firmware's capture records, and the messages built for the firmware to send.
    public class FirmwareTests
    {
        // first byte: tester flag in bit 0, then the record length less one (message bytes and 8 time stamp bytes)
        private static readonly byte[] CapturedSourceCap =
            { 0x1C, 0x00, 0xA1, 0x11, 0x2C, 0x91, 0x01, 0x00, 0xE8, 0x03, 0x00, 0x00, 0xD0, 0x07, 0x00, 0x00 };
        /// <summary>
        /// 0x15 has the tester flag set and 0x15 &gt;&gt; 1 = 10, so 11 bytes follow: the byte read
        /// as SOP', header 0x0041 and time stamps 3000 and 3100.
        /// </summary>
        private static readonly byte[] TesterGoodCrcOnSop1 =
            { 0x15, 0x04, 0x41, 0x00, 0xB8, 0x0B, 0x00, 0x00, 0x1C, 0x0C, 0x00, 0x00 };

        [Fact]
        public void CaptureRecordsBecomeMessages()
        {
            // In the first record 0x1C >> 1 = 14, so 15 bytes follow: a type byte, the header, one
            // data object and two 4-byte time stamps.
            var bytes = new List<byte>(CapturedSourceCap);
            bytes.AddRange(TesterGoodCrcOnSop1);
            // Trailing bytes after the records must give neither a message nor an error.
            bytes.AddRange(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x55 });
            var reader = new FWReader();

            Assert.True(reader.UpdateMsgs(bytes));

            Assert.Equal("", reader.ErrMsg);
            Assert.Equal(2, reader.MsgList.Count);
            FWMessage sourceCap = reader.MsgList[0];
            Assert.False(sourceCap.IsTesterMsg);
            Assert.Equal(SOP_TYPE.SOP, sourceCap.sopType);
            Assert.Equal(0x11A1u, sourceCap.Header);
            Assert.Equal(new List<uint> { 0x0001912C }, sourceCap.PayloadList);
            // Time stamps count 2.005 µs ticks, so 1000 ticks start at 2.005 ms. The captured
            // message's stop gets 25 µs more, so 2000 ticks give 4.035 ms; the tester's stop gets
            // none.
            Assert.Equal(1000 * 2.005e-6, sourceCap.dStartTime, 9);
            Assert.Equal(2000 * 2.005e-6 + 0.000025, sourceCap.dStopTime, 9);

            FWMessage goodCrc = reader.MsgList[1];
            Assert.True(goodCrc.IsTesterMsg);
            Assert.Equal(SOP_TYPE.SOP1, goodCrc.sopType);
            Assert.Equal(0x0041u, goodCrc.Header);
            Assert.Equal(3100 * 2.005e-6, goodCrc.dStopTime, 9);
        }

        [Fact]
        public void ResetsAreKeptAndCutRecordsAreReported()
        {
            // a hard reset has no header, yet it is a message; an empty SOP record is not; a cable reset keeps its status
            var reader = new FWReader();
            // Each record opens with 0x14 (flag clear, 0x14 >> 1 = 10, so 11 bytes): a type byte,
            // a zero header and time stamps 1 and 2.
            reader.UpdateMsgs(new List<byte> { 0x14, 0x05, 0x00, 0x00, 1, 0, 0, 0, 2, 0, 0, 0, 0x14, 0x00, 0x00, 0x00, 1, 0, 0, 0, 2, 0, 0, 0,
                0x14, 0x36, 0x00, 0x00, 1, 0, 0, 0, 2, 0, 0, 0 });
            Assert.Equal(new[] { SOP_TYPE.HARD_RESET, SOP_TYPE.CABLE_RESET }, reader.MsgList.ConvertAll(m => m.sopType).ToArray());
            Assert.NotEqual(FwMsgStatus.NONE, reader.MsgList[1].MsgStatus);

            var cut = new FWReader();
            // With only 10 of a record's 16 bytes the call fails, names index 0 and keeps no
            // message.
            Assert.False(cut.UpdateMsgs(new List<byte>(CapturedSourceCap).GetRange(0, 10)));
            Assert.Equal("Insufficient data payload. Index = 0", cut.ErrMsg);
            Assert.Empty(cut.MsgList);
        }

        [Fact]
        public void MessageForTheFirmwareHoldsHeaderAndPayloadBytes()
        {
            var group = new FwMsgGrp();
            var request = new FwMsgCfg(true);
            request.UpdateHeader(MsgType.Request, 2, 1, false);
            request.UpdatePayload(new List<uint> { 0x1304B12C });
            group.msgList.Add(request);

            Assert.Equal(FwMsgCfgType.AfterPDC, group.cfgType);
            // The header goes first, low byte first, then each data object low byte first:
            // 0x1304B12C becomes 2C B1 04 13.
            Assert.Equal(new List<byte> { 0x82, 0x10, 0x2C, 0xB1, 0x04, 0x13 }, group.msgList[0].MsgHdrPld);

            // extended Status: message type 2 with the extended bit
            var status = new FwMsgCfg();
            status.UpdateHeader(MsgType.Status, 2, 2, true);
            // 0xA0 is 0x80 for the extended bit 15 plus 0x20 for two data objects in bits 12-14.
            Assert.Equal(new List<byte> { 0x82, 0xA0 }, status.MsgHdrPld);
        }
    }
}
