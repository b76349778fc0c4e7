/*
 * WPF user control implementing IOverviewCtrl for the matrix overview panel, exposing camera
 * numbers, an initialization flag and a Boolean view of its visibility.
 */
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewMatrixControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewMatrixControl : UserControl, IOverviewCtrl
	{
		private Cnalib m_cna = null;

		public int CameraNo { get { return this.m_cameraNo; } set { this.m_cameraNo = value; } }

		public int BasisCameraNo { get { return this.m_basisCameraNo; } }

		public bool IsInitializedControl { get; internal set; } = false;

		private IOverviewPanel m_panel = null;

		public OverviewId PanelId => OverviewId.PI_OVERVIEW_MATRIX;

		private event ClickDelegate m_clicked;

		public bool Visible
		{
			// Reports false for both Hidden and Collapsed.
			get => this.Visibility == Visibility.Visible;
			set
			{
				// False collapses rather than hides, so the control also gives up its layout
				// space.
				if (value)
					this.Visibility = Visibility.Visible;
				else
					this.Visibility = Visibility.Collapsed;
			}
		}
	}
}
