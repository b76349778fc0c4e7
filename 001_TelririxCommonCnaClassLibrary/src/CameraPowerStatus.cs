namespace Telririx.Common.CnaClassLibrary
{
    public enum CameraPowerStatus
    {
        CCU_UNKNOWN = 0,
        CAMPW_OFF = 1,
        HARD_STAND_BY = 2,    // 6E/6EMI/5EMI/5E HARD_STAND_BY
        SOFT_STAND_BY = 3,    // SSC 
        CAMPW_ON = 4          // 6E/6EMI/5EMI/5E CAMPW_ON  or  SSC SHB
    }
}
