/*
 * Lets the operator send the camera-head-number interlocking command from one button and keeps
 * that button's style in step with a device value. Initialize must run first, because it stores
 * the Cnalib that both the style binding and the send path use. The two mouse handlers each send
 * only when the app's ButtonTrigger setting matches their own event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;

namespace Telririx.Controls.MsuCamHeadNumInterlockingPanel
{
	/// <summary>
	/// MsuCamHeadNumInterlockingPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuCamHeadNumInterlockingPanelControl : UserControl, ICommandPanel
	{
		private Cnalib m_cna;
		private object m_msu;
		private int m_cameraNo;

		public MsuCamHeadNumInterlockingPanelControl()
		{
			InitializeComponent();
		}

		public void Initialize(Cnalib cna, object msu)
		{
			m_cna = cna;
			m_msu = msu;

			this.btnCamHeadNumInterlockingOn.IsEnabled = true;

			// CamHeadNumInterlockingボタンのバインディングクリア
			if (BindingOperations.IsDataBound(btnCamHeadNumInterlockingOn, Button.StyleProperty))
			{
				BindingOperations.ClearBinding(btnCamHeadNumInterlockingOn, Button.StyleProperty);
			}
			if (BindingOperations.IsDataBound(btnCamHeadNumInterlockingOn, Button.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(btnCamHeadNumInterlockingOn, Button.IsEnabledProperty);
			}
			System.Windows.Data.Binding bindingCamHeadNumInterlocking = new System.Windows.Data.Binding("CamHeadNumInterlockingOn");
			// The style tracks CamHeadNumInterlockingOn on the first CnaValueArray entry. OneWay
			// means the button never writes back, and the converter turns that value into the
			// button's Style.
			bindingCamHeadNumInterlocking.Source = m_cna.CnaValueArray[0];
			bindingCamHeadNumInterlocking.Mode = System.Windows.Data.BindingMode.OneWay;
			bindingCamHeadNumInterlocking.Converter = new Common.MsuConverter.CnaBoolValueToBlueCustomButtonStyleConverter();
			BindingOperations.SetBinding(btnCamHeadNumInterlockingOn, Button.StyleProperty, bindingCamHeadNumInterlocking);
		}

		public Cnalib GetCna()
		{
			return this.m_cna;
		}

		public String GetPanelName()
		{
			return "CamHeadNumInterlocking";
		}

		public PanelId GetPanelId()
		{
			return PanelId.PI_ALAC;
		}

		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		private void btnCamHeadNumInterlockingOn_Click(object sender, RoutedEventArgs e)
		{
			// Sends only in Click mode. In PreviewMouseDown mode the press handler below sends
			// instead, so one press never sends twice.
			if (((Msupc1.App)Application.Current).ButtonTrigger == Msupc1.App.ButtonExecType.Click)
			{
				SendCamHeadNumInterlocking();
			}
		}

		private void btnCamHeadNumInterlockingOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// 仕様：
			//「カメラヘッド番号連動」ボタンは　【ボタン操作】 と同様に PreviewMouseDown を動作が起動契機とする。
			// クリックしただけ＝押したり離したりしただけでは動作しない。コマンドボタンを押し込んだら動作する。
			if (((Msupc1.App)Application.Current).ButtonTrigger == Msupc1.App.ButtonExecType.Down)
			{
				SendCamHeadNumInterlocking();
			}
		}

		private void SendCamHeadNumInterlocking()
		{
			// Relies on the Cnalib stored by Initialize, so a press before Initialize finds m_cna
			// null.
			m_cna.SendCamHeadNumInterlockCom(false, CommandModifier.CM_REL, false);
		}
	}
}
