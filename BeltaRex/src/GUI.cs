/*
 * Plain data holders for PD controller status, Rp/Ra detection, power profiles, command
 * parameters, decoded packets, PDO trees and sampling setup. Most constructors reassign the same
 * defaults that the field initializers already set, apart from a few noted where they differ. The
 * only logic is the PDO lookup in PDOData and PDOElement. It returns the first element of the
 * requested PDOEnum type, or a new Unknown element when none matches, so callers never receive
 * null.
 */
namespace BeltaRex
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// All six flags start false, and the constructor leaves a new instance all false.
    /// </summary>
    public class ControllerStatus
    {
        public bool IsSource = false;
        public bool IsDFP = false;
        public bool IsAttach = false;
        public bool IsDetach = false;
        public bool IsTesterConnected = false;
        public bool IsFlip = false;

        public ControllerStatus()
        {
            IsSource = false;
            IsDFP = false;
            IsAttach = false;
            IsDetach = false;
            IsTesterConnected = false;
            IsFlip = false;
        }
    }

    /// <summary>
    /// Starts with no Rp value and no Ra detected.
    /// </summary>
    public class Rp_Ra_Status
    {
        public RpValue RpVal = RpValue.NONE;
        public bool IsRaDetected = false;

        public Rp_Ra_Status()
        {
            RpVal = RpValue.NONE;
            IsRaDetected = false;
        }
    }

    public class PowerProfile
    {
        public double Voltage = 0;
        public double Current = 0;
        /// <summary>
        /// MinVoltage is not a constructor parameter, so it stays 0 until assigned.
        /// </summary>
        public double MinVoltage = 0;
        public bool IsExtPowered = true;
        /// <summary>
        /// The Reserved initializer is always overwritten by the constructor's suppType, whose
        /// default is Fixed. A parameterless new PowerProfile() is therefore 5.0 volts, 0.1
        /// current, externally powered, Fixed.
        /// </summary>
        public PowerSupplyType supplyType = PowerSupplyType.Reserved;

        public PowerProfile(double dV = 5.0, double dC = 0.1, bool extPowered = true, PowerSupplyType suppType = PowerSupplyType.Fixed)
        {
            Voltage = dV;
            Current = dC;
            IsExtPowered = extPowered;
            supplyType = suppType;
        }

    }

    public class PDCommandParameter
    {
        public MsgType msgType = MsgType.Unknown;
        public VDM_CMD vdmCmd = VDM_CMD.Unknown;
        public uint SVID = 0;
        public SOP_TYPE sopType = SOP_TYPE.SOP;
        
        public PDCommandParameter()
        {
            msgType = MsgType.Unknown;
            vdmCmd = VDM_CMD.Unknown;
            SVID = 0;
            sopType = SOP_TYPE.SOP;
        }

        /// <summary>
        /// Parameter order (msg, sop, vdm, svid) differs from the field order. Only msg is
        /// required; the rest default to SOP, Unknown and 0.
        /// </summary>
        public PDCommandParameter(MsgType msg, SOP_TYPE sop = SOP_TYPE.SOP, VDM_CMD vdm = VDM_CMD.Unknown, uint svid = 0 )
        {
            msgType = msg;   
            vdmCmd = vdm;
            SVID = svid;
            sopType = sop;
        }

    }

    public class PdPacketDecode
    {
        public string strIsTester = "";
        public bool IsTesterMsg = false;        
        /// <summary>
        /// The NONE initializer is replaced by SOP in the constructor, so every new decode record
        /// starts as SOP.
        /// </summary>
        public SOP_TYPE soptp = SOP_TYPE.NONE;
        public MsgType msgType = MsgType.Unknown;
        public MsgTypeSec msgTypeSec = MsgTypeSec.Unknown;
        public uint msgID = 0;
        public Port_Power_Role msgPwrRole = Port_Power_Role.NONE;
        public PD_PORT_Type msgDataRole = PD_PORT_Type.NONE;
        public VDM_CMD vdmCmd = VDM_CMD.Unknown;
        public VDM_CMD_Type vdmCmdType = VDM_CMD_Type.UNKNOWN;
        public string strPortDataRole = "";
        public string strPackettype = "";
        public string strmsgid = "";
        public string strpacketdecode = "";
        public string strheader = "";
        public List<string> payloadlist = null;
        public string strStartTime = "";
        public string strStopTime = "";
        public double dStartTime = 0;
        public double dStopTime = 0;
        public string MsgDesc = "";
        /// <summary>
        /// These private error strings and m_Header have no public access in this class; only
        /// m_Header is reset in the constructor.
        /// </summary>
        string strErrorDesc = "";
        string strErrorTypeDesc = "";

        public List<PDOData> PdoList = null;
        /// <summary>
        /// Not reset by the constructor; it starts at its initializer value of 0.
        /// </summary>
        public int iDataObjCnt = 0;
        uint m_Header = 0;

        public PdPacketDecode()
        {
            try
            {
                soptp = SOP_TYPE.SOP;
                msgID = 0;
                msgPwrRole = Port_Power_Role.NONE;
                msgDataRole = PD_PORT_Type.NONE;
                m_Header = 0;
                // Both lists are created fresh per instance, so callers can add to them without a
                // null check.
                PdoList = new List<PDOData>();
                strPortDataRole = "";
                strPackettype = "";
                strmsgid = "";
                strpacketdecode = "";
                payloadlist = new List<string>();
                strheader = "";
                strStartTime = "";
                strStopTime = "";
                vdmCmd = VDM_CMD.Unknown;
                vdmCmdType = VDM_CMD_Type.UNKNOWN;
                msgType = MsgType.Unknown;
                msgTypeSec = MsgTypeSec.Unknown;
                dStartTime = 0;
                dStopTime = 0;
                IsTesterMsg = false;
            }
            catch (Exception)
            {
                
            }
        }

    }

    public class PDPacketInfo
    {
        /// <summary>
        /// Unlike PdPacketDecode, a new packet record keeps sopType at NONE.
        /// </summary>
        public SOP_TYPE sopType = SOP_TYPE.NONE;        
        public MsgType msgType = MsgType.Unknown;       
        public PD_PORT_Type msgDataRole = PD_PORT_Type.NONE;
        public Port_Power_Role msgPwrRole = Port_Power_Role.NONE;     
        /// <summary>
        /// A new record counts as a control message until IsCtrlMsg is set false.
        /// </summary>
        public bool IsCtrlMsg = true;
        public int msgID = 0;
        public double dAvgBitInterval = 0;
        public double dAvgBitInt32 = 0;
        public double dSampleInterval = 0;
        public int iBitCount = 0;
        public double dStartIndex = 0;
        public double dStopIndex = 0;
        public uint Header = 0;
        /// <summary>
        /// "-" is the placeholder header text before any header is decoded.
        /// </summary>
        public string HeaderStr = "-";
        public List<uint> PayloadList = new List<uint>();        
        public double VoltMinPkt = 0;
        public double VoltMaxPkt = 0;  
        public double VoltLowPkt = 0;
        public double VoltHighPkt = 0;
        public MsgTypeSec msgTypeSub = MsgTypeSec.Unknown;
        public string PktPDOInfo = "";
        public double dDataRate = 0;
        public bool IsTesterMsg = false;
        public VDM_CMD vdmCmd = VDM_CMD.Unknown;
        public VDM_CMD_Type vdmCmdType = VDM_CMD_Type.UNKNOWN;

        public PDPacketInfo()
        {
            IsCtrlMsg = true;
            msgType = MsgType.Unknown;       
            msgTypeSub = MsgTypeSec.Unknown;
            msgDataRole = PD_PORT_Type.NONE; 
            msgPwrRole = Port_Power_Role.NONE;  
            msgID = 0;
            dAvgBitInterval = 0;
            dAvgBitInt32 = 0;
            dSampleInterval = 0;
            iBitCount = 0;
            dStartIndex = 0;
            dStopIndex = 0;
            Header = 0;
            HeaderStr = "-";
            PayloadList = new List<uint>();
            sopType = SOP_TYPE.NONE;
            VoltMinPkt = 0;
            VoltMaxPkt = 0;
            VoltLowPkt = 0;
            VoltHighPkt = 0;
            PktPDOInfo = "";
            dDataRate = 0;
            IsTesterMsg = false;
            vdmCmd = VDM_CMD.Unknown;
            vdmCmdType = VDM_CMD_Type.UNKNOWN;
        }
    }

    public class PDOData
    {
        public List<PDOElement> ElementList = new List<PDOElement>();
        public string PdoDesc = "";
        public uint PdoRawData = 0;
        public int ByteCount = 0;

        public PDOData(string desc = "")
        {
            ElementList = new List<PDOElement>();
            PdoDesc = desc;
            PdoRawData = 0;
            ByteCount = 0;
        }

        /// <summary>
        /// Linear scan that returns the first element whose PdoType matches. On a hit it returns
        /// the stored instance itself, so edits to it change the list entry.
        /// </summary>
        public PDOElement GetPDOElement(PDOEnum en)
        {
            PDOElement retEle = new PDOElement();
            foreach (PDOElement ele in ElementList)
            {
                if (ele.PdoType == en)
                    return ele;
            }

            // On a miss it returns a detached Unknown element with zero values. Edits to that
            // element reach no list.
            return retEle;
        }

    }

    public class PDOElement
    {
        public PDOEnum PdoType = PDOEnum.Unknown;
        public uint ParamValue = 0;
        public double DecValue = 0.0;
        public string Desc = "";
        /// <summary>
        /// Only the field initializer creates this list; neither constructor touches it, so it is
        /// always non-null.
        /// </summary>
        public List<PDOElement> SubElementList = new List<PDOElement>();

        public PDOElement()
        {
            PdoType = PDOEnum.Unknown;
            ParamValue = 0;
            DecValue = 0.0;
            Desc = "";
        }

        public PDOElement(PDOEnum en, uint paramVal, double devVal = 0.0, string str = "")
        {
            PdoType = en;
            ParamValue = paramVal;
            DecValue = devVal;
            Desc = str;
        }

        /// <summary>
        /// Same first-match rule as PDOData.GetPDOElement, applied to the sub-elements.
        /// </summary>
        public PDOElement GetPDOSub_Element(PDOEnum en)
        {
            PDOElement retEle = new PDOElement();
            foreach (PDOElement ele in SubElementList)
            {
                if (ele.PdoType == en)
                    return ele;
            }
            
            return retEle;
        }

     
    }

    public class ConfigSampling
    {
        public bool IsSamplingRequired = false;
        public byte No_Of_Channels_Config = 0;
        public uint SamplingOffset = 0;

        public ConfigSampling(int NoOfChannels, uint Offset)
        {
            // Construction always marks sampling as required; false arises only if the field is
            // changed afterwards.
            IsSamplingRequired = true;
            // The cast keeps the low 8 bits, so 300 channels is stored as 44 and 256 as 0.
            No_Of_Channels_Config = (byte)NoOfChannels;
            SamplingOffset = Offset;
        }
    }


}
