namespace Telririx.Common.CnaClassLibrary
{
    public enum CharacterPatternFunctions
    {
        CP_FUNC_REQUEST,        // CCU -> CNU
        CP_FUNC_SEND,           // CNU -> CCU
        CP_FUNC_CHANGE,         // CCU -> CNU
        CP_FUNC_SIZE_REQUEST = 4,   // RCP -> CCU/CNU
        CP_FUNC_SIZE_SEND       // CCU -> RCP
    }
}
