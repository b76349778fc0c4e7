/*
 * Shows and changes gamma settings for the selected camera through six item controls: gamma on,
 * gamma step, master, and R, G and B. Initialize must run first; it stores the Cnalib and disables
 * every control and hides its label. SetCameraNo then removes the old bindings and builds one-way
 * bindings to the chosen camera's values on the UI thread. Each control's Enable is a
 * multi-binding over the camera's connection, power, reserve and parallel state plus its own
 * value. The private handlers turn user actions into gamma commands addressed to m_cna.AllOn,
 * whatever m_cameraNo holds.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Controls.MsuRadioItem;
using Telririx.Controls.MsuNormalItem;
using Telririx.Controls.MsuAnalogItem;

namespace Telririx.Controls.MsuOverviewAbsolute
{
	/// <summary>
	/// MsuOverviewAbsoluteGammaParameterControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewAbsoluteGammaParameterControl : UserControl, ICommandPanel
	{
		#region private メンバ変数
		/// <summary>
		/// cna
		/// </summary>
		private Cnalib m_cna = null;
		/// <summary>
		/// カメラ番号。0..3 : CP850#1..#4を示す。
		/// -1の場合はすべてのプロジェクタに対する処理を指示する。
		/// </summary>
		private int m_cameraNo = -1;
		#endregion

		#region public プロパティ
		/// <summary>
		/// パレットコントロール初期化済みかどうか取得/設定する
		/// </summary>
		public bool IsInitializedPrmCtrl { get; internal set; }
		#endregion
		
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MsuOverviewAbsoluteGammaParameterControl()
		{
			// Creates the six named child controls from the XAML; every other method here relies
			// on them existing.
			InitializeComponent();
		}
		#endregion

		#region public メソッド
		#region ICommandPanel メンバ
		
		#region 初期化
		/// <summary>
		/// パレットコントロール初期化。パレットコントロール表示時、最初に１回呼び出して初期化して下さい。
		/// </summary>
		/// <param name="cna">
		/// cnaクラス
		/// </param>
		public void Initialize(Cnalib cna)
		{
			// Only the first call takes effect; a later call, even with a different Cnalib, is
			// ignored until Uninitialize resets the flag.
			if (!IsInitializedPrmCtrl)
			{
				m_cna = cna;

				// All six controls start disabled and only become usable once SetCameraNo binds
				// their Enable to a camera with an index of 0 or more.
				btnGammaOff.Enable = false;
				GammaStep.Enable = false;
				Red.Enable = false;
				Green.Enable = false;
				Blue.Enable = false;
				Master.Enable = false;

				// The radio item hides its label through its own LabelVisibility property, the
				// other items through their LabelControl element.
				btnGammaOff.LabelVisibility = Visibility.Collapsed;
				GammaStep.LabelControl.Visibility = Visibility.Collapsed;
				Red.LabelControl.Visibility = Visibility.Collapsed;
				Blue.LabelControl.Visibility = Visibility.Collapsed;
				Green.LabelControl.Visibility = Visibility.Collapsed;
				Master.LabelControl.Visibility = Visibility.Collapsed;

				// Set last, after the controls are configured; Uninitialize checks this flag to
				// decide whether there is anything to undo.
				IsInitializedPrmCtrl = true;
			}
		}
		#endregion

		#region アンイニシャライズ
		/// <summary>
		/// アンイニシャライズ
		/// </summary>
		public void Uninitialize()
		{
			if (IsInitializedPrmCtrl)
			{
				// Cleared before SetCameraNo(-1) runs; the queued binding steps test m_cameraNo >=
				// 0 before reading m_cna, so with -1 none of them touches it.
				m_cna = null; // cnaクラス
				this.SetCameraNo(-1);
				IsInitializedPrmCtrl = false;
			}
		}
		#endregion

		#region cnaクラス取得
		/// <summary>
		/// Cnaクラス取得
		/// </summary>
		/// <returns>Cnaクラス</returns>
		public Cnalib GetCna()
		{
			// Returns null before Initialize and again after Uninitialize.
			return m_cna;
		}
		#endregion

		#region パレットコントロールの名前を取得
		/// <summary>
		/// パレットコントロールの名前を取得
		/// </summary>
		/// <returns>パレットコントロールの名前</returns>
		public string GetPanelName()
		{
			return "Gamma";
		}
		#endregion

		#region パネルID取得
		/// <summary>
		/// パネルIDを取得
		/// </summary>
		/// <returns>パネルID</returns>
		public PanelId GetPanelId()
		{
			return PanelId.PI_OVERVIEW_GAMMA;
		}
		#endregion

		#region カメラ番号取得
		/// <summary>
		/// カメラ番号取得。0〜3 : CP850#1〜#4を示す。
		/// -1の場合はすべてのプロジェクタに対する処理を指示する。
		/// </summary>
		/// <returns>カメラ番号</returns>
		public int GetCameraNo()
		{
			// Holds -1 until a camera is selected and again after Uninitialize.
			return m_cameraNo;
		}
		#endregion

		#region カメラ番号設定
		/// <summary>
		/// カメラ番号設定。
		/// 0〜3 : CP850#1〜#4を示す。
		/// -1の場合はすべてのプロジェクタに対する処理を指示する。
		/// </summary>
		/// <param name="cameraNo">カメラ番号</param>
		public void SetCameraNo(int cameraNo)
		{
			// Stored first because the queued steps below read this field when they run, not when
			// they are queued: after two quick calls both sets of steps bind to the latest camera,
			// and a later -1 makes them all skip.
			m_cameraNo = cameraNo;

			// Every control stays disabled until the rebuilt Enable bindings below supply values;
			// with -1 they stay disabled.
			btnGammaOff.Enable = false;
			GammaStep.Enable = false;
			Red.Enable = false;
			Green.Enable = false;
			Blue.Enable = false;
			Master.Enable = false;

			// Each value binding and Enable multi-binding is cleared only if one is present, so
			// the first call, with nothing bound, passes through. The value bindings sit on the
			// inner TextBoxControl, not on the item control itself.
			if (BindingOperations.IsDataBound(btnGammaOff, MsuRadioItemControl.StateProperty))
			{
				BindingOperations.ClearBinding(btnGammaOff, MsuRadioItemControl.StateProperty);
			}
			if (BindingOperations.IsDataBound(btnGammaOff, MsuRadioItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(btnGammaOff, MsuRadioItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(GammaStep.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(GammaStep.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(GammaStep, MsuNormalItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(GammaStep, MsuNormalItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(Red.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(Red.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(Red, MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(Red, MsuAnalogItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(Green.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(Green.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(Green, MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(Green, MsuAnalogItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(Blue.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(Blue.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(Blue, MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(Blue, MsuAnalogItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(Master.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(Master.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(Master, MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(Master, MsuAnalogItemControl.EnableProperty);
			}

			// The binding work is queued to a pool thread, which hands each of the six steps back
			// to the UI thread with a synchronous Dispatcher.Invoke, since bindings on these
			// controls must be set on their owning thread. SetCameraNo therefore returns before
			// the new bindings exist.
			ThreadPool.QueueUserWorkItem
			(
				delegate(object obj)
				{
					// GammaOffボタン
					Dispatcher.Invoke
					(
						new System.Action(delegate()
						{
							// Requires Initialize to have set m_cna, and m_cameraNo to be a valid
							// index into m_cna.CnaValueArray, whose entry is the source for every
							// binding in these steps.
							if (this.m_cameraNo >= 0)
							{
								Binding gammaOnBinding = new Binding("GammaOn");
								gammaOnBinding.Source = m_cna.CnaValueArray[m_cameraNo];
								gammaOnBinding.Mode = BindingMode.OneWay;
								// GammaOn sets the radio State through
								// CnaBoolValueToRadioStateConverter. The binding is one-way, so a
								// click changes the camera only through
								// btnGammaOff_RadioButtonClick.
								gammaOnBinding.Converter = new CnaBoolValueToRadioStateConverter();
								BindingOperations.SetBinding(btnGammaOff, MsuRadioItemControl.StateProperty, gammaOnBinding);

								// Enable comes from the six source values that
								// AddBindingCollection gathers, with GammaOn last;
								// EnableMultiValueConverter turns them into the enable state.
								MultiBinding mutilBinding = new MultiBinding();
								Collection<BindingBase> bindthem = mutilBinding.Bindings;
								AddBindingCollection(bindthem, "GammaOn");
								mutilBinding.Converter = new EnableMultiValueConverter();
								mutilBinding.Mode = BindingMode.OneWay;
								BindingOperations.SetBinding(btnGammaOff, MsuRadioItemControl.EnableProperty, mutilBinding);
							}
						}));
					// 補正ステップ
					Dispatcher.Invoke
					(
						new System.Action(delegate()
						{
							if (this.m_cameraNo >= 0)
							{
								Binding gammaStepBinding = new Binding("GammaStep");
								gammaStepBinding.Source = m_cna.CnaValueArray[m_cameraNo];
								gammaStepBinding.Mode = BindingMode.OneWay;
								// The step byte is shown as text through
								// ByteToMasterGammaSelectConverter.
								gammaStepBinding.Converter = new ByteToMasterGammaSelectConverter();
								BindingOperations.SetBinding(GammaStep.TextBoxControl, TextBox.TextProperty, gammaStepBinding);

								MultiBinding mutilBinding = new MultiBinding();
								Collection<BindingBase> bindthem = mutilBinding.Bindings;
								AddBindingCollection(bindthem, "GammaStep");
								mutilBinding.Converter = new EnableMultiValueConverter();
								mutilBinding.Mode = BindingMode.OneWay;
								BindingOperations.SetBinding(GammaStep, MsuNormalItemControl.EnableProperty, mutilBinding);
							}
						}));
					// 調整値(R)
					Dispatcher.Invoke
					(
						new System.Action(delegate()
						{
							if (this.m_cameraNo >= 0)
							{
								Binding redBinding = new Binding("AbsoluteGammaR");
								redBinding.Source = m_cna.CnaValueArray[m_cameraNo];
								redBinding.Mode = BindingMode.OneWay;
								// R, G, B and Master all display through
								// ShortToNormalPaintDataConverter; the colour channels show the
								// AbsoluteGamma properties, while Master shows GammaMaster.
								redBinding.Converter = new ShortToNormalPaintDataConverter();
								BindingOperations.SetBinding(Red.TextBoxControl, TextBox.TextProperty, redBinding);

								MultiBinding mutilBinding = new MultiBinding();
								Collection<BindingBase> bindthem = mutilBinding.Bindings;
								AddBindingCollection(bindthem, "AbsoluteGammaR");
								mutilBinding.Converter = new EnableMultiValueConverter();
								mutilBinding.Mode = BindingMode.OneWay;
								BindingOperations.SetBinding(Red, MsuAnalogItemControl.EnableProperty, mutilBinding);
							}
						}));
					// 調整値(G)
					Dispatcher.Invoke
					(
						new System.Action(delegate()
						{
							if (this.m_cameraNo >= 0)
							{
								Binding greenBinding = new Binding("AbsoluteGammaG");
								greenBinding.Source = m_cna.CnaValueArray[m_cameraNo];
								greenBinding.Mode = BindingMode.OneWay;
								greenBinding.Converter = new ShortToNormalPaintDataConverter();
								BindingOperations.SetBinding(Green.TextBoxControl, TextBox.TextProperty, greenBinding);

								MultiBinding mutilBinding = new MultiBinding();
								Collection<BindingBase> bindthem = mutilBinding.Bindings;
								AddBindingCollection(bindthem, "AbsoluteGammaG");
								mutilBinding.Converter = new EnableMultiValueConverter();
								mutilBinding.Mode = BindingMode.OneWay;
								BindingOperations.SetBinding(Green, MsuAnalogItemControl.EnableProperty, mutilBinding);
							}
						}));
					// 調整値(B)
					Dispatcher.Invoke
					(
						new System.Action(delegate()
						{
							if (this.m_cameraNo >= 0)
							{
								Binding blueBinding = new Binding("AbsoluteGammaB");
								blueBinding.Source = m_cna.CnaValueArray[m_cameraNo];
								blueBinding.Mode = BindingMode.OneWay;
								blueBinding.Converter = new ShortToNormalPaintDataConverter();
								BindingOperations.SetBinding(Blue.TextBoxControl, TextBox.TextProperty, blueBinding);

								MultiBinding mutilBinding = new MultiBinding();
								Collection<BindingBase> bindthem = mutilBinding.Bindings;
								AddBindingCollection(bindthem, "AbsoluteGammaB");
								mutilBinding.Converter = new EnableMultiValueConverter();
								mutilBinding.Mode = BindingMode.OneWay;
								BindingOperations.SetBinding(Blue, MsuAnalogItemControl.EnableProperty, mutilBinding);
							}
						}));
					// Master
					Dispatcher.Invoke
					(
						new System.Action(delegate()
						{
							if (this.m_cameraNo >= 0)
							{
								Binding masterBinding = new Binding("GammaMaster");
								masterBinding.Source = m_cna.CnaValueArray[m_cameraNo];
								masterBinding.Mode = BindingMode.OneWay;
								masterBinding.Converter = new ShortToNormalPaintDataConverter();
								BindingOperations.SetBinding(Master.TextBoxControl, TextBox.TextProperty, masterBinding);

								MultiBinding mutilBinding = new MultiBinding();
								Collection<BindingBase> bindthem = mutilBinding.Bindings;
								AddBindingCollection(bindthem, "GammaMaster");
								mutilBinding.Converter = new EnableMultiValueConverter();
								mutilBinding.Mode = BindingMode.OneWay;
								BindingOperations.SetBinding(Master, MsuAnalogItemControl.EnableProperty, mutilBinding);
							}
						}));
				}
			);
		}
		/// <summary>
		/// Adds one-way bindings to the selected camera's Connect, CameraPower, ReservePanelActive,
		/// Parallel and ReserveIrisMbActive, in that fixed order, then the control's own value if
		/// propertyName is not empty. EnableMultiValueConverter receives the values by position, so
		/// reordering the adds changes what it sees at each index. With m_cameraNo below 0, nothing
		/// is added.
		/// </summary>
		private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
		{
			if (m_cameraNo >= 0)
			{
				Binding cameraConnect = new Binding("Connect");
				cameraConnect.Source = m_cna.CnaValueArray[m_cameraNo];
				cameraConnect.Mode = BindingMode.OneWay;
				bindings.Add(cameraConnect);

				Binding cameraPower = new Binding("CameraPower");
				cameraPower.Source = m_cna.CnaValueArray[m_cameraNo];
				cameraPower.Mode = BindingMode.OneWay;
				bindings.Add(cameraPower);

				Binding reservePanelActive = new Binding("ReservePanelActive");
				reservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
				reservePanelActive.Mode = BindingMode.OneWay;
				bindings.Add(reservePanelActive);

				Binding parallel = new Binding("Parallel");
				parallel.Source = m_cna.CnaValueArray[m_cameraNo];
				parallel.Mode = BindingMode.OneWay;
				bindings.Add(parallel);

				Binding reserveIrisMbActive = new Binding("ReserveIrisMbActive");
				reserveIrisMbActive.Source = m_cna.CnaValueArray[m_cameraNo];
				reserveIrisMbActive.Mode = BindingMode.OneWay;
				bindings.Add(reserveIrisMbActive);

				if (!string.IsNullOrEmpty(propertyName))
				{
					Binding valueBinding = new Binding(propertyName);
					valueBinding.Source = m_cna.CnaValueArray[m_cameraNo];
					valueBinding.Mode = BindingMode.OneWay;
					bindings.Add(valueBinding);
				}
			}
		}
		#endregion
		
		#endregion
		#endregion

		#region private メソッド

		#region GammaOff ON/OFF
		/// <summary>
		///  GammaOff ON/OFF
		/// </summary>
		/// <param name="on_off">ON/OFF</param>
		private void btnGammaOff_RadioButtonClick(bool on_off)
		{
			// on_off is passed through unchanged as the new gamma on state, with
			// CommandModifier.CM_ABS, to m_cna.AllOn.
			m_cna.SendGammaOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
		}
		#endregion

		#region 補正ステップ
		/// <summary>
		/// 補正ステップ
		/// </summary>
		/// <param name="value">
		/// 値
		/// 正の整数の場合はdec
		/// 負の整数の場合はinc
		/// </param>
		private void GammaStep_ChangeRel(short value)
		{
			// Only the sign of value is used: 5 sends step code 128, while 0 or -5 sends 64, so
			// zero goes the same way as a negative value.
			if ( 0 < value )
			{
				m_cna.SendGammaStepCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
			}
			else
			{
				m_cna.SendGammaStepCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
			}
		}
		#endregion

		#region Master 増減
		/// <summary>
		/// Master 増減
		/// </summary>
		/// <param name="value">増減値</param>
		private void Master_ChangeRel(short value)
		{
			// value is sent unchanged with CommandModifier.CM_REL, so -3 asks for a change of -3
			// rather than setting master to -3.
			m_cna.SendGammaMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}
		#endregion

		#region Master クリア
		/// <summary>
		/// Master クリア
		/// </summary>
		private void Master_Clear()
		{
			// The value argument is 0; it is the Clear modifier that separates this call from
			// Master_ChangeRel.
			m_cna.SendGammaMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}
		#endregion

		#region R 増減
		/// <summary>
		/// R増減
		/// </summary>
		/// <param name="value">増減値</param>
		private void Red_ChangeRel(short value)
		{
			// Two commands in order: the step as a Delta on gamma R, then a zero Delta on absolute
			// gamma R, the property that the Red control displays.
			m_cna.SendGammaRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
			m_cna.SendAbsoluteGammaRCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false);
		}
		#endregion

		#region R 設定
		/// <summary>
		/// R 設定
		/// </summary>
		/// <param name="value">設定値</param>
		private void Red_ChangeAbs(short value)
		{
		}
		#endregion

		#region R クリア
		/// <summary>
		/// R クリア
		/// </summary>
		private void Red_Clear()
		{
			m_cna.SendGammaRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}
		#endregion

		#region G 増減
		/// <summary>
		/// G増減
		/// </summary>
		/// <param name="value">増減値</param>
		private void Green_ChangeRel(short value)
		{
			// Same two-command pattern as Red_ChangeRel: the step as a Delta on gamma G, then a
			// zero Delta on absolute gamma G, which the Green control displays.
			m_cna.SendGammaGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
			m_cna.SendAbsoluteGammaGCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false);
		}
		#endregion

		#region G 設定
		/// <summary>
		/// G 設定
		/// </summary>
		/// <param name="value">設定値</param>
		private void Green_ChangeAbs(short value)
		{
		}
		#endregion

		#region G クリア
		/// <summary>
		/// G クリア
		/// </summary>
		private void Green_Clear()
		{
			m_cna.SendGammaGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}
		#endregion

		#region B 増減
		/// <summary>
		/// B増減
		/// </summary>
		/// <param name="value">増減値</param>
		private void Blue_ChangeRel(short value)
		{
			// Same two-command pattern for blue: the step as a Delta on gamma B, then a zero Delta
			// on absolute gamma B, the property the Blue control displays.
			m_cna.SendGammaBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
			m_cna.SendAbsoluteGammaBCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false);
		}
		#endregion

		#region B 設定
		/// <summary>
		/// B 設定
		/// </summary>
		/// <param name="value">設定値</param>
		private void Blue_ChangeAbs(short value)
		{
			// Unlike Blue_ChangeRel, this sets gamma B directly with CommandModifier.CM_ABS and sends
			// no absolute gamma B command.
			m_cna.SendGammaBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}
		#endregion

		#region B クリア
		/// <summary>
		/// B クリア
		/// </summary>
		private void Blue_Clear()
		{
			m_cna.SendGammaBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}
		#endregion

		#region パネルクリア
		/// <summary>
		/// Asks for confirmation in an OK/Cancel box whose caption and message come from
		/// application resources. Only OK clears Master, R, G and B in that order, with an 18 ms
		/// Thread.Sleep between commands that pauses the calling thread. Any other result sends
		/// nothing.
		/// </summary>
		private void ClearPanel()
		{
			string title = (string)Application.Current.FindResource("AllClearCaption");
			MessageBoxResult ret = MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), title, MessageBoxButton.OKCancel);

			if (ret == MessageBoxResult.OK)
			{
				Master_Clear();

				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

				Red_Clear();

				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

				Green_Clear();

				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

				Blue_Clear();
			}
		}
		#endregion
		#endregion
	}
}
