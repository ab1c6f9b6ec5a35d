/*
 * Names the values used for USB Power Delivery messaging and controller control: message and BIST
 * types, configuration commands, noise, trigger and DMA settings, VDM field codes, and FTDI device
 * and SPI settings, plus two structs laid out for native interop. Nothing here executes. Each enum
 * member is an integer taken from its position, starting at 0, unless it is assigned explicitly.
 * Several enums repeat the same message or role names in the same order but at different offsets,
 * so a cast between them keeps the number, not the name.
 */
namespace BeltaRex
{
    /// <summary>
    /// Lists the same ten BIST cases as BIST_TYPE, position for position, with Error in the slot
    /// where BIST_TYPE has Reserved. Since both number from 0, a cast between them keeps the
    /// matching name, e.g. BIST_EYE_PATTERN (7) casts to BIST_Eye_Pattern (7).
    /// </summary>
    public enum BIST_Obj_Type
    {
        BIST_Receiver_Mode,
        BIST_Trans_Mode,
        BIST_Ctr,
        BIST_CARRIER_MODE0,
        BIST_CARRIER_MODE1,
        BIST_CARRIER_MODE2,
        BIST_CARRIER_MODE3,
        BIST_EYE_PATTERN,
        BIST_TEST_DATA,
        Error
    }
    /// <summary>
    /// Member values are the positions 0 to 9, not the bit codes in the comments.
    /// BIST_Carrier_Mode0 is 3 although its comment shows 11000b (24), so turning a received code
    /// into a member needs an explicit mapping rather than a cast.
    /// </summary>
    public enum BIST_TYPE
    {
        BIST_Receive_Mode,  //00b
        BIST_Transmit_Mode,  //01b
        Returned_BIST_Counter,    //10b
        BIST_Carrier_Mode0,      //11000b
        BIST_Carrier_Mode1,      //11001b
        BIST_Carrier_Mode2,      //11010b
        BIST_Carrier_Mode3,      //11011b
        BIST_Eye_Pattern,        //11100b
        BIST_Test_Data,          //11101b
        Reserved                  //11110-1111b
    }

    /// <summary>
    /// NONE is 0, so a field of this type that is never assigned reads as NONE. In enums whose NONE
    /// comes last, such as HardwareSelect, the default is the first member instead.
    /// </summary>
    public enum BM_TEST_TYPE
    {
        NONE,
        READ,
        WRITE,
        LOOP,
    }


    /// <summary>
    /// Values are the positions 0 to 5, not the codes in the comments: Invalid_Battery_ref is 0
    /// rather than 0xFFFF, and Idle is 4 rather than 0b11. A decoded field value therefore has to
    /// be mapped to a member, not cast.
    /// </summary>
    public enum Battery_Info
    {
        Invalid_Battery_ref, //0xFFFF
        Battery_Present,        //0x0
        Charging,               //0b01
        Discharging,            //0b10
        Idle,                   //0b11
        Reserved                //0b00
    }

    /// <summary>
    /// NONE is last at 3, so an unassigned field of this type holds PPS_Auto_Request_Enable (0),
    /// not NONE.
    /// </summary>
    public enum C2_CustomCfg
    {
        PPS_Auto_Request_Enable,
        PPS_Auto_Request_Disable,
        ClearAllCfg,
        NONE
    }


    /// <summary>
    /// UnChunked is 0 and Chunked 1, so a one-bit chunked flag cast to this enum lands on the
    /// matching name.
    /// </summary>
    public enum ChunkEnum
    {
        UnChunked,
        Chunked,
    }

    /// <summary>
    /// The stream parts PREAMBLE to EOP take 1 to 8, and the control commands follow from CONTROL
    /// at 9. GoodCRC is therefore 10 here, but 0 in MsgType and 1 in TRIGGER_ENUM. END_OF_TYPE is
    /// 23, the number of members before it, and it moves whenever a member is added above it.
    /// </summary>
    public enum CommandSubType
    {
        NONE,
        //LOADING INPUT STREAM
        PREAMBLE,
        SOP,
        SOP1,
        SOP2,
        HEADER,
        PAYLOAD,
        CRC,
        EOP,
        //Transmit Command Types
        CONTROL,
        GoodCRC,
        GotoMin,
        Accept,
        Reject,
        Ping,
        PS_RDY,
        Get_Source_Cap,
        Get_Sink_Cap,
        DR_Swap,
        PR_Swap,
        VCONN_Swap,
        Wait,
        SoftReset,
        END_OF_TYPE
    }


    /// <summary>
    /// NONE is last (5), so the default value of a field of this type is Serial_COM_port, not NONE.
    /// </summary>
    public enum ControllerCommSelect
    {
        Serial_COM_port,
        C2_USBlink,
        C2_USBlink_bulkLoop,
        C2_USBLink_ControlEnd,
        C1_USB_Bulkloop,
        NONE
    }


    /// <summary>
    /// Every member takes its number from its position, and the section headers add nothing. Sink
    /// is 0, SOFT_RESET 7, SimulateDetach 12 and RP_4_7K_3000mA 21, so inserting or removing a
    /// member shifts the number of everything after it.
    /// </summary>
    public enum ControllerConfigEnum
    {
        //================================================================================
        // Port Configuration
        //================================================================================
        Sink,
        Source,
        DRP,
        CableTester,

        PHY_RESET,
        CABLE_RESET,
        HARD_RESET,
        SOFT_RESET,

        //================================================================================
        // Port Capacitor Configuration
        //================================================================================
        VBUS_CAPACITANCE_DEFAULT,
        VBUS_CAPACITANCE_1MF,
        VBUS_CAPACITANCE_10MF,
        VBUS_CAPACITANCE_100MF,

        //================================================================================
        // Simulate Detach / Attach
        //================================================================================
        SimulateDetach,
        SimulateAttach,

        //================================================================================
        // Simulate Cable Detach / Attach
        //================================================================================
        SimulateCableDetach,
        SimulateCableAttach,

        //================================================================================
        // Run time port configuration
        //================================================================================
        Runtime_Sink,
        Runtime_Source,
        Runtime_DRP,

        //================================================================================
        // Source Cap Update
        //================================================================================
        RP_36K_900mA,
        RP_12K_1500mA,
        RP_4_7K_3000mA,

        //================================================================================
        // Cable Conection
        //================================================================================
        Select_Cable_RpRd,

        //================================================================================
        // CC2 VCONN
        //================================================================================
        VCONN_TO_CC2,
        Disable_VCONN_CC2,

        //================================================================================
        // Message ERROR CONFIG
        //================================================================================
        ERROR_Clear,
        ERROR_CRC_Before_Encode,
        ERROR_CRC_After_Encode,
        ERROR_Payload_Before_Encode,
        ERROR_Payload_After_Encode,
        ERROR_CRC_ResSymb_Enable,

        VDMConfig_TesterSrc_Default_NAK,
        VDMConfig_TesterSrc_ACK,

        BRIVATRA_USB_LINK_RESET,
        INIT_SRC_CAP,

        //================================================================================
        //== Test 6.13 (Voltage transitions and overshoot
        //================================================================================
        VBUS_OFF,
        VBUS_5V,
        VBUS_12V,
        VBUS_20V,
        //================================================================================
        //== Eload Mode Test
        //================================================================================
        Enable_EloadMod_CN1,
        Disable_EloadMod_CN1,
        Enable_EloadMod_CN2,
        Disable_EloadMod_CN2,

        //================================================================================
        //== VDM Test
        //================================================================================
        Enable_VDM,
        Disable_VDM,

        //================================================================================
        //== VDM TEST
        //================================================================================
        Enable_Ra,
        Disable_Ra,

        Enable_GoodCRC,
        Disable_GoodCRC,

        Disable_Accept_Hardreset_Recover,
        Enable_Accept_Hardreset,
        Disble_Accept_No_Hardreset_Recover,

        Enable_GoodCRC_Request,
        Disable_GoodCRC_Request,

        Init_Configuration,

        Start_FPGA_Flash,
        Stop_FPGA_Flash,

        Select_1K,
        Select_8K,

        PacketCapture_Enable,
        PacketCapture_Disable,
        PacketCapture_Enable_CLEAR,
        PacketCapture_Disable_CLEAR,

        Phy_Idle_BIST,

        BUSIDLE_Test_Start,
        BUSIDLE_Test_Stop,

        VDM_DiscovIdAck_Only_SOP,
        VDM_DiscovIdAck_All_SOP,

        Enable_AutoRetryMessage,

        Enable_SoftReset_FromDUT,
        Disble_SoftReset_FromDUT,

        Fx3_Enable_AutoRetry,
        Fx3_Disable_AutoRetry,

        Noise_Board_IDN,

        Streamer_Start,
        Streamer_Stop,


        //================================================================================
        //== Soft Reset / Ping sequence test
        //================================================================================
        SoftReset_With_PDC,
        SoftReset_Without_PDC,
    }


    /// <summary>
    /// Each RESET_ member sits exactly four places after the channel it names, e.g. DMA2_HSADC is 2
    /// and RESET_DMA2_HSADC is 6. DMA_LSADC_SAMPLING (3) has no RESET_ counterpart, and NONE is 7.
    /// </summary>
    public enum DMAList
    {
        DMA0_CCLine_Pkt,
        DMA1_LSADC,
        DMA2_HSADC,
        DMA_LSADC_SAMPLING,
        RESET_DMA0_CCLine_Pkt, 
        RESET_DMA1_LSADC,
        RESET_DMA2_HSADC,
        NONE
    }

    /// <summary>
    /// Shares its first four names and numbers, Reject 0 to Send_Accept 3, with VCONN_SWAP_ENUM and
    /// PR_SWAP_ENUM. NONE is 4 here and in VCONN_SWAP_ENUM but 6 in PR_SWAP_ENUM, which adds two
    /// members before it.
    /// </summary>
    public enum DR_SWAP_ENUM
    {
        Reject,
        Send,
        Accept,
        Send_Accept,
        NONE
    }

    public enum DebugType
    {
        DEBUG,
        STATUS,
        Log
    }


    public enum EloadModeConfig
    {
        ConstantCurrent,
        ConstantVoltage,
        ConstantPower
    }
    /// <summary>
    /// Positions 0 to 3 follow the two-bit fast role swap current field of USB Power Delivery sink
    /// capabilities (00b not supported, 01b default USB power, 10b 1.5 A, 11b 3 A), so a masked
    /// field value casts to the matching member.
    /// </summary>
    public enum FRSwap
    {
        FR_Swap_Not_Supported,
        Default_USB_power,
        FR_1_5A_5V,
        FR_3A_5V
    }


    /// <summary>
    /// Laid out sequentially for marshalling. The two MarshalAs attributes store SerialNumber and
    /// Description inline as fixed arrays of 16 and 64 elements. Because ftHandle is pointer-sized,
    /// the struct's native size differs between 32-bit and 64-bit processes.
    /// </summary>
    public struct FT_DEVICE_LIST_INFO_NODE
    {
        public uint Flags;
        public uint Type;
        public uint ID;
        public uint LOCID;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] SerialNumber;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] Description;
        public System.IntPtr ftHandle;
    }

    /// <summary>
    /// Only three codes are named, with explicit values 0, 3 and 10. Any other number can still be
    /// held in this type, but it matches no member and ToString prints it as the bare number.
    /// </summary>
    public enum FT_STATUS
    {
        FT_OK = 0,
        FT_DEVICE_NOT_OPENED = 3,
        FT_FAILED_TO_WRITE_DEVICE = 10
    }


    /// <summary>
    /// Select which board to Write FPGA code from the Flash memory.
    /// </summary>
    public enum FpgaSelection
    {
        Select_X02,
        Select_8K_Flash,
        Select_1K_Flash,
        Select_8K_FPGA,
        Select_1K_FPGA,
        /// <summary>
        /// Clear_Selection is 5, the last position; the trailing comma adds no member.
        /// </summary>
        Clear_Selection,

    }

    public enum FwMsgCfgType
    {
        Runtime,      
        AfterPDC,     
        ClearCfg,     
        Unknown,  
    }
    /// <summary>
    /// TxSuccess to PktError take 0 to 3 by position. HardReset 5, CableReset 6 and NONE 7 are set
    /// explicitly and listed out of numeric order, and 4 has no name, so Enum.IsDefined returns
    /// false for it.
    /// </summary>
    public enum FwMsgStatus
    {
        TxSuccess,
        TxBusy,
        Timeout,
        PktError,
        CableReset = 6, 
        HardReset = 5,      
        NONE = 7,
    }

    public enum HardwareSelect
    {
        C1_Controller,
        C2_Controller,
        NONE
    }

    /// <summary>
    /// Each member's value equals the channel number in its name, CH0 to CH7 as 0 to 7, so a
    /// channel index casts directly. NONE is 8, just past the eight channels.
    /// </summary>
    public enum LSADC_Channel
    {
        CH0_VBUS_CURRENT,
        CH1_CC2_CURRENT,
        CH2_CC1_CURRENT,
        CH3_CC1_VOLTAGE,
        CH4_VBUS_VOLTAGE,
        CH5_CC2_VOLTAGE,
        CH6_RES,            // RESVERED
        CH7_RES,            // RESVERED
        NONE
    }

    public enum MsgResponseFound
    {
        Reject,
        Accept,
        NotFound,
        MsgFound
    }

    /// <summary>
    /// GoodCRC to SoftReset are 0 to 12, one lower than the same names in TRIGGER_ENUM and ten
    /// lower than in CommandSubType. A plain cast between these enums therefore shifts the name:
    /// MsgType.Accept (2) cast to TRIGGER_ENUM reads as GotoMin.
    /// </summary>
    public enum MsgType
    {
        GoodCRC,
        GotoMin,
        Accept,
        Reject,
        Ping,
        PS_RDY,
        Get_Source_Cap,
        Get_Sink_Cap,
        DR_Swap,
        PR_Swap,
        VCONN_Swap,
        Wait,
        SoftReset,
        SourceCap,
        Request,
        BIST,
        SinkCap,
        VendorDefined,
        Hard_Reset,
        Cable_Reset,
        Sink_TX,
        Reserved,
        Not_Supported,
        Get_SourceCap_Extended,
        Get_Status,
        FR_Swap,
        Get_PPS_Status,
        Get_Country_Codes,
        Battery_Status,
        Alert,
        Get_Country_Info,
        Source_Cap_Extended,
        Status,
        Get_Battery_Cap,
        Get_Battery_Status,
        Battery_Capabilities,
        Get_Manufacturer_Info,
        Manufacturer_Info,
        Security_Request,
        Security_Response,
        Firmware_Update_Request,
        Firmware_Update_Response,
        PPS_Status,
        Country_Codes,
        Country_Info,
        Unknown
    }

    public enum MsgTypeSec
    {
        BIST_CM2_Request,
        BIST_CM2_Response,
        VDM_ID_INIT,
        VDM_ID_RESPONSE,
        VDM_SVID_INIT,
        VDM_SVID_RESPONSE,
        Unknown
    }

    /// <summary>
    /// All values come from position, and the blank lines only group them: Alt_CCline_Enable is 0,
    /// NoiseLine_Disable 6 and BaudRate_Disable 10.
    /// </summary>
    public enum NoiseControlEnum
    {
        Alt_CCline_Enable,
        Alt_CCline_Disable,

        MSGID_INC_Enable,
        MSGID_INC_Disable,

        NoiseLine_1_6M,
        NoiseLine_600K,
        NoiseLine_Disable,

        BaudRate_270K,
        BaudRate_300K,
        BaudRate_330K,
        BaudRate_Disable,

        BUS_IDLE_Enable1,
        BUS_IDLE_Disable1,

        Enable_GroupNosie,
        Enable_BusIdleNosie2,

        BUS_IDLE_600k_TimeAdj,

        Calibrate_G2,
        Calibrate_G2_Vref,
        NoiseLineG2_750K,
        NoiseLineG2_5M,
        DisableNoiseLineG2_750K,
        DisableNoiseLineG2_5M,

        CalibrateSW_En_G2,
        CalibrateSW_Dis_G2,
    }
    public enum NoiseEnum
    {
        NoiseGrp1,
        NoiseGrp2,
        NoiseGrp3,
        NoiseBusIdle1,
        NoiseBusIdle2_600K
    }


    public enum PDControllerPktEnum
    {
        CABLE_BIST,
        CABLE_VDM,
        DFP_BIST,
        UFP_BIST,
        NONE
    }

    /// <summary>
    /// The seven members marked as header objects take 0 to 6, and all the rest follow by position
    /// down to Unknown. A member added anywhere in the list renumbers everything below it.
    /// </summary>
    public enum PDOEnum
    {
        //================================================================================
        // Common
        //================================================================================
        Message_Type,  //<-- Header obj
        Port_Data_Role, //<-- Header obj
        Spec_Rev, //<-- Header obj
        Cable_Plug, //<-- Header obj
        Port_Power_Role, //<-- Header obj
        Message_ID, //<-- Header obj
        No_of_Data_objects, //<-- Header obj
        Supply_Type,
        Dual_Role_Power,
        Higher_Capability,
        USB_Suspend_Supported,
        Externally_Powered,
        USB_Communications_Capable,
        Data_Role_Swap,
        Peak_Current,
        Voltage,
        Max_Voltage,
        Min_Voltage,
        Max_Current,
        Min_Current,
        Operational_Current,
        Operational_Power,
        Max_Power,
        Object_Position,
        Give_Back_Flag,
        Capability_Mismatch,
        No_USB_Suspend,
        BIST_TYPE,
        BIST_Counter,
        Vendor_ID,
        VDM_Type,
        Vendor_Use,
        VDM_Version,
        Command_Type,
        Command,
        Data_Capable_as_USB_Host,
        Data_Capable_as_USB_Device,
        Product_Type,
        ModalOperation_supported,
        USB_Vendor_ID,
        TID,
        USB_Product_ID,
        bcdDevice,
        HW_Version,
        FW_Version,
        TypeC_Plug_To_TypeA_B_C_Captive,
        TypeC_Plug_To_PlugOrReceptacle,
        Cable_Latency,
        Cable_Termination_Type,
        SSTX1_Directionality_Support,
        SSTX2_Directionality_Support,
        SSRX1_Directionality_Support,
        SSRX2_Directionality_Support,
        VBUS_Current_Handling_Capability,
        VBUS_through_cable,
        SOP_PP_Controller_present,
        USB_Superspeed_Signalling_Support,
        VCONN_Power,
        VCONN_Required,
        VBUS_Required,
        SVID1,
        SVID2,
        SVID3,
        SVID4,
        SVID5,
        SVID6,
        SVID7,
        SVID8,
        SVID9,
        SVID10,
        SVID11,
        SVID12,
        Mode1,
        Mode2,
        Mode3,
        Mode4,
        Mode5,
        Mode6,
        Port_Capability,
        Displayport_Signaling,
        Receptacle_Indication,
        USB_r2_Signaling,
        DFP_D_Pin_Assignments,
        UFP_D_Pin_Assignments,
        DFPD_UFPD_Connected,
        Power_Low,
        Adaptor_Functionality_Enabled,
        Multi_Function_Preferred,
        USB_Config_Request,
        Exit_Mode_Request,
        HPD_State,
        IRQ_HPD,
        Select_Config,
        Config_UFPU_with_DFPD_Pin_Assignments,
        Config_UFPU_with_UFPD_Pin_Assignments,
        Extended,
        Extended_Header,
        Chunked,
        Chunk_Number,
        Request_Chunk,
        DataSize,
        Unchunked_Extended_Msg_Support,
        Unconstrained_Power,
        Programmable_Power_Supply,
        Fast_Role_Swap,
        Battery_Preset_Capacity,
        BatteryInfo,
        Battery_Status_Change,
        Operating_Condition,
        Type_of_Alert,
        Fixed_Batteries,
        Hot_Swap_Batteries,
        Product_ID,
        XID,
        Voltage_Regulation,
        Holdup_Time,
        Compliance,
        Touch_Current,
        Peak_Current2,
        Peak_Current3,
        Touch_Temp,
        Source_Inputs,
        Batteries,
        Source_PDP,
        Load_Step,
        IOC,
        LPS,
        PS1,
        PS2,
        Low_Touch_Crnt,
        Ground_pin_Support,
        Ground_pin_ProtEarth,
        Overload_percent,
        Overload_Time,
        Duty_Cycle,
        VbusDrop,
        External_Supply,
        Extrn_Supply_Constrain,
        Internal_battery,
        Internal_Temp,
        Present_Input,
        Present_Battery_Input,
        Event_Flags,
        Temperature,
        OCP_Event,
        OTP_Event,
        OVP_Event,
        Mode,
        Battery_Cap_Ref,
        Battery_Status_Ref,
        Battery_Design_capacity,
        Battery_Last_FullCharge_capacity,
        Battery_Type,
        Manufacturer_info_Target,
        Manufacturer_info_Ref,
        Manufacturer_String,
        Security_Req_Data_Block,
        Security_Resp_Data_Block,
        Firmware_Update_Req_Data_Block,
        Firmware_Update_Resp_Data_Block,
        Output_Voltage,
        Output_Current,
        Real_time_Flags,
        Country_Code,
        Country_Specific_Data,
        VDO_Version,
        Max_VBUS_Voltage,
        Invalid_Battery_ref,
        Overcurrent,
        OverVoltage,
        UnderVoltage,
        Charger_Status,
        Charger_Case_Temp,
        Charger_Conn_Temp,
        Major_Version,
        Minor_Version,
        Charger_Type,
        CMD0,
        CMD1,
        Reserved,
        Unknown
    }

    /// <summary>
    /// UFP is 0 and DFP 1, the reverse of TEST_PORT_TYPE, where DFP is 0 and UFP 1, so casting one
    /// to the other swaps the roles.
    /// </summary>
    public enum PD_PORT_Type
    {
        UFP,
        DFP,
        DRP,
        NONE
    }
    /// <summary>
    /// Unknown is 0, so a status that is never set reads as Unknown rather than Connected or
    /// Disconnected.
    /// </summary>
    public enum PDTesterConnectionStatus
    {
        Unknown,
        Connected,
        Disconnected
    }


    public enum PHY_MSG_ERROR
    {
        PHY_MSG_1_BistSOPs,
        PHY_MSG_2_PhyEncErr,
        PHY_MSG_3_MsgIDCabRst,
        PHY_MSG_4_MsgIDRpt
    }

    public enum PR_SWAP_ENUM
    {
        Reject,
        Send,
        Accept,
        Send_Accept,
        Send_PRS_DONT_Send_First_PSRDY,
        PRSwap_WithWait,
        NONE
    }


    /// <summary>
    /// PS_RDY can be sent either by a Sink 
    /// - as a PR_Swap response, or 
    /// - as a response to receiving a Source_Capability message during a PR_Swap. 
    /// A PS_RDY sent by a Sink as part of a PR_Swap 
    /// indicates that it has completed its power transition having turned off its power supply. 
    /// The Source, 
    /// or the Sink with its Original Role as a Source (PRS1), 
    /// sends it as part of a PR_Swap to indicate that it completed its power transition having turned on its power supply.
    /// The PR_Swap would not complete until the new source turns on power. 
    /// </summary>
    public enum PS_RDY_Type
    {
        PSR_PD_Contract,
        PSR_PRS1,       //From Data sheet, Send_Accept As PRS1
        PSR_PRS2        // when UUT Send to us (Send As PRS2)
    }


    /// <summary>
    /// FIX_Supply, Battery and VAR_Supply take 0 to 2, the same numbers as Fixed, Battery and
    /// Variable in PowerSupplyType.
    /// </summary>
    public enum Payload_Obj_Type
    {
        FIX_Supply, //PowerDataObject
        Battery,
        VAR_Supply,
        Request,
        BIST,
        VDM_HEADER,
        VDM_IDHEADER,
        VDM_CER_STAT_VDO,
        VDM_PRODUCT_VDO,
        VDM_TYPESPECIFIC,
        Reserved
    }


    /// <summary>
    /// Sink is 0 and Source 1, the opposite of ProductType, where Source is 0 and Sink 1.
    /// </summary>
    public enum Port_Power_Role
    {
        Sink,
        Source,
        DFP_UFP,
        CablePlug,
        NONE
    }


    /// <summary>
    /// Fixed to Augmented_PDO take 0 to 3, the two-bit supply type codes in bits 31:30 of a USB
    /// Power Delivery power data object; Reserved, at 4, lies outside that range. For example, a
    /// PDO whose top bits are 10b gives 2, Variable.
    /// </summary>
    public enum PowerSupplyType
    {
        Fixed,
        Battery,
        Variable,
        Augmented_PDO,
        Reserved
    }

    public enum ProductType
    {
        Source,
        Sink,
    }
    public enum Product_Type_DFP
    {
        Undefined,
        PDUSB_Hub,
        PDUSB_Host,
        Power_Brick,
        Alernate_Mode_Controller,
        Reserved
    }

    public enum Request_chk
    {
        Request_Chunk,
        Response_Chunk
    }



    public enum RpValue
    {
        Rp_Default_900mA, //smallest current level
        Rp_1_5A,          //4.7k resistor to ground
        Rp_3A,           //12k resistor to Ground
        NONE
    }

    /// <summary>
    /// SOP, SOP1 and SOP2 are 0 to 2 here, but the same names are 2 to 4 in CommandSubType, so a
    /// cast between the two types does not keep the name.
    /// </summary>
    public enum SOP_TYPE
    {
        SOP,
        SOP1,
        SOP2,
        SOP_DEBUG1,
        SOP_DEBUG2,
        HARD_RESET,
        CABLE_RESET,
        SINK_TX,
        EOP,
        NONE
    }


    public struct SPIChannelConfig //https://ftdichip.com/Documents/ProgramGuides/AN_178_User_Guide_For_FT4222_Programming.pdf
    {
        public uint ClockRate;
        public byte LatencyTimer;
        public uint ConfigOptions;
        public uint Pins;
    }

    /// <summary>
    /// The CS members are multiples of four in bits 2 to 4, CS_ACTIVE.LOW is bit 5 (32), and the
    /// MODE members use bits 0 and 1. One member of each therefore never overlaps the others under
    /// bitwise OR: MODE3 | DBUS4 | LOW gives 3 + 4 + 32 = 39.
    /// </summary>
    public enum SPI_CONFIG_OPTION_CS
    {
        DBUS3 = 0,
        DBUS4 = 4,
        DBUS5 = 8,
        DBUS6 = 12,
        DBUS7 = 16

    }


    public enum SPI_CONFIG_OPTION_CS_ACTIVE
    {
        HIGH = 0,
        LOW = 32

    }
    //https://ftdichip.com/Documents/ProgramGuides/AN_178_User_Guide_For_FT4222_Programming.pdf
    public enum SPI_CONFIG_OPTION_MODE
    {
        MODE0 = 0, //CPOL = 0, CPHA = 0
        MODE1 = 1, //CPOL = 0, CPHA = 1
        MODE2 = 2, //CPOL = 1, CPHA = 0
        MODE3 = 3  //CPOL = 1, CPHA = 1

    }
    
    /// <summary>
    /// PD_2_0 is 1 and PD_3_0 2, the two-bit specification revision codes of a USB Power Delivery
    /// message header. NONE follows implicitly as 3, and 0 has no name, so a zero revision field
    /// matches no member.
    /// </summary>
    public enum SpecRevision
    {
        PD_2_0 = 1,
        PD_3_0 = 2,
        NONE
    }

    public enum TEST_PORT_TYPE
    {
        DFP,
        UFP,
        BOTH
    }
    /// <summary>
    /// Values 0 to 28 come from position, as the inline numbers confirm. TX_FirstPacket 29,
    /// RX_FirstPacket 32, All_Packets 33 and Voltage_Current 40 are explicit, which leaves 30, 31
    /// and 34 to 39 unnamed. Clear_Trigger follows Voltage_Current as 41.
    /// </summary>
    public enum TRIGGER_ENUM
    {
        Reserved0, //0
        GoodCRC,
        GotoMin,
        Accept,
        Reject, //4
        Ping,
        PS_RDY,
        Get_Source_Cap, //7
        Get_Sink_Cap,
        DR_Swap, //9
        PR_Swap,
        VCONN_Swap, //11
        Wait,
        SoftReset, //13
        PPS_AutoRequest,        //14
        Reserved2, //15
        Reserved3, //16
        SrcCapabilities,
        Request,
        BIST,
        SinkCapabilities, //20
        VDM_Message,
        VDM_Discover_ID,    //22
        VDM_Discover_SVID,
        VDM_Discover_Modes,
        VDM_Enter_Mode,
        VDM_Exit_Mode,
        VDM_Attention,
        Runtime_Commands,   //28
        TX_FirstPacket = 29,
        RX_FirstPacket = 32,
        All_Packets = 33,
        Voltage_Current = 40,
        Clear_Trigger
    }
    public enum TRIGGER_PACKET_STATE
    {
        Trigger_TX_State,
        Trigger_RX_State,
        Trigger_Both
    }


    //<enum name="Usb_reg_code">
    public enum USbRegCode
    {
        ASSIGN_REQUEST_PKT = 0xD7,
        SET_SINK_CAP = 0xD9,
        SET_SRC_CAP = 0XF0,
        SEND_REQUEST_PKT = 0xDC,
        INIT_PR_SWAP = 0xDB,
        NONE = 0x00
    }

    /// <summary>
    /// NO is 0 and YES 1, so the default value of this type is NO.
    /// </summary>
    public enum UUT_IsSupported
    {
        NO,
        YES
    }


    public enum VCONN_SWAP_ENUM
    {
        Reject,
        Send,
        Accept,
        Send_Accept,
        NONE
    }


    /// <summary>
    /// Values 0 to 3 cover the two-bit field. Error, at 4, lies just past it and so cannot come
    /// from a masked field value.
    /// </summary>
    public enum VDM_CABLE_CURR_CAP
    {
        CURR_1_5A = 0,
        CURR_3A = 1,
        CURR_5A = 2,
        Reserved = 3,   //11b
        Error = 4       //Error Handling
    }
    /// <summary>
    /// Error is 11 (1011b), which still fits the four-bit field whose codes this enum lists, so a
    /// raw field value of 1011b casts to Error rather than to an unnamed value.
    /// </summary>
    public enum VDM_CABLE_LATENCY
    {
        Reserved = 0, //0000b
        RANGE_LESS_10 = 1, //0001b:<10ns
        RANGE_10_20 = 2,  //0010b:10ns to <20ns
        RANGE_20_30 = 3,  //0011b:20ns to <30ns
        RANGE_30_40 = 4,  //0100b:30ns to <40ns
        RANGE_40_50 = 5,  //0101b:40ns to <50ns
        RANGE_50_60 = 6,  //0110b:50ns to <60ns
        RANGE_60_70 = 7,  //0111b:60ns to <70ns
        RANGE_APROX_100 = 8,  //1000b:70ns to Aprox <=100ns
        RANGE_APROX_200 = 9,  //1001b:Aprox 100ns to Aprox <=200ns
        RANGE_APROX_300 = 10,  //1010b:Aprox 200ns to Aprox <=300ns
        Error = 11      //Error Handling 
    }
    /// <summary>
    /// As in VDM_CABLE_CURR_CAP, Error at 4 sits one past the largest two-bit code.
    /// </summary>
    public enum VDM_CABLE_TERMINATION
    {
        BOTH_PASSIVE_VCONN_NREQD = 0, //00b
        BOTH_PASSIVE_VCONN_REQD = 1, //01b
        ONE_PASSIVE_ONE_ACTIVE_VCONN_REQD = 2, //10b
        BOTH_ACTIVE_VCONN_REQD = 3, //11b
        Error = 4       //Error Handling
    }
    public enum VDM_CABLE_Type
    {
        TYPE_A = 0,
        TYPE_B = 1,
        TYPE_C = 2,
        Reserved = 3,   //11b
        Error = 4       //Error Handling
    }


    /// <summary>
    /// Discover_ID to Attention take the structured VDM command numbers 1 to 6, and DP_StatusUpdate
    /// and DP_Configure take 0x10 and 0x11. The charger members fill 0x08 to 0x0e, so no two
    /// members share a value, and 0x0f has no name.
    /// </summary>
    public enum VDM_CMD
    {
        Reserved = 0, //0x00
        Discover_ID = 0x01,
        Discover_SVID = 0X02,
        Discover_Mode = 0X03,
        Enter_Mode = 0X04,
        Exit_Mode = 0X05,
        Attention = 0X06,
        Unknown = 0X07,
        DP_StatusUpdate = 0x10,
        DP_Configure = 0x11,
        SVID_Specific = 0x12,

        //SVID 0x5571
        Charger_Case_Temp = 0xa,
        Charger_Connector_Temp = 0xb,
        Voltage_at_Connector = 0xd,
        Charger_Type = 0xc,
        Charger_Protocol_Version = 0xe,
        Charger_Status = 0x08,
        Charger_Temp = 0x9
    }
    /// <summary>
    /// Initiator to Responder_BUSY take 0 to 3 by position, matching the two-bit codes in the
    /// comments. ACK 0xa0, NACK 0x50 and Device_Cmd 0xff lie outside that range, and UNKNOWN is
    /// explicitly 4, just past it.
    /// </summary>
    public enum VDM_CMD_Type
    {
        Initiator,      //0b00
        Responder_ACK,
        Responder_NAK,
        Responder_BUSY, //0b11
        ACK = 0xa0,
        NACK = 0x50,
        Device_Cmd = 0xff,
        UNKNOWN = 4
    }
    /// <summary>
    /// Undefined to Reserved cover all eight three-bit codes, 0 to 7; UNKNOWN at 8 is the first
    /// value a three-bit field cannot hold.
    /// </summary>
    public enum VDM_PRODUCT_Type
    {
        Undefined = 0, // 000b
        Hub = 1, //001b
        Peripheral = 2, //010b
        Passive_Cable = 3, //011b
        Active_Cable = 4, //100b
        AMA = 5, // 101b
        Power_Brick = 6, // 110b
        Reserved = 7,   //111b
        UNKNOWN = 8
    }

    /// <summary>
    /// Plug and Receptacle cover the one-bit field; Error at 2 would need a second bit.
    /// </summary>
    public enum VDM_TYPE_C
    {
        Plug = 0, //0b
        Receptacle = 1, //1b
        Error = 2       //Error Handling
    }


    /// <summary>
    /// The comments show three-bit codes, and Error at 4 (100b) fits in three bits, so a raw value
    /// of 100b casts to Error. Only 000b to 011b have other names.
    /// </summary>
    public enum VDM_USB_SS_SUPPORT
    {
        USB2_ONLY = 0, //000b
        USB3_1_GEN1 = 1, //001b
        USB3_1_GEN1_GEN2 = 2,    //010b
        Reserved = 3,   //011b
        Error = 4       //Error Handling
    }
    /// <summary>
    /// PWR_1W to Reserved cover all eight three-bit codes, 0 to 7, and Error at 8 lies outside
    /// them; for example, 101b gives PWR_5W.
    /// </summary>
    public enum VMD_VCONN_POWER
    {
        PWR_1W = 0, //000b
        PWR_1_5W = 1, //001b
        PWR_2W = 2, //010b
        PWR_3W = 3, //011b
        PWR_4W = 4, //100b
        PWR_5W = 5, //101b
        PWR_6W = 6, //110b
        Reserved = 7,   //111b
        Error = 8       //Error Handling
    }
}
