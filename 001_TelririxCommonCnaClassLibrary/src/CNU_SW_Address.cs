namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>
    /// CNU switch address
    /// </summary>
    public enum CNU_SW_Address
    {
        /// <summary>
        /// Address0 is RESV
        /// </summary>

        /// <summary>
        /// Address1 is RESV
        /// </summary>
        /// <summary>
        /// CNU Switch Address
        /// </summary>
        CNU_SW_CAMERA_SELECT = 2,
        CNU_SW_CCU_SELECT,
        CNU_SW_CNU_SELECT,
        CNU_SW_MSU_SELECT,
        CNU_SW_VCS_SELECT,
        CNU_SW_RCP_SELECT,
        CNU_SW_IRIS_PANEL_SELECT,
        CNU_SW_RM_SELECT,
        CNU_SW_CAMERA_NUMBER_FOR_RCP,
        CNU_SW_GROUP_NUMBER_FOR_SLOT_0,
        CNU_SW_GROUP_NUMBER_FOR_SLOT_1,
        CNU_SW_GROUP_NUMBER_FOR_SLOT_2,
        CNU_SW_CAMERA_NUMBER_FOR_MSU,

        /// <summary>
        /// Address15 is RESV
        /// </summary>

        /// <summary>
        /// CHU Switch Address
        /// </summary>
        CNU_SW_MASTER_SLAVE = 16,
        CNU_SW_CHARACTER_ON,
        CNU_SW_MULTI_FILE_TRANSFER_SET,
        CNU_SW_MULTI_FILE_LOAD_SET,
        CNU_SW_CONFIG_MODE_CONTROL,
        CNU_SW_RCP_PREVIEW_CONTROL,
        CNU_SW_MSU_CONTROL_MODE,

        /// <summary>
        /// Address23 is RESV
        /// </summary>
        /// <summary>
        /// CSU Switch Address
        /// </summary>
        CNU_SW_OPTION_BOARD_TYPE = 24,
        // 25:Reserved
        CNU_SW_IRIS_MASTER_SLAVE = 26,
        CNU_SW_MSU_IRIS_MASTER_SLAVE,
        CNU_SW_MASTER_RCP = 27,
        // 28-31:Reserved

        /// <summary>
        /// Address28-31 is RESV
        /// </summary>
        /// <summary>
        /// RCP Switch Address
        /// </summary>
        CNU_SW_CHARACTER_DISPLAY_PAGE = 32,
        CNU_SW_CHARACTER_SUB_PAGE,
        CNU_SW_CONFIG_MODE,
        CNU_SW_CONFIG_V_CURSOR,
        CNU_SW_CONFIG_H_CURSOR,

        /// <summary>
        /// Size Of CNU Switch Address
        /// This number also shows the total number of Address.
        /// </summary>
        SIZE_OF_CNU_SW_ADDRESS = 256
    }
}
