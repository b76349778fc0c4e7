/*
 * Plain holders that pair a visibility flag with a display label. One is for general settings, one
 * is tagged with an overview id and one with a command panel id. Their constructors only copy the
 * arguments.
 */
using Telririx.Common.CommandPanelIF;
using Telririx.Common.OverviewIF;

namespace Telririx.Msupc1
{
	public class VisibleConfigData {
		public bool m_visible;
		public string m_label = string.Empty;

		public VisibleConfigData( bool visible, string label ) {
			m_visible = visible;
			m_label = label;
		}
	}
	public class VisibleOverviewData {
		public OverviewId m_overview_id;
		public bool m_visible;
		public string m_label = string.Empty;

		public VisibleOverviewData( OverviewId overview_id, bool visible, string label ) {
			m_overview_id = overview_id;
			m_visible = visible;
			m_label = label;
		}
	}
	public class VisibleCommandlPanelData {
		public bool m_visible;
		public PanelId m_panel_id;
		public string m_label = string.Empty;

		public VisibleCommandlPanelData( bool visible, string label, PanelId panl_id ) {
			m_visible = visible;
			m_label = label;
			m_panel_id = panl_id;
		}
	}
}
