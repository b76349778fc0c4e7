/*
 * Keeps an optical-level panel tied to one camera's data and switches it between a direct layout
 * and a relayed layout. The panel follows the camera number held by the model passed to
 * Initialize. Each change of that number goes through a 10 ms DispatcherTimer, and SetCameraNo
 * then points every label colour, level bar, cable label and reflection label at the entry of
 * m_cna.CnaValueArray for that camera. Two of those bindings feed this control's own dependency
 * properties. DiagnosisStatus sets the border background, and SeparateCameraForm chooses which of
 * the two grids is visible.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Controls.MsuOpticalLevelBar;
using System.Windows.Threading;

namespace Telririx.Controls.MsuTopOpticalLevel
{
    /// <summary>
    /// システムTOPの光レベル表示画面コントロールクラス
    /// </summary>
    public partial class MsuTopOpticalLevelPanelControl : UserControl
    {
		#region 変数

		/// <summary>
		/// 制御情報コントロールクラス
		/// </summary>
		private Cnalib m_cna;

		/// <summary>
		/// 制御画面モデル
		/// </summary>
		private object m_msu;

		/// <summary>
		/// フレーム切り替え用タイマー
		/// </summary>
		private DispatcherTimer m_cameraChangeTimer;

		/// <summary>
		/// カメラ識別番号
		/// </summary>
		int m_cameraNo = -1;
		
		#endregion

		#region 依存関係プロパティ

		/// <summary>
		/// カメラ識別番号
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty =
			DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuTopOpticalLevelPanelControl),
				new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

		/// <summary>
		/// 診断状態
		/// </summary>
		public static readonly DependencyProperty DiagnosisStatusProperty =
			DependencyProperty.Register("DiagnosisStatus", typeof(DiagnosisStatus), typeof(MsuTopOpticalLevelPanelControl),
				new PropertyMetadata(new PropertyChangedCallback(OnDiagnosisStatusChanged)));

		/// <summary>
		/// 個別カメラ形式
		/// </summary>
		public static readonly DependencyProperty SeparateCameraFormProperty =
			DependencyProperty.Register("SeparateCameraForm", typeof(bool), typeof(MsuTopOpticalLevelPanelControl),
				new PropertyMetadata(new PropertyChangedCallback(OnSeparateCameraFormChanged)));

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 標準コンストラクタ
		/// </summary>
		public MsuTopOpticalLevelPanelControl()
        {
            // Only the XAML elements are built here. The timer and the camera binding are created
            // in Initialize, so Initialize must be called before the panel can react to a camera
            // number.
            InitializeComponent();
        }
        #endregion 

		#region 公開処理

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="cna">制御情報オブジェクト</param>
		/// <param name="msu">制御画面モデル</param>
		public void Initialize(Cnalib cna, object msu)
		{
			// Both references are kept for the life of the control. m_cna is indexed on every
			// camera change by SetCameraNo, and m_msu is the source of the camera-number binding
			// set up below.
			m_cna = cna;
			m_msu = msu;

			// カメラ切り替え抑止タイマ用意
			m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
			// The timer is created but not started. OnCameraNoChanged starts it, and the tick
			// handler stops it again, so each burst of camera changes produces one tick.
			m_cameraChangeTimer.Tick += new System.EventHandler(CameraChangeTimer_Tick);
			// With 10 ms, a change from camera 2 to camera 5 is rebound about 10 ms after the
			// model reports 5, on the dispatcher rather than inside the property-change callback.
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			// カメラ切り替えバインディング
			Binding bind = new Binding("MsuCameraNo");
			// The timer must exist before this binding is set. SetBinding can push the model's
			// current number at once, and that runs OnCameraNoChanged, which uses
			// m_cameraChangeTimer.
			bind.Source = m_msu;
			bind.Mode = BindingMode.OneWay;
			// The binding is OneWay, so the panel only follows the model's MsuCameraNo and never
			// writes a number back to it.
			BindingOperations.SetBinding(this, CameraNoProperty, bind);

		}

		/// <summary>
		/// カメラ番号を返す
		/// </summary>
		public int GetCameraNo()
		{
			// Returns the number last passed to SetCameraNo. It stays -1 from construction until
			// the first timer tick, even after the model already holds a number.
			return m_cameraNo;
		}


		/// <summary>
		/// カメラ識別番号変更時の変更通知
		/// </summary>
		/// <param name="obj">依存関係オブジェクト</param>
		/// <param name="args">プロパティ変更時のイベントデータ</param>
		static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			// The property is registered only on this class, so obj is this control and the cast
			// yields it. Reading GetValue gives the same number as args.NewValue.
			var ss = obj as MsuTopOpticalLevelPanelControl;
			int NewCamNo = (int)obj.GetValue(CameraNoProperty);

			// The pending number lives only in Tag, and the tick reads Tag when it fires. If the
			// number goes 5 then 7 before the tick, only camera 7 is bound.
			ss.m_cameraChangeTimer.Tag = NewCamNo;
			ss.m_cameraChangeTimer.Start();

		}


		/// <summary>
		/// 診断状態変更時の変更通知
		/// </summary>
		/// <param name="obj">依存関係オブジェクト</param>
		/// <param name="args">プロパティ変更時のイベントデータ</param>
		static void OnDiagnosisStatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var opticalLevelPanel = obj as MsuTopOpticalLevelPanelControl;
			DiagnosisStatus diagnosisStatus = (DiagnosisStatus)obj.GetValue(DiagnosisStatusProperty);
			// The status comes from the DiagnosisStatusMultiValueConverter binding made in
			// SetCameraNo. Only the border background changes here; the bars and labels keep their
			// own bindings.
			switch (diagnosisStatus)
			{
				// DIAG_NG falls through to the next case, so both it and DIAG_ALL_REQ
				// use the warning brush.
				case DiagnosisStatus.DIAG_NG:
				//CCU単独の場合ケーブル判定の骨組みは表現する
				case DiagnosisStatus.DIAG_ALL_REQ:
					opticalLevelPanel.bdPanel.Background =
						(SolidColorBrush)Application.Current.FindResource("LevelWarningOnBrush");
					break;
				//CCU単独の場合の警告レベル3の判定の骨組みは表示する
				case DiagnosisStatus.DIAG_CARE:
					// DIAG_CARE alone gets the care brush.
					opticalLevelPanel.bdPanel.Background =
						(SolidColorBrush)Application.Current.FindResource("LevelCareOnBrush");
					break;
				default:
					// Any other status, including the default value before the first binding,
					// restores the normal expander background. FindResource throws if a key is
					// missing from the application resources.
					opticalLevelPanel.bdPanel.Background =
						(SolidColorBrush)Application.Current.FindResource("brushExpanderBackground");
					break;
			}
		}
		
		/// <summary>
		/// 個別カメラ形式変更時の変更通知
		/// </summary>
		/// <param name="obj">依存関係オブジェクト</param>
		/// <param name="args">プロパティ変更時のイベントデータ</param>
		static void OnSeparateCameraFormChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			// WPF calls this only when the computed value differs from the previous one, and the
			// value comes from the OpticalLevelBarTypeMultiValueConverter binding in SetCameraNo.
			var opticalLevelPanel = obj as MsuTopOpticalLevelPanelControl;
			bool separateCameraForm = (bool)obj.GetValue(SeparateCameraFormProperty);
			// True shows the relayed grid of mini bars with its four arrows and four reflection
			// labels. False shows the direct grid with two full bars. Exactly one grid is left
			// visible after either branch.
			if (separateCameraForm)
			{
				//隔離カメラ用表示に切り替える
				opticalLevelPanel.NomalLevel.Visibility = Visibility.Collapsed;
				opticalLevelPanel.MinilLevel.Visibility = Visibility.Visible;
			}
			else
			{
				//通常カメラ用表示に切り替える
				opticalLevelPanel.MinilLevel.Visibility = Visibility.Collapsed;
				opticalLevelPanel.NomalLevel.Visibility = Visibility.Visible;
			}
		}

		#endregion

		#region 内部処理

		/// <summary>
		/// カメラ切り替えタイマのハンドラ
		/// </summary>
		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			// Only m_cameraChangeTimer is wired to this handler, so sender is that timer.
			var switchTimer = sender as DispatcherTimer;
			// Stopping first makes each Start a one-shot delay. Without it, SetCameraNo would
			// rerun every 10 ms.
			switchTimer.Stop();

			// Tag is set only by OnCameraNoChanged, always to an int, before Start.
			int NewCamNo = (int)switchTimer.Tag;
			SetCameraNo(NewCamNo);

		}

		/// <summary>
		/// カメラ識別番号変更時の再バインド処理
		/// </summary>
		/// <param name="cameraNo"></param>
		private void SetCameraNo(int cameraNo)
		{
			// The number is stored before any binding is built, because every binding below reads
			// CnaValueArray[m_cameraNo]. It must therefore be a valid index of that array.
			m_cameraNo = cameraNo;

			//カメラ側の光レベルをバインディング
			if (BindingOperations.IsDataBound(nameCam, Label.ForegroundProperty))
				BindingOperations.ClearBinding(nameCam, Label.ForegroundProperty);

			// Every block follows the same pattern. It drops the target's old binding, then builds
			// a OneWay MultiBinding whose child bindings all read the same camera entry, then
			// attaches it with a converter. The converter receives the values in the order they
			// are added, so reordering the Add calls changes what it sees.
			var bnd1 = new MultiBinding();
			var bindTags1 = bnd1.Bindings;
			var bind1OptLevel = new Binding("ChuOpticalLevel");
			var bind1ErrorDump = new Binding("ChuCableDiagnosisStatus");
			var bind1ErrorBase = new Binding("CcuDiagnosisStatus");
			var bind1ErrorFiber = new Binding("CcuFiber");
			bind1OptLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bind1ErrorDump.Source = m_cna.CnaValueArray[m_cameraNo];
			bind1ErrorBase.Source = m_cna.CnaValueArray[m_cameraNo];
			bind1ErrorFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bind1OptLevel.Mode = BindingMode.OneWay;
			bind1ErrorDump.Mode = BindingMode.OneWay;
			bind1ErrorBase.Mode = BindingMode.OneWay;
			bind1ErrorFiber.Mode = BindingMode.OneWay;
			bindTags1.Add(bind1OptLevel);
			bindTags1.Add(bind1ErrorDump);
			bindTags1.Add(bind1ErrorBase);
			bindTags1.Add(bind1ErrorFiber);
			// The converter gets ChuOpticalLevel, then ChuCableDiagnosisStatus, CcuDiagnosisStatus
			// and CcuFiber. A change in any of the four recolours the camera-side name label.
			bnd1.Converter = new OpticalLevelToLabelFgBrushMultiValueConverter();
			bnd1.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(nameCam, Label.ForegroundProperty, bnd1);

			//CCU側の光レベルをバインディング
			if (BindingOperations.IsDataBound(nameCcu, Label.ForegroundProperty))
				BindingOperations.ClearBinding(nameCcu, Label.ForegroundProperty);

			// This is the same as the camera label, but the level is CcuOpticalLevel, so the
			// CCU-side name is coloured by the level measured there.
			var bnd2 = new MultiBinding();
			var bindTags2 = bnd2.Bindings;
			var bind2OptLevel = new Binding("CcuOpticalLevel");
			var bind2ErrorDump = new Binding("ChuCableDiagnosisStatus");
			var bind2ErrorBase = new Binding("CcuDiagnosisStatus");
			var bind2ErrorFiber = new Binding("CcuFiber");
			bind2OptLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bind2ErrorDump.Source = m_cna.CnaValueArray[m_cameraNo];
			bind2ErrorBase.Source = m_cna.CnaValueArray[m_cameraNo];
			bind2ErrorFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bind2OptLevel.Mode = BindingMode.OneWay;
			bind2ErrorDump.Mode = BindingMode.OneWay;
			bind2ErrorBase.Mode = BindingMode.OneWay;
			bind2ErrorFiber.Mode = BindingMode.OneWay;
			bindTags2.Add(bind2OptLevel);
			bindTags2.Add(bind2ErrorDump);
			bindTags2.Add(bind2ErrorBase);
			bindTags2.Add(bind2ErrorFiber);
			bnd2.Converter = new OpticalLevelToLabelFgBrushMultiValueConverter();
			bnd2.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(nameCcu, Label.ForegroundProperty, bnd2);

			//カメラ-BPU間の光レベルをバインディング
			if (BindingOperations.IsDataBound(nameCamBpu, Label.ForegroundProperty))
				BindingOperations.ClearBinding(nameCamBpu, Label.ForegroundProperty);

			// The camera–relay name takes two levels, BpuSentOpticalLevel and BpuRcvOpticalLevel,
			// ahead of the shared three status values. It uses the Bpu converter, which expects
			// this five-value order.
			var bnd3 = new MultiBinding();
			var bindTags3 = bnd3.Bindings;
			var bind3OptLevel1 = new Binding("BpuSentOpticalLevel");
			var bind3OptLevel2 = new Binding("BpuRcvOpticalLevel");
			var bind3ErrorDump = new Binding("ChuCableDiagnosisStatus");
			var bind3ErrorBase = new Binding("CcuDiagnosisStatus");
			var bind3ErrorFiber = new Binding("CcuFiber");
			bind3OptLevel1.Source = m_cna.CnaValueArray[m_cameraNo];
			bind3OptLevel2.Source = m_cna.CnaValueArray[m_cameraNo];
			bind3ErrorDump.Source = m_cna.CnaValueArray[m_cameraNo];
			bind3ErrorBase.Source = m_cna.CnaValueArray[m_cameraNo];
			bind3ErrorFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bind3OptLevel1.Mode = BindingMode.OneWay;
			bind3OptLevel2.Mode = BindingMode.OneWay;
			bind3ErrorDump.Mode = BindingMode.OneWay;
			bind3ErrorBase.Mode = BindingMode.OneWay;
			bind3ErrorFiber.Mode = BindingMode.OneWay;
			bindTags3.Add(bind3OptLevel1);
			bindTags3.Add(bind3OptLevel2);
			bindTags3.Add(bind3ErrorDump);
			bindTags3.Add(bind3ErrorBase);
			bindTags3.Add(bind3ErrorFiber);
			bnd3.Converter = new BpuOpticalLevelToLabelFgBrushMultiValueConverter();
			bnd3.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(nameCamBpu, Label.ForegroundProperty, bnd3);

			//BPU-CCU間の光レベルをバインディング
			if (BindingOperations.IsDataBound(nameBpuCcu, Label.ForegroundProperty))
				BindingOperations.ClearBinding(nameBpuCcu, Label.ForegroundProperty);

			// The relay–CCU name also takes two levels, ChuOpticalLevel then CcuOpticalLevel,
			// ahead of the same three status values, and uses the same Bpu converter as the
			// camera–relay name.
			var bnd4 = new MultiBinding();
			var bindTags4 = bnd4.Bindings;
			var bind4OptLevel1 = new Binding("ChuOpticalLevel");
			var bind4OptLevel2 = new Binding("CcuOpticalLevel");
			var bind4ErrorDump = new Binding("ChuCableDiagnosisStatus");
			var bind4ErrorBase = new Binding("CcuDiagnosisStatus");
			var bind4ErrorFiber = new Binding("CcuFiber");
			bind4OptLevel1.Source = m_cna.CnaValueArray[m_cameraNo];
			bind4OptLevel2.Source = m_cna.CnaValueArray[m_cameraNo];
			bind4ErrorDump.Source = m_cna.CnaValueArray[m_cameraNo];
			bind4ErrorBase.Source = m_cna.CnaValueArray[m_cameraNo];
			bind4ErrorFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bind4OptLevel1.Mode = BindingMode.OneWay;
			bind4OptLevel2.Mode = BindingMode.OneWay;
			bind4ErrorDump.Mode = BindingMode.OneWay;
			bind4ErrorBase.Mode = BindingMode.OneWay;
			bind4ErrorFiber.Mode = BindingMode.OneWay;
			bindTags4.Add(bind4OptLevel1);
			bindTags4.Add(bind4OptLevel2);
			bindTags4.Add(bind4ErrorDump);
			bindTags4.Add(bind4ErrorBase);
			bindTags4.Add(bind4ErrorFiber);
			bnd4.Converter = new BpuOpticalLevelToLabelFgBrushMultiValueConverter();
			bnd4.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(nameBpuCcu, Label.ForegroundProperty, bnd4);

			//↓のFgBrush
			if (BindingOperations.IsDataBound(Arrow1, Label.ForegroundProperty))
				BindingOperations.ClearBinding(Arrow1, Label.ForegroundProperty);
			
			// The four arrows of the relayed layout each use the single-level converter. Arrow1
			// reads BpuSentOpticalLevel, Arrow2 BpuRcvOpticalLevel, Arrow3 ChuOpticalLevel and
			// Arrow4 CcuOpticalLevel, each followed by the shared three status values.
			var bnd5 = new MultiBinding();
			var bindTags5 = bnd5.Bindings;
			var bind5OptLevel = new Binding("BpuSentOpticalLevel");
			var bind5ErrorDump = new Binding("ChuCableDiagnosisStatus");
			var bind5ErrorBase = new Binding("CcuDiagnosisStatus");
			var bind5ErrorFiber = new Binding("CcuFiber");
			bind5OptLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bind5ErrorDump.Source = m_cna.CnaValueArray[m_cameraNo];
			bind5ErrorBase.Source = m_cna.CnaValueArray[m_cameraNo];
			bind5ErrorFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bind5OptLevel.Mode = BindingMode.OneWay;
			bind5ErrorDump.Mode = BindingMode.OneWay;
			bind5ErrorBase.Mode = BindingMode.OneWay;
			bind5ErrorFiber.Mode = BindingMode.OneWay;
			bindTags5.Add(bind5OptLevel);
			bindTags5.Add(bind5ErrorDump);
			bindTags5.Add(bind5ErrorBase);
			bindTags5.Add(bind5ErrorFiber);
			bnd5.Converter = new OpticalLevelToLabelFgBrushMultiValueConverter();
			bnd5.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(Arrow1, Label.ForegroundProperty, bnd5);

			//↓のFgBrush
			if (BindingOperations.IsDataBound(Arrow2, Label.ForegroundProperty))
				BindingOperations.ClearBinding(Arrow2, Label.ForegroundProperty);

			// Arrow2 is the receive-side counterpart of Arrow1, coloured from BpuRcvOpticalLevel.
			var bnd6 = new MultiBinding();
			var bindTags6 = bnd6.Bindings;
			var bind6OptLevel = new Binding("BpuRcvOpticalLevel");
			var bind6ErrorDump = new Binding("ChuCableDiagnosisStatus");
			var bind6ErrorBase = new Binding("CcuDiagnosisStatus");
			var bind6ErrorFiber = new Binding("CcuFiber");
			bind6OptLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bind6ErrorDump.Source = m_cna.CnaValueArray[m_cameraNo];
			bind6ErrorBase.Source = m_cna.CnaValueArray[m_cameraNo];
			bind6ErrorFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bind6OptLevel.Mode = BindingMode.OneWay;
			bind6ErrorDump.Mode = BindingMode.OneWay;
			bind6ErrorBase.Mode = BindingMode.OneWay;
			bind6ErrorFiber.Mode = BindingMode.OneWay;
			bindTags6.Add(bind6OptLevel);
			bindTags6.Add(bind6ErrorDump);
			bindTags6.Add(bind6ErrorBase);
			bindTags6.Add(bind6ErrorFiber);
			bnd6.Converter = new OpticalLevelToLabelFgBrushMultiValueConverter();
			bnd6.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(Arrow2, Label.ForegroundProperty, bnd6);

			//↓のFgBrush
			if (BindingOperations.IsDataBound(Arrow3, Label.ForegroundProperty))
				BindingOperations.ClearBinding(Arrow3, Label.ForegroundProperty);

			// Arrow3 shares its level, ChuOpticalLevel, with the camera name label of the direct
			// layout.
			var bnd7 = new MultiBinding();
			var bindTags7 = bnd7.Bindings;
			var bind7OptLevel = new Binding("ChuOpticalLevel");
			var bind7ErrorDump = new Binding("ChuCableDiagnosisStatus");
			var bind7ErrorBase = new Binding("CcuDiagnosisStatus");
			var bind7ErrorFiber = new Binding("CcuFiber");
			bind7OptLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bind7ErrorDump.Source = m_cna.CnaValueArray[m_cameraNo];
			bind7ErrorBase.Source = m_cna.CnaValueArray[m_cameraNo];
			bind7ErrorFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bind7OptLevel.Mode = BindingMode.OneWay;
			bind7ErrorDump.Mode = BindingMode.OneWay;
			bind7ErrorBase.Mode = BindingMode.OneWay;
			bind7ErrorFiber.Mode = BindingMode.OneWay;
			bindTags7.Add(bind7OptLevel);
			bindTags7.Add(bind7ErrorDump);
			bindTags7.Add(bind7ErrorBase);
			bindTags7.Add(bind7ErrorFiber);
			bnd7.Converter = new OpticalLevelToLabelFgBrushMultiValueConverter();
			bnd7.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(Arrow3, Label.ForegroundProperty, bnd7);

			//↓のFgBrush
			if (BindingOperations.IsDataBound(Arrow4, Label.ForegroundProperty))
				BindingOperations.ClearBinding(Arrow4, Label.ForegroundProperty);

			// Arrow4 shares its level, CcuOpticalLevel, with the CCU name label of the direct
			// layout.
			var bnd8 = new MultiBinding();
			var bindTags8 = bnd8.Bindings;
			var bind8OptLevel = new Binding("CcuOpticalLevel");
			var bind8ErrorDump = new Binding("ChuCableDiagnosisStatus");
			var bind8ErrorBase = new Binding("CcuDiagnosisStatus");
			var bind8ErrorFiber = new Binding("CcuFiber");
			bind8OptLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bind8ErrorDump.Source = m_cna.CnaValueArray[m_cameraNo];
			bind8ErrorBase.Source = m_cna.CnaValueArray[m_cameraNo];
			bind8ErrorFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bind8OptLevel.Mode = BindingMode.OneWay;
			bind8ErrorDump.Mode = BindingMode.OneWay;
			bind8ErrorBase.Mode = BindingMode.OneWay;
			bind8ErrorFiber.Mode = BindingMode.OneWay;
			bindTags8.Add(bind8OptLevel);
			bindTags8.Add(bind8ErrorDump);
			bindTags8.Add(bind8ErrorBase);
			bindTags8.Add(bind8ErrorFiber);
			bnd8.Converter = new OpticalLevelToLabelFgBrushMultiValueConverter();
			bnd8.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(Arrow4, Label.ForegroundProperty, bnd8);

			//コントロールの状態
			if (BindingOperations.IsDataBound(this, DiagnosisStatusProperty))
				BindingOperations.ClearBinding(this, DiagnosisStatusProperty);
			
			// The status order here is Connect, CcuDiagnosisStatus, ChuCableDiagnosisStatus. The
			// last two are the reverse of the label bindings above, so keep this order when
			// changing either this binding or DiagnosisStatusMultiValueConverter.
			var bndStatus = new MultiBinding();
			var bindTagsStatus = bndStatus.Bindings;
			var bindStatusConnect = new Binding("Connect");
			var bindStatusFiber = new Binding("CcuDiagnosisStatus");
			var bindStatusDump = new Binding("ChuCableDiagnosisStatus");
			bindStatusConnect.Source = m_cna.CnaValueArray[m_cameraNo];
			bindStatusFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bindStatusDump.Source = m_cna.CnaValueArray[m_cameraNo];
			bindStatusConnect.Mode = BindingMode.OneWay;
			bindStatusFiber.Mode = BindingMode.OneWay;
			bindStatusDump.Mode = BindingMode.OneWay;
			bindTagsStatus.Add(bindStatusConnect);
			bindTagsStatus.Add(bindStatusFiber);
			bindTagsStatus.Add(bindStatusDump);
			bndStatus.Converter = new DiagnosisStatusMultiValueConverter();
			bndStatus.Mode = BindingMode.OneWay;
			// Binding this control's own DiagnosisStatus makes every change of the result run
			// OnDiagnosisStatusChanged, which recolours bdPanel.
			BindingOperations.SetBinding(this, DiagnosisStatusProperty, bndStatus);

			//個別カメラ向け光レベルバー
			if (BindingOperations.IsDataBound(CamLevel, MsuOpticalLevelBarControl.LevelProperty))
				BindingOperations.ClearBinding(CamLevel, MsuOpticalLevelBarControl.LevelProperty);

			// Every level bar receives Connect, a level, CcuFiber and a reflection level, in that
			// order, through OpticalLevelBarMultiValueConverter. Here they are ChuOpticalLevel and
			// ChuReflectionLevel for the camera-side bar.
			var bndCamLevel = new MultiBinding();
			var bindTagsCamLevel = bndCamLevel.Bindings;
			var bindOptLevelConnect0 = new Binding("Connect");
			var bindOptLevelChuLevel = new Binding("ChuOpticalLevel");
			var bindOptLevelCcuFiber = new Binding("CcuFiber");
			var bindOptLevelChuReflectionLevel = new Binding("ChuReflectionLevel");

			bindOptLevelConnect0.Source = m_cna.CnaValueArray[m_cameraNo];
			bindOptLevelChuLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bindOptLevelCcuFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bindOptLevelChuReflectionLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bindOptLevelConnect0.Mode = BindingMode.OneWay;
			bindOptLevelChuLevel.Mode = BindingMode.OneWay;
			bindOptLevelCcuFiber.Mode = BindingMode.OneWay;
			bindOptLevelChuReflectionLevel.Mode = BindingMode.OneWay;
			bindTagsCamLevel.Add(bindOptLevelConnect0);
			bindTagsCamLevel.Add(bindOptLevelChuLevel);
			bindTagsCamLevel.Add(bindOptLevelCcuFiber);
			bindTagsCamLevel.Add(bindOptLevelChuReflectionLevel);
			bndCamLevel.Converter = new OpticalLevelBarMultiValueConverter();
			bndCamLevel.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(CamLevel, MsuOpticalLevelBarControl.LevelProperty, bndCamLevel);


			//個別CCU向け光レベルバー
			if (BindingOperations.IsDataBound(CcuLevel, MsuOpticalLevelBarControl.LevelProperty))
				BindingOperations.ClearBinding(CcuLevel, MsuOpticalLevelBarControl.LevelProperty);

			// The CCU-side bar of the direct layout pairs CcuOpticalLevel with CcuReflectionLevel.
			var bndCcuLevel = new MultiBinding();
			var bindTagsCcuLevel = bndCcuLevel.Bindings;
			var bindOptLevelConnect1 = new Binding("Connect");
			var bindOptLevelCcuLevel = new Binding("CcuOpticalLevel");
			var bindOptLevelCcuFiber2 = new Binding("CcuFiber");
			var bindOptLevelCcuReflectionLevel = new Binding("CcuReflectionLevel");
			bindOptLevelConnect1.Source = m_cna.CnaValueArray[m_cameraNo];
			bindOptLevelCcuLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bindOptLevelCcuFiber2.Source = m_cna.CnaValueArray[m_cameraNo];
			bindOptLevelCcuReflectionLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bindOptLevelConnect1.Mode = BindingMode.OneWay;
			bindOptLevelCcuLevel.Mode = BindingMode.OneWay;
			bindOptLevelCcuFiber2.Mode = BindingMode.OneWay;
			bindOptLevelCcuReflectionLevel.Mode = BindingMode.OneWay;
			bindTagsCcuLevel.Add(bindOptLevelConnect1);
			bindTagsCcuLevel.Add(bindOptLevelCcuLevel);
			bindTagsCcuLevel.Add(bindOptLevelCcuFiber2);
			bindTagsCcuLevel.Add(bindOptLevelCcuReflectionLevel);
			
			bndCcuLevel.Converter = new OpticalLevelBarMultiValueConverter();
			bndCcuLevel.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(CcuLevel, MsuOpticalLevelBarControl.LevelProperty, bndCcuLevel);

			//個別ケーブル
			var bindOptLevelFiberErrorType = new Binding("CcuDiagnosisStatus");
			// This is a plain single binding, so there is no IsDataBound check. SetBinding
			// replaces any binding lblCable already had on ContentProperty.
			bindOptLevelFiberErrorType.Source = m_cna.CnaValueArray[m_cameraNo];
			bindOptLevelFiberErrorType.Mode = BindingMode.OneWay;
			bindOptLevelFiberErrorType.Converter = new OpticalLevelCableErrorConverter();
			BindingOperations.SetBinding(lblCable, Label.ContentProperty, bindOptLevelFiberErrorType);

			//個別カメラBPU向け光レベルバー
			if (BindingOperations.IsDataBound(BpuCamLevel, MsuOpticalLevelMiniBarControl.LevelProperty))
				BindingOperations.ClearBinding(BpuCamLevel, MsuOpticalLevelMiniBarControl.LevelProperty);

			// The mini bars of the relayed layout use the same converter and four-value order as
			// the full bars. This one pairs BpuSentOpticalLevel with ChuReflectionLevel.
			var bndBpuCamLevel = new MultiBinding();
			var bindTagsBpuCamLevel = bndBpuCamLevel.Bindings;
			var bindBpuOptLevelConnect0 = new Binding("Connect");
			var bindBpuOptLevelBpuSentLevel = new Binding("BpuSentOpticalLevel");
			var bindBpuOptLevelCcuFiber = new Binding("CcuFiber");
			var bindBpuOptLevelChuReflectionLevel = new Binding("ChuReflectionLevel");

			bindBpuOptLevelConnect0.Source = m_cna.CnaValueArray[m_cameraNo];
			bindBpuOptLevelBpuSentLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bindBpuOptLevelCcuFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bindBpuOptLevelChuReflectionLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bindBpuOptLevelConnect0.Mode = BindingMode.OneWay;
			bindBpuOptLevelBpuSentLevel.Mode = BindingMode.OneWay;
			bindBpuOptLevelCcuFiber.Mode = BindingMode.OneWay;
			bindBpuOptLevelChuReflectionLevel.Mode = BindingMode.OneWay;
			bindTagsBpuCamLevel.Add(bindBpuOptLevelConnect0);
			bindTagsBpuCamLevel.Add(bindBpuOptLevelBpuSentLevel);
			bindTagsBpuCamLevel.Add(bindBpuOptLevelCcuFiber);
			bindTagsBpuCamLevel.Add(bindBpuOptLevelChuReflectionLevel);
			bndBpuCamLevel.Converter = new OpticalLevelBarMultiValueConverter();
			bndBpuCamLevel.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(BpuCamLevel, MsuOpticalLevelMiniBarControl.LevelProperty, bndBpuCamLevel);


			//個別カメラBPU向け光レベルバー
			if (BindingOperations.IsDataBound(CamBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty))
				BindingOperations.ClearBinding(CamBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty);

			// This bar pairs BpuRcvOpticalLevel with BpuChuReflectionLevel.
			var bndCamBpuLevel = new MultiBinding();
			var bindTagsCamBpuLevel = bndCamBpuLevel.Bindings;
			var bindCamOptLevelConnect0 = new Binding("Connect");
			var bindCamOptLevelBpuRcvLevel = new Binding("BpuRcvOpticalLevel");
			var bindCamOptLevelCcuFiber = new Binding("CcuFiber");
			var bindCamOptLevelBpuChuReflectionLevel = new Binding("BpuChuReflectionLevel");

			bindCamOptLevelConnect0.Source = m_cna.CnaValueArray[m_cameraNo];
			bindCamOptLevelBpuRcvLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bindCamOptLevelCcuFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bindCamOptLevelBpuChuReflectionLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bindCamOptLevelConnect0.Mode = BindingMode.OneWay;
			bindCamOptLevelBpuRcvLevel.Mode = BindingMode.OneWay;
			bindCamOptLevelCcuFiber.Mode = BindingMode.OneWay;
			bindCamOptLevelBpuChuReflectionLevel.Mode = BindingMode.OneWay;
			bindTagsCamBpuLevel.Add(bindCamOptLevelConnect0);
			bindTagsCamBpuLevel.Add(bindCamOptLevelBpuRcvLevel);
			bindTagsCamBpuLevel.Add(bindCamOptLevelCcuFiber);
			bindTagsCamBpuLevel.Add(bindCamOptLevelBpuChuReflectionLevel);
			bndCamBpuLevel.Converter = new OpticalLevelBarMultiValueConverter();
			bndCamBpuLevel.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(CamBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty, bndCamBpuLevel);


			//個別CCU向け光レベルバー
			if (BindingOperations.IsDataBound(CcuBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty))
				BindingOperations.ClearBinding(CcuBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty);

			// This bar pairs ChuOpticalLevel with BpuCcuReflectionLevel.
			var bndCcuBpuCamLevel = new MultiBinding();
			var bindTagsCcuBpuCamLevel = bndCcuBpuCamLevel.Bindings;
			var bindCcuOptLevelConnect0 = new Binding("Connect");
			var bindCcuOptLevelCamLevel = new Binding("ChuOpticalLevel");
			var bindCcuOptLevelCcuFiber = new Binding("CcuFiber");
			var bindCcuOptLevelBpuCcuReflectionLevel = new Binding("BpuCcuReflectionLevel");

			bindCcuOptLevelConnect0.Source = m_cna.CnaValueArray[m_cameraNo];
			bindCcuOptLevelCamLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bindCcuOptLevelCcuFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bindCcuOptLevelBpuCcuReflectionLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bindCcuOptLevelConnect0.Mode = BindingMode.OneWay;
			bindCcuOptLevelCamLevel.Mode = BindingMode.OneWay;
			bindCcuOptLevelCcuFiber.Mode = BindingMode.OneWay;
			bindCcuOptLevelBpuCcuReflectionLevel.Mode = BindingMode.OneWay;
			bindTagsCcuBpuCamLevel.Add(bindCcuOptLevelConnect0);
			bindTagsCcuBpuCamLevel.Add(bindCcuOptLevelCamLevel);
			bindTagsCcuBpuCamLevel.Add(bindCcuOptLevelCcuFiber);
			bindTagsCcuBpuCamLevel.Add(bindCcuOptLevelBpuCcuReflectionLevel);
	
			bndCcuBpuCamLevel.Converter = new OpticalLevelBarMultiValueConverter();
			bndCcuBpuCamLevel.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(CcuBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty, bndCcuBpuCamLevel);


			//個別CCU向け光レベルバー
			if (BindingOperations.IsDataBound(BpuCcuLevel, MsuOpticalLevelMiniBarControl.LevelProperty))
				BindingOperations.ClearBinding(BpuCcuLevel, MsuOpticalLevelMiniBarControl.LevelProperty);

			// Go by the paths, not the variable names. The values added are Connect,
			// CcuOpticalLevel, CcuFiber and CcuReflectionLevel, which is the same order as every
			// other bar.
			var bndBpuCcuBpuLevel = new MultiBinding();
			var bindTagsBpuCcuBpuLevel = bndBpuCcuBpuLevel.Bindings;
			var bindBpuCcuOptLevelConnect0 = new Binding("Connect");
			var bindBpuCcuOptLevelCcuFiber = new Binding("CcuOpticalLevel");
			var bindBpuCcuOptLevelCcuLevel = new Binding("CcuFiber");
			var bindBpuCcuOptLevelBpuCcuReflectionLevel = new Binding("CcuReflectionLevel");

			bindBpuCcuOptLevelConnect0.Source = m_cna.CnaValueArray[m_cameraNo];
			bindBpuCcuOptLevelCcuFiber.Source = m_cna.CnaValueArray[m_cameraNo];
			bindBpuCcuOptLevelCcuLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bindBpuCcuOptLevelBpuCcuReflectionLevel.Source = m_cna.CnaValueArray[m_cameraNo];
			bindBpuCcuOptLevelConnect0.Mode = BindingMode.OneWay;
			bindBpuCcuOptLevelCcuFiber.Mode = BindingMode.OneWay;
			bindBpuCcuOptLevelCcuLevel.Mode = BindingMode.OneWay;
			bindBpuCcuOptLevelBpuCcuReflectionLevel.Mode = BindingMode.OneWay;
			bindTagsBpuCcuBpuLevel.Add(bindBpuCcuOptLevelConnect0);
			bindTagsBpuCcuBpuLevel.Add(bindBpuCcuOptLevelCcuFiber);
			bindTagsBpuCcuBpuLevel.Add(bindBpuCcuOptLevelCcuLevel);
			bindTagsBpuCcuBpuLevel.Add(bindBpuCcuOptLevelBpuCcuReflectionLevel);

			bndBpuCcuBpuLevel.Converter = new OpticalLevelBarMultiValueConverter();
			bndBpuCcuBpuLevel.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(BpuCcuLevel, MsuOpticalLevelMiniBarControl.LevelProperty, bndBpuCcuBpuLevel);

			//コントロール形態のバインディングは最後に行う
			if (BindingOperations.IsDataBound(this, SeparateCameraFormProperty))
				BindingOperations.ClearBinding(this, SeparateCameraFormProperty);

			// This binding goes last, so the grid switch done by OnSeparateCameraFormChanged
			// happens only after both layouts already point at the new camera's values. The
			// converter combines Connect and SeparateCameraForm.
			var bndSeparateCameraForm = new MultiBinding();
			var bindTagsSeparateCameraForm = bndSeparateCameraForm.Bindings;
			var bindSCFConnect = new Binding("Connect");
			var bindCameraForm = new Binding("SeparateCameraForm");
			bindSCFConnect.Source = m_cna.CnaValueArray[m_cameraNo];
			bindCameraForm.Source = m_cna.CnaValueArray[m_cameraNo];
			bindSCFConnect.Mode = BindingMode.OneWay;
			bindCameraForm.Mode = BindingMode.OneWay;
			bindTagsSeparateCameraForm.Add(bindSCFConnect);
			bindTagsSeparateCameraForm.Add(bindCameraForm);
			bndSeparateCameraForm.Converter = new OpticalLevelBarTypeMultiValueConverter();
			bndSeparateCameraForm.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this, SeparateCameraFormProperty, bndSeparateCameraForm);

			//反射光異常表示
			var bindChuRefl = new Binding("ChuFiberReflectionStatus");
			// The direct layout shows its reflection labels through FullReflectionErrorConverter.
			// The relayed layout below uses OmitReflectionErrorConverter on its four labels.
			bindChuRefl.Source = m_cna.CnaValueArray[m_cameraNo];
			bindChuRefl.Mode = BindingMode.OneWay;
			bindChuRefl.Converter = new FullReflectionErrorConverter();
			BindingOperations.SetBinding(lblCamRefl, Label.ContentProperty, bindChuRefl);

			// This is the CCU-side counterpart of lblCamRefl, reading CcuFiberReflectionStatus.
			var bindCcuRefl = new Binding("CcuFiberReflectionStatus");
			bindCcuRefl.Source = m_cna.CnaValueArray[m_cameraNo];
			bindCcuRefl.Mode = BindingMode.OneWay;
			bindCcuRefl.Converter = new FullReflectionErrorConverter();
			BindingOperations.SetBinding(lblCcuRefl, Label.ContentProperty, bindCcuRefl);

			// lblBpuCamRefl reads the same source, ChuFiberReflectionStatus, as lblCamRefl in the
			// direct layout, but through the omit converter.
			var bindBpuCamRefl = new Binding("ChuFiberReflectionStatus");
			bindBpuCamRefl.Source = m_cna.CnaValueArray[m_cameraNo];
			bindBpuCamRefl.Mode = BindingMode.OneWay;
			bindBpuCamRefl.Converter = new OmitReflectionErrorConverter();
			BindingOperations.SetBinding(lblBpuCamRefl, Label.ContentProperty, bindBpuCamRefl);

			// This label and the next read the relay's own diagnosis statuses, one for the camera
			// side and one for the CCU side.
			var bindCamBpuRefl = new Binding("BpuDiagReflectionCamStatus");
			bindCamBpuRefl.Source = m_cna.CnaValueArray[m_cameraNo];
			bindCamBpuRefl.Mode = BindingMode.OneWay;
			bindCamBpuRefl.Converter = new OmitReflectionErrorConverter();
			BindingOperations.SetBinding(lblCamBpuRefl, Label.ContentProperty, bindCamBpuRefl);

			// This is the CCU-side counterpart of lblCamBpuRefl, reading
			// BpuDiagReflectionCcuStatus.
			var bindCcuBpuRefl = new Binding("BpuDiagReflectionCcuStatus");
			bindCcuBpuRefl.Source = m_cna.CnaValueArray[m_cameraNo];
			bindCcuBpuRefl.Mode = BindingMode.OneWay;
			bindCcuBpuRefl.Converter = new OmitReflectionErrorConverter();
			BindingOperations.SetBinding(lblCcuBpuRefl, Label.ContentProperty, bindCcuBpuRefl);

			// lblBpuCcuRefl reads CcuFiberReflectionStatus, the same source as lblCcuRefl. These
			// single bindings are replaced by SetBinding on each camera change without a prior
			// clear.
			var bindBpuCcuRefl = new Binding("CcuFiberReflectionStatus");
			bindBpuCcuRefl.Source = m_cna.CnaValueArray[m_cameraNo];
			bindBpuCcuRefl.Mode = BindingMode.OneWay;
			bindBpuCcuRefl.Converter = new OmitReflectionErrorConverter();
			BindingOperations.SetBinding(lblBpuCcuRefl, Label.ContentProperty, bindBpuCcuRefl);
		}
		#endregion
	}

}
