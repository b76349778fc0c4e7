/*
 * Shows and sets the extender compensation switch, the virtual iris upper limit and the gain limit
 * of the camera chosen in the other panels. Initialize binds MsuCameraNo to the shared m_msu
 * object. Each change is held in the Tag of a 10 ms DispatcherTimer, and the tick calls
 * SetCameraNo. SetCameraNo clears the bindings of the three controls and rebinds their style, text
 * and enabled state to that camera's entry in m_cna.CnaValueArray. AddBindingCollection supplies
 * the camera-state inputs that every enabled-state MultiBinding shares. The button, knob and clear
 * handlers send commands through m_cna, and the limit commands pass m_cna.AllOn as their first
 * argument.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Common.MsuResources;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuNormalItem;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuVirtualIrisPanel
{
	/// <summary>
	/// CommandPanel (VirtualIris Panel) の user control の実装
	/// </summary>
	public partial class MsuVirtualIrisPanelControl : UserControl, ICommandPanel
	{
		#region フィールド
		/// <summary>
		/// プロトコルを扱うクラスのコレクション
		/// </summary>
		private Cnalib m_cna;
		/// <summary>
		/// 他パネルからの操作を受ける object 
		/// </summary>
		private object m_msu;
		/// <summary>
		/// カメラ番号変更時のタイマ
		/// </summary>
		private DispatcherTimer	m_cameraChangeTimer;
		/// <summary>
		/// パネルが扱っているカメラ番号
		/// </summary>
		private int m_cameraNo = -1;
		#endregion

		#region プロパティ
		/// <summary>
		/// 連動するカメラ番号をバインディングするための依存性プロパティ
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty =
			DependencyProperty.Register
				( "MsuCameraNo", typeof(int), typeof(MsuVirtualIrisPanelControl)
				, new PropertyMetadata(-1, OnCameraNoChanged));
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MsuVirtualIrisPanelControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="cna">Cnalib</param>
		/// <param name="msu"> 他パネルからの操作を受ける object </param>
		public void Initialize(Cnalib cna, object msu)
		{
			// cnalib インスタンスの保存
			m_cna = cna;
			m_msu = msu;
			// The timer is created before the binding below is set, because setting that binding
			// can deliver a first value and run OnCameraNoChanged, which starts this timer.
			m_cameraChangeTimer = new DispatcherTimer();
			m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			// 他のパネルと連動するためにバインドする
			Binding b = new Binding("MsuCameraNo");
			b.Source = m_msu;
			b.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding( this, CameraNoProperty, b);
			// All three controls start disabled and receive an enabled binding only when
			// SetCameraNo runs with a camera number of 0 or more.
			btnExtenderComp.IsEnabled = false;
			VirtualIrisUpperLimit.Enable = false;
			VirtualIrisGainLimit.Enable = false;
		}
		#endregion

		/// <summary>
		/// Cnalib を返す
		/// </summary>
		/// <returns>Cnalib</returns>
		public Cnalib GetCna()
		{
			return m_cna;
		}

		#region ICommandPanel メソッド
		/// <summary>
		/// タブ表示用に Panel 名を返す
		/// </summary>
		/// <returns> Panel 名 </returns>
		public string GetPanelName()
		{
			return "Virtual Iris";
		}
		/// <summary>
		/// 識別用の Id
		/// </summary>
		/// <returns> Id </returns>
		public PanelId GetPanelId()
		{
			return PanelId.PI_VIRTUAL_IRIS;
		}
		/// <summary>
		/// パネルが扱っているカメラ番号を返す
		/// </summary>
		/// <returns>カメラ番号( 0～ Cnalib.CAMERA_MAX )</returns>
		public int GetCameraNo()
		{
			// Holds -1 until the first timer tick applies a camera number, and afterwards the last
			// number applied, which may itself be negative.
			return m_cameraNo;
		}
		#endregion

		#region ヘッダ部分のコントロール用処理
		/// <summary>
		/// カレントカメラ切り替え時処理
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="args"></param>
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuVirtualIrisPanelControl panel = (MsuVirtualIrisPanelControl)obj;
			// The new value waits in the timer's Tag, so when several changes arrive before the
			// tick, only the latest one reaches SetCameraNo.
			int cameraNo = (int)obj.GetValue( CameraNoProperty);
			panel.m_cameraChangeTimer.Tag = cameraNo;
			panel.m_cameraChangeTimer.Start();
		}
		/// <summary>
		/// タイマのイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			DispatcherTimer timer = sender as DispatcherTimer;
			// Stopping first makes each Start lead to a single SetCameraNo call rather than one
			// every 10 ms.
			timer.Stop();
			int cameraNo = (int)timer.Tag;
			SetCameraNo(cameraNo);
		}
		/// <summary>
		/// カメラ切り替え時処理（実処理）
		/// </summary>
		/// <param name="cameraNo"></param>
		private void SetCameraNo(int cameraNo)
		{
			// Each limit item has two bound targets, the Text of its inner TextBoxControl and the
			// item's own Enable property. Both are cleared, like the button's Style and IsEnabled,
			// so nothing stays tied to the previous camera's entry.
			m_cameraNo = cameraNo;

			// バインド解除(操作パネル)
			if(BindingOperations.IsDataBound( btnExtenderComp, StyleProperty))
				BindingOperations.ClearBinding( btnExtenderComp, StyleProperty);
			if(BindingOperations.IsDataBound( btnExtenderComp, IsEnabledProperty))
				BindingOperations.ClearBinding( btnExtenderComp, IsEnabledProperty);
			if(BindingOperations.IsDataBound( VirtualIrisUpperLimit.TextBoxControl, TextBox.TextProperty))
				BindingOperations.ClearBinding( VirtualIrisUpperLimit.TextBoxControl, TextBox.TextProperty);
			if(BindingOperations.IsDataBound( VirtualIrisUpperLimit, MsuAnalogItemControl.EnableProperty))
				BindingOperations.ClearBinding( VirtualIrisUpperLimit, MsuAnalogItemControl.EnableProperty);
			if(BindingOperations.IsDataBound( VirtualIrisGainLimit.TextBoxControl, TextBox.TextProperty))
				BindingOperations.ClearBinding( VirtualIrisGainLimit.TextBoxControl, TextBox.TextProperty);
			if(BindingOperations.IsDataBound( VirtualIrisGainLimit, MsuNormalItemControl.EnableProperty))
				BindingOperations.ClearBinding( VirtualIrisGainLimit, MsuNormalItemControl.EnableProperty);

			// 指定されたカメラに bind して表示する
			if( 0 <= m_cameraNo)
			{
				// 各コントロールの style を生成するための Binding
				Binding styleBinding = new Binding("ExtenderCompOn");
				styleBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				styleBinding.Mode = BindingMode.OneWay;
				styleBinding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
				BindingOperations.SetBinding( btnExtenderComp, StyleProperty, styleBinding);
				MultiBinding enableBinding = new MultiBinding();

				// 各コントロールの IsEnabled を生成するための MultiBinding
				Collection<BindingBase> bindings = enableBinding.Bindings;
				// Gives the converter the five common camera-state values followed by
				// ExtenderCompOn itself, six values in that order.
				AddBindingCollection( bindings, "ExtenderCompOn");
				enableBinding.Converter = new EnableMultiValueConverter();
				enableBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding( btnExtenderComp, IsEnabledProperty, enableBinding);

				// 各コントロールの Text を生成するための Binding
				Binding virtualIrisUpperLimitBinding = new Binding("VirtualIrisUpperLimit");
				virtualIrisUpperLimitBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				virtualIrisUpperLimitBinding.Mode = BindingMode.OneWay;
				// The camera entry's VirtualIrisUpperLimit value is shown as text through
				// ShortToIrisFPaintDataConverter. The binding is one-way, so the text never writes
				// back to the entry; new values leave this panel only through the handlers below.
				virtualIrisUpperLimitBinding.Converter = new ShortToIrisFPaintDataConverter();
				BindingOperations.SetBinding( VirtualIrisUpperLimit.TextBoxControl, TextBox.TextProperty, virtualIrisUpperLimitBinding);

				// 各コントロールの IsEnabled を生成するための MultiBinding
				MultiBinding multiVirtualIrisUpperLimitBinding = new MultiBinding();
				Collection<BindingBase> collectionVirtualIrisUpperLimitBinding = multiVirtualIrisUpperLimitBinding.Bindings;
				// Adds the five common inputs and then the limit value itself. The result drives
				// the item's Enable property rather than IsEnabled.
				AddBindingCollection( collectionVirtualIrisUpperLimitBinding, "VirtualIrisUpperLimit");
				multiVirtualIrisUpperLimitBinding.Converter = new EnableMultiValueConverter();
				multiVirtualIrisUpperLimitBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding( VirtualIrisUpperLimit, MsuAnalogItemControl.EnableProperty, multiVirtualIrisUpperLimitBinding);

				// 各コントロールの Text を生成するための Binding
				Binding virtualIrisGainLimitBinding = new Binding("VirtualIrisGainLimit");
				virtualIrisGainLimitBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				virtualIrisGainLimitBinding.Mode = BindingMode.OneWay;
				// The gain limit text is built the same way, but through
				// ByteToGainLimitDataConverter.
				virtualIrisGainLimitBinding.Converter = new ByteToGainLimitDataConverter();
				BindingOperations.SetBinding( VirtualIrisGainLimit.TextBoxControl, TextBox.TextProperty, virtualIrisGainLimitBinding);

				// 各コントロールの IsEnabled を生成するための MultiBinding
				MultiBinding multiVirtualIrisGainLimitBinding = new MultiBinding();
				Collection<BindingBase> collectionVirtualIrisGainLimitBinding = multiVirtualIrisGainLimitBinding.Bindings;
				AddBindingCollection( collectionVirtualIrisGainLimitBinding, "VirtualIrisGainLimit");
				multiVirtualIrisGainLimitBinding.Converter = new EnableMultiValueConverter();
				multiVirtualIrisGainLimitBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding( VirtualIrisGainLimit, MsuNormalItemControl.EnableProperty, multiVirtualIrisGainLimitBinding);
			}
		}
		/// <summary>
		/// MultiBinding にバインディングの追加を行うメソッド
		/// </summary>
		/// <param name="bindings">追加対象の MultiBinding の Bindings</param>
		/// <param name="propertyName">追加でバインドするプロパティ名</param>
		private void AddBindingCollection(
						Collection<BindingBase> bindings,
						string propertyName)
		{
			// Adds nothing when no camera is selected. SetCameraNo calls this only after the same
			// check, so its MultiBindings always receive Connect, CameraPower, ReservePanelActive,
			// Parallel and ReserveIrisMbActive, in that order.
			if(0 <= m_cameraNo)
			{
				Binding connectBinding = new Binding("Connect");
				connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				connectBinding.Mode = BindingMode.OneWay;
				bindings.Add( connectBinding );

				Binding cameraPowerBinding = new Binding("CameraPower");
				cameraPowerBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				cameraPowerBinding.Mode = BindingMode.OneWay;
				bindings.Add( cameraPowerBinding );

				Binding reservePanelActiveBinding = new Binding("ReservePanelActive");
				reservePanelActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				reservePanelActiveBinding.Mode = BindingMode.OneWay;
				bindings.Add( reservePanelActiveBinding );

				Binding parallelBinding = new Binding("Parallel");
				parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				parallelBinding.Mode = BindingMode.OneWay;
				bindings.Add( parallelBinding );

				Binding reserveIrisMbActiveBinding = new Binding("ReserveIrisMbActive");
				reserveIrisMbActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				reserveIrisMbActiveBinding.Mode = BindingMode.OneWay;
				bindings.Add( reserveIrisMbActiveBinding );

				// A null or empty propertyName adds only the five common values; otherwise the
				// named property of the same camera entry becomes the last value the converter
				// sees.
				if (!String.IsNullOrEmpty(propertyName))
				{
					Binding bindingProperty = new Binding();
					bindingProperty.Path = new PropertyPath(propertyName);
					bindingProperty.Source = m_cna.CnaValueArray[m_cameraNo];
					bindingProperty.Mode = BindingMode.OneWay;
					bindings.Add(bindingProperty);
				}
			}
		}
		#endregion

		// ✕--------------------------✕--------------------------✕ //
		#region 操作パネル部分
		/// <summary>
		/// ExtenderComp ボタン処理
		///		ボタンクリック時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnExtenderComp_Click(object sender, RoutedEventArgs e)
		{
			// Only one of this handler and the mouse-down handler sends, depending on
			// App.ButtonTrigger, so one press gives one command.
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				SendnExtenderComp();
			}
		}
		/// <summary>
		/// ExtenderComp ボタン処理
		///		ボタン押下時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnExtenderComp_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendnExtenderComp();
			}
		}

		/// <summary>
		/// ExtenderComp ボタン送信
		/// </summary>
		private void SendnExtenderComp()
		{
			// With AllOn set, the command is absolute and carries the inverse of the current
			// camera's ExtenderCompOn value, so a value of false sends true; nothing is sent when
			// no camera is selected or that value is not valid.
			if (m_cna.AllOn)
			{
				if (0 <= m_cameraNo)
				{
					if ( m_cna.CnaValueArray[m_cameraNo].ExtenderCompOn.m_valid )
					{
						m_cna.SendExtenderCompOnCom(
							true,
							CommandModifier.CM_ABS,
							!m_cna.CnaValueArray[m_cameraNo].ExtenderCompOn.m_value,
							false);
					}
				}
			}
			else
			{
				// Without AllOn, a relative command is sent that takes no value from this panel,
				// so neither the camera number nor validity is checked.
				m_cna.SendExtenderCompOnCom(
					false,
					CommandModifier.CM_REL,
					false,
					false);
			}
		}
		/// <summary>
		/// 絞り上限のノブを回した時の挙動
		/// </summary>
		/// <param name="value"></param>
		private void VirtualIrisUpperLimit_ChangeRel(Int16 value)
		{
			// The knob's signed step is passed unchanged with the relative modifier, while the
			// typed entry below passes its value with the absolute modifier.
			m_cna.SendVirtualIrisUpperLimitCom(
				m_cna.AllOn,
				CommandModifier.CM_REL,
				value,
				null,
				false);
		}
		/// <summary>
		/// 絞り上限のダイレクトに値を入力した時の挙動
		/// </summary>
		/// <param name="value"></param>
		private void VirtualIrisUpperLimit_ChangeAbs(Int16 value)
		{
			m_cna.SendVirtualIrisUpperLimitCom(
				m_cna.AllOn,
				CommandModifier.CM_ABS,
				value,
				null,
				false);
		}
		/// <summary>
		/// 絞り上限のクリアボタンの挙動
		/// </summary>
		private void VirtualIrisUpperLimit_Clear()
		{
			// Clearing sends 0 as the value together with the clear modifier.
			m_cna.SendVirtualIrisUpperLimitCom(
				m_cna.AllOn,
				CommandModifier.CM_CLEAR,
				0,
				null,
				false);
		}
		/// <summary>
		/// 感度・GAIN 上限のノブを回した時の挙動
		/// </summary>
		/// <param name="value"></param>
		private void VirtualIrisGainLimit_ChangeRel(Int16 value)
		{
			// The knob does not step the gain limit. Its direction only chooses between two
			// absolute values with no reference to the current setting: a step of 3 sends 128, and
			// a step of 0 or -1 sends 64.
			if (0 < value)
			{
				m_cna.SendVirtualIrisGainLimitCom(
					m_cna.AllOn,
					CommandModifier.CM_ABS,
					(byte)CommandBitMask.INC_COM_DATA,
					null,
					false);
			}
			else
			{
				m_cna.SendVirtualIrisGainLimitCom(
					m_cna.AllOn,
					CommandModifier.CM_ABS,
					(byte)CommandBitMask.DEC_COM_DATA,
					null,
					false);
			}
		}

		/// <summary>
		/// クリアパネル【ALL Clear ボタン】押下時処理
		/// </summary>
		void ClearPanel()
		{
			//クリアの確認ダイアログ
			MessageBoxResult result = MessageBoxBlackWindow.Show(
				(string)Application.Current.FindResource("AnalogClearPanelInquireMessage"),
				(string)Application.Current.FindResource("AllClearCaption"),
				MessageBoxButton.OKCancel);
			//クリアの結果がＯＫだったら
			if (result == MessageBoxResult.OK)
			{
				// Only the upper limit is cleared after OK; any other dialog result sends nothing,
				// and the gain limit is not touched here.
				VirtualIrisUpperLimit_Clear();
			}
		}
		#endregion
	}
}
