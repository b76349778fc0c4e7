/*
 * Lets the operator view and change the knee settings of the camera selected in an outer object,
 * and sends every operator action as a command through the Cnalib instance. Initialize stores the
 * Cnalib and the outer object and must run before anything else. It binds the outer object's
 * MsuCameraNo property to CameraNoProperty, and each change of that property goes through a 10 ms
 * DispatcherTimer into SetCameraNo. SetCameraNo drops all old bindings and, when a camera is
 * selected, binds each control's text, style and enable state to that camera's CnaValueArray
 * entry. The ChangeRel, ChangeAbs, Clear and button handlers each pass m_cna.AllOn and a
 * CommandModifier to the matching Send…Com call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.CommandPanelIF;
using Telririx.Msupc1;
using CommonControls = Telririx.CommonControls;
using System.Windows.Input;
using System.Threading;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.Windows.Threading;

namespace Telririx.Controls.MsuKneePanel
{
	/// <summary>
	/// MsuKneePanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuKneePanelControl : UserControl, ICommandPanel
	{
		#region メンバ変数

		/// <summary>
		/// CNAクラスライブラリクラスのインスタンス
		/// </summary>
		private Cnalib m_cna;

		/// <summary>
		/// MsuWcfServiceHostクラスのインスタンス
		/// </summary>
		private object m_msu;

		/// <summary>
		/// 撮影対象カメラ番号
		/// </summary>
		/// <remarks>
		/// カメラ番号１～４に対応
		/// </remarks>
		private int m_cameraNo = -1;

		/// <summary>
		/// カメラ切換えタイマー
		/// </summary>
		private DispatcherTimer m_cameraChangeTimer;

		#endregion

		#region デバッグメニュー表示処理

		/// <summary>
		/// カメラ番号の保管先プロパティー
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuKneePanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

		#endregion

		#region オブジェクト初期化

		/// <summary> 
		/// Initializes a new instance of the <see cref="MsuKneePanelControl"/> class.
		/// </summary>
		public MsuKneePanelControl()
		{
			// Only builds the XAML tree. The fields stay null until Initialize runs, and every
			// handler and binding below reads m_cna and m_cameraChangeTimer without checking them.
			this.InitializeComponent();
		}

		/// <summary>
		/// オブジェクトの初期化処理
		/// </summary>
		/// <param name="cna">CNAクラスライブラリクラスのインスタンス</param>
		/// <param name="msu">MsuWcfServiceHostクラスのインスタンス</param>
		public void Initialize(Cnalib cna, object msu)
		{
			// Kept for the life of the panel. Every command handler and every binding source below
			// reads m_cna, and GetCna hands the same instance back to callers.
			m_cna = cna;
			m_msu = msu;

			// カメラ切換えタイマーのインスタンス生成
			m_cameraChangeTimer = new DispatcherTimer();
			// The handler is attached before any Start call. That way the first camera change,
			// which may come during the SetBinding call below, already reaches SetCameraNo.
			m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
			// A camera change is applied on the first dispatcher tick at least 10 ms after
			// OnCameraNoChanged starts the timer. SetCameraNo therefore never runs inside the
			// property-change callback itself.
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);	// 10ms
					
			// デバッグメニュー表示処理
			// カメラ番号をカメラ番号の保管先プロパティーに設定
			Binding binding = new Binding("MsuCameraNo");
			// m_msu is typed as object. The "MsuCameraNo" path is resolved by name at run time, so
			// the source only needs a public property of that name.
			binding.Source = m_msu;
			binding.Mode = BindingMode.OneWay;
			// This must come after the timer is created. If the source already holds a value other
			// than the default -1, WPF applies it during this call, and OnCameraNoChanged then
			// uses m_cameraChangeTimer at once.
			BindingOperations.SetBinding(this, CameraNoProperty, binding);

			// ボタンを無効にする
			this.buttonKneeMax.IsEnabled = false;
			// These are local values. SetCameraNo replaces them with IsEnabled bindings once a
			// camera index of 0 or more arrives.
			this.buttonAutoKnee.IsEnabled = false;
			this.buttonSoftKnee.IsEnabled = false;

			// アナログアイテムコントロールを無効にする
			this.PointRed.Enable = false;
			// The analog items stay disabled, and their text stays unbound, until SetCameraNo
			// binds them to a camera's values.
			this.PointGreen.Enable = false;
			this.PointBlue.Enable = false;
			this.PointMaster.Enable = false;
			this.SlopeRed.Enable = false;
			this.SlopeGreen.Enable = false;
			this.SlopeBlue.Enable = false;
			this.SlopeMaster.Enable = false;
			this.PointLimit.Enable = false;
			this.AutoSlope.Enable = false;
			this.SoftKneeRadius.Enable = false;
		}

		#endregion

		#region 共通操作パネルのインタフェース

		/// <summary>
		/// CNAクラスライブラリクラスのインスタンスの取得
		/// </summary>
		/// <returns>CNAクラスライブラリクラスのインスタンス</returns>
		public Cnalib GetCna()
		{
			// Returns the instance given to Initialize, or null before Initialize.
			return m_cna;
		}

		/// <summary>
		/// 共通操作パネル名の取得
		/// </summary>
		/// <returns>共通操作パネル名</returns>
		public string GetPanelName()
		{
			// The fixed name this panel reports through ICommandPanel.
			return "Knee";
		}

		/// <summary>
		/// 共通操作パネルＩＤの取得
		/// </summary>
		/// <returns>共通パネルＩＤ</returns>
		public PanelId GetPanelId()
		{
			// The fixed identifier this panel reports through ICommandPanel.
			return PanelId.PI_KNEE;
		}

		/// <summary>
		/// 対象カメラ番号の取得
		/// </summary>
		/// <returns>対象カメラ番号</returns>
		/// <remarks>
		/// 戻り値：-1 = 未接続、0 = カメラ1、1 = カメラ2
		/// </remarks>
		public int GetCameraNo()
		{
			// Returns -1 until SetCameraNo has stored an index. After that it returns the last
			// value taken from the timer's Tag, which is also the index into CnaValueArray.
			return m_cameraNo;
		}

		#endregion

		#region デバッグメニュー表示処理

		/// <summary>
		/// カメラ番号の変更処理
		/// </summary>
		/// <param name="obj">依存関係オブジェクト</param>
		/// <param name="args">情報格納先引数</param>
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			// The callback is registered only on this control's property, so the cast always sees
			// a MsuKneePanelControl.
			MsuKneePanelControl obj2 = (MsuKneePanelControl)obj;
			// Reading the property inside its own change callback gives the new value, the same as
			// args.NewValue.
			int value = (int)obj.GetValue(CameraNoProperty);

			// Tag always holds the latest value. If the camera changes twice before the tick, for
			// example from 0 to 1 and then to 2, the tick applies only 2.
			obj2.m_cameraChangeTimer.Tag = value;
			obj2.m_cameraChangeTimer.Start();
		}

		/// <summary>
		/// カメラ切換えタイマー動作処理
		/// </summary>
		/// <param name="sender">イベント発生元のオブジェクト</param>
		/// <param name="e">イベント発生時の状態を格納先するクラスのインスタンス</param>
		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			DispatcherTimer timerSender = sender as DispatcherTimer;
			// The timer is stopped first, so each Start leads to exactly one call to SetCameraNo.
			timerSender.Stop();

			// Unboxes the int that OnCameraNoChanged stored. Tag is written only there.
			int value = (int)timerSender.Tag;
			SetCameraNo(value);
		}

		/// <summary>
		/// 対象カメラ番号の処理
		/// </summary>
		/// <param name="cameraNo"></param>
		/// <remarks>
		/// 新しいバインディングにする
		/// </remarks>
		private void SetCameraNo(int cameraNo)
		{
			// Stored before any binding is built, because both the m_cameraNo >= 0 test below and
			// AddBindingCollection read this field.
			m_cameraNo = cameraNo;

			// アナログアイテムコントロール
			// Point関係
			// PointRed
			if (BindingOperations.IsDataBound(this.PointRed.TextBoxControl, TextBox.TextProperty))
			{
				// Every old binding is removed before new ones are made. Otherwise the controls
				// would keep following the previous camera's entry, and with -1 they would stay
				// tied to a camera no longer selected. Each removal is done only if a binding
				// exists, which makes the first call, where nothing is bound yet, harmless.
				BindingOperations.ClearBinding(this.PointRed.TextBoxControl, TextBox.TextProperty);
			}
			// The Enable multibinding is removed along with the text binding. ClearBinding also
			// clears the local value, so the false set in Initialize no longer applies here.
			if (BindingOperations.IsDataBound(this.PointRed, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(this.PointRed, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// PointGreen
			if (BindingOperations.IsDataBound(this.PointGreen.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(this.PointGreen.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(this.PointGreen, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(this.PointGreen, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// PointBlue
			if (BindingOperations.IsDataBound(this.PointBlue.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(this.PointBlue.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(this.PointBlue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(this.PointBlue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// PointMaster
			if (BindingOperations.IsDataBound(this.PointMaster.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(this.PointMaster.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(this.PointMaster, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(this.PointMaster, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// buttonKneeMax
			if (BindingOperations.IsDataBound(this.buttonKneeMax, FrameworkElement.StyleProperty))
			{
				// The three toggle buttons have their Style and IsEnabled bound instead of their
				// text, so both bindings are cleared.
				BindingOperations.ClearBinding(this.buttonKneeMax, FrameworkElement.StyleProperty);
			}
			if (BindingOperations.IsDataBound(this.buttonKneeMax, FrameworkElement.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(this.buttonKneeMax, FrameworkElement.IsEnabledProperty);
			}

			// Slope関係
			// SlopeRed
			if (BindingOperations.IsDataBound(this.SlopeRed.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(this.SlopeRed.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(this.SlopeRed, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(this.SlopeRed, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// SlopeGreen
			if (BindingOperations.IsDataBound(this.SlopeGreen.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(this.SlopeGreen.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(this.SlopeGreen, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(this.SlopeGreen, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// SlopeBlue
			if (BindingOperations.IsDataBound(this.SlopeBlue.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(this.SlopeBlue.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(this.SlopeBlue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(this.SlopeBlue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// SlopeMaster
			if (BindingOperations.IsDataBound(this.SlopeMaster.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(this.SlopeMaster.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(this.SlopeMaster, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(this.SlopeMaster, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// AutoKnee関係
			// buttonAutoKnee
			if (BindingOperations.IsDataBound(this.buttonAutoKnee, FrameworkElement.StyleProperty))
			{
				BindingOperations.ClearBinding(this.buttonAutoKnee, FrameworkElement.StyleProperty);
			}
			if (BindingOperations.IsDataBound(this.buttonAutoKnee, FrameworkElement.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(this.buttonAutoKnee, FrameworkElement.IsEnabledProperty);
			}

			// PointLimit
			if (BindingOperations.IsDataBound(this.PointLimit.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(this.PointLimit.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(this.PointLimit, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(this.PointLimit, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// AutoSlope
			if (BindingOperations.IsDataBound(this.AutoSlope.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(this.AutoSlope.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(this.AutoSlope, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(this.AutoSlope, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// SoftKnee関係
			// buttonSoftKnee
			if (BindingOperations.IsDataBound(this.buttonSoftKnee, FrameworkElement.StyleProperty))
			{
				BindingOperations.ClearBinding(this.buttonSoftKnee, FrameworkElement.StyleProperty);
			}
			if (BindingOperations.IsDataBound(this.buttonSoftKnee, FrameworkElement.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(this.buttonSoftKnee, FrameworkElement.IsEnabledProperty);
			}

			// SoftKneeRadius
			if (BindingOperations.IsDataBound(this.SoftKneeRadius.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(this.SoftKneeRadius.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(this.SoftKneeRadius, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(this.SoftKneeRadius, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// カメラ接続中
			if (m_cameraNo >= 0)
			{
				// アナログアイテムコントロール
				// Point関係
				// PointRed
				Binding binding = new Binding("KneepointR");
				// This block runs only for an index of 0 or more, so -1 leaves every control
				// unbound. The index is used directly and must lie inside CnaValueArray.
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				// OneWay means the camera value only flows to the text box. Operator edits reach
				// the camera through the ChangeRel, ChangeAbs and Clear handlers, never through
				// this binding.
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.PointRed.TextBoxControl, TextBox.TextProperty, binding);

				MultiBinding multiBinding = new MultiBinding();
				Collection<BindingBase> multiBindingCollection = multiBinding.Bindings;
				// The Enable multibinding gets six values in a fixed order: Connect, CameraPower,
				// ReservePanelActive, Parallel, ReserveIrisMbActive, then KneepointR.
				// EnableMultiValueConverter receives them by position.
				AddBindingCollection(multiBindingCollection, "KneepointR");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				// The enable state is recomputed whenever any of the six bound values changes.
				// This is how a control follows the camera's state without being set by hand.
				BindingOperations.SetBinding(this.PointRed, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// PointGreen
				binding = new Binding("KneepointG");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.PointGreen.TextBoxControl, TextBox.TextProperty, binding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				AddBindingCollection(multiBindingCollection, "KneepointG");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.PointGreen, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// PointBlue
				binding = new Binding("KneepointB");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.PointBlue.TextBoxControl, TextBox.TextProperty, binding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				AddBindingCollection(multiBindingCollection, "KneepointB");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.PointBlue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// PointMaster
				binding = new Binding("KneepointMaster");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.PointMaster.TextBoxControl, TextBox.TextProperty, binding);

				// The Knee Max button shows its on state through its Style.
				// CnaBoolValueToBlueCustomButtonStyleConverter turns KneeMaxOn into the style to
				// use.
				binding = new Binding("KneeMaxOn");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
				BindingOperations.SetBinding(this.buttonKneeMax, FrameworkElement.StyleProperty, binding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				// The sixth value for the Knee Max button is KneeMaxOn itself, so the button's
				// enable state also follows that value.
				AddBindingCollection(multiBindingCollection, "KneeMaxOn");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.buttonKneeMax, FrameworkElement.IsEnabledProperty, multiBinding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				// PointMaster's enable state follows KneepointMaster, not KneeMaxOn, even though
				// it is built after the Knee Max bindings.
				AddBindingCollection(multiBindingCollection, "KneepointMaster");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.PointMaster, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// Slope関係
				// SlopeRed
				binding = new Binding("KneeslopeR");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.SlopeRed.TextBoxControl, TextBox.TextProperty, binding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				AddBindingCollection(multiBindingCollection, "KneeslopeR");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.SlopeRed, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// SlopeGreen
				binding = new Binding("KneeslopeG");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.SlopeGreen.TextBoxControl, TextBox.TextProperty, binding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				AddBindingCollection(multiBindingCollection, "KneeslopeG");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.SlopeGreen, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// SlopeBlue
				binding = new Binding("KneeslopeB");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.SlopeBlue.TextBoxControl, TextBox.TextProperty, binding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				AddBindingCollection(multiBindingCollection, "KneeslopeB");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.SlopeBlue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// SlopeMaster
				binding = new Binding("KneeslopeMaster");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.SlopeMaster.TextBoxControl, TextBox.TextProperty, binding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				AddBindingCollection(multiBindingCollection, "KneeslopeMaster");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.SlopeMaster, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// AutoKnee関係
				binding = new Binding("AutoKneeOn");
				// The Auto Knee button follows the same pattern as Knee Max: AutoKneeOn selects
				// its Style and is the sixth value in its enable multibinding.
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
				BindingOperations.SetBinding(this.buttonAutoKnee, FrameworkElement.StyleProperty, binding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				AddBindingCollection(multiBindingCollection, "AutoKneeOn");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.buttonAutoKnee, FrameworkElement.IsEnabledProperty, multiBinding);

				// PointLimit
				binding = new Binding("AutoKneePointLimit");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new ShortToNormalPaintDataConverter();
				// The PointLimit item shows AutoKneePointLimit and AutoSlope shows AutoKneeSlope.
				// Each also uses that same value as the sixth input to its enable state.
				BindingOperations.SetBinding(this.PointLimit.TextBoxControl, TextBox.TextProperty, binding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				AddBindingCollection(multiBindingCollection, "AutoKneePointLimit");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.PointLimit, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// AutoSlope
				binding = new Binding("AutoKneeSlope");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.AutoSlope.TextBoxControl, TextBox.TextProperty, binding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				AddBindingCollection(multiBindingCollection, "AutoKneeSlope");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.AutoSlope, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// SoftKnee関係
				binding = new Binding("SoftKneeOn");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
				// The Soft Knee button follows the same Style and enable pattern, using
				// SoftKneeOn.
				BindingOperations.SetBinding(this.buttonSoftKnee, FrameworkElement.StyleProperty, binding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				AddBindingCollection(multiBindingCollection, "SoftKneeOn");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.buttonSoftKnee, FrameworkElement.IsEnabledProperty, multiBinding);

				// SoftKneeRadius
				binding = new Binding("SoftKneeRadius");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new ShortToNormalPaintDataConverter();
				// This is the last control bound. After it, all eleven items and three buttons
				// follow the selected camera's entry.
				BindingOperations.SetBinding(this.SoftKneeRadius.TextBoxControl, TextBox.TextProperty, binding);

				multiBinding = new MultiBinding();
				multiBindingCollection = multiBinding.Bindings;
				AddBindingCollection(multiBindingCollection, "SoftKneeRadius");

				multiBinding.Converter = new EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.SoftKneeRadius, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);
			}
		}

		/// <summary>
		/// バインディングコレクションの追加処理
		/// </summary>
		/// <param name="bindings">バインディングコレクション</param>
		/// <param name="propertyName">プロパティー名</param>
		/// <remarks>
		/// プロパティー名を指定しない場合、共通項目のみ追加
		/// </remarks>
		private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
		{
			// カメラ接続中
			if (m_cameraNo >= 0)
			{
				// 接続
				Binding binding1 = new Binding("Connect");
				// The five shared bindings are always added first and in this order. Callers rely
				// on that order, because the converter reads values by position.
				binding1.Source = m_cna.CnaValueArray[m_cameraNo];
				binding1.Mode = BindingMode.OneWay;
				bindings.Add(binding1);

				// カメラ電源
				Binding binding2 = new Binding("CameraPower");
				binding2.Source = m_cna.CnaValueArray[m_cameraNo];
				binding2.Mode = BindingMode.OneWay;
				bindings.Add(binding2);

				// 予備操作パネル使用中
				Binding binding3 = new Binding("ReservePanelActive");
				binding3.Source = m_cna.CnaValueArray[m_cameraNo];
				binding3.Mode = BindingMode.OneWay;
				bindings.Add(binding3);

				// Parallel ON
				Binding binding4 = new Binding("Parallel");
				binding4.Source = m_cna.CnaValueArray[m_cameraNo];
				binding4.Mode = BindingMode.OneWay;
				bindings.Add(binding4);

				// 予備ＩＲＩＳＭＢ使用中
				Binding binding5 = new Binding("ReserveIrisMbActive");
				binding5.Source = m_cna.CnaValueArray[m_cameraNo];
				binding5.Mode = BindingMode.OneWay;
				bindings.Add(binding5);

				// プロパティー名
				if (!string.IsNullOrEmpty(propertyName))
				{
					// With a null or empty name, only the five shared state values are added.
					Binding binding6 = new Binding(propertyName);
					binding6.Source = m_cna.CnaValueArray[m_cameraNo];
					binding6.Mode = BindingMode.OneWay;
					bindings.Add(binding6);
				}
			}
		}

		#endregion

		#region Knee関係
		/// <summary>
		/// PointRedボタンの移動値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void PointRed_ChangeRel(short value)
		{
			// Every analog handler passes m_cna.AllOn as the first argument and sends no extra
			// data (null, false). A relative change sends the signed step reported by the item.
			m_cna.SendKneepointRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		/// <summary>
		/// PointRedボタンの設定値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void PointRed_ChangeAbs(short value)
		{
			// An absolute change sends the value entered in the item.
			m_cna.SendKneepointRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		/// <summary>
		/// PointRedボタンのクリア時の処理
		/// </summary>
		private void PointRed_Clear()
		{
			// A clear sends CommandModifier.CM_CLEAR with 0. ClearPanel reuses this method and its
			// siblings to reset every analog item.
			m_cna.SendKneepointRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// PointGreenボタンの移動値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void PointGreen_ChangeRel(short value)
		{
			m_cna.SendKneepointGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		/// <summary>
		/// PointGreenボタンの設定値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void PointGreen_ChangeAbs(short value)
		{
			m_cna.SendKneepointGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		/// <summary>
		/// PointGreenボタンのクリア時の処理
		/// </summary>
		private void PointGreen_Clear()
		{
			m_cna.SendKneepointGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// PointBlueボタンの移動値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void PointBlue_ChangeRel(short value)
		{
			m_cna.SendKneepointBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		/// <summary>
		/// PointBlueボタンの設定値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void PointBlue_ChangeAbs(short value)
		{
			m_cna.SendKneepointBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		/// <summary>
		/// PointBlueボタンのクリア時の処理
		/// </summary>
		private void PointBlue_Clear()
		{
			m_cna.SendKneepointBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// PointMasterボタンの移動値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void PointMaster_ChangeRel(short value)
		{
			m_cna.SendKneepointMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		/// <summary>
		/// PointMasterボタンの設定値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void PointMaster_ChangeAbs(short value)
		{
			m_cna.SendKneepointMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		/// <summary>
		/// PointMasterボタンのクリア時の処理
		/// </summary>
		private void PointMaster_Clear()
		{
			m_cna.SendKneepointMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// KneeMaxボタンクリック時の処理
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">イベント発生時の状態を格納するクラスのインスタンス</param>
		private void buttonKneeMax_Click(object sender, RoutedEventArgs e)
		{
			// App.ButtonTrigger chooses which of the two handlers sends, so one press sends
			// SendKneeMax only once: on Click or on mouse-down, never both.
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				SendKneeMax();
			}
		}

		/// <summary>
		/// KneeMaxボタンマウスダウン時の処理
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">イベント発生時の状態を格納するクラスのインスタンス</param>
		private void buttonKneeMax_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// The Preview event fires on mouse-down, before Click. That lets a mouse-down trigger
			// send without waiting for the button to be released.
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendKneeMax();
			}
		}

		/// <summary>
		/// KneeMaxコマンド送信処理
		/// </summary>
		private void SendKneeMax()
		{
			// The command form depends on m_cna.AllOn.
			if (m_cna.AllOn)
			{
				// When AllOn is set, nothing is sent unless a camera is selected and its KneeMaxOn
				// value is marked m_valid. The new state is worked out from that value.
				if ((m_cameraNo >= 0) && m_cna.CnaValueArray[m_cameraNo].KneeMaxOn.m_valid)
				{
					// Sends the inverse of the current value as an absolute state. For example, if
					// KneeMaxOn.m_value is true, false is sent.
					m_cna.SendKneeMaxOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].KneeMaxOn.m_value, false);
				}
			}
			else
			{
				// When AllOn is not set, a relative command with false is sent. It does not depend
				// on the selected camera or on its current value.
				m_cna.SendKneeMaxOnCom(false, CommandModifier.CM_REL, false, false);
			}
		}

		/// <summary>
		/// SlopeRedボタンの移動値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void SlopeRed_ChangeRel(short value)
		{
			m_cna.SendKneeslopeRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		/// <summary>
		/// SlopeRedボタンの設定値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void SlopeRed_ChangeAbs(short value)
		{
			m_cna.SendKneeslopeRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		/// <summary>
		/// SlopeRedボタンのクリア時の処理
		/// </summary>
		private void SlopeRed_Clear()
		{
			m_cna.SendKneeslopeRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// SlopeGreenボタンの移動値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void SlopeGreen_ChangeRel(short value)
		{
			m_cna.SendKneeslopeGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		/// <summary>
		/// SlopeGreenボタンの設定値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void SlopeGreen_ChangeAbs(short value)
		{
			m_cna.SendKneeslopeGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		/// <summary>
		/// SlopeGreenボタンのクリア時の処理
		/// </summary>
		private void SlopeGreen_Clear()
		{
			m_cna.SendKneeslopeGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// SlopeBlueボタンの移動値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void SlopeBlue_ChangeRel(short value)
		{
			m_cna.SendKneeslopeBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		/// <summary>
		/// SlopeBlueボタンの設定値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void SlopeBlue_ChangeAbs(short value)
		{
			m_cna.SendKneeslopeBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		/// <summary>
		/// SlopeBlueボタンのクリア時の処理
		/// </summary>
		private void SlopeBlue_Clear()
		{
			m_cna.SendKneeslopeBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// SlopeMasterボタンの移動値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void SlopeMaster_ChangeRel(short value)
		{
			m_cna.SendKneeslopeMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		/// <summary>
		/// SlopeMasterボタンの設定値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void SlopeMaster_ChangeAbs(short value)
		{
			m_cna.SendKneeslopeMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		/// <summary>
		/// SlopeMasterボタンのクリア時の処理
		/// </summary>
		private void SlopeMaster_Clear()
		{
			m_cna.SendKneeslopeMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// AutoKneeボタンクリック時の処理
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">イベント発生時の状態を格納するクラスのインスタンス</param>
		private void buttonAutoKnee_Click(object sender, RoutedEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				// The same Click or mouse-down choice as for Knee Max applies to Auto Knee.
				SendAutoKnee();
			}
		}

		/// <summary>
		/// AutoKneeボタンマウスダウン時の処理
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">イベント発生時の状態を格納するクラスのインスタンス</param>
		private void buttonAutoKnee_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendAutoKnee();
			}
		}

		/// <summary>
		/// AutoKneeコマンド送信処理
		/// </summary>
		private void SendAutoKnee()
		{
			// Same two forms as SendKneeMax, using AutoKneeOn. An absolute inverse of the current
			// value is sent only with a selected camera and a valid value; otherwise a relative
			// false is sent.
			if (m_cna.AllOn)
			{
				if ((m_cameraNo >= 0) && m_cna.CnaValueArray[m_cameraNo].AutoKneeOn.m_valid)
				{
					m_cna.SendAutoKneeOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].AutoKneeOn.m_value, false);
				}
			}
			else
			{
				m_cna.SendAutoKneeOnCom(false, CommandModifier.CM_REL, false, false);
			}
		}

		/// <summary>
		/// PointLimitボタンの移動値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void PointLimit_ChangeRel(short value)
		{
			// The auto-knee point limit uses the same relative, absolute and clear-to-0 pattern as
			// the other analog items.
			m_cna.SendAutokneePointLimitCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		/// <summary>
		/// PointLimitボタンの設定値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void PointLimit_ChangeAbs(short value)
		{
			m_cna.SendAutokneePointLimitCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		/// <summary>
		/// PointLimitボタンのクリア時の処理
		/// </summary>
		private void PointLimit_Clear()
		{
			m_cna.SendAutokneePointLimitCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// AutoSlopeボタンの移動値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void AutoSlope_ChangeRel(short value)
		{
			m_cna.SendAutokneeSlopeCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		/// <summary>
		/// AutoSlopeボタンの設定値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void AutoSlope_ChangeAbs(short value)
		{
			m_cna.SendAutokneeSlopeCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		/// <summary>
		/// AutoSlopeボタンのクリア時の処理
		/// </summary>
		private void AutoSlope_Clear()
		{
			m_cna.SendAutokneeSlopeCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// SoftKneeボタンクリック時の処理
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">イベント発生時の状態を格納するクラスのインスタンス</param>
		private void buttonSoftKnee_Click(object sender, RoutedEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				// The same Click or mouse-down choice applies to Soft Knee.
				SendSoftKnee();
			}
		}

		/// <summary>
		/// SoftKneeボタンマウスダウン時の処理
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">イベント発生時の状態を格納するクラスのインスタンス</param>
		private void buttonSoftKnee_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendSoftKnee();
			}
		}

		/// <summary>
		/// SoftKneeコマンド送信処理
		/// </summary>
		private void SendSoftKnee()
		{
			// Same two forms as SendKneeMax, using SoftKneeOn.
			if (m_cna.AllOn)
			{
				if ((m_cameraNo >= 0) && m_cna.CnaValueArray[m_cameraNo].SoftKneeOn.m_valid)
				{
					m_cna.SendSoftKneeOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].SoftKneeOn.m_value, false);
				}
			}
			else
			{
				m_cna.SendSoftKneeOnCom(false, CommandModifier.CM_REL, false, false);
			}
		}

		/// <summary>
		/// SoftKneeRadiusボタンの移動値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void SoftKneeRadius_ChangeRel(short value)
		{
			// The soft-knee radius uses the same relative, absolute and clear-to-0 pattern.
			m_cna.SendSoftKneeRadiusCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		/// <summary>
		/// SoftKneeRadiusボタンの設定値変更時の処理
		/// </summary>
		/// <param name="value">変更量</param>
		private void SoftKneeRadius_ChangeAbs(short value)
		{
			m_cna.SendSoftKneeRadiusCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		/// <summary>
		/// SoftKneeRadiusボタンのクリア時の処理
		/// </summary>
		private void SoftKneeRadius_Clear()
		{
			m_cna.SendSoftKneeRadiusCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// 全クリア処理
		/// </summary>
		private void ClearPanel()
		{
			// The caption and message are looked up as application resources by key. A missing key
			// makes FindResource throw.
			string title = (string)Application.Current.FindResource("AllClearCaption");
			// Nothing is sent unless the operator confirms with OK. Cancel, or closing the box,
			// leaves all values as they are.
			MessageBoxResult result = CommonControls.MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), title, MessageBoxButton.OKCancel);
			if (result == MessageBoxResult.OK)
			{
				// Knee関係
				PointRed_Clear();
				// The eleven analog clears are sent one by one, with an 18 ms pause between each.
				// That is 10 pauses, or 180 ms, and the calling thread is blocked for that time.
				// The three on/off buttons are not reset here.
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				PointGreen_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				PointBlue_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				PointMaster_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				SlopeRed_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				SlopeGreen_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				SlopeBlue_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				SlopeMaster_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				PointLimit_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				AutoSlope_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				// The last clear is followed by no pause, so the method returns straight after
				// sending it.
				SoftKneeRadius_Clear();
			}
		}
		#endregion
	}
}
