/*
 * Fills the spOvw panel with one hidden 104 by 30 border per camera reported by the running
 * application, when the control is built.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewHDROperationHeaderPanelControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MsuOverviewHDROperationHeaderPanelControl : UserControl
    {
		#region constructor

		public MsuOverviewHDROperationHeaderPanelControl()
		{
			this.InitializeComponent();
			// This must follow InitializeComponent, which creates spOvw.
			this.AddPanel();
		}

		#endregion constructor

		#region method

		/// <summary>
		/// Camera Panel 추가
		/// </summary>
		public void AddPanel()
		{
			Telririx.Msupc1.App app = (Telririx.Msupc1.App)System.Windows.Application.Current;
			for (int i = 0; i < app.CameraCount; i++)
			{
				Border b = new Border();
				b.Height = 30;
				b.Width = 104;
				// Hidden rather than Collapsed, so each border still takes up its space in the
				// layout.
				b.Visibility = System.Windows.Visibility.Hidden;
				spOvw.Children.Add(b);
			}
		}
		#endregion method
	}
}
