/*
 * A single overview row that shows one camera's cross-color reduction on/off, level and coring
 * values and colours each value against the panel's chosen reference camera. Initialize binds each
 * label's Content to the camera's entry in the Cnalib value array, then mirrors that Content into
 * a private-purpose dependency property whose change callback feeds SetBasisValue. When this row's
 * camera is the reference camera, SetBasisValue copies the label text into the panel's basis
 * values. Each label's foreground is a multi-binding over its own text, the panel's basis value
 * and the panel's BasisCameraNo. Uninitialize tears all of this down in reverse, and clicks are
 * reported through a single callback.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.OverviewIF;


namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewCrossColorReduceControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewCrossColorReduceControl : System.Windows.Controls.UserControl, Telririx.Common.OverviewIF.IOverviewCtrl
    {
		/// <summary>
		/// Holds at most one handler, since SetClickCallback assigns rather than adds; it is
		/// cleared on Uninitialize.
		/// </summary>
		private event ClickDelegate m_clicked;

		Cnalib m_cna = null;
		IOverviewPanel m_panel;
		/// <summary>
		/// Must be set before Initialize: the data source index and every converter parameter are
		/// captured from it there, and the setter does not rebind later changes.
		/// </summary>
		private int m_cameraNo = -1;
		/// <summary>
		/// Local copy of the BasisCameraNo dependency property, kept in sync by
		/// OnBasisCameraNoChanged and compared with m_cameraNo in SetBasisValue; both start at -1,
		/// but nothing is pushed while m_panel is null.
		/// </summary>
		private int m_basisCameraNo = -1;

		public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_CROSS_COLOR_REDUCE; } }
		public int CameraNo
		{
			get { return m_cameraNo; }
			set
			{
				m_cameraNo = value;
			}
		}
		public int BasisCameraNo { get { return m_basisCameraNo; } }
		public bool IsInitializedControl { get; internal set; }

		/// <summary>
		/// Hiding collapses the row, so it also gives up its layout space instead of leaving a
		/// blank gap.
		/// </summary>
		public bool Visible
		{
			get { return Visibility == Visibility.Visible; }
			set
			{
				if (value)
				{
					Visibility = Visibility.Visible;
				}
				else
				{
					Visibility = Visibility.Collapsed;
				}
			}
		}

		#region DependencyProperties

		#region BasisCameraNoProperty

		/// <summary>
		///  BasisCameraNoプロパティ
		/// </summary>
		public static readonly DependencyProperty BasisCameraNoProperty
			= DependencyProperty.Register(
				"BasisCameraNo",
				typeof(int),
				typeof(MsuOverviewCrossColorReduceControl),
				new PropertyMetadata(-1, OnBasisCameraNoChanged));

		/// <summary>
		/// BasisCameraNoプロパティが変更された時に呼ばれる
		/// </summary>
		/// <param name="obj">変更されたコントロールのインスタンス</param>
		/// <param name="args">変更された内容</param>
		private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var ctrl = (MsuOverviewCrossColorReduceControl)obj;

			var newValue = (int)obj.GetValue(BasisCameraNoProperty);
			// Only a real change triggers a push, and SetBasisValue(null) then refreshes all three
			// basis values. For example, with CameraNo 3, the panel switching BasisCameraNo to 3
			// makes this row copy its current on/off, level and coring texts into the panel.
			if (ctrl.m_basisCameraNo != newValue)
			{
				ctrl.m_basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
				ctrl.SetBasisValue(null);
			}
		}

		#endregion

		#region CrossColorReduceValueProperty

		/// <summary>
		/// CrossColorReduceValueプロパティ
		/// </summary>
		public static readonly DependencyProperty CrossColorReduceValueProperty
			= DependencyProperty.Register(
				"CrossColorReduceValue",
				typeof(string),
				typeof(MsuOverviewCrossColorReduceControl),
				new PropertyMetadata(string.Empty, (obj, args) =>
				{
					((MsuOverviewCrossColorReduceControl)obj).SetBasisValue(args.Property.GlobalIndex);
				}));

		#endregion

		#region LevelValueProperty

		/// <summary>
		/// LevelValueプロパティ
		/// </summary>
		public static readonly DependencyProperty LevelValueProperty
			= DependencyProperty.Register(
				"LevelValue",
				typeof(string),
				typeof(MsuOverviewCrossColorReduceControl),
				new PropertyMetadata(string.Empty, (obj, args) =>
				{
					((MsuOverviewCrossColorReduceControl)obj).SetBasisValue(args.Property.GlobalIndex);
				}));

		#endregion

		#region CoringValueProperty

		/// <summary>
		///  CoringValueプロパティ
		/// </summary>
		public static readonly DependencyProperty CoringValueProperty
			= DependencyProperty.Register(
				"CoringValue",
				typeof(string),
				typeof(MsuOverviewCrossColorReduceControl),
				new PropertyMetadata(string.Empty, (obj, args) =>
				{
					((MsuOverviewCrossColorReduceControl)obj).SetBasisValue(args.Property.GlobalIndex);
				}));

		#endregion

		#endregion

		public MsuOverviewCrossColorReduceControl()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Runs its body once: later calls are ignored until Uninitialize resets
		/// IsInitializedControl, so a new Cnalib or panel cannot replace the current ones without
		/// tearing down first.
		/// </summary>
		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
			if (!IsInitializedControl)
			{
				m_cna = cna;
				m_panel = panel;

				// BasisCameraNoプロパティ設定
				var basisCameraNoBinding = new Binding("BasisCameraNo");
				// The panel is the source, so the panel's BasisCameraNo drives this row's copy
				// through OnBasisCameraNoChanged.
				basisCameraNoBinding.Source = m_panel;
				basisCameraNoBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, BasisCameraNoProperty, basisCameraNoBinding);


				// Crossの前景色を設定
				var crossForegroundBinding = new MultiBinding();
				crossForegroundBinding.Bindings.Add(new Binding("Content") { Source = CrossColorReduce, Mode = BindingMode.OneWay });
				crossForegroundBinding.Bindings.Add(new Binding("BasisValueCrossColorReduce") { Source = m_panel, Mode = BindingMode.OneWay });
				crossForegroundBinding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				// The camera number is passed by value at this moment, so each converter compares
				// against the number current at Initialize time.
				crossForegroundBinding.ConverterParameter = CameraNo;
				crossForegroundBinding.Converter = new OverviewContentForegroundConverter();
				crossForegroundBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(CrossColorReduce, Label.ForegroundProperty, crossForegroundBinding);

				// Crossの文字列を設定
				var crossContentBinding = new Binding("Content");
				crossContentBinding.Source = CrossColorReduce;
				crossContentBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, CrossColorReduceValueProperty, crossContentBinding);

				// Levelの前景色を設定
				var levelForegroundBinding = new MultiBinding();
				levelForegroundBinding.Bindings.Add(new Binding("Content") { Source = Level, Mode = BindingMode.OneWay });
				levelForegroundBinding.Bindings.Add(new Binding("BasisValueLevel") { Source = m_panel, Mode = BindingMode.OneWay });
				levelForegroundBinding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				levelForegroundBinding.ConverterParameter = CameraNo;
				levelForegroundBinding.Converter = new OverviewContentForegroundConverter();
				levelForegroundBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Level, Label.ForegroundProperty, levelForegroundBinding);

				// Levelの文字列を設定
				var levelContentBinding = new Binding("Content");
				levelContentBinding.Source = Level;
				levelContentBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, LevelValueProperty, levelContentBinding);

				// Coringの前景色を設定
				var coringForegroundBinding = new MultiBinding();
				coringForegroundBinding.Bindings.Add(new Binding("Content") { Source = Coring, Mode = BindingMode.OneWay });
				coringForegroundBinding.Bindings.Add(new Binding("BasisValueCoring") { Source = m_panel, Mode = BindingMode.OneWay });
				coringForegroundBinding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				coringForegroundBinding.ConverterParameter = CameraNo;
				coringForegroundBinding.Converter = new OverviewContentForegroundConverter();
				coringForegroundBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Coring, Label.ForegroundProperty, coringForegroundBinding);

				// Coringの文字列を設定
				var coringContentBinding = new Binding("Content");
				coringContentBinding.Source = Coring;
				coringContentBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, CoringValueProperty, coringContentBinding);

				// 設定値のバインド
				SetBindingToData();

				IsInitializedControl = true;
			}
		}

		/// <summary>
		/// The order matters: m_panel is cleared before the bindings, so callbacks fired when the
		/// mirror properties revert to their defaults find no panel and push nothing. m_cameraNo is
		/// reset before SetBindingToData, so that call only removes the content bindings.
		/// </summary>
		public void Uninitialize()
		{
			if (IsInitializedControl)
			{
				m_clicked = null;
				m_cna = null;
				m_panel = null;

				m_cameraNo = -1;
				m_basisCameraNo = -1;

				// BasisCameraNoプロパティ更新のバインドを解除
				if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
				{
					BindingOperations.ClearBinding(this, BasisCameraNoProperty);
				}

				// Cross色の更新のバインドを解除
				if (BindingOperations.IsDataBound(CrossColorReduce, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(CrossColorReduce, Label.ForegroundProperty);
				}

				// Cross値の更新のバインドを解除
				if (BindingOperations.IsDataBound(this, CrossColorReduceValueProperty))
				{
					BindingOperations.ClearBinding(this, CrossColorReduceValueProperty);
				}

				// Level色の更新のバインドを解除
				if (BindingOperations.IsDataBound(Level, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(Level, Label.ForegroundProperty);
				}

				// Level値の更新のバインドを解除
				if (BindingOperations.IsDataBound(this, LevelValueProperty))
				{
					BindingOperations.ClearBinding(this, LevelValueProperty);
				}

				// Coring色の更新のバインドを解除
				if (BindingOperations.IsDataBound(Coring, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(Coring, Label.ForegroundProperty);
				}

				// Coring値の更新のバインドを解除
				if (BindingOperations.IsDataBound(this, CoringValueProperty))
				{
					BindingOperations.ClearBinding(this, CoringValueProperty);
				}

				// データのバインドを解除
				SetBindingToData();

				IsInitializedControl = false;
			}
		}

		/// <summary>
		/// Replaces any earlier callback; passing null stops click reports.
		/// </summary>
		public void SetClickCallback(ClickDelegate clicked)
		{
			m_clicked = clicked;
		}

		private void FireClicked()
		{
			if (m_clicked != null)
			{
				m_clicked(this);
			}
		}

		/// <summary>
		/// Always removes the existing content bindings first, so it can be used both to rebind
		/// and, when the camera number is negative or no Cnalib is held, to leave the labels
		/// unbound.
		/// </summary>
		private void SetBindingToData()
		{
			if (BindingOperations.IsDataBound(CrossColorReduce, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(CrossColorReduce, ContentControl.ContentProperty);
			}
			if (BindingOperations.IsDataBound(Level, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(Level, ContentControl.ContentProperty);
			}
			if (BindingOperations.IsDataBound(Coring, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(Coring, ContentControl.ContentProperty);
			}

			if (m_cameraNo >= 0 && m_cna != null)
			{
				Binding binding;

				// Crossカラーリダクションオン（ON/OFF）
				binding = new Binding("CrossColorReduceOn");
				// All three bindings read from the same element of CnaValueArray, indexed by the
				// camera number; a number past the array's end would throw here.
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new CnaBoolValueToStringConverter();
				BindingOperations.SetBinding(CrossColorReduce, ContentControl.ContentProperty, binding);

				// レベル
				binding = new Binding("SD_DetailCrsColLevel");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(Level, ContentControl.ContentProperty, binding);

				// コーリング
				binding = new Binding("SD_DetailCrsColCoring");
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(Coring, ContentControl.ContentProperty, binding);
			}
		}

		/// <summary>
		/// gi names the one mirror property that changed, or is null to push all three. Nothing
		/// happens unless a panel is held and this row is the reference camera, so only that row
		/// writes the panel's basis values. The panel is cast to the concrete cross-color reduction
		/// panel type, so it must be one.
		/// </summary>
		private void SetBasisValue(int? gi)
		{
			if (m_panel != null && m_basisCameraNo == m_cameraNo)
			{
				if (gi == null || gi == CrossColorReduceValueProperty.GlobalIndex)
				{
					((MsuOverviewCrossColorReducePanelControl)m_panel).BasisValueCrossColorReduce = (string)CrossColorReduce.Content;
				}

				if (gi == null || gi == LevelValueProperty.GlobalIndex)
				{
					((MsuOverviewCrossColorReducePanelControl)m_panel).BasisValueLevel = (string)Level.Content;
				}

				if (gi == null || gi == CoringValueProperty.GlobalIndex)
				{
					((MsuOverviewCrossColorReducePanelControl)m_panel).BasisValueCoring = (string)Coring.Content;
				}
			}
		}


		/// <summary>
		/// The preview (tunnelling) event fires before child labels see the button-up. Marking it
		/// handled keeps the paired bubbling event from reaching ordinary handlers, so the click is
		/// reported once, by this row.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			FireClicked();
            e.Handled = true;
        }

    }
}
