/*
 * Header counterpart to the interlocking button panel, with no controls or bindings. It only keeps
 * the Cnalib and msu handed to Initialize. It reports the panel name "ALAC" under the same PI_ALAC
 * id as the button panel.
 */
using System;
using System.Windows.Controls;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;

namespace Telririx.Controls.MsuCamHeadNumInterlockingPanel
{
    /// <summary>
    /// MsuHeaderCamHeadNumInterlockingPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderCamHeadNumInterlockingPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// These stay null and zero until Initialize runs, so GetCna returns null before then.
        /// </summary>
        private Cnalib m_cna { get; set; } = null;
        private object m_msu { get; set; } = null;
        private int m_cameraNo { get; set; } = 0;

        public MsuHeaderCamHeadNumInterlockingPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

        }

        public Cnalib GetCna()
        {
            return this.m_cna;
        }

        public String GetPanelName()
        {
            return "ALAC";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_ALAC;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }
    }
}
