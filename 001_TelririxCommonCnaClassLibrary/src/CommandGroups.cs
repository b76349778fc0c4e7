/*
 * Assigns a number to each command group, with explicit values pinning members in place so the
 * gaps between them stay fixed. The groups for each unit start at set points: CHU from 32, CCU
 * from 64, CNU from 96, VCS from 128 and RCP from 144, then BPU, VTR and the local groups. A
 * member with no value takes the previous one plus one.
 */
namespace Telririx.Common.CnaClassLibrary
{
    public enum CommandGroups
    {
        /// <summary>
        /// At -1, this lies below every other member, which run from 0 up to 254.
        /// </summary>
        UNDEF_GROUP = -1,

        COM_ACK = 0x00,   // 0 
        COM_NAK,          // 1 
        COM_WAIT,         // 2 
        ACTIVE_SENSING,   // 3
        /// <summary>
        /// Jumps to 6, so values 4 and 5 have no member.
        /// </summary>
        COM_LINK = 6,     // 6
        MATRIX_SELECT,    // 7
        SYSTEM_SWITCH_REL,// 8 
        SYSTEM_SWITCH_ABS,// 9 
        COM_RECOVERY,     // 10 
        SWITCH_WITH_SENDER,           // 11
        SYSTEM_STATUS_REQUEST_TRANSMIT, // 12 
        CHARACTOR_PATTERN_REQ_TRANS,  // 13
        BINARY_FILE_TRANS,            // 14
        FILE_TRANSFER,                // 15
        MODEL_INFORMATION,            // 16
        OTHER_SYSTEM_COM_DATA_TRANSFER,  // 17 
        PROTOCOL_LEVEL,                  // 18 
        /// <summary>
        /// Restarts at 0x1C (28), leaving 19 to 27 unnamed; the next three follow as 29, 30 and 31.
        /// </summary>
        COM_NOP = 0x1C, // 28
        WHO_ARE_YOU,    // 29 
        I_AM_HERE,      // 30 
        ARE_YOU_THERE,  // 31 

        //CHU
        CHU_SWITCH_REL = 32,
        CHU_SWITCH_ABS,
        CHU_ANALOG_REL,
        CHU_ANALOG_ABS,
        CHU_DIAGNOSIS_INFORMATION,
        CHU_AUTO_SETUP_CONTROL,
        CHU_AUTO_SETUP_INFORMATION,
        CHU_FILE_CONTROL,

        /// <summary>
        /// Counting on from CHU_FILE_CONTROL at 39, this is 40 and CHU_SWITCH_WITH_MASK is 41,
        /// which puts the next member at 42 as its comment shows.
        /// </summary>
        CHU_FILE_NAME_CONTROL,
        CHU_SWITCH_WITH_MASK,
        CHU_ANALOG_FOR_MASTER_SLAVE,  // 42
        CHU_ANALOG_MASTER_SETUP,      // 43
        CHU_SEQUENCE_CONTROL,          // 44
        /// <summary>
        /// Set to 47, so 45 and 46 are unnamed; the four after it run 48 to 51.
        /// </summary>
        CHU_FORMAT_CONTROL      = 47,
        CHU_MULTI_SWITCH,
        CHU_MULTI_ANALOG,
        CHU_MULTI_SWITCH_STATUS,
        CHU_MULTI_ANALOG_STATUS, // 51

        CHU_OP_SWITCH_REL       = 54,
        CHU_OP_SWITCH_WITH_MASK,
        CHU_OP_ANALOG_REL,
        CHU_OP_ANALOG_ABS,
        CHU_ANALOG_TRIMMING_REL,
        CHU_ANALOG_TRIMMING_ABS,
        CHU_EXT_ANALOG_REL,
        CHU_EXT_ANALOG_ABS,
    
        //CCU
        CCU_SWITCH_REL = 64,
        CCU_SWITCH_ABS,
        CCU_ANALOG_REL,
        CCU_ANALOG_ABS,
        CCU_DIAGNOSIS_INFORMATION,
        CCU_AUTO_SETUP_CONTROL,
        CCU_AUTO_SETUP_INFORMATION,
        CCU_FILE_CONTROL,

        /// <summary>
        /// Pinned at 73, which leaves 72 without a member even though CHU has one at the matching
        /// offset, 40.
        /// </summary>
        CCU_SWITCH_WITH_MASK = 73,
        CCU_ANALOG_FOR_MASTER_SLAVE,  // 74
        CCU_ANALOG_MASTER_SETUP,      // 75

        CCU_FORMAT_CONTROL           = 79,
        CCU_MULTI_SWITCH,
        CCU_MULTI_ANALOG,
        CCU_MULTI_SWITCH_STATUS,
        CCU_MULTI_ANALOG_STATUS, // 83

        /// <summary>
        /// These four take 90 to 93, while the matching CHU groups sit at 58 to 61.
        /// </summary>
        CCU_ANALOG_TRIMMING_REL = 90,
        CCU_ANALOG_TRIMMING_ABS,
        CCU_EXT_ANALOG_REL,
        CCU_EXT_ANALOG_ABS,

        // Panel(CNU)
        CNU_SWITCH_REL = 96,
        CNU_SWITCH_ABS,
        CNU_ANALOG_REL,
        CNU_ANALOG_ABS,
        CNU_DIAGNOSIS_INFORMATION,
        CNU_MULTI_SYSTEM,  // 101 

        /// <summary>
        /// At 104, this leaves 102 and 103 free; counting on gives 105 to 109 to the members that
        /// follow.
        /// </summary>
        CNU_MULTI_SWITCH      =  (104),
        CNU_MULTI_ANALOG,
        CNU_MULTI_SWITCH_STATUS,
        CNU_MULTI_ANALOG_STATUS, // (107)

        CNU_ADDRESS_SELECTOR,      // 108
        CNU_SYSTEM_ASSIGN,         // 109

        // VCS
        VCS_SWITCH_REL = 128,
        VCS_SWITCH_ABS,
        VCS_ANALOG_REL,  
        VCS_ANALOG_ABS,    
        VCS_DIAGNOSIS_INFORMATION,
        VCS_SWITCH_WITH_MASK,


        VCS_MULTI_SWITCH          =  (136),
        VCS_MULTI_ANALOG,

        // RCP(Panel(CNU))
        RCP_SWITCH_REL = 144,
        RCP_SWITCH_ABS,    
        RCP_ANALOG_REL,
        RCP_ANALOG_ABS,
        RCP_DIAGNOSIS_INFORMATION,
        RCP_SWITCH_WITH_MASK,

        RCP_MULTI_SWITCH          = (152),
        RCP_MULTI_ANALOG,  

        RCP_CUSTOM_ITEM_COMMAND   = (156),// 156 
        RCP_CUSTOM_ITEM_ABS, // 157 
        RCP_CUSTOM_MENU_COMMAND,// 158 
        RCP_CUSTOM_MENU_ABS,// 159 

        // BPU 
        BPU_DIAGNOSIS_INFORMATION = 180,// 180 

        // VTR 
        VTR_CONTROL = 192,

        // from here NOT shared with 3G comm
        DIGITAL_INCOM_CONTROL = 208, // 208 
        /// <summary>
        /// Starts the local groups, which run 240 to 245 and then 248 and 249.
        /// </summary>
        LOCAL_SWITCH_REL = 240,
        LOCAL_SWITCH_ABS,// 241 
        LOCAL_ANALOG_REL,// 242 
        LOCAL_ANALOG_ABS,// 243 
        LOCAL_DIAGNOSIS_INFORMATION,// 244 
        LOCAL_SWITCH_WITH_MASK,// 245 

        LOCAL_MULTI_SWITCH        = (248),
        LOCAL_MULTI_ANALOG,// 249 

        /// <summary>
        /// Values 251 and 255 have no member, and COMMAND_TEST at 254 is the highest group value.
        /// </summary>
        FACTORY_SETTING = 250, // 250
        VENDER_UNIQUE_WITH_VENDER_CODE = 252,  // 252 
        VENDER_UNIQUE = 253,  // 253 
        COMMAND_TEST = 254,  // 254 

        /// <summary>
        /// Set to 256, one more than 255, the highest value a single byte holds, so it counts every
        /// possible group code rather than the members named here.
        /// </summary>
        NUM_OF_COMMAND_GROUP = 256
    }
}
