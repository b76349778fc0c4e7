/*
 * Shows one camera's mono-color on/off state, saturation and hue in three labels, bound to the
 * entry for that camera in the Cnalib value array, and colors each label through a converter that
 * also sees the parent panel's basis value and basis camera number. Each label's Content is
 * mirrored into one of this control's own dependency properties, so any change runs SetBasisValue.
 * When this control's camera is the panel's basis camera, SetBasisValue writes the changed text
 * back into the panel's basis values, which in turn feed the foreground converters of every
 * control bound to that panel. CameraNo must be set before Initialize, because Initialize captures
 * it for the converter parameters and for the data bindings; Uninitialize undoes everything
 * Initialize set up.
 */
namespace Telririx.Controls.MsuOverview
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;
	using Telririx.Common;
	using Telririx.Common.CnaClassLibrary;
	using Telririx.Common.MsuConverter;
	using Telririx.Common.OverviewIF;

	/// <summary>
	/// MsuOverviewMonoColorControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewMonoColorControl : UserControl, IOverviewCtrl
	{
		// DependencyProperty
		// 基準カメラ番号
		public static readonly DependencyProperty BasisCameraNoProperty =
			DependencyProperty.Register(
				"BasisCameraNo",
				typeof(int),
				typeof(MsuOverviewMonoColorControl),
				new PropertyMetadata(-1, OnBasisCameraNoChanged));

		// 単色光
		public static readonly DependencyProperty MonoColorValueProperty =
			DependencyProperty.Register(
				"MonoColorValue",
				typeof(string),
				typeof(MsuOverviewMonoColorControl),
				new PropertyMetadata(string.Empty, (obj, args) =>
				{
					((MsuOverviewMonoColorControl)obj).SetBasisValue(args.Property.GlobalIndex);
				}));

		// 単色光飽和度
		public static readonly DependencyProperty SaturationValueProperty =
			DependencyProperty.Register(
				"SaturationValue",
				typeof(string),
				typeof(MsuOverviewMonoColorControl),
				new PropertyMetadata(string.Empty, (obj, args) =>
				{
					((MsuOverviewMonoColorControl)obj).SetBasisValue(args.Property.GlobalIndex);
				}));

		// 単色光色相
		public static readonly DependencyProperty HueValueProperty =
			DependencyProperty.Register(
				"HueValue",
				typeof(string),
				typeof(MsuOverviewMonoColorControl),
				new PropertyMetadata(string.Empty, (obj, args) =>
				{
					((MsuOverviewMonoColorControl)obj).SetBasisValue(args.Property.GlobalIndex);
				}));

		// OverviewIFライブラリのイベント
		private event ClickDelegate m_clicked;

		// フィールド
		private Cnalib m_cna = null;
		/// <summary>
		/// Parent panel; SetBasisValue casts it to MsuOverviewMonoColorPanelControl, so a panel of
		/// another type fails there with an invalid cast.
		/// </summary>
		private IOverviewPanel m_panel = null;
		/// <summary>
		/// -1 means no camera is assigned; SetBindingToData then creates no data bindings.
		/// </summary>
		private int m_cameraNo = -1;
		/// <summary>
		/// Caches the last basis camera number seen by OnBasisCameraNoChanged, so a repeated
		/// notification with the same number does not push the basis values again.
		/// </summary>
		private int m_basisCameraNo = -1;

		// public property
		/// <summary>
		/// 初期化済み（内部用）
		/// </summary>
		public bool IsInitializedControl { get; internal set; }

		// IOverviewCtrlの実装
		public OverviewId PanelId
		{
			get { return OverviewId.PI_OVERVIEW_MONO_COLOR; }
		}
		public int CameraNo
		{
			get { return m_cameraNo; }
			set { m_cameraNo = value; }
		}
		public int BasisCameraNo
		{
			get { return m_basisCameraNo; }
		}
		public bool Visible
		{
			// Hiding uses Collapsed, so a hidden control also gives up its layout space.
			get { return Visibility == Visibility.Visible; }
			set
			{
				if (value)
					Visibility = Visibility.Visible;
				else
					Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// イベント処理登録
		/// </summary>
		public void SetClickCallback(ClickDelegate clicked)
		{
			// Plain assignment replaces any earlier callback, so only one listener is held at a
			// time.
			m_clicked = clicked;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public MsuOverviewMonoColorControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// UserControl初期化
		/// </summary>
		/// <param name="cna">SubCna情報</param>
		/// <param name="panel">親パネル</param>
		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
			// A second Initialize does nothing; to switch to a different cna or panel, call
			// Uninitialize first.
			if (!IsInitializedControl)
			{
				this.m_cna = cna;
				this.m_panel = panel;

				// 基準カメラNo
				Binding basisCamBinding = new Binding("BasisCameraNo");
				basisCamBinding.Source = this.m_panel;
				basisCamBinding.Mode = BindingMode.OneWay;
				// Pulls the panel's BasisCameraNo into this control so that OnBasisCameraNoChanged
				// runs whenever the panel changes its basis camera.
				BindingOperations.SetBinding(this, MsuOverviewMonoColorControl.BasisCameraNoProperty, basisCamBinding);

				// 単色光
				MultiBinding fgBinding = new MultiBinding();
				// The converter receives, in this order, the label's own text, the panel's basis
				// text and the basis camera number.
				fgBinding.Bindings.Add(new Binding("Content")
				{
					Source = this.MonoColor,
					Mode = BindingMode.OneWay
				});
				fgBinding.Bindings.Add(new Binding("BasisValueMonoColor")
				{
					Source = this.m_panel,
					Mode = BindingMode.OneWay
				});
				fgBinding.Bindings.Add(new Binding("BasisCameraNo")
				{
					Source = this.m_panel,
					Mode = BindingMode.OneWay
				});
				// The camera number is copied at this moment; changing CameraNo later does not
				// update the converter parameter.
				fgBinding.ConverterParameter = this.CameraNo;
				fgBinding.Converter = new OverviewContentForegroundConverter();
				fgBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.MonoColor, Label.ForegroundProperty, fgBinding);

				// Mirrors the label text into MonoColorValue; each change raises that property's
				// callback, which passes its GlobalIndex so SetBasisValue updates only the
				// matching basis value.
				Binding mcBinding = new Binding("Content");
				mcBinding.Source = this.MonoColor;
				mcBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, MsuOverviewMonoColorControl.MonoColorValueProperty, mcBinding);

				// 飽和度
				MultiBinding fgBinding2 = new MultiBinding();
				fgBinding2.Bindings.Add(new Binding("Content")
				{
					Source = this.Saturation,
					Mode = BindingMode.OneWay
				});
				fgBinding2.Bindings.Add(new Binding("BasisValueSaturation")
				{
					Source = this.m_panel,
					Mode = BindingMode.OneWay
				});
				fgBinding2.Bindings.Add(new Binding("BasisCameraNo")
				{
					Source = this.m_panel,
					Mode = BindingMode.OneWay
				});
				// Same scheme as the mono-color label, with the panel's saturation basis value.
				fgBinding2.ConverterParameter = this.CameraNo;
				fgBinding2.Converter = new OverviewContentForegroundConverter();
				fgBinding2.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.Saturation, Label.ForegroundProperty, fgBinding2);

				Binding stBinding = new Binding("Content");
				stBinding.Source = this.Saturation;
				stBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, MsuOverviewMonoColorControl.SaturationValueProperty, stBinding);

				// 色相
				MultiBinding fgBinding3 = new MultiBinding();
				fgBinding3.Bindings.Add(new Binding("Content")
				{
					Source = this.Hue,
					Mode = BindingMode.OneWay
				});
				fgBinding3.Bindings.Add(new Binding("BasisValueHue")
				{
					Source = this.m_panel,
					Mode = BindingMode.OneWay
				});
				fgBinding3.Bindings.Add(new Binding("BasisCameraNo")
				{
					Source = this.m_panel,
					Mode = BindingMode.OneWay
				});
				// Same scheme as the mono-color label, with the panel's hue basis value.
				fgBinding3.ConverterParameter = this.CameraNo;
				fgBinding3.Converter = new OverviewContentForegroundConverter();
				fgBinding3.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.Hue, Label.ForegroundProperty, fgBinding3);

				Binding hueBinding = new Binding("Content");
				hueBinding.Source = this.Hue;
				hueBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, MsuOverviewMonoColorControl.HueValueProperty, hueBinding);

				// ラベルにデータバインド
				SetBindingToData();

				// Set only after the label data bindings exist, so the guard above stays false
				// until setup is complete.
				IsInitializedControl = true;
			}
		}

		/// <summary>
		/// UserControl終了
		/// </summary>
		public void Uninitialize()
		{
			if (IsInitializedControl)
			{
				m_clicked = null;
				this.m_cna = null;
				this.m_panel = null;
				// Clearing the camera number and cna before SetBindingToData means that call only
				// removes the label data bindings and creates none.
				this.m_cameraNo = -1;
				this.m_basisCameraNo = -1;

				// Binding解除
				if (BindingOperations.IsDataBound(this, MsuOverviewMonoColorControl.BasisCameraNoProperty))
					BindingOperations.ClearBinding(this, MsuOverviewMonoColorControl.BasisCameraNoProperty);
				if (BindingOperations.IsDataBound(this.MonoColor, Label.ForegroundProperty))
					BindingOperations.ClearBinding(this.MonoColor, Label.ForegroundProperty);
				if (BindingOperations.IsDataBound(this, MsuOverviewMonoColorControl.MonoColorValueProperty))
					BindingOperations.ClearBinding(this, MsuOverviewMonoColorControl.MonoColorValueProperty);
				if (BindingOperations.IsDataBound(this.Saturation, Label.ForegroundProperty))
					BindingOperations.ClearBinding(this.Saturation, Label.ForegroundProperty);
				if (BindingOperations.IsDataBound(this, MsuOverviewMonoColorControl.SaturationValueProperty))
					BindingOperations.ClearBinding(this, MsuOverviewMonoColorControl.SaturationValueProperty);
				if (BindingOperations.IsDataBound(this.Hue, Label.ForegroundProperty))
					BindingOperations.ClearBinding(this.Hue, Label.ForegroundProperty);
				if (BindingOperations.IsDataBound(this, MsuOverviewMonoColorControl.HueValueProperty))
					BindingOperations.ClearBinding(this, MsuOverviewMonoColorControl.HueValueProperty);

				// ラベルのデータバインド解除
				SetBindingToData();

				IsInitializedControl = false;
			}
		}

		/// <summary>
		/// クリック通知（内部用）
		/// </summary>
		private void FireClicked()
		{
			// Without a registered callback, a click is still consumed but nobody is told.
			if (null != m_clicked)
			{
				m_clicked(this);
			}
		}

		/// <summary>
		/// ラベルにデータバインド（内部用）
		/// </summary>
		private void SetBindingToData()
		{
			// Existing content bindings are always cleared first, so with no camera or no cna the
			// labels are left unbound.
			if (BindingOperations.IsDataBound(this.MonoColor, Label.ContentProperty))
				BindingOperations.ClearBinding(this.MonoColor, Label.ContentProperty);
			if (BindingOperations.IsDataBound(this.Saturation, Label.ContentProperty))
				BindingOperations.ClearBinding(this.Saturation, Label.ContentProperty);
			if (BindingOperations.IsDataBound(this.Hue, Label.ContentProperty))
				BindingOperations.ClearBinding(this.Hue, Label.ContentProperty);

			// Only rejects the unassigned value -1; a number beyond the length of CnaValueArray
			// would throw on indexing.
			if (this.m_cameraNo >= 0 && null != this.m_cna)
			{
				Binding monoColorBinding = new Binding("MonocolorOn");
				// All three labels read from the same array entry. For example, CameraNo 2 shows
				// MonocolorOn, MonocolorSat and MonocolorHue of CnaValueArray[2], each passed
				// through its own converter.
				monoColorBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
				monoColorBinding.Mode = BindingMode.OneWay;
				monoColorBinding.Converter = new CnaBoolValueToStringConverter();
				BindingOperations.SetBinding(this.MonoColor, Label.ContentProperty, monoColorBinding);

				Binding saturateBinding = new Binding("MonocolorSat");
				saturateBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
				saturateBinding.Mode = BindingMode.OneWay;
				saturateBinding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.Saturation, Label.ContentProperty, saturateBinding);

				Binding hueBinding = new Binding("MonocolorHue");
				hueBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
				hueBinding.Mode = BindingMode.OneWay;
				hueBinding.Converter = new ShortToAbsPPhasePaintDataConverter();
				BindingOperations.SetBinding(this.Hue, Label.ContentProperty, hueBinding);
			}
		}

		/// <summary>
		/// BasisCameraNoプロパティが変更されたときのイベント処理
		/// </summary>
		/// <param name="obj">このクラスを格納する DependencyObject</param>
		/// <param name="args">発生プロパティ</param>
		private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewMonoColorControl owner = (MsuOverviewMonoColorControl)obj;
			// The value is read back from the object rather than from args.NewValue; both hold the
			// new number inside this callback.
			int v = (int)obj.GetValue(MsuOverviewMonoColorControl.BasisCameraNoProperty);

			// On a real change, SetBasisValue is called with no index, so all three basis values
			// are pushed together.
			if (owner.m_basisCameraNo != v)
			{
				owner.m_basisCameraNo = v;
				// 基準セットの情報を更新
				owner.SetBasisValue();
			}
		}

		/// <summary>
		/// 基準セット再計算（内部用）
		/// </summary>
		/// <param name="gi">変更された依存関係プロパティのグローバルインデックス</param>
		private void SetBasisValue(int? gi = null)
		{
			if (null != this.m_panel)
			{
				// For example, with the panel's basis camera 1, the control whose CameraNo is 1
				// writes its label texts to the panel, and controls for other cameras do nothing.
				// Content must be null or a string, because it is cast to string.
				if (this.BasisCameraNo == this.CameraNo)
				{
					// 自パネルが基準カメラなら、基準値を更新
					if (!gi.HasValue || gi == MsuOverviewMonoColorControl.MonoColorValueProperty.GlobalIndex)
						((MsuOverviewMonoColorPanelControl)this.m_panel).BasisValueMonoColor = (string)this.MonoColor.Content;
					if (!gi.HasValue || gi == MsuOverviewMonoColorControl.SaturationValueProperty.GlobalIndex)
						((MsuOverviewMonoColorPanelControl)this.m_panel).BasisValueSaturation = (string)this.Saturation.Content;
					if (!gi.HasValue || gi == MsuOverviewMonoColorControl.HueValueProperty.GlobalIndex)
						((MsuOverviewMonoColorPanelControl)this.m_panel).BasisValueHue = (string)this.Hue.Content;
				}
			}
		}

		// イベント処理部分

		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			FireClicked();
			// Marking the preview event handled stops elements inside this control from seeing the
			// release, and also stops any bubbling MouseLeftButtonUp handlers that do not ask for
			// handled events.
			e.Handled = true;
		}
	}
}
