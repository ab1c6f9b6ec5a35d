/*
 * Builds outgoing firmware test messages as raw byte lists. A FwMsgCfg holds one message's SOP
 * type, response and retry flags, timers and its header-plus-payload bytes, and FwMsgGrp gathers
 * several FwMsgCfg objects under one configuration type. Both update methods append to MsgHdrPld
 * in call order, so UpdateHeader must run before UpdatePayload to put the two header bytes first,
 * and calling either again adds more bytes instead of replacing them.
 */
using System;
using System.Collections.Generic;

namespace BeltaRex
{
    public class FwMsgGrp
    {
        public List<FwMsgCfg> msgList = null;
        public FwMsgCfgType cfgType = FwMsgCfgType.Unknown;
        public FwMsgGrp()
        {
            msgList = new List<FwMsgCfg>();
            // The constructor replaces the Unknown field default, so every new group starts as
            // AfterPDC.
            cfgType = FwMsgCfgType.AfterPDC;
        }
    }

    public class FwMsgCfg
    {
        public SOP_TYPE sopType = SOP_TYPE.NONE;
        public bool IsRxMsgExp = false;
        public bool IsMsgRetryReq = true;
        public List<byte> MsgHdrPld = null;
        public uint RxExpTimer = 0;
        public uint TxTimer = 0;
        public bool IsNonPDmsg = false;

        public FwMsgCfg(bool msgRespExp = false, bool msgRetry = true, SOP_TYPE sop = SOP_TYPE.SOP, bool bNonPDmsg = false)
        {
            MsgHdrPld = new List<byte>();
            sopType = sop;
            IsRxMsgExp = msgRespExp;
            IsMsgRetryReq = msgRetry;
            // Both timers start at 100 in every constructed object, replacing the field
            // initializers of 0.
            RxExpTimer = 100;
            TxTimer = 100;
            IsNonPDmsg = bNonPDmsg;
        }

        public void UpdateHeader(MsgType msg, int iSpecRev, int iNoDataObj, bool isExd)
        {
            Int32 iMsgType = UsbPDHelper.GetIntegerFromMessageType(msg);
            UpdateHeader(iMsgType, iSpecRev, iNoDataObj, isExd);
        }

        public void UpdateHeader(Int32 iMsg, int iSpecRev, int iNoDataObj, bool isExd)
        {
            try
            {
                // Example: iMsg 1, iSpecRev 2, iNoDataObj 1, not extended gives 0x0001 | 0x80 |
                // 0x1000 = 0x1081, stored low byte first as 0x81 then 0x10. iMsg is used unmasked,
                // and only bits 0 to 15 of the result are stored.
                UInt32 header = (UInt32)(iMsg);
                header = header | (((UInt32)(iSpecRev & 0x3)) << 6);
                header = header | (((UInt32)(iNoDataObj & 0x7)) << 12);
                if (isExd)
                    header = (header | 0x8000); // extended bit
                MsgHdrPld.Add((byte)(header & 0xFF));
                MsgHdrPld.Add((byte)((header >> 8) & 0xFF));
            }
            catch (Exception e)
            {
                UsbPDHelper.WriteDebugLog("FwMsgCfg : UpdateHeader() - " , e);
            }
        }

        public void UpdatePayload(List<uint> list)
        {
            try
            {
                for (Int32 iInd = 0; iInd < list.Count; iInd++)
                {
                    // Each 32-bit value becomes four bytes, least significant first.
                    MsgHdrPld.Add((byte)(list[iInd] & 0xFF));
                    MsgHdrPld.Add((byte)((list[iInd] >> 8) & 0xFF));
                    MsgHdrPld.Add((byte)((list[iInd] >> 16) & 0xFF));
                    MsgHdrPld.Add((byte)((list[iInd] >> 24) & 0xFF));
                }
            }
            catch (Exception e)
            {
                UsbPDHelper.WriteDebugLog("FwMsgCfg : UpdateHeader() - " , e);
            }
        }
    }
}
