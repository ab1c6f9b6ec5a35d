/*
 * Parses a byte stream captured from firmware into FWMessage records. UpdateMsgs walks the stream
 * as packets, each a lead byte followed by message bytes and an 8-byte timestamp block. It hands
 * each packet to UpdateHeaderAndPayload, which decodes SOP type, status, header, 32-bit payload
 * words and start/stop times and appends the result to MsgList. A run of zero bytes ends the data.
 * Errors collect as text in ErrMsg, which each UpdateMsgs call clears, while MsgList keeps growing
 * across calls.
 */
using System;
using System.Collections.Generic;

namespace BeltaRex
{
    public class FWMessage
    {
        public bool IsTesterMsg = false;
        public FwMsgStatus MsgStatus = FwMsgStatus.NONE;
        public SOP_TYPE sopType = SOP_TYPE.NONE;
        public UInt32 Header = 0;
        public List<UInt32> PayloadList = null;
        public List<byte> PayloadByteList = null;
        public MsgType msgType = MsgType.Unknown;
        public double dStartTime = 0;
        public double dStopTime = 0;
        public string strStartTime = "";
        public string strStopTime = "";
        public uint firmTimeValStart;
        public uint firmTimeValStop;
        public FWMessage()
        {
            MsgStatus = FwMsgStatus.NONE;
            IsTesterMsg = false;
            sopType = SOP_TYPE.NONE;
            Header = 0;
            PayloadList = new List<UInt32>();
            PayloadByteList = new List<byte>();
            msgType = MsgType.Unknown;
        }
    }

    public class FWReader
    {
        public List<FWMessage> MsgList = null;
        public string ErrMsg = "";
        public FWReader()
        {
            MsgList = new List<FWMessage>();
        }

        /// <summary>
        /// Returns true only when ErrMsg stays empty. A lead byte holds the tester flag in bit 0
        /// and a length in bits 1 to 7; that length equals the message byte count plus 7, so a
        /// packet occupies length + 1 bytes after its lead byte.
        /// </summary>
        public bool UpdateMsgs(List<byte> byteArr)
        {
            bool isValid = false;
            ErrMsg = "";

            try
            {
                bool bPkt = true;

                for (int iRByte = 0 ; iRByte < byteArr.Count; iRByte++)
                {
                    if (bPkt)
                    {
                        byte mByte = byteArr[iRByte];
                        UInt32 uiTstrMsg = mByte & UsbConstants.BIT(0);
                        UInt32 lenMhMT = (UInt32)(mByte >> 1) & 0x7F;
                     
                        // A zero lead byte ends parsing once three more zero bytes follow it, four
                        // zeros in a row. A non-zero byte before that records an error, and
                        // reaching the end of data first lets the scan go on with the next byte.
                        if (0 == mByte)
                        {
                            int idle = 0;
                            for (int jInd = (iRByte + 1); jInd < byteArr.Count; jInd++)
                            {
                                if (byteArr[jInd] == 0)
                                {
                                    idle++;
                                    if (idle >= 3)
                                        break;
                                }
                                else
                                {
                                    ErrMsg += "Insufficient data payload. Index = " + iRByte;
                                    break;
                                }
                            }
                            if (idle >= 3)
                                break;
                        }

                        if (0 != mByte)
                        {
                            List<byte> timerlist = new List<byte>();
                            // Example: lead byte 0x1A gives tester flag 0 and length 13, which
                            // needs at least 14 bytes after the lead. The message is then the next
                            // 6 bytes and the timestamp the 8 after those, and after the loop's
                            // own increment the next lead byte is read 15 bytes past this one.
                            if (lenMhMT + 1 <= byteArr.Count - (iRByte + 1))
                            {
                                // A length below 8 wraps this unsigned subtraction, which makes
                                // the GetRange count negative, so it throws and the catch adds the
                                // exception text to ErrMsg.
                                lenMhMT = lenMhMT - 8;
                                List<byte> Msg = byteArr.GetRange((iRByte + 1), ((Int32)lenMhMT+1));
                                timerlist = byteArr.GetRange((iRByte + Msg.Count + 1), 8);                                
								// The return value is not checked, so a packet that
								// UpdateHeaderAndPayload rejects is skipped without touching
								// ErrMsg.
								UpdateHeaderAndPayload(Msg, timerlist, uiTstrMsg);
                                iRByte += ((Int32)lenMhMT + timerlist.Count + 1);
                            }
                            else
                            {
                                ErrMsg += "Insufficient data payload. Index = " + iRByte;
                                break;
                            }
                        }
                    }
                }
                isValid = (ErrMsg == "");
            }
            catch (Exception e)
            {
                ErrMsg += e.Message;
            }
            return isValid;
        }

        /// <summary>
        /// Decodes one packet into a FWMessage and appends it to MsgList. Returns false when the
        /// packet is rejected or decoding throws. A packet shorter than 3 bytes adds nothing and
        /// still returns true.
        /// </summary>
        private bool UpdateHeaderAndPayload(List<byte> byteArr,  List<byte> timestammsg, uint uiTstrMsg)
        {
            bool isValid = true;

            try
            {
                FWMessage tstMsg = new FWMessage();
                if(uiTstrMsg == 0)
                    tstMsg.IsTesterMsg = false;
                else
                    tstMsg.IsTesterMsg = true;
                uint uiMsgHdr, uiMsgType, uiMsgStatus;

                if (byteArr.Count >= 3)
                {
                    uiMsgHdr = byteArr[0];
                    // Byte 0 packs the SOP code in bits 0 to 2 and the message status in bits 3 to
                    // 5.
                    uiMsgType = uiMsgHdr & 0x7;
                    uiMsgStatus = (uiMsgHdr >> 3) & 0x7;
                    if (uiMsgType == (UInt32)SOP_TYPE.HARD_RESET)
                        tstMsg.sopType = SOP_TYPE.HARD_RESET;
                    else if (uiMsgType == (UInt32)SOP_TYPE.CABLE_RESET)
                        tstMsg.sopType = SOP_TYPE.CABLE_RESET;
                    else
                    {
                        // For tester messages a non-zero code that is not one of the two reset
                        // codes is lowered by 3 before the cast to SOP_TYPE; code 0 and the reset
                        // codes are taken unchanged.
                        if(uiTstrMsg == 1 && uiMsgType != 0)
                        {
                            uiMsgType = uiMsgType - 3;
                        }
                        tstMsg.sopType = (SOP_TYPE)uiMsgType;
                    }

                    tstMsg.MsgStatus = (FwMsgStatus)uiMsgStatus;

                    long hdrLowByte = byteArr[1];
                    long hdrHighByte = byteArr[2];
                    // Bytes 1 and 2 hold the 16-bit header, low byte first.
                    tstMsg.Header = (UInt32)(hdrHighByte << 8 | hdrLowByte);

                    int iIndPayd = 3;
                    // Payload words start at byte 3, four bytes each, least significant first;
                    // trailing bytes that do not fill a whole word are dropped.
                    for (; iIndPayd + 4 <= byteArr.Count; iIndPayd += 4)
                    {
                        UInt32 uiPld;
                        uiPld = (UInt32)(byteArr[iIndPayd + 3] << 24 | byteArr[iIndPayd + 2] << 16 | byteArr[iIndPayd + 1] << 8 | byteArr[iIndPayd + 0]);
                        tstMsg.PayloadList.Add(uiPld);
                    }
                    iIndPayd = 0;
                    // The 8-byte timestamp block gives two 32-bit words: the first sets the start
                    // time and the second the stop time, each raw value multiplied by 2.005 ×
                    // 0.000001. Example: a raw start of 1000 yields 0.002005, with 1000 kept in
                    // firmTimeValStart.
                    for (; iIndPayd < timestammsg.Count; iIndPayd += 4)
                    {
                        UInt32 uiTimPld;
                        uiTimPld = (UInt32)(timestammsg[iIndPayd + 3] << 24 | timestammsg[iIndPayd + 2] << 16 | timestammsg[iIndPayd + 1] << 8 | timestammsg[iIndPayd + 0]);
                        if (iIndPayd == 0)
                        {
                            tstMsg.dStartTime = uiTimPld * 2.005 * 0.000001;
                            tstMsg.strStartTime = tstMsg.dStartTime.ToString();
                            tstMsg.firmTimeValStart = uiTimPld;
                        }
                        else
                        {
                            if (tstMsg.IsTesterMsg == false)
                            {
                                // Only non-tester messages get the extra 0.000025 on the stop
                                // time; the raw word is stored unchanged either way.
                                tstMsg.dStopTime = (uiTimPld * 2.005 * 0.000001) + 0.000025;
                                tstMsg.strStopTime = tstMsg.dStopTime.ToString();
                                tstMsg.firmTimeValStop = uiTimPld;
                               
                            }
                            else
                            {
                                
                                tstMsg.dStopTime = (uiTimPld * 2.005 * 0.000001);
                                tstMsg.strStopTime = tstMsg.dStopTime.ToString();
                                tstMsg.firmTimeValStop = uiTimPld;
                            }
                        }
                    }

                    // A packet with a zero header and no payload words is dropped unless its SOP
                    // type is HARD_RESET, CABLE_RESET or SINK_TX.
                    if ((tstMsg.Header == 0) && (tstMsg.PayloadList.Count == 0))
                    {
                        if ((tstMsg.sopType != SOP_TYPE.HARD_RESET) && (tstMsg.sopType != SOP_TYPE.CABLE_RESET) && (tstMsg.sopType != SOP_TYPE.SINK_TX))
                        {
                            isValid = false;
                            return isValid;
                        }
                    }
                    MsgList.Add(tstMsg);
                }
            }
            catch (Exception e)
            {
                isValid = false;
            }
            return isValid;
        }
    }
}
