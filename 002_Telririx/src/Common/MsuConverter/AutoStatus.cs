/*
 * Plain data for one auto-setup indicator: connection, validity, label and status.
 */
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// マルチインジケータに出すオートセットアップ状態
    /// </summary>
    public struct AutoStatus
    {
        public bool m_connect;
        public bool m_valid;
        public string m_label;
        public AutoSetupStatus m_stat;
    }
}
