/*
 * Decodes raw USB Power Delivery message payloads into lists of PDOData objects, where each
 * PDOElement carries a bit field's raw value, a converted value and a unit or display text.
 * GetPdoDataList packs the payload bytes into little-endian 32-bit data objects and hands them to
 * a decoder chosen by MsgType. GetExtendedPdoDataList splits off the 16-bit extended header and
 * passes the remaining bytes to byte-oriented decoders. Source Capabilities decoding replaces the
 * shared UsbPDHelper.m_src_capList, and Request decoding reads that list to find the supply type
 * behind each requested object position, so a Request decodes as intended only after its matching
 * Source Capabilities message has passed through this class. Every method wraps its work in a try
 * block; most log exceptions through the static m_DebugLog and return what they built up to that
 * point, while the vendor charger helpers return without logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BeltaRex
{
    /// <summary>
    /// Holds no per-instance data; its only field is static, so every instance shares one logger.
    /// </summary>
    public class DecodePayload
    {
        /// <summary>
        /// Shared by all instances and written to by every logging catch block in this class. It is
        /// null until the first instance is constructed.
        /// </summary>
        public static DebugLogger m_DebugLog = null;
        public DecodePayload()
        {
            // Each new instance replaces the shared logger, so from then on every existing
            // instance logs through the one created last.
            m_DebugLog = new DebugLogger();
        }

        /// <summary>
        /// Payload bytes must arrive in wire order, four per data object. pkt selects the decoder,
        /// and SpecRev is passed on to the decoders whose layout depends on it. Message types not
        /// handled below, and payloads whose length is not a multiple of four, yield an empty list.
        /// </summary>
        public List<PDOData> GetPdoDataList(MsgType pkt, List<Byte> pdoByteList, UInt32 SpecRev)
        {
            // Starts empty, so an unhandled message type, or an exception raised before a decoder
            // returns, leaves the caller with an empty list.
            List<PDOData> PDOLst = new List<PDOData>();
            try
            {
                // Stays empty when the byte count is not a multiple of four. Every decoder then
                // loops over nothing, and for Source Capabilities the shared capability list is
                // still cleared.
                List<UInt32> pdoList = new List<UInt32>();

                //Check for 32-bit data
                if (pdoByteList.Count % 4 == 0)
                {
                    // Steps one data object at a time; the multiple-of-four check above keeps i +
                    // 3 inside the list.
                    for (int i = 0; i < pdoByteList.Count; i += 4)
                    {
                        // Assembles the word little-endian, lowest byte first. Example: bytes
                        // 0x2C, 0x91, 0x01, 0x08 give 0x0801912C, which the Source Capabilities
                        // decoder reads as a fixed supply with voltage field 100 (5 V), current
                        // field 300 (3 A) and bit 27 set.
                        UInt32 uiListdata = (((UInt32)pdoByteList[i + 3]) << 24 | ((UInt32)pdoByteList[i + 2]) << 16 | ((UInt32)pdoByteList[i + 1]) << 8 | pdoByteList[i + 0]);
                        pdoList.Add(uiListdata);                        
                    }
                }
                else
                {
                    //Not 32bit data
                }


                if (pkt == MsgType.SourceCap)
                {
                    // Cleared before decoding so that object positions in a later Request never
                    // refer to capabilities from an earlier message. If this decode fails
                    // part-way, the list keeps only the entries decoded before the failure.
                    UsbPDHelper.m_src_capList.Clear();
                    PDOLst = GetSrcCap_PdoDataList(pdoList, SpecRev);
                    // Request decoding looks up the supply type of each requested object position
                    // in this shared list, with position 1 being its first entry.
                    UsbPDHelper.m_src_capList.AddRange(PDOLst);
                }
                else if (pkt == MsgType.SinkCap)
                {
                    // Sink capabilities are decoded but not stored, so they have no effect on
                    // later Request decoding.
                    PDOLst = GetSnkCap_PdoDataList(pdoList, SpecRev);
                }
                else if (pkt == MsgType.Request)
                {
                    // The result depends on UsbPDHelper.m_src_capList as left by the most recent
                    // Source Capabilities decode.
                    PDOLst = GetRequest_PdoDataList(pdoList, SpecRev);
                }
                else if (pkt == MsgType.BIST)
                {
                    // BIST decoding uses SpecRev to choose between two encodings of the test type
                    // and the fields that follow it.
                    PDOLst = GetBIST_PdoDataList(pdoList, SpecRev);
                }
                else if (pkt == MsgType.VendorDefined)
                {
                    // Vendor Defined decoding reads the first word as the VDM header and may pass
                    // later words to specialised decoders, some of which use SpecRev.
                    PDOLst = GetVDM_PdoDataList(pdoList,SpecRev);
                }
                else if (pkt == MsgType.Battery_Status)
                {
                    // Battery status, alert and country-info objects have a single layout here, so
                    // SpecRev is not passed to their decoders.
                    PDOLst = Battery_Status_PdoDataList(pdoList);
                }
                else if (pkt == MsgType.Alert)
                {
                    PDOLst = Alert_PdoDataList(pdoList);
                }
                else if (pkt == MsgType.Get_Country_Info)
                {
                    PDOLst = Get_Country_Info(pdoList);
                }
            }
            catch (System.Exception x)
            {
                // Catches failures of the packing loop and of the dispatch itself. The decoders
                // catch their own exceptions, so reaching this point returns the list as it stood,
                // usually the empty initial one.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetPdoDataList() -> ", x);
            }
            return PDOLst;
        }

        /// <summary>
        /// Decodes an extended message: the first two payload bytes form the extended header, and
        /// the rest is message data. The result holds the header entry first and then, if decoding
        /// gets that far, one entry for the data. Fewer than two bytes gives an empty list. pdoHdr
        /// is the already-decoded message header and is read only for Status messages.
        /// </summary>
        public List<PDOData> GetExtendedPdoDataList(MsgType pkt,PDOData pdoHdr, List<Byte> pdoByteList)
        {
            List<PDOData> PDOLst = new List<PDOData>();
            try
            {
                // With fewer than two bytes there is no complete extended header to read, so
                // nothing is returned.
                if(pdoByteList.Count<2) //i.e if Data size is than 0
                { 
                    return PDOLst; 
                }
                // Little-endian 16-bit header. Example: bytes 0x18, 0x80 give 0x8018, which
                // decodes as Chunked set, Request_Chunk 0, Chunk_Number 0 and DataSize 24.
                UInt32 uiListdata = (((UInt32)pdoByteList[1]) << 8 | pdoByteList[0]) & 0xffff;
                //Get Extendedheader details
                PDOData pdoExthdr = GetExtendedHeaderDetails(uiListdata);
                // In any non-empty result, the header entry sits at index 0, ahead of the message
                // data.
                PDOLst.Add(pdoExthdr);

                //Get Payload data
                PDOElement pdoEle_Chunked = pdoExthdr.GetPDOElement(PDOEnum.Chunked);
                // DataSize from the header, not the received byte count, decides whether the
                // Source Capabilities Extended and Status decoders read their optional trailing
                // fields.
                PDOElement pdoEle_Datasize = pdoExthdr.GetPDOElement(PDOEnum.DataSize);

                bool bPayloadPresence = false;
                if (pdoEle_Chunked.ParamValue != 0)
                {
                    bPayloadPresence = true;                    
                }

                List<Byte> pdoLstNoHdr = new List<Byte>();
                // Drops the two header bytes so every data decoder indexes its fields from 0.
                pdoLstNoHdr.AddRange(pdoByteList.Skip(2));
                // Fallback entry: message types with no decoder below still produce one entry,
                // named after the type and holding no elements.
                PDOData ext_pdodata = new PDOData(pkt.ToString());

                // The Source_Cap_Extended and Status tests stand apart from the else-if chain that
                // follows. Since pkt holds one value, at most one decoder runs either way.
                if (pkt == MsgType.Source_Cap_Extended)
                    ext_pdodata = SrcCapExtended_PData(pdoLstNoHdr, pdoEle_Datasize.ParamValue);
                if (pkt == MsgType.Status)
                {
                    // The port power role comes from the message header, not from the payload. The
                    // Status decoder reports the over-voltage event flag only when this role is
                    // Sink.
                    PDOElement pdoEle = pdoHdr.GetPDOElement(PDOEnum.Port_Power_Role);
                    Port_Power_Role port_role = UsbPDHelper.GetPD_Port_PowerRole(pdoEle.ParamValue);
                    ext_pdodata = Status_Msg_PData(pdoLstNoHdr, pdoEle_Datasize.ParamValue, port_role);
                }
                if (pkt == MsgType.Get_Battery_Cap)
                    ext_pdodata = Get_BatteryCap_Data(pdoLstNoHdr);
                else if (pkt == MsgType.Get_Battery_Status)
                    ext_pdodata = Get_Battery_Status_Msg(pdoLstNoHdr);
                else if (pkt == MsgType.Battery_Capabilities)
                    ext_pdodata = Battery_Capabilities_Data(pdoLstNoHdr, pdoEle_Datasize.ParamValue);
                else if (pkt == MsgType.Get_Manufacturer_Info)
                    ext_pdodata = Get_Manufacturer_Info(pdoLstNoHdr);
                else if (pkt == MsgType.Manufacturer_Info)
                    ext_pdodata = Manufacturer_Info_Data(pdoLstNoHdr);
                else if (pkt == MsgType.Security_Request)
                    ext_pdodata = Security_Request_msg(pdoLstNoHdr);
                else if (pkt == MsgType.Security_Response)
                    ext_pdodata = Security_Response_msg(pdoLstNoHdr);
                else if (pkt == MsgType.Firmware_Update_Request)
                    ext_pdodata = FW_Update_Request(pdoLstNoHdr);
                else if (pkt == MsgType.Firmware_Update_Response)
                    ext_pdodata = FW_Update_Response(pdoLstNoHdr);
                else if (pkt == MsgType.PPS_Status)
                    ext_pdodata = PPS_Status_Data(pdoLstNoHdr);
                else if (pkt == MsgType.Country_Codes)
                    ext_pdodata = Country_Code_msg(pdoLstNoHdr);
                else if (pkt == MsgType.Country_Info)
                    ext_pdodata = Country_Info_msg(pdoLstNoHdr);

                // Overwrites any description the decoder set, so the data entry is labelled with
                // the message type name rather than decoder text.
                ext_pdodata.PdoDesc = pkt.ToString(); 
                PDOLst.Add(ext_pdodata);
            }
            catch (System.Exception x)
            {
                // Any exception here ends decoding; entries already added, such as the header, are
                // still returned.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetExtendedPdoDataList() -> ", x);
            }
            return PDOLst;
        }

        /// <summary>
        /// Splits the 16-bit extended header into DataSize (bits 8-0), Request_Chunk (bit 10),
        /// Chunk_Number (bits 14-11) and Chunked (bit 15); bit 9 is not read. A zero header returns
        /// an entry with no elements and no raw data.
        /// </summary>
        public PDOData GetExtendedHeaderDetails(uint uiHeader)
        {
            PDOData dataObj = new PDOData("");
            try
            {
                if (uiHeader == 0)
                    return dataObj;

                //PD Spec - Page # 126
                UInt32 DataSize = uiHeader & 0x1FF;
                UInt32 Request_Chunk = ((uiHeader >> 10) & 0x1);
                UInt32 Chunk_Number = ((uiHeader >> 11) & 0xf);
                UInt32 Chunked = ((uiHeader >> 15) & 0x1);

                dataObj.PdoRawData = uiHeader;
                String strChunk = "";
                String str1Chunk = "";
                // Request or response wording applies only to chunked messages; for an unchunked
                // header the Request_Chunk element keeps empty text.
                if (Chunked != 0)
                {
                    strChunk = ChunkEnum.Chunked.ToString();
                    if(Request_Chunk!=0)
                        str1Chunk = Request_chk.Request_Chunk.ToString();
                    else
                        str1Chunk = Request_chk.Response_Chunk.ToString();
                }
                else
                    strChunk = ChunkEnum.UnChunked.ToString();

                // The description pairs the chunk wording with the numeric request bit, for
                // example "Chunked - 0" for the 0x8018 header.
                string strChunkdesc = strChunk + " - " + Request_Chunk;
                dataObj.PdoDesc = strChunkdesc;
                // Elements are added in the order DataSize, Request_Chunk, Chunk_Number, Chunked.
                // GetExtendedPdoDataList retrieves Chunked and DataSize from this list by enum.
                dataObj.ElementList.Add(new PDOElement(PDOEnum.DataSize, DataSize, DataSize, ""));
                dataObj.ElementList.Add(new PDOElement(PDOEnum.Request_Chunk, Request_Chunk, Request_Chunk, str1Chunk));
                dataObj.ElementList.Add(new PDOElement(PDOEnum.Chunk_Number, Chunk_Number, Chunk_Number, ""));
                dataObj.ElementList.Add(new PDOElement(PDOEnum.Chunked, Chunked, Chunked, strChunk));
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetExtendedHeaderDetails()" + x, null);
            }
            return dataObj;
        }

        #region Source Capabilities
        //PD Spec - Page # 125
        private List<PDOData> GetSrcCap_PdoDataList(List<UInt32> pdoList, UInt32 specRev)
        {
            // Produces one entry per data object, in payload order, so list index i describes
            // object position i + 1. Get_Supplytype_PDOind relies on this when decoding a Request.
            List<PDOData> lstPdoData = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    //Get Data from 31st bit and 30th bit
                    UInt32 uiSupplyType = ((pdoList[i] >> 30) & 0x3);

                    // The two-bit supply type in bits 31-30 selects the layout: 0 fixed, 1
                    // battery, 2 variable, 3 programmable (augmented).
                    PDOData PDOObj = new PDOData("");
                    // The raw word is stored before branching, so it is present whichever layout
                    // applies.
                    PDOObj.PdoRawData = pdoList[i];
                    /*****Check for Fixed Supply Type*****/
                    if (uiSupplyType == 0)
                    {
                        UInt32 uiDualRolePwr = ((pdoList[i] >> 29) & 0x1);
                        UInt32 uiUsbSspndSpported = ((pdoList[i] >> 28) & 0x1);
                        UInt32 uiUnconstrPwr = ((pdoList[i] >> 27) & 0x1);
                        UInt32 uiUsbCommCapable = ((pdoList[i] >> 26) & 0x1);
                        UInt32 uiDataRoleSwapSpported = ((pdoList[i] >> 25) & 0x1);
                        UInt32 uiUnckUnkExtMsg = ((pdoList[i] >> 24) & 0x1);
                        // Two widths of the reserved field are extracted because bit 24 is the
                        // unchunked-extended-message flag when specRev is 2 and part of the
                        // reserved field otherwise. Only one of the two is emitted below.
                        UInt32 uiReserved23 = ((pdoList[i] >> 22) & 0x7);//24,23,22
                        UInt32 uiReserved22 = ((pdoList[i] >> 22) & 0x3);//23,22
                        UInt32 peakCurr = ((pdoList[i] >> 20) & 0x3);        //21,20
                        // The voltage field counts 50 mV steps: field 100 gives 100 × 50 / 1000 =
                        // 5.0 V.
                        UInt32 VoltageInmilliVlts = ((pdoList[i] >> 10) & 0x3ff);  //19-10
                        UInt32 ImaxInmilliAmps = ((pdoList[i] >> 0) & 0x3ff);            //9-0

                        //Convert values to Volts and Amps
                        double Voltage = (VoltageInmilliVlts * (50)) / 1000.0;

                        // The current field counts 10 mA steps: field 300 gives 300 × 10 / 1000 =
                        // 3.0 A.
                        double Imax = (ImaxInmilliAmps * (10)) / 1000.0;

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, uiSupplyType, uiSupplyType, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Dual_Role_Power, uiDualRolePwr, uiDualRolePwr, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.USB_Suspend_Supported, uiUsbSspndSpported, uiUsbSspndSpported, ""));
                        // Bit 27 is reported as Unconstrained_Power when specRev is 2 and as
                        // Externally_Powered otherwise; the bit position is the same.
                        if (specRev == 2)
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Unconstrained_Power, uiUnconstrPwr, uiUnconstrPwr, ""));
                        else
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Externally_Powered, uiUnconstrPwr, uiUnconstrPwr, ""));

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, uiUsbCommCapable, uiUsbCommCapable, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Data_Role_Swap, uiDataRoleSwapSpported, uiDataRoleSwapSpported, ""));
                        if (specRev == 2)
                        {
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, uiUnckUnkExtMsg, uiUnckUnkExtMsg, ""));
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, uiReserved22, uiReserved22, ""));
                        }
                        else
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, uiReserved23, uiReserved23, ""));

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Peak_Current, peakCurr, peakCurr, ""));
                        // Each element carries the raw field, its converted value and a unit, so
                        // consumers can read both the encoded number and the volts or amps.
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Voltage, VoltageInmilliVlts, Voltage, "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Max_Current, ImaxInmilliAmps, Imax, "A"));

                        // The format "#.##" drops trailing zeros, giving for example "FS: 5V 3A".
                        // A zero value prints as an empty string with this format.
                        PDOObj.PdoDesc = "FS: " + Voltage.ToString("#.##") + "V " + Imax.ToString("#.##") + "A";
                    }
                    else if (uiSupplyType == 1)//Check for Battery Supply
                    {
                        // Battery layout: maximum voltage in bits 29-20 and minimum voltage in
                        // bits 19-10, both in 50 mV steps, and maximum power in bits 9-0 in 250 mW
                        // steps.
                        UInt32 VoltageInmilliVlts = ((pdoList[i] >> 20) & 0x3ff);  //29-20
                        UInt32 Min_Voltage = ((pdoList[i] >> 10) & 0x3ff);  //19-10
                        UInt32 Power = ((pdoList[i] >> 0) & 0x3ff);            //9-0

                        //Convert values to Volts and Amps
                        double Volt_MinVoltage = Min_Voltage * 0.05;
                        double Voltage = VoltageInmilliVlts * 0.05;

                        // Example: power field 240 gives 240 × 0.25 = 60 W.
                        double PowerInWatts = Power * 0.25;

                        // Unlike the fixed branch, the Supply_Type element's converted value is 0
                        // here; the raw value still holds the type.
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, uiSupplyType, 0, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, VoltageInmilliVlts, Voltage, "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, Min_Voltage, Volt_MinVoltage, "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Max_Power, Power, PowerInWatts, "W"));
                        // Power is printed with up to three decimals. Fields 200, 400 and 240 give
                        // "BS: (10~20)V 60W".
                        PDOObj.PdoDesc = "BS: (" + Volt_MinVoltage.ToString("#.##") + "~" + Voltage.ToString("#.##") + ")V " + PowerInWatts.ToString("#.###") + "W";
                    }
                    else if (uiSupplyType == 2)//Check for Variable Supply
                    {
                        // The variable layout matches the battery one, except that bits 9-0 carry
                        // maximum current in 10 mA steps.
                        UInt32 VoltageInmilliVlts = ((pdoList[i] >> 20) & 0x3ff);  //29-20
                        UInt32 Min_Voltage = ((pdoList[i] >> 10) & 0x3ff);  //19-10
                        UInt32 Imax = ((pdoList[i] >> 0) & 0x3ff);            //9-0

                        //Convert values to Volts and Amps
                        double Volt_MinVoltage = Min_Voltage * 0.05;
                        double Voltage = VoltageInmilliVlts * 0.05;

                        // Example: current field 150 gives 1.5 A.
                        double Imax_Amps = (Imax) * 0.01;

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, uiSupplyType, 0, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, VoltageInmilliVlts, Voltage, "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, Min_Voltage, Volt_MinVoltage, "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Max_Current, Imax, Imax_Amps, "A"));
                        PDOObj.PdoDesc = "VS: (" + Volt_MinVoltage.ToString("#.##") + "~" + Voltage.ToString("#.##") + ")V " + Imax_Amps.ToString("#.##") + "A";
                    }
                    else if (uiSupplyType == 3)//PPS
                    {
                        // Type-3 words go to ProgrammablePowerSupply, which adds its elements and
                        // description to PDOObj in place through the ref parameter.
                        ProgrammablePowerSupply(pdoList[i], ref PDOObj);
                    }
                    else
                    {
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, PDOObj.PdoRawData, 0, ""));
                        PDOObj.PdoDesc = "Reserved";
                    }
                    lstPdoData.Add(PDOObj);
                }
            }
            catch (System.Exception x)
            {
                // Entries decoded before the failure are still returned and, through
                // GetPdoDataList, added to the shared capability list.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetSrcCap_PdoDataList()" + x, null);
            }
            return lstPdoData;
        }
        /// <summary>
        /// Fills data for an augmented source PDO. Bits 29-28 must be 0 for the programmable
        /// layout; any other value marks the entry Reserved, with the whole word as its raw value.
        /// </summary>
        private bool ProgrammablePowerSupply(uint uiListdata, ref PDOData data)
        {
            bool retVal = false;
            try
            {
                /***Bits 29-28 select Programmable Power Supply***/
                UInt32 PPS = ((uiListdata >> 28) & 0x3);
                // A non-zero selector means an augmented type this decoder does not break down, so
                // no fields are split out.
                if (PPS != 0)
                {
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, uiListdata, 0, ""));
                    data.PdoDesc = "Reserved";
                }
                else
                {
                    //Bit Programmable Power Supply
                    UInt32 Programmable_Power_Supply = ((uiListdata >> 28) & 0x3);

                    //Bit 27-25
                    UInt32 Reserved3 = ((uiListdata >> 25) & 0x7);

                    //PPS Maximum Voltage in 100 mV increments
                    UInt32 MaxVoltageInmilliVlts = ((uiListdata >> 17) & (0xff));  //17-24
                    // Maximum voltage (bits 24-17) counts 100 mV steps: field 210 gives 21.0 V.
                    double MaxVoltage = MaxVoltageInmilliVlts * 0.1;

                    //Bit 16 Reserved
                    UInt32 Reserved16 = ((uiListdata >> 16) & (0x1));  //16

                    //PPS Minimum Voltage in 100 mV increments                    
                    UInt32 MinVoltageInmilliVlts = ((uiListdata >> 8) & (0xff));  //8-15
                    // Minimum voltage (bits 15-8) uses the same 100 mV step: field 33 gives 3.3 V.
                    double MinVoltage = MinVoltageInmilliVlts * 0.1;

                    // Bit 7 lies between the minimum voltage and the 7-bit current field and is
                    // reported as reserved.
                    UInt32 Reserved8 = ((uiListdata >> 7) & (0x1));  //7

                    //PPS Maximum Current in 50 mA increments
                    UInt32 MaxCurrentInmilliAmps = ((uiListdata >> 0) & (0x7f));  //0-6
                    // Current (bits 6-0) counts 50 mA steps: field 60 gives 3.0 A. The 7-bit field
                    // tops out at 127, or 6.35 A.
                    double maxCurr = MaxCurrentInmilliAmps * 0.05;


                    // The supply type is written as the constant 3 because only type-3 words reach
                    // this method.
                    data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, 3, 0, ""));
                    data.ElementList.Add(new PDOElement(PDOEnum.Programmable_Power_Supply, Programmable_Power_Supply, Programmable_Power_Supply, ""));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved3, Reserved3, ""));
                    data.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, MaxVoltageInmilliVlts, MaxVoltage, "V"));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved16, Reserved16, ""));
                    data.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, MinVoltageInmilliVlts, MinVoltage, "V"));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved8, Reserved8, ""));
                    data.ElementList.Add(new PDOElement(PDOEnum.Max_Current, MaxCurrentInmilliAmps, maxCurr, "A"));

                    // For the example fields above, the description reads "PPS: (3.3~21)V 3A".
                    data.PdoDesc = "PPS: (" + MinVoltage.ToString("#.##") + "~" + MaxVoltage.ToString("#.##") + ")V " + maxCurr.ToString("#.##") + "A";
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> ProgrammablePowerSupply()" + x, null);
            }
            return retVal;
        }
        #endregion 

        #region Sink Capabilities
        //PD Spec - Page # 126
        private List<PDOData> GetSnkCap_PdoDataList(List<UInt32> pdoList, UInt32 specRev)
        {
            // Decodes Sink Capabilities words. The layouts mirror Source Capabilities but with
            // sink meanings: bit 28 is Higher_Capability, bits 24-23 are Fast_Role_Swap when
            // specRev is 2, and current fields are operational rather than maximum. Programmable
            // words are decoded inline rather than through ProgrammablePowerSupply. Results are
            // not stored in the shared capability list.
            List<PDOData> lstPdoData = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    //Get Data from 31st bit and 30th bit
                    UInt32 uiSupplyType = ((pdoList[i] >> 30) & 0x3);

                    /*****Check for Fixed Supply Type*****/
                    PDOData PDOObj = new PDOData("");
                    PDOObj.PdoRawData = pdoList[i];
                    if (uiSupplyType == 0)
                    {
                        UInt32 uiDualRolePwr = ((pdoList[i] >> 29) & 0x1);
                        UInt32 uiHigherCapability = ((pdoList[i] >> 28) & 0x1);
                        UInt32 uiUnconstrPwr = ((pdoList[i] >> 27) & 0x1);
                        UInt32 uiUsbCommCapable = ((pdoList[i] >> 26) & 0x1);
                        UInt32 uiDataRoleSwapSpported = ((pdoList[i] >> 25) & 0x1);
                        // Fast role swap takes bits 24-23. When specRev is not 2, these bits fall
                        // inside the five-bit reserved field extracted next.
                        UInt32 FRswap = ((pdoList[i] >> 23) & 0x3);
                        // Bits 24-20 for the other revision; Reserved25 covers bits 22-20 for
                        // revision 2. Exactly one of them is emitted.
                        UInt32 Reserved27 = ((pdoList[i] >> 20) & 0x1f);             //24-20
                        UInt32 Reserved25 = ((pdoList[i] >> 20) & 0x7);             //22-20
                        UInt32 VoltageInmilliVlts = ((pdoList[i] >> 10) & 0x3ff);   //19-10
                        UInt32 ImaxInmilliAmps = ((pdoList[i] >> 0) & 0x3ff);       //9-0

                        //Convert values to Volts and Amps
                        double Voltage = (VoltageInmilliVlts * 50) / 1000.0;

                        // Same 50 mV and 10 mA steps as the source fixed PDO: voltage field 100
                        // and current field 150 give 5.0 V and 1.5 A.
                        double OperationalCurrent = (ImaxInmilliAmps * 10) / 1000.0;

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, uiSupplyType, uiSupplyType, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Dual_Role_Power, uiDualRolePwr, uiDualRolePwr, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Higher_Capability, uiHigherCapability, uiHigherCapability, ""));
                        if (specRev == 2)
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Unconstrained_Power, uiUnconstrPwr, uiUnconstrPwr, ""));
                        else
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Externally_Powered, uiUnconstrPwr, uiUnconstrPwr, ""));

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, uiUsbCommCapable, uiUsbCommCapable, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Data_Role_Swap, uiDataRoleSwapSpported, uiDataRoleSwapSpported, ""));
                        if (specRev == 2)
                        {
                            // Casting the two-bit value to FRSwap lets ToString supply the text; a
                            // value with no named member prints as its number.
                            FRSwap swap = (FRSwap)FRswap;
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Fast_Role_Swap, FRswap, FRswap, swap.ToString()));
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved25, Reserved25, ""));
                        }
                        else
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved27, Reserved27, ""));

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Voltage, VoltageInmilliVlts, Voltage, "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, ImaxInmilliAmps, OperationalCurrent, "A"));

                        PDOObj.PdoDesc = "FS: " + Voltage.ToString("#.##") + "V " + OperationalCurrent.ToString("#.##") + "A";
                    }
                    else if (uiSupplyType == 1)//Check for Battery Supply
                    {
                        UInt32 VoltageInmilliVlts = ((pdoList[i] >> 20) & 0x3ff);  //29-20
                        UInt32 Min_Voltage = ((pdoList[i] >> 10) & 0x3ff);  //19-10
                        UInt32 OperationPower = ((pdoList[i] >> 0) & 0x3ff);            //9-0

                        //Convert values to Volts and Amps
                        double Volt_MinVoltage = Min_Voltage * 0.05;
                        double Voltage = VoltageInmilliVlts * 0.05;

                        // Operational power counts 250 mW steps: field 40 gives 10 W.
                        double OpPowInWatts = OperationPower * 0.25;

                        // Here the Supply_Type element's converted value is the type itself,
                        // unlike the source battery and variable branches, which pass 0.
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, uiSupplyType, uiSupplyType, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, VoltageInmilliVlts, Voltage, "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, Min_Voltage, Volt_MinVoltage, "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Max_Power, OperationPower, OpPowInWatts, "W"));
                        PDOObj.PdoDesc = "BS: (" + Volt_MinVoltage.ToString("#.##") + "~" + Voltage.ToString("#.##") + ")V " + OpPowInWatts.ToString("#.###") + "W";
                    }
                    else if (uiSupplyType == 2)//Check for Variable Supply
                    {
                        UInt32 VoltageInmilliVlts = ((pdoList[i] >> 20) & 0x3ff);  //29-20
                        UInt32 Min_Voltage = ((pdoList[i] >> 10) & 0x3ff);  //19-10
                        UInt32 OperationCurrent = ((pdoList[i] >> 0) & 0x3ff);            //9-0

                        //Convert values to Volts and Amps
                        double Volt_MinVoltage = Min_Voltage * 0.05;
                        double Voltage = VoltageInmilliVlts * 0.05;

                        // The operational current field counts 10 mA steps: field 200 gives 2.0 A.
                        double OpCurrent = (OperationCurrent) * 0.01;

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, uiSupplyType, uiSupplyType, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, VoltageInmilliVlts, Voltage, "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, Min_Voltage, Volt_MinVoltage, "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, OperationCurrent, OpCurrent, "A"));
                        PDOObj.PdoDesc = "VS: (" + Volt_MinVoltage.ToString("#.##") + "~" + Voltage.ToString("#.##") + ")V " + OpCurrent.ToString("#.##") + "A";
                    }
                    else if (uiSupplyType == 3)
                    {
                        //Bit Programmable Power Supply
                        UInt32 Programmable_Power_Supply = ((pdoList[i] >> 28) & 0x3);

                        //Bit 27-25
                        UInt32 Reserved3 = ((pdoList[i] >> 25) & 0x7);

                        //PPS Maximum Voltage in 100 mV increments
                        UInt32 MaxVoltageInmilliVlts = ((pdoList[i] >> 17) & (0xff));  //17-24
                        // Uses the same PPS encoding as ProgrammablePowerSupply, but the bits
                        // 29-28 selector is not checked, so every type-3 word is decoded with this
                        // layout. Example: maximum field 210 gives 21.0 V.
                        double MaxVoltage = MaxVoltageInmilliVlts * 0.1;

                        //Bit 16 Reserved
                        UInt32 Reserved16 = ((pdoList[i] >> 16) & (0x1));  //16

                        //PPS Minimum Voltage in 100 mV increments                    
                        UInt32 MinVoltageInmilliVlts = ((pdoList[i] >> 8) & (0xff));  //8-15
                        double MinVoltage = MinVoltageInmilliVlts * 0.1;

                        UInt32 Reserved8 = ((pdoList[i] >> 7) & (0x1));  //7

                        //PPS Operational Current in 50 mA increments
                        UInt32 OperationalCurrentInmilliAmps = ((pdoList[i] >> 0) & (0x7f));  //0-6
                        // Bits 6-0 hold operational current in 50 mA steps: field 30 gives 1.5 A.
                        double OperationalCurrent = OperationalCurrentInmilliAmps * 0.05;


                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, uiSupplyType, uiSupplyType, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Programmable_Power_Supply, Programmable_Power_Supply, Programmable_Power_Supply, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved3, Reserved3, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, MaxVoltageInmilliVlts, MaxVoltage, "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved16, Reserved16, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, MinVoltageInmilliVlts, MinVoltage, "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved8, Reserved8, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, OperationalCurrentInmilliAmps, OperationalCurrent, "A"));

                        // The description starts with "VS:", the same prefix as variable-supply
                        // entries; the Supply_Type element, whose value is 3, marks a programmable
                        // entry.
                        PDOObj.PdoDesc = "VS: (" + MinVoltage.ToString("#.##") + "~" + MaxVoltage.ToString("#.##") + ")V " + OperationalCurrent.ToString("#.##") + "A";
                    }
                    else
                    {
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, pdoList[i], 0, ""));
                        PDOObj.PdoDesc = "Reserved";
                    }
                    lstPdoData.Add(PDOObj);
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetSnkCap_PdoDataList()" + x, null);
            }
            return lstPdoData;
        }
        #endregion

        #region Request
        //PD spec 3.0 - Page # 139
        //PD spec 2.0 - Page # 181
        private List<PDOData> GetRequest_PdoDataList(List<UInt32> pdoList, UInt32 specRev)
        {
            // Decodes Request data objects, one entry per word. Through the shared source
            // capability list, the object position selects which layout applies: fixed and
            // variable share one, battery uses power fields, and augmented uses output voltage and
            // current.
            List<PDOData> lstPdoData = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData PDOObj = new PDOData("");
                    PDOObj.PdoRawData = pdoList[i];
                    // The object position in bits 30-28 is 1-based. Position 0, or a position
                    // beyond the stored capabilities, falls back to Fixed in
                    // Get_Supplytype_PDOind. If no Source Capabilities message has been decoded
                    // since the list was last cleared, every position resolves to Fixed.
                    UInt32 objPos = (pdoList[i] >> 28) & 0x7;

                    //Get the Supply Type - corresponding to the obj position
                    PowerSupplyType suplyType = Get_Supplytype_PDOind(UsbPDHelper.m_src_capList, objPos);

                    // Fixed and variable requests share a layout: bit 27 GiveBack, bit 26
                    // capability mismatch, bit 25 USB communications, bit 24 no USB suspend,
                    // operating current in bits 19-10, and maximum or minimum current in bits 9-0,
                    // both in 10 mA steps.
                    if ((suplyType == PowerSupplyType.Fixed) || (suplyType == PowerSupplyType.Variable))
                    {
                        //Bit 31 - Reserved
                        UInt32 Reserved31 = ((pdoList[i] >> 31) & 0x1);

                        //Bit 27 is GiveBackFlag
                        UInt32 GiveBackFlag = ((pdoList[i] >> 27) & 0x1);

                        //Bit 26 is //CapabilityMismatch
                        UInt32 CapabilityMismatch = ((pdoList[i] >> 26) & 0x1);

                        //Bit 25 //USB_CommCapable
                        UInt32 USB_CommCapable = ((pdoList[i] >> 25) & 0x1);

                        //Bit 24 // NoUSB_Suspend
                        UInt32 NoUSB_Suspend = ((pdoList[i] >> 24) & 0x1);

                        //Bit 23 // Unchunked Extended Msg Supported
                        UInt32 UnchunkedExtMsg = ((pdoList[i] >> 23) & 0x1);

                        //Bit 23-20 // reserveed
                        UInt32 reserved19 = ((pdoList[i] >> 20) & 0xf);//23,22,21,20
                        // As in the capabilities decoders, bit 23 is the
                        // unchunked-extended-message flag for specRev 2 and part of a four-bit
                        // reserved field otherwise. Both widths are computed, and one is emitted.
                        UInt32 reserved22 = ((pdoList[i] >> 20) & 0x7);//22,21,20

                        //Bit 19-10 //OperatingCurrentInmilliAmps
                        UInt32 OperatingCurrentInmilliAmps = ((pdoList[i] >> 10) & 0x3ff);

                        //Bit 9-0 //MaxCurrentInmilliAmps
                        UInt32 MaxCurrentInmilliAmps = ((pdoList[i] >> 0) & 0x3ff);

                        //Convert values to Volts and Amps
                        double Current_Operational = (OperatingCurrentInmilliAmps * 10) / 1000.0;
                        // Example: operating field 150 and limit field 300 give 1.5 A and 3.0 A.
                        double Cur = (MaxCurrentInmilliAmps * 10) / 1000.0;

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved31, Reserved31, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPos, objPos, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Give_Back_Flag, GiveBackFlag, GiveBackFlag, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, CapabilityMismatch, CapabilityMismatch, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, USB_CommCapable, USB_CommCapable, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, NoUSB_Suspend, NoUSB_Suspend, ""));

                        if (specRev == 2)
                        {
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, UnchunkedExtMsg, UnchunkedExtMsg, ""));
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved22, reserved22, ""));
                        }
                        else
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved19, reserved19, ""));

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, OperatingCurrentInmilliAmps, Current_Operational, "A"));

                        // With GiveBack set, bits 9-0 are reported as a minimum current instead of
                        // a maximum; the value and scaling are unchanged.
                        if (GiveBackFlag == 0)
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Max_Current, MaxCurrentInmilliAmps, Cur, "A"));
                        else
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Min_Current, MaxCurrentInmilliAmps, Cur, "A"));

                        // Example: "PDO#1; Operational current = 1.5A".
                        PDOObj.PdoDesc = "PDO#" + objPos.ToString() + "; Operational current = " + Current_Operational.ToString("#.##") + "A";
                    }
                    else if (suplyType == PowerSupplyType.Battery)
                    {
                        //Bit 31 - Reserved
                        UInt32 Reserved31 = ((pdoList[i] >> 31) & 0x1);

                        //Bit 27 is GiveBackFlag
                        UInt32 GiveBackFlag = ((pdoList[i] >> 27) & 0x1);

                        //Bit 26 is //CapabilityMismatch
                        UInt32 CapabilityMismatch = ((pdoList[i] >> 26) & 0x1);

                        //Bit 25 //USB_CommCapable
                        UInt32 USB_CommCapable = ((pdoList[i] >> 25) & 0x1);

                        //Bit 24 // NoUSB_Suspend
                        UInt32 NoUSB_Suspend = ((pdoList[i] >> 24) & 0x1);

                        //Bit 23 // Unchunked Extended Msg Supported
                        UInt32 UnchunkedExtMsg = ((pdoList[i] >> 23) & 0x1);

                        //Bit 23-20 // reserveed
                        UInt32 reserved19 = ((pdoList[i] >> 20) & 0xf); //23,22,21,20
                        // Battery request: bits 19-10 and 9-0 hold operating and maximum power in
                        // 250 mW steps, at the same bit positions the fixed layout uses for
                        // currents.
                        UInt32 reserved22 = ((pdoList[i] >> 20) & 0x7); //22,21,20

                        //Bit 19-10 //OperatingCurrentInmilliAmps
                        UInt32 OperatingCurrentInmilliAmps = ((pdoList[i] >> 10) & 0x3ff);

                        //Bit 9-0 //MaxCurrentInmilliAmps
                        UInt32 MaxCurrentInmilliAmps = ((pdoList[i] >> 0) & 0x3ff);

                        //Convert values to Volts and Amps
                        double Current_Operational = (OperatingCurrentInmilliAmps * 0.25);
                        // Example: fields 40 and 60 give 10 W and 15 W.
                        double Cur = (MaxCurrentInmilliAmps * 0.25);

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved31, Reserved31, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPos, objPos, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Give_Back_Flag, GiveBackFlag, GiveBackFlag, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, CapabilityMismatch, CapabilityMismatch, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, USB_CommCapable, USB_CommCapable, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, NoUSB_Suspend, NoUSB_Suspend, ""));

                        if (specRev == 2)
                        {
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, UnchunkedExtMsg, UnchunkedExtMsg, ""));
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved22, reserved22, ""));
                        }
                        else
                            PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved19, reserved19, ""));

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Operational_Power, OperatingCurrentInmilliAmps, Current_Operational, "A"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Max_Power, MaxCurrentInmilliAmps, Cur, "A"));

                        // The description shows up to three decimals, for example "PDO#2;
                        // Operational Power = 10W".
                        PDOObj.PdoDesc = "PDO#" + objPos.ToString() + "; Operational Power = " + Current_Operational.ToString("#.###") + "W";
                    }
                    else if (suplyType == PowerSupplyType.Augmented_PDO)
                    {
                        #region "Request - APDO"
                        /*********************Request - Page# 91 - PD spec 3.0*************************/
                        //Bit 31 is reserved
                        UInt32 Reserved31 = ((pdoList[i] >> 31) & 0x1);

                        //Bit 27 is Reserved
                        UInt32 Reserved27 = ((pdoList[i] >> 27) & 0x1);

                        //Bit 26 is //CapabilityMismatch
                        UInt32 CapabilityMismatch = ((pdoList[i] >> 26) & 0x1);

                        //Bit 25 //USB_CommCapable
                        UInt32 USB_CommCapable = ((pdoList[i] >> 25) & 0x1);

                        //Bit 24 // NoUSB_Suspend
                        UInt32 NoUSB_Suspend = ((pdoList[i] >> 24) & 0x1);

                        //Bit 23 // Unchunked Extended Msg Supported
                        UInt32 UnchunkedExtMsg = ((pdoList[i] >> 23) & 0x1);

                        //Bit 22-20 // reserveed                        
                        UInt32 Reserved22 = ((pdoList[i] >> 20) & 0x7); //22,21,20

                        //Bit 19-9 // Output Voltage in 20mV increments
                        UInt32 OutputVoltage = ((pdoList[i] >> 9) & 0x7ff); //19-9

                        //Bit 8-7 //Reserved
                        UInt32 Reserved8 = ((pdoList[i] >> 7) & 0x3);

                        //Bit 6-0 // Operating Current in 50 mA increments
                        UInt32 OperatingCurrentInmilliAmps = ((pdoList[i] >> 0) & 0x7f);


                        // Programmable request: bit 27 is reserved rather than GiveBack, output
                        // voltage is in bits 19-9 in 20 mV steps, and operating current is in bits
                        // 6-0 in 50 mA steps. There is no specRev branch, so the unchunked flag is
                        // always reported. Example: output field 450 and current field 60 give 9.0
                        // V and 3.0 A.
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved31, Reserved31, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPos, objPos, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved27, Reserved27, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, CapabilityMismatch, CapabilityMismatch, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, USB_CommCapable, USB_CommCapable, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, NoUSB_Suspend, NoUSB_Suspend, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, UnchunkedExtMsg, UnchunkedExtMsg, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved22, Reserved22, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Voltage, OutputVoltage, (OutputVoltage * 0.02), "V"));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved8, Reserved8, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, OperatingCurrentInmilliAmps, (OperatingCurrentInmilliAmps * 0.05), "A"));

                        // For the fields above, the description reads "PDO#3; O/p volt =
                        // 9V;Operating Current=3A".
                        PDOObj.PdoDesc = "PDO#" + objPos.ToString() + "; O/p volt = " + (OutputVoltage * 0.02).ToString("#.##") + "V;Operating Current=" + (OperatingCurrentInmilliAmps * 0.05).ToString("#.##") + "A";

                        #endregion
                    }
                    else
                    {
                        // Any supply type returned by UsbPDHelper.GetSupplyType other than fixed,
                        // variable, battery or augmented lands here, and the whole word is shown
                        // as reserved.
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, pdoList[i], 0, ""));
                        PDOObj.PdoDesc = "Reserved";
                    }
                    lstPdoData.Add(PDOObj);
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetRequest_PdoDataList() -> ", x);
            }
            return lstPdoData;
        }
        #endregion

        #region BIST
        //PD spec - Page # 155
        private List<PDOData> GetBIST_PdoDataList(List<UInt32> pdoList, UInt32 specRev)
        {
            // Decodes BIST data objects, with the test type in bits 31-28. With specRev 2, only
            // types 0x5 and 0x8 get names, and bits 27-0 are reported as one reserved field.
            // Otherwise the type is cast to BIST_TYPE, bits 27-16 are reserved, and bits 15-0 are
            // an error counter.
            List<PDOData> lstPdoData = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    UInt32 uiBISTType = ((pdoList[i] >> 28) & 0xf); //bits 31-28

                    PDOData PDOObj = new PDOData("");
                    PDOObj.PdoRawData = pdoList[i];
                    //Check for BIST Carrier Mode - BIST Type 0101b
                    //BIST Test Data - 1000b

                    UInt32 Reserved16 = ((pdoList[i] >> 16) & 0xfff);
                    // Reserved16 covers bits 27-16, this covers bits 27-0 and BISTErrorCounter
                    // covers bits 15-0, so the three overlap; each revision branch uses its own
                    // subset.
                    UInt32 Reserved31 = ((pdoList[i] >> 0) & 0xfffffff);
                    UInt32 BISTErrorCounter = ((pdoList[i] >> 0) & 0xffff);

                    // Default text for revision 2 types other than the two named ones.
                    string bisttype = "Reserved";
                    if (specRev == 2)
                    {
                        if (uiBISTType == 0x5)
                        {
                            bisttype = BIST_TYPE.BIST_Carrier_Mode0.ToString();
                        }
                        if (uiBISTType == 0x8)
                        {
                            bisttype = BIST_TYPE.BIST_Test_Data.ToString();
                        }

                        PDOObj.PdoDesc = bisttype;
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.BIST_TYPE, uiBISTType, uiBISTType, bisttype));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved31, Reserved31, ""));
                    }
                    else
                    {
                        // Any four-bit value is accepted; one without a named BIST_TYPE member
                        // prints as its number.
                        BIST_TYPE enBistType = (BIST_TYPE)uiBISTType;
                        PDOObj.PdoDesc = enBistType.ToString();

                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.BIST_TYPE, uiBISTType, uiBISTType, enBistType.ToString()));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved16, Reserved16, ""));
                        PDOObj.ElementList.Add(new PDOElement(PDOEnum.BIST_Counter, BISTErrorCounter, BISTErrorCounter, ""));
                    }
                    lstPdoData.Add(PDOObj);
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetBIST_PdoDataList() -> ", x);
            }
            return lstPdoData;
        }
        #endregion

        #region Vendor Defined
        //PD Spec - Page # 158
        private List<PDOData> GetVDM_PdoDataList(List<UInt32> pdoList,UInt32 SpecRev)
        {
            // Decodes a Vendor Defined message. Word 0 is the VDM header, and bit 15 selects
            // unstructured (0) or structured (1). Unstructured messages from the vendor ID in
            // Quick_chargeVendorID go to GetQuickChargePDOLst; other unstructured messages list
            // the header fields and show later words as hex. Structured messages decode the
            // header, then interpret the following words according to the command. An empty list
            // gives an empty result.
            List<PDOData> PDOLst = new List<PDOData>();
            try
            {
                if (pdoList.Count > 0)
                {
                    UInt32 vdmtype = (pdoList[0] >> 15) & 0x1; //15

                    if (vdmtype == 0)
                    {
                        /**** Unstructured VDM ****/
                        UInt32 Quick_chargeVendorID = 0x5c6;
                        // Bits 31-16 of the header are compared with Quick_chargeVendorID to route
                        // unstructured messages to the charger-specific decoder.
                        UInt32 vendorid = (pdoList[0] >> 16) & 0xFFFF;
                        // In an unstructured header, bits 14-0 are vendor-specific and are shown
                        // without interpretation.
                        UInt32 data = (pdoList[0] >> 0) & 0x7FFF; //14 -0
                        if (vendorid == Quick_chargeVendorID)
                        {
                            PDOLst = GetQuickChargePDOLst(pdoList);
                        }
                        else
                        {
                            string Strpdodesc = "UnStructured VDM: " + UsbPDHelper.GetHexString(pdoList[0], 32);
                            PDOData pdoDataObj = new PDOData(Strpdodesc);

                            pdoDataObj.PdoRawData = pdoList[0];
                            pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, vendorid, vendorid, ""));
                            pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.VDM_Type, vdmtype, vdmtype, "UnStructured VDM"));
                            pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.Vendor_Use, data, data, ""));
                            PDOLst.Add(pdoDataObj);

                            // Words after the header have no meaning known to this decoder, so
                            // each is listed only as hex under a 1-based VDO number.
                            for (int i = 1; i < pdoList.Count; i++)
                            {
                                Strpdodesc = "VDO" + i.ToString() + ": " + UsbPDHelper.GetHexString(pdoList[i], 32);
                                PDOData PDOobj = new PDOData(Strpdodesc);
                                PDOLst.Add(PDOobj);
                            }
                        }
                    }
                    else
                    {
                        /**** Structured VDM ****/
                        UInt32 vendorid = 0;
                        VDM_CMD vdmcmd = VDM_CMD.Unknown;
                        VDM_CMD_Type vdmcmdtype=VDM_CMD_Type.UNKNOWN;
                        VDM_PRODUCT_Type prodtype = VDM_PRODUCT_Type.Undefined;

                        if (pdoList.Count > 0)
                        {
                            PDOData pdoDataObj = new PDOData("");

                            pdoDataObj.PdoRawData = pdoList[0];

                            // Structured header fields: vendor ID bits 31-16, version bits 14-13,
                            // reserved bits 12-11, object position bits 10-8, command type bits
                            // 7-6, reserved bit 5, command bits 4-0.
                            UInt32 vendor_id = (pdoList[0] >> 16) & 0xFFFF; //31 -16
                            // Copied to the outer variable so the Discover Mode and Attention
                            // branches can test the vendor ID after this block.
                            vendorid = vendor_id;
                            UInt32 vdm_version = (pdoList[0] >> 13) & 0x3;  //14-13
                            UInt32 Reserved11 = (pdoList[0] >> 11) & 0x3;   //12-11
                            UInt32 objPos = (pdoList[0] >> 8) & 0x7;        //10-8
                            UInt32 reqresp = (pdoList[0] >> 6) & 0x3;       //7-6
                            UInt32 Reserved5 = (pdoList[0] >> 5) & 0x1;     //5
                            UInt32 vdmcmdreq = (pdoList[0] >> 0) & 0x1F;    //0-4

                            // Version field 0 reads as 1.0, 1 as 2.0, and 2 or 3 as Reserved.
                            String Strver = "Version 1.0";
                            if (vdm_version == 1)
                                Strver = "Version 2.0";
                            else if (vdm_version > 1)
                                Strver = "Reserved";

                            // Command type 0 is the initiator; 1, 2 and 3 are responder ACK, NAK
                            // and BUSY.
                            String strreqrep = "Initiator";
                            vdmcmdtype = VDM_CMD_Type.Initiator;
                            if (reqresp == 1)
                            {
                                vdmcmdtype = VDM_CMD_Type.Responder_ACK;
                                strreqrep = "ACK";
                            }
                            else if (reqresp == 2)
                            {
                                vdmcmdtype = VDM_CMD_Type.Responder_NAK;
                                strreqrep = "NAK";
                            }
                            else if (reqresp == 3)
                            {
                                vdmcmdtype = VDM_CMD_Type.Responder_BUSY;
                                strreqrep = "BUSY";
                            }

                            String Strvdmcmd = "Reserved";

                            vdmcmd = VDM_CMD.Reserved;
                            // UsbPDHelper.GetVDMCommandEnum maps the five-bit command. The result
                            // decides how the words after the header are decoded below, whatever
                            // the command type.
                            vdmcmd = UsbPDHelper.GetVDMCommandEnum(vdmcmdreq);
                            // Underscores become spaces for display, so Discover_ID shows as
                            // "Discover ID".
                            Strvdmcmd = vdmcmd.ToString().Replace("_", " ");

                            // The description joins the command, the command type and the header
                            // in hex.
                            pdoDataObj.PdoDesc = Strvdmcmd + ";" + strreqrep + "; " + UsbPDHelper.GetHexString(pdoList[0], 32);
                            pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, vendor_id, vendor_id, ""));
                            pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.VDM_Type, vdmtype, vdmtype, "Structured VDM"));
                            pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.VDM_Version, vdm_version, vdm_version, Strver));
                            pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved11, Reserved11, ""));
                            pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPos, objPos, ""));
                            pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.Command_Type, reqresp, reqresp, strreqrep));
                            pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved5, Reserved5, ""));
                            pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.Command, vdmcmdreq, vdmcmdreq, Strvdmcmd));

                            PDOLst.Add(pdoDataObj);
                        }

                        // Only a header followed by data words reaches the command-specific
                        // decoding; a header-only message returns the single header entry.
                        if (pdoList.Count > 1)
                        {
                            // Discover ID: word 1 is the ID header, word 2 the cert stat VDO, word
                            // 3 the product VDO, and word 4 a product-type VDO chosen from the ID
                            // header. Any further words are shown as hex.
                            if (vdmcmd == VDM_CMD.Discover_ID)
                            {
                                for (int i = 1; i < pdoList.Count; i++)
                                {
                                    // prodtype is set by the word 1 call and read when i reaches
                                    // 4; the loop order guarantees word 1 is decoded first.
                                    if (i == 1)
                                        PDOLst.Add(GetVDM_DISCOV_ID_Responder_PDO2(pdoList[i], out prodtype, SpecRev));
                                    else if (i == 2)
                                        PDOLst.Add(GetVDM_DISCOV_ID_RES_CertStat_PDO3(pdoList[i], SpecRev));
                                    else if (i == 3)
                                        PDOLst.Add(GetVDM_DISCOV_ID_RES_ProductVDO_PDO4(pdoList[i]));
                                    else if (i == 4)
                                    {
                                        // With specRev 2, active and passive cables use separate
                                        // decoders; otherwise both cable types use the passive
                                        // decoder. A product type that matches none of these adds
                                        // no entry for word 4.
                                        if (SpecRev == 2)
                                        {
                                            if (prodtype == VDM_PRODUCT_Type.Passive_Cable)
                                                PDOLst.Add(GetVDM_DISCOV_ID_RES_PassiveCable(pdoList[i], SpecRev));
                                            else if (prodtype == VDM_PRODUCT_Type.Active_Cable)
                                                PDOLst.Add(GetVDM_DISCOV_ID_RES_ActiveCable(pdoList[i], SpecRev));
                                            else if (prodtype == VDM_PRODUCT_Type.AMA)
                                                PDOLst.Add(GetVDM_DISCOV_ID_RES_AMA(pdoList[i], SpecRev));
                                        }
                                        else
                                        {
                                            if (prodtype == VDM_PRODUCT_Type.Passive_Cable || prodtype == VDM_PRODUCT_Type.Active_Cable)
                                                PDOLst.Add(GetVDM_DISCOV_ID_RES_PassiveCable(pdoList[i], SpecRev));
                                            else if (prodtype == VDM_PRODUCT_Type.AMA)
                                                PDOLst.Add(GetVDM_DISCOV_ID_RES_AMA(pdoList[i], SpecRev));
                                        }
                                    }
                                    else
                                    {
                                        PDOData PDOobj = new PDOData("");
                                        // Numbered from 1 with the header as PDO1, so word index 5
                                        // shows as "PDO6: 0x" followed by eight zero-padded hex
                                        // digits.
                                        PDOobj.PdoDesc = "PDO" + (i + 1).ToString() + ": 0x" + pdoList[i].ToString("X").PadLeft(8, '0');
                                        PDOLst.Add(PDOobj);
                                    }
                                }
                            }
                            else if (vdmcmd == VDM_CMD.Discover_SVID)
                            {
                                // ind counts SVIDs across all words, so each word's upper half
                                // gets the next SVID number and its lower half the one after.
                                // Words 1 and 2 yield SVID1 to SVID4.
                                int ind = 0;
                                for (int i = 1; i < pdoList.Count; i++)
                                {
                                    UInt32 vdo1Val = (pdoList[i] >> 16) & 0xFFFF;
                                    UInt32 vdo2 = (pdoList[i] >> 0) & 0xFFFF;

                                    string vdo1 = UsbPDHelper.GetHexString(vdo1Val, 16);
                                    string vdo2str = UsbPDHelper.GetHexString(vdo2, 16);
                                    string PDODesc = "VDO " + i.ToString() + ": " + UsbPDHelper.GetHexString(pdoList[i], 32);

                                    PDOData pdoDataObj = new PDOData(PDODesc);
                                    pdoDataObj.PdoRawData = pdoList[i];
                                    pdoDataObj.ElementList.Add(new PDOElement(GetSVIDEnum(ind), vdo1Val, vdo1Val, vdo1));
                                    ind++;
                                    pdoDataObj.ElementList.Add(new PDOElement(GetSVIDEnum(ind), vdo2, vdo2, vdo2str));
                                    ind++;

                                    PDOLst.Add(pdoDataObj);
                                }
                            }
                            else if (vdmcmd == VDM_CMD.Discover_Mode)
                            {
                                // One mode per word. ind advances only for words not sent to the
                                // DP capabilities decoder, so generic mode numbering continues
                                // without gaps.
                                int ind = 0;
                                for (int i = 1; i < pdoList.Count; i++)
                                {
                                    UInt32 Mode = pdoList[i];
                                    // Vendor ID 0xff01 routes each mode word to
                                    // GetVDM_DP_Capabilities_InDiscoverModeResponse instead of a
                                    // generic mode entry.
                                    if (vendorid == 0xff01)
                                    {
                                        UInt32 modeValue = (pdoList[i]);
                                        PDOLst.Add(GetVDM_DP_Capabilities_InDiscoverModeResponse(modeValue));
                                    }
                                    else
                                    {
                                        string strmode = UsbPDHelper.GetHexString(Mode, 32);

                                        string PDODesc = "Mode " + i.ToString() + ": " + UsbPDHelper.GetHexString(pdoList[i], 32);
                                        PDOData pdoDataObj = new PDOData(PDODesc);
                                        pdoDataObj.PdoRawData = pdoList[i];
                                        pdoDataObj.ElementList.Add(new PDOElement(GetModeEnum(ind), Mode, Mode, strmode));
                                        ind++;

                                        PDOLst.Add(pdoDataObj);
                                    }
                                }
                            }
                            else if (vdmcmd == VDM_CMD.Attention)
                            {
                                // For vendor ID 0xff01, only word 1 is decoded, as a DP status
                                // update; any further words add no entries.
                                if (vendorid == 0xff01)
                                {
                                    PDOLst.Add(GetVDM_DP_StatusUpdate(pdoList[1]));
                                }
                                else
                                {
                                    // Attention data from other vendor IDs is shown as hex,
                                    // numbered from PDO2.
                                    for (int i = 1; i < pdoList.Count; i++)
                                    {
                                        PDOData PDOobj = new PDOData("");
                                        PDOobj.PdoRawData = pdoList[i];
                                        PDOobj.PdoDesc = "PDO" + (i + 1).ToString() + ": 0x" + pdoList[i].ToString("X").PadLeft(8, '0');
                                        PDOLst.Add(PDOobj);
                                    }
                                }
                            }
                            else if (vdmcmd == VDM_CMD.DP_StatusUpdate)
                            {
                                // DP status update and DP configure commands decode word 1 only,
                                // whatever the vendor ID.
                                UInt32 VDORespVal = pdoList[1];
                                PDOLst.Add(GetVDM_DP_StatusUpdate(VDORespVal));
                            }
                            else if (vdmcmd == VDM_CMD.DP_Configure)
                            {
                                UInt32 VDORespMsg = pdoList[1];
                                PDOLst.Add(GetVDM_DP_Configure(VDORespMsg));
                            }
                        }
                    }
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetBIST_PdoDataList() -> ", x);
            }
            return PDOLst;
        }

        /// <summary>
        /// Decodes the ID Header VDO that follows a Discover ID header, and reports its product
        /// type through prodType so the caller can choose the decoder for word 4. Fields: host
        /// capable bit 31, device capable bit 30, product type bits 29-27, modal bit 26, DFP
        /// product type bits 25-23 (specRev 2 only), reserved bits below those, and vendor ID bits
        /// 15-0.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_Responder_PDO2(UInt32 uiPDO, out VDM_PRODUCT_Type prodType, UInt32 specRev)
        {
            PDOData PDOobj = new PDOData("");
            PDOobj.PdoRawData = uiPDO;
            // Assigned before the try so the out value is defined even if decoding throws; it
            // stays UNKNOWN for product type 7.
            prodType = VDM_PRODUCT_Type.UNKNOWN;
            try
            {
                UInt32 datacapablehost = (uiPDO >> 31) & 0x1; //Bit 31 -- (1 mask)
                UInt32 datacapabledevice = (uiPDO >> 30) & 0x1; //Bit 30 -- (1 mask) 

                UInt32 producttype = (uiPDO >> 27) & 0x7; //Bit 29 27 -- (7 mask)
                UInt32 modalsupport = (uiPDO >> 26) & 0x1; //Bit 26 -- (1 mask)
                UInt32 producttypedfp = (uiPDO >> 23) & 0x7; //Bit 25 23 -- (7 mask)
                // The reserved span is bits 22-16 when specRev is 2 and bits 25-16 otherwise,
                // because the DFP product type exists only in the revision 2 layout.
                UInt32 Reserved = (uiPDO >> 16) & 0x7F; //Bit 22 16
                UInt32 Reserved2 = (uiPDO >> 16) & 0x3ff; //Bit 25 16

                UInt32 vendorID = (uiPDO >> 0) & 0xffff;

                string strhost = "NO";
                if (datacapablehost != 0)
                    strhost = "YES";

                string strdevice = "NO";
                if (datacapabledevice != 0)
                    strdevice = "YES";

                string strmodal = "NO";
                if (modalsupport != 0)
                    strmodal = "YES";

                // Cast first, then replaced with Reserved for 7, so the text for 7 does not depend
                // on whether VDM_PRODUCT_Type names that value.
                string strprodtype = ((VDM_PRODUCT_Type)producttype).ToString();
                if (producttype >= 7)
                    strprodtype = VDM_PRODUCT_Type.Reserved.ToString();

                // Only values 0-6 are passed back; 7 leaves prodType UNKNOWN, so no product-type
                // VDO is decoded for word 4.
                if ((producttype >= 0) && (producttype < 7))
                    prodType = (VDM_PRODUCT_Type)producttype;

                string strprodtypedfp = ((Product_Type_DFP)producttypedfp).ToString();
                if (producttypedfp >= 7)
                    strprodtypedfp = Product_Type_DFP.Reserved.ToString();

                // The vendor name text comes from UsbPDHelper.GetVendorInfo, keyed by the 16-bit
                // ID.
                string vendorstr = UsbPDHelper.GetVendorInfo((int)vendorID);

                String strpdo = "ID Header VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                PDOobj.PdoDesc = strpdo;
                // Elements are added from the low bits to the high bits of the word.
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.USB_Vendor_ID, vendorID, vendorID, vendorstr));
                if (specRev == 2)
                {
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Product_Type, producttypedfp, producttypedfp, strprodtypedfp));
                }
                else
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved2, Reserved2, ""));

                PDOobj.ElementList.Add(new PDOElement(PDOEnum.ModalOperation_supported, modalsupport, modalsupport, strmodal));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Product_Type, producttype, producttype, strprodtype));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Data_Capable_as_USB_Device, datacapabledevice, datacapabledevice, strdevice));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Data_Capable_as_USB_Host, datacapablehost, datacapablehost, strhost));
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_Responder() -> ", x);
            }

            return PDOobj;
        }

        /// <summary>
        /// Decodes the Cert Stat VDO. With specRev 2, all 32 bits form the TID; otherwise the TID
        /// is bits 19-0 and bits 31-20 are reserved.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_CertStat_PDO3(UInt32 uiPDO, UInt32 specRev)
        {
            PDOData PDOobj = new PDOData("");
            PDOobj.PdoRawData = uiPDO;
            try
            {
                UInt32 reserved = (uiPDO >> 20) & 0xfff; //Bit 31-20
                UInt32 tid = (uiPDO >> 0) & 0xfffff; //Bit 19-0
                // The mask keeps every bit, so this equals uiPDO.
                UInt32 tid32bit = (uiPDO >> 0) & 0xffffffff; //Bit 31 - 0

                // GetHexString is called with 20 for the short TID and 32 for the full word,
                // matching each field's bit count.
                String tidstr = UsbPDHelper.GetHexString(tid, 20);
                String tidstr32 = UsbPDHelper.GetHexString(tid32bit, 32);

                String strpdo = "Cert Stat VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                if (specRev == 2)
                {
                    PDOobj.PdoDesc = strpdo;
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.TID, tid32bit, tid32bit, tidstr32));
                }
                else
                {
                    PDOobj.PdoDesc = strpdo;
                    // Structural Vendor ID (TID).
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.TID, tid, tid, tidstr));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, ""));
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_RES_CertStat_PDO3() -> ", x);
            }

            return PDOobj;
        }

        /// <summary>
        /// Decodes the Product VDO: USB product ID in bits 31-16 and bcdDevice in bits 15-0, each
        /// also shown as hex. bcdDevice is added first.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_ProductVDO_PDO4(UInt32 uiPDO)
        {
            PDOData PDOobj = new PDOData("");
            PDOobj.PdoRawData = uiPDO;
            try
            {
                UInt32 prodid = (uiPDO >> 16) & 0xffff; //Bit 31 - Bit 16
                UInt32 bcddevice = (uiPDO >> 0) & 0xffff; //Bit 15 - Bit 0

                String Strprodid = UsbPDHelper.GetHexString(prodid, 16);
                String Strbcddevice = UsbPDHelper.GetHexString(bcddevice, 16);

                String strpdo = "Product VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                PDOobj.PdoDesc = strpdo;
                // Device Version.
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.bcdDevice, bcddevice, bcddevice, Strbcddevice));
                // USB product ID.
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.USB_Product_ID, prodid, prodid, Strprodid));
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_RES_CertStat_PDO3() -> ", x);
            }

            return PDOobj;
        }

        /// <summary>
        /// Decodes a cable VDO for word 4 of Discover ID. Several fields occupy the same bits in
        /// the two layouts, so overlapping extractions are made up front, and each specRev branch
        /// emits only those of its own layout. For example, bits 10-9 become Max_VBUS_Voltage when
        /// specRev is 2 and two directionality flags otherwise.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_PassiveCable(UInt32 uiPDO, UInt32 specRev)
        {
            PDOData PDOobj = new PDOData("");
            PDOobj.PdoRawData = uiPDO;
            try
            {
                UInt32 hw_ver = (uiPDO >> 28) & 0xf; //Bit 28-31;
                UInt32 fw_ver = (uiPDO >> 24) & 0xf; //Bit 24-27;

                // VDO version (bits 23-21) plus reserved bit 20 apply to revision 2; Reserved_20
                // spans bits 23-20 for the other layout.
                UInt32 vdo_ver = (uiPDO >> 21) & 0x7; //Bit 21-23; 
                UInt32 Reserved_20 = (uiPDO >> 20) & 0xf; //Bit 20-23;

                UInt32 txrx2 = (uiPDO >> 20) & 0x1; //Bit 20;
                // Bits 19-18; the text comes from UsbPDHelper.GetCableTypeCtoTypeABC, and the
                // element is labelled TypeC_Plug_To_TypeA_B_C_Captive.
                UInt32 cbltyp = (uiPDO >> 18) & 0x3; //Bit 19-18;
                UInt32 cblloadtyp = (uiPDO >> 17) & 0x1; //Bit 17; c,g or r
                // Bit 17 again: reported as reserved in revision 2 and as plug-or-receptacle in
                // the other layout.
                UInt32 reserved = (uiPDO >> 17) & 0x1; //Bit 17;

                UInt32 cablelat = (uiPDO >> 13) & 0xf; //Bit 13-16; latency
                UInt32 cabletype = (uiPDO >> 11) & 0x3; //Bit 12-11; Electronic or optical
                UInt32 maxVbusVolt = (uiPDO >> 9) & 0x3; //Bit 10-9; Pass thru Volt
                UInt32 Reserved8_7 = (uiPDO >> 7) & 0x3; //Bit 8-7; 

                // Bits 10-7 as four single-bit directionality flags, used only when specRev is not
                // 2. For revision 2, bits 10-9 and 8-7 are read above as two-bit fields.
                UInt32 sstx2dir = (uiPDO >> 10) & 0x1; //Bit 10; 
                UInt32 sstx1dir = (uiPDO >> 9) & 0x1; //Bit 9; SST Tx 1 direction support
                UInt32 ssrx2dir = (uiPDO >> 8) & 0x1; //Bit 8; SST Rx 2 direction support
                UInt32 ssrx1dir = (uiPDO >> 7) & 0x1; //Bit 7; SST Rx 1 direction support

                UInt32 vbuscapbility = (uiPDO >> 5) & 0x3; //Bit 6,5; VBUS current
                // Bits 4-3 as one reserved field for revision 2; the same bits are read singly
                // just below for the other layout.
                UInt32 rise_cons = (uiPDO >> 3) & 0x3; //Bit 4,3; reserved

                UInt32 sop2ctrlr = (uiPDO >> 4) & 0x1; //Bit 4;
                UInt32 vbus = (uiPDO >> 3) & 0x1; //Bit 3;
                UInt32 spd = (uiPDO >> 0) & 0x7; //Bit 2-0; Super speed support

                // Each text comes from a UsbPDHelper lookup keyed by the raw field value.
                string vbuscapbilitystr = UsbPDHelper.GetCableTypeCtoTypeABC((int)cbltyp);
                string cbloadingtypestr = UsbPDHelper.GetCableTypeCtoPlugRecep((int)cblloadtyp);
                string cablelatencystr = UsbPDHelper.GetCableLatency((int)cablelat);
                string cabletypestr = UsbPDHelper.GetCableTerminationType((int)cabletype);
                String vbuscapbilityhal = UsbPDHelper.GetCableVbusCurrentHandlingCap((int)vbuscapbility);
                string spdstr = UsbPDHelper.GetCableSuperSpeedSupported((int)spd);
                string VbusVolStr = UsbPDHelper.GetCableMaximumVbusVoltage((int)maxVbusVolt);

                String strpdo = "Cable VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                PDOobj.PdoDesc = strpdo;
                // Elements are added from the lowest field (speed, bits 2-0) up to the hardware
                // version (bits 31-28), switching per revision where the layouts differ.
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.USB_Superspeed_Signalling_Support, spd, spd, spdstr));
                if (specRev == 2)
                {
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, rise_cons, rise_cons, ""));
                }
                else
                {
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SOP_PP_Controller_present, vbus, vbus, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.VBUS_through_cable, sop2ctrlr, sop2ctrlr, ""));
                }
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.VBUS_Current_Handling_Capability, vbuscapbility, vbuscapbility, vbuscapbilityhal));
                if (specRev == 2)
                {
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Max_VBUS_Voltage, maxVbusVolt, maxVbusVolt, VbusVolStr));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved8_7, Reserved8_7, ""));
                }
                else
                {
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SSRX2_Directionality_Support, ssrx1dir, ssrx1dir, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SSRX1_Directionality_Support, ssrx2dir, ssrx2dir, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SSTX2_Directionality_Support, sstx1dir, sstx1dir, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SSTX1_Directionality_Support, sstx2dir, sstx2dir, ""));
                }
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Cable_Termination_Type, cabletype, cabletype, cabletypestr));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Cable_Latency, cablelat, cablelat, cablelatencystr));
                if (specRev == 2)
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, ""));
                else
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.TypeC_Plug_To_PlugOrReceptacle, cblloadtyp, cblloadtyp, cbloadingtypestr));

                PDOobj.ElementList.Add(new PDOElement(PDOEnum.TypeC_Plug_To_TypeA_B_C_Captive, cbltyp, cbltyp, vbuscapbilitystr));
                if (specRev == 2)
                {
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.VDO_Version, vdo_ver, vdo_ver, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, txrx2, txrx2, ""));
                }
                else
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_20, Reserved_20, ""));

                PDOobj.ElementList.Add(new PDOElement(PDOEnum.FW_Version, fw_ver, fw_ver, ""));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.HW_Version, hw_ver, hw_ver, ""));
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_RES_Cable() -> ", x);
            }

            return PDOobj;
        }

        /// <summary>
        /// Decodes an active cable VDO with the same field positions as the passive decoder. The
        /// bit 4 and bit 3 elements are emitted for both revisions here, rather than only when
        /// specRev is not 2.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_ActiveCable(UInt32 uiPDO, UInt32 specRev)
        {
            PDOData PDOobj = new PDOData("");
            PDOobj.PdoRawData = uiPDO;
            try
            {
                UInt32 hw_ver = (uiPDO >> 28) & 0xf; //Bit 28-31;
                UInt32 fw_ver = (uiPDO >> 24) & 0xf; //Bit 24-27;

                UInt32 vdo_ver = (uiPDO >> 21) & 0x7; //Bit 21-23; 
                UInt32 Reserved_20 = (uiPDO >> 20) & 0xf; //Bit 20-23;

                UInt32 txrx2 = (uiPDO >> 20) & 0x1; //Bit 20;
                UInt32 cbltyp = (uiPDO >> 18) & 0x3; //Bit 19-18;
                UInt32 cblloadtyp = (uiPDO >> 17) & 0x1; //Bit 17; c,g or r
                UInt32 reserved = (uiPDO >> 17) & 0x1; //Bit 17;

                UInt32 cablelat = (uiPDO >> 13) & 0xf; //Bit 13-16; latency
                UInt32 cabletype = (uiPDO >> 11) & 0x3; //Bit 12-11; Electronic or optical
                UInt32 maxVbusVolt = (uiPDO >> 9) & 0x3; //Bit 10-9; Pass thru Volt
                UInt32 Reserved8_7 = (uiPDO >> 7) & 0x3; //Bit 8-7; 

                UInt32 sstx2dir = (uiPDO >> 10) & 0x1; //Bit 10; 
                UInt32 sstx1dir = (uiPDO >> 9) & 0x1; //Bit 9; SST Tx 1 direction support
                UInt32 ssrx2dir = (uiPDO >> 8) & 0x1; //Bit 8; SST Rx 2 direction support
                UInt32 ssrx1dir = (uiPDO >> 7) & 0x1; //Bit 7; SST Rx 1 direction support

                UInt32 vbuscapbility = (uiPDO >> 5) & 0x3; //Bit 6,5; VBUS current

                UInt32 sop2ctrlr = (uiPDO >> 4) & 0x1; //Bit 4;
                UInt32 vbus = (uiPDO >> 3) & 0x1; //Bit 3;
                UInt32 spd = (uiPDO >> 0) & 0x7; //Bit 2-0; Super speed support

                string vbuscapbilitystr = UsbPDHelper.GetCableTypeCtoTypeABC((int)cbltyp);
                string cbloadingtypestr = UsbPDHelper.GetCableTypeCtoPlugRecep((int)cblloadtyp);
                string cablelatencystr = UsbPDHelper.GetCableLatency((int)cablelat);
                string cabletypestr = UsbPDHelper.GetCableTerminationType((int)cabletype);
                String vbuscapbilityhal = UsbPDHelper.GetCableVbusCurrentHandlingCap((int)vbuscapbility);
                string spdstr = UsbPDHelper.GetCableSuperSpeedSupported((int)spd);
                string VbusVolStr = UsbPDHelper.GetCableMaximumVbusVoltage((int)maxVbusVolt);

                String strpdo = "Cable VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                PDOobj.PdoDesc = strpdo;
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.USB_Superspeed_Signalling_Support, spd, spd, spdstr));
                // Emitted whatever the specRev; in the passive cable decoder, revision 2 reports
                // these bits as one reserved field instead.
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.SOP_PP_Controller_present, vbus, vbus, ""));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.VBUS_through_cable, sop2ctrlr, sop2ctrlr, ""));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.VBUS_Current_Handling_Capability, vbuscapbility, vbuscapbility, vbuscapbilityhal));
                if (specRev == 2)
                {
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Max_VBUS_Voltage, maxVbusVolt, maxVbusVolt, VbusVolStr));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved8_7, Reserved8_7, ""));
                }
                else
                {
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SSRX2_Directionality_Support, ssrx1dir, ssrx1dir, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SSRX1_Directionality_Support, ssrx2dir, ssrx2dir, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SSTX2_Directionality_Support, sstx1dir, sstx1dir, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SSTX1_Directionality_Support, sstx2dir, sstx2dir, ""));
                }
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Cable_Termination_Type, cabletype, cabletype, cabletypestr));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Cable_Latency, cablelat, cablelat, cablelatencystr));
                if (specRev == 2)
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, ""));
                else
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.TypeC_Plug_To_PlugOrReceptacle, cblloadtyp, cblloadtyp, cbloadingtypestr));


                PDOobj.ElementList.Add(new PDOElement(PDOEnum.TypeC_Plug_To_TypeA_B_C_Captive, cbltyp, cbltyp, vbuscapbilitystr));
                if (specRev == 2)
                {
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.VDO_Version, vdo_ver, vdo_ver, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, txrx2, txrx2, ""));
                }
                else
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_20, Reserved_20, ""));


                PDOobj.ElementList.Add(new PDOElement(PDOEnum.FW_Version, fw_ver, fw_ver, ""));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.HW_Version, hw_ver, hw_ver, ""));
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_RES_Cable() -> ", x);
            }

            return PDOobj;
        }

        /// <summary>
        /// Decodes an AMA VDO. Versions sit in bits 31-28, 27-24 and 23-21, VCONN power in bits
        /// 7-5, VCONN and VBUS required in bits 4 and 3, and speed in bits 2-0. With specRev 2,
        /// bits 20-8 are one reserved field; otherwise bits 11-8 are directionality flags and bits
        /// 23-12 are reported as reserved.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_AMA(UInt32 uiPDO, UInt32 SpecRev)
        {
            PDOData PDOobj = new PDOData("");
            PDOobj.PdoRawData = uiPDO;
            try
            {
                UInt32 hw_ver = (uiPDO >> 28) & 0xf; //Bits 31 - 28
                UInt32 fw_ver = (uiPDO >> 24) & 0xf; //Bits 24 - 27
                UInt32 vdo_ver = (uiPDO >> 21) & 0x7; //Bits 23 - 21
                // The reserved span for revision 2. rfd below covers bits 23-12 for the other
                // layout and overlaps the version field.
                UInt32 Reserved19_then8 = (uiPDO >> 8) & 0x1fff; //Bits 20 - 8

                UInt32 rfd = (uiPDO >> 12) & 0xfff; //Bits 23 - 12
                UInt32 txrx2 = (uiPDO >> 11) & 0x1; //Bit 11
                UInt32 txrx1 = (uiPDO >> 10) & 0x1; //Bit 10
                UInt32 rxtx2 = (uiPDO >> 9) & 0x1; //Bit 9
                UInt32 rxtx1 = (uiPDO >> 8) & 0x1; //Bit 8

                UInt32 vconnpwr = (uiPDO >> 5) & 0x7; //Bit 7 - 5
                UInt32 vcon_req = (uiPDO >> 4) & 0x1; //Bit 4
                UInt32 vbus_req = (uiPDO >> 3) & 0x1; //Bit 3
                UInt32 spd = (uiPDO >> 0) & 0x7; //Bit 2-0

                // The VCONN power and speed texts come from UsbPDHelper lookups keyed by the raw
                // three-bit values.
                String Strvconpwr = UsbPDHelper.GetAMA_VCONN_Power((int)vconnpwr);
                string spdstr = UsbPDHelper.GetAMA_SuperSpeedSupported((int)spd);

                String strpdo = "AMA VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                PDOobj.PdoDesc = strpdo;
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.USB_Superspeed_Signalling_Support, spd, spd, spdstr));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.VBUS_Required, vbus_req, vbus_req, ""));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.VCONN_Required, vcon_req, vcon_req, ""));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.VCONN_Power, vconnpwr, vconnpwr, Strvconpwr));

                if (SpecRev == 2)
                {
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved19_then8, Reserved19_then8, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.VDO_Version, vdo_ver, vdo_ver, ""));
                }
                else
                {
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SSRX2_Directionality_Support, rxtx1, rxtx1, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SSRX1_Directionality_Support, rxtx2, rxtx2, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SSTX2_Directionality_Support, txrx1, txrx1, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.SSTX1_Directionality_Support, txrx2, txrx2, ""));
                    PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, rfd, rfd, ""));
                }

                PDOobj.ElementList.Add(new PDOElement(PDOEnum.FW_Version, fw_ver, fw_ver, ""));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.HW_Version, hw_ver, hw_ver, ""));
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_RES_AMA() -> ", x);
            }

            return PDOobj;
        }

        /// <summary>
        /// Decodes a DP status update VDO bit by bit: connection state in bits 1-0; single flags in
        /// bits 2-8 for low power, adaptor enabled, multi-function preference, USB configuration
        /// request, exit request, HPD state and IRQ_HPD; bits 31-9 reserved. Each field gets fixed
        /// text for its value.
        /// </summary>
        private PDOData GetVDM_DP_StatusUpdate(UInt32 uiPDO)
        {
            PDOData PDOobj = new PDOData("");
            PDOobj.PdoRawData = uiPDO;
            try
            {
                // Connection field: 0 neither, 1 DFP_D, 2 UFP_D, 3 both. The default text below
                // covers 0.
                UInt32 DFP_D_UFP_D_Connected = (uiPDO >> 00) & 0x3;
                UInt32 LowPower = (uiPDO >> 2) & 0x1;
                UInt32 Adapter_Func = (uiPDO >> 3) & 0x1;
                UInt32 Multi_Func = (uiPDO >> 4) & 0x1;
                UInt32 USB_Config = (uiPDO >> 5) & 0x1;
                UInt32 ExitMode = (uiPDO >> 6) & 0x1;
                UInt32 HPD_State = (uiPDO >> 7) & 0x1;
                UInt32 IRQ_HPD = (uiPDO >> 8) & 0x1;
                // Mask 0x7FFFFF keeps the 23 bits 31-9 after the shift.
                UInt32 Reserved = (uiPDO >> 9) & 0x7FFFFF;

                string StrDFPD_UFPD_Connected = "Neither DFP_D nor UFP_D is connected, or adaptor is diabled";
                if (DFP_D_UFP_D_Connected == 1)
                    StrDFPD_UFPD_Connected = "DFP_D is connected";
                else if (DFP_D_UFP_D_Connected == 2)
                    StrDFPD_UFPD_Connected = "UFP_D is connected";
                else if (DFP_D_UFP_D_Connected == 3)
                    StrDFPD_UFPD_Connected = "Both DFP_D and UFP_D are connected";

                string StrLowPower = "Adaptor is functioning normally or is disabled";
                if (LowPower == 1)
                    StrLowPower = "Adaptor has detected low power and disabled a DisplayPort support";

                string StrAdapter_Func = "Adaptor DisplayPort functionality is disabled";
                if (Adapter_Func == 1)
                    StrAdapter_Func = "Adaptor DisplayPort functionality is enabled and operational";

                string StrMulti_Func = "No preference for Multi-function";
                if (Multi_Func == 1)
                    StrMulti_Func = "Multi-function preferred";

                string StrUSB_Config = "Maintain current configuration";
                if (USB_Config == 1)
                    StrUSB_Config = "Request switch to USB Configuration (if in DisplayPort Configuration)";

                string StrExitMode = "Maintain current mode";
                if (ExitMode == 1)
                    StrExitMode = "Request exit from DisplayPort Mode (if in DisplayPort Mode)";

                // Example: a word of 0x80 sets only bit 7, giving HPD_High with every other field
                // at its zero text.
                string StrHPD_State = "HPD_Low";
                if (HPD_State == 1)
                    StrHPD_State = "HPD_High";

                string StrIRQ_HPD = "No IRQ_HPD since last status message";
                if (IRQ_HPD == 1)
                    StrIRQ_HPD = "IRQ_HPD";

                String strpdo = "DP Status Update VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                PDOobj.PdoDesc = strpdo;
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.DFPD_UFPD_Connected, DFP_D_UFP_D_Connected, DFP_D_UFP_D_Connected, StrDFPD_UFPD_Connected));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Power_Low, LowPower, LowPower, StrLowPower));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Adaptor_Functionality_Enabled, Adapter_Func, Adapter_Func, StrAdapter_Func));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Multi_Function_Preferred, Multi_Func, Multi_Func, StrMulti_Func));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.USB_Config_Request, USB_Config, USB_Config, StrUSB_Config));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Exit_Mode_Request, ExitMode, ExitMode, StrExitMode));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.HPD_State, HPD_State, HPD_State, StrHPD_State));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.IRQ_HPD, IRQ_HPD, IRQ_HPD, StrIRQ_HPD));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, ""));
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDM_DP_StatusUpdate() -> ", x);
            }

            return PDOobj;
        }

        /// <summary>
        /// Decodes a DP configure VDO: configuration select bits 1-0, signaling bits 5-2, reserved
        /// bits 7-6, DFP_D pin assignments bits 15-8, UFP_D pin assignments bits 23-16 and reserved
        /// bits 31-24.
        /// </summary>
        private PDOData GetVDM_DP_Configure(UInt32 uiPDO)
        {
            PDOData PDOobj = new PDOData("");
            PDOobj.PdoRawData = uiPDO;
            try
            {
                UInt32 Select_Config = (uiPDO >> 00) & 0x3;
                UInt32 DP_Signaling = (uiPDO >> 2) & 0xF;
                UInt32 Reserved_6 = (uiPDO >> 6) & 0x3;
                UInt32 DFPD_Pin_Config = (uiPDO >> 8) & 0xFF;
                UInt32 UFPD_Pin_Config = (uiPDO >> 16) & 0xFF;
                UInt32 Reserved_31_24 = (uiPDO >> 24) & 0xFF;

                // Select value 0 keeps the USB text, 1 and 2 name the DP role, and 3 is reserved.
                string StrSelect_Config = "Set configuration for USB";
                if (Select_Config == 1)
                    StrSelect_Config = "Set configuration for UFP_U as DFP_D";
                else if (Select_Config == 2)
                    StrSelect_Config = "Set configuration for UFP_U as UFP_D";
                else if (Select_Config == 3)
                    StrSelect_Config = "Reserved";

                // Signaling is read as a value, not a bitmask: only 0, 1 and 2 have text, and
                // anything else stays Reserved.
                string StrDP_Signaling = "Reserved";
                if (DP_Signaling == 0)
                    StrDP_Signaling = "Signaling unspecified";
                else if (DP_Signaling == 1)
                    StrDP_Signaling = "Select DP v1.3 signaling rates and electrical settings";
                else if (DP_Signaling == 2)
                    StrDP_Signaling = "Select Gen 2 signaling rates and electrical specifications";

                // Pin assignment bytes are bitmasks, with bits 0-5 mapping to letters A-F in
                // order. Example: 0x0C sets bits 2 and 3, giving "Select Pin Assignments: C D ".
                string StrDFPD_Pin_Config = "Reserved";
                if (DFPD_Pin_Config == 0)
                {
                    StrDFPD_Pin_Config = "Deselect DFP_D Pin Assignment";
                }
                else
                {
                    String StrPinvalue = "";
                    if ((DFPD_Pin_Config & 0x01) != 0)
                        StrPinvalue = StrPinvalue + "A ";

                    if ((DFPD_Pin_Config & 0x02) != 0)
                        StrPinvalue = StrPinvalue + "B ";

                    if ((DFPD_Pin_Config & 0x04) != 0)
                        StrPinvalue = StrPinvalue + "C ";

                    if ((DFPD_Pin_Config & 0x08) != 0)
                        StrPinvalue = StrPinvalue + "D ";

                    if ((DFPD_Pin_Config & 0x10) != 0)
                        StrPinvalue = StrPinvalue + "E ";

                    if ((DFPD_Pin_Config & 0x20) != 0)
                        StrPinvalue = StrPinvalue + "F ";

                    // Bits 6-7 have no letter, so a byte with only those bits set keeps the
                    // Reserved text.
                    if (StrPinvalue != "")
                        StrDFPD_Pin_Config = "Select Pin Assignments: " + StrPinvalue;
                }


                // The UFP_D byte is decoded the same way as the DFP_D byte above.
                string StrUfpPin_Cofig = "Reserved";
                if (UFPD_Pin_Config == 0)
                {
                    StrUfpPin_Cofig = "Deselect UFP_D Pin Assignment";
                }
                else
                {
                    String StrPinvalue = "";
                    if ((UFPD_Pin_Config & 0x01) != 0)
                        StrPinvalue = StrPinvalue + "A ";

                    if ((UFPD_Pin_Config & 0x02) != 0)
                        StrPinvalue = StrPinvalue + "B ";

                    if ((UFPD_Pin_Config & 0x04) != 0)
                        StrPinvalue = StrPinvalue + "C ";

                    if ((UFPD_Pin_Config & 0x08) != 0)
                        StrPinvalue = StrPinvalue + "D ";

                    if ((UFPD_Pin_Config & 0x10) != 0)
                        StrPinvalue = StrPinvalue + "E ";

                    if ((UFPD_Pin_Config & 0x20) != 0)
                        StrPinvalue = StrPinvalue + "F ";

                    if (StrPinvalue != "")
                        StrUfpPin_Cofig = "Select Pin Assignments: " + StrPinvalue;
                }


                String strpdo = "DP Configuration VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                PDOobj.PdoDesc = strpdo;
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Select_Config, Select_Config, Select_Config, StrSelect_Config));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Displayport_Signaling, DP_Signaling, DP_Signaling, StrDP_Signaling));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_6, Reserved_6, ""));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Config_UFPU_with_DFPD_Pin_Assignments, DFPD_Pin_Config, DFPD_Pin_Config, StrDFPD_Pin_Config));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Config_UFPU_with_UFPD_Pin_Assignments, UFPD_Pin_Config, UFPD_Pin_Config, StrUfpPin_Cofig));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_31_24, Reserved_31_24, ""));
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDM_DP_StatusUpdate() -> ", x);
            }

            return PDOobj;
        }

        /// <summary>
        /// Decodes a DP capabilities word from a Discover Mode response: port capability bits 1-0,
        /// signaling bits 5-2, receptacle flag bit 6, USB r2.0 flag bit 7, DFP_D and UFP_D pin
        /// bitmaps in bits 15-8 and 23-16, and reserved bits 31-24.
        /// </summary>
        private PDOData GetVDM_DP_Capabilities_InDiscoverModeResponse(UInt32 uiPDO)
        {
            PDOData PDOobj = new PDOData("");
            PDOobj.PdoRawData = uiPDO;
            try
            {
                UInt32 Port_Capability = (uiPDO >> 00) & 0x3;
                UInt32 DP_Signaling_rate = (uiPDO >> 2) & 0xF;
                UInt32 Receptacle_Indication = (uiPDO >> 6) & 0x1;
                UInt32 USB_r20 = (uiPDO >> 7) & 0x1;
                UInt32 DFPD_Pin_Config = (uiPDO >> 8) & 0xFF;
                UInt32 UFPD_Pin_Config = (uiPDO >> 16) & 0xFF;
                UInt32 Reserved_31_24 = (uiPDO >> 24) & 0xFF;

                // Port capability 0 has no name and keeps the Reserved text.
                string strPortCap = "Reserved";
                if (Port_Capability == 1)
                    strPortCap = "UFP_D-capable";
                else if (Port_Capability == 2)
                    strPortCap = "DFP_D-capable";
                else if (Port_Capability == 3)
                    strPortCap = "Both DFP_D and UFP_D-capable";

                // Unlike in the configure VDO, signaling is a bitmask here: bits 0 and 1 of the
                // field each add a line, joined by a newline when both are set. A field with
                // neither bit set stays Reserved.
                string strsignaling = "";
                if ((DP_Signaling_rate & 0x1) != 0)
                    strsignaling = strsignaling + "Supports DP v1.3 signaling rates and electrical settings\n";

                if ((DP_Signaling_rate & 0x2) != 0)
                    strsignaling = strsignaling + "Supports Gen 2 signaling rates and electrical specifications";

                if (strsignaling == "")
                    strsignaling = "Reserved";

                string strrecept = "Type-C Plug";
                if (Receptacle_Indication != 0)
                    strrecept = "Type-C Receptacle";

                string strUSBr20 = "USB r2.0 signaling may be required on A6 – A7 or B6 – B7 while in DisplayPort Configuration";
                if (USB_r20 != 0)
                    strUSBr20 = "USB r2.0 signaling is not required on A6 – A7 or B6 – B7 while in DisplayPort Configuration";

                // Pin bitmaps follow the same A-F bit order as in GetVDM_DP_Configure, with
                // "Supported" wording.
                string StrDFPD_Pin_Config = "Reserved";
                if (DFPD_Pin_Config == 0)
                {
                    StrDFPD_Pin_Config = "DFP_D pin assignments are not supported";
                }
                else
                {
                    String StrPinvalue = "";
                    if ((DFPD_Pin_Config & 0x01) != 0)
                        StrPinvalue = StrPinvalue + "A ";

                    if ((DFPD_Pin_Config & 0x02) != 0)
                        StrPinvalue = StrPinvalue + "B ";

                    if ((DFPD_Pin_Config & 0x04) != 0)
                        StrPinvalue = StrPinvalue + "C ";

                    if ((DFPD_Pin_Config & 0x08) != 0)
                        StrPinvalue = StrPinvalue + "D ";

                    if ((DFPD_Pin_Config & 0x10) != 0)
                        StrPinvalue = StrPinvalue + "E ";

                    if ((DFPD_Pin_Config & 0x20) != 0)
                        StrPinvalue = StrPinvalue + "F ";

                    if (StrPinvalue != "")
                        StrDFPD_Pin_Config = "Supported Pin Assignments: " + StrPinvalue;
                }


                string StrUfpPin_Cofig = "Reserved";
                if (UFPD_Pin_Config == 0)
                {
                    StrUfpPin_Cofig = "DFP_D pin assignments are not supported";
                }
                else
                {
                    String StrPinvalue = "";
                    if ((UFPD_Pin_Config & 0x01) != 0)
                        StrPinvalue = StrPinvalue + "A ";

                    if ((UFPD_Pin_Config & 0x02) != 0)
                        StrPinvalue = StrPinvalue + "B ";

                    if ((UFPD_Pin_Config & 0x04) != 0)
                        StrPinvalue = StrPinvalue + "C ";

                    if ((UFPD_Pin_Config & 0x08) != 0)
                        StrPinvalue = StrPinvalue + "D ";

                    if ((UFPD_Pin_Config & 0x10) != 0)
                        StrPinvalue = StrPinvalue + "E ";

                    if ((UFPD_Pin_Config & 0x20) != 0)
                        StrPinvalue = StrPinvalue + "F ";

                    if (StrPinvalue != "")
                        StrUfpPin_Cofig = "Supported Pin Assignments: " + StrPinvalue;
                }


                // The description uses the same prefix as the configure VDO; the Port_Capability
                // element identifies this layout.
                String strpdo = "DP Configuration VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                PDOobj.PdoDesc = strpdo;
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Port_Capability, Port_Capability, Port_Capability, strPortCap));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Displayport_Signaling, DP_Signaling_rate, DP_Signaling_rate, strsignaling));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Receptacle_Indication, Receptacle_Indication, Receptacle_Indication, strrecept));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.USB_r2_Signaling, USB_r20, USB_r20, strUSBr20));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Config_UFPU_with_DFPD_Pin_Assignments, DFPD_Pin_Config, DFPD_Pin_Config, StrDFPD_Pin_Config));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Config_UFPU_with_UFPD_Pin_Assignments, UFPD_Pin_Config, UFPD_Pin_Config, StrUfpPin_Cofig));
                PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_31_24, Reserved_31_24, ""));
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDM_DP_StatusUpdate() -> ", x);
            }

            return PDOobj;
        }

        /// <summary>
        /// Maps a zero-based SVID counter to SVID1-SVID12. Any other value, including 12 and above,
        /// returns SVID1, so a thirteenth SVID reuses that label.
        /// </summary>
        private PDOEnum GetSVIDEnum(int ind)
        {
            PDOEnum pdoind = PDOEnum.SVID1;
            try
            {
                if (ind == 0)
                    pdoind = PDOEnum.SVID1;
                else if (ind == 1)
                    pdoind = PDOEnum.SVID2;
                else if (ind == 2)
                    pdoind = PDOEnum.SVID3;
                else if (ind == 3)
                    pdoind = PDOEnum.SVID4;
                else if (ind == 4)
                    pdoind = PDOEnum.SVID5;
                else if (ind == 5)
                    pdoind = PDOEnum.SVID6;
                else if (ind == 6)
                    pdoind = PDOEnum.SVID7;
                else if (ind == 7)
                    pdoind = PDOEnum.SVID8;
                else if (ind == 8)
                    pdoind = PDOEnum.SVID9;
                else if (ind == 9)
                    pdoind = PDOEnum.SVID10;
                else if (ind == 10)
                    pdoind = PDOEnum.SVID11;
                else if (ind == 11)
                    pdoind = PDOEnum.SVID12;
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetSVIDEnum() -> ", x);
            }

            return pdoind;
        }
        /// <summary>
        /// Maps a zero-based mode counter to Mode1-Mode6; anything else returns Mode1.
        /// </summary>
        private PDOEnum GetModeEnum(int ind)
        {
            PDOEnum pdoind = PDOEnum.Mode1;
            try
            {
                if (ind == 0)
                    pdoind = PDOEnum.Mode1;
                else if (ind == 1)
                    pdoind = PDOEnum.Mode2;
                else if (ind == 2)
                    pdoind = PDOEnum.Mode3;
                else if (ind == 3)
                    pdoind = PDOEnum.Mode4;
                else if (ind == 4)
                    pdoind = PDOEnum.Mode5;
                else if (ind == 5)
                    pdoind = PDOEnum.Mode6;

            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetSVIDEnum() -> ", x);
            }

            return pdoind;
        }

        /// <summary>
        /// Returns the supply type of the capability at a 1-based object position. An empty list,
        /// position 0, a position past the end, or any exception gives Fixed. Example: position 2
        /// with three stored capabilities reads index 1.
        /// </summary>
        private PowerSupplyType Get_Supplytype_PDOind(List<PDOData> PDOlst, UInt32 pdoInd)
        {
            PowerSupplyType PSType = PowerSupplyType.Fixed;
            try
            {
                if (PDOlst.Count == 0)
                    return PSType;
                if (pdoInd == 0)
                    return PSType;
                if (pdoInd > (UInt32)PDOlst.Count)
                    return PSType;

                if ((pdoInd > 0) && (pdoInd <= (UInt32)PDOlst.Count))
                {
                    PDOData src_cap = PDOlst[(int)(pdoInd - 1)];
                    // The type comes from the Supply_Type element that the Source Capabilities
                    // decoder added to each entry, converted by UsbPDHelper.GetSupplyType.
                    PDOElement src_cap_element = src_cap.GetPDOElement(PDOEnum.Supply_Type);
                    PSType = UsbPDHelper.GetSupplyType(src_cap_element.ParamValue);
                }
            }
            catch (System.Exception x)
            {
                PSType = PowerSupplyType.Fixed;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetSVIDEnum() -> ", x);
            }

            return PSType;
        }
        #endregion

        /// <summary>
        /// Maps a two-bit battery status to text: 0 charging, 1 discharging, 2 idle, 3 reserved.
        /// Larger values give an empty string.
        /// </summary>
        public string GetBatteryInfo(UInt32 ind)
        {
            string pdoind = "";
            try
            {
                if (ind == 0x00)
                    pdoind = "Battery_Charging";
                else if (ind == 0x01)
                    pdoind = "Battery_Discharging";
                else if (ind == 0x02)
                    pdoind = "Battery_Idle";
                else if (ind == 0x03)
                    pdoind = "Reserved";
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetBatteryStatus() -> ", x);
            }

            return pdoind;
        }
        
        /// <summary>
        /// Turns a one-hot four-bit battery mask into a 1-based battery number: 1 gives 1, 2 gives
        /// 2, 4 gives 3 and 8 gives 4. Zero, or a mask with more than one bit set, returns 0.
        /// </summary>
        public UInt32 GetBatteriesBitField(UInt32 val)
        {
            UInt32 retVal = 0;
            try
            {
                if (val == 1)
                    retVal = 1;
                if (val == 2)
                    retVal = 2;
                if (val == 4)
                    retVal = 3;
                if (val == 8)
                    retVal = 4;
            }
            catch (System.Exception x)
            {
                retVal = 0;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetBatteriesBitField() -> ", x);
            }

            return retVal;
        }

        /****Battery Status - R3.1 Page #207*/
        private List<PDOData> Battery_Status_PdoDataList(List<UInt32> pdoList)
        {
            // Decodes each Battery Status data object into one entry: present capacity in bits
            // 31-16, battery info in bits 15-8, reserved bits 7-0.
            List<PDOData> PDOLst = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData pdoDataObj = new PDOData("");
                    pdoDataObj.PdoRawData = pdoList[i];
                    UInt32 BatteryPresCap = (pdoList[i] >> 16) & 0xffff; //bits 31-16
                    UInt32 BatteryInfo = (pdoList[i] >> 8) & 0xff;  //bits 8-15
                    UInt32 Reserved = (pdoList[i] >> 0) & 0xff; //bits 0-7

                    // The capacity field is scaled by 0.1, so field 500 gives 50.0. The value
                    // 0xFFFF is still scaled, but it gets unknown-state text.
                    double BatteryPresentCapacity = (BatteryPresCap * 0.1);

                    string StrbattPresCap = "";
                    if (BatteryPresCap == 0xFFFF)
                        StrbattPresCap = "Battery SOC Unknown";


                    string StrBatteryInfo = "";
                    // Battery info bits: bit 0 invalid reference, bit 1 present, bits 3-2 status,
                    // bits 7-4 reserved; these are word bits 8, 9, 11-10 and 15-12.
                    UInt32 val = (BatteryInfo >> 0) & 0x1; //bits 8
                    if (val == 1)
                        StrBatteryInfo = "Invalid_battery_Ref";

                    UInt32 batPresent = (BatteryInfo >> 1) & 0x1; //bits 9
                    string StrbatPreCap = "";
                    if (batPresent == 1)
                        StrbatPreCap = "Battery_is_Present";

                    UInt32 batrefstatus = (BatteryInfo >> 2) & 0x3; //Bits 10-11

                    string strbatref = GetBatteryInfo(batrefstatus);

                    UInt32 reserved2 = (BatteryInfo >> 4) & 0xf;  //Bit 12-15

                    // A PDOElement with no field of its own groups the battery info sub-fields; it
                    // sits between the capacity and reserved elements.
                    PDOElement subele = new PDOElement();
                    subele.SubElementList.Add(new PDOElement(PDOEnum.Invalid_Battery_ref, val, val, StrBatteryInfo));
                    subele.SubElementList.Add(new PDOElement(PDOEnum.Battery_Preset_Capacity, batPresent, batPresent, StrbatPreCap));
                    subele.SubElementList.Add(new PDOElement(PDOEnum.Battery_Status_Ref, batrefstatus, batrefstatus, strbatref));
                    subele.SubElementList.Add(new PDOElement(PDOEnum.Reserved, reserved2, reserved2, ""));

                    pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.Battery_Preset_Capacity, BatteryPresCap, (double)BatteryPresentCapacity, StrbattPresCap));
                    pdoDataObj.ElementList.Add(subele);
                    pdoDataObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, ""));
                    PDOLst.Add(pdoDataObj);
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> Battery_Status_PdoDataList() -> ", x);
            }

            return PDOLst;
        }

        /****Alert - R3.1 Page #215*/
        private List<PDOData> Alert_PdoDataList(List<UInt32> pdoList)
        {
            // Decodes each Alert data object: type-of-alert bitmap in bits 31-24, fixed battery
            // mask in bits 23-20, hot-swappable mask in bits 19-16, reserved bits 15-0.
            List<PDOData> lstPdoData = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData PDOObj = new PDOData("");
                    PDOObj.PdoRawData = pdoList[i];
                    UInt32 type_of_error = (pdoList[i] >> 24) & 0xff; //bits 31-24
                    UInt32 fixed_batt = (pdoList[i] >> 20) & 0xf;  //bits 23-20
                    UInt32 hot_swappable_batt = (pdoList[i] >> 16) & 0xf;  //bits 19-16
                    UInt32 reserved = (pdoList[i] >> 0) & 0xffff;  //bits 0-15

                    // Within the type byte, bit 0 is reserved; bits 1-6 are battery status change,
                    // OCP, OTP, operating condition change, source input change and OVP; bit 7 is
                    // reserved.
                    UInt32 reserved_0 = (type_of_error >> 0) & 0x1; //bit 24
                    UInt32 batt_stat_ch = (type_of_error >> 1) & 0x1;  //bit 25
                    UInt32 ocp = (type_of_error >> 2) & 0x1; //bit 26
                    UInt32 otp = (type_of_error >> 3) & 0x1; //bit 27
                    UInt32 op_cond_ch = (type_of_error >> 4) & 0x1;  //bit 28
                    UInt32 Source_Inputs = (type_of_error >> 5) & 0x1; //bit 29
                    UInt32 OVP = (type_of_error >> 6) & 0x1;  //bit 30
                    UInt32 reserved_7 = (type_of_error >> 7) & 0x1;  //bit 31

                    PDOElement subele = new PDOElement();
                    subele.SubElementList.Add(new PDOElement(PDOEnum.Reserved, reserved_0, reserved_0, ""));
                    subele.SubElementList.Add(new PDOElement(PDOEnum.Battery_Status_Change, batt_stat_ch, batt_stat_ch, ""));
                    subele.SubElementList.Add(new PDOElement(PDOEnum.OCP_Event, ocp, ocp, ""));
                    subele.SubElementList.Add(new PDOElement(PDOEnum.OTP_Event, otp, otp, ""));
                    subele.SubElementList.Add(new PDOElement(PDOEnum.Operating_Condition, op_cond_ch, op_cond_ch, ""));
                    subele.SubElementList.Add(new PDOElement(PDOEnum.Source_Inputs, Source_Inputs, Source_Inputs, ""));
                    subele.SubElementList.Add(new PDOElement(PDOEnum.OVP_Event, OVP, OVP, ""));
                    subele.SubElementList.Add(new PDOElement(PDOEnum.Reserved, reserved_7, reserved_7, ""));

                    PDOObj.ElementList.Add(subele);
                    // The raw mask is kept, and the converted value is the battery number from
                    // GetBatteriesBitField. Mask 0x4 gives 3, and a mask with several bits set
                    // gives 0.
                    PDOObj.ElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, fixed_batt, GetBatteriesBitField(fixed_batt), ""));
                    PDOObj.ElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, hot_swappable_batt, GetBatteriesBitField(hot_swappable_batt), ""));
                    PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, ""));
                    lstPdoData.Add(PDOObj);
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> Alert_PdoDataList() -> ", x);
            }

            return lstPdoData;
        }

        #region Get_Country_Info
        /// <summary>
        /// Each word yields two one-byte Country_Code elements from bits 31-24 and 23-16, plus the
        /// reserved low half. Raw data is not stored on these entries.
        /// </summary>
        private List<PDOData> Get_Country_Info(List<UInt32> pdoList)
        {
            List<PDOData> lstPdoData = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData PDOObj = new PDOData("");

                    UInt32 firstcode = (pdoList[i] >> 24) & 0xff; //bits 31-24
                    UInt32 secondcode = (pdoList[i] >> 16) & 0xff;  //bits 23-16
                    UInt32 reserved = (pdoList[i] >> 0) & 0xffff;  //bits 0-15

                    PDOObj.ElementList.Add(new PDOElement(PDOEnum.Country_Code, firstcode, firstcode, ""));
                    PDOObj.ElementList.Add(new PDOElement(PDOEnum.Country_Code, secondcode, secondcode, ""));
                    PDOObj.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, ""));

                    lstPdoData.Add(PDOObj);
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> Get_Country_Info() -> ", x);
            }

            return lstPdoData;
        }
        #endregion
        #region QuickCharge

        /// <summary>
        /// Decodes an unstructured VDM from the vendor ID in Quick_chargeVendorID. Header bits 15-8
        /// give the command and bits 7-0 the message kind. Each command has an inquiry branch that
        /// lists every word via SetInquireChrger, an ACK branch that decodes word 1, and a NACK
        /// branch that lists the trailing words as NACK entries. Unrecognised combinations mark
        /// every word Reserved. Exceptions are swallowed, returning the entries added so far.
        /// </summary>
        private List<PDOData> GetQuickChargePDOLst(List<UInt32> pdoList)
        {
            List<PDOData> PDOLst = new List<PDOData>();
            try
            {
                UInt32 vendorid = (pdoList[0] >> 16) & 0xFFFF;
                UInt32 cmd1 = (pdoList[0] >> 8) & 0xFF;
                UInt32 cmd0 = (pdoList[0] >> 0) & 0xFF;

                PDOData PDOobjVendor = new PDOData("");

                PDOobjVendor.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, vendorid, vendorid, ""));
                PDOobjVendor.ElementList.Add(new PDOElement(PDOEnum.CMD1, cmd1, cmd1, ""));
                PDOobjVendor.ElementList.Add(new PDOElement(PDOEnum.CMD0, cmd0, cmd0, ""));

                // The command byte and the kind byte are mapped separately; a branch below runs
                // only when both match.
                VDM_CMD CMD = GetQuickChargeVDM(cmd1);
                VDM_CMD_Type CMD_Type = GetQuickChargeVDM_Resp(cmd0);

                string StrPDO;
                // Inquiry: there is no payload beyond the header to decode, so all words are
                // listed raw.
                if (CMD_Type == VDM_CMD_Type.Device_Cmd && CMD == VDM_CMD.Charger_Status)
                {
                    StrPDO = "Inquire_Charger_Status ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                    PDOLst.AddRange(SetInquireChrger(ref PDOobjVendor, StrPDO, pdoList));
                }
                else if ((CMD_Type == VDM_CMD_Type.ACK || CMD_Type == VDM_CMD_Type.NACK) && CMD == VDM_CMD.Charger_Status)
                {
                    //Charger_Status response
                    if (CMD_Type == VDM_CMD_Type.ACK)
                    {
                        StrPDO = "Inquire_Charger_Status ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                        PDOobjVendor.PdoDesc = StrPDO;
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOLst.Add(PDOobjVendor);

                        if (pdoList.Count > 1)
                        {
                            PDOData PDOobj = new PDOData("Charger_Status");
                            
                            // Status word flags: bit 0 under-voltage, 1 over-voltage, 2
                            // over-current, 3 over-temperature, 6 current versus voltage
                            // regulation, 7 on/off. Bits 4-5 are not read.
                            UInt32 UndervoltStatus = (pdoList[1] >> 0) & 0x1;
                            UInt32 OvervoltStatus = (pdoList[1] >> 1) & 0x1;
                            UInt32 OvercurrentStatus = (pdoList[1] >> 2) & 0x1;
                            UInt32 OvertempStatus = (pdoList[1] >> 3) & 0x1;
                            UInt32 RegulateStatus = (pdoList[1] >> 6) & 0x1;
                            UInt32 Reserved_Off_onStatus = (pdoList[1] >> 7) & 0x1;

                            string StrStatus = "OFF";
                            if (Reserved_Off_onStatus == 1)
                                StrStatus = "ON";
                            // Elements are added from bit 7 down to bit 0, each with fixed text
                            // for its state.
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Charger_Status, Reserved_Off_onStatus, Reserved_Off_onStatus, StrStatus));

                            StrStatus = "In Voltage Regulation";
                            if (RegulateStatus == 1)
                                StrStatus = "In Current Regulation";
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Voltage_Regulation, RegulateStatus, RegulateStatus, StrStatus));

                            StrStatus = "Normal";
                            if (OvertempStatus == 1)
                                StrStatus = "Overtemperature";
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Temperature, OvertempStatus, OvertempStatus, StrStatus));

                            StrStatus = "Normal";
                            if (OvercurrentStatus == 1)
                                StrStatus = "Overcurrent";
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Overcurrent, OvercurrentStatus, OvercurrentStatus, StrStatus));

                            StrStatus = "Normal";
                            if (OvervoltStatus == 1)
                                StrStatus = "Overvoltage";
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.OverVoltage, OvervoltStatus, OvervoltStatus, StrStatus));

                            StrStatus = "Normal";
                            if (UndervoltStatus == 1)
                                StrStatus = "Undervoltage";
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Charger_Status, UndervoltStatus, UndervoltStatus, StrStatus));

                            PDOLst.Add(PDOobj);
                        }
                    }
                    else
                    {
                        PDOobjVendor.PdoRawData = pdoList[0];
                        // NACK answer: the header entry gets fixed text, and each trailing word
                        // becomes its own NACK entry. A header-only message yields just this
                        // entry.
                        PDOobjVendor.PdoDesc = "No-answer_Charger_Status_NACK";
                        PDOLst.Add(PDOobjVendor);

                        PDOData PDOobj = new PDOData(VDM_CMD_Type.NACK.ToString());
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            PDOobj = new PDOData(VDM_CMD_Type.NACK.ToString());
                            PDOobj.PdoRawData = pdoList[i];
                            PDOLst.Add(PDOobj);
                        }
                    }
                }
                else if (CMD_Type == VDM_CMD_Type.Device_Cmd && CMD == VDM_CMD.Charger_Temp)
                {
                    StrPDO = "Inquire_Charger_Temperature ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                    PDOLst.AddRange(SetInquireChrger(ref PDOobjVendor, StrPDO, pdoList));                          
                }
                else if ((CMD_Type == VDM_CMD_Type.ACK || CMD_Type == VDM_CMD_Type.NACK) && CMD == VDM_CMD.Charger_Temp)
                {
                    //Charger_Temp response
                    if (CMD_Type == VDM_CMD_Type.ACK)
                    {
                        StrPDO = "Answer_Charger_Temperature ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                        PDOobjVendor.PdoDesc = StrPDO;
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOLst.Add(PDOobjVendor);

                        if (pdoList.Count > 1)
                        {
                            PDOData PDOobj = new PDOData("Charger_Temperature");
                            PDOobj.PdoRawData = pdoList[1];
                            // The whole word is the temperature value, stored without scaling.
                            UInt32 chgrtemp = pdoList[1];
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Temperature, chgrtemp, chgrtemp, ""));
                            PDOLst.Add(PDOobj);
                        }
                    }
                    else
                    {
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOobjVendor.PdoDesc = "No-answer Charger Temperature";
                        PDOLst.Add(PDOobjVendor);

                        PDOData PDOobj = new PDOData(VDM_CMD_Type.NACK.ToString());
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            PDOobj = new PDOData(VDM_CMD_Type.NACK.ToString());
                            PDOobj.PdoRawData = pdoList[i];
                            PDOLst.Add(PDOobj);
                        }
                    }
                }
                else if (CMD_Type == VDM_CMD_Type.Device_Cmd && CMD == VDM_CMD.Charger_Connector_Temp)
                {
                    StrPDO = "Inquire_Charger_Connector_Temperature ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                    PDOLst.AddRange(SetInquireChrger(ref PDOobjVendor, StrPDO, pdoList));
                }
                else if ((CMD_Type == VDM_CMD_Type.ACK || CMD_Type == VDM_CMD_Type.NACK) && CMD == VDM_CMD.Charger_Connector_Temp)
                {
                    //Charger_connector Temp response
                    if (CMD_Type == VDM_CMD_Type.ACK)
                    {
                        StrPDO = "Answer_Charger_Connector_Temperature ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                        PDOobjVendor.PdoDesc = StrPDO;
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOLst.Add(PDOobjVendor);

                        if (pdoList.Count > 1)
                        {
                            PDOData PDOobj = new PDOData("Charger_Connector_Temperature");
                            PDOobj.PdoRawData = pdoList[1];
                            UInt32 chgrtemp = pdoList[1];
                            // The text shows the unscaled word followed by a degree sign and C.
                            StrPDO = "Charger Connector Temperature :" + chgrtemp.ToString() + " ˚C";
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Charger_Conn_Temp, chgrtemp, chgrtemp, StrPDO));
                            PDOLst.Add(PDOobj);
                        }
                    }
                    else
                    {
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOobjVendor.PdoDesc = "No-answer Charger Connector Temperature";
                        PDOLst.Add(PDOobjVendor);
                        PDOData PDOobj = new PDOData("No-answer Charger Connector Temperature");
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            PDOobj = new PDOData(VDM_CMD_Type.NACK.ToString());
                            PDOobj.PdoRawData = pdoList[i];
                            PDOLst.Add(PDOobj);
                        }
                    }
                }
                else if (CMD_Type == VDM_CMD_Type.Device_Cmd && CMD == VDM_CMD.Charger_Type)
                {
                    StrPDO = "Inquire_Charger_Type ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                    PDOLst.AddRange(SetInquireChrger(ref PDOobjVendor, StrPDO, pdoList));
                }
                else if ((CMD_Type == VDM_CMD_Type.ACK || CMD_Type == VDM_CMD_Type.NACK) && CMD == VDM_CMD.Charger_Type)
                {
                    //Charger_Type response
                    if (CMD_Type == VDM_CMD_Type.ACK)
                    {
                        StrPDO = "Answer_Charger_Type ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                        PDOobjVendor.PdoDesc = StrPDO;
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOLst.Add(PDOobjVendor);

                        if (pdoList.Count > 1 )
                        {
                            PDOData PDOobj = new PDOData("Charger_Type");
                            PDOobj.PdoRawData = pdoList[1];
                            // Bits 11-8 are reported as reserved. Bits 3-0 give the charger type,
                            // with 2, 3 and 4 named and other values Reserved.
                            UInt32 chargerType = (pdoList[1] >> 8) & 0xf;
                            UInt32 QuickCharge = pdoList[1] & 0xF;
                            string QuickChargStr = "Reserved";
                            if (QuickCharge == 2)
                                QuickChargStr = "Quick Charge2";
                            if (QuickCharge == 3)
                                QuickChargStr = "Quick Charge3";
                            if (QuickCharge == 4)
                                QuickChargStr = "Quick Charge4";

                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Reserved, chargerType, chargerType, ""));
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Charger_Type, QuickCharge, QuickCharge, QuickChargStr));


                            PDOLst.Add(PDOobj);
                        }
                    }
                    else
                    {
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOobjVendor.PdoDesc = "No-answer Charger Type";
                        PDOLst.Add(PDOobjVendor);

                        PDOData PDOobj = new PDOData("Answer_Charger_Type_NACK");
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            PDOobj = new PDOData(VDM_CMD_Type.NACK.ToString());
                            PDOobj.PdoRawData = pdoList[i];
                            PDOLst.Add(PDOobj);
                        }
                    }
                }
                else if (CMD_Type == VDM_CMD_Type.Device_Cmd && CMD == VDM_CMD.Charger_Protocol_Version)
                {
                    StrPDO = "Inquire_Charger_Protocol_Version ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                    PDOLst.AddRange(SetInquireChrger(ref PDOobjVendor, StrPDO, pdoList));
                }
                else if ((CMD_Type == VDM_CMD_Type.ACK || CMD_Type == VDM_CMD_Type.NACK) && CMD == VDM_CMD.Charger_Protocol_Version)
                {
                    //Charger_Protocol response
                    if (CMD_Type == VDM_CMD_Type.ACK)
                    {
                        StrPDO = "Answer_Charger_Protocol_Version ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                        PDOobjVendor.PdoDesc = StrPDO;
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOLst.Add(PDOobjVendor);

                        if (pdoList.Count > 1)
                        {
                            PDOData PDOobj = new PDOData("Charger_Protocol_Version");
                            PDOobj.PdoRawData = pdoList[1];
                            // Nibbles of the version word: Major_Version is given bits 7-4 and
                            // Minor_Version bits 3-0, so 0x21 yields major 2 and minor 1.
                            uint majorVal = (pdoList[1] & 0xF);
                            uint MinorVal = ((pdoList[1] >> 4) & 0xf);
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Major_Version, MinorVal, MinorVal, ""));
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Minor_Version, majorVal, majorVal, ""));
                            PDOLst.Add(PDOobj);
                        }
                    }
                    else
                    {
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOobjVendor.PdoDesc = "No-answer Charger Protocol version";
                        PDOLst.Add(PDOobjVendor);

                        PDOData PDOobj = new PDOData("No-answer Charger Protocol version");
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            PDOobj = new PDOData(VDM_CMD_Type.NACK.ToString());
                            PDOobj.PdoRawData = pdoList[i];
                            PDOLst.Add(PDOobj);
                        }
                    }
                }
                else if (CMD_Type == VDM_CMD_Type.Device_Cmd && CMD == VDM_CMD.Charger_Case_Temp)
                {
                    StrPDO = "Inquire_Charger_Case_Temperature ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                    PDOLst.AddRange(SetInquireChrger(ref PDOobjVendor, StrPDO, pdoList));
                }
                else if ((CMD_Type == VDM_CMD_Type.ACK || CMD_Type == VDM_CMD_Type.NACK) && CMD == VDM_CMD.Charger_Case_Temp)
                {
                    //Charger_Case_Temp response
                    if (CMD_Type == VDM_CMD_Type.ACK)
                    {
                        StrPDO = "Answer_Charger_Case_Temperature ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                        PDOobjVendor.PdoDesc = StrPDO;
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOLst.Add(PDOobjVendor);


                        if (pdoList.Count > 1)
                        {
                            PDOData PDOobj = new PDOData("Charger_Case_Temperature");
                            PDOobj.PdoRawData = pdoList[1];
                            // The whole word is the case temperature, unscaled.
                            UInt32 chgrtemp = pdoList[1];
                            StrPDO = "Case Temperature is:" + chgrtemp.ToString()+" ˚C";
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Charger_Case_Temp, chgrtemp, chgrtemp, ""));
                            PDOLst.Add(PDOobj);
                        }
                    }
                    else
                    {
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOobjVendor.PdoDesc = "No-answer Charger Case Temperature";
                        PDOLst.Add(PDOobjVendor);

                        PDOData PDOobj = new PDOData("No-answer Charger Case Temperature");
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            PDOobj = new PDOData(VDM_CMD_Type.NACK.ToString());
                            PDOobj.PdoRawData = pdoList[i];
                            PDOLst.Add(PDOobj);
                        }
                    }
                }
                else if (CMD_Type == VDM_CMD_Type.Device_Cmd && CMD == VDM_CMD.Voltage_at_Connector)
                {
                    StrPDO = "Inquire_Voltage_at_Connector ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                    PDOLst.AddRange(SetInquireChrger(ref PDOobjVendor, StrPDO, pdoList));
                }
                else if ((CMD_Type == VDM_CMD_Type.ACK || CMD_Type == VDM_CMD_Type.NACK) && CMD == VDM_CMD.Voltage_at_Connector)
                {
                    //Voltage_at_Connector response
                    if (CMD_Type == VDM_CMD_Type.ACK)
                    {
                        StrPDO = "Answer_Voltage_at_Connector ;" + UsbPDHelper.GetHexString(pdoList[0], 32);
                        PDOobjVendor.PdoDesc = StrPDO;
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOLst.Add(PDOobjVendor);


                        if (pdoList.Count > 1)
                        {
                            PDOData PDOobj = new PDOData("");
                            PDOobj.PdoRawData = pdoList[1];
                            // The voltage sits in bits 19-8 in 10 mV steps, so field 900 gives 9.0
                            // V. The text uses default double formatting, so its decimal separator
                            // follows the current culture.
                            UInt32 VoltageVal = (pdoList[1] >> 8) & 0xfff;
                            double dVoltageVal = VoltageVal * 0.01;
                            StrPDO = "Voltage at Connector :" + dVoltageVal.ToString() + " V";
                            PDOobj.ElementList.Add(new PDOElement(PDOEnum.Voltage, VoltageVal, (double)dVoltageVal, StrPDO));
                            PDOLst.Add(PDOobj);
                        }
                    }
                    else
                    {
                        PDOobjVendor.PdoRawData = pdoList[0];
                        PDOobjVendor.PdoDesc = "Answer_Voltage_at_Connector_NACK";
                        PDOLst.Add(PDOobjVendor);
                        PDOData PDOobj = new PDOData("Answer_Voltage_at_Connector_NACK");
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            PDOobj = new PDOData(VDM_CMD_Type.NACK.ToString());
                            PDOobj.PdoRawData = pdoList[i];
                            PDOLst.Add(PDOobj);
                        }
                    }
                }
                else
                {
                    // Command or kind not recognised: the header and every trailing word are
                    // listed as Reserved with their raw values.
                    PDOobjVendor.PdoDesc = "Reserved";
                    PDOobjVendor.PdoRawData = pdoList[0];
                    PDOLst.Add(PDOobjVendor);

                    for (int i = 1; i < pdoList.Count; i++)
                    {
                        PDOobjVendor = new PDOData("Reserved");
                        PDOobjVendor.PdoRawData = pdoList[i];
                        PDOLst.Add(PDOobjVendor);
                    }    
                }
            }
            catch (System.Exception )
            {
            }
            return PDOLst;
        }

        /// <summary>
        /// Marks the header entry with the inquiry text and raw word, then adds one untitled entry
        /// per remaining word. Because InqChrger is passed by reference and reassigned in the loop,
        /// on return the caller's variable refers to the last entry created. An empty pdolst throws
        /// on index 0; the exception is swallowed, and an empty list comes back.
        /// </summary>
        public List<PDOData> SetInquireChrger(ref PDOData InqChrger, string StrCmd , List<UInt32> pdolst)
        {
            List<PDOData> retPDOLst = new List<PDOData>();
            try
            {
                InqChrger.PdoDesc = StrCmd;
                InqChrger.PdoRawData = pdolst[0];
                retPDOLst.Add(InqChrger);
                for(int i=1 ;i< pdolst.Count;i++)
                {
                    InqChrger = new PDOData("");
                    InqChrger.PdoRawData = pdolst[i];
                    retPDOLst.Add(InqChrger);
                }

            }
            catch (System.Exception )
            {
            }

            return retPDOLst;
        }

        /// <summary>
        /// Maps the command byte (header bits 15-8) to a VDM_CMD; unmatched values give Unknown.
        /// </summary>
        public VDM_CMD GetQuickChargeVDM(UInt32 data)
        {
            VDM_CMD cmd = VDM_CMD.Unknown;
            try
            {
                if (data == 0x10)
                    cmd = VDM_CMD.Charger_Case_Temp;
                else if (data == 0x0B)
                    cmd = VDM_CMD.Charger_Connector_Temp;
                else if (data == 0x06)
                    cmd = VDM_CMD.Voltage_at_Connector;
                else if (data == 0x0C)
                    cmd = VDM_CMD.Charger_Type;
                else if (data == 0x0E)
                    cmd = VDM_CMD.Charger_Protocol_Version;
                else if (data == 0x08)
                    cmd = VDM_CMD.Charger_Status;
                else if (data == 0x0A)
                    cmd = VDM_CMD.Charger_Temp;
            }
            catch (System.Exception x)
            {
                cmd = VDM_CMD.Unknown;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "Decodepayload ->GetQuickChargeVDM() " + x, null);
            }

            return cmd;
        }

        /// <summary>
        /// Maps the message-kind byte (header bits 7-0) to ACK, NACK or Device_Cmd. Anything else
        /// gives UNKNOWN, which GetQuickChargePDOLst treats as Reserved.
        /// </summary>
        public VDM_CMD_Type GetQuickChargeVDM_Resp(UInt32 data)
        {
            VDM_CMD_Type cmd = VDM_CMD_Type.UNKNOWN;
            try
            {
                if (data == 0xA0)
                    cmd = VDM_CMD_Type.ACK;
                else if (data == 0x50)
                    cmd = VDM_CMD_Type.NACK;
                else if (data == 0x03)
                    cmd = VDM_CMD_Type.Device_Cmd;
            }
            catch (System.Exception x)
            {
                cmd = VDM_CMD_Type.UNKNOWN;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "Decodepayload ->GetQuickChargeVDM_Resp() " + x, null);
            }

            return cmd;
        }
        #endregion
        #region Source_Cap_Extended

        /// <summary>
        /// Decodes Source Capabilities Extended data by fixed byte offsets: 0-1 vendor ID, 2-3
        /// product ID, 4-7 XID, 8 firmware, 9 hardware, 10 voltage regulation, 11 hold-up time, 12
        /// compliance, 13 touch current, 14-19 three peak-current words, 20 touch temperature, 21
        /// source inputs, then 22 batteries and 23 PDP when DataSize reaches them. A shorter
        /// payload throws at the first missing byte; the exception is logged and the elements added
        /// so far are returned.
        /// </summary>
        public PDOData SrcCapExtended_PData(List<Byte> pdoList, UInt32 DataSize)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");

                // Multi-byte fields are little-endian, so bytes 0x34, 0x12 give vendor ID 0x1234.
                UInt32 vendID = ((((UInt32)pdoList[1]) << 8) | pdoList[0]);
                UInt32 prodID = ((((UInt32)pdoList[3]) << 8) | pdoList[2]);
                UInt32 XID = ((((UInt32)pdoList[7]) << 24) | ((UInt32)pdoList[6] << 16) | ((UInt32)pdoList[5] << 8) | (pdoList[4]));
                UInt32 FWVer = pdoList[8];
                UInt32 HWVer = pdoList[9];

                pdoObj.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, vendID, vendID, ""));
                pdoObj.ElementList.Add(new PDOElement(PDOEnum.Product_ID, prodID, prodID, ""));
                pdoObj.ElementList.Add(new PDOElement(PDOEnum.XID, XID, XID, ""));
                pdoObj.ElementList.Add(new PDOElement(PDOEnum.FW_Version, FWVer, FWVer, ""));
                pdoObj.ElementList.Add(new PDOElement(PDOEnum.HW_Version, HWVer, HWVer, ""));

                UInt32 voltageregulation = pdoList[10];
                String StrIOC = "";
                // Load step bits 1-0: 0 reads as "150mA/uS", 1 as "500mA/uS", and 2 or 3 as
                // Reserved. Bit 2 selects 25% or 90% IOC.
                UInt32 LoadStep = (voltageregulation & 0x3);
                UInt32 IOC = (voltageregulation >> 2) & 0x1;
                String StrVtgRes = "Reserved";

                if (LoadStep == 0)
                    StrVtgRes = "150mA/uS Load Step";
                else if (LoadStep == 1)
                    StrVtgRes = "500mA/uS Load Step";

                if (IOC == 0)
                    StrIOC = "25% IOC";
                else
                    StrIOC = "90% IOC";

                // Grouped fields use a parent element holding the whole byte, with sub-elements
                // for its bits. The same pattern repeats for compliance, touch current, source
                // inputs, batteries and PDP.
                PDOElement parent_ele = new PDOElement(PDOEnum.Voltage_Regulation, voltageregulation, voltageregulation, "");
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Load_Step, LoadStep, LoadStep, StrVtgRes));
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.IOC, IOC, IOC, StrIOC));
                pdoObj.ElementList.Add(parent_ele);

                UInt32 HoldupTime = pdoList[11];
                // The hold-up byte is divided by 1000, so field 3 gives 0.003.
                double dHoldTime = (double)HoldupTime / 1000;
                pdoObj.ElementList.Add(new PDOElement(PDOEnum.Holdup_Time, HoldupTime, (double)dHoldTime, ""));

                String strLPS = "", strPS1 = "", strPS2 = "";
                UInt32 compliance = pdoList[12];
                UInt32 LPS = compliance & 0x1;
                UInt32 PS1 = (compliance >> 1) & 0x1;
                UInt32 PS2 = (compliance >> 2) & 0x1;
                if (LPS == 1)
                    strLPS = "LPSComplaint(Set)";
                if (PS1 == 1)
                    strPS1 = "; PS1Complaint(Set)";
                if (PS2 == 1)
                    strPS2 = "; PS2Complaint(Set)";
                parent_ele = new PDOElement(PDOEnum.Compliance, compliance, compliance, "");
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.LPS, LPS, LPS, strLPS));
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.PS1, PS1, PS1, strPS1));
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.PS2, PS2, PS2, strPS2));
                pdoObj.ElementList.Add(parent_ele);

                UInt32 Touch_Currnt = pdoList[13];
                UInt32 LowtouchCrnt = (Touch_Currnt & 0x1);
                UInt32 GndPin_Supp = (Touch_Currnt >> 1) & 0x1;
                UInt32 GndPin_Intent = (Touch_Currnt >> 2) & 0x1;
                String StrLowtouchCrnt = "";
                String StrGndPin_Supp = "";
                String StrGndPinIntent = "";
                if (LowtouchCrnt == 1)
                    StrLowtouchCrnt = "LowTouch Current EPS";
                if (GndPin_Supp == 1)
                    StrGndPin_Supp = "Ground Pin Supported";
                if (GndPin_Intent == 1)
                    StrGndPinIntent = "Ground Pin Intended for Protective Earth";

                parent_ele = new PDOElement(PDOEnum.Touch_Current, Touch_Currnt, Touch_Currnt, "");
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Low_Touch_Crnt, LowtouchCrnt, LowtouchCrnt, StrLowtouchCrnt));
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Ground_pin_Support, GndPin_Supp, GndPin_Supp, StrGndPin_Supp));
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Ground_pin_ProtEarth, GndPin_Intent, GndPin_Intent, StrGndPinIntent));

                pdoObj.ElementList.Add(parent_ele);

                // The peak current words are little-endian pairs at bytes 14-15, 16-17 and 18-19;
                // GetPeakCurrentElement splits each one.
                UInt32 PeakCrnt = ((((UInt32)pdoList[15]) << 8) | (pdoList[14]));
                UInt32 PeakCrnt2 = ((((UInt32)pdoList[17]) << 8) | pdoList[16]);
                UInt32 PeakCrnt3 = ((((UInt32)pdoList[19]) << 8) | (pdoList[18]));
                pdoObj.ElementList.Add(GetPeakCurrentElement(PDOEnum.Peak_Current, PeakCrnt));
                pdoObj.ElementList.Add(GetPeakCurrentElement(PDOEnum.Peak_Current2, PeakCrnt2));
                pdoObj.ElementList.Add(GetPeakCurrentElement(PDOEnum.Peak_Current3, PeakCrnt3));



                UInt32 Touchtemp = pdoList[20];
                // Touch temperature 0 reads as default, 1 as TS1, 2 as TS2, and anything else as
                // Reserved. The text is wrapped, for example "TT:Temp(TS1)".
                String StrTouchtemp = "Reserved";
                if (Touchtemp == 0)
                    StrTouchtemp = "default";
                if (Touchtemp == 0x1)
                    StrTouchtemp = "TS1";
                if (Touchtemp == 0x2)
                    StrTouchtemp = "TS2";

                String strTouchtempstr = "TT:Temp(" + StrTouchtemp + ")";
                pdoObj.ElementList.Add(new PDOElement(PDOEnum.Touch_Temp, Touchtemp, Touchtemp, strTouchtempstr));



                UInt32 Source_Input = pdoList[21];
                // Source input bits: 0 external supply, 1 unconstrained, 2 internal battery. Each
                // has text for both states.
                UInt32 Extrn_Supply = (Source_Input) & 0x1;
                UInt32 Unsnstr_Cons = (Source_Input >> 1) & 0x1;
                UInt32 Intr_Batt = (Source_Input >> 2) & 0x1;
                String StrExtSupply = "No External Supply";
                String StrUnsnCons = "External Supply is constrained";
                String StrIntrBatt = "No Internal Supply";
                if (Extrn_Supply == 1)
                    StrExtSupply = "External Supply Present";

                if (Unsnstr_Cons == 1)
                    StrUnsnCons = "External Supply is Unconstrained";

                if (Intr_Batt == 1)
                    StrIntrBatt = "Internal Battery Present";

                parent_ele = new PDOElement(PDOEnum.Source_Inputs, Source_Input, Source_Input, "");
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.External_Supply, Extrn_Supply, Extrn_Supply, StrExtSupply));
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Extrn_Supply_Constrain, Unsnstr_Cons, Unsnstr_Cons, StrUnsnCons));
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Internal_battery, Intr_Batt, Intr_Batt, StrIntrBatt));
                pdoObj.ElementList.Add(parent_ele);

                // DataSize from the extended header decides these optional fields: with 23 bytes
                // the battery byte is decoded, and with 24 the PDP byte as well.
                if (DataSize > 22)
                {
                    UInt32 Batteries = pdoList[22];
                    // The upper nibble counts hot-swappable batteries and the lower nibble fixed
                    // batteries, so 0x21 gives HS:(2) and FB:(1).
                    UInt32 HotSwappable = (Batteries >> 4) & 0xF;
                    UInt32 Fixed = (Batteries) & 0xF;
                    String strHotSwappable = "HS:(" + HotSwappable.ToString() + ")";
                    String strFixed = "FB:(" + Fixed.ToString() + ")";

                    parent_ele = new PDOElement(PDOEnum.Batteries, Batteries, Batteries, "");
                    parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, HotSwappable, HotSwappable, strHotSwappable));
                    parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, Fixed, Fixed, strFixed));
                    pdoObj.ElementList.Add(parent_ele);
                }

                if (DataSize > 23)
                {
                    UInt32 maxPwr = pdoList[23];
                    // Bits 6-0 are the rated PDP; bit 7 is reported as reserved.
                    UInt32 ratePDP = (maxPwr) & 0x7F;
                    UInt32 apdo = (maxPwr >> 7) & 0x1;

                    String strratedPDp = "Source rated_PDP:(" + ratePDP.ToString() + ")";

                    parent_ele = new PDOElement(PDOEnum.Source_PDP, maxPwr, maxPwr, "");
                    parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Source_PDP, ratePDP, ratePDP, strratedPDp));
                    parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Reserved, apdo, apdo, ""));
                    pdoObj.ElementList.Add(parent_ele);
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> SrcCapExtended_Data()" + x, null);
            }

            return pdoObj;
        }

        /// <summary>
        /// Splits a 16-bit peak current word: overload in bits 4-0 in 10% steps, overload period in
        /// bits 10-5 in 20 ms steps, duty cycle in bits 14-11 in 5% steps, and VBUS droop in bit
        /// 15. Example: 0x214F gives 150%, 0.2 s, 20% and droop 0.
        /// </summary>
        public PDOElement GetPeakCurrentElement(PDOEnum PeakcrntIndex, uint uipeak)
        {
            // Returned bare if an exception occurs before the populated element replaces it.
            PDOElement pdoElement = new PDOElement();
            try
            {
                string sOverLoadValuePercentage = "", sOverLoadPeroiod = "", sDutyCyclePercentage = "", sVbusDrop = "";

                UInt32 OverLoadValuePercentage = (uipeak) & 0x1F;
                double fOverLoadValuePercentage = (double)OverLoadValuePercentage * 10;
                // Field values 26-31 would exceed 250%, so the scaled value is pinned at 250; the
                // raw field is kept as it is.
                if (OverLoadValuePercentage > 25)
                    fOverLoadValuePercentage = 250;

                sOverLoadValuePercentage = "OL_percent(" + fOverLoadValuePercentage.ToString("#0.##") + "%);";
                UInt32 OverLoadPeroiod = (uipeak >> 5) & 0x3F;
                double fOverLoadPeroiodSec = OverLoadPeroiod * 0.02;
                sOverLoadPeroiod = "OL_period(" + fOverLoadPeroiodSec.ToString("#0.###") + "s);";

                UInt32 DutyCyclePercentage = (uipeak >> 11) & 0xF;
                double fDutyCyclePercentage = (double)DutyCyclePercentage * 5;
                sDutyCyclePercentage = "DutyCycle%:(" + fDutyCyclePercentage.ToString("#0.##") + "%);";

                UInt32 VbusDrop = (uipeak >> 15) & 0x1;
                sVbusDrop = "VbusDrop:(" + VbusDrop.ToString() + ");";

                pdoElement = new PDOElement(PeakcrntIndex, uipeak, uipeak, "");
                pdoElement.SubElementList.Add(new PDOElement(PDOEnum.Overload_percent, OverLoadValuePercentage, (double)fOverLoadValuePercentage, sOverLoadValuePercentage));
                pdoElement.SubElementList.Add(new PDOElement(PDOEnum.Overload_Time, OverLoadPeroiod, (double)fOverLoadPeroiodSec, sOverLoadPeroiod));
                pdoElement.SubElementList.Add(new PDOElement(PDOEnum.Duty_Cycle, DutyCyclePercentage, (double)fDutyCyclePercentage, sDutyCyclePercentage));
                pdoElement.SubElementList.Add(new PDOElement(PDOEnum.VbusDrop, VbusDrop, VbusDrop, sVbusDrop));
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> GetPeakCurrentElement()" + x, null);
            }

            return pdoElement;
        }

        #endregion
        #region Status_Msg
        /// <summary>
        /// Decodes Status data by byte: 0 internal temperature, 1 present input, then, as far as
        /// Datasize reaches, 2 battery input, 3 event flags and 4 temperature status. Bytes 0 and 1
        /// are read without a size check, so a shorter payload throws, and the logged failure
        /// leaves whatever was added.
        /// </summary>
        public PDOData Status_Msg_PData(List<Byte> pdoList, uint Datasize, Port_Power_Role portrole)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");
                UInt32 Internaltemp = pdoList[0];
                string strInternal_Temp = "Temp: ";
                // Temperature byte: 0 means unsupported, 1 means below 2 degrees, and 2-255 are
                // degrees. For example, 0x2D shows "Temp: 45˚C".
                if (Internaltemp == 0x00)
                    strInternal_Temp += "Not_Supported";
                if (Internaltemp == 0x01)
                    strInternal_Temp += "Temp<2˚C";
                else if (Internaltemp > 0x01 && Internaltemp <= 0xFF)
                    strInternal_Temp = strInternal_Temp + (Internaltemp).ToString() + "˚C";
                pdoObj.ElementList.Add(new PDOElement(PDOEnum.Internal_Temp, Internaltemp, Internaltemp, strInternal_Temp));


                UInt32 Present_Input = pdoList[1];
                // Present input bits: 1 external power, 2 AC or DC when external, 3 internal
                // battery, 4 internal non-battery. Bit 0 is not read.
                UInt32 Externalpow = (Present_Input >> 1) & 0x1;
                UInt32 Supply_Type = (Present_Input >> 2) & 0x1;
                UInt32 Intrbattpow = (Present_Input >> 3) & 0x1;
                UInt32 Intrnpow = (Present_Input >> 4) & 0x1;

                // A zero placeholder for elements reported as reserved when their field does not
                // apply.
                UInt32 Reserved5 = 0;

                string strExtrnl = "";
                string strSuplyType = "Extenal Power";
                string strIntrBatt = "";
                string strIntrPow = "";
                if (Externalpow == 1)
                {
                    strExtrnl = "External_Supply(Set)";
                    if (Supply_Type == 0)
                        strSuplyType += "(DC)";
                    else
                        strSuplyType += "(AC)";
                }
                if (Intrbattpow == 1)
                    strIntrBatt = "Internal_power:Battery ;";

                if (Intrnpow == 1)
                    strIntrPow = "Internal_Power:Non-Battery";

                PDOElement parent_ele = new PDOElement(PDOEnum.Present_Input, Present_Input, Present_Input, "");
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Externally_Powered, Externalpow, Externalpow, strExtrnl));
                // The AC/DC bit is reported only when external power is present; otherwise a
                // reserved zero takes its place.
                if (Externalpow == 1)
                    parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Supply_Type, Supply_Type, Supply_Type, strSuplyType));
                else
                    parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved5, Reserved5, ""));

                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Internal_battery, Intrbattpow, Intrbattpow, strIntrBatt));
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Internal_battery, Intrnpow, Intrnpow, strIntrPow));
                pdoObj.ElementList.Add(parent_ele);

                if (Datasize >= 3)
                {

                    UInt32 Present_Btt_Input = pdoList[2];
                    UInt32 HotSwappable = (Present_Btt_Input >> 4) & 0xF;
                    UInt32 Fixed = (Present_Btt_Input) & 0xF;
                    PDOElement Bt_ele = null;
                    // Battery input counts are decoded only when the internal battery bit of byte
                    // 1 is set; otherwise a reserved zero element is added.
                    if (Intrbattpow != 0)
                    {
                        string strHotSwappable = "HS:(" + HotSwappable.ToString() + ")";
                        string strFixed = "FB:(" + Fixed.ToString() + ")";

                        Bt_ele = new PDOElement(PDOEnum.Present_Battery_Input, Present_Btt_Input, Present_Btt_Input, "");
                        Bt_ele.SubElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, HotSwappable, HotSwappable, strHotSwappable));
                        Bt_ele.SubElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, Fixed, Fixed, strFixed));
                    }
                    else
                        Bt_ele = new PDOElement(PDOEnum.Reserved, Reserved5, Reserved5, "");
                    pdoObj.ElementList.Add(Bt_ele);
                }

                if (Datasize >= 4)
                {
                    UInt32 Evt_flags = pdoList[3];
                    // Event flag bits: 1 OCP, 2 OTP, 3 OVP, 4 mode. Bit 0 is not read.
                    UInt32 OCP_E_Evt = (Evt_flags >> 1) & 0x1;  //OverCurrent Protection
                    UInt32 OTP_E_Evt = (Evt_flags >> 2) & 0x1; //Over Temp Protection
                    UInt32 OVP_E_Evt = (Evt_flags >> 3) & 0x1;  //Over Voltage Protection
                    UInt32 Mode = (Evt_flags >> 4) & 0x1; //Mode CR,CF Constant Voltage, Constant Current

                    string strOCP_E_Evt = "";
                    string strOTP_E_Evt = "";
                    string strOVP_E_Evt = "";
                    string strMode = "";

                    if (OCP_E_Evt == 1)
                        strOCP_E_Evt = "OCP_E(set);";
                    if (OTP_E_Evt == 1)
                        strOTP_E_Evt = "OTP_E(set);";
                    // OVP is reported only when the port power role from the message header is
                    // Sink; for other roles, a reserved zero replaces it.
                    if ((OVP_E_Evt == 1) && (portrole == (Port_Power_Role.Sink)))
                        strOVP_E_Evt = "OVP_E(set);";
                    if (Mode == 1)
                        strMode = "CF(set), CV(clear);";

                    PDOElement Bt_ele = new PDOElement(PDOEnum.Event_Flags, Evt_flags, Evt_flags, "");
                    Bt_ele.SubElementList.Add(new PDOElement(PDOEnum.OCP_Event, OCP_E_Evt, OCP_E_Evt, strOCP_E_Evt));
                    Bt_ele.SubElementList.Add(new PDOElement(PDOEnum.OTP_Event, OTP_E_Evt, OTP_E_Evt, strOTP_E_Evt));
                    if (portrole == Port_Power_Role.Sink)
                        Bt_ele.SubElementList.Add(new PDOElement(PDOEnum.OVP_Event, OVP_E_Evt, OVP_E_Evt, strOVP_E_Evt));
                    else
                        Bt_ele.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved5, Reserved5, ""));

                    Bt_ele.SubElementList.Add(new PDOElement(PDOEnum.Mode, Mode, Mode, strMode));
                    pdoObj.ElementList.Add(Bt_ele);
                }

                if (Datasize >= 5)
                {
                    UInt32 Temp_Status = pdoList[4];
                    // Temperature status sits in bits 2-1: 0 unsupported, 1 normal, 2 warning, 3
                    // over temperature.
                    UInt32 Temp = (Temp_Status >> 1) & 0x3; //TemperatureStaus
                    string strTempstatus = "";
                    if (Temp == 0)
                        strTempstatus = "Not_Supported";
                    if (Temp == 0x01)
                        strTempstatus = "Normal";
                    if (Temp == 0x02)
                        strTempstatus = "Warning";
                    if (Temp == 0x03)
                        strTempstatus = "Over_Temp";


                    PDOElement Bt_ele = new PDOElement(PDOEnum.Temperature, Temp_Status, Temp_Status, "");
                    Bt_ele.SubElementList.Add(new PDOElement(PDOEnum.Temperature, Temp, Temp, strTempstatus));
                    pdoObj.ElementList.Add(Bt_ele);
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> Status_Msg()" + x, null);
            }

            return pdoObj;
        }
        #endregion
        #region Get_BatteryCap
        /// <summary>
        /// Reads the battery reference in byte 0: 0-3 are labelled fixed, 4-7 hot-swappable, and
        /// other values get only the number. For example, 5 gives "Hot_Swappable batteries:5".
        /// </summary>
        public PDOData Get_BatteryCap_Data(List<Byte> pdoList)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");
                UInt32 Batteries = pdoList[0];

                string strBattery = "";
                if (Batteries >= 0x00 && Batteries <= 0x03)
                    strBattery += "Fixed batteries:";
                if (Batteries >= 0x04 && Batteries <= 0x07)
                    strBattery += "Hot_Swappable batteries:";

                strBattery += Batteries.ToString();
                PDOElement parent_ele = new PDOElement(PDOEnum.Batteries, Batteries, Batteries, strBattery);

                pdoObj.ElementList.Add(parent_ele);
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> Get_BatteryCap_Data()" + x, null);
            }

            return pdoObj;
        }
        #endregion
        #region Get_Battery_Status_Msg
        /// <summary>
        /// Decodes the battery reference byte the same way as Get_BatteryCap_Data.
        /// </summary>
        public PDOData Get_Battery_Status_Msg(List<Byte> pdoList)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");
                UInt32 Batteries = pdoList[0];

                string strBattery = "";
                if (Batteries >= 0x00 && Batteries <= 0x03)
                    strBattery += "Fixed batteries:";
                if (Batteries >= 0x04 && Batteries <= 0x07)
                    strBattery += "Hot_Swappable batteries:";

                strBattery += Batteries.ToString();
                PDOElement parent_ele = new PDOElement(PDOEnum.Batteries, Batteries, Batteries, strBattery);

                pdoObj.ElementList.Add(parent_ele);
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> Get_Battery_Status_Msg()" + x, null);
            }

            return pdoObj;
        }
        #endregion
        #region Battery_Capabilities
        /// <summary>
        /// Decodes Battery Capabilities bytes: 0-1 vendor ID, 2-3 product ID, 4-5 design capacity
        /// and 6-7 last full-charge capacity, all little-endian, then byte 8 battery type.
        /// </summary>
        public PDOData Battery_Capabilities_Data(List<Byte> pdoList, uint DataSize)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");
                UInt32 VenderID = (((UInt32)pdoList[1]) << 8 | pdoList[0]);
                UInt32 ProductID = (((UInt32)pdoList[3]) << 8 | pdoList[2]);

                pdoObj.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, VenderID, VenderID, ""));
                pdoObj.ElementList.Add(new PDOElement(PDOEnum.Product_ID, ProductID, ProductID, ""));

                //Battery_Design_Capacity
                UInt32 Battery_Design_Capacity = ((((UInt32)pdoList[5]) << 8 | pdoList[4]));
                // Capacities are scaled by 0.1, so field 500 gives 50.0. Field 0 adds not-present
                // text and 0xFFFF adds unknown text, but both are still scaled.
                double BATTerminal_Ref = Battery_Design_Capacity * 0.1;
                string StrBath_Des_Cap = "";
                if (Battery_Design_Capacity == 0)
                    StrBath_Des_Cap += "Battery not present;";
                else if (Battery_Design_Capacity == 0xffff)
                    StrBath_Des_Cap += "Design Capacity Unknown";

                PDOElement parent_ele = new PDOElement(PDOEnum.Battery_Design_capacity, Battery_Design_Capacity, (double)BATTerminal_Ref, "");
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Battery_Design_capacity, Battery_Design_Capacity, (double)BATTerminal_Ref, StrBath_Des_Cap));
                pdoObj.ElementList.Add(parent_ele);

                UInt32 Last_FullCharge_Capacity = ((((UInt32)pdoList[7]) << 8 | pdoList[6]));
                double BATTInternal_Ref = Last_FullCharge_Capacity * 0.1;
                string StrLast_FullCharge_Capacity = "";
                if (Last_FullCharge_Capacity == 0)
                    StrLast_FullCharge_Capacity += "Battery not present;";
                else if (Last_FullCharge_Capacity == 0xffff)
                    StrLast_FullCharge_Capacity += "Last Full charge Capacity Unknown";

                parent_ele = new PDOElement(PDOEnum.Battery_Last_FullCharge_capacity, Last_FullCharge_Capacity, (double)BATTInternal_Ref, "");
                parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Battery_Last_FullCharge_capacity, Last_FullCharge_Capacity, (double)BATTInternal_Ref, StrLast_FullCharge_Capacity));
                pdoObj.ElementList.Add(parent_ele);

                UInt32 Battery_Type = pdoList[8];
                // Only bit 0 of the type byte is interpreted, as an invalid battery reference.
                UInt32 Batt_Type = Battery_Type & 0x1;
                string StrBatt_Type = "";

                if (Batt_Type == 1)
                    StrBatt_Type += "Invalid battery ref";

                pdoObj.ElementList.Add(new PDOElement(PDOEnum.Battery_Type, Battery_Type, Battery_Type, StrBatt_Type));
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> Battery_Capabilities_Data()" + x, null);
            }

            return pdoObj;
        }
        #endregion
        #region Get_Manufacturer_Info
        /// <summary>
        /// Byte 0 is the target: 0 port or cable plug, 1 battery, anything else reserved. Byte 1 is
        /// the reference; it is split into hot-swappable and fixed nibbles only when the target is
        /// battery, and otherwise a reserved zero element is added.
        /// </summary>
        public PDOData Get_Manufacturer_Info(List<Byte> pdoList)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");
                UInt32 Manufacturer_info_Target = pdoList[0];

                string StrManufacturer_info_Target = "Reserved";
                if (Manufacturer_info_Target == 0)
                    StrManufacturer_info_Target = "Port/Cable_Plug";
                if (Manufacturer_info_Target == 1)
                    StrManufacturer_info_Target = "Battery";

                pdoObj.ElementList.Add(new PDOElement(PDOEnum.Manufacturer_info_Target, Manufacturer_info_Target, Manufacturer_info_Target, StrManufacturer_info_Target));


                UInt32 Manufacturer_info_Ref = pdoList[1];
                UInt32 HotSwappable = (Manufacturer_info_Ref >> 4) & 0xF;
                UInt32 Fixed = (Manufacturer_info_Ref) & 0xF;
                string struct_info_Ref = "Reserved";
                PDOElement parent_ele = null;
                UInt32 reserved = 0;

                if (Manufacturer_info_Target == 1)
                {
                    // Example: reference 0x12 gives "HS:(1); FB:(2)".
                    struct_info_Ref = "HS:(" + HotSwappable.ToString() + "); FB:(" + Fixed.ToString() + ")";

                    parent_ele = new PDOElement(PDOEnum.Manufacturer_info_Ref, Manufacturer_info_Ref, Manufacturer_info_Ref, struct_info_Ref);
                    parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, Fixed, Fixed, ""));
                    parent_ele.SubElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, HotSwappable, HotSwappable, ""));

                }
                else
                    parent_ele = new PDOElement(PDOEnum.Reserved, reserved, reserved, "");

                pdoObj.ElementList.Add(parent_ele);
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> Get_Manufacturer_Info()" + x, null);
            }

            return pdoObj;
        }
        #endregion
        #region Manufacturer_Info
        /// <summary>
        /// Bytes 0-1 and 2-3 are little-endian vendor and product IDs. Each later byte becomes one
        /// Manufacturer_String element, with Convert.ToChar giving the character whose code equals
        /// the byte.
        /// </summary>
        public PDOData Manufacturer_Info_Data(List<Byte> pdoList)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");

                UInt32 VenderID = (((UInt32)pdoList[1]) << 8 | pdoList[0]);
                UInt32 ProductID = (((UInt32)pdoList[3]) << 8 | pdoList[2]);


                pdoObj.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, VenderID, VenderID, ""));
                pdoObj.ElementList.Add(new PDOElement(PDOEnum.Product_ID, ProductID, ProductID, ""));

                for (int i = 4; i < pdoList.Count; i++)
                {
                    pdoObj.ElementList.Add(new PDOElement(PDOEnum.Manufacturer_String, pdoList[i], pdoList[i], Convert.ToChar(pdoList[i]).ToString()));
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> Manufacturer_Info_Data()" + x, null);
            }

            return pdoObj;
        }
        #endregion
        #region Security_Request_msg
        /// <summary>
        /// Keeps the request bytes uninterpreted, one element per byte in order. An empty payload
        /// gives an entry with no elements.
        /// </summary>
        public PDOData Security_Request_msg(List<Byte> pdoList)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");

                for (int i = 0; i < pdoList.Count; i++)
                {
                    pdoObj.ElementList.Add(new PDOElement(PDOEnum.Security_Req_Data_Block, pdoList[i], pdoList[i], ""));
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> Security_Request_msg()" + x, null);
            }

            return pdoObj;
        }
        #endregion
        #region Security_Response_msg
        /// <summary>
        /// Keeps the response bytes uninterpreted, one element per byte in order.
        /// </summary>
        public PDOData Security_Response_msg(List<Byte> pdoList)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");

                for (int i = 0; i < pdoList.Count; i++)
                {
                    pdoObj.ElementList.Add(new PDOElement(PDOEnum.Security_Resp_Data_Block, pdoList[i], pdoList[i], ""));
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> Security_Response_msg()" + x, null);
            }

            return pdoObj;
        }
        #endregion
        #region FW_Update_Request
        /// <summary>
        /// Keeps the firmware update request bytes uninterpreted, one element per byte in order.
        /// </summary>
        public PDOData FW_Update_Request(List<Byte> pdoList)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");

                for (int i = 0; i < pdoList.Count; i++)
                {
                    pdoObj.ElementList.Add(new PDOElement(PDOEnum.Firmware_Update_Req_Data_Block, pdoList[i], pdoList[i], ""));
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> FW_Update_Request()" + x, null);
            }
            return pdoObj;
        }
        #endregion
        #region FW_Update_Response
        /// <summary>
        /// Keeps the firmware update response bytes uninterpreted, one element per byte in order.
        /// </summary>
        public PDOData FW_Update_Response(List<Byte> pdoList)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");

                for (int i = 0; i < pdoList.Count; i++)
                {
                    pdoObj.ElementList.Add(new PDOElement(PDOEnum.Firmware_Update_Resp_Data_Block, pdoList[i], pdoList[i], ""));
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> FW_Update_Response()" + x, null);
            }

            return pdoObj;
        }
        #endregion
        #region PPS_Status_Data
        /// <summary>
        /// Decodes PPS status: bytes 0-1 are the little-endian output voltage in 20 mV steps, byte
        /// 2 the output current in 50 mA steps, and byte 3 the real-time flags, with temperature
        /// status in bits 2-1.
        /// </summary>
        public PDOData PPS_Status_Data(List<Byte> pdoList)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");
                UInt32 OutputVoltage = (((UInt32)pdoList[1]) << 8 | pdoList[0]);
                // Example: bytes 0xC2, 0x01 give field 450, or 9.0 V. 0xFFFF marks the value as
                // unsupported but is still scaled.
                double Out_Voltage = (OutputVoltage * 20) / 1000.0;
                string StrOut_Voltage = "";
                if (OutputVoltage == 0xFFFF)
                    StrOut_Voltage = "Source Not support";

                PDOElement parent = new PDOElement(PDOEnum.Output_Voltage, OutputVoltage, (double)Out_Voltage, "");
                parent.SubElementList.Add(new PDOElement(PDOEnum.Output_Voltage, OutputVoltage, (double)Out_Voltage, StrOut_Voltage));
                pdoObj.ElementList.Add(parent);

                UInt32 OutputmaxCurrent = pdoList[2];
                // Example: field 60 gives 3.0 A; 0xFF gets unsupported text.
                double op_Current = (OutputmaxCurrent * 50) / 1000.0;

                string StrOp_Current = "";
                if (OutputmaxCurrent == 0xFF)
                    StrOp_Current = "Source Not support";

                PDOElement current = new PDOElement(PDOEnum.Output_Current, OutputmaxCurrent, (double)op_Current, "");
                current.SubElementList.Add(new PDOElement(PDOEnum.Output_Current, OutputmaxCurrent, (double)op_Current, StrOp_Current));
                pdoObj.ElementList.Add(current);

                UInt32 Real_Time_Flags = pdoList[3];
                // Uses the same two-bit temperature status encoding as the Status message decoder.
                UInt32 TemperatureStatus = (Real_Time_Flags >> 1) & 0x3;
                string strtempstat = "";
                if (TemperatureStatus == 0)
                    strtempstat = "Not_Supported";
                if (TemperatureStatus == 0x01)
                    strtempstat = "Normal";
                if (TemperatureStatus == 0x02)
                    strtempstat = "Warning";
                if (TemperatureStatus == 0x03)
                    strtempstat = "Over_Temp";

                PDOElement temstat = new PDOElement(PDOEnum.Temperature, Real_Time_Flags, Real_Time_Flags, "");
                temstat.SubElementList.Add(new PDOElement(PDOEnum.Temperature, TemperatureStatus, TemperatureStatus, strtempstat));
                pdoObj.ElementList.Add(temstat);

            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> PPS_Status_Data()" + x, null);
            }

            return pdoObj;
        }
        #endregion
        #region Country_Code_Data
        /// <summary>
        /// Each data byte becomes one Country_Code element, in order, without combining bytes into
        /// codes.
        /// </summary>
        public PDOData Country_Code_msg(List<Byte> pdoList)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");

                for (int i = 0; i < pdoList.Count; i++)
                {
                    pdoObj.ElementList.Add(new PDOElement(PDOEnum.Country_Code, pdoList[i], pdoList[i], ""));
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> Country_Code_msg()" + x, null);
            }

            return pdoObj;
        }
        #endregion
        #region Country_Info_msg
        /// <summary>
        /// Decoded like Country_Code_msg: every byte becomes one uninterpreted Country_Code
        /// element.
        /// </summary>
        public PDOData Country_Info_msg(List<Byte> pdoList)
        {
            PDOData pdoObj = null;
            try
            {
                pdoObj = new PDOData("");
            
                for (int i = 0; i < pdoList.Count; i++)
                {
                    pdoObj.ElementList.Add(new PDOElement(PDOEnum.Country_Code, pdoList[i], pdoList[i], ""));
                }
            }
            catch (System.Exception x)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : DecodePayload -> Country_Info_msg()" + x, null);
            }

            return pdoObj;
        }
        #endregion
    }
}
