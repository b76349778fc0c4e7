/*
 * Lists connection settings numbered from zero, so CNS_NONE is the default value 0.
 */
namespace Telririx.Common.CnaClassLibrary
{
    public enum CnsConnectionSetting
    {
        CNS_NONE,
        CNS_LEGACY,
        CNS_BRIDGE,
        CNS_MCS,
        CNS_PASSIVE,
        CNS_ACTIVE,
        CNS_SEMIAUTO,
        CNS_MASTER,
        CNS_CLIENT
    }
}
