namespace Telririx.Common.CnaClassLibrary
{
    public enum CNU_SystemAssignFunction
    {
        // Address 0: system to CCU
        CSAF_SYSCAM_RANGE_REQ,
        CSAF_SYSCAM_RANGE_SEND,

        // Address 1: system to CCU
        CSAF_SYSCAM_STATUS_REQ = 4,
        CSAF_SYSCAM_STATUS_SEND,

        // Address 2: system to CCU
        CSAF_SYSCAM_LIST_REQ = 8,
        CSAF_SYSCAM_LIST_SEND,
        CSAF_ALL_SYSCAM_LIST_REQ,
        CSAF_ALL_SYSCAM_LIST_SEND,

        // Address 4: system to Panel
        CSAF_PNL_GP_RANGE_REQ = 16,
        CSAF_PNL_GP_RANGE_SEND,

        // Address 5: system to Panel
        CSAF_PNL_GP_ASSIGN_REQ = 20,
        CSAF_PNL_GP_ASSIGN_SEND,
        CSAF_PNL_GP_ASSIGN_CHANGE,

        // Address 6: system to Panel
        CSAF_ACT_PNL_GP_LIST_REQ = 24,
        CSAF_ACT_PNL_GP_LIST_SEND,
        CSAF_ALL_PNL_GP_LIST_REQ,
        CSAF_ALL_PNL_GP_LIST_SEND,

        // Address 7: system to Panel
        CSAF_PNL_GP_ASSIGN_ALL_RESET,

        // Address 8: Panel to Panel
        CSAF_REQ_SELF_SGL_GP = 32,
        CSAF_SEND_SELF_SGL_GP,

        // Address 16: 3GComm to 3GComm
        CSAF_REQ_SYSTEM_RANGE = 64,
        CSAF_REQ_SYSTEM_STATUS,
        CSAF_REQ_SYSTEM_ACT_LIST,
        CSAF_REQ_SYSTEM_ALL_LIST,

        // Address 17: GatewayComm to GatewayComm
        CSAF_REQ_SSCG_RANGE,
        CSAF_REQ_SSCG_STATUS,
        CSAF_REQ_SSCG_ACT_LIST,
        CSAF_REQ_SSCG_ALL_LIST,

        // Address 18: CSP module to CSP module
        CSAF_REQ_SSC_RANGE,
        CSAF_REQ_SSC_STATUS,
        CSAF_REQ_SSC_ACT_LIST,
        CSAF_REQ_SSC_ALL_LIST,

        // Address 19: CSP module to panel & Panel to other panel
        CSAF_REQ_SGL_RANGE,
        CSAF_REQ_SGL_STATUS,
        CSAF_REQ_SGL_ACT_LIST,
        CSAF_REQ_SGL_ALL_LIST,

        // Address 20-26 is Reserved

        // Address 27: Panel to CSP module
        CSAF_CHANGE_SGL_STATUS = 27 * 4 + 1,

        // Address 32: system to CCU
        CSAF_SEND_SYSTEM_RANGE = 32 * 4,
        CSAF_SEND_SYSTEM_STATUS,
        CSAF_SEND_SYSTEM_ACT_LIST,
        CSAF_SEND_SYSTEM_ALL_LIST,

        // Address 33: 3GComm to 3GComm
        CSAF_SEND_SSCG_RANGE,
        CSAF_SEND_SSCG_STATUS,
        CSAF_SEND_SSCG_ACT_LIST,
        CSAF_SEND_SSCG_ALL_LIST,

        // Address 34: GatewayComm to GatewayComm
        CSAF_SEND_SSC_RANGE,
        CSAF_SEND_SSC_STATUS,
        CSAF_SEND_SSC_ACT_LIST,
        CSAF_SEND_SSC_ALL_LIST,

        // Address 35: CSP module to CSP module
        CSAF_SEND_SGL_RANGE,
        CSAF_SEND_SGL_STATUS,
        CSAF_SEND_SGL_ACT_LIST,
        CSAF_SEND_SGL_ALL_LIST,

        // Address 36-42 is Reserved

        // Address 43: CSP module to panel & Panel to other panel
        CSAF_RESET_SGL_STATUS = 43 * 4 + 1,
        CSAF_RESET_ALL_SGL_ASSIGN,


        NUM_OF_CNU_SAF
    }
}
