/*
 * Builds one camera tile and, in the constructor, binds it through value converters to three
 * sources: one entry of the Cnalib value array, the msu object and the App. Those bindings drive
 * the button's enabled state and style, the panel background, the call border, and four properties
 * on the control itself: Tally, Auto, Connection and Cable. Each of these four properties has a
 * change callback that paints the named indicator elements with brushes and text. Button presses,
 * the context menu and two routed commands all end in FireCameraSelected, which raises
 * CameraSelected with the camera number and two flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuCameraPanel
{
	/// <summary>
	/// MsuCameraPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuCameraPanelControl : UserControl
	{
		#region Field

		/// <summary>
		/// CNAライブラリのインスタンスを保持
		/// </summary>
		private Cnalib m_cna = null;

		/// <summary>
		/// MSUリソースの参照を保持
		/// </summary>
		private object m_msu = null;

		/// <summary>
		/// カメラ切替ボタンの番号
		/// </summary>
		private int m_cameraButtonNo = -1;

		#endregion

		#region Property

		/// <summary>
		/// このコントロールのカメラ切替ボタンの番号を取得する
		/// </summary>
		public int CameraButtonNo { get { return this.m_cameraButtonNo; } }

		/// <summary>
		/// カメラ切替ボタンを取得する
		/// </summary>
		public Button CameraSelectButton { get { return this.btnCamNo; } }

		#endregion

		#region constructor

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="cna">CNAライブラリのインスタンス</param>
		/// <param name="msu">MSUリソースの参照</param>
		/// <param name="cameraNo">カメラ切替ボタンの番号</param>
		public MsuCameraPanelControl(Cnalib cna, object msu, int cameraNo)
		{
			// Must run before anything else here, because the named elements such as btnCamNo,
			// bdrMain and the indicator borders are created by it and are null until it returns.
			InitializeComponent();

			// A negative number leaves the tile as loaded from markup: no text on the button, no
			// bindings, m_cna and m_msu left null, and CameraButtonNo still -1.
			if (cameraNo < 0) return;

			// The cast requires Application.Current to be this program's App class; the instance
			// is used below as the source of the AllTargetVisiblity binding.
			App curApp = (App)Application.Current;

			// 引数をフィールドへ格納する
			this.m_cna = cna;
			// m_msu is only ever used as a binding source, so WPF looks up MsuCameraNo on it by
			// name at run time; a missing property shows up as a binding error rather than an
			// exception.
			this.m_msu = msu;
			// The number is both the index into m_cna.CnaValueArray used by every binding and
			// handler below and the converter parameter, so it must be a valid index into that
			// array.
			this.m_cameraButtonNo = cameraNo;

			// カメラ切替ボタンのContentへカメラ切替ボタン番号を格納する
			this.btnCamNo.Content = this.m_cameraButtonNo.ToString();

			// Backgroundプロパティへカメラ切替ボタン番号によって、
			// Control内リソースディクショナリに定義されている
			// brushCamSelOff(カメラ切替ボタンOFF時背景色)かbrushCamSelOn(カメラ切替ボタンON時背景色)を
			// bindする
			Binding bgBind = new Binding("MsuCameraNo");
			// The background follows MsuCameraNo, and the converter also receives this tile's
			// number as its parameter, so the same selected number can give each tile a different
			// brush.
			bgBind.Source = this.m_msu;
			bgBind.Converter = new CameraSelectPanelBackgroundConverter();
			bgBind.ConverterParameter = this.m_cameraButtonNo;
			bgBind.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this.bdrMain, Border.BackgroundProperty, bgBind);

			// IsEnabledプロパティへカメラ切替ボタン番号によって、CNAライブラリの通信状態(On/Off)にて変化する
			// bindする
			Binding enabledBind = new Binding("Connect");
			// The source is the array entry as it is at construction, so if that slot were later
			// replaced by another object, this binding and every one below would keep following
			// the old entry. While Connect is false the button is disabled, which in WPF also
			// blocks its clicks and, by default, its context menu.
			enabledBind.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			enabledBind.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this.btnCamNo, IsEnabledProperty, enabledBind);

			//----------------------------------------
			//  カメラ切り替えボタンのデザインバインド
			//----------------------------------------
			if (BindingOperations.IsDataBound(this.btnCamNo, Button.StyleProperty))
			{
				// SetBinding below would replace an existing binding on Style anyway; the same
				// check-and-clear step comes before each multi-binding in this constructor.
				BindingOperations.ClearBinding(this.btnCamNo, Button.StyleProperty);
			}
			// An IMultiValueConverter receives the values as an array in the order the child
			// bindings are added. The order Connect, AllOn, MsuCameraNo, AllTargetVisiblity must
			// therefore match what the converter reads at each position.
			MultiBinding camButtonStyleBind = new MultiBinding();
			Collection<BindingBase> camSelBinds = camButtonStyleBind.Bindings;
			// カメラの接続状態
			Binding c1 = new Binding("Connect");
			c1.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c1.Mode = BindingMode.OneWay;
			camSelBinds.Add(c1);
			// AllOn
			Binding c2 = new Binding("AllOn");
			// AllOn is read from the library object itself rather than the camera entry, so one
			// change there restyles every tile at once.
			c2.Source = this.m_cna;
			c2.Mode = BindingMode.OneWay;
			camSelBinds.Add(c2);
			// カメラの選択状態
			Binding c3 = new Binding("MsuCameraNo");
			// This is the same MsuCameraNo source as the background binding, so selecting a camera
			// restyles the button and repaints the panel together.
			c3.Source = this.m_msu;
			c3.Mode = BindingMode.OneWay;
			camSelBinds.Add(c3);
			//AllTargetVisiblity
			Binding c4 = new Binding("AllTargetVisiblity");
			// A OneWay binding to the App instance only updates when App raises a change
			// notification for AllTargetVisiblity; otherwise the button keeps the style computed
			// here.
			c4.Source = curApp;
			c4.Mode = BindingMode.OneWay;
			camSelBinds.Add(c4);

			camButtonStyleBind.Converter = new CameraNoButtonStyleAllTargetMultiValueConverter();
			// The parameter carries this tile's number into the converter; apart from the Connect
			// entry, it is the only input that differs between tiles.
			camButtonStyleBind.ConverterParameter = this.m_cameraButtonNo;
			camButtonStyleBind.Mode = BindingMode.OneWay;
			// Setting Style directly in code later would drop this binding, since a local value
			// replaces a OneWay binding.
			BindingOperations.SetBinding(this.btnCamNo, Button.StyleProperty, camButtonStyleBind);
			
			//----------------------------------------
			//  カメラ着呼インジケーター
			//----------------------------------------
			if (BindingOperations.IsDataBound(this.lblCall, Border.BorderBrushProperty))
			{
				BindingOperations.ClearBinding(this.lblCall, Border.BorderBrushProperty);
			}
			// The call border brush comes straight from the converter, fed Connect and Call in
			// that order; no change callback is involved.
			MultiBinding callIndicatorBind = new MultiBinding();
			Collection<BindingBase> callBinds = callIndicatorBind.Bindings;
			// カメラの接続状態
			Binding c5 = new Binding("Connect");
			c5.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c5.Mode = BindingMode.OneWay;
			callBinds.Add(c5);
			// カメラの着呼状態
			Binding c6 = new Binding("Call");
			c6.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c6.Mode = BindingMode.OneWay;
			callBinds.Add(c6);
			// The converter must return a Brush, because nothing else in this control paints the
			// call border.
			callIndicatorBind.Converter = new CallIndicatorBgMultiValueConverter();
			callIndicatorBind.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this.lblCall, Border.BorderBrushProperty, callIndicatorBind);

			//----------------------------------------
			//  カメラタリーインジケーター
			//----------------------------------------
			if (BindingOperations.IsDataBound(this, TallyProperty))
			{
				// Tally, Auto, Connection and Cable are bound as values on the control itself, and
				// their change callbacks further down do the painting. The converters therefore
				// return a byte or a status, not brushes.
				BindingOperations.ClearBinding(this, TallyProperty);
			}
			// The inputs are Connect, TallyR, TallyG and TallyY in that order, and the converter's
			// result must be a value the byte-typed Tally property accepts.
			MultiBinding tallyIndicatorBind = new MultiBinding();
			Collection<BindingBase> tallyBinds = tallyIndicatorBind.Bindings;
			// カメラの接続状態
			Binding c7 = new Binding("Connect");
			c7.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c7.Mode = BindingMode.OneWay;
			tallyBinds.Add(c7);
			// RAW
			Binding c8 = new Binding("TallyR");
			c8.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c8.Mode = BindingMode.OneWay;
			tallyBinds.Add(c8);
			// GLOW
			Binding c9 = new Binding("TallyG");
			c9.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c9.Mode = BindingMode.OneWay;
			tallyBinds.Add(c9);
			// YLOW
			Binding c10 = new Binding("TallyY");
			c10.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c10.Mode = BindingMode.OneWay;
			tallyBinds.Add(c10);
			tallyIndicatorBind.Converter = new TallyMultiValueConverter();
			tallyIndicatorBind.Mode = BindingMode.OneWay;
			// OnTallyChanged runs only when the converted byte differs from the current value, and
			// that includes the comparison against the default 0 at startup.
			BindingOperations.SetBinding(this, MsuCameraPanelControl.TallyProperty, tallyIndicatorBind);

			//----------------------------------------
			//  加減算オート
			//----------------------------------------
			if (BindingOperations.IsDataBound(this, MsuCameraPanelControl.AutoProperty))
			{
				BindingOperations.ClearBinding(this, MsuCameraPanelControl.AutoProperty);
			}
			// There are ten inputs: Connect first, then nine per-camera auto values. The converter
			// turns them into one AutoStatus, and OnAutoChanged reads only its m_connect, m_valid,
			// m_stat and m_label fields.
			MultiBinding autoIndicatorBind = new MultiBinding();
			Collection<BindingBase> autoBinds = autoIndicatorBind.Bindings;
			// カメラの接続状態
			Binding c20 = new Binding("Connect");
			c20.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c20.Mode = BindingMode.OneWay;
			autoBinds.Add(c20);
			// カメラ64bit_WORD04_W0指
			Binding c21 = new Binding("BlackABB");
			c21.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c21.Mode = BindingMode.OneWay;
			autoBinds.Add(c21);

			Binding c22 = new Binding("WhiteAWB");
			c22.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c22.Mode = BindingMode.OneWay;
			autoBinds.Add(c22);

			Binding c23 = new Binding("Skindetail1AutoHueCh");
			c23.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c23.Mode = BindingMode.OneWay;
			autoBinds.Add(c23);

			Binding c24 = new Binding("Skindetail2AutoHueCh");
			c24.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c24.Mode = BindingMode.OneWay;
			autoBinds.Add(c24);

			Binding c25 = new Binding("Skindetail3AutoHueCh");
			c25.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c25.Mode = BindingMode.OneWay;
			autoBinds.Add(c25);

			Binding c26 = new Binding("ModeLevel");
			c26.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c26.Mode = BindingMode.OneWay;
			autoBinds.Add(c26);

			Binding c27 = new Binding("WhiteShadingAutoWhiteShading");
			c27.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c27.Mode = BindingMode.OneWay;
			autoBinds.Add(c27);

			Binding c28 = new Binding("BlackShadingAutoBlackShading");
			c28.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c28.Mode = BindingMode.OneWay;
			autoBinds.Add(c28);

			Binding c29 = new Binding("ReferenceStore");
			c29.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c29.Mode = BindingMode.OneWay;
			autoBinds.Add(c29);

			// Inserting or moving any of the ten child bindings above shifts every later position
			// this converter reads.
			autoIndicatorBind.Converter = new MultiIndicatorMultiValueConverter();
			autoIndicatorBind.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this, MsuCameraPanelControl.AutoProperty, autoIndicatorBind);

			//----------------------------------------
			//  接続インジケータ
			//----------------------------------------
			if (BindingOperations.IsDataBound(this, ConnectionProperty))
			{
				BindingOperations.ClearBinding(this, ConnectionProperty);
			}
			// Connect, PanelActive, ReservePanelActive and Parallel, in this order, are reduced to
			// one byte, which OnConnectionChanged maps to the text and colour of the connection
			// indicator.
			MultiBinding connectionIndicatorBind = new MultiBinding();
			Collection<BindingBase> conBinds = connectionIndicatorBind.Bindings;
			// カメラの通信状態
			Binding c11 = new Binding("Connect");
			c11.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c11.Mode = BindingMode.OneWay;
			conBinds.Add(c11);
			// カメラの操作権(Active)
			Binding c12 = new Binding("PanelActive");
			c12.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c12.Mode = BindingMode.OneWay;
			conBinds.Add(c12);
			// カメラの操作権(Reserv)
			Binding c13 = new Binding("ReservePanelActive");
			c13.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c13.Mode = BindingMode.OneWay;
			conBinds.Add(c13);
			// カメラの操作権(Parallel)
			Binding c14 = new Binding("Parallel");
			c14.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c14.Mode = BindingMode.OneWay;
			conBinds.Add(c14);
			connectionIndicatorBind.Converter = new ConnectionIndicatorMultiValueConverter();
			connectionIndicatorBind.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this, MsuCameraPanelControl.ConnectionProperty, connectionIndicatorBind);

			//----------------------------------------
			//  ケーブルインジケータ
			//----------------------------------------
			if (BindingOperations.IsDataBound(this, MsuCameraPanelControl.CableProperty))
			{
				BindingOperations.ClearBinding(this, MsuCameraPanelControl.CableProperty);
			}

			// There are thirteen inputs: Connect followed by twelve fibre, LED and diagnosis
			// readings. The converter reduces them to one DiagnosisStatus for OnCableChanged, so
			// adding or moving a reading shifts every later position it reads.
			MultiBinding cableIndicatorBind = new MultiBinding();
			Collection<BindingBase> cableBinds = cableIndicatorBind.Bindings;
			// カメラの通信状態
			Binding c31 = new Binding("Connect");
			c31.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c31.Mode = BindingMode.OneWay;
			cableBinds.Add(c31);
			// CCU Fiber
			Binding c32 = new Binding("CcuFiber");
			c32.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c32.Mode = BindingMode.OneWay;
			cableBinds.Add(c32);
			// 総合判定
			Binding c33 = new Binding("ChuCableDiagnosisStatus");
			c33.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c33.Mode = BindingMode.OneWay;
			cableBinds.Add(c33);
			// SDI Tx
			Binding c34 = new Binding("CcuCableLedStatusSdi");
			c34.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c34.Mode = BindingMode.OneWay;
			cableBinds.Add(c34);
			// 光 Rx レベル(カメラ)
			Binding c35 = new Binding("ChuCableLedStatusCamLevel");
			c35.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c35.Mode = BindingMode.OneWay;
			cableBinds.Add(c35);
			// 光 Rx 反射量(カメラ)
			Binding c36 = new Binding("ChuCableLedStatusCamReflection");
			c36.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c36.Mode = BindingMode.OneWay;
			cableBinds.Add(c36);
			// カメラ光 Tx レベル(BPU)
			Binding c37 = new Binding("BpuCableLedStatusCamLevel");
			c37.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c37.Mode = BindingMode.OneWay;
			cableBinds.Add(c37);
			// CCU光 Tx レベル(BPU)
			Binding c38 = new Binding("BpuCableLedStatusCcuLevel");
			c38.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c38.Mode = BindingMode.OneWay;
			cableBinds.Add(c38);
			// カメラ光 Tx 反射量(BPU)
			Binding c39 = new Binding("BpuCableLedStatusCamReflection");
			c39.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c39.Mode = BindingMode.OneWay;
			cableBinds.Add(c39);
			// CCU光 Tx 反射量(BPU)
			Binding c40 = new Binding("BpuCableLedStatusCcuReflection");
			c40.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c40.Mode = BindingMode.OneWay;
			cableBinds.Add(c40);
			// CCU光 Tx 反射量(CCU)
			Binding c41 = new Binding("CcuCableLedStatusCcuReflection");
			c41.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c41.Mode = BindingMode.OneWay;
			cableBinds.Add(c41);
			// 光 Rx レベル(CCU)
			Binding c42 = new Binding("CcuCableLedStatusRx");
			c42.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c42.Mode = BindingMode.OneWay;
			cableBinds.Add(c42);
			// CCUモジュール診断
			Binding c43 = new Binding("ChuDiagnosisStatus");
			c43.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c43.Mode = BindingMode.OneWay;
			cableBinds.Add(c43);
			// カメラモジュール診断
			Binding c44 = new Binding("CcuDiagnosisStatus");
			c44.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
			c44.Mode = BindingMode.OneWay;
			cableBinds.Add(c44);

			// Like the other indicator bindings, this one targets a property on the control rather
			// than the cable border, so nothing is painted without OnCableChanged.
			cableIndicatorBind.Converter = new CableLedMultiValueConverter();
			cableIndicatorBind.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this, MsuCameraPanelControl.CableProperty, cableIndicatorBind);
		}

		#endregion

		//カメラ切替ボタンのクリック
		private void btnCamNo_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// クリック時のみカメラ切替処理を実行
			if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click)
				this.FireCameraSelected(m_cameraButtonNo);
		}

		//カメラ切替ボタンのダブルクリック
		private void btnCamNo_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// A double click always requests selection with with_active set, whatever
			// ButtonTrigger is. The presses that make up a double click reach the mouse-down and
			// click paths first, so a plain selection can be raised just before this one.
			this.FireCameraSelected(m_cameraButtonNo, true);
		}

		//カメラ切替ボタンのマウスダウン
		private void btnCamNo_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			// With ButtonTrigger set to MouseDown, selection fires on the left press, before the
			// button's Click. btnCamNo_Click then does nothing because it fires only for the Click
			// trigger, so each press raises a single event either way.
			App curApp = (App)App.Current;
			// 左クリック、カメラ切替トリガーが「mousedown」の時のみカメラ切替処理を実行
			if (e.ChangedButton == MouseButton.Left && curApp.ButtonTrigger == App.ButtonExecType.Down)
				this.FireCameraSelected(m_cameraButtonNo);
			// Focus moves to the button on every press, whichever mouse button was used and
			// whatever the trigger.
			this.btnCamNo.Focus();
		}

		//コンテキストメニューオープン時(Context open時)
		private void btnCamNo_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// Items[0] and Items[1] are the Active and Parallel entries in the order the markup
			// declares them; reordering the menu would put these headers on the wrong items.
			MenuItem mi = this.btnCamNo.ContextMenu.Items[0] as MenuItem;
			if (mi != null)
			{
				// The Active label follows ReservePanelActive, while the Parallel command's
				// CanExecute checks PanelActive instead.
				if (this.m_cna.CnaValueArray[this.CameraButtonNo].ReservePanelActive)
				{
					mi.Header = "Active OFF";
				}
				else
				{
					mi.Header = "Active";
				}
			}

			// Headers are rewritten each time the menu opens, so they show the state read at that
			// moment and do not change while the menu stays open.
			mi = this.btnCamNo.ContextMenu.Items[1] as MenuItem;
			if (mi != null)
			{
				if (this.m_cna.CnaValueArray[this.CameraButtonNo].Parallel)
				{
					mi.Header = "Parallel OFF";
				}
				else
				{
					mi.Header = "Parallel";
				}
			}
		}

		//アクティブ指定でカメラ切換え(実行)
		private void CamselWithActiveCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			//カメラ切替イベントの発火
			this.FireCameraSelected(m_cameraButtonNo, true);
		}

		//アクティブ指定でカメラ切換え(実行可能判断)
		private void CamselWithActiveCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// The Active entry is enabled unconditionally; unlike the Parallel command, no camera
			// state is checked here.
			e.CanExecute = true;
		}

		//パラレル指定でカメラ切替(実行)
		private void CamselWithParallelCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			//カメラ切替イベントの発火
			this.FireCameraSelected(m_cameraButtonNo, false, true);
		}

		//パラレル指定でカメラ切替(実行可能判断)
		private void CamselWithParallelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// All three flags are read fresh from the same array entry the bindings watch, each
			// time WPF re-queries the command.
			bool cameraIsConnect = this.m_cna.CnaValueArray[this.CameraButtonNo].Connect;
			bool cameraIsActive = this.m_cna.CnaValueArray[this.CameraButtonNo].PanelActive;
			bool cameraIsParallel = this.m_cna.CnaValueArray[this.CameraButtonNo].Parallel;

			// The command is enabled only while connected and either already parallel or not
			// active. For example, Connect=true, PanelActive=true, Parallel=false gives false; the
			// same with Parallel=true gives true, and the header then reads Parallel OFF.
			// Connect=false always gives false.
			e.CanExecute = (cameraIsConnect && (cameraIsParallel || (!cameraIsActive) )) ? true : false;
		}

		/// <summary>
		/// カメラ切り替えのデリゲート
		/// </summary>
		/// <param name="cam_no">カメラ番号</param>
		/// <param name="with_active">Active</param>
		/// <param name="with_parallel">Parallel</param>
		public delegate void CameraSelectDelegate(int cam_no, bool with_active, bool with_parallel);

		/// <summary>
		/// カメラ切り替えのイベント
		/// </summary>
		public event CameraSelectDelegate CameraSelected;

		/// <summary>
		/// Every input path ends here. Click and mouse-down send (n,false,false), double click and
		/// the Active command send (n,true,false), and the Parallel command sends (n,false,true),
		/// so this control never sends both flags true.
		/// </summary>
		protected void FireCameraSelected(int cam_no, bool with_active = false, bool with_parallel = false)
		{
			// With no subscriber the request is dropped without any effect.
			if (this.CameraSelected != null)
				this.CameraSelected(cam_no, with_active, with_parallel);
		}

		/// <summary>
		/// アクティブ指定でのカメラ切替コマンド
		/// </summary>
		public static RoutedCommand CamselWithActiveCommand = new RoutedCommand();

		/// <summary>
		/// パラレル指定でのカメラ切替コマンド
		/// </summary>
		public static RoutedCommand CamselWithParallelCommand = new RoutedCommand();

		/// <summary>
		/// タリー ( ON:red,Green,Yellow,  ) OFF:Black の黒
		/// </summary>
		public static readonly DependencyProperty TallyProperty =
			DependencyProperty.Register(
				"Tally",
				typeof(byte),
				typeof(MsuCameraPanelControl),
				new PropertyMetadata(OnTallyChanged)
			);

		//タリーインジケータ
		private static void OnTallyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			// The callback reads the new value back with GetValue, which equals args.NewValue
			// here. It does not run for the initial default of 0, so the tally borders keep their
			// markup look until the converter yields a different byte.
			MsuCameraPanelControl thisInstance = (MsuCameraPanelControl)obj;

			// 1 gives Normal on all three, 2 red, 4 green and 8 yellow, while 6, 10, 12 and 14 mix
			// colours across left, center and right. Any other value, including 0, other odd
			// numbers and anything above 14, shows all three Off. FindResource throws if a named
			// brush is missing from the application resources.
			switch ((byte)obj.GetValue(MsuCameraPanelControl.TallyProperty))
			{
				// タリーOff状態(カメラ出力がOffの時Tally=7が入ってくるが未来のため分けて記述しておく)
				case 0:
				case 3:
				case 5:
				case 7:
				case 9:
				case 11:
				case 13:
				// Because default shares this block, unknown values fall to the Off look instead
				// of keeping the previous colours.
				default:
					thisInstance.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
					thisInstance.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
					thisInstance.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
					thisInstance.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
					thisInstance.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
					thisInstance.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
					break;
				// Only value 1 uses the Normal brush; like every lit case, it switches the borders
				// to the lit shadow brush.
				case 1:
					thisInstance.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
					thisInstance.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
					thisInstance.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
					break;
				case 2:
					thisInstance.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
					thisInstance.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
					thisInstance.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
					break;
				case 4:
					thisInstance.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
					thisInstance.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
					thisInstance.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
					break;
				// 6 is the only mixed value without yellow: red on the left and center, green on
				// the right.
				case 6:
					thisInstance.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
					thisInstance.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
					thisInstance.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
					break;
				case 8:
					thisInstance.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
					thisInstance.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
					thisInstance.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
					break;
				// 10 and 12 keep the center yellow and repeat one colour at both ends, while 14
				// uses three different colours.
				case 10:
					thisInstance.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
					thisInstance.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
					thisInstance.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
					break;
				case 12:
					thisInstance.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
					thisInstance.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
					thisInstance.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
					break;
				case 14:
					thisInstance.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
					thisInstance.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
					thisInstance.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
					break;
			}
		}

		/// <summary>
		/// 加減算オート
		/// </summary>
		public static readonly DependencyProperty AutoProperty =
		   DependencyProperty.Register(
			  "Auto",
			  typeof(AutoStatus),
			  typeof(MsuCameraPanelControl),
			  new PropertyMetadata(OnAutoChanged)
			);

		//加減算オート状態インジケータ
		private static void OnAutoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			// This reads a composite AutoStatus rather than a byte: m_connect decides the border
			// and overall look first, then m_valid and m_stat refine it.
			MsuCameraPanelControl thisInstance = (MsuCameraPanelControl)obj;
			AutoStatus status = (AutoStatus)obj.GetValue(MsuCameraPanelControl.AutoProperty);

			// コネクトON
			if (status.m_connect)
			{
				// The lit border is set whenever connected, even when the status is invalid or
				// idle, so only a disconnect returns it to the Off shadow.
				thisInstance.bdrMulti.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");

				// 状態有効
				if (status.m_valid)
				{
					// Executing, pause and moving show the bare label on red. Error shows the
					// label with " NG" appended on red, so a label X becomes "X NG". Every other
					// status clears the text on Normal.
					switch (status.m_stat)
					{
						// 実行中/一時停止中
						case AutoSetupStatus.AUTO_EXECUTE:
						case AutoSetupStatus.AUTO_STANDBY:
						case AutoSetupStatus.AUTO_BUSY:
							thisInstance.lblMultiContent.Content = status.m_label;
							thisInstance.lblMulti.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
							break;

						// エラー
						case AutoSetupStatus.AUTO_NG:
							thisInstance.lblMultiContent.Content = status.m_label + " NG";
							thisInstance.lblMulti.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
							break;

						// ロック中/未実行/完了
						case AutoSetupStatus.AUTO_STATUS_REQUEST:
						case AutoSetupStatus.AUTO_OK:
						case AutoSetupStatus.AUTO_BREAK:
						// default catches any status not listed, so an unexpected value shows as
						// idle instead of keeping the last label.
						default:
							thisInstance.lblMultiContent.Content = string.Empty;
							thisInstance.lblMulti.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
							break;
					}
				}
				// 状態無効
				else
				{
					// An invalid status is treated like an idle one: the text is cleared and the
					// background is Normal, while the border stays lit.
					thisInstance.lblMultiContent.Content = string.Empty;
					thisInstance.lblMulti.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");					
				}
			}
			// コネクトOFF
			else
			{
				// Being disconnected overrides everything in the status: the text is cleared and
				// both the background and the border use the Off brushes.
				thisInstance.lblMultiContent.Content = string.Empty;
				thisInstance.bdrMulti.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
				thisInstance.lblMulti.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
			}
		}

		/// <summary>
		/// This byte comes from the connection converter and defaults to 0. Since 0 maps to Off and
		/// the callback does not run for the unchanged default, the indicator keeps its markup look
		/// until the byte first changes.
		/// </summary>
		public static readonly DependencyProperty ConnectionProperty =
		   DependencyProperty.Register(
			  "Connection",
			  typeof(byte),
			  typeof(MsuCameraPanelControl),
			  new PropertyMetadata(OnConnectionChanged)
			);

		//接続インジケータ
		private static void OnConnectionChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuCameraPanelControl thisInstance = (MsuCameraPanelControl)obj;

			// 1 shows Passive on yellow, 3 Lock on green, 7 and 15 Active on green, and 9 and 11
			// Parallel on orange. Every other value, listed or not, clears the text and shows Off.
			switch ((byte)obj.GetValue(MsuCameraPanelControl.ConnectionProperty))
			{
				//OD, 1D OFF
				case 0:
				case 2:
				case 8:
				case 10:
				// Because default falls into this Off block, 0, 2, 8, 10 and any unlisted byte all
				// look the same.
				default:
					thisInstance.lblActiveContent.Content = string.Empty;
					thisInstance.lblActive.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
					thisInstance.bdrActive.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
					break;
				//OD Passive
				case 1:
					thisInstance.lblActiveContent.Content = "Passive";
					thisInstance.lblActive.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
					thisInstance.bdrActive.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					break;
				//OD Active、1D Main
				case 7:
				case 15:
					thisInstance.lblActiveContent.Content = "Active";
					thisInstance.lblActive.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
					thisInstance.bdrActive.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					break;
				//OD Lock
				case 3:
					// Lock uses the same green as Active and differs only in its text.
					thisInstance.lblActiveContent.Content = "Lock";
					thisInstance.lblActive.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
					thisInstance.bdrActive.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					break;
				//OD Parallel、1D Reserve、Sub
				case 9:
				case 11:
					thisInstance.lblActiveContent.Content = "Parallel";
					thisInstance.lblActive.Background = (Brush)Application.Current.FindResource("brushIndicatorOrange");
					thisInstance.bdrActive.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					break;
			}
		}

		/// <summary>
		/// Cable indicator's Dependency Property
		/// </summary>
		public static readonly DependencyProperty CableProperty =
		   DependencyProperty.Register(
			  "Cable",
			  typeof(DiagnosisStatus),
			  typeof(MsuCameraPanelControl),
			  new PropertyMetadata(DiagnosisStatus.DIAG_UNDEF, OnCableChanged)
			);

		//ケーブルインジケータ
		private static void OnCableChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuCameraPanelControl thisInstance = (MsuCameraPanelControl)obj;
			// The default metadata value is the status cast from -1, so a fresh control already
			// holds the value the switch maps to Off.
			DiagnosisStatus status = (DiagnosisStatus)obj.GetValue(MsuCameraPanelControl.CableProperty);

			// Adding one shifts the status into cases starting at 0. Status -1 gives case 0, Off;
			// 0 gives case 1, green; 1 and 6 give cases 2 and 7, red; 2 gives case 3, Normal; 5
			// gives case 6, yellow; 3, 4 and anything else give Off.
			switch ((int)status+1)
			{
				//否
				case 0:
				case 4:
				case 5:
				// Because default shares the Off block, any unlisted status also shows Off.
				default:
					thisInstance.bdrCable.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
					thisInstance.lblCable.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
					break;
				//正常
				case 1:
					// Every lit case pairs its colour with the lit shadow border; only the Off
					// block uses the Off shadow.
					thisInstance.bdrCable.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.lblCable.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
					break;
				//故障
				case 2:
				case 7:
					thisInstance.bdrCable.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.lblCable.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
					break;
				//判定中
				case 3:
					thisInstance.bdrCable.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.lblCable.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
					break;
				//未確認
				case 6:
					thisInstance.bdrCable.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
					thisInstance.lblCable.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
					break;
			}
		}
	}
}
