/*
 * Checks how UsbPDHelper decodes USB PD traffic. A 16-bit message header first becomes a PDOData
 * whose element list follows the header's bit fields. That header then steers GetPdoDataListRev3
 * as it splits the payload bytes into one PDOData per data object, or for extended messages into
 * an extended header followed by a data block. The last test covers the search helpers over
 * decoded lists and the tester's data role for each configuration.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BeltaRex.Tests
{
    // Jobs 1 to 4: PD message headers, data and extended payloads, and the look-ups in decoded lists.
    // The Source_Capabilities decoded last is kept in UsbPDHelper.m_src_capList, so these tests run in one class.
    public class PdDecodeTests
    {
        private static List<byte> Bytes(params uint[] objects)
        {
            // Packs each 32-bit object low byte first, so 0x2401912C becomes 2C 91 01 24.
            return objects.SelectMany(o => new[] { (byte)o, (byte)(o >> 8), (byte)(o >> 16), (byte)(o >> 24) }).ToList();
        }

        private static List<PDOData> Decode(uint header, params uint[] objects)
        {
            // The header is decoded first because GetPdoDataListRev3 takes the header's PDOData to
            // choose how to split the payload.
            return UsbPDHelper.GetPdoDataListRev3(UsbPDHelper.GetHeaderDetails(header, SOP_TYPE.SOP), SOP_TYPE.SOP, Bytes(objects));
        }

        // the data block of an extended message, behind its extended header
        private static PDOData DecodeExtended(uint header, params byte[] payload)
        {
            // Index 1 skips element 0, which holds the extended header's DataSize and Chunked
            // fields, as the extended Status test shows.
            return UsbPDHelper.GetPdoDataListRev3(UsbPDHelper.GetHeaderDetails(header, SOP_TYPE.SOP), SOP_TYPE.SOP, payload.ToList())[1];
        }

        [Fact]
        public void Pd3SourceCapabilitiesHeaderIsDecoded()
        {
            // Source_Capabilities, PD 3.0, Source, DFP, message ID 0, two data objects
            PDOData hdr = UsbPDHelper.GetHeaderDetails(0x21A1, SOP_TYPE.SOP);

            Assert.Equal("SourceCap; Header = 0x000021A1", hdr.PdoDesc);
            Assert.Equal(new[] { PDOEnum.Message_Type, PDOEnum.Port_Data_Role, PDOEnum.Spec_Rev, PDOEnum.Port_Power_Role,
                PDOEnum.Message_ID, PDOEnum.No_of_Data_objects, PDOEnum.Extended }, hdr.ElementList.Select(e => e.PdoType).ToArray());
            Assert.Equal("DFP", hdr.GetPDOElement(PDOEnum.Port_Data_Role).Desc);
            Assert.Equal("Source", hdr.GetPDOElement(PDOEnum.Port_Power_Role).Desc);
            Assert.Equal(2u, hdr.GetPDOElement(PDOEnum.No_of_Data_objects).ParamValue);
        }

        [Fact]
        public void HeaderMessageTypeDependsOnRevisionAndSop()
        {
            // PD 2.0 Accept on SOP': cable plug, message ID 5, reserved bits in place of the PD 3.0 fields
            PDOData cable = UsbPDHelper.GetHeaderDetails(0x0B43, SOP_TYPE.SOP1);
            PDOElement element;
            Assert.StartsWith("Accept;", cable.PdoDesc);
            Assert.True(UsbPDHelper.TryGetHeaderMsgElement(cable, PDOEnum.Cable_Plug, out element));
            Assert.Equal(1u, element.ParamValue);
            Assert.Equal(5u, cable.GetPDOElement(PDOEnum.Message_ID).ParamValue);
            Assert.False(UsbPDHelper.TryGetHeaderMsgElement(cable, PDOEnum.Port_Data_Role, out element));
            Assert.False(UsbPDHelper.TryGetHeaderMsgElement(cable, PDOEnum.Extended, out element));

            // five-bit message types exist only from PD 3.0 on: 0x12 is Get_Status there, Reserved in PD 2.0
            Assert.StartsWith("Get_Status;", UsbPDHelper.GetHeaderDetails(0x0092, SOP_TYPE.SOP).PdoDesc);
            Assert.Equal(MsgType.Reserved, UsbPDHelper.GetPD_MsgType(0x12, 0, 1, 0));
            // The same type 0x02 gives Status when the last argument is 1 and Request when it is
            // 0.
            Assert.Equal(MsgType.Status, UsbPDHelper.GetPD_MsgType(0x02, 2, 2, 1));
            Assert.Equal(MsgType.Request, UsbPDHelper.GetPD_MsgType(0x02, 1, 2, 0));
        }

        [Fact]
        public void SourceCapabilitiesAndRequestsAreDecoded()
        {
            // 5 V 3 A fixed object (dual role, USB communications) and a 3.3 V to 11 V 3 A PPS object
            List<PDOData> caps = Decode(0x21A1, 0x2401912C, 0xC0DC213C);

            Assert.Equal(new[] { "FS: 5V 3A", "PPS: (3.3~11)V 3A" }, caps.Select(c => c.PdoDesc));
            Assert.Equal(1u, caps[0].GetPDOElement(PDOEnum.Dual_Role_Power).ParamValue);
            Assert.Equal(5.0, caps[0].GetPDOElement(PDOEnum.Voltage).DecValue, 3);
            Assert.Equal(11.0, caps[1].GetPDOElement(PDOEnum.Max_Voltage).DecValue, 3);
            // For SourceCap, each description is followed by a semicolon and a space; the Request
            // description below comes back without one.
            Assert.Equal("FS: 5V 3A; PPS: (3.3~11)V 3A; ", UsbPDHelper.GetPayloadDesc(MsgType.SourceCap, caps));

            // a Request is decoded by the type of the source object it names: fixed object 1, then PPS object 2
            List<PDOData> fixedRequest = Decode(0x1042, 0x1304B12C);
            Assert.Equal("PDO#1; Operational current = 3A", fixedRequest[0].PdoDesc);
            Assert.Equal(3.0, fixedRequest[0].GetPDOElement(PDOEnum.Max_Current).DecValue, 3);

            // 0x2001F43C names position 2, the PPS object. It is therefore read as a PPS request,
            // with bits 20:9 = 250 × 20 mV = 5 V and bits 6:0 = 60 × 50 mA = 3 A.
            List<PDOData> ppsRequest = Decode(0x1042, 0x2001F43C);
            Assert.Equal("PDO#2; O/p volt = 5V;Operating Current=3A", ppsRequest[0].PdoDesc);
            Assert.Equal("PDO#2; O/p volt = 5V;Operating Current=3A", UsbPDHelper.GetPayloadDesc(MsgType.Request, ppsRequest));
        }

        [Fact]
        public void DiscoverIdentityVdmIsDecoded()
        {
            // Discover Identity ACK: ID header (host, peripheral, modal, Intel), cert stat and product VDOs
            List<PDOData> vdm = Decode(0x41AF, 0xFF00A041, 0x94008086, 0x00000123, 0x12340100);

            Assert.Equal("Discover ID;ACK; 0xFF00A041", vdm[0].PdoDesc);
            Assert.Equal("Discover ID;ACK; ", UsbPDHelper.GetPayloadDesc(MsgType.VendorDefined, vdm));
            Assert.Equal("Intel Corporation", vdm[1].GetPDOElement(PDOEnum.USB_Vendor_ID).Desc);
            Assert.Equal("YES", vdm[1].GetPDOElement(PDOEnum.Data_Capable_as_USB_Host).Desc);
            Assert.Equal("YES", vdm[1].GetPDOElement(PDOEnum.ModalOperation_supported).Desc);
            Assert.Equal(0x123u, vdm[2].GetPDOElement(PDOEnum.TID).ParamValue);
            Assert.Equal(0x1234u, vdm[3].GetPDOElement(PDOEnum.USB_Product_ID).ParamValue);
            // The same 0x1234, used as a vendor ID, has no entry and yields the fallback text.
            Assert.Equal("Unknown Vendor ID", UsbPDHelper.GetVendorInfo(0x1234));
        }

        [Fact]
        public void ExtendedStatusMessageIsDecoded()
        {
            // Status, extended, chunked, 5 data bytes: 42 degrees, external DC supply, OCP event, normal temperature
            List<byte> payload = new List<byte> { 0x05, 0x80, 42, 0x02, 0x00, 0x02, 0x02, 0x00 };
            // 0xA1A2 is type 2, revision 2, with two objects and extended bit 15 set. The extended
            // header 05 80 reads as 0x8005, which gives size 5 in bits 8:0 and chunked in bit 15.
            PDOData hdr = UsbPDHelper.GetHeaderDetails(0xA1A2, SOP_TYPE.SOP);
            List<PDOData> status = UsbPDHelper.GetPdoDataListRev3(hdr, SOP_TYPE.SOP, payload);

            Assert.Equal(5u, status[0].GetPDOElement(PDOEnum.DataSize).ParamValue);
            Assert.Equal("Chunked", status[0].GetPDOElement(PDOEnum.Chunked).Desc);
            Assert.Equal("Status", status[1].PdoDesc);
            Assert.Equal("Temp: 42˚C", status[1].GetPDOElement(PDOEnum.Internal_Temp).Desc);
            PDOElement input = status[1].GetPDOElement(PDOEnum.Present_Input);
            Assert.Equal("Extenal Power(DC)", input.GetPDOSub_Element(PDOEnum.Supply_Type).Desc);
            // The event byte 0x02 sets bit 1, and the temperature byte 0x02 holds 1 in bits 2:1.
            Assert.Equal("OCP_E(set);", status[1].GetPDOElement(PDOEnum.Event_Flags).GetPDOSub_Element(PDOEnum.OCP_Event).Desc);
            Assert.Equal("Normal", status[1].GetPDOElement(PDOEnum.Temperature).GetPDOSub_Element(PDOEnum.Temperature).Desc);

            // an extended header with no bytes behind it decodes to nothing
            Assert.Empty(UsbPDHelper.GetPdoDataListRev3(hdr, SOP_TYPE.SOP, new List<byte>()));
        }

        [Fact]
        public void ExtendedDataBlocksAreDecodedFieldByField()
        {
            // Battery_Capabilities, 9 bytes: VID 0x1234, PID 0x5678, design 50 Wh, last full charge 45 Wh, valid reference
            PDOData battery = DecodeExtended(0xB1A5, 0x09, 0x80, 0x34, 0x12, 0x78, 0x56, 0xF4, 0x01, 0xC2, 0x01, 0x00);
            Assert.Equal(0x5678u, battery.GetPDOElement(PDOEnum.Product_ID).ParamValue);
            Assert.Equal(50.0, battery.GetPDOElement(PDOEnum.Battery_Design_capacity).DecValue, 3);
            Assert.Equal(45.0, battery.GetPDOElement(PDOEnum.Battery_Last_FullCharge_capacity).DecValue, 3);
            Assert.Contains(battery.ElementList, e => e.PdoType == PDOEnum.Battery_Type);

            // PPS_Status, 4 bytes: 9 V (450 x 20 mV), 2 A (40 x 50 mA), normal temperature
            PDOData pps = DecodeExtended(0xA1AC, 0x04, 0x80, 0xC2, 0x01, 0x28, 0x02);
            Assert.Equal(9.0, pps.GetPDOElement(PDOEnum.Output_Voltage).DecValue, 3);
            Assert.Equal(2.0, pps.GetPDOElement(PDOEnum.Output_Current).DecValue, 3);
            Assert.Equal("Normal", pps.GetPDOElement(PDOEnum.Temperature).GetPDOSub_Element(PDOEnum.Temperature).Desc);

            // Source_Capabilities_Extended, 24 bytes: peak current 1 is a 100 % overload (10 x 10 %) at a 25 % duty cycle (5 x 5 %)
            var sourceCapExtended = new List<byte> { 0x18, 0x80 };
            sourceCapExtended.AddRange(new byte[24]);
            // The offsets count past the two extended header bytes, so data bytes 14 and 15 hold
            // 0x2A8A, little-endian.
            sourceCapExtended[2 + 14] = 0x8A;
            sourceCapExtended[2 + 15] = 0x2A;
            PDOElement peak = DecodeExtended(0xF1A1, sourceCapExtended.ToArray()).GetPDOElement(PDOEnum.Peak_Current);
            Assert.Equal("OL_percent(100%);", peak.GetPDOSub_Element(PDOEnum.Overload_percent).Desc);
            Assert.Equal("DutyCycle%:(25%);", peak.GetPDOSub_Element(PDOEnum.Duty_Cycle).Desc);
        }

        [Fact]
        public void PacketsAndElementsAreFoundInDecodedLists()
        {
            var packets = new List<PdPacketDecode>
            {
                new PdPacketDecode { msgType = MsgType.VendorDefined, vdmCmd = VDM_CMD.Discover_ID, vdmCmdType = VDM_CMD_Type.Initiator },
                new PdPacketDecode { msgType = MsgType.VendorDefined, vdmCmd = VDM_CMD.Discover_ID, vdmCmdType = VDM_CMD_Type.Responder_ACK, msgID = 3 },
                new PdPacketDecode { msgType = MsgType.Accept, msgID = 4 },
            };
            PdPacketDecode found;

            // Both VDM packets carry Discover_ID, so only the command type singles out the ACK,
            // which has msgID 3.
            Assert.True(UsbPDHelper.GetVDMPacketType(packets, out found, VDM_CMD.Discover_ID, VDM_CMD_Type.Responder_ACK));
            Assert.Equal(3u, found.msgID);
            Assert.False(UsbPDHelper.GetVDMPacketType(packets, out found, VDM_CMD.Discover_SVID, VDM_CMD_Type.Responder_ACK));
            Assert.True(UsbPDHelper.GetMsgtypefromPDtransactionlst(packets, out found, MsgType.Accept));
            Assert.Equal(4u, found.msgID);
            Assert.False(UsbPDHelper.GetMsgtypefromPDtransactionlst(packets, out found, MsgType.Reject));

            var payload = new List<PDOData> { new PDOData("a"), new PDOData("b") };
            payload[1].ElementList.Add(new PDOElement(PDOEnum.Voltage, 100, 5.0, "V"));
            PDOElement element;
            // The search goes through every PDOData in the list: the voltage sits in the second
            // entry, and the first has none.
            Assert.True(UsbPDHelper.TryGetPayloadMsgElement(payload, PDOEnum.Voltage, out element));
            Assert.Equal(100u, element.ParamValue);
            Assert.False(UsbPDHelper.TryGetPayloadMsgElement(payload, PDOEnum.Max_Current, out element));

            Assert.Equal(PD_PORT_Type.DFP, UsbPDHelper.GetTesterDataRole(ControllerConfigEnum.Source));
            Assert.Equal(PD_PORT_Type.UFP, UsbPDHelper.GetTesterDataRole(ControllerConfigEnum.Sink));
            Assert.Equal(PD_PORT_Type.NONE, UsbPDHelper.GetTesterDataRole(ControllerConfigEnum.DRP));
        }
    }
}
