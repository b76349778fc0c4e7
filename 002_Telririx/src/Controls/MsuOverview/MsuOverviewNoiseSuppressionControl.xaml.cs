/*
 * A WPF cell that shows one camera's noise-suppression on/off text and level text, taken from that
 * camera's entry in the Cnalib value array and coloured by comparing them with the basis camera's
 * values held on the owning panel. Initialize wires the bindings. The panel's BasisCameraNo flows
 * into a dependency property. Each label's Content is mirrored into a value dependency property
 * whose change callback runs SetBasisValue, so the basis camera's cell publishes its texts to the
 * panel. Foreground multibindings hand the converter this text, the panel's basis value and basis
 * camera. CameraNo must be set before Initialize, because it is read then to index the array and
 * to fill the converter parameters.
 */
namespace Telririx.Controls.MsuOverview
{
	using System.Windows;
	using System.Windows.Data;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Markup;

	using Telririx.Common;
	using Telririx.Common.CnaClassLibrary;
	using Telririx.Common.OverviewIF;
	using Telririx.Common.MsuConverter;

	/// <summary>
	/// 雑音抑制概要パーツコントロール
	/// </summary>
	public partial class MsuOverviewNoiseSuppressionControl : UserControl, IOverviewCtrl, IComponentConnector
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

		#endregion

		#region 静的フィールド

		/// <summary>
		/// 基準カメラNO依存プロパティ
		/// </summary>
		public static readonly DependencyProperty BasisCameraNoProperty =
			DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewNoiseSuppressionControl),
			new PropertyMetadata(-1, new PropertyChangedCallback(MsuOverviewNoiseSuppressionControl.OnBasisCameraNoChanged)));

		/// <summary>
		/// 雑音抑制On/Off値依存プロパティ
		/// </summary>
		public static readonly DependencyProperty NoiseSupOnOffValueProperty =
			DependencyProperty.Register("NoiseSupOnOffValue", typeof(string), typeof(MsuOverviewNoiseSuppressionControl),
			new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) =>
			{
				// Passing this property's GlobalIndex lets SetBasisValue publish only the on/off
				// text, leaving the panel's level basis alone.
				var panel = obj as MsuOverviewNoiseSuppressionControl;
				panel.SetBasisValue(args.Property.GlobalIndex);
			})));

		/// <summary>
		/// 雑音抑制値依存プロパティ
		/// </summary>
		public static readonly DependencyProperty NoiseSupValueProperty =
			DependencyProperty.Register("NoiseSupValue", typeof(string), typeof(MsuOverviewNoiseSuppressionControl),
			new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) =>
			{
				// Passing this property's GlobalIndex lets SetBasisValue publish only the level
				// text, leaving the panel's on/off basis alone.
				var panel = obj as MsuOverviewNoiseSuppressionControl;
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
			// The setter only stores the number. Initialize reads it once into the converter
			// parameters and the data bindings, so a later change takes effect only after
			// Uninitialize and Initialize again.
			set { m_cameraNo = value; }
		}
		public int BasisCameraNo
		{
			// Mirrors BasisCameraNoProperty, but OnBasisCameraNoChanged copies it here only when
			// the value actually differs.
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
		public MsuOverviewNoiseSuppressionControl()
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
			// Repeated calls are no-ops while initialized; to switch Cna or panel, call
			// Uninitialize first.
			if(!IsInitializedControl)
			{
				// Cna
				m_cna = cna;
				// Panel
				m_panel = panel;
				// 基準カメラNOバインド
				Binding basisCameraNoBinding = new Binding("BasisCameraNo");
				// The panel must expose BasisCameraNo. OneWay means a basis change on the panel
				// reaches OnBasisCameraNoChanged here.
				basisCameraNoBinding.Source = m_panel;
				basisCameraNoBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, BasisCameraNoProperty, basisCameraNoBinding);

				// 雑音抑制On/Off文字色バインド
				MultiBinding csoMulti = new MultiBinding();
				// The converter gets values in this order: the label's own text, the panel's basis
				// on/off text, the panel's basis camera; CameraNo goes in as its parameter.
				csoMulti.Bindings.Add(new Binding("Content") { Source = NoiseSupOnOff, Mode = BindingMode.OneWay });
				csoMulti.Bindings.Add(new Binding("BasisValueNoiseSupOnOff") { Source = m_panel, Mode = BindingMode.OneWay });
				csoMulti.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				// The current CameraNo is copied into the parameter now, so it must already be
				// assigned.
				csoMulti.ConverterParameter = CameraNo;
				csoMulti.Converter = new OverviewContentForegroundConverter();
				csoMulti.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(NoiseSupOnOff, ForegroundProperty, csoMulti);
				// 雑音抑制On/Off値バインド
				Binding csoBinding = new Binding("Content");
				csoBinding.Source = NoiseSupOnOff;
				csoBinding.Mode = BindingMode.OneWay;
				// Binding the label's Content to a dependency property turns every content change
				// into a change callback, which is how new data reaches the panel's basis value.
				BindingOperations.SetBinding(this, NoiseSupOnOffValueProperty, csoBinding);

				// 雑音抑制値文字色バインド
				MultiBinding noiseSupMulti = new MultiBinding();
				noiseSupMulti.Bindings.Add(new Binding("Content") { Source = NoiseSup, Mode = BindingMode.OneWay });
				noiseSupMulti.Bindings.Add(new Binding("BasisValueNoiseSup") { Source = m_panel, Mode = BindingMode.OneWay });
				noiseSupMulti.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				noiseSupMulti.ConverterParameter = CameraNo;
				noiseSupMulti.Converter = new OverviewContentForegroundConverter();
				noiseSupMulti.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(NoiseSup, ForegroundProperty, noiseSupMulti);
				// 雑音抑制値バインド
				Binding noiseSupBinding = new Binding("Content");
				noiseSupBinding.Source = NoiseSup;
				noiseSupBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, NoiseSupValueProperty, noiseSupBinding);

				// 表示系コントロールをデータにバインド
				SetBindingToData();

				// Set last, after every binding exists, so a second Initialize during setup cannot
				// rebind.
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

				// With the camera number -1 and Cna null, the SetBindingToData call below only
				// removes the label content bindings and creates none.
				m_cameraNo = -1;
				m_basisCameraNo = -1;

				if(BindingOperations.IsDataBound(this, BasisCameraNoProperty))
				{
					BindingOperations.ClearBinding(this, BasisCameraNoProperty);
				}
				if(BindingOperations.IsDataBound(NoiseSupOnOff, ForegroundProperty))
				{
					BindingOperations.ClearBinding(NoiseSupOnOff, ForegroundProperty);
				}
				if(BindingOperations.IsDataBound(this, NoiseSupOnOffValueProperty))
				{
					BindingOperations.ClearBinding(this, NoiseSupOnOffValueProperty);
				}
				if(BindingOperations.IsDataBound(NoiseSup, ForegroundProperty))
				{
					BindingOperations.ClearBinding(NoiseSup, ForegroundProperty);
				}
				if(BindingOperations.IsDataBound(this, NoiseSupValueProperty))
				{
					BindingOperations.ClearBinding(this, NoiseSupValueProperty);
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
				// The control itself is passed so the receiver can tell which cell was clicked.
				m_clicked(this);
			}
		}
		/// <summary>
		/// 表示系コントロールをデータにバインド
		/// </summary>
		private void SetBindingToData()
		{
			// Existing content bindings are removed first, so this method can run repeatedly, and
			// after Uninitialize it leaves both labels unbound.
			if(BindingOperations.IsDataBound(NoiseSupOnOff, ContentProperty))
			{
				BindingOperations.ClearBinding(NoiseSupOnOff, ContentProperty);
			}
			if(BindingOperations.IsDataBound(NoiseSup, ContentProperty))
			{
				BindingOperations.ClearBinding(NoiseSup, ContentProperty);
			}
			// -1 marks an unassigned camera. Otherwise m_cameraNo must be a valid index into
			// CnaValueArray.
			if(m_cameraNo >= 0 && m_cna != null)
			{
				Binding csoBinding = new Binding("NsOn");
				// The on/off label shows this camera entry's NsOn, turned into text by the
				// bool-to-string converter.
				csoBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				csoBinding.Mode = BindingMode.OneWay;
				csoBinding.Converter = new CnaBoolValueToStringConverter();
				BindingOperations.SetBinding(NoiseSupOnOff, ContentProperty, csoBinding);
				Binding rlBinding = new Binding("NsLevel");
				rlBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				rlBinding.Mode = BindingMode.OneWay;
				// The level label shows this camera entry's NsLevel, a byte turned into level text
				// by its converter.
				rlBinding.Converter = new CnaByteValueToNsLevelConverter();
				BindingOperations.SetBinding(NoiseSup, ContentProperty, rlBinding);
			}
		}
		/// <summary>
		/// 基準カメラNO変更時コールバック
		/// </summary>
		/// <param name="obj">対象オブジェクト</param>
		/// <param name="args">イベント引数</param>
		private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var pa = obj as MsuOverviewNoiseSuppressionControl;
			var bc = (int)obj.GetValue(BasisCameraNoProperty);
			// Only a real change is handled. SetBasisValue(null) then republishes both texts, so
			// the panel's basis values follow the new basis camera.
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
			// Only the cell whose camera equals the basis camera writes to the panel. m_panel is
			// null after Uninitialize, so writes stop then. The panel must actually be a
			// MsuOverviewNoiseSuppressionPanelControl for the casts below.
			if(m_panel != null && m_basisCameraNo == m_cameraNo)
			{
				// null means publish both texts. Example: a NoiseSupValue change passes that
				// property's index, so only BasisValueNoiseSup is written.
				if(gi == null || gi == NoiseSupOnOffValueProperty.GlobalIndex)
				{
					((MsuOverviewNoiseSuppressionPanelControl)m_panel).BasisValueNoiseSupOnOff = (string)NoiseSupOnOff.Content;
				}
				if(gi == null || gi == NoiseSupValueProperty.GlobalIndex)
				{
					((MsuOverviewNoiseSuppressionPanelControl)m_panel).BasisValueNoiseSup = (string)NoiseSup.Content;
				}
			}
		}
		/// <summary>
		/// 左ボタンアップイベントハンドラ
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			FireClicked();
			// Marking the preview event handled keeps child elements and later routed handlers
			// from also processing this release.
			e.Handled = true;
		}
		#endregion
	}
}
