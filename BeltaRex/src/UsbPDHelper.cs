/*
 * Turns raw USB Power Delivery message words into decoded records and display text for the rest of
 * the program. GetHeaderDetails splits a 16-bit message header into a PDOData whose ElementList
 * holds one PDOElement per header field. GetPdoDataListRev3 then reads the message type, object
 * count, revision and extended bit back out of that list, classifies the message through
 * GetPD_MsgType, and hands the payload bytes to DecodePayload. Most other methods are small lookup
 * tables that turn a field code into an enum value or a label, plus linear searches over decoded
 * element and packet lists. All state is static and process-wide: the shared DebugLogger that the
 * catch blocks write to, the VendorList dictionary that GetVendorInfo consults before its built-in
 * table, and a public list of PDOData. Nearly every method catches its own exceptions, logs them
 * and returns whatever default it had set, so callers get a fallback value instead of an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BeltaRex
{                           //This is helper lib contains all utilities used globally
    /// <summary>
    /// Static holder of decode helpers with no instance state. Its three fields are initialised
    /// before the type is first used and then live for the whole process, so every caller sees the
    /// same objects.
    /// </summary>
    public static class UsbPDHelper
    {

        /// <summary>
        /// Maps a vendor ID to its name. GetVendorInfo looks here first and only falls back to its
        /// switch table when the ID is absent, so an entry added here replaces the built-in name
        /// for the same ID. The field is public and not readonly, so it can be filled or replaced
        /// from outside this class, and GetVendorInfo has to cope with it being null.
        /// </summary>
        public static Dictionary<int, string> VendorList = new Dictionary<int, string>();
        /// <summary>
        /// The single logger used by the catch blocks in this class and by WriteDebugLog. Every
        /// entry written through it here uses DebugType.STATUS, so helper failures are logged as
        /// status entries rather than being raised to the caller.
        /// </summary>
        public static DebugLogger m_DebugLog = new DebugLogger();
        /// <summary>
        /// Public, static list of PDOData. Because it is static, any code that reads or changes it
        /// works on the same list instance for the whole process, and its contents persist between
        /// calls.
        /// </summary>
        public static List<PDOData> m_src_capList = new List<PDOData>();



        #region decodelogic
        /***************************Helper functions used as for Revision 3.0*****************/
        public static PDOData GetHeaderDetails(uint uiHeader, SOP_TYPE sopType)
        {
            // Decodes one message header word into a PDOData. PdoRawData keeps the raw word,
            // PdoDesc gets '<message type>; Header = 0x…', and ElementList gets one entry per
            // header field in bit order from the message type upward. The SOP type decides whether
            // bits 5 and 8 are read as data and power role or as a reserved bit and the cable-plug
            // bit. The object is created before the try, so the caller always gets a non-null
            // result, even when the header is zero or decoding throws.
            PDOData pd = new PDOData("");
            try
            {
                // A zero word is treated as no header: the empty PDOData is returned with no
                // elements and PdoRawData left at whatever the constructor set, so GetPD_MsgType
                // is never reached for it.
                if (uiHeader == 0)
                    return pd;

                // Stored before any field is extracted, so the raw word survives in the result
                // even if a later step throws and the catch block returns a partly filled object.
                pd.PdoRawData = uiHeader;

                // Field layout of the header word, low bit first: bits 0-3 message type, bit 4
                // reserved, bit 5 data role, bits 6-7 revision, bit 8 power role, bits 9-11
                // message ID, bits 12-14 object count, bit 15 extended. Example 0x1161 gives type
                // 1, reserved 0, data role 1, revision 1, power role 1, ID 0, count 1, extended 0,
                // which GetPD_MsgType turns into SourceCap.
                uint iMsgVal = uiHeader & 0xF;
                // Kept as its own element only when the revision field is below 2; at revision 2
                // this same bit becomes part of the 5-bit message type instead.
                uint iReserved = (uiHeader >> 4) & 0x1;
                // In an SOP header 1 is shown as DFP and 0 as UFP; for every other SOP type the
                // bit is kept only as a reserved element.
                uint iPortDataRole = (uiHeader >> 5) & 0x1;
                // Two-bit field holding 0 to 3. Only 2 switches on the 5-bit message type and the
                // Extended element; 3 gets neither, and it also loses the separate reserved-bit
                // element that values 0 and 1 get.
                uint iSpecRevision = (uiHeader >> 6) & 0x3;
                // In an SOP header 1 is Source and 0 is Sink; for every other SOP type the same
                // bit is stored as the Cable_Plug element.
                uint iPortPowerRole = (uiHeader >> 8) & 0x1;
                // Three-bit counter, so the value is always 0 to 7. It is stored as it is and not
                // interpreted anywhere in this class.
                uint iMsgId = (uiHeader >> 9) & 0x7;
                // Three bits, so at most 7 data objects. GetPD_MsgType only cares whether this is
                // zero, meaning a control message, or nonzero, meaning a data message.
                uint iDataObjectCount = (uiHeader >> 12) & 0x7;
                // Top bit of the 16-bit header. It is only treated as the Extended flag when the
                // revision field is 2; otherwise it is stored as a reserved element and ignored by
                // GetPD_MsgType.
                uint iExtended = (uiHeader >> 15) & 0x1;

                // With revision 2 the mask widens to bits 0-4, so codes 0x10 and up become
                // reachable. Example 0x0090: the 4-bit mask gives 0, the 5-bit mask gives 0x10,
                // the revision is 2 and the count 0, which GetPD_MsgType maps to Not_Supported.
                if (iSpecRevision == 2)
                {
                    iMsgVal = uiHeader & 0x1F; //rev3 message are only 5 bits.
                }

                // Classification needs the object count, revision and extended bit as well as the
                // code, because the same code names different messages in different groups. With
                // 0x1161 the call is (1, 1, 1, 0) and returns SourceCap, while (1, 0, 1, 0) would
                // return GoodCRC.
                MsgType eMsg = GetPD_MsgType(iMsgVal, iDataObjectCount, iSpecRevision, iExtended);
                // Both role strings start empty and are set by one of the two branches below,
                // before any element is created.
                string strPwrRole = "";
                string strDataRole = "";

                // SOP is the only SOP type whose header is read as carrying port roles; every
                // other SOP_TYPE value takes the else branch.
                if (sopType == SOP_TYPE.SOP)
                {
                    // The label is the enum member name turned into text, so renaming a
                    // Port_Power_Role member changes what is displayed.
                    if (iPortPowerRole == 0)
                        strPwrRole = Port_Power_Role.Sink.ToString();
                    else
                        strPwrRole = Port_Power_Role.Source.ToString();

                    // 0 means UFP and 1 means DFP; the label text comes from the PD_PORT_Type
                    // member names.
                    if (iPortDataRole == 0)
                        strDataRole = PD_PORT_Type.UFP.ToString();
                    else
                        strDataRole = PD_PORT_Type.DFP.ToString();
                }
                else
                {
                    // Outside SOP the bit-8 value selects between the DFP_UFP and CablePlug names
                    // instead of Sink and Source.
                    if (iPortPowerRole == 0)
                        strPwrRole = Port_Power_Role.DFP_UFP.ToString();
                    else
                        strPwrRole = Port_Power_Role.CablePlug.ToString();

                    // Non-SOP headers carry no data role, so the NONE member name is used.
                    strDataRole = PD_PORT_Type.NONE.ToString();
                }

                // The 32-bit width given to GetHexString pads the header to eight hex digits, so
                // header 0x1161 appears as 'SourceCap; Header = 0x00001161'.
                string strDesc = eMsg.ToString() + "; Header = " + GetHexString(uiHeader, 32);
                pd.PdoDesc = strDesc;

                // The stored value is the masked code, 4 bits wide below revision 2 and 5 bits at
                // revision 2, and the description is the decoded type's name. GetPdoDataListRev3
                // later reads this element back by its PDOEnum key, so the key must not change.
                pd.ElementList.Add(new PDOElement(PDOEnum.Message_Type, iMsgVal, iMsgVal, eMsg.ToString()));

                // For revision values 2 and 3 no separate reserved entry is added here, so their
                // element list has seven entries instead of eight.
                if (iSpecRevision < 2)
                    pd.ElementList.Add(new PDOElement(PDOEnum.Reserved, iReserved, iReserved, ""));

                // SOP headers get a named Port_Data_Role entry with its UFP/DFP label. Other types
                // record the bit as Reserved and pass 0 as the third argument, where the other
                // entries repeat the field value.
                if (sopType == SOP_TYPE.SOP)
                    pd.ElementList.Add(new PDOElement(PDOEnum.Port_Data_Role, iPortDataRole, iPortDataRole, strDataRole));
                else

                    pd.ElementList.Add(new PDOElement(PDOEnum.Reserved, iPortDataRole, 0, ""));


                // Stored as the raw 0 to 3 code with no label; GetSpecRevision turns such a code
                // into text when it is needed.
                pd.ElementList.Add(new PDOElement(PDOEnum.Spec_Rev, iSpecRevision, iSpecRevision, ""));

                // The same bit 8 is stored under Port_Power_Role with a Sink/Source label for SOP,
                // or under Cable_Plug with no label for other SOP types.
                if (sopType == SOP_TYPE.SOP)
                    pd.ElementList.Add(new PDOElement(PDOEnum.Port_Power_Role, iPortPowerRole, iPortPowerRole, strPwrRole));
                else
                    pd.ElementList.Add(new PDOElement(PDOEnum.Cable_Plug, iPortPowerRole, iPortPowerRole, ""));

                // Message ID and object count are stored without labels; GetPdoDataListRev3 reads
                // the count back through its PDOEnum key when it reclassifies the message.
                pd.ElementList.Add(new PDOElement(PDOEnum.Message_ID, iMsgId, iMsgId, ""));
                pd.ElementList.Add(new PDOElement(PDOEnum.No_of_Data_objects, iDataObjectCount, iDataObjectCount, ""));

                // Only a revision-2 header gets an Extended entry, which GetPdoDataListRev3 looks
                // up to choose between extended and ordinary payload decoding. Otherwise bit 15 is
                // kept as Reserved.
                if (iSpecRevision == 2)
                    pd.ElementList.Add(new PDOElement(PDOEnum.Extended, iExtended, iExtended, ""));
                else
                    pd.ElementList.Add(new PDOElement(PDOEnum.Reserved, iExtended, iExtended, ""));
            }
            catch (Exception e)
            {
                // The exception text is appended to the message, and the partly built PDOData is
                // still returned, so callers cannot tell a failed decode from a successful one by
                // the return value alone.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetHeaderDetails()" + e, null);
            }
            // The same object created at the start is returned on every path.
            return pd;
        }

       

        
        /// <summary>
        /// Decodes the payload bytes that follow a header already turned into a PDOData by
        /// GetHeaderDetails, returning one PDOData per decoded object. It reads the Extended,
        /// Message_Type, No_of_Data_objects and Spec_Rev elements back from the header, classifies
        /// the message with GetPD_MsgType, and picks the extended or the ordinary decoder of
        /// DecodePayload accordingly. When a decoder throws, the error is logged and the list
        /// returned is whatever had been assigned by then.
        /// </summary>
        public static List<PDOData> GetPdoDataListRev3(PDOData pdoHdr, SOP_TYPE sopType, List<byte> pdoList)
        {
            // Starts empty, and is returned as is when no decoder runs or when an exception occurs
            // before a decoder's result is assigned.
            List<PDOData> expList = new List<PDOData>();
            try
            {
                // A new decoder object is created on every call, so no decoder state carries over
                // from one message to the next.
                DecodePayload obj = new DecodePayload();
                // The Extended element is read through PDOData.GetPDOElement; any nonzero value
                // sends the payload to the extended decoder.
                PDOElement objElement = pdoHdr.GetPDOElement(PDOEnum.Extended);
                bool bExtended = false;
                if (objElement.ParamValue != 0)
                    bExtended = true;

                // The type is recomputed from the stored element values rather than parsed from
                // PdoDesc, using the same four inputs GetHeaderDetails used, so both methods
                // classify the message the same way.
                PDOElement objMsgType = pdoHdr.GetPDOElement(PDOEnum.Message_Type);
                PDOElement objNoOfDataObject = pdoHdr.GetPDOElement(PDOEnum.No_of_Data_objects);
                PDOElement objSpecRev = pdoHdr.GetPDOElement(PDOEnum.Spec_Rev);
                // objElement, the Extended element, supplies the fourth argument, so the extended
                // table in GetPD_MsgType can only apply when the stored revision code is 2.
                MsgType eMsgType = UsbPDHelper.GetPD_MsgType(objMsgType.ParamValue, objNoOfDataObject.ParamValue, objSpecRev.ParamValue, objElement.ParamValue);

                if (bExtended)
                {
                    string strErr = "";
                    // Extended messages need at least one payload byte before the extended decoder
                    // is called; with an empty byte list no decoder runs and expList stays empty.
                    if (pdoList.Count >= 1)
                    {
                        // The extended decoder also receives the header object itself, not only
                        // the decoded type.
                        expList = obj.GetExtendedPdoDataList(eMsgType, pdoHdr, pdoList);
                    }
                    else
                    {
                        strErr += "Insufficient data to decode extended header";
                    }
                }
                else
                {
                    // Ordinary messages are decoded from the type, the byte list and the raw
                    // revision code; the header object itself is not passed on.
                    expList = obj.GetPdoDataList(eMsgType, pdoList, objSpecRev.ParamValue);
                }
            }
            catch (Exception e)
            {
                // Here the exception is passed as its own argument to the logger rather than
                // appended to the message text.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetPdoDataListRev3() -> ", e);
            }
            return expList;
        }


        ///INTEGER VALUE FOR WRITING TO THE HISTORY LOG.. 
        public static int GetIntegerFromMessageType(MsgType msg)
        {
            // Returns the numeric code a message type is sent with: each value here equals the
            // code GetPD_MsgType decodes into that type, for example SourceCap and GoodCRC are
            // both 1, VendorDefined is 15 and Not_Supported is 16. Codes repeat across the data,
            // extended and control groups, so the integer alone does not identify the type; the
            // group must be known too. Any type not listed, such as Reserved or Unknown, gives 0.
            int valu = 0;
            // Data and extended messages are checked in this chain and control messages in a
            // second, separate if chain. No type appears in both, so at most one assignment
            // happens and a match here is left unchanged by the second chain.
            if (msg == MsgType.SourceCap)
                valu = 1;
            else if (msg == MsgType.Request)
                valu = 2;
            else if (msg == MsgType.BIST)
                valu = 3;
            else if (msg == MsgType.SinkCap)
                valu = 4;
            else if (msg == MsgType.Battery_Status)
                valu = 5;
            else if (msg == MsgType.Alert)
                valu = 6;
            else if (msg == MsgType.Get_Country_Info)
                valu = 7;
            else if (msg == MsgType.VendorDefined)
                valu = 15;
            else if (msg == MsgType.Source_Cap_Extended)
                valu = 1;
            else if (msg == MsgType.Status)
                valu = 2;
            else if (msg == MsgType.Get_Battery_Cap)
                valu = 3;
            else if (msg == MsgType.Get_Battery_Status)
                valu = 4;
            else if (msg == MsgType.Battery_Capabilities)
                valu = 5;
            else if (msg == MsgType.Get_Manufacturer_Info)
                valu = 6;
            else if (msg == MsgType.Manufacturer_Info)
                valu = 7;
            else if (msg == MsgType.Security_Request)
                valu = 8;
            else if (msg == MsgType.Security_Response)
                valu = 9;
            else if (msg == MsgType.Firmware_Update_Request)
                valu = 10;
            else if (msg == MsgType.Firmware_Update_Response)
                valu = 11;
            else if (msg == MsgType.PPS_Status)
                valu = 12;
            else if (msg == MsgType.Country_Info)
                valu = 13;
            else if (msg == MsgType.Country_Codes)
                valu = 14;
            ////PD MESSAGE TYPES
            if (msg == MsgType.GoodCRC)
                valu = 1;
            else if (msg == MsgType.GotoMin)
                valu = 2;
            else if (msg == MsgType.Accept)
                valu = 3;
            else if (msg == MsgType.Reject)
                valu = 4;
            else if (msg == MsgType.Ping)
                valu = 5;
            else if (msg == MsgType.PS_RDY)
                valu = 6;
            else if (msg == MsgType.Get_Source_Cap)
                valu = 7;
            else if (msg == MsgType.Get_Sink_Cap)
                valu = 8;
            else if (msg == MsgType.DR_Swap)
                valu = 9;
            else if (msg == MsgType.PR_Swap)
                valu = 10;
            else if (msg == MsgType.VCONN_Swap)
                valu = 11;
            else if (msg == MsgType.Wait)
                valu = 12;
            else if (msg == MsgType.SoftReset)
                valu = 13;
            else if (msg == MsgType.Not_Supported)
                valu = 16;
            else if (msg == MsgType.Get_SourceCap_Extended)
                valu = 17;
            else if (msg == MsgType.Get_Status)
                valu = 18;
            else if (msg == MsgType.FR_Swap)
                valu = 19;
            else if (msg == MsgType.Get_PPS_Status)
                valu = 20;
            else if (msg == MsgType.Get_Country_Codes)
                valu = 21;
            // Types matched by neither chain reach here with the initial 0.
            return valu;
        }

        /// <summary>
        /// Builds one line of text for a decoded payload. Capability messages list every object,
        /// while every other message type shows only the first object's description, cut before its
        /// first '0x'. An empty list gives an empty string, and so does a null list, whose access
        /// throws and is logged.
        /// </summary>
        public static string GetPayloadDesc(MsgType pkt, List<PDOData> pdoList)
        {
            // Stays empty when the list has no objects or an error occurs before anything is
            // appended.
            string strPayload = "";

            try
            {
                // An empty list skips both branches, so the empty string is returned with no
                // logging.
                if (pdoList.Count > 0)
                {
                    // Source and sink capabilities carry a list of power objects, so every
                    // object's description is joined, each followed by '; ', including after the
                    // last one: two objects A and B give 'A; B; '.
                    if (pkt == MsgType.SourceCap || pkt == MsgType.SinkCap)
                    {
                        for (int j = 0; j < pdoList.Count; j++)
                        {
                            // Concatenates with += inside the loop, so each object appends to a
                            // new string built from the previous one.
                            strPayload += (pdoList[j].PdoDesc) + "; ";
                        }
                    }
                    else
                    {
                        // Only the first decoded object is used, whatever the object count.
                        strPayload = pdoList[0].PdoDesc;
                        // Works on a separate copy of the reference so the cut below does not
                        // depend on the value just assigned to strPayload.
                        string desc = pdoList[0].PdoDesc;
                        // The description is cut just before its first '0x', so any hex value and
                        // the text after it are dropped: 'Accept 0x03 more' becomes 'Accept '. The
                        // space before the hex stays. A description with no '0x' is kept whole.
                        if (desc.Contains("0x"))
                        {
                            int ix = desc.IndexOf("0x");
                            // Remove with a single argument drops everything from that index to
                            // the end of the string.
                            desc = desc.Remove(ix);
                        }
                        // Replaces the untrimmed text assigned from pdoList[0] above with the
                        // trimmed version.
                        strPayload = desc;

                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged and whatever text was built so far is returned.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetPayloadDesc()" + e, null);
            }
            return strPayload;
        }

        /// <summary>
        /// Gives a short label for a VDM command type: Initiator as INIT, the three responder kinds
        /// as ACK, BUSY and NAK, and UNKNOWN by name. Any other enum value, including one cast from
        /// an unlisted number, returns an empty string.
        /// </summary>
        public static string GetVDMCommandTypeDesc(VDM_CMD_Type vdmType)
        {
            // Empty by default, which is the result for any value not tested below.
            string vdm = "";
            try
            {
                if (vdmType == VDM_CMD_Type.Initiator)
                    vdm = "INIT";
                else if (vdmType == VDM_CMD_Type.Responder_ACK)
                    vdm = "ACK";
                else if (vdmType == VDM_CMD_Type.Responder_BUSY)
                    vdm = "BUSY";
                else if (vdmType == VDM_CMD_Type.Responder_NAK)
                    vdm = "NAK";
                else if (vdmType == VDM_CMD_Type.UNKNOWN)
                    vdm = "UNKNOWN";
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDMCommandTypeDesc()" + e, null);
            }
            // Never null: either one of the labels or the initial empty string.
            return vdm;

        }

        /// <summary>
        /// Classifies a message code. The object count first picks the control table (count 0) or
        /// the data table (count above 0); codes missing from that table give Reserved. Only when
        /// the revision code is 2 are the revision-3 codes added on top, and then an extended bit
        /// of 1 replaces the result with the extended table. Examples: (0x03, 0, 1, 0) is Accept;
        /// (0x05, 2, 1, 0) is Reserved but (0x05, 2, 2, 0) is Battery_Status; (0x0C, 1, 2, 1) is
        /// PPS_Status.
        /// </summary>
        public static MsgType GetPD_MsgType(uint iMsgVal, uint iDataObjCnt, uint iSpecRev, uint iExtended)
        {
            // Every path through the first if/else replaces this value, so Unknown can only remain
            // if an exception is thrown before that.
            MsgType eMsgType = MsgType.Unknown;
            try
            {
                // Only zero versus nonzero matters; the actual count is not checked against what
                // the message type would carry.
                if (iDataObjCnt == 0)
                {
                    // Control codes 0x01 to 0x0D. Code 0x00, 0x0E, 0x0F and any higher code fall
                    // to Reserved at this stage.
                    if (iMsgVal == 0x01)
                        eMsgType = MsgType.GoodCRC;
                    else if (iMsgVal == 0x02)
                        eMsgType = MsgType.GotoMin;
                    else if (iMsgVal == 0x03)
                        eMsgType = MsgType.Accept;
                    else if (iMsgVal == 0x04)
                        eMsgType = MsgType.Reject;
                    else if (iMsgVal == 0x05)
                        eMsgType = MsgType.Ping;
                    else if (iMsgVal == 0x06)
                        eMsgType = MsgType.PS_RDY;
                    else if (iMsgVal == 0x07)
                        eMsgType = MsgType.Get_Source_Cap;
                    else if (iMsgVal == 0x08)
                        eMsgType = MsgType.Get_Sink_Cap;
                    else if (iMsgVal == 0x09)
                        eMsgType = MsgType.DR_Swap;
                    else if (iMsgVal == 0x0A)
                        eMsgType = MsgType.PR_Swap;
                    else if (iMsgVal == 0x0B)
                        eMsgType = MsgType.VCONN_Swap;
                    else if (iMsgVal == 0x0C)
                        eMsgType = MsgType.Wait;
                    else if (iMsgVal == 0x0D)
                        eMsgType = MsgType.SoftReset;
                    else
                        eMsgType = MsgType.Reserved;
                }
                else
                {
                    // Data codes 0x01 to 0x04 and 0x0F. Codes 0x05 to 0x07 are Reserved here
                    // unless the revision-2 block below renames them.
                    if (iMsgVal == 0x01)
                        eMsgType = MsgType.SourceCap;
                    else if (iMsgVal == 0x02)
                        eMsgType = MsgType.Request;
                    else if (iMsgVal == 0x03)
                        eMsgType = MsgType.BIST;
                    else if (iMsgVal == 0x04)
                        eMsgType = MsgType.SinkCap;
                    else if (iMsgVal == 0x0F)
                        eMsgType = MsgType.VendorDefined;

                    else
                        eMsgType = MsgType.Reserved;
                }

                // With any other revision code the result of the tables above stands, so a code
                // such as 0x10 stays Reserved and the extended bit is ignored.
                if (iSpecRev == 0x02)
                {
                    // Control additions 0x10 to 0x15, reachable through GetHeaderDetails only with
                    // the 5-bit code it extracts for revision 2. A code such as 0x16 keeps the
                    // Reserved set above.
                    if (iDataObjCnt == 0)
                    {
                        if (iMsgVal == 0x10)
                            eMsgType = MsgType.Not_Supported;
                        else if (iMsgVal == 0x11)
                            eMsgType = MsgType.Get_SourceCap_Extended;
                        else if (iMsgVal == 0x12)
                            eMsgType = MsgType.Get_Status;
                        else if (iMsgVal == 0x13)
                            eMsgType = MsgType.FR_Swap;
                        else if (iMsgVal == 0x14)
                            eMsgType = MsgType.Get_PPS_Status;
                        else if (iMsgVal == 0x15)
                            eMsgType = MsgType.Get_Country_Codes;
                    }
                    else
                    {
                        // Data additions 0x05 to 0x07 override the Reserved that the data table
                        // assigned to those codes.
                        if (iMsgVal == 0x05)
                            eMsgType = MsgType.Battery_Status;
                        else if (iMsgVal == 0x06)
                            eMsgType = MsgType.Alert;
                        else if (iMsgVal == 0x07)
                            eMsgType = MsgType.Get_Country_Info;
                    }

                    // The extended bit is checked last and replaces whatever the two tables chose,
                    // whatever the object count. An extended header with code 0x01 gives
                    // Source_Cap_Extended even though the data table had already said SourceCap.
                    if (iExtended == 0x01)
                    {

                        // Extended codes 0x01 to 0x0E; 0x00 and every code from 0x0F up map to
                        // Reserved.
                        if (iMsgVal == 0x00)
                            eMsgType = MsgType.Reserved;
                        else if (iMsgVal == 0x01)
                            eMsgType = MsgType.Source_Cap_Extended;
                        else if (iMsgVal == 0x02)
                            eMsgType = MsgType.Status;
                        else if (iMsgVal == 0x03)
                            eMsgType = MsgType.Get_Battery_Cap;
                        else if (iMsgVal == 0x04)
                            eMsgType = MsgType.Get_Battery_Status;
                        else if (iMsgVal == 0x05)
                            eMsgType = MsgType.Battery_Capabilities;
                        else if (iMsgVal == 0x06)
                            eMsgType = MsgType.Get_Manufacturer_Info;
                        else if (iMsgVal == 0x07)
                            eMsgType = MsgType.Manufacturer_Info;
                        else if (iMsgVal == 0x08)
                            eMsgType = MsgType.Security_Request;
                        else if (iMsgVal == 0x09)
                            eMsgType = MsgType.Security_Response;
                        else if (iMsgVal == 0x0A)
                            eMsgType = MsgType.Firmware_Update_Request;
                        else if (iMsgVal == 0x0B)
                            eMsgType = MsgType.Firmware_Update_Response;
                        else if (iMsgVal == 0x0C)
                            eMsgType = MsgType.PPS_Status;
                        else if (iMsgVal == 0x0D)
                            eMsgType = MsgType.Country_Info;
                        else if (iMsgVal == 0x0E)
                            eMsgType = MsgType.Country_Codes;
                        else
                            eMsgType = MsgType.Reserved;
                    }
                }

            }
            catch (Exception e)
            {
                // On an exception the value set so far is returned, which may still be Unknown.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetPD_MsgType()" + e, null);
            }
            // The caller always receives one MsgType member; Reserved means the code had no entry
            // for its group and revision.
            return eMsgType;
        }

        /// <summary>
        /// Maps a VDM command code to VDM_CMD. Codes 1 to 6 are the standard commands, 7 to 0x0F
        /// are Reserved, and 0x10 to 0x1F are SVID_Specific, with 0x10 and 0x11 given their own
        /// names prefixed DP_. Code 0 and anything above 0x1F keep the initial Reserved: 0x12 gives
        /// SVID_Specific and 0x20 gives Reserved.
        /// </summary>
        public static VDM_CMD GetVDMCommandEnum(uint uiVdmCmd)
        {
            // Reserved is the fallback for 0 and for every code above 0x1F, since neither matches
            // any branch below.
            VDM_CMD vdmCmd = VDM_CMD.Reserved;
            try
            {
                // The argument is unsigned, so there are no negative codes to handle; the branches
                // cover 1 to 0x1F.
                if (uiVdmCmd == 0x01)
                {
                    vdmCmd = VDM_CMD.Discover_ID;
                }
                else if (uiVdmCmd == 0x02)
                {
                    vdmCmd = VDM_CMD.Discover_SVID;
                }
                else if (uiVdmCmd == 0x03)
                {
                    vdmCmd = VDM_CMD.Discover_Mode;
                }
                else if (uiVdmCmd == 0x04)
                {
                    vdmCmd = VDM_CMD.Enter_Mode;
                }
                else if (uiVdmCmd == 0x05)
                {
                    vdmCmd = VDM_CMD.Exit_Mode;
                }
                else if (uiVdmCmd == 0x06)
                {
                    vdmCmd = VDM_CMD.Attention;
                }
                else if (uiVdmCmd >= 0x07 && uiVdmCmd <= 0x0F)
                {
                    // Explicitly Reserved, though the initial value already is; this branch only
                    // keeps the 7 to 0x0F range from reaching the SVID test.
                    vdmCmd = VDM_CMD.Reserved;
                }
                else if (uiVdmCmd >= 0x10 && uiVdmCmd <= 0x1F)
                {
                    // Set first for the whole 0x10 to 0x1F range, then narrowed for the two codes
                    // that have their own names.
                    vdmCmd = VDM_CMD.SVID_Specific;

                    if (uiVdmCmd == 0x10)
                    {
                        vdmCmd = VDM_CMD.DP_StatusUpdate;
                    }
                    else if (uiVdmCmd == 0x11)
                    {
                        vdmCmd = VDM_CMD.DP_Configure;
                    }
                }
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDMCommandEnum()" + e, null);
            }
            // Returns the mapped value, or Reserved if nothing matched.
            return vdmCmd;

        }

        /// <summary>
        /// Maps the power-role bit to an enum: 0 is Sink and 1 is Source. Any other value gives
        /// NONE, which a single masked bit cannot produce.
        /// </summary>
        public static Port_Power_Role GetPD_Port_PowerRole(uint uprtrl)
        {
            // NONE is kept for every input other than 0 and 1.
            Port_Power_Role powrl = Port_Power_Role.NONE;
            try
            {
                if (uprtrl == 0)
                    powrl = Port_Power_Role.Sink;
                else if (uprtrl == 1)
                    powrl = Port_Power_Role.Source;
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetPD_Port_Role()" + e, null);
            }
            // Unlike GetHeaderDetails, which builds a role label from the same bit for SOP
            // headers, this returns the enum member itself.
            return powrl;
        }

        /// <summary>
        /// Turns the two-bit revision code into text: 0, 1 and 2 map to Revision 1.0, 2.0 and 3.0,
        /// while 3 and any other integer, negatives included, give 'Reserved'. GetHeaderDetails
        /// treats code 2 as the revision-3 layout, which matches this table.
        /// </summary>
        public static string GetSpecRevision(int Value)
        {
            string strSpecRev = string.Empty;

            try
            {
                // The label is the code plus one, for codes 0 to 2 only.
                if (Value == 0)
                    strSpecRev = "Revision 1.0";
                else if (Value == 1)
                    strSpecRev = "Revision 2.0";
                else if (Value == 2)
                    strSpecRev = "Revision 3.0";
                else
                    strSpecRev = "Reserved";
            }
            catch (Exception e)
            {
                // No statement in this try can throw, so the catch does not run in practice.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetSpecRevision()" + e, null);
            }
            return strSpecRev;
        }

        /// <summary>
        /// Maps a supply-type code to PowerSupplyType: 0 Fixed, 1 Battery, 2 Variable, 3
        /// Augmented_PDO. Any other value keeps Reserved; a two-bit field can only produce 0 to 3,
        /// so Reserved is reached only from wider input.
        /// </summary>
        public static PowerSupplyType GetSupplyType(uint uiVal)
        {
            // Reserved remains for any code above 3.
            PowerSupplyType eType = PowerSupplyType.Reserved;

            try
            {
                if (uiVal == 0)
                    eType = PowerSupplyType.Fixed;
                else if (uiVal == 1)
                    eType = PowerSupplyType.Battery;
                else if (uiVal == 2)
                    eType = PowerSupplyType.Variable;
                else if (uiVal == 3)
                    eType = PowerSupplyType.Augmented_PDO;
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetSupplyType()" + e, null);
            }
            // Returns one of the five PowerSupplyType members used here.
            return eType;
        }
        #region Discover Identity Decode
        /// <summary>
        /// Cable connector code to text: 0, 1 and 2 give TYPE-A, TYPE-B and TYPE-C; 3 and every
        /// other value give 'Reserved'.
        /// </summary>
        public static string GetCableTypeCtoTypeABC(int ind)
        {
            // Starts as the fallback label, so unlisted codes need no explicit branch.
            string val = "Reserved";
            try
            {
                if (ind == 0)
                    val = "TYPE-A";
                else if (ind == 1)
                    val = "TYPE-B";
                else if (ind == 2)
                    val = "TYPE-C";
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetCableTypeCtoTypeABC()" + e, null);
            }
            return val;
        }

        /// <summary>
        /// Only 0 means Plug; every other value, negatives included, is shown as Receptacle, so
        /// this lookup has no Reserved case.
        /// </summary>
        public static string GetCableTypeCtoPlugRecep(int ind)
        {
            string val = "";
            try
            {
                if (ind == 0)
                    val = "Plug";
                else
                    val = "Receptacle";
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetCableTypeCtoPlugRecep()" + e, null);
            }
            return val;
        }

        /// <summary>
        /// Turns a cable latency code into a label: 1 is '10ns', 2 to 7 step through 10 ns bands up
        /// to '60ns - 70ns', 8 is '&gt; 70ns', and 9 to 11 give 1000, 2000 and 3000 ns. Code 0 and
        /// anything above 11 keep 'Reserved'.
        /// </summary>
        public static string GetCableLatency(int iCab)
        {
            string strVal = "Reserved";

            try
            {
                // Codes 1 to 8 and 9 to 11 are two separate scales: the labels jump from '> 70ns'
                // straight to 1000ns, so no formula covers them and each code needs its own case.
                switch (iCab)
                {
                    // Code 1 is a single value, not a band; bands start at code 2.
                    case 1:
                        strVal = "10ns";
                        break;
                    case 2:
                        strVal = "10ns - 20ns";
                        break;
                    case 3:
                        strVal = "20ns - 30ns";
                        break;
                    case 4:
                        strVal = "30ns - 40ns";
                        break;
                    case 5:
                        strVal = "40ns - 50ns";
                        break;
                    case 6:
                        strVal = "50ns - 60ns";
                        break;
                    case 7:
                        strVal = "60ns - 70ns";
                        break;
                    // Last code on the nanosecond-band scale; it is open-ended rather than a
                    // closed band.
                    case 8:
                        strVal = "> 70ns";
                        break;
                    // First code on the second scale, where each step adds 1000 ns: 9 gives
                    // 1000ns, 10 gives 2000ns and 11 gives 3000ns.
                    case 9:
                        strVal = "1000ns";
                        break;
                    case 10:
                        strVal = "2000ns";
                        break;
                    case 11:
                        strVal = "3000ns";
                        break;
                }
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetCableLatency()" + e, null);
            }
            // With no default case, codes outside 1 to 11 return the initial 'Reserved'.
            return strVal;
        }

        /// <summary>
        /// Termination code to text for 0 to 3. Any other value returns 'Unknown' rather than
        /// 'Reserved', unlike the neighbouring cable lookups.
        /// </summary>
        public static string GetCableTerminationType(int iInd)
        {
            // The fallback here is 'Unknown', used for every code other than 0 to 3.
            string strTerm = "Unknown";
            try
            {
                switch (iInd)
                {
                    case 0:
                        strTerm = "Both ends passive, VCONN not reqd";
                        break;
                    case 1:
                        strTerm = "Both ends passive, VCONN reqd";
                        break;
                    case 2:
                        strTerm = "One end active, one end passive, VCONN reqd";
                        break;
                    case 3:
                        strTerm = "Both ends active, VCONN reqd";
                        break;
                }
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetCableTerminationType()" + e, null);
            }
            return strTerm;
        }

        /// <summary>
        /// Speed code to text: 0 is USB 2.0 only, 1 and 2 are the two USB 3.1 generations, and 3
        /// and above give 'Reserved'. GetAMA_SuperSpeedSupported uses the same labels but also
        /// names code 3.
        /// </summary>
        public static string GetCableSuperSpeedSupported(int iInd)
        {
            string strSS = "Reserved";
            try
            {
                switch (iInd)
                {
                    case 0:
                        strSS = "USB 2.0 only";
                        break;
                    case 1:
                        strSS = "USB 3.1 Gen 1";
                        break;
                    case 2:
                        strSS = "USB 3.1 Gen 2";
                        break;
                }
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetCableSuperSpeedSupported()" + e, null);
            }
            return strSS;
        }

        /// <summary>
        /// Current code to text: 1 gives 3A and 2 gives 5A; 0, 3 and every other value return
        /// 'Reserved'.
        /// </summary>
        public static string GetCableVbusCurrentHandlingCap(int ind)
        {
            string strCap = "Reserved";
            try
            {
                if (ind == 1)
                    strCap = "3A";
                else if (ind == 2)
                    strCap = "5A";
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetCableVbusCurrentHandlingCap()" + e, null);
            }
            return strCap;
        }

        /// <summary>
        /// Voltage code to text: 0 to 3 give 20V, 30V, 40V and 50V, each step adding 10 V; other
        /// values give 'Reserved'.
        /// </summary>
        public static string GetCableMaximumVbusVoltage(int ind)
        {
            string strCap = "Reserved";
            try
            {
                // The label follows 20 V plus 10 V per step for codes 0 to 3, so code 2 gives 20 +
                // 2 × 10 = 40V.
                if (ind == 0)
                    strCap = "20V";
                else if (ind == 1)
                    strCap = "30V";
                else if (ind == 2)
                    strCap = "40V";
                else if (ind == 3)
                    strCap = "50V";
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetCableVbusCurrentHandlingCap()" + e, null);
            }
            return strCap;
        }

        /// <summary>
        /// VCONN power code to text: 0 to 6 give 1W, 1.5W and then 2W to 6W. Codes from 7 up, and
        /// negatives, return 'Unknown'. The 1.5W step means the label is not simply the code plus
        /// one.
        /// </summary>
        public static string GetAMA_VCONN_Power(int iInd)
        {
            // 'Unknown' is the result for codes outside 0 to 6.
            string strPwr = "Unknown";
            try
            {
                switch (iInd)
                {
                    case 0:
                        strPwr = "1W";
                        break;
                    // The only fractional step; from code 2 onward the watt value equals the code.
                    case 1:
                        strPwr = "1.5W";
                        break;
                    case 2:
                        strPwr = "2W";
                        break;
                    case 3:
                        strPwr = "3W";
                        break;
                    case 4:
                        strPwr = "4W";
                        break;
                    case 5:
                        strPwr = "5W";
                        break;
                    case 6:
                        strPwr = "6W";
                        break;
                }
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetAMA_VCONN_Power()" + e, null);
            }
            return strPwr;
        }

        /// <summary>
        /// Adapter speed code to text; identical to GetCableSuperSpeedSupported for 0 to 2, plus
        /// code 3 for the billboard-only case, and 'Reserved' beyond that.
        /// </summary>
        public static string GetAMA_SuperSpeedSupported(int iInd)
        {
            string strSS = "Reserved";
            try
            {
                switch (iInd)
                {
                    case 0:
                        strSS = "USB 2.0 only";
                        break;
                    case 1:
                        strSS = "USB 3.1 Gen 1";
                        break;
                    case 2:
                        strSS = "USB 3.1 Gen 2";
                        break;
                    // The only code this lookup names that GetCableSuperSpeedSupported leaves as
                    // 'Reserved'.
                    case 3:
                        strSS = "USB 2.0 Billboard only";
                        break;
                }
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetAMA_SuperSpeedSupported()" + e, null);
            }
            return strSS;
        }
        #endregion
        /// <summary>
        /// Only code 0 has a name, 'Version 1.0'; every other value returns 'Reserved'.
        /// </summary>
        public static string GetVDMVersion(int ind)
        {
            string type = "Reserved";
            try
            {
                if (ind == 0)
                    type = "Version 1.0";
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDMVersion()" + e, null);
            }
            return type;
        }

        /// <summary>
        /// Product type code to text for 0 to 6; 7 and above, and negatives, give 'Reserved'.
        /// </summary>
        public static string GetProductType(int ind)
        {
            // Fallback for any code outside 0 to 6.
            string type = "Reserved";
            try
            {
                if (ind == 0)
                    type = "Undefined";
                else if (ind == 1)
                    type = "Hub";
                else if (ind == 2)
                    type = "Peripheral";
                else if (ind == 3)
                    type = "Passive Cable";
                else if (ind == 4)
                    type = "Active Cable";
                else if (ind == 5)
                    type = "Alt Mode Adaptor";
                else if (ind == 6)
                    type = "Power Brick ";
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetProductType()" + e, null);
            }
            return type;
        }

        /// <summary>
        /// Only 0 means Source; any other value is shown as Sink, so there is no fallback text.
        /// </summary>
        public static string GetDPDevType(int ind)
        {
            string type = "";
            try
            {
                if (ind == 0)
                    type = "Source";
                else
                    type = "Sink";
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetDPDevType()" + e, null);
            }
            return type;
        }

        /// <summary>
        /// Lane count code to text: 0, 1 and 2 give 1, 2 and 4 lanes, that is two raised to the
        /// code. Any other code returns an empty string rather than 'Reserved'.
        /// </summary>
        public static string GetDPLaneCount(int ind)
        {
            // Empty by default; callers see an empty label for codes outside 0 to 2.
            string type = "";
            try
            {
                if (ind == 0)
                    type = "1";
                else if (ind == 1)
                    type = "2";
                else if (ind == 2)
                    type = "4";
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetDPLaneCount()" + e, null);
            }
            return type;
        }

        /// <summary>
        /// Data-rate code to the rate names RBR, HBR, HBR2 and HBR3 for 0 to 3; any other value
        /// gives an empty string.
        /// </summary>
        public static string GetDPMaxDR(int ind)
        {
            // Empty by default, as in GetDPLaneCount, for codes outside 0 to 3.
            string type = "";
            try
            {
                if (ind == 0)
                    type = "RBR";
                else if (ind == 1)
                    type = "HBR";
                else if (ind == 2)
                    type = "HBR2";
                else if (ind == 3)
                    type = "HBR3";
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetDPMaxDR()" + e, null);
            }
            return type;
        }
        #endregion

        #region VendorList
        /// <summary>
        /// Looks up the display name for a vendor ID given as an int. VendorList is tried first; on
        /// a miss the built-in switch supplies the name, and an ID in neither gives 'Unknown Vendor
        /// ID'. The two lookups sit in separate try blocks, so a failure in the dictionary step
        /// still lets the switch run.
        /// </summary>
        public static string GetVendorInfo(int iVendorID)
        {
            // Initial value that the dictionary step overwrites with null on a miss, before the
            // switch assigns it again.
            string strDesc = "";
            try
            {
                // TryGetValue sets strDesc to null on a miss, but the switch below assigns it
                // again in every case, including default, so a miss never returns null. A hit
                // returns the dictionary text as is, even when a built-in name exists for the same
                // ID.
                if (VendorList.TryGetValue(iVendorID, out strDesc))
                {
                    // Early return: the switch is skipped entirely for IDs found in the
                    // dictionary.
                    return strDesc;
                }
            }
            catch (Exception e)
            {
                // If the dictionary access throws, for example because the public field has been
                // set to null, the error is logged and execution continues to the built-in table.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVendorID() -> From file : " , e);
            }

            try
            {
                // Each case label is the decimal form of the ID in its trailing hex comment, such
                // as 1003 for 0x03EB. Labels must be unique, since C# rejects duplicate case
                // labels at compile time; they are kept in ascending order, which does not affect
                // matching but shows where a new ID belongs.
                switch (iVendorID)
                {
                    // Lowest ID in the table; any smaller ID goes to the default case.
                    case 1003: //0x03EB
                        strDesc = "Atmel Corporation";
                        break;
                    case 1006: //0x03EE
                        strDesc = "Mitsumi";
                        break;
                    case 1008: //0x03F0
                        strDesc = "Hewlett Packard";
                        break;
                    case 1020: //0x03FC
                        strDesc = "Elitegroup Computer Systems";
                        break;
                    case 1021: //0x03FD
                        strDesc = "Xilinx Inc.";
                        break;
                    case 1027: //0x0403
                        strDesc = "Future Technology Devices International Limited";
                        break;
                    case 1032: //0x0408
                        strDesc = "Quanta Computer Inc.";
                        break;
                    case 1033: //0x0409
                        strDesc = "NEC Corporation";
                        break;
                    case 1037: //0x040D
                        strDesc = "VIA Technologies, Inc.";
                        break;
                    case 1038: //0x040E
                        strDesc = "MCCI Corporation";
                        break;
                    case 1041: //0x0411
                        strDesc = "BUFFALO INC.";
                        break;
                    case 1044: //0x0414
                        strDesc = "Giga-Byte Technology Co., Ltd.";
                        break;
                    case 1046: //0x0416
                        strDesc = "Nuvoton Technology Corp.";
                        break;
                    case 1054: //0x041E
                        strDesc = "Creative Labs";
                        break;
                    case 1057: //0x0421
                        strDesc = "Nokia Corporation";
                        break;
                    case 1060: //0x0424
                        strDesc = "Microchip-SMSC";
                        break;
                    case 1065: //0x0429
                        strDesc = "Cirrus Logic Inc.";
                        break;
                    case 1071: //0x042F
                        strDesc = "Molex Inc.";
                        break;
                    case 1072: //0x0430
                        strDesc = "Fujitsu Component Limited";
                        break;
                    case 1080: //0x0438
                        strDesc = "Advanced Micro Devices";
                        break;
                    case 1085: //0x043D
                        strDesc = "Lexmark International Inc.";
                        break;
                    case 1102: //0x044E
                        strDesc = "Alps Electric Co., Ltd.";
                        break;
                    case 1105: //0x0451
                        strDesc = "Texas Instruments";
                        break;
                    case 1112: //0x0458
                        strDesc = "KYE Systems Corp.";
                        break;
                    case 1115: //0x045B
                        strDesc = "Renesas Electronics Corp.";
                        break;
                    case 1118: //0x045E
                        strDesc = "Microsoft Corporation";
                        break;
                    case 1121: //0x0461
                        strDesc = "Primax Electronics";
                        break;
                    case 1123: //0x0463
                        strDesc = "EATON";
                        break;
                    case 1128: //0x0468
                        strDesc = "Wieson Technologies Co., Ltd.";
                        break;
                    case 1131: //0x046B
                        strDesc = "American Megatrends";
                        break;
                    case 1133: //0x046D
                        strDesc = "Logitech Inc.";
                        break;
                    case 1146: //0x047A
                        strDesc = "Semtech Corporation";
                        break;
                    case 1150: //0x047E
                        strDesc = "Avago Technologies Inc.";
                        break;
                    case 1151: //0x047F
                        strDesc = "Plantronics, Inc.";
                        break;
                    case 1154: //0x0482
                        strDesc = "Kyocera Corporation";
                        break;
                    case 1155: //0x0483
                        strDesc = "STMicroelectronics";
                        break;
                    case 1161: //0x0489
                        strDesc = "Foxconn / Hon Hai";
                        break;
                    case 1165: //0x048D
                        strDesc = "ITE Tech Inc.";
                        break;
                    case 1177: //0x0499
                        strDesc = "Yamaha Corporation";
                        break;
                    case 1188: //0x04A4
                        strDesc = "Hitachi, Ltd.";
                        break;
                    case 1191: //0x04A7
                        strDesc = "Visioneer";
                        break;
                    case 1193: //0x04A9
                        strDesc = "Canon Inc.";
                        break;
                    case 1200: //0x04B0
                        strDesc = "Nikon Corporation";
                        break;
                    case 1201: //0x04B1
                        strDesc = "Pan International";
                        break;
                    case 1204: //0x04B4
                        strDesc = "Cypress Semiconductor";
                        break;
                    case 1205: //0x04B5
                        strDesc = "ROHM Co., Ltd.";
                        break;
                    case 1207: //0x04B7
                        strDesc = "Compal Electronics, Inc.";
                        break;
                    case 1208: //0x04B8
                        strDesc = "Seiko Epson Corp.";
                        break;
                    case 1211: //0x04BB
                        strDesc = "I-O Data Device, Inc.";
                        break;
                    case 1221: //0x04C5
                        strDesc = "Fujitsu Ltd.";
                        break;
                    case 1227: //0x04CB
                        strDesc = "FUJIFILM Corporation";
                        break;
                    case 1238: //0x04D6
                        strDesc = "Mentor Graphics";
                        break;
                    case 1240: //0x04D8
                        strDesc = "Microchip Technology Inc.";
                        break;
                    case 1241: //0x04D9
                        strDesc = "Holtek Semiconductor, Inc.";
                        break;
                    case 1242: //0x04DA
                        strDesc = "Panasonic Corporation";
                        break;
                    case 1245: //0x04DD
                        strDesc = "Sharp Corporation";
                        break;
                    case 1250: //0x04E2
                        strDesc = "Exar Corporation";
                        break;
                    case 1254: //0x04E6
                        strDesc = "Identiv, Inc.";
                        break;
                    case 1256: //0x04E8
                        strDesc = "Samsung Electronics Co., Ltd.";
                        break;
                    case 1260: //0x04EC
                        strDesc = "Tokyo Electron Device Limited";
                        break;
                    case 1266: //0x04F2
                        strDesc = "Chicony Electronics Co., Ltd.";
                        break;
                    case 1271: //0x04F7
                        strDesc = "Newnex Technology Corp.";
                        break;
                    case 1273: //0x04F9
                        strDesc = "Brother Industries, Ltd.";
                        break;
                    case 1276: //0x04FC
                        strDesc = "SUNPLUS TECHNOLOGY CO., LTD.";
                        break;
                    case 1278: //0x04FE
                        strDesc = "PFU Limited";
                        break;
                    case 1281: //0x0501
                        strDesc = "Fujikura/DDK";
                        break;
                    case 1282: //0x0502
                        strDesc = "Acer, Inc.";
                        break;
                    case 1287: //0x0507
                        strDesc = "Hosiden Corporation";
                        break;
                    case 1293: //0x050D
                        strDesc = "Belkin International, Inc.";
                        break;
                    case 1300: //0x0514
                        strDesc = "FCI Electronics";
                        break;
                    case 1302: //0x0516
                        strDesc = "Longwell Electronics/Longwell Company";
                        break;
                    case 1305: //0x0519
                        strDesc = "Star Micronics Co., LTD";
                        break;
                    case 1309: //0x051D
                        strDesc = "American Power Conversion";
                        break;
                    case 1314: //0x0522
                        strDesc = "ACON, Advanced-Connectek, Inc.";
                        break;
                    case 1317: //0x0525
                        strDesc = "PLX Technology, Inc.";
                        break;
                    case 1329: //0x0531
                        strDesc = "Wacom Technology Corp.";
                        break;
                    case 1337: //0x0539
                        strDesc = "Shyh Shiun Terminals Co. LTD";
                        break;
                    case 1343: //0x053F
                        strDesc = "Synopsys, Inc.";
                        break;
                    case 1356: //0x054C
                        strDesc = "Sony Corporation";
                        break;
                    case 1360: //0x0550
                        strDesc = "Fuji Xerox Co., Ltd.";
                        break;
                    case 1367: //0x0557
                        strDesc = "ATEN International Co. Ltd.";
                        break;
                    case 1369: //0x0559
                        strDesc = "Cadence Design Systems, Inc.";
                        break;
                    case 1386: //0x056A
                        strDesc = "WACOM Co., Ltd.";
                        break;
                    case 1389: //0x056D
                        strDesc = "EIZO Corporation";
                        break;
                    case 1390: //0x056E
                        strDesc = "Elecom Co., Ltd.";
                        break;
                    case 1394: //0x0572
                        strDesc = "Conexant Systems, Inc.";
                        break;
                    case 1398: //0x0576
                        strDesc = "BAFO/Quality Computer Accessories";
                        break;
                    case 1403: //0x057B
                        strDesc = "Y-E Data, Inc.";
                        break;
                    case 1404: //0x057C
                        strDesc = "AVM GmbH";
                        break;
                    case 1410: //0x0582
                        strDesc = "Roland Corporation";
                        break;
                    case 1412: //0x0584
                        strDesc = "RATOC Systems, Inc.";
                        break;
                    case 1423: //0x058F
                        strDesc = "Alcor Micro, Corp.";
                        break;
                    case 1424: //0x0590
                        strDesc = "OMRON Corporation";
                        break;
                    case 1447: //0x05A7
                        strDesc = "Bose Corporation";
                        break;
                    case 1449: //0x05A9
                        strDesc = "OmniVision Technologies, Inc.";
                        break;
                    case 1452: //0x05AC
                        strDesc = "Apple";
                        break;
                    case 1453: //0x05AD
                        strDesc = "Y.C. Cable U.S.A., Inc";
                        break;
                    case 1470: //0x05BE
                        strDesc = "Tyco Electronics Corp., a TE Connectivity Ltd. company";
                        break;
                    case 1473: //0x05C1
                        strDesc = "MegaChips Corporation";
                        break;
                    case 1478: //0x05C6
                        strDesc = "Qualcomm, Inc";
                        break;
                    case 1480: //0x05C8
                        strDesc = "Foxlink/Cheng Uei Precision Industry Co., Ltd.";
                        break;
                    case 1482: //0x05CA
                        strDesc = "Ricoh Company Ltd.";
                        break;
                    case 1498: //0x05DA
                        strDesc = "Microtek International Inc.";
                        break;
                    case 1504: //0x05E0
                        strDesc = "Symbol Technologies";
                        break;
                    case 1507: //0x05E3
                        strDesc = "Genesys Logic, Inc.";
                        break;
                    case 1509: //0x05E5
                        strDesc = "Fuji Electric Co., Ltd.";
                        break;
                    case 1525: //0x05F5
                        strDesc = "Unixtar Technology Inc.";
                        break;
                    case 1529: //0x05F9
                        strDesc = "Datalogic ADC";
                        break;
                    case 1535: //0x05FF
                        strDesc = "LeCroy Corporation";
                        break;
                    case 1539: //0x0603
                        strDesc = "Novatek Microelectronics Corp.";
                        break;
                    case 1545: //0x0609
                        strDesc = "SMK Manufacturing Inc.";
                        break;
                    case 1551: //0x060F
                        strDesc = "Joinsoon Electronics Mfg. Co., Ltd.";
                        break;
                    case 1555: //0x0613
                        strDesc = "TransAct Technologies Incorporated";
                        break;
                    case 1561: //0x0619
                        strDesc = "Seiko Instruments Inc.";
                        break;
                    case 1582: //0x062E
                        strDesc = "JPC/MAIN SUPER Inc.";
                        break;
                    case 1593: //0x0639
                        strDesc = "Chrontel, Inc.";
                        break;
                    case 1611: //0x064B
                        strDesc = "Analog Devices, Inc. Development Tools";
                        break;
                    case 1612: //0x064C
                        strDesc = "Ji-Haw Industrial Co., Ltd";
                        break;
                    case 1614: //0x064E
                        strDesc = "Suyin Corporation";
                        break;
                    case 1615: //0x064F
                        strDesc = "WIBU-Systems AG";
                        break;
                    case 1621: //0x0655
                        strDesc = "Space Shuttle Hi-Tech Co.,Ltd.";
                        break;
                    case 1622: //0x0656
                        strDesc = "Glory Mark Electronic Ltd.";
                        break;
                    case 1623: //0x0657
                        strDesc = "Tekcon Electronics Corp.";
                        break;
                    case 1624: //0x0658
                        strDesc = "Sigma Designs, Inc.";
                        break;
                    case 1631: //0x065F
                        strDesc = "Good Way Technology Co., Ltd. & GWC technology Inc";
                        break;
                    case 1632: //0x0660
                        strDesc = "TSAY-E (BVI) International Inc.";
                        break;
                    case 1633: //0x0661
                        strDesc = "Hamamatsu Photonics K.K.";
                        break;
                    case 1642: //0x066A
                        strDesc = "Total Technologies, Ltd.";
                        break;
                    case 1659: //0x067B
                        strDesc = "Prolific Technology, Inc.";
                        break;
                    case 1680: //0x0690
                        strDesc = "Golden Bridge Electech Inc.";
                        break;
                    case 1689: //0x0699
                        strDesc = "Tektronix, Inc.";
                        break;
                    case 1690: //0x069A
                        strDesc = "Askey Computer Corporation";
                        break;
                    case 1691: //0x069B
                        strDesc = "Technicolor SA";
                        break;
                    case 1709: //0x06AD
                        strDesc = "Greatland Electronics Taiwan Ltd.";
                        break;
                    case 1710: //0x06AE
                        strDesc = "Testronic Labs";
                        break;
                    case 1720: //0x06B8
                        strDesc = "Pixela Corporation";
                        break;
                    case 1724: //0x06BC
                        strDesc = "Oki Data Corporation";
                        break;
                    case 1727: //0x06BF
                        strDesc = "Leoco Corporation";
                        break;
                    case 1732: //0x06C4
                        strDesc = "Bizlink Technology, Inc.";
                        break;
                    case 1736: //0x06C8
                        strDesc = "SIIG, Inc.";
                        break;
                    case 1739: //0x06CB
                        strDesc = "Synaptics Inc.";
                        break;
                    case 1747: //0x06D3
                        strDesc = "Mitsubishi Electric Corporation";
                        break;
                    case 1758: //0x06DE
                        strDesc = "Heisei Technology Co., Ltd.";
                        break;
                    case 1802: //0x070A
                        strDesc = "Oki Electric Industry Co., Ltd.";
                        break;
                    case 1805: //0x070D
                        strDesc = "Comoss Electronic Co., Ltd.";
                        break;
                    case 1809: //0x0711
                        strDesc = "Magic Control Technology Corp.";
                        break;
                    case 1816: //0x0718
                        strDesc = "Imation Corp.";
                        break;
                    case 1838: //0x072E
                        strDesc = "Sunix Co., Ltd.";
                        break;
                    case 1846: //0x0736
                        strDesc = "Lorom Industrial Co., Ltd.";
                        break;
                    case 1848: //0x0738
                        strDesc = "Mad Catz, Inc.";
                        break;
                    case 1892: //0x0764
                        strDesc = "Cyber Power Systems, Inc.";
                        break;
                    case 1899: //0x076B
                        strDesc = "HID Global GmbH";
                        break;
                    case 1913: //0x0779
                        strDesc = "Fairchild Semiconductor";
                        break;
                    case 1921: //0x0781
                        strDesc = "SanDisk Corporation";
                        break;
                    case 1937: //0x0791
                        strDesc = "Copartner Technology Corporation";
                        break;
                    case 1954: //0x07A2
                        strDesc = "National Technical Systems";
                        break;
                    case 1971: //0x07B3
                        strDesc = "Plustek, Inc.";
                        break;
                    case 1975: //0x07B7
                        strDesc = "TIME Interconnect Ltd.";
                        break;
                    case 1994: //0x07CA
                        strDesc = "AVerMedia Technologies, Inc.";
                        break;
                    case 1996: //0x07CC
                        strDesc = "Carry Technology Co., Ltd.";
                        break;
                    case 1999: //0x07CF
                        strDesc = "Casio Computer Co., Ltd.";
                        break;
                    case 2039: //0x07F7
                        strDesc = "Century Corporation";
                        break;
                    case 2058: //0x080A
                        strDesc = "Evermuch Technology Co., Ltd.";
                        break;
                    case 2101: //0x0835
                        strDesc = "Action Star Enterprise Co., Ltd.";
                        break;
                    case 2112: //0x0840
                        strDesc = "Argosy Research Inc.";
                        break;
                    case 2122: //0x084A
                        strDesc = "Wipro Limited";
                        break;
                    case 2159: //0x086F
                        strDesc = "MEC IMEX INC/HPT";
                        break;
                    case 2205: //0x089D
                        strDesc = "Icron Technologies Corporation";
                        break;
                    case 2233: //0x08B9
                        strDesc = "RadioShack Corporation";
                        break;
                    case 2247: //0x08C7
                        strDesc = "TAI TWUN ENTERPRISE CO., LTD.";
                        break;
                    case 2276: //0x08E4
                        strDesc = "Pioneer Corporation";
                        break;
                    case 2278: //0x08E6
                        strDesc = "Gemalto SA";
                        break;
                    case 2310: //0x0906
                        strDesc = "FARADAY Technology Corp.";
                        break;
                    case 2313: //0x0909
                        strDesc = "Audio-Technica Corp.";
                        break;
                    case 2316: //0x090C
                        strDesc = "Silicon Motion, Inc. - Taiwan";
                        break;
                    case 2334: //0x091E
                        strDesc = "Garmin International";
                        break;
                    case 2352: //0x0930
                        strDesc = "Toshiba Corporation";
                        break;
                    case 2362: //0x093A
                        strDesc = "Pixart Imaging, Inc.";
                        break;
                    case 2363: //0x093B
                        strDesc = "Plextor LLC";
                        break;
                    case 2366: //0x093E
                        strDesc = "J.S.T. Mfg. Co., Ltd.";
                        break;
                    case 2385: //0x0951
                        strDesc = "Kingston Technology Company";
                        break;
                    case 2389: //0x0955
                        strDesc = "NVIDIA";
                        break;
                    case 2395: //0x095B
                        strDesc = "Medialogic Corporation";
                        break;
                    case 2397: //0x095D
                        strDesc = "Polycom, Inc.";
                        break;
                    case 2468: //0x09A4
                        strDesc = "Contech Research, Inc.";
                        break;
                    case 2472: //0x09A8
                        strDesc = "Lin Shiung Enterprise Co., Ltd.";
                        break;
                    case 2475: //0x09AB
                        strDesc = "Japan Cash Machine Co., Ltd.";
                        break;
                    case 2498: //0x09C2
                        strDesc = "NISCA Corporation";
                        break;
                    case 2508: //0x09CC
                        strDesc = "Workbit Corporation";
                        break;
                    case 2511: //0x09CF
                        strDesc = "Electronics Testing Center, Taiwan";
                        break;
                    case 2522: //0x09DA
                        strDesc = "A-FOUR TECH CO., LTD.";
                        break;
                    case 2555: //0x09FB
                        strDesc = "Altera";
                        break;
                    case 2578: //0x0A12
                        strDesc = "Cambridge Silicon Radio Ltd.";
                        break;
                    case 2583: //0x0A17
                        strDesc = "HOYA Corporation";
                        break;
                    case 2631: //0x0A47
                        strDesc = "Hirose Electric Co., Ltd.";
                        break;
                    case 2636: //0x0A4C
                        strDesc = "COMPUTEX Co., Ltd.";
                        break;
                    case 2640: //0x0A50
                        strDesc = "Mimaki Engineering Co., Ltd.";
                        break;
                    case 2652: //0x0A5C
                        strDesc = "Broadcom Corp.";
                        break;
                    case 2667: //0x0A6B
                        strDesc = "Green House Co., Ltd.";
                        break;
                    case 2702: //0x0A8E
                        strDesc = "Japan Aviation Electronics Industry Ltd. (JAE)";
                        break;
                    case 2703: //0x0A8F
                        strDesc = "Young Chang Co. Ltd.";
                        break;
                    case 2727: //0x0AA7
                        strDesc = "Wincor Nixdorf GmbH & Co KG";
                        break;
                    case 2733: //0x0AAD
                        strDesc = "Rohde & Schwarz GmbH & Co. KG";
                        break;
                    case 2760: //0x0AC8
                        strDesc = "Vimicro Corporation";
                        break;
                    case 2787: //0x0AE3
                        strDesc = "Allion Labs, Inc.";
                        break;
                    case 2821: //0x0B05
                        strDesc = "ASUSTek Computer Inc.";
                        break;
                    case 2849: //0x0B21
                        strDesc = "Yokogawa Electric Corporation";
                        break;
                    case 2851: //0x0B23
                        strDesc = "Pan-Asia Electronics Co., Ltd.";
                        break;
                    case 2876: //0x0B3C
                        strDesc = "Olivetti S.p.A";
                        break;
                    case 2894: //0x0B4E
                        strDesc = "Musical Electronics Ltd.";
                        break;
                    case 2922: //0x0B6A
                        strDesc = "Maxim Integrated Products";
                        break;
                    case 2965: //0x0B95
                        strDesc = "ASIX Electronics Corporation";
                        break;
                    case 2997: //0x0BB5
                        strDesc = "Murata Manufacturing Co., Ltd.";
                        break;
                    case 3010: //0x0BC2
                        strDesc = "Seagate Technology LLC";
                        break;
                    case 3034: //0x0BDA
                        strDesc = "Realtek Semiconductor Corp.";
                        break;
                    case 3035: //0x0BDB
                        strDesc = "Ericsson AB";
                        break;
                    case 3044: //0x0BE4
                        strDesc = "Elka International Ltd.";
                        break;
                    case 3056: //0x0BF0
                        strDesc = "Pace Micro Technology PLC";
                        break;
                    case 3108: //0x0C24
                        strDesc = "Taiyo Yuden Co., Ltd.";
                        break;
                    case 3129: //0x0C39
                        strDesc = "Aeroflex";
                        break;
                    case 3141: //0x0C45
                        strDesc = "Sonix Technology Co., Ltd.";
                        break;
                    case 3161: //0x0C59
                        strDesc = "Dong Guan Shinko Wire Co., Ltd.";
                        break;
                    case 3170: //0x0C62
                        strDesc = "Chant Sincere Co., Ltd";
                        break;
                    case 3176: //0x0C68
                        strDesc = "Whanam Electronics Co., Ltd.";
                        break;
                    case 3190: //0x0C76
                        strDesc = "Solid State System Co., Ltd.";
                        break;
                    case 3209: //0x0C89
                        strDesc = "Honda Tsushin Kogyo Co., Ltd";
                        break;
                    case 3245: //0x0CAD
                        strDesc = "Motorola Solutions";
                        break;
                    case 3255: //0x0CB7
                        strDesc = "Singatron Enterprise Co. Ltd.";
                        break;
                    case 3268: //0x0CC4
                        strDesc = "emsys Embedded Systems GmbH";
                        break;
                    case 3294: //0x0CDE
                        strDesc = "Z-Com INC.";
                        break;
                    case 3313: //0x0CF1
                        strDesc = "e-CONN ELECTRONIC CO., LTD.";
                        break;
                    case 3314: //0x0CF2
                        strDesc = "ENE Technology Inc.";
                        break;
                    case 3351: //0x0D17
                        strDesc = "NALTEC, Inc.";
                        break;
                    case 3402: //0x0D4A
                        strDesc = "NF Corporation";
                        break;
                    case 3403: //0x0D4B
                        strDesc = "Grape Systems Inc.";
                        break;
                    case 3409: //0x0D51
                        strDesc = "Volex (Asia) Pte Ltd";
                        break;
                    case 3425: //0x0D61
                        strDesc = "MEILU ELECTRONICS (SHENZHEN) CO., LTD.";
                        break;
                    case 3441: //0x0D71
                        strDesc = "Hirakawa Hewtech Corp.";
                        break;
                    case 3452: //0x0D7C
                        strDesc = "Taiwan Line Tek Electronic Co., Ltd.";
                        break;
                    case 3468: //0x0D8C
                        strDesc = "C-MEDIA ELECTRONICS INC.";
                        break;
                    case 3472: //0x0D90
                        strDesc = "Sure-Fire Electrical Corporation";
                        break;
                    case 3495: //0x0DA7
                        strDesc = "IOGEAR, Inc.";
                        break;
                    case 3504: //0x0DB0
                        strDesc = "Micro-Star International Co., Ltd.";
                        break;
                    case 3537: //0x0DD1
                        strDesc = "Contek Electronics Co., Ltd.";
                        break;
                    case 3540: //0x0DD4
                        strDesc = "Custom Engineering SPA";
                        break;
                    case 3641: //0x0E39
                        strDesc = "Smart Modular Technologies, Inc.";
                        break;
                    case 3658: //0x0E4A
                        strDesc = "Shenzhen Bao Hing Electric Wire & Cable Mfr. Co.";
                        break;
                    case 3677: //0x0E5D
                        strDesc = "Neltron Industrial Co., Ltd.";
                        break;
                    case 3690: //0x0E6A
                        strDesc = "Megawin Technology Co., Ltd.";
                        break;
                    case 3698: //0x0E72
                        strDesc = "Hsi-Chin Electronics Co., Ltd.";
                        break;
                    case 3725: //0x0E8D
                        strDesc = "MediaTek Inc.";
                        break;
                    case 3728: //0x0E90
                        strDesc = "CRU";
                        break;
                    case 3744: //0x0EA0
                        strDesc = "Ours Technology Inc.";
                        break;
                    case 3762: //0x0EB2
                        strDesc = "Y-S ELECTRONIC CO., LTD.";
                        break;
                    case 3778: //0x0EC2
                        strDesc = "Sweetray Industrial Ltd.";
                        break;
                    case 3779: //0x0EC3
                        strDesc = "Axell Corporation";
                        break;
                    case 3782: //0x0EC6
                        strDesc = "InnoVISION Multimedia Limited";
                        break;
                    case 3790: //0x0ECE
                        strDesc = "TaiSol Electronics Co., Ltd.";
                        break;
                    case 3812: //0x0EE4
                        strDesc = "Sunrich Technology (H.K.) Ltd.";
                        break;
                    case 3848: //0x0F08
                        strDesc = "CSL Wire & Plug (Shen Zhen) Company";
                        break;
                    case 3868: //0x0F1C
                        strDesc = "Funai Electric Co., Ltd.";
                        break;
                    case 3873: //0x0F21
                        strDesc = "IOI Technology Corporation";
                        break;
                    case 3890: //0x0F32
                        strDesc = "YFC-BonEagle Electric Co., Ltd.";
                        break;
                    case 3896: //0x0F38
                        strDesc = "Nien-Yi Industrial Corp.";
                        break;
                    case 3916: //0x0F4C
                        strDesc = "WORLDWIDE CABLE OPTO CORP.";
                        break;
                    case 3923: //0x0F53
                        strDesc = "Taiyo Cable (Dongguan) Co. Ltd.";
                        break;
                    case 3924: //0x0F54
                        strDesc = "Kawai Musical Instruments Mfg. Co., Ltd.";
                        break;
                    case 3936: //0x0F60
                        strDesc = "GuangZhou Chief Tech Electronic Technology Co. Ltd.";
                        break;
                    case 3944: //0x0F68
                        strDesc = "UQUEST, LTD.";
                        break;
                    case 3991: //0x0F97
                        strDesc = "CviLux Corporation";
                        break;
                    case 4046: //0x0FCE
                        strDesc = "Sony Mobile Communications";
                        break;
                    case 4087: //0x0FF7
                        strDesc = "CHI SHING COMPUTER ACCESSORIES CO., LTD.";
                        break;
                    case 4100: //0x1004
                        strDesc = "LG Electronics Inc.";
                        break;
                    case 4134: //0x1026
                        strDesc = "Newly Corporation";
                        break;
                    case 4143: //0x102F
                        strDesc = "WENZHOU YIHUA CONNECTOR CO.,LTD.";
                        break;
                    case 4168: //0x1048
                        strDesc = "Targus Group International";
                        break;
                    case 4183: //0x1057
                        strDesc = "ON Semiconductor";
                        break;
                    case 4184: //0x1058
                        strDesc = "Western Digital Technologies, Inc.";
                        break;
                    case 4227: //0x1083
                        strDesc = "CANON ELECTRONICS INC.";
                        break;
                    case 4228: //0x1084
                        strDesc = "PANTECH CO., LTD.";
                        break;
                    case 4235: //0x108B
                        strDesc = "Grand-tek Technology Co., Ltd.";
                        break;
                    case 4236: //0x108C
                        strDesc = "Robert Bosch GmbH";
                        break;
                    case 4238: //0x108E
                        strDesc = "Lotes Co., Ltd.";
                        break;
                    case 4266: //0x10AA
                        strDesc = "Cables To Go";
                        break;
                    case 4267: //0x10AB
                        strDesc = "Universal Global Scientific Industrial Co., Ltd.";
                        break;
                    case 4292: //0x10C4
                        strDesc = "Silicon Laboratories, Inc.";
                        break;
                    case 4301: //0x10CD
                        strDesc = "Kycon Inc.";
                        break;
                    case 4362: //0x110A
                        strDesc = "Moxa Inc.";
                        break;
                    case 4370: //0x1112
                        strDesc = "Golden Bright (Sichuan) Electronic Technology Co Ltd";
                        break;
                    case 4382: //0x111E
                        strDesc = "VSO ELECTRONICS CO., LTD.";
                        break;
                    case 4469: //0x1175
                        strDesc = "Sheng Yih Technologies Co., Ltd.";
                        break;
                    case 4505: //0x1199
                        strDesc = "Sierra Wireless Inc.";
                        break;
                    case 4506: //0x119A
                        strDesc = "DONG GUAN JALINK ELECTRONICES CO.,LTD";
                        break;
                    case 4522: //0x11AA
                        strDesc = "GlobalMedia Group, LLC";
                        break;
                    case 4528: //0x11B0
                        strDesc = "ATECH FLASH TECHNOLOGY";
                        break;
                    case 4643: //0x1223
                        strDesc = "SKYCABLE ENTERPRISE CO., LTD.";
                        break;
                    case 4703: //0x125F
                        strDesc = "ADATA Technology Co., Ltd.";
                        break;
                    case 4716: //0x126C
                        strDesc = "Aristocrat Technologies";
                        break;
                    case 4717: //0x126D
                        strDesc = "Bel Stewart";
                        break;
                    case 4742: //0x1286
                        strDesc = "MARVELL SEMICONDUCTOR, INC.";
                        break;
                    case 4756: //0x1294
                        strDesc = "RISO KAGAKU CORP.";
                        break;
                    case 4792: //0x12B8
                        strDesc = "Zhejiang Xinya Electronic Technology Co., Ltd.";
                        break;
                    case 4818: //0x12D2
                        strDesc = "LINE TECH INDUSTRIAL CO., LTD.";
                        break;
                    case 4823: //0x12D7
                        strDesc = "Better Holdings (HK) Limited";
                        break;
                    case 4907: //0x132B
                        strDesc = "Konica Minolta, Inc.";
                        break;
                    case 4976: //0x1370
                        strDesc = "Swissbit AG";
                        break;
                    case 4989: //0x137D
                        strDesc = "Pericom Semiconductor Corp.";
                        break;
                    case 5008: //0x1390
                        strDesc = "TomTom International B.V.";
                        break;
                    case 5075: //0x13D3
                        strDesc = "AzureWave Technologies, Inc.";
                        break;
                    case 5117: //0x13FD
                        strDesc = "Initio Corporation";
                        break;
                    case 5118: //0x13FE
                        strDesc = "Phison Electronics Corp.";
                        break;
                    case 5134: //0x140E
                        strDesc = "Telechips, Inc.";
                        break;
                    case 5145: //0x1419
                        strDesc = "ABILITY ENTERPRISE CO., LTD.";
                        break;
                    case 5148: //0x141C
                        strDesc = "Leviton Manufacturing";
                        break;
                    case 5271: //0x1497
                        strDesc = "Panstrong Company Ltd.";
                        break;
                    case 5293: //0x14AD
                        strDesc = "CTK Corporation";
                        break;
                    case 5296: //0x14B0
                        strDesc = "StarTech.com Ltd.";
                        break;
                    case 5325: //0x14CD
                        strDesc = "MOAI ELECTRONICS CORPORATION";
                        break;
                    case 5376: //0x1500
                        strDesc = "Ellisys";
                        break;
                    case 5404: //0x151C
                        strDesc = "VeriSilicon Holdings Co., Ltd.";
                        break;
                    case 5421: //0x152D
                        strDesc = "JMicron Technology Corp.";
                        break;
                    case 5422: //0x152E
                        strDesc = "HLDS (Hitachi-LG Data Storage, Inc.)";
                        break;
                    case 5440: //0x1540
                        strDesc = "Phihong Technology Co., Ltd.";
                        break;
                    case 5451: //0x154B
                        strDesc = "PNY Technologies Inc.";
                        break;
                    case 5453: //0x154D
                        strDesc = "Rapid Conn, Connect County Holdings Bhd";
                        break;
                    case 5454: //0x154E
                        strDesc = "D & M Holdings, Inc.";
                        break;
                    case 5480: //0x1568
                        strDesc = "Sunf Pu Technology Co., Ltd";
                        break;
                    case 5488: //0x1570
                        strDesc = "ALLTOP TECHNOLOGY CO., LTD.";
                        break;
                    case 5510: //0x1586
                        strDesc = "Palconn Technology Co., Ltd.";
                        break;
                    case 5528: //0x1598
                        strDesc = "Kunshan Guoji Electronics Co., Ltd.";
                        break;
                    case 5538: //0x15A2
                        strDesc = "Freescale Semiconductor, Inc.";
                        break;
                    case 5544: //0x15A8
                        strDesc = "Shen Zhen Teamspower Electronics Co., Ltd.";
                        break;
                    case 5546: //0x15AA
                        strDesc = "Hong Kong Gearway Electronics Co., Ltd.";
                        break;
                    case 5593: //0x15D9
                        strDesc = "Apexone Microelectronics Inc.";
                        break;
                    case 5645: //0x160D
                        strDesc = "Samtec";
                        break;
                    case 5694: //0x163E
                        strDesc = "HongLin Electronics Co., Ltd.";
                        break;
                    case 5766: //0x1686
                        strDesc = "ZOOM Corporation";
                        break;
                    case 5797: //0x16A5
                        strDesc = "Shenzhen Zhengerya Technology Co., Ltd.";
                        break;
                    case 5804: //0x16AC
                        strDesc = "Dongguan ChingLung Wire & Cable Co., Ltd.";
                        break;
                    case 5836: //0x16CC
                        strDesc = "silex technology, Inc.";
                        break;
                    case 5946: //0x173A
                        strDesc = "Roche Diagnostics";
                        break;
                    case 5960: //0x1748
                        strDesc = "MQP Electronics Ltd.";
                        break;
                    case 5964: //0x174C
                        strDesc = "ASMedia Technology Inc.";
                        break;
                    case 5998: //0x176E
                        strDesc = "UD electronic corp.";
                        break;
                    case 6001: //0x1771
                        strDesc = "Shenzhen Alex Connector Co., Ltd.";
                        break;
                    case 6002: //0x1772
                        strDesc = "System Level Solutions, Inc.";
                        break;
                    case 6018: //0x1782
                        strDesc = "Spreadtrum Hong Kong Limited";
                        break;
                    case 6024: //0x1788
                        strDesc = "ShenZhen Litkconn Technology Co., Ltd.";
                        break;
                    case 6053: //0x17A5
                        strDesc = "Advanced Connection Technology Inc.";
                        break;
                    case 6095: //0x17CF
                        strDesc = "Hip Hing Cable & Plug Mfy. Ltd.";
                        break;
                    case 6121: //0x17E9
                        strDesc = "DisplayLink (UK) Ltd.";
                        break;
                    case 6127: //0x17EF
                        strDesc = "Lenovo";
                        break;
                    case 6133: //0x17F5
                        strDesc = "K.K. Rocky";
                        break;
                    case 6185: //0x1829
                        strDesc = "Dongguan YuQiu Electronics Co., Ltd.";
                        break;
                    case 6193: //0x1831
                        strDesc = "Gwo Jinn Industries Co., Ltd.";
                        break;
                    case 6297: //0x1899
                        strDesc = "Linkiss Co., Ltd.";
                        break;
                    case 6351: //0x18CF
                        strDesc = "Tung Shu Mei Industrial Co., Ltd.";
                        break;
                    case 6353: //0x18D1
                        strDesc = "Google Inc.";
                        break;
                    case 6394: //0x18FA
                        strDesc = "Kuang Ying Computer Equipment Co., Ltd.";
                        break;
                    case 6421: //0x1915
                        strDesc = "Nordic Semiconductor ASA";
                        break;
                    case 6448: //0x1930
                        strDesc = "Shenzhen Xianhe Technology Co., Ltd.";
                        break;
                    case 6449: //0x1931
                        strDesc = "Ningbo Broad Telecommunication Co., Ltd.";
                        break;
                    case 6473: //0x1949
                        strDesc = "Lab126";
                        break;
                    case 6481: //0x1951
                        strDesc = "Hyperstone GmbH";
                        break;
                    case 6487: //0x1957
                        strDesc = "BIOS Corporation";
                        break;
                    case 6557: //0x199D
                        strDesc = "Dexxon Data Media";
                        break;
                    case 6632: //0x19E8
                        strDesc = "Industrial Technology Research Institute";
                        break;
                    case 6639: //0x19EF
                        strDesc = "Pak Heng Technology (Shenzhen) Co., Ltd.";
                        break;
                    case 6655: //0x19FF
                        strDesc = "Best Buy China Ltd.";
                        break;
                    case 6666: //0x1A0A
                        strDesc = "USB-IF non-workshop";
                        break;
                    case 6709: //0x1A35
                        strDesc = "Artesyn Technologies Inc.";
                        break;
                    case 6720: //0x1A40
                        strDesc = "TERMINUS TECHNOLOGY INC.";
                        break;
                    case 6730: //0x1A4A
                        strDesc = "Silicon Image";
                        break;
                    case 6786: //0x1A82
                        strDesc = "Proconn Technology Co., Ltd.";
                        break;
                    case 6794: //0x1A8A
                        strDesc = "Simula Technology Inc.";
                        break;
                    case 6795: //0x1A8B
                        strDesc = "SGS Taiwan Ltd.";
                        break;
                    case 6830: //0x1AAE
                        strDesc = "Johnson Component & Equipments Co., Ltd.";
                        break;
                    case 6859: //0x1ACB
                        strDesc = "Salcomp Plc";
                        break;
                    case 6885: //0x1AE5
                        strDesc = "Jianduan Technology (Shenzhen) Co., Ltd";
                        break;
                    case 6893: //0x1AED
                        strDesc = "High Top Precision Electronic Co., Ltd.";
                        break;
                    case 6894: //0x1AEE
                        strDesc = "SHEN ZHEN REX TECHNOLOGY CO., LTD.";
                        break;
                    case 6895: //0x1AEF
                        strDesc = "Octekconn Incorporation";
                        break;
                    case 6944: //0x1B20
                        strDesc = "MStar Semiconductor, Inc.";
                        break;
                    case 6984: //0x1B48
                        strDesc = "Plastron Precision Co., Ltd.";
                        break;
                    case 7013: //0x1B65
                        strDesc = "The Hong Kong Standards and Testing Centre Ltd.";
                        break;
                    case 7048: //0x1B88
                        strDesc = "ShenMing Electron (Dong Guan) Co., Ltd.";
                        break;
                    case 7065: //0x1B99
                        strDesc = "Shenzhen Yuanchuan Electronic";
                        break;
                    case 7108: //0x1BC4
                        strDesc = "Ford Motor Co.";
                        break;
                    case 7118: //0x1BCE
                        strDesc = "Contac Cable Industrial Limited";
                        break;
                    case 7119: //0x1BCF
                        strDesc = "Sunplus Innovation Technology Inc.";
                        break;
                    case 7134: //0x1BDE
                        strDesc = "P-TWO INDUSTRIES, INC.";
                        break;
                    case 7158: //0x1BF6
                        strDesc = "Orient Semiconductor Electronics, Ltd.";
                        break;
                    case 7207: //0x1C27
                        strDesc = "SHENZHEN DNS INDUSTRIES CO., LTD.";
                        break;
                    case 7217: //0x1C31
                        strDesc = "LS Mtron";
                        break;
                    case 7229: //0x1C3D
                        strDesc = "NONIN MEDICAL INC.";
                        break;
                    case 7275: //0x1C6B
                        strDesc = "Philips & Lite-ON Digital Solutions Corporation";
                        break;
                    case 7320: //0x1C98
                        strDesc = "ALPINE ELECTRONICS, INC.";
                        break;
                    case 7347: //0x1CB3
                        strDesc = "Aces Electronics Co., Ltd.";
                        break;
                    case 7348: //0x1CB4
                        strDesc = "OPEX CORPORATION";
                        break;
                    case 7390: //0x1CDE
                        strDesc = "Telecommunications Technology Association (TTA)";
                        break;
                    case 7434: //0x1D0A
                        strDesc = "Visteon Corporation";
                        break;
                    case 7465: //0x1D29
                        strDesc = "Horng Tong Enterprise Co., Ltd.";
                        break;
                    case 7490: //0x1D42
                        strDesc = "DRAGON JOY LIMITED";
                        break;
                    case 7501: //0x1D4D
                        strDesc = "Pegatron Corporation";
                        break;
                    case 7516: //0x1D5C
                        strDesc = "Fresco Logic Inc.";
                        break;
                    case 7517: //0x1D5D
                        strDesc = "QIXING INDUSTRIAL (HK) CO.";
                        break;
                    case 7529: //0x1D69
                        strDesc = "Walta Electronic Co., Ltd.";
                        break;
                    case 7543: //0x1D77
                        strDesc = "Yueqing Changling Electronic Instrument Corp., Ltd.";
                        break;
                    case 7580: //0x1D9C
                        strDesc = "SONIM TECHNOLOGIES, INC.";
                        break;
                    case 7584: //0x1DA0
                        strDesc = "Parade Technologies, Inc.";
                        break;
                    case 7647: //0x1DDF
                        strDesc = "L&T Technology Services";
                        break;
                    case 7649: //0x1DE1
                        strDesc = "Actions Microelectronics Co., Ltd.";
                        break;
                    case 7666: //0x1DF2
                        strDesc = "China Telecommunication Technology Labs - Terminals";
                        break;
                    case 7682: //0x1E02
                        strDesc = "GLOBEMASTER TECHNOLOGIES CO., LTD.";
                        break;
                    case 7696: //0x1E10
                        strDesc = "Point Grey Research Inc.";
                        break;
                    case 7731: //0x1E33
                        strDesc = "KOBIAN CANADA INC.";
                        break;
                    case 7751: //0x1E47
                        strDesc = "HUNG TA H.T.ENTERPRISE CO., LTD.";
                        break;
                    case 7758: //0x1E4E
                        strDesc = "Etron Technology, Inc.";
                        break;
                    case 7795: //0x1E73
                        strDesc = "COMLINK ELECTRONICS CO., LTD.";
                        break;
                    case 7818: //0x1E8A
                        strDesc = "HIBEST Electronic (DongGuan) Co., Ltd.";
                        break;
                    case 7825: //0x1E91
                        strDesc = "Other World Computing";
                        break;
                    case 7863: //0x1EB7
                        strDesc = "WIN WIN PRECISION INDUSTRIAL CO., LTD.";
                        break;
                    case 7879: //0x1EC7
                        strDesc = "Gefen Inc.";
                        break;
                    case 7881: //0x1EC9
                        strDesc = "MOSER BAER INDIA LIMITED";
                        break;
                    case 7898: //0x1EDA
                        strDesc = "AIRTIES WIRELESS NETWORKS";
                        break;
                    case 7910: //0x1EE6
                        strDesc = "SHENZHEN EVERWIN PRECISION TECHNOLOGY CO., LTD.";
                        break;
                    case 7923: //0x1EF3
                        strDesc = "JIANGXI SHIP ELECTRONICS CO., LTD.";
                        break;
                    case 7976: //0x1F28
                        strDesc = "Cal-Comp Electronics & Communications";
                        break;
                    case 7977: //0x1F29
                        strDesc = "Analogix Semiconductor, Inc.";
                        break;
                    case 7989: //0x1F35
                        strDesc = "Amphenol ShouhMin Industry (ShenZhen) Co., Ltd";
                        break;
                    case 7996: //0x1F3C
                        strDesc = "Chang Yang Electronics Company Ltd.";
                        break;
                    case 8053: //0x1F75
                        strDesc = "Innostor Co., Ltd.";
                        break;
                    case 8073: //0x1F89
                        strDesc = "Dongguan Goldconn Electronics Co., Ltd.";
                        break;
                    case 8074: //0x1F8A
                        strDesc = "Morning Star Industrial Co., Ltd.";
                        break;
                    case 8117: //0x1FB5
                        strDesc = "Unify GmbH & Co. KG";
                        break;
                    case 8137: //0x1FC9
                        strDesc = "NXP Semiconductors";
                        break;
                    case 8193: //0x2001
                        strDesc = "D-Link Corporation";
                        break;
                    case 8205: //0x200D
                        strDesc = "Belkin Electronic (Changzhou) Co., Ltd.";
                        break;
                    case 8220: //0x201C
                        strDesc = "Freeport Resources Enterprises Corp.";
                        break;
                    case 8232: //0x2028
                        strDesc = "DETAS TECHNOLOGY LTD.";
                        break;
                    case 8284: //0x205C
                        strDesc = "Shenzhen Tronixin Electronics Co., Ltd.";
                        break;
                    case 8294: //0x2066
                        strDesc = "Unicorn Electronics Components Co., Ltd.";
                        break;
                    case 8317: //0x207D
                        strDesc = "CESI Technology Co., Ltd.";
                        break;
                    case 8334: //0x208E
                        strDesc = "Luxshare-ICT";
                        break;
                    case 8341: //0x2095
                        strDesc = "CE LINK LIMITED";
                        break;
                    case 8342: //0x2096
                        strDesc = "Microconn Electronic Co., Ltd.";
                        break;
                    case 8367: //0x20AF
                        strDesc = "Shenzhen CARVE Electronics Co., Ltd.";
                        break;
                    case 8384: //0x20C0
                        strDesc = "FENGHUA KINGSUN CO., LTD.";
                        break;
                    case 8386: //0x20C2
                        strDesc = "Sumitomo Electric Ind., Ltd., Optical Comm. R&D Lab";
                        break;
                    case 8430: //0x20EE
                        strDesc = "Emotiva Audio Corp.";
                        break;
                    case 8439: //0x20F7
                        strDesc = "XIMEA s.r.o.";
                        break;
                    case 8457: //0x2109
                        strDesc = "VIA Labs, Inc.";
                        break;
                    case 8492: //0x212C
                        strDesc = "Shenzhen Linoya Electronic Co., Ltd.";
                        break;
                    case 8493: //0x212D
                        strDesc = "Dong Guan City Wanhong Electric Co., Ltd.";
                        break;
                    case 8494: //0x212E
                        strDesc = "Amphenol AssembleTech (Xiamen) Co., Ltd.";
                        break;
                    case 8524: //0x214C
                        strDesc = "Y Soft Corporation";
                        break;
                    case 8550: //0x2166
                        strDesc = "JVC KENWOOD Corporation";
                        break;
                    case 8564: //0x2174
                        strDesc = "Transcend Information, Inc.";
                        break;
                    case 8566: //0x2176
                        strDesc = "TMC/Allion Test Labs";
                        break;
                    case 8584: //0x2188
                        strDesc = "CalDigit";
                        break;
                    case 8613: //0x21A5
                        strDesc = "Genesis Technology USA, Inc.";
                        break;
                    case 8617: //0x21A9
                        strDesc = "Saleae LLC";
                        break;
                    case 8627: //0x21B3
                        strDesc = "Dongguan Teconn Electronics Technology Co., Ltd.";
                        break;
                    case 8644: //0x21C4
                        strDesc = "Netcom Technology (HK) Limited";
                        break;
                    case 8659: //0x21D3
                        strDesc = "Compupack Technology Co., Ltd.";
                        break;
                    case 8695: //0x21F7
                        strDesc = "Wuerth-Elektronik eiSos GmbH & Co. KG";
                        break;
                    case 8709: //0x2205
                        strDesc = "3eYamaichi Electronics Co., Ltd.";
                        break;
                    case 8710: //0x2206
                        strDesc = "Wiretek International Investment Ltd.";
                        break;
                    case 8756: //0x2234
                        strDesc = "T-CONN PRECISION CORPORATION";
                        break;
                    case 8831: //0x227F
                        strDesc = "Sample Test Systems Inc.";
                        break;
                    case 8839: //0x2287
                        strDesc = "Shenzhen Oversea Win Technology Co., Ltd.";
                        break;
                    case 8840: //0x2288
                        strDesc = "Dt&C (Digital Technology and Certification)";
                        break;
                    case 8842: //0x228A
                        strDesc = "Hotron Precision Electronic Ind. Corp.";
                        break;
                    case 8875: //0x22AB
                        strDesc = "Trigence Semiconductor, Inc.";
                        break;
                    case 8888: //0x22B8
                        strDesc = "Motorola Mobility Inc.";
                        break;
                    case 8904: //0x22C8
                        strDesc = "Karming Electronic (Shenzhen) Co., Ltd.";
                        break;
                    case 8981: //0x2315
                        strDesc = "Avery Design Systems, Inc.";
                        break;
                    case 8983: //0x2317
                        strDesc = "Huawei Device Co., Ltd.";
                        break;
                    case 8993: //0x2321
                        strDesc = "iKingdom Corp. (d.b.a. iConnectivity)";
                        break;
                    case 9008: //0x2330
                        strDesc = "Tensorcom";
                        break;
                    case 9036: //0x234C
                        strDesc = "Zenverge Inc.";
                        break;
                    case 9048: //0x2358
                        strDesc = "Greenconn Corporation";
                        break;
                    case 9051: //0x235B
                        strDesc = "KangXiang Electronic Co., Ltd.";
                        break;
                    case 9130: //0x23AA
                        strDesc = "IXT Systems International Ltd.";
                        break;
                    case 9132: //0x23AC
                        strDesc = "Marunix Electron Limited";
                        break;
                    case 9184: //0x23E0
                        strDesc = "BitifEye Digital Test Solutions GmbH";
                        break;
                    case 9216: //0x2400
                        strDesc = "Shenzhen ChuangYi Hardware Precision Mould Co., Ltd.";
                        break;
                    case 9223: //0x2407
                        strDesc = "Incasolution Co., Ltd.";
                        break;
                    case 9242: //0x241A
                        strDesc = "The Silanna Group Pty. Ltd.";
                        break;
                    case 9292: //0x244C
                        strDesc = "Minebea Co., Ltd.";
                        break;
                    case 9299: //0x2453
                        strDesc = "BAANTO";
                        break;
                    case 9300: //0x2454
                        strDesc = "Velosti Technology Limited";
                        break;
                    case 9338: //0x247A
                        strDesc = "Suzhou Jutze Technologies Co., Ltd";
                        break;
                    case 9355: //0x248B
                        strDesc = "SYNCONN INTERCONNECT INC.";
                        break;
                    case 9382: //0x24A6
                        strDesc = "Shenzhen Pangngai Industrial Co., Ltd.";
                        break;
                    case 9390: //0x24AE
                        strDesc = "Shenzhen Rapoo Technology Co., Ltd.";
                        break;
                    case 9422: //0x24CE
                        strDesc = "Shenzhen Deren Electronic Co., Ltd.";
                        break;
                    case 9423: //0x24CF
                        strDesc = "Lytro, Inc.";
                        break;
                    case 9424: //0x24D0
                        strDesc = "Smith Micro Software, Inc.";
                        break;
                    case 9453: //0x24ED
                        strDesc = "ZEN FACTORY GROUP (ASIA) LTD.";
                        break;
                    case 9481: //0x2509
                        strDesc = "Chain-In Electronic Co., Ltd.";
                        break;
                    case 9515: //0x252B
                        strDesc = "TOP Exactitude Industry (ShenZhen) Co., Ltd.";
                        break;
                    case 9525: //0x2535
                        strDesc = "ShenZhen Hogend Precision Technology Co., Ltd.";
                        break;
                    case 9527: //0x2537
                        strDesc = "Norel Systems Ltd.";
                        break;
                    case 9556: //0x2554
                        strDesc = "ASSA ABLOY AB";
                        break;
                    case 9589: //0x2575
                        strDesc = "Weida Hi-Tech Co., Ltd.";
                        break;
                    case 9593: //0x2579
                        strDesc = "Dongguan Wisechamp Electronic Co., Ltd.";
                        break;
                    case 9613: //0x258D
                        strDesc = "Sequans Communications";
                        break;
                    case 9636: //0x25A4
                        strDesc = "ALGOLTEK, INC.";
                        break;
                    case 9642: //0x25AA
                        strDesc = "Top Victory Investments Ltd. (HK)";
                        break;
                    case 9651: //0x25B3
                        strDesc = "DongGuan Elinke Industrial Co., Ltd.";
                        break;
                    case 9679: //0x25CF
                        strDesc = "Corning Cable Systems LLC";
                        break;
                    case 9714: //0x25F2
                        strDesc = "Dongguan Jinyue Electronics Co., Ltd.";
                        break;
                    case 9723: //0x25FB
                        strDesc = "RICOH IMAGING COMPANY, LTD.";
                        break;
                    case 9742: //0x260E
                        strDesc = "DongGuan HYX Industrial Co., Ltd.";
                        break;
                    case 9753: //0x2619
                        strDesc = "Advanced Silicon SA";
                        break;
                    case 9755: //0x261B
                        strDesc = "INTELLIGENT ENERGY, LTD.";
                        break;
                    case 9756: //0x261C
                        strDesc = "EISST Limited";
                        break;
                    case 9771: //0x262B
                        strDesc = "JXT Precision Electronics Technical Co., Ltd.";
                        break;
                    case 9779: //0x2633
                        strDesc = "Inno Audio & Video (HK) Limited";
                        break;
                    case 9841: //0x2671
                        strDesc = "Innovative Logic";
                        break;
                    case 9842: //0x2672
                        strDesc = "GoPro";
                        break;
                    case 9846: //0x2676
                        strDesc = "Basler AG";
                        break;
                    case 9896: //0x26A8
                        strDesc = "UNIREX CORPORATION";
                        break;
                    case 9904: //0x26B0
                        strDesc = "Zhejiang Senda Electronics Co., Ltd.";
                        break;
                    case 9917: //0x26BD
                        strDesc = "Integral Memory Plc.";
                        break;
                    case 9919: //0x26BF
                        strDesc = "Broadway System, Inc.";
                        break;
                    case 9973: //0x26F5
                        strDesc = "Morning Star Digital Connector Co., Ltd.";
                        break;
                    case 9984: //0x2700
                        strDesc = "MITACHI CO., LTD.";
                        break;
                    case 9999: //0x270F
                        strDesc = "HGST, a Western Digital Company";
                        break;
                    case 10006: //0x2716
                        strDesc = "YUEN DA ELECTRONIC PRODUCTS FACTORY";
                        break;
                    case 10013: //0x271D
                        strDesc = "Gionee Communication Equipment Co., Ltd. ShenZhen";
                        break;
                    case 10018: //0x2722
                        strDesc = "FOOSUNG TECH";
                        break;
                    case 10022: //0x2726
                        strDesc = "Universal Electronics Inc. (DBA: TVIEW)";
                        break;
                    case 10112: //0x2780
                        strDesc = "M31 Technology Corp.";
                        break;
                    case 10113: //0x2781
                        strDesc = "Liteconn Co., Ltd.";
                        break;
                    case 10120: //0x2788
                        strDesc = "Sanwin (HK) Electronic Technology Co., Ltd.";
                        break;
                    case 10121: //0x2789
                        strDesc = "Suzhou WEIJU Electronics Technology Co., Ltd.";
                        break;
                    case 10144: //0x27A0
                        strDesc = "Mondokey Limited";
                        break;
                    case 10149: //0x27A5
                        strDesc = "Advantest Corporation";
                        break;
                    case 10150: //0x27A6
                        strDesc = "iRobot Corporation";
                        break;
                    case 10182: //0x27C6
                        strDesc = "Shenzhen Huiding Technology Co. Ltd.";
                        break;
                    case 10226: //0x27F2
                        strDesc = "Sibridge Tech.";
                        break;
                    case 10275: //0x2823
                        strDesc = "Dongguan Jiumutong Industry Co., Ltd.";
                        break;
                    case 10289: //0x2831
                        strDesc = "Power Integrations";
                        break;
                    case 10291: //0x2833
                        strDesc = "Oculus VR, Inc.";
                        break;
                    case 10300: //0x283C
                        strDesc = "HIGH TEK HARNESS ENTERPRISE CO., LTD.";
                        break;
                    case 10313: //0x2849
                        strDesc = "Astronics Advanced Electronic Systems Corp.";
                        break;
                    case 10316: //0x284C
                        strDesc = "Full in Hope Co., Ltd.";
                        break;
                    case 10329: //0x2859
                        strDesc = "Viconn Technology (HK) Co., Ltd.";
                        break;
                    case 10373: //0x2885
                        strDesc = "Quantec SA";
                        break;
                    case 10374: //0x2886
                        strDesc = "Seeed Technology Limited";
                        break;
                    case 10375: //0x2887
                        strDesc = "Specwerkz";
                        break;
                    case 10388: //0x2894
                        strDesc = "Hovercam";
                        break;
                    case 10390: //0x2896
                        strDesc = "TTAF Elektronik Sanayi ve Ticaret Ltd. Sti.";
                        break;
                    case 10398: //0x289E
                        strDesc = "Esselte Leitz GmbH & Co. KG";
                        break;
                    case 10406: //0x28A6
                        strDesc = "E-SEEK Inc.";
                        break;
                    case 10414: //0x28AE
                        strDesc = "Zynaptic Limited";
                        break;
                    case 10423: //0x28B7
                        strDesc = "Pleora Technologies Inc.";
                        break;
                    case 10431: //0x28BF
                        strDesc = "Vitetech Int'l Co., Ltd.";
                        break;
                    case 10446: //0x28CE
                        strDesc = "Changzhou Shi Wujin Miqi East Electronic Co., Ltd.";
                        break;
                    case 10451: //0x28D3
                        strDesc = "Golden Transmart International Co., Ltd.";
                        break;
                    case 10466: //0x28E2
                        strDesc = "Surplus Electronic Technology Co., Ltd.";
                        break;
                    case 10467: //0x28E3
                        strDesc = "Apollo Electrical Technology Co., Ltd.";
                        break;
                    case 10470: //0x28E6
                        strDesc = "BIAMP SYSTEMS";
                        break;
                    case 10474: //0x28EA
                        strDesc = "Dongguan City Guangye Electronic Co., Ltd.";
                        break;
                    case 10491: //0x28FB
                        strDesc = "Shin Hwa Contech Co., Ltd.";
                        break;
                    case 10503: //0x2907
                        strDesc = "Mimetics Inc.";
                        break;
                    case 10509: //0x290D
                        strDesc = "IBCONN Technologies (Shenzhen) Co., Ltd.";
                        break;
                    case 10510: //0x290E
                        strDesc = "Fugoo Inc.";
                        break;
                    case 10518: //0x2916
                        strDesc = "Yota Devices Ltd.";
                        break;
                    case 10519: //0x2917
                        strDesc = "Pan Xin Precision Electronics Co., Ltd.";
                        break;
                    case 10522: //0x291A
                        strDesc = "Anker Technology Co., Limited";
                        break;
                    case 10530: //0x2922
                        strDesc = "Dongguan Digi-in Digital Technology Co., Ltd.";
                        break;
                    case 10540: //0x292C
                        strDesc = "GENUSION, Inc.";
                        break;
                    case 10544: //0x2930
                        strDesc = "Ineda Systems Inc.";
                        break;
                    case 10546: //0x2932
                        strDesc = "Peraso Technologies, Inc.";
                        break;
                    case 10549: //0x2935
                        strDesc = "Nanjing Magewell Electronics Co., Ltd.";
                        break;
                    case 10560: //0x2940
                        strDesc = "Shenzhen Yiwanda Electronics Co., Ltd.";
                        break;
                    case 10575: //0x294F
                        strDesc = "Dollar Connection Ltd.";
                        break;
                    case 10590: //0x295E
                        strDesc = "Britelite Enterprises";
                        break;
                    case 10591: //0x295F
                        strDesc = "Tecvox Connectivity, LLC";
                        break;
                    case 10593: //0x2961
                        strDesc = "Miselu Inc.";
                        break;
                    case 10595: //0x2963
                        strDesc = "FingerQ Macao Commercial Offshore Limited";
                        break;
                    case 10603: //0x296B
                        strDesc = "Xacti Corporation";
                        break;
                    case 10615: //0x2977
                        strDesc = "Shenzhen Zowee Technology Co., Ltd.";
                        break;
                    case 10643: //0x2993
                        strDesc = "ADPlaus Technology Limited";
                        break;
                    case 10646: //0x2996
                        strDesc = "Unwired Technology";
                        break;
                    case 10657: //0x29A1
                        strDesc = "Union Electric Plug & Connector Corp.";
                        break;
                    case 10674: //0x29B2
                        strDesc = "Canova Tech";
                        break;
                    case 10685: //0x29BD
                        strDesc = "Silicon Works";
                        break;
                    case 10695: //0x29C7
                        strDesc = "HANRICO ANFU ELECTRONICS CO., LTD.";
                        break;
                    case 10700: //0x29CC
                        strDesc = "Kodak Alaris";
                        break;
                    case 10702: //0x29CE
                        strDesc = "JGR Optics Inc.";
                        break;
                    case 10703: //0x29CF
                        strDesc = "Richtek Technology Corporation";
                        break;
                    case 10717: //0x29DD
                        strDesc = "Embedded Micro";
                        break;
                    case 10718: //0x29DE
                        strDesc = "Korea Electric Terminal Co., Ltd.";
                        break;
                    case 10719: //0x29DF
                        strDesc = "SMIT(HK) Limited";
                        break;
                    case 10720: //0x29E0
                        strDesc = "ARCCRA Technology Co., Ltd.";
                        break;
                    case 10725: //0x29E5
                        strDesc = "Dongguan Kechenda Electronic Technology Co., Ltd.";
                        break;
                    case 10726: //0x29E6
                        strDesc = "Fengshun Peiying Electro-Acoustic Co., Ltd.";
                        break;
                    case 10727: //0x29E7
                        strDesc = "Brunel University";
                        break;
                    case 10730: //0x29EA
                        strDesc = "Kinesis Corporation";
                        break;
                    case 10736: //0x29F0
                        strDesc = "WirePath Home Systems dba Snap AV";
                        break;
                    case 10748: //0x29FC
                        strDesc = "Namsung Corporation";
                        break;
                    case 10749: //0x29FD
                        strDesc = "Bad Elf, LLC";
                        break;
                    case 10750: //0x29FE
                        strDesc = "GEO Semiconductor Inc.";
                        break;
                    case 10751: //0x29FF
                        strDesc = "Thalmic Labs Inc.";
                        break;
                    case 10752: //0x2A00
                        strDesc = "NTLab";
                        break;
                    case 10753: //0x2A01
                        strDesc = "Amuseway Korea Co., Ltd.";
                        break;
                    case 10767: //0x2A0F
                        strDesc = "Shenzhen Giec Electronics Co., Ltd.";
                        break;
                    case 10768: //0x2A10
                        strDesc = "Powerway Electronics Co., Ltd.";
                        break;
                    case 10769: //0x2A11
                        strDesc = "P3 Ingenieurgesellschaft mbH";
                        break;
                    case 10770: //0x2A12
                        strDesc = "Vreo Limited";
                        break;
                    case 10772: //0x2A14
                        strDesc = "Apogee Inc.";
                        break;
                    case 10781: //0x2A1D
                        strDesc = "Oxford Nanopore Technologies";
                        break;
                    case 10782: //0x2A1E
                        strDesc = "Obsidian Technology";
                        break;
                    case 10783: //0x2A1F
                        strDesc = "Lucent Trans Electronics Co., Ltd.";
                        break;
                    case 10784: //0x2A20
                        strDesc = "GUOGUANG GROUP CO., LTD.";
                        break;
                    case 10787: //0x2A23
                        strDesc = "Artec Design";
                        break;
                    case 10788: //0x2A24
                        strDesc = "CNPLUS";
                        break;
                    case 10789: //0x2A25
                        strDesc = "Fourstar Group";
                        break;
                    case 10790: //0x2A26
                        strDesc = "Tragant International Co., Ltd.";
                        break;
                    case 10791: //0x2A27
                        strDesc = "DongGuan LianGang Optoelectronic Technology Co., Ltd.";
                        break;
                    case 10792: //0x2A28
                        strDesc = "The Hig, LLC";
                        break;
                    case 10793: //0x2A29
                        strDesc = "PayPal, Inc.";
                        break;
                    case 10797: //0x2A2D
                        strDesc = "Atrust Computer Corp.";
                        break;
                    case 10798: //0x2A2E
                        strDesc = "VIA Alliance Semiconductor Co., Ltd.";
                        break;
                    case 10799: //0x2A2F
                        strDesc = "BSUN Electronics Co., Ltd.";
                        break;
                    case 10800: //0x2A30
                        strDesc = "KORR Medical Technologies";
                        break;
                    case 10807: //0x2A37
                        strDesc = "RTD Embedded Technologies, Inc.";
                        break;
                    case 10808: //0x2A38
                        strDesc = "Electronic Design Inc.";
                        break;
                    case 10816: //0x2A40
                        strDesc = "Shenzhen Choseal Industrial Co., Ltd.";
                        break;
                    case 10817: //0x2A41
                        strDesc = "Canyon Semiconductor";
                        break;
                    case 10818: //0x2A42
                        strDesc = "Spectra7 Microsystems Corp.";
                        break;
                    case 10820: //0x2A44
                        strDesc = "FUEL3D Technologies Limited";
                        break;
                    case 10821: //0x2A45
                        strDesc = "Meizu Technology Co., Ltd.";
                        break;
                    case 10822: //0x2A46
                        strDesc = "Hubei Yingtong Telecommunication Cable Inc.";
                        break;
                    case 10827: //0x2A4B
                        strDesc = "EMULEX Corporation";
                        break;
                    case 10828: //0x2A4C
                        strDesc = "Tianjin SharpNow Technology Co., Ltd.";
                        break;
                    case 10829: //0x2A4D
                        strDesc = "Wilder Technologies";
                        break;
                    case 10836: //0x2A54
                        strDesc = "Black Diamond Advanced Technology, LLC";
                        break;
                    case 10837: //0x2A55
                        strDesc = "Diodes Inc.";
                        break;
                    case 10845: //0x2A5D
                        strDesc = "Zhejiang Wanli Jo Ju Automation Technonolgy Co., Ltd.";
                        break;
                    case 10846: //0x2A5E
                        strDesc = "DuPont";
                        break;
                    case 10848: //0x2A60
                        strDesc = "Oscadi SAS";
                        break;
                    case 10852: //0x2A64
                        strDesc = "Zhejiang Songcheng Electronics Co., Ltd.";
                        break;
                    case 10853: //0x2A65
                        strDesc = "FreeWave Technologies, Inc.";
                        break;
                    case 10854: //0x2A66
                        strDesc = "JoyLabz LLC";
                        break;
                    case 10859: //0x2A6B
                        strDesc = "VSN Mobil";
                        break;
                    case 10860: //0x2A6C
                        strDesc = "Silego Technology";
                        break;
                    case 10862: //0x2A6E
                        strDesc = "Bare Conductive Ltd.";
                        break;
                    case 10871: //0x2A77
                        strDesc = "American Printing House for the Blind";
                        break;
                    case 10872: //0x2A78
                        strDesc = "mySkin, Inc.";
                        break;
                    case 10873: //0x2A79
                        strDesc = "S.E. Technologies Limited";
                        break;
                    case 10874: //0x2A7A
                        strDesc = "Beijing Casue Technology Co., Ltd.";
                        break;
                    case 10875: //0x2A7B
                        strDesc = "Bellwether Electronic Corp.";
                        break;
                    case 10878: //0x2A7E
                        strDesc = "VAIO Corporation";
                        break;
                    case 10879: //0x2A7F
                        strDesc = "Perixx Computer GmbH";
                        break;
                    case 10882: //0x2A82
                        strDesc = "Printek, Inc.";
                        break;
                    case 10883: //0x2A83
                        strDesc = "Autodesk Inc.";
                        break;
                    case 10884: //0x2A84
                        strDesc = "ATE Systems";
                        break;
                    case 10885: //0x2A85
                        strDesc = "Hank Electronics Ltd.";
                        break;
                    case 10888: //0x2A88
                        strDesc = "DFU Technology Ltd.";
                        break;
                    case 10892: //0x2A8C
                        strDesc = "Sonnet Technologies, Inc.";
                        break;
                    case 10893: //0x2A8D
                        strDesc = "Keysight Technologies Inc.";
                        break;
                    case 10894: //0x2A8E
                        strDesc = "Starlink Electronics Corp.";
                        break;
                    case 10895: //0x2A8F
                        strDesc = "Manutronics Vietnam Joint Stock Company";
                        break;
                    case 10900: //0x2A94
                        strDesc = "G2 Touch Co., Ltd.";
                        break;
                    case 10901: //0x2A95
                        strDesc = "Flipkart Internet Pvt. Ltd.";
                        break;
                    case 10902: //0x2A96
                        strDesc = "Micromax Informatics Ltd";
                        break;
                    case 10903: //0x2A97
                        strDesc = "Broadway Semiconductor, Inc.";
                        break;
                    case 10904: //0x2A98
                        strDesc = "Calix";
                        break;
                    case 10907: //0x2A9B
                        strDesc = "Doblet Inc.";
                        break;
                    case 10909: //0x2A9D
                        strDesc = "LawMate International Co., Ltd.";
                        break;
                    case 10910: //0x2A9E
                        strDesc = "SEIKO SOLUTIONS Inc.";
                        break;
                    case 10911: //0x2A9F
                        strDesc = "Mobelisk LLC";
                        break;
                    case 10912: //0x2AA0
                        strDesc = "Casco Products Corp.";
                        break;
                    case 10917: //0x2AA5
                        strDesc = "Pen Generations, Inc.";
                        break;
                    case 10918: //0x2AA6
                        strDesc = "ChengFong International Limited";
                        break;
                    case 10922: //0x2AAA
                        strDesc = "Virtium Technology, Inc.";
                        break;
                    case 10923: //0x2AAB
                        strDesc = "Field and Company LLC, dba Leef USA";
                        break;
                    case 10927: //0x2AAF
                        strDesc = "Xiamen Hanin Electronic Technology Co., Ltd.";
                        break;
                    case 10928: //0x2AB0
                        strDesc = "GM Global Technology Operations LLC";
                        break;
                    case 10929: //0x2AB1
                        strDesc = "Tesco Stores Ltd.";
                        break;
                    case 10931: //0x2AB3
                        strDesc = "Key Asic Inc.";
                        break;
                    case 10941: //0x2ABD
                        strDesc = "Meeteasy Technology Limited";
                        break;
                    case 10942: //0x2ABE
                        strDesc = "Bluink Ltd";
                        break;
                    case 10943: //0x2ABF
                        strDesc = "Revolabs, Inc.";
                        break;
                    case 10944: //0x2AC0
                        strDesc = "POWA Technologies Ltd.";
                        break;
                    case 10945: //0x2AC1
                        strDesc = "Lattice Semiconductor Corp";
                        break;
                    case 10947: //0x2AC3
                        strDesc = "Foshan Nanhai Saga Audio Equipment Co., Ltd.";
                        break;
                    case 10948: //0x2AC4
                        strDesc = "BlackBox Biometrics, Inc.";
                        break;
                    case 10949: //0x2AC5
                        strDesc = "PhotoFast Co., Ltd.";
                        break;
                    case 10957: //0x2ACD
                        strDesc = "Silergy Corp.";
                        break;
                    case 10958: //0x2ACE
                        strDesc = "Tonetron Electronic Ltd.";
                        break;
                    case 10959: //0x2ACF
                        strDesc = "Ruffy Controls Inc.";
                        break;
                    case 10963: //0x2AD3
                        strDesc = "Shenzhen Hali-Power Industrial Co., Ltd.";
                        break;
                    case 10969: //0x2AD9
                        strDesc = "Zound Industries International AB";
                        break;
                    case 10970: //0x2ADA
                        strDesc = "McCarthy Music Corp.";
                        break;
                    case 10971: //0x2ADB
                        strDesc = "I-PEX USA LLC";
                        break;
                    case 10972: //0x2ADC
                        strDesc = "Absolute USA";
                        break;
                    case 10973: //0x2ADD
                        strDesc = "SEE-PLUS INDUSTRIAL LTD.";
                        break;
                    case 10979: //0x2AE3
                        strDesc = "Jiuzhou Digital (Hong Kong) Limited";
                        break;
                    case 10988: //0x2AEC
                        strDesc = "Ambiq Micro, Inc.";
                        break;
                    case 10989: //0x2AED
                        strDesc = "Technology Launch, LLC";
                        break;
                    case 10990: //0x2AEE
                        strDesc = "Adapt-IP Company";
                        break;
                    case 10991: //0x2AEF
                        strDesc = "Coronado Electronics, Inc.";
                        break;
                    case 10992: //0x2AF0
                        strDesc = "Zhejiang Yuesui Electron Stock Co., Ltd.";
                        break;
                    case 10993: //0x2AF1
                        strDesc = "Innovation Spring Tech, Inc.";
                        break;
                    case 10996: //0x2AF4
                        strDesc = "ROLI Ltd.";
                        break;
                    case 10997: //0x2AF5
                        strDesc = "Libratone A/S";
                        break;
                    case 10999: //0x2AF7
                        strDesc = "Shenzhen Hazens Automotive Electronics (SZ) Co., Ltd.";
                        break;
                    case 11000: //0x2AF8
                        strDesc = "Jiangsu Toppower Automotive Electronics Co., Ltd.";
                        break;
                    case 11001: //0x2AF9
                        strDesc = "Drapho Electronics Technology Co., Ltd.";
                        break;
                    case 11006: //0x2AFE
                        strDesc = "IntriCon";
                        break;
                    case 11012: //0x2B04
                        strDesc = "Spark Labs, Inc.";
                        break;
                    case 11013: //0x2B05
                        strDesc = "Warn Industries";
                        break;
                    case 11017: //0x2B09
                        strDesc = "Shenzhen Lidacheng Technology Co., Ltd.";
                        break;
                    case 11018: //0x2B0A
                        strDesc = "AMICCOM Electronics Corporation";
                        break;
                    case 11022: //0x2B0E
                        strDesc = "Le Shi Zhi Xin Electronic Technology (Tian Jin) Limited";
                        break;
                    case 11023: //0x2B0F
                        strDesc = "Best Integration Technology Co., Ltd.";
                        break;
                    case 11024: //0x2B10
                        strDesc = "Cardiac Insight, Inc.";
                        break;
                    case 11028: //0x2B14
                        strDesc = "EverPro Technologies Company, Ltd.";
                        break;
                    case 11029: //0x2B15
                        strDesc = "Rosenberger Hochfrequenztechnik";
                        break;
                    case 11030: //0x2B16
                        strDesc = "Spirometrix, Inc.";
                        break;
                    case 11031: //0x2B17
                        strDesc = "Jaguar Land Rover";
                        break;
                    case 11033: //0x2B19
                        strDesc = "JBSignal Co.";
                        break;
                    case 11035: //0x2B1B
                        strDesc = "Dongguan City Sanji Electronics Co., Ltd.";
                        break;
                    case 11038: //0x2B1E
                        strDesc = "AI-MUSICS TECHNOLOGY Inc.";
                        break;
                    case 11039: //0x2B1F
                        strDesc = "KinnexA, Inc.";
                        break;
                    case 11042: //0x2B22
                        strDesc = "Metra Electronics Corp.";
                        break;
                    case 11043: //0x2B23
                        strDesc = "Red Hat, Inc.";
                        break;
                    case 11044: //0x2B24
                        strDesc = "KeepKey, LLC";
                        break;
                    case 11047: //0x2B27
                        strDesc = "FluxData Incorporated";
                        break;
                    case 11052: //0x2B2C
                        strDesc = "S1nn GmbH & Co. KG";
                        break;
                    case 11060: //0x2B34
                        strDesc = "Seemahale Telecoms";
                        break;
                    case 11061: //0x2B35
                        strDesc = "Assem Technology Co., Ltd.";
                        break;
                    case 11062: //0x2B36
                        strDesc = "Dongguan City Jianghan Electronics Co., Ltd.";
                        break;
                    case 11063: //0x2B37
                        strDesc = "Huizhou Desay SV Automotive Co., Ltd.";
                        break;
                    case 11064: //0x2B38
                        strDesc = "Ningbo Rixing Electronics Co., Ltd.";
                        break;
                    case 11068: //0x2B3C
                        strDesc = "Technikos Sports Inc.";
                        break;
                    case 11069: //0x2B3D
                        strDesc = "GuangDong YuanFeng Automotive Electroics Co., Ltd.";
                        break;
                    case 11070: //0x2B3E
                        strDesc = "NewAE Technology Inc.";
                        break;
                    case 11071: //0x2B3F
                        strDesc = "ATL-SD Co., Ltd.";
                        break;
                    case 11079: //0x2B47
                        strDesc = "Huizhou Aorora Science & Technology Co., Ltd.";
                        break;
                    case 11080: //0x2B48
                        strDesc = "Sounding Audio Industrial Limited";
                        break;
                    case 11081: //0x2B49
                        strDesc = "GECO Incorporated";
                        break;
                    case 11082: //0x2B4A
                        strDesc = "Yueqing Huaxin Electronic Co., Ltd.";
                        break;
                    case 11090: //0x2B52
                        strDesc = "Dongguan Evermax Electronics Technology Co., Ltd.";
                        break;
                    case 11098: //0x2B5A
                        strDesc = "Universal Audio, Inc.";
                        break;
                    case 11100: //0x2B5C
                        strDesc = "B&B Exporting Limited";
                        break;
                    case 11101: //0x2B5D
                        strDesc = "GSL Solutions, Inc.";
                        break;
                    case 11104: //0x2B60
                        strDesc = "Viking Technology";
                        break;
                    // After 11104 the labels jump to a few sparse higher IDs, so any ID between
                    // the dense block and these entries reaches the default case.
                    case 14627: //0x3923
                        strDesc = "National Instruments";
                        break;
                    case 16700: //0x413C
                        strDesc = "Dell Inc.";
                        break;
                    // Highest ID in the table; larger values, including any above the 16-bit
                    // range, go to the default case.
                    case 32902: //0x8086
                        strDesc = "Intel Corporation";
                        break;
                    // Catches every ID not listed, including zero and negative values, so strDesc
                    // always holds a non-null name once this switch completes.
                    default:
                        strDesc = "Unknown Vendor ID";
                        break;
                }
            }
            catch (Exception e)
            {
                // Logged in the same way as the first block; the value returned is whatever
                // strDesc held when the exception occurred.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVendorID() -> ", e);
            }
            // On this path the result is a built-in name or 'Unknown Vendor ID'.
            return strDesc;
        }
        #endregion

        /// <summary>
        /// Finds the first element of the given PDOEnum type in one PDOData by a linear scan;
        /// returns true with that element, or false with a newly constructed PDOElement.
        /// GetHeaderDetails can add more than one Reserved element, so asking for Reserved returns
        /// only the earliest of them in list order.
        /// </summary>
        public static bool TryGetHeaderMsgElement(PDOData data, PDOEnum element, out PDOElement retElement)
        {
            // Assigned before the try so the out parameter is set on every path, including when
            // data is null and the loop throws.
            retElement = new PDOElement();
            // False unless the loop finds a match, so errors and an empty list both report not
            // found.
            bool bRes = false;
            try
            {
                // Scans from the start, so the cost grows with the number of elements and the
                // earliest match is the one returned.
                for (int i = 0; i < data.ElementList.Count; i++)
                {
                    if (data.ElementList[i].PdoType == element)
                    {
                        retElement = data.ElementList[i];
                        bRes = true;
                        // Stops at the first match; later elements with the same type are never
                        // examined.
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // A null data or ElementList ends up here through NullReferenceException, and the
                // method then returns false.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> TryGetHeaderMsgElement()" + e, null);
            }
            return bRes;
        }

        /// <summary>
        /// Searches a list of decoded payload objects in order, and each object's elements in
        /// order, for the first element of the given type. Returns true with that element, or false
        /// with a new PDOElement when no object has one. For capability messages with several
        /// objects, only the first object's matching field is returned.
        /// </summary>
        public static bool TryGetPayloadMsgElement(List<PDOData> dataList, PDOEnum element, out PDOElement retElement)
        {
            // Set before the try so the out parameter holds a value even when the list is null and
            // the loop throws.
            retElement = new PDOElement();
            bool bRes = false;
            try
            {
                // Outer loop over payload objects; the order of dataList decides which object's
                // element wins.
                for (int j = 0; j < dataList.Count; j++)
                {
                    for (int i = 0; i < dataList[j].ElementList.Count; i++)
                    {
                        if (dataList[j].ElementList[i].PdoType == element)
                        {
                            bRes = true;
                            retElement = dataList[j].ElementList[i];
                            break;
                        }
                    }
                    // The inner break only leaves the element loop; this check on bRes stops the
                    // outer loop too, so the first match in list order is kept.
                    if (bRes)
                        break;
                }
            }
            catch (Exception e)
            {
                // A null list, or a null entry or ElementList inside it, is logged here and the
                // method returns false unless a match was already recorded.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> TryGetPayloadMsgElement()" + e, null);
            }
            return bRes;
        }

        /// <summary>
        /// Derives the tester's data role from its configured power mode: Source gives DFP, Sink
        /// gives UFP, and any other ControllerConfigEnum value gives NONE.
        /// </summary>
        public static PD_PORT_Type GetTesterDataRole(ControllerConfigEnum modeTester)
        {
            // NONE is kept for every mode other than Source or Sink.
            PD_PORT_Type dataRole = PD_PORT_Type.NONE;
            try
            {
                if (modeTester == ControllerConfigEnum.Source)
                    dataRole = PD_PORT_Type.DFP;
                else if (modeTester == ControllerConfigEnum.Sink)
                    dataRole = PD_PORT_Type.UFP;
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetTesterDataRole()" + e, null);
            }
            return dataRole;
        }

        /// <summary>
        /// Returns the first packet in the list whose VDM command and command type both match. The
        /// type defaults to UNKNOWN, so a call without it only finds packets whose vdmCmdType is
        /// UNKNOWN, not packets of any type. When nothing matches, the out value is a newly
        /// constructed PdPacketDecode and the result is false.
        /// </summary>
        public static bool GetVDMPacketType(List<PdPacketDecode> PDpacketlist, out PdPacketDecode pdpacket, VDM_CMD vdmpacket, VDM_CMD_Type vdmresponse = VDM_CMD_Type.UNKNOWN)
        {
            bool bRes = false;
            // Assigned before the try so the out parameter is set even if the list is null and
            // reading Count throws.
            pdpacket = new PdPacketDecode();
            try
            {
                for (int i = 0; i < PDpacketlist.Count; i++)
                {
                    // Both fields must match, so a Discover_ID ACK and a Discover_ID INIT are
                    // separate entries and only the one requested is returned.
                    if (PDpacketlist[i].vdmCmd == vdmpacket && PDpacketlist[i].vdmCmdType == vdmresponse)
                    {
                        pdpacket = PDpacketlist[i];
                        bRes = true;
                        // The first match wins; later packets with the same command and type are
                        // not examined.
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetVDMPacketType()" + e, null);
            }
            // False both when no packet matched and when the scan threw.
            return bRes;
        }

        /// <summary>
        /// Returns the first packet whose msgType equals msgtp, scanning from the start of the
        /// list, so with repeated messages the earliest one wins. On no match the result is false
        /// and pdpacket is a newly constructed PdPacketDecode.
        /// </summary>
        public static bool GetMsgtypefromPDtransactionlst(List<PdPacketDecode> PDpacketlist, out PdPacketDecode pdpacket, MsgType msgtp)
        {
            bool bRes = false;
            // Set before the try so callers can read the out value even on failure.
            pdpacket = new PdPacketDecode();
            try
            {
                for (int i = 0; i < PDpacketlist.Count; i++)
                {
                    if (PDpacketlist[i].msgType == msgtp)
                    {
                        pdpacket = PDpacketlist[i];
                        bRes = true;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetMsgtypefromPDtransactionlst()" + e, null);
            }
            // False both when nothing matched and when the scan threw.
            return bRes;
        }

        /// <summary>
        /// Formats a number as '0x' plus uppercase hex digits. A non-negative bit count sets the
        /// minimum digit count to the bits rounded up to whole hex digits; a negative count picks
        /// 2, 4, 6 or 8 digits from the value's size. Padding only adds leading zeros and never
        /// cuts digits off.
        /// </summary>
        public static string GetHexString(uint uiNum, int iBitCnt)
        {
            // Stays empty only if formatting throws; every normal path returns text starting with
            // '0x'.
            string strHex = "";

            try
            {
                // Zero counts as a bit count here, not as the size-based mode.
                if (iBitCnt >= 0)
                {
                    // Rounds bits up to hex digits: 32 bits give 8, 10 bits give 2 plus 1 for the
                    // remainder, so 3. GetHexString(0x1161, 32) returns '0x00001161';
                    // GetHexString(0x1161, 8) returns '0x1161', because the value is longer than
                    // the 2-digit minimum; a count of 0 gives no padding at all.
                    int iExpChar = iBitCnt / 4;
                    if ((iBitCnt % 4) > 0)
                        iExpChar++;

                    // The X format gives uppercase digits with no prefix; PadLeft only fills up to
                    // the computed width.
                    strHex = uiNum.ToString("X").PadLeft(iExpChar, '0');
                    strHex = "0x" + strHex;
                }
                else
                {
                    // Negative bit count: the width grows in whole bytes with the value, so 0x5
                    // gives '0x05' and 0x1FF gives '0x01FF'. Every uint is at most 0xFFFFFFFF, so
                    // 8 digits is the widest this branch produces.
                    int iExpChar = 2;
                    if (uiNum <= 0xFF)
                        iExpChar = 2;
                    else if (uiNum <= 0xFFFF)
                        iExpChar = 4;
                    else if (uiNum <= 0xFFFFFF)
                        iExpChar = 6;
                    else if (uiNum <= 0xFFFFFFFF)
                        iExpChar = 8;
                    else
                        iExpChar = 10;

                    strHex = uiNum.ToString("X").PadLeft(iExpChar, '0');
                    strHex = "0x" + strHex;
                }
            }
            catch (Exception e)
            {
                // Logged with the exception as a separate argument; the caller then receives the
                // empty string.
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : UsbPDHelper -> GetHexString() -> ",e);
            }
            return strHex;
        }

        /// <summary>
        /// Lets other classes write to the same shared logger at STATUS level. Unlike the helpers
        /// above it has no try/catch, so an exception thrown by the logger reaches the caller.
        /// </summary>
        public static void WriteDebugLog(string str, Exception ex)
        {
            m_DebugLog.WriteToDebugLogger(DebugType.STATUS,str,ex);
        }

    }
}
