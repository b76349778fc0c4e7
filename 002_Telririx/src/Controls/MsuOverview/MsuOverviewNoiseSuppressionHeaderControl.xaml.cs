/*
 * The header variant of the noise-suppression cell shows only one camera's on/off state. That
 * state goes through a close-string converter, and the cell's foreground comes from the panel's
 * basis values, as in the body cell. It also tracks the panel's selected camera: the background
 * comes from the camera's Connect, ReservePanelActive and Parallel flags plus the selected camera,
 * and the border brush switches when the selected camera equals this cell's camera. Initialize
 * binds BasisCameraNo and SelectCameraNo from the panel, then binds the label to the camera data.
 * Uninitialize reverses this, and a left-button release fires the click callback.
 */
namespace Telririx.Controls.MsuOverview
{
	using System.Windows;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Controls;
	using System.Windows.Markup;

	using Telririx.Common;
	using Telririx.Common.CnaClassLibrary;
	using Telririx.Common.OverviewIF;
	using Telririx.Common.MsuConverter;

	/// <summary>
	/// 雑音抑制ヘッダー概要パーツコントロール
	/// </summary>
	public partial class MsuOverviewNoiseSuppressionHeaderControl : UserControl, IOverviewCtrl, IComponentConnector
	{
		#region フィールド

		/// <summary>
		/// Cna
		/// </summary>
		private Cnalib m_cna;
		/// <summary>
		/// Panel
		/// </summary>
		private IOverviewPanel m_panel;
		/// <summary>
		/// カメラNO
		/// </summary>
		private int m_cameraNo = -1;
		/// <summary>
		/// 基準カメラNO
		/// </summary>
		private int m_basisCameraNo = -1;
		/// <summary>
		/// 選択カメラNO
		/// </summary>
		private int m_selectCameraNo = -1;
		#endregion

		#region 静的フィールド

		/// <summary>
		/// 基準カメラNO依存プロパティ
		/// </summary>
		public static readonly DependencyProperty BasisCameraNoProperty =
			DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewNoiseSuppressionHeaderControl),
			new PropertyMetadata(-1, new PropertyChangedCallback(MsuOverviewNoiseSuppressionHeaderControl.OnBasisCameraNoChanged)));

		/// <summary>
		/// 選択カメラNO依存プロパティ
		/// </summary>
		public static readonly DependencyProperty SelectCameraNoProperty =
			DependencyProperty.Register("SelectCameraNo", typeof(int), typeof(MsuOverviewNoiseSuppressionHeaderControl),
			new PropertyMetadata(-1, new PropertyChangedCallback(MsuOverviewNoiseSuppressionHeaderControl.OnSelectCameraNoChanged)));

		/// <summary>
		/// 雑音抑制On/Off値依存プロパティ
		/// </summary>
		public static readonly DependencyProperty NoiseSupOnOffValueProperty =
			DependencyProperty.Register("NoiseSupOnOffValue", typeof(string), typeof(MsuOverviewNoiseSuppressionHeaderControl),
			new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) =>
			{
				// Only the on/off value has a callback here, so this index always selects the
				// on/off branch in SetBasisValue.
				var panel = obj as MsuOverviewNoiseSuppressionHeaderControl;
				panel.SetBasisValue(args.Property.GlobalIndex);
			})));
		#endregion

		#region イベント

		/// <summary>
		/// 選択時コールバック イベント
		/// </summary>
		private event ClickDelegate m_clicked;

		#endregion

		#region プロパティ

		public OverviewId PanelId
		{
			get { return OverviewId.PI_OVERVIEW_NOISE_SUPPRESSION; }
		}
		public int CameraNo
		{
			get { return m_cameraNo; }
			// Stored only. Initialize and SetBindingToData read it, and SetSelectCameraNo compares
			// against it, so it must be set before Initialize.
			set { m_cameraNo = value; }
		}
		public int BasisCameraNo
		{
			get { return m_basisCameraNo; }
		}
		public bool IsInitializedControl { get; internal set; }
		public bool Visible
		{
			get { return Visibility == Visibility.Visible; }
			set
			{
				if(value)
				{
					Visibility = Visibility.Visible;
				}
				else
				{
					Visibility = Visibility.Collapsed;
				}
			}
		}
		#endregion

		#region コンストラクタ

		/// <summary>
		/// インスタンスを生成
		/// </summary>
		public MsuOverviewNoiseSuppressionHeaderControl()
		{
			InitializeComponent();
		}
		#endregion

		#region メソッド

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="cna">Cna</param>
		/// <param name="panel">Panel</param>
		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
			// Guard makes repeated Initialize calls no-ops until Uninitialize runs.
			if(!IsInitializedControl)
			{
				// Cna
				m_cna = cna;
				// Panel
				m_panel = panel;
				// 基準カメラNOバインド
				Binding basisCameraNoBinding = new Binding("BasisCameraNo");
				basisCameraNoBinding.Source = m_panel;
				basisCameraNoBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, BasisCameraNoProperty, basisCameraNoBinding);
				// 選択カメラNOバインド
				Binding selectCameraNoBinding = new Binding("SelectCameraNo");
				selectCameraNoBinding.Source = m_panel;
				selectCameraNoBinding.Mode = BindingMode.OneWay;
				// Changes to the panel's SelectCameraNo reach OnSelectCameraNoChanged, which
				// updates the border brush.
				BindingOperations.SetBinding(this, SelectCameraNoProperty, selectCameraNoBinding);

				// 雑音抑制On/Off文字色バインド
				MultiBinding csoMulti = new MultiBinding();
				csoMulti.Bindings.Add(new Binding("Content") { Source = NoiseSupOnOff, Mode = BindingMode.OneWay });
				csoMulti.Bindings.Add(new Binding("BasisValueNoiseSupOnOff") { Source = m_panel, Mode = BindingMode.OneWay });
				csoMulti.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				// The CameraNo value is copied into the foreground converter's parameter at this
				// moment.
				csoMulti.ConverterParameter = CameraNo;
				csoMulti.Converter = new OverviewContentForegroundConverter();
				csoMulti.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(NoiseSupOnOff, ForegroundProperty, csoMulti);
				// 雑音抑制On/Off値バインド
				Binding csoBinding = new Binding("Content");
				csoBinding.Source = NoiseSupOnOff;
				csoBinding.Mode = BindingMode.OneWay;
				// Mirroring Content into a dependency property makes each new on/off text trigger
				// SetBasisValue.
				BindingOperations.SetBinding(this, NoiseSupOnOffValueProperty, csoBinding);

				// 表示系コントロールをデータにバインド
				SetBindingToData();

				// Set only after all bindings exist.
				IsInitializedControl = true;
			}
		}
		/// <summary>
		/// 終了処理
		/// </summary>
		public void Uninitialize()
		{
			if(IsInitializedControl)
			{
				// 選択時コールバック解除
				m_clicked = null;
				// Cna
				m_cna = null;
				// Panel
				m_panel = null;

				m_basisCameraNo = -1;

				if(BindingOperations.IsDataBound(this, BasisCameraNoProperty))
				{
					BindingOperations.ClearBinding(this, BasisCameraNoProperty);
				}
				if(BindingOperations.IsDataBound(this, SelectCameraNoProperty))
				{
					BindingOperations.ClearBinding(this, SelectCameraNoProperty);
				}
				// The camera number is reset before SetBindingToData below, so that call only
				// clears the content and background bindings.
				m_cameraNo = -1;
				if(BindingOperations.IsDataBound(NoiseSupOnOff, ForegroundProperty))
				{
					BindingOperations.ClearBinding(NoiseSupOnOff, ForegroundProperty);
				}
				if(BindingOperations.IsDataBound(this, NoiseSupOnOffValueProperty))
				{
					BindingOperations.ClearBinding(this, NoiseSupOnOffValueProperty);
				}

				// 表示系コントロールをデータから解除
				SetBindingToData();

				IsInitializedControl = false;
			}
		}
		/// <summary>
		/// 選択時コールバック設定
		/// </summary>
		/// <param name="clicked">選択時コールバック</param>
		public void SetClickCallback(ClickDelegate clicked)
		{
			// 選択時コールバック
			m_clicked = clicked;
		}
		/// <summary>
		/// 選択時コールバック呼び出し
		/// </summary>
		private void FireClicked()
		{
			// 選択時コールバック
			if(m_clicked != null)
			{
				m_clicked(this);
			}
		}
		/// <summary>
		/// 表示系コントロールをデータにバインド
		/// </summary>
		private void SetBindingToData()
		{
			// Both the content and background bindings are cleared first, so rebinding never
			// stacks and Uninitialize leaves the label unbound.
			if(BindingOperations.IsDataBound(NoiseSupOnOff, ContentProperty))
			{
				BindingOperations.ClearBinding(NoiseSupOnOff, ContentProperty);
			}
			if(BindingOperations.IsDataBound(NoiseSupOnOff, BackgroundProperty))
			{
				BindingOperations.ClearBinding(NoiseSupOnOff, BackgroundProperty);
			}
			// Requires m_cameraNo to index CnaValueArray. It also reads m_panel for
			// SelectCameraNo, which Initialize sets before calling here.
			if(m_cameraNo >= 0 && m_cna != null)
			{
				Binding csoBinding = new Binding("NsOn");
				csoBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				csoBinding.Mode = BindingMode.OneWay;
				csoBinding.Converter = new CnaBoolValueToOverviewCloseStirngConverter();
				// The converter receives true as its parameter for the header's NsOn text.
				csoBinding.ConverterParameter = true;
				BindingOperations.SetBinding(NoiseSupOnOff, ContentProperty, csoBinding);
				MultiBinding bgMulti = new MultiBinding();
				// The background converter gets values in this order: the camera's Connect,
				// ReservePanelActive, Parallel, then the panel's SelectCameraNo; the camera number
				// is its parameter.
				bgMulti.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				bgMulti.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				bgMulti.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				bgMulti.Bindings.Add(new Binding("SelectCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				bgMulti.ConverterParameter = m_cameraNo;
				bgMulti.Converter = new OverviewContentBackgroundConverter();
				bgMulti.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(NoiseSupOnOff, BackgroundProperty, bgMulti);
			}
		}
		/// <summary>
		/// 基準カメラNO変更時コールバック
		/// </summary>
		/// <param name="obj">対象オブジェクト</param>
		/// <param name="args">イベント引数</param>
		private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var pa = obj as MsuOverviewNoiseSuppressionHeaderControl;
			var bc = (int)obj.GetValue(BasisCameraNoProperty);
			// Only a real change is stored, and then the current on/off text is republished to the
			// panel if this is the basis camera.
			if(pa.m_basisCameraNo != bc)
			{
				pa.m_basisCameraNo = bc;
				pa.SetBasisValue(null);
			}
		}
		/// <summary>
		/// 比較基準となる値を親に設定する
		/// </summary>
		/// <param name="gi">グローバルインデックス</param>
		private void SetBasisValue(int? gi)
		{
			// Writes happen only from the basis camera's header and only while a panel is held.
			// The panel must be a MsuOverviewNoiseSuppressionHeaderPanelControl for the cast.
			if(m_panel != null && m_basisCameraNo == m_cameraNo)
			{
				if(gi == null || gi == NoiseSupOnOffValueProperty.GlobalIndex)
				{
					((MsuOverviewNoiseSuppressionHeaderPanelControl)m_panel).BasisValueNoiseSupOnOff = (string)NoiseSupOnOff.Content;
				}
			}
		}
		/// <summary>
		/// 選択カメラNO変更時コールバック
		/// </summary>
		/// <param name="obj">対象オブジェクト</param>
		/// <param name="args">イベント引数</param>
		private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var pa = obj as MsuOverviewNoiseSuppressionHeaderControl;
			var sc = (int)obj.GetValue(SelectCameraNoProperty);
			// No equality check here; SetSelectCameraNo skips unchanged values itself.
			pa.SetSelectCameraNo(sc);
		}
		/// <summary>
		/// 選択カメラNOを設定する
		/// </summary>
		/// <param name="selectCameraNo">選択カメラNO</param>
		private void SetSelectCameraNo(int selectCameraNo)
		{
			// Nothing happens while the selection is unchanged, so the brush is looked up only on
			// a real change.
			if(m_selectCameraNo != selectCameraNo)
			{
				m_selectCameraNo = selectCameraNo;

				// Example: with CameraNo 2, selecting 2 applies brushSceneComp and selecting 3
				// applies brushSceneNormalCellBg. Both resources must exist in application
				// resources and be SolidColorBrush, or the lookup or cast throws.
				if(m_selectCameraNo == CameraNo)
				{
					NoiseSupOnOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				}
				else
				{
					NoiseSupOnOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}
		/// <summary>
		/// 左ボタンアップイベントハンドラ
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The callback registered through SetClickCallback receives this header when the left
			// button is released over it.
			FireClicked();
			e.Handled = true;
		}
		#endregion
	}
}
