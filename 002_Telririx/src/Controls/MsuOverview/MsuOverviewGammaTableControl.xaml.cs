/*
 * Shows five gamma-table values (type, Standard, Hyper, Special, User) for one camera as labels,
 * and marks each label against a reference camera's values held by the owning overview panel.
 * Callers set CameraNo and then call Initialize, which binds each label's Content to that camera's
 * entry in the CNA value array and its Foreground to a converter comparing it with the panel's
 * reference values. Each label's Content is mirrored into a private dependency property whose
 * change callback calls SetBasisValue. When this control's camera is the reference camera, that
 * pushes the new text back to the panel, so every sibling control's Foreground binding can
 * re-evaluate. Uninitialize drops every binding and callback so the control can be initialized
 * again with another camera.
 */
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewGammaTableControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewGammaTableControl : UserControl, IOverviewCtrl
	{
		#region メンバ変数

		/// <summary>
		/// CNA情報
		/// </summary>
		private Cnalib m_cna = null;

		/// <summary>
		/// OVERVIEWのパネル
		/// </summary>
		private IOverviewPanel m_panel = null;

		/// <summary>
		/// ガンマテーブル情報のカメラ番号
		/// </summary>
		int m_cameraNo = -1;

		/// <summary>
		/// 設定基準のガンマテーブル情報を持つカメラ番号
		/// </summary>
		int m_basisCameraNo = -1;

		#endregion // メンバ変数

		#region プロパティ

		/// <summary>
		/// このパネルのID
		/// </summary>
		public OverviewId PanelId
		{
			// A fixed identifier, the same for every instance, that the overview uses to recognise
			// this kind of panel.
			get { return OverviewId.PI_OVERVIEW_GAMMA_TABLE; }
		}

		/// <summary>
		/// このブロックの+が何番目のカメラの情報を元にしているか
		/// </summary>
		public int CameraNo
		{
			get { return m_cameraNo; }
			// Only stores the number. It is read when Initialize builds the bindings, both as the
			// converter parameter and as the array index, so changing it afterwards has no effect
			// until the next Uninitialize and Initialize.
			set { m_cameraNo = value; }
		}

		/// <summary>
		/// 基準値を持つカメラ番号
		/// </summary>
		public int BasisCameraNo
		{
			// No setter: the field is written only by the BasisCameraNo dependency property
			// callback (fed by the panel binding) and reset by Uninitialize.
			get { return m_basisCameraNo; }
		}

		/// <summary>
		/// 初期化が済んだか。
		/// 呼び出し元から書き込み
		/// </summary>
		public bool IsInitializedControl { get; internal set; }


		/// <summary>
		/// 表示、非表示フラグを返す
		/// </summary>
		public bool Visible
		{
			get
			{
				return this.Visibility == System.Windows.Visibility.Visible;
			}
			set
			{
				if (value)
				{
					this.Visibility = System.Windows.Visibility.Visible;
				}
				else
				{
					// Hidden rather than Collapsed, so the control keeps its layout space when it
					// is not shown.
					this.Visibility = System.Windows.Visibility.Hidden;
				}
			}
		}
		#endregion // プロパティ

		#region 依存関係プロパティ

		/// <summary>
		/// 基準となるカメラの値
		/// </summary>
		public static readonly DependencyProperty BasisCameraNoProperty =
			DependencyProperty.Register(
				"BasisCameraNo",
				typeof(int),
				typeof(MsuOverviewGammaTableControl),
				new PropertyMetadata(-1, OnBasisCameraNoChanged));

		/// <summary>
		/// Runs when the panel's BasisCameraNo reaches this control through the one-way binding
		/// made in Initialize.
		/// </summary>
		private static void OnBasisCameraNoChanged(
			DependencyObject obj,
			DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewGammaTableControl ctrl = (MsuOverviewGammaTableControl)obj;
			int value = (int)obj.GetValue(BasisCameraNoProperty);
			// Comparing with the cached field skips repeat pushes. In Uninitialize the field is
			// set to -1 before the binding is cleared, so the revert of the property to its
			// default -1 finds no difference and does nothing.
			if (ctrl.m_basisCameraNo != value)
			{
				ctrl.m_basisCameraNo = value;
				// A null index makes SetBasisValue push all five label texts. This happens when
				// this control may have just become the reference camera.
				ctrl.SetBasisValue(null);
			}
		}

		/// <summary>
		/// ガンマテーブルのタイプの値
		/// </summary>
		public static readonly DependencyProperty GammaTypeValueProperty =
			DependencyProperty.Register(
				"GammaTypeValue",
				typeof(string),
				typeof(MsuOverviewGammaTableControl),
				new PropertyMetadata(string.Empty, (obj, args) =>
				{
					var ctrl = (MsuOverviewGammaTableControl)obj;
					// GlobalIndex identifies which mirror property changed, so SetBasisValue
					// pushes only the matching label text instead of all five. For example, a new
					// GammaType text passes GammaTypeValueProperty.GlobalIndex, and only
					// BasisValueGammaType is written.
					ctrl.SetBasisValue(args.Property.GlobalIndex);

				}));

		/// <summary>
		/// Standard, Hyper, Special and User follow the same pattern as GammaTypeValue: each
		/// mirrors one label's Content and forwards its change with its own GlobalIndex.
		/// </summary>
		public static readonly DependencyProperty StandardValueProperty =
			DependencyProperty.Register(
				"StandardValue",
				typeof(string),
				typeof(MsuOverviewGammaTableControl),
				new PropertyMetadata(string.Empty, (obj, args) =>
				{
					var ctrl = (MsuOverviewGammaTableControl)obj;
					ctrl.SetBasisValue(args.Property.GlobalIndex);

				}));

		public static readonly DependencyProperty HyperValueProperty =
			DependencyProperty.Register(
				"HyperValue",
				typeof(string),
				typeof(MsuOverviewGammaTableControl),
				new PropertyMetadata(string.Empty, (obj, args) =>
				{
					var ctrl = (MsuOverviewGammaTableControl)obj;
					ctrl.SetBasisValue(args.Property.GlobalIndex);

				}));

		public static readonly DependencyProperty SpecialValueProperty =
			DependencyProperty.Register(
				"SpecialValue",
				typeof(string),
				typeof(MsuOverviewGammaTableControl),
				new PropertyMetadata(string.Empty, (obj, args) =>
				{
					var ctrl = (MsuOverviewGammaTableControl)obj;
					ctrl.SetBasisValue(args.Property.GlobalIndex);

				}));

		public static readonly DependencyProperty UserValueProperty =
			DependencyProperty.Register(
				"UserValue",
				typeof(string),
				typeof(MsuOverviewGammaTableControl),
				new PropertyMetadata(string.Empty, (obj, args) =>
				{
					var ctrl = (MsuOverviewGammaTableControl)obj;
					ctrl.SetBasisValue(args.Property.GlobalIndex);

				}));


		#endregion // 依存関係プロパティ

		#region イベント

		/// <summary>
		/// クリックされた時に発生
		/// </summary>
		private event ClickDelegate m_clicked = null;

		#endregion // イベント

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ GammaTableControl
		/// </summary>
		public MsuOverviewGammaTableControl()
		{
			// Creates the named labels (GammaType, Standard, Hyper, Special, User), so it must run
			// before Initialize, which binds to them.
			InitializeComponent();
		}
		#endregion // コンストラクタ

		#region メソッド
		/// <summary>
		/// 実装したUserControlに必要なものの初期化
		/// </summary>
		/// <param name="panel"></param>
		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
			// Guards against binding twice. A second call before Uninitialize is ignored, even
			// with a different CNA or panel.
			if (IsInitializedControl == false)
			{
				m_cna = cna;
				m_panel = panel;

				#region 基準用のバインド

				// 自信のプロパティ設定
				var basisBinding = new System.Windows.Data.Binding("BasisCameraNo");
				// The binding is evaluated as soon as it is set. If the panel already holds a
				// camera number other than -1, the callback fires at once, so m_panel must be
				// assigned before this line.
				basisBinding.Source = m_panel;
				basisBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, MsuOverviewGammaTableControl.BasisCameraNoProperty, basisBinding);

				MultiBinding multiBind;

				// 基準用のForeground
				multiBind = new MultiBinding();
				// The foreground converter receives three values: this label's text, the panel's
				// reference text for the same field, and the panel's reference camera number.
				// Including BasisCameraNo re-evaluates the colour when the reference camera
				// changes, even if neither text changes.
				multiBind.Bindings.Add(new System.Windows.Data.Binding("Content")
					{ Source = this.GammaType, Mode = BindingMode.OneWay });
				multiBind.Bindings.Add(new System.Windows.Data.Binding("BasisValueGammaType")
					{ Source = m_panel, Mode = BindingMode.OneWay });
				multiBind.Bindings.Add(new System.Windows.Data.Binding("BasisCameraNo")
					{ Source = m_panel, Mode = BindingMode.OneWay });
				// Copied by value now, so the converter sees the CameraNo set before Initialize. A
				// later change to CameraNo does not reach this binding.
				multiBind.ConverterParameter = this.CameraNo;
				multiBind.Converter = new OverviewContentForegroundConverter();
				multiBind.Mode = BindingMode.OneWay;
				// After the Foreground binding, the label's Content is bound into GammaTypeValue.
				// A text change then raises that property's callback, which is how a new value
				// reaches SetBasisValue.
				BindingOperations.SetBinding(GammaType, Label.ForegroundProperty, multiBind);

				// 基準用の文字列
				BindingOperations.SetBinding(this, MsuOverviewGammaTableControl.GammaTypeValueProperty,
					new System.Windows.Data.Binding("Content")
					{ Source = GammaType, Mode = BindingMode.OneWay });

				// Standardのマルチバインド
				multiBind = new MultiBinding();
				// Same three-input foreground binding and Content mirror as for GammaType, using
				// the panel's BasisValueStandard. Hyper, Special and User below repeat it with
				// their own panel properties.
				multiBind.Bindings.Add(new System.Windows.Data.Binding("Content")
					{ Source = this.Standard, Mode = BindingMode.OneWay });
				multiBind.Bindings.Add(new System.Windows.Data.Binding("BasisValueStandard")
					{ Source = m_panel, Mode = BindingMode.OneWay });
				multiBind.Bindings.Add(new System.Windows.Data.Binding("BasisCameraNo")
					{ Source = m_panel, Mode = BindingMode.OneWay });
				multiBind.ConverterParameter = this.CameraNo;
				multiBind.Converter = new OverviewContentForegroundConverter();
				multiBind.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Standard, Label.ForegroundProperty, multiBind);

				// 基準用の文字列
				BindingOperations.SetBinding(this, MsuOverviewGammaTableControl.StandardValueProperty,
					new System.Windows.Data.Binding("Content")
					{ Source = Standard, Mode = BindingMode.OneWay });

				// Hyperのマルチバインド
				multiBind = new MultiBinding();
				multiBind.Bindings.Add(new System.Windows.Data.Binding("Content")
					{ Source = this.Hyper, Mode = BindingMode.OneWay });
				multiBind.Bindings.Add(new System.Windows.Data.Binding("BasisValueHyper")
					{ Source = m_panel, Mode = BindingMode.OneWay });
				multiBind.Bindings.Add(new System.Windows.Data.Binding("BasisCameraNo")
					{ Source = m_panel, Mode = BindingMode.OneWay });
				multiBind.ConverterParameter = this.CameraNo;
				multiBind.Converter = new OverviewContentForegroundConverter();
				multiBind.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Hyper, Label.ForegroundProperty, multiBind);

				// 基準用の文字列
				BindingOperations.SetBinding(this, MsuOverviewGammaTableControl.HyperValueProperty,
					new System.Windows.Data.Binding("Content")
					{ Source = Hyper, Mode = BindingMode.OneWay });

				// Specialのマルチバインド
				multiBind = new MultiBinding();
				multiBind.Bindings.Add(new System.Windows.Data.Binding("Content")
					{ Source = this.Special, Mode = BindingMode.OneWay });
				multiBind.Bindings.Add(new System.Windows.Data.Binding("BasisValueSpecial")
					{ Source = m_panel, Mode = BindingMode.OneWay });
				multiBind.Bindings.Add(new System.Windows.Data.Binding("BasisCameraNo")
					{ Source = m_panel, Mode = BindingMode.OneWay });
				multiBind.ConverterParameter = this.CameraNo;
				multiBind.Converter = new OverviewContentForegroundConverter();
				multiBind.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Special, Label.ForegroundProperty, multiBind);

				// 基準用の文字列
				BindingOperations.SetBinding(this, MsuOverviewGammaTableControl.SpecialValueProperty,
					new System.Windows.Data.Binding("Content")
					{ Source = Special, Mode = BindingMode.OneWay });

				// Userのマルチバインド
				multiBind = new MultiBinding();
				multiBind.Bindings.Add(new System.Windows.Data.Binding("Content")
					{ Source = this.User, Mode = BindingMode.OneWay });
				multiBind.Bindings.Add(new System.Windows.Data.Binding("BasisValueUser")
					{ Source = m_panel, Mode = BindingMode.OneWay });
				multiBind.Bindings.Add(new System.Windows.Data.Binding("BasisCameraNo")
					{ Source = m_panel, Mode = BindingMode.OneWay });
				multiBind.ConverterParameter = this.CameraNo;
				multiBind.Converter = new OverviewContentForegroundConverter();
				multiBind.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(User, Label.ForegroundProperty, multiBind);

				// 基準用の文字列
				BindingOperations.SetBinding(this, MsuOverviewGammaTableControl.UserValueProperty,
					new System.Windows.Data.Binding("Content")
					{ Source = User, Mode = BindingMode.OneWay });

				#endregion // 基準用のバインド

				// Data bindings come last, so the label texts they produce flow through the mirror
				// properties already in place and, on the reference camera, reach the panel.
				SetBindingToData();

				// Set only after every binding exists, so Uninitialize is not skipped for a
				// half-built control.
				IsInitializedControl = true;
			}
		}

		/// <summary>
		/// 終了する時のアンイニシャライズ
		/// </summary>
		public void Uninitialize()
		{
			// Does nothing unless Initialize completed, so repeated calls are harmless.
			if (IsInitializedControl == true)
			{
				m_clicked = null;
				m_cna = null;
				m_panel = null;
				// Resetting the camera number before the SetBindingToData call at the end makes
				// that call only clear the data bindings without making new ones.
				m_cameraNo = -1;
				m_basisCameraNo = -1;

				// Each binding is cleared only if present. Clearing the BasisCameraNo binding
				// returns the property to its default -1, which the callback ignores because the
				// field is already -1.
				if (BindingOperations.IsDataBound(
					this, MsuOverviewGammaTableControl.BasisCameraNoProperty))
				{
					BindingOperations.ClearBinding(
						this, MsuOverviewGammaTableControl.BasisCameraNoProperty);
				}
				// 基準用の色を消す
				if (BindingOperations.IsDataBound(GammaType, Label.ForegroundProperty))
				{
					// Removes the comparison colouring from the label.
					BindingOperations.ClearBinding(GammaType, Label.ForegroundProperty);
				}
				// 基準用の文字列を消す
				if (BindingOperations.IsDataBound(
					this, MsuOverviewGammaTableControl.GammaTypeValueProperty))
				{
					BindingOperations.ClearBinding(
						this, MsuOverviewGammaTableControl.GammaTypeValueProperty);
				}
				// 基準用の色を消す
				if (BindingOperations.IsDataBound(Standard, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(Standard, Label.ForegroundProperty);
				}
				// 基準用の文字列を消す
				if (BindingOperations.IsDataBound(
					this, MsuOverviewGammaTableControl.StandardValueProperty))
				{
					BindingOperations.ClearBinding(
						this, MsuOverviewGammaTableControl.StandardValueProperty);
				}
				// 基準用の色を消す
				if (BindingOperations.IsDataBound(Hyper, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(Hyper, Label.ForegroundProperty);
				}
				// 基準用の文字列を消す
				if (BindingOperations.IsDataBound(
					this, MsuOverviewGammaTableControl.HyperValueProperty))
				{
					BindingOperations.ClearBinding(
						this, MsuOverviewGammaTableControl.HyperValueProperty);
				}
				// 基準用の色を消す
				if (BindingOperations.IsDataBound(Special, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(Special, Label.ForegroundProperty);
				}
				// 基準用の文字列を消す
				if (BindingOperations.IsDataBound(
					this, MsuOverviewGammaTableControl.SpecialValueProperty))
				{
					BindingOperations.ClearBinding(
						this, MsuOverviewGammaTableControl.SpecialValueProperty);
				}
				// 基準用の色を消す
				if (BindingOperations.IsDataBound(User, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(User, Label.ForegroundProperty);
				}
				// 基準用の文字列を消す
				if (BindingOperations.IsDataBound(
					this, MsuOverviewGammaTableControl.UserValueProperty))
				{
					BindingOperations.ClearBinding(
						this, MsuOverviewGammaTableControl.UserValueProperty);
				}

				// With m_cameraNo now -1 and m_cna null, this only removes the five Content
				// bindings.
				SetBindingToData();

				// Cleared last, so Initialize can run again with new arguments.
				IsInitializedControl = false;
			}
		}

		/// <summary>
		/// クリックされた時のコールバック
		/// </summary>
		/// <param name="clicked"></param>
		public void SetClickCallback(ClickDelegate clicked)
		{
			// Replaces any earlier callback rather than adding to it. Passing null turns click
			// notification off.
			m_clicked = clicked;
		}

		/// <summary>
		/// クリックを通知する。
		/// </summary>
		private void FireClicked() 
		{
			// The callback may be unset, either never given or cleared by Uninitialize, so clicks
			// are then ignored.
			if(m_clicked != null)
			{ 
				m_clicked(this);
			}
		}

		/// <summary>
		/// データの値にバインドし直す
		/// </summary>
		private void SetBindingToData()
		{
			// グラフの値
			if (BindingOperations.IsDataBound(
				GammaType, ContentControl.ContentProperty))
			{
				// Every existing Content binding is removed first. When no camera or CNA is set,
				// nothing is rebound, and the labels stop showing the previous camera's data.
				BindingOperations.ClearBinding(
					GammaType, ContentControl.ContentProperty);
			}
			if (BindingOperations.IsDataBound(Standard, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(Standard, ContentControl.ContentProperty);
			}
			if (BindingOperations.IsDataBound(
				Hyper, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(
					Hyper, ContentControl.ContentProperty);
			}
			if (BindingOperations.IsDataBound(
				Special, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(
					Special, ContentControl.ContentProperty);

			}
			if (BindingOperations.IsDataBound(
				User, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(
					User, ContentControl.ContentProperty);
			}

			// 設定されていたらデータの値にバインドする
			if (m_cameraNo >= 0 && m_cna != null)
			{
				// GammaType
				var gammatableTypeBinding = new System.Windows.Data.Binding("GammatableType");
				// Each label binds to a property of the element for this camera. With CameraNo 2,
				// for example, all five labels read from CnaValueArray[2].
				gammatableTypeBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				gammatableTypeBinding.Mode = BindingMode.OneWay;
				// Only the type field uses the gamma-table type converter. The four numeric fields
				// below use the decimal-string converter.
				gammatableTypeBinding.Converter = new CnaByteValueToGammaTableTypeConverter();
				BindingOperations.SetBinding(GammaType, Label.ContentProperty,
					gammatableTypeBinding);

				// Standard
				var gammatableStandardBinding = new System.Windows.Data.Binding("GammatableStandard");
				gammatableStandardBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				gammatableStandardBinding.Mode = BindingMode.OneWay;
				// Standard, Hyper, Special and User repeat the same one-way binding to the same
				// element, differing only in the property name.
				gammatableStandardBinding.Converter = new CnaByteValueToDecStringConverter();
				BindingOperations.SetBinding(Standard, Label.ContentProperty,
					gammatableStandardBinding);

				// Hyper
				var gammatableHyperBinding = new System.Windows.Data.Binding("GammatableHyper");
				gammatableHyperBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				gammatableHyperBinding.Mode = BindingMode.OneWay;
				gammatableHyperBinding.Converter = new CnaByteValueToDecStringConverter();
				BindingOperations.SetBinding(Hyper, Label.ContentProperty,
					gammatableHyperBinding);

				// Special
				var gammatableSpecialBinding = new System.Windows.Data.Binding("GammatableSpecial");
				gammatableSpecialBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				gammatableSpecialBinding.Mode = BindingMode.OneWay;
				gammatableSpecialBinding.Converter = new CnaByteValueToDecStringConverter();
				BindingOperations.SetBinding(Special, Label.ContentProperty,
					gammatableSpecialBinding);

				// User
				var gammatableUserBinding = new System.Windows.Data.Binding("GammatableUser");
				gammatableUserBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				gammatableUserBinding.Mode = BindingMode.OneWay;
				gammatableUserBinding.Converter = new CnaByteValueToDecStringConverter();
				// Setting this binding updates the label's Content, which updates UserValue and
				// may call SetBasisValue.
				BindingOperations.SetBinding(User, Label.ContentProperty,
						gammatableUserBinding);
			}
		}

		/// <summary>
		/// 基準値設定
		/// </summary>
		/// <param name="gi"></param>
		private void SetBasisValue(int? gi)
		{
			// 設定されている判定
			if (m_panel != null)
			{
				// 自信が基準の場合
				if (m_basisCameraNo == CameraNo)
				{
					// A null index writes all five fields. A specific index writes only the field
					// whose mirror property changed. The label's Content is cast to string before
					// it is stored on the panel.
					if (gi == null || gi == GammaTypeValueProperty.GlobalIndex)
					{
						(m_panel as MsuOverviewGammaTablePanelControl).BasisValueGammaType =
							(string)GammaType.Content;
					}
					if (gi == null || gi == StandardValueProperty.GlobalIndex)
					{
						(m_panel as MsuOverviewGammaTablePanelControl).BasisValueStandard =
							(string)Standard.Content;
					}
					if (gi == null || gi == HyperValueProperty.GlobalIndex)
					{
						(m_panel as MsuOverviewGammaTablePanelControl).BasisValueHyper =
							(string)Hyper.Content;
					}
					if (gi == null || gi == SpecialValueProperty.GlobalIndex)
					{
						(m_panel as MsuOverviewGammaTablePanelControl).BasisValueSpecial =
							(string)Special.Content;
					}
					if (gi == null || gi == UserValueProperty.GlobalIndex)
					{
						(m_panel as MsuOverviewGammaTablePanelControl).BasisValueUser =
							(string)User.Content;
					}
				}
			}
		}
		#endregion // メソッド

		#region イベントハンドラ

		/// <summary>
		/// マウスをクリックした。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">マウスボタンイベントオブジェクト</param>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// クリックイベント発生
			FireClicked();
			// Derayイベント中断
			e.Handled = true;
		}

		#endregion // イベントハンドラ
	}
}
