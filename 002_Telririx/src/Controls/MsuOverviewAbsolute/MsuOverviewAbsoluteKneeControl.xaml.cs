/*
 * Shows one camera's knee settings as fifteen labels and links them to an overview panel that
 * holds the values of a chosen basis camera. Initialize stores the data library and panel, binds
 * the control's basis camera number to the panel, gives each label a foreground multi-binding and
 * a string dependency property that mirrors its text, and then binds the label texts to the
 * camera's entry in CnaValueArray. When a label's text changes, its mirror property's callback
 * calls SetBasisValue, which copies that text into the panel only while this control's camera is
 * the basis camera. A basis camera change pushes all fifteen texts at once. Uninitialize removes
 * the bindings and resets the state so Initialize can run again, and the mouse-up handler reports
 * clicks through the single callback set by SetClickCallback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverviewAbsolute
{
	/// <summary>
	/// MsuOverviewAbsoluteKneeControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewAbsoluteKneeControl : UserControl,IOverviewCtrl
	{
		/// <summary>
		/// Data library whose CnaValueArray supplies the label contents. It is null before
		/// Initialize and after Uninitialize, and SetBindingToData then leaves the labels unbound.
		/// </summary>
		private Cnalib m_cna;
		/// <summary>
		/// Panel that is a binding source for BasisCameraNo and the BasisValue properties. Cast to
		/// MsuOverviewAbsoluteKneePanelControl, it is also the target that SetBasisValue writes
		/// into.
		/// </summary>
		private IOverviewPanel m_panel;
		/// <summary>
		/// Index of this control's camera in CnaValueArray. A value of -1 means no camera and
		/// blocks data binding in SetBindingToData. It must be set through CameraNo before
		/// Initialize, because Initialize copies it into every converter parameter and is the only
		/// place the data bindings are made.
		/// </summary>
		private int m_cameraNo = -1;
		/// <summary>
		/// Cached copy of BasisCameraNoProperty. OnBasisCameraNoChanged uses it to detect a real
		/// change, and SetBasisValue compares it with m_cameraNo to decide whether this control
		/// feeds the panel.
		/// </summary>
		private int m_basisCameraNo = -1;

		public MsuOverviewAbsoluteKneeControl()
		{
			// Creates the named labels (Knee, PointMaster, PointR and the rest) as fields.
			// Initialize, SetBindingToData and SetBasisValue all need them, so they must exist
			// before any of those run.
			InitializeComponent();
		}

		#region PI_ABSOLUTE_KNEE

		/// <summary>
		/// Bound one-way to the panel's BasisCameraNo in Initialize. The default -1 equals the
		/// value Uninitialize puts in m_basisCameraNo, so when the binding is cleared and the
		/// property falls back to -1, no values are pushed.
		/// </summary>
		public static readonly DependencyProperty BasisCameraNoProperty =
						DependencyProperty.Register("BasisCameraNo",typeof(int),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(-1,OnBasisCameraNoChanged));

		/// <summary>
		/// Each string property in this region mirrors one label's Content through a one-way
		/// binding made in Initialize. They have no CLR wrappers and exist only to raise a callback
		/// when a label's text changes. Each callback passes its own property's GlobalIndex, so
		/// SetBasisValue updates just the matching panel value. The callback fires only when the
		/// text actually changes from the previous value, which starts at string.Empty.
		/// </summary>
		public static readonly DependencyProperty KneeValueProperty =
						DependencyProperty.Register("KneeValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								// Example: when Knee's text changes, this passes
								// KneeValueProperty.GlobalIndex, and SetBasisValue writes only
								// BasisValueKnee.
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		/// <summary>
		/// Same pattern as KneeValueProperty, for PointMaster. The callback bodies are identical,
		/// and only args.Property tells the fifteen properties apart.
		/// </summary>
		public static readonly DependencyProperty PointMasterValueProperty =
						DependencyProperty.Register("PointMasterValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		public static readonly DependencyProperty PointRValueProperty =
						DependencyProperty.Register("PointRValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		public static readonly DependencyProperty PointGValueProperty =
						DependencyProperty.Register("PointGValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		public static readonly DependencyProperty PointBValueProperty =
						DependencyProperty.Register("PointBValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		/// <summary>
		/// KneeMax mirrors an on/off item. Its text comes from CnaBoolValueToStringConverter,
		/// whereas the neighbouring point and slope items come from
		/// ShortToNormalPaintDataConverter.
		/// </summary>
		public static readonly DependencyProperty KneeMaxValueProperty =
						DependencyProperty.Register("KneeMaxValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		public static readonly DependencyProperty SlopeMasterValueProperty =
						DependencyProperty.Register("SlopeMasterValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		public static readonly DependencyProperty SlopeRValueProperty =
						DependencyProperty.Register("SlopeRValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		public static readonly DependencyProperty SlopeGValueProperty =
						DependencyProperty.Register("SlopeGValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		public static readonly DependencyProperty SlopeBValueProperty =
						DependencyProperty.Register("SlopeBValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		public static readonly DependencyProperty AutoKneeValueProperty =
						DependencyProperty.Register("AutoKneeValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		public static readonly DependencyProperty PointLimitValueProperty =
						DependencyProperty.Register("PointLimitValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		public static readonly DependencyProperty AutoSlopeValueProperty =
						DependencyProperty.Register("AutoSlopeValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		public static readonly DependencyProperty SoftKneeValueProperty =
						DependencyProperty.Register("SoftKneeValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		/// <summary>
		/// Last of the fifteen mirrors. A new label needs its own property here, a pair of bindings
		/// in Initialize, clears in Uninitialize and SetBindingToData, and a case in SetBasisValue,
		/// or its value stops reaching the panel.
		/// </summary>
		public static readonly DependencyProperty SoftKneeRadiusValueProperty =
						DependencyProperty.Register("SoftKneeRadiusValue",typeof(string),typeof(MsuOverviewAbsoluteKneeControl),
							new PropertyMetadata(string.Empty,(obj,args) =>
							{
								var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
								ctrl.SetBasisValue(args.Property.GlobalIndex);
							}));
		#endregion
#region インターフェース
		/// <summary>
		/// このコントロールが表す俯瞰図の種類を取得します
		/// </summary>
		public OverviewId PanelId{get{return OverviewId.PI_OVERVIEW_KNEE;}}
		/// <summary>
		/// カメラ番号を設定
		/// </summary>
		public int CameraNo
		{
			// Initialize reads this as the converter parameter, and SetBindingToData reads it as
			// the array index. Changing it after Initialize does not move the existing bindings to
			// another camera.
			get{return m_cameraNo;}
			// The value is not checked. A negative value disables data binding at the next
			// SetBindingToData, and a non-negative value must be a valid index into CnaValueArray.
			set{m_cameraNo = value;}
		}
		/// <summary>
		/// 基軸カメラ番号を取得
		/// </summary>
		public int BasisCameraNo{get{return m_basisCameraNo;}}
		/// <summary>
		/// Initialize済みかを取得
		/// </summary>
		public bool IsInitializedControl{get;internal set;}
		/// <summary>
		/// 表示・非表示
		/// </summary>
		public bool Visible
		{
			// Reports true only for Visible, so a control set to Hidden from elsewhere also reads
			// as false.
			get{return Visibility == Visibility.Visible;}
			set
			{
				// False uses Collapsed rather than Hidden, so the hidden control gives up its
				// layout space.
				if(value)
					Visibility = Visibility.Visible;
				else
					Visibility = Visibility.Collapsed;
			}
		}
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="cna"></param>
		/// <param name="panel"></param>
		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
			// A second call without Uninitialize is ignored, even with a different library or
			// panel. Call Uninitialize first to rebind.
			if(IsInitializedControl)
				return;

			// Both fields are stored before the basis binding below, so a BasisCameraNo callback
			// raised by that binding already sees the library and the panel.
			m_cna = cna;
			m_panel = panel;

			// Setting this binding fires OnBasisCameraNoChanged at once if the panel's value
			// differs from -1. At that moment the labels are not yet bound to data, so any push to
			// the panel carries whatever text the labels hold.
			var bBaCamNo = new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay };
			SetBinding(BasisCameraNoProperty,bBaCamNo);

			#region INIT
			{
				// Each label's Foreground comes from three sources: its own text, the panel's
				// basis value for the same item, and the panel's basis camera number. The colour
				// is therefore recomputed whenever any of the three changes. The fourteen blocks
				// that follow repeat this, changing only the label and the BasisValue property
				// name.
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = Knee, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValueKnee") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				// CameraNo is an int and is copied here once. A later CameraNo change never
				// reaches this converter parameter.
				mbind.ConverterParameter = CameraNo;
				// Each label gets its own converter instance. The converter receives the values in
				// the order they were added: content, basis value, basis camera number.
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				// The multi-binding reads the panel's BasisValueKnee, which SetBasisValue on the
				// basis camera's control writes. A write there therefore recolours this label as
				// well.
				Knee.SetBinding(Label.ForegroundProperty,mbind);
			}
			// Mirrors Knee's text into KneeValueProperty so its change callback reaches
			// SetBasisValue. It is set before SetBindingToData, so the first data values also flow
			// to the panel.
			SetBinding(KneeValueProperty
				,new Binding("Content") { Source = Knee, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = PointMaster, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValuePointMaster") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				// Same structure as the Knee block, reading BasisValuePointMaster. The per-channel
				// R, G and B blocks that follow differ only in label and property name.
				PointMaster.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(PointMasterValueProperty
				,new Binding("Content") { Source = PointMaster, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = PointR, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValuePointR") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				PointR.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(PointRValueProperty
				,new Binding("Content") { Source = PointR, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = PointG, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValuePointG") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				PointG.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(PointGValueProperty
				,new Binding("Content") { Source = PointG, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = PointB, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValuePointB") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				PointB.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(PointBValueProperty
				,new Binding("Content") { Source = PointB, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = KneeMax, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValueKneeMax") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				KneeMax.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(KneeMaxValueProperty
				,new Binding("Content") { Source = KneeMax, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = SlopeMaster, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValueSlopeMaster") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				SlopeMaster.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(SlopeMasterValueProperty
				,new Binding("Content") { Source = SlopeMaster, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = SlopeR, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValueSlopeR") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				SlopeR.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(SlopeRValueProperty
				,new Binding("Content") { Source = SlopeR, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = SlopeG, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValueSlopeG") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				SlopeG.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(SlopeGValueProperty
				,new Binding("Content") { Source = SlopeG, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = SlopeB, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValueSlopeB") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				SlopeB.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(SlopeBValueProperty
				,new Binding("Content") { Source = SlopeB, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = AutoKnee, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValueAutoKnee") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				AutoKnee.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(AutoKneeValueProperty
				,new Binding("Content") { Source = AutoKnee, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = PointLimit, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValuePointLimit") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				PointLimit.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(PointLimitValueProperty
				,new Binding("Content") { Source = PointLimit, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = AutoSlope, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValueAutoSlope") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				AutoSlope.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(AutoSlopeValueProperty
				,new Binding("Content") { Source = AutoSlope, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = SoftKnee, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValueSoftKnee") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				SoftKnee.SetBinding(Label.ForegroundProperty,mbind);
			}
			SetBinding(SoftKneeValueProperty
				,new Binding("Content") { Source = SoftKnee, Mode = BindingMode.OneWay });
			{
				var mbind = new MultiBinding();
				//コンテンツ
				mbind.Bindings.Add(new Binding("Content") { Source = SoftKneeRadius, Mode = BindingMode.OneWay });
				//対応パネル値
				mbind.Bindings.Add(new Binding("BasisValueSoftKneeRadius") { Source = m_panel, Mode = BindingMode.OneWay });
				//基軸カメラ番号
				mbind.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				mbind.ConverterParameter = CameraNo;
				mbind.Converter = new OverviewAbsoluteContentForegroundConverter();
				mbind.Mode = BindingMode.OneWay;
				SoftKneeRadius.SetBinding(Label.ForegroundProperty,mbind);
			}
			// Last mirror binding. The data bindings made after this point are the first content
			// changes that the mirrors can report.
			SetBinding(SoftKneeRadiusValueProperty
				,new Binding("Content") { Source = SoftKneeRadius, Mode = BindingMode.OneWay });
			#endregion

			// Runs last so that text produced by the new data bindings passes through the mirror
			// properties already bound above and on to the panel.
			SetBindingToData();
			// The flag is set only after every binding exists. Both guards check it: Initialize's
			// early return and Uninitialize's.
			IsInitializedControl = true;
		}
		/// <summary>
		/// 後始末
		/// </summary>
		public void Uninitialize()
		{
			// Uninitialize without a prior Initialize, or a second call, returns at once.
			if(IsInitializedControl == false)
				return;

			// The click callback is dropped as well, so after a later Initialize, SetClickCallback
			// must be called again.
			m_clicked = null;
			m_cna = null;
			// With m_panel null, SetBasisValue ignores any content change raised while the
			// bindings are cleared below.
			m_panel = null;
			// With -1 here, the SetBindingToData call at the end clears the content bindings
			// without creating new ones.
			m_cameraNo			= -1;
			// Equals the default of BasisCameraNoProperty. When that binding is cleared next and
			// the property reverts to -1, OnBasisCameraNoChanged finds no difference and does
			// nothing.
			m_basisCameraNo	= -1;

			#region CLEAR
			// Each IsDataBound check skips bindings that were never made, so a partly bound
			// control can still be taken down.
			if(BindingOperations.IsDataBound(this,BasisCameraNoProperty))
				BindingOperations.ClearBinding(this,BasisCameraNoProperty);
	//--
			if(BindingOperations.IsDataBound(Knee,Label.ForegroundProperty))
				BindingOperations.ClearBinding(Knee,Label.ForegroundProperty);
			// The mirror bindings are removed before SetBindingToData clears the label contents,
			// so those final text changes raise no mirror callbacks.
			if(BindingOperations.IsDataBound(this,KneeValueProperty))
				BindingOperations.ClearBinding(this,KneeValueProperty);
	//--
			if(BindingOperations.IsDataBound(PointMaster,Label.ForegroundProperty))
				BindingOperations.ClearBinding(PointMaster,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,PointMasterValueProperty))
				BindingOperations.ClearBinding(this,PointMasterValueProperty);
	//--
			if(BindingOperations.IsDataBound(PointR,Label.ForegroundProperty))
				BindingOperations.ClearBinding(PointR,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,PointRValueProperty))
				BindingOperations.ClearBinding(this,PointRValueProperty);
	//--
			if(BindingOperations.IsDataBound(PointG,Label.ForegroundProperty))
				BindingOperations.ClearBinding(PointG,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,PointGValueProperty))
				BindingOperations.ClearBinding(this,PointGValueProperty);
	//--
			if(BindingOperations.IsDataBound(PointB,Label.ForegroundProperty))
				BindingOperations.ClearBinding(PointB,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,PointBValueProperty))
				BindingOperations.ClearBinding(this,PointBValueProperty);
	//--
			if(BindingOperations.IsDataBound(KneeMax,Label.ForegroundProperty))
				BindingOperations.ClearBinding(KneeMax,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,KneeMaxValueProperty))
				BindingOperations.ClearBinding(this,KneeMaxValueProperty);
	//--
			if(BindingOperations.IsDataBound(SlopeMaster,Label.ForegroundProperty))
				BindingOperations.ClearBinding(SlopeMaster,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,SlopeMasterValueProperty))
				BindingOperations.ClearBinding(this,SlopeMasterValueProperty);
	//--
			if(BindingOperations.IsDataBound(SlopeR,Label.ForegroundProperty))
				BindingOperations.ClearBinding(SlopeR,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,SlopeRValueProperty))
				BindingOperations.ClearBinding(this,SlopeRValueProperty);
	//--
			if(BindingOperations.IsDataBound(SlopeG,Label.ForegroundProperty))
				BindingOperations.ClearBinding(SlopeG,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,SlopeGValueProperty))
				BindingOperations.ClearBinding(this,SlopeGValueProperty);
	//--
			if(BindingOperations.IsDataBound(SlopeB,Label.ForegroundProperty))
				BindingOperations.ClearBinding(SlopeB,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,SlopeBValueProperty))
				BindingOperations.ClearBinding(this,SlopeBValueProperty);
	//--
			if(BindingOperations.IsDataBound(AutoKnee,Label.ForegroundProperty))
				BindingOperations.ClearBinding(AutoKnee,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,AutoKneeValueProperty))
				BindingOperations.ClearBinding(this,AutoKneeValueProperty);
	//--
			if(BindingOperations.IsDataBound(PointLimit,Label.ForegroundProperty))
				BindingOperations.ClearBinding(PointLimit,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,PointLimitValueProperty))
				BindingOperations.ClearBinding(this,PointLimitValueProperty);
	//--
			if(BindingOperations.IsDataBound(AutoSlope,Label.ForegroundProperty))
				BindingOperations.ClearBinding(AutoSlope,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,AutoSlopeValueProperty))
				BindingOperations.ClearBinding(this,AutoSlopeValueProperty);
	//--
			if(BindingOperations.IsDataBound(SoftKnee,Label.ForegroundProperty))
				BindingOperations.ClearBinding(SoftKnee,Label.ForegroundProperty);
			if(BindingOperations.IsDataBound(this,SoftKneeValueProperty))
				BindingOperations.ClearBinding(this,SoftKneeValueProperty);
	//--
			if(BindingOperations.IsDataBound(SoftKneeRadius,Label.ForegroundProperty))
				BindingOperations.ClearBinding(SoftKneeRadius,Label.ForegroundProperty);
			// Foreground and mirror bindings are gone after this; the content bindings are left
			// for the SetBindingToData call that follows.
			if(BindingOperations.IsDataBound(this,SoftKneeRadiusValueProperty))
				BindingOperations.ClearBinding(this,SoftKneeRadiusValueProperty);
	//--
			#endregion

			SetBindingToData();
			// SetBindingToData has just removed every content binding and made none, because
			// m_cameraNo is -1 and m_cna is null. Clearing the flag lets Initialize run again.
			IsInitializedControl = false;
		}
		/// <summary>
		/// クリックされた時のコールバック設定
		/// </summary>
		/// <param name="clicked">コールバック</param>
		public void SetClickCallback(ClickDelegate clicked) { m_clicked = clicked; }
		/// <summary>
		/// クリックされた時のコールバック
		/// </summary>
		private event ClickDelegate m_clicked;
		/// <summary>
		/// Passes the control itself as the argument. SetClickCallback assigns rather than adds, so
		/// only the latest callback is kept, passing null removes it, and with none set a click
		/// does nothing.
		/// </summary>
		private void FireClicked() { if(m_clicked != null) m_clicked(this); }
#endregion
		/// <summary>
		/// データにバインド
		/// </summary>
		private void SetBindingToData()
		{
		//--コンテンツ
			if(BindingOperations.IsDataBound(Knee,Label.ContentProperty))
				BindingOperations.ClearBinding(Knee,Label.ContentProperty);
			// All content bindings, Knee's above included, are removed first. Repeated calls
			// therefore replace bindings instead of stacking them, and when no new binding
			// follows, the labels stay unbound.
			if(BindingOperations.IsDataBound(PointMaster,Label.ContentProperty))
				BindingOperations.ClearBinding(PointMaster,Label.ContentProperty);
			if(BindingOperations.IsDataBound(PointR,Label.ContentProperty))
				BindingOperations.ClearBinding(PointR,Label.ContentProperty);
			if(BindingOperations.IsDataBound(PointG,Label.ContentProperty))
				BindingOperations.ClearBinding(PointG,Label.ContentProperty);
			if(BindingOperations.IsDataBound(PointB,Label.ContentProperty))
				BindingOperations.ClearBinding(PointB,Label.ContentProperty);
			if(BindingOperations.IsDataBound(KneeMax,Label.ContentProperty))
				BindingOperations.ClearBinding(KneeMax,Label.ContentProperty);
			if(BindingOperations.IsDataBound(SlopeMaster,Label.ContentProperty))
				BindingOperations.ClearBinding(SlopeMaster,Label.ContentProperty);
			if(BindingOperations.IsDataBound(SlopeR,Label.ContentProperty))
				BindingOperations.ClearBinding(SlopeR,Label.ContentProperty);
			if(BindingOperations.IsDataBound(SlopeG,Label.ContentProperty))
				BindingOperations.ClearBinding(SlopeG,Label.ContentProperty);
			if(BindingOperations.IsDataBound(SlopeB,Label.ContentProperty))
				BindingOperations.ClearBinding(SlopeB,Label.ContentProperty);
			if(BindingOperations.IsDataBound(AutoKnee,Label.ContentProperty))
				BindingOperations.ClearBinding(AutoKnee,Label.ContentProperty);
			if(BindingOperations.IsDataBound(PointLimit,Label.ContentProperty))
				BindingOperations.ClearBinding(PointLimit,Label.ContentProperty);
			if(BindingOperations.IsDataBound(AutoSlope,Label.ContentProperty))
				BindingOperations.ClearBinding(AutoSlope,Label.ContentProperty);
			if(BindingOperations.IsDataBound(SoftKnee,Label.ContentProperty))
				BindingOperations.ClearBinding(SoftKnee,Label.ContentProperty);
			if(BindingOperations.IsDataBound(SoftKneeRadius,Label.ContentProperty))
				BindingOperations.ClearBinding(SoftKneeRadius,Label.ContentProperty);
		//--

		//データが有効ならバインド
			if(m_cameraNo >= 0 && m_cna != null)
			{
			#region INIT
				{
					// Bindings are made only when a camera index is set and the library is
					// present. Each source is the CnaValueArray element fetched at this moment, so
					// replacing that element later does not rebind. Updates then reach a label as
					// far as the element reports property changes.
					var bind = new Binding("KneeOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					// The four on/off items, KneeOn, KneeMaxOn, AutoKneeOn and SoftKneeOn, go
					// through CnaBoolValueToStringConverter. The other eleven go through
					// ShortToNormalPaintDataConverter.
					bind.Converter = new CnaBoolValueToStringConverter();
					Knee.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("KneepointMaster") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					// The master point and slope read KneepointMaster and KneeslopeMaster, while
					// the R, G and B labels read the Absolute-prefixed per-channel fields.
					bind.Converter = new ShortToNormalPaintDataConverter();
					PointMaster.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("AbsoluteKneepointR") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new ShortToNormalPaintDataConverter();
					PointR.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("AbsoluteKneepointG") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new ShortToNormalPaintDataConverter();
					PointG.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("AbsoluteKneepointB") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new ShortToNormalPaintDataConverter();
					PointB.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("KneeMaxOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new CnaBoolValueToStringConverter();
					KneeMax.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("KneeslopeMaster") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new ShortToNormalPaintDataConverter();
					SlopeMaster.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("AbsoluteKneeslopeR") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new ShortToNormalPaintDataConverter();
					SlopeR.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("AbsoluteKneeslopeG") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new ShortToNormalPaintDataConverter();
					SlopeG.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("AbsoluteKneeslopeB") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new ShortToNormalPaintDataConverter();
					SlopeB.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("AutoKneeOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new CnaBoolValueToStringConverter();
					AutoKnee.SetBinding(Label.ContentProperty,bind);
				}
				{
					// PointLimit and AutoSlope read the AbsoluteAutoKnee fields, so they belong
					// with the AutoKnee switch bound just above.
					var bind = new Binding("AbsoluteAutoKneePointLimit") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new ShortToNormalPaintDataConverter();
					PointLimit.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("AbsoluteAutoKneeSlope") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new ShortToNormalPaintDataConverter();
					AutoSlope.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("SoftKneeOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new CnaBoolValueToStringConverter();
					SoftKnee.SetBinding(Label.ContentProperty,bind);
				}
				{
					var bind = new Binding("SoftKneeRadius") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
					bind.Converter = new ShortToNormalPaintDataConverter();
					SoftKneeRadius.SetBinding(Label.ContentProperty,bind);
				}
			#endregion
			}
		}
		/// <summary>
		/// 基軸カメラ番号変更
		/// </summary>
		private static void OnBasisCameraNoChanged(DependencyObject obj,DependencyPropertyChangedEventArgs args)
		{
			// Runs when the panel's basis camera changes through the binding, and also when
			// Uninitialize clears that binding.
			var ctrl = (MsuOverviewAbsoluteKneeControl)obj;
			// Reads the property's current effective value, which is the new basis camera number.
			var no = (int)obj.GetValue(BasisCameraNoProperty);
			//基軸カメラ番号を変更したので対応するパネルデータも更新する
			if(ctrl.m_basisCameraNo != no)
			{
				// Example: the panel moves the basis from camera 2 to camera 3. In the control
				// with CameraNo 3 the cache becomes 3 and all fifteen texts are pushed. The
				// control for camera 2 updates its cache, but SetBasisValue finds no match and
				// writes nothing.
				ctrl.m_basisCameraNo = no;
				// Passing null selects all fifteen items instead of a single GlobalIndex.
				ctrl.SetBasisValue(null);//NULLを指定して値を更新させる
			}
		}
		/// <summary>
		/// gi is the GlobalIndex of one mirror property, or null for all of them. Writes happen
		/// only when a panel is set and this control's camera equals the basis camera. m_panel must
		/// then be a MsuOverviewAbsoluteKneePanelControl, or the cast throws InvalidCastException.
		/// </summary>
		private void SetBasisValue(int? gi)
		{
			// m_panel is null before Initialize and after Uninitialize, so callbacks raised then
			// are ignored. If both numbers are -1, they still count as a match.
			if(m_panel != null)
				if(m_basisCameraNo == m_cameraNo)
				{
				#region INIT
					// Example: on the basis camera, Knee's text changes, so gi equals
					// KneeValueProperty.GlobalIndex. Only this test passes, and BasisValueKnee
					// receives the label's current Content. The string cast requires Content to be
					// a string or null.
					if(gi==null || gi.Value==KneeValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValueKnee = (string)Knee.Content;
					if(gi==null || gi.Value==PointMasterValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValuePointMaster = (string)PointMaster.Content;
					if(gi==null || gi.Value==PointRValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValuePointR = (string)PointR.Content;
					if(gi==null || gi.Value==PointGValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValuePointG = (string)PointG.Content;
					if(gi==null || gi.Value==PointBValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValuePointB = (string)PointB.Content;
					if(gi==null || gi.Value==KneeMaxValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValueKneeMax = (string)KneeMax.Content;
					if(gi==null || gi.Value==SlopeMasterValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValueSlopeMaster = (string)SlopeMaster.Content;
					if(gi==null || gi.Value==SlopeRValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValueSlopeR = (string)SlopeR.Content;
					if(gi==null || gi.Value==SlopeGValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValueSlopeG = (string)SlopeG.Content;
					if(gi==null || gi.Value==SlopeBValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValueSlopeB = (string)SlopeB.Content;
					if(gi==null || gi.Value==AutoKneeValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValueAutoKnee = (string)AutoKnee.Content;
					if(gi==null || gi.Value==PointLimitValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValuePointLimit = (string)PointLimit.Content;
					if(gi==null || gi.Value==AutoSlopeValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValueAutoSlope = (string)AutoSlope.Content;
					if(gi==null || gi.Value==SoftKneeValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValueSoftKnee = (string)SoftKnee.Content;
					// Last item. A gi that matches none of the fifteen properties changes nothing.
					if(gi==null || gi.Value==SoftKneeRadiusValueProperty.GlobalIndex)
						((MsuOverviewAbsoluteKneePanelControl)m_panel).BasisValueSoftKneeRadius = (string)SoftKneeRadius.Content;
				#endregion
				}
		}

		/// <summary>
		/// This is a tunneling preview event, so it runs before the child labels see the button
		/// release.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			FireClicked();
			// Marking the preview event handled also keeps the bubbling MouseLeftButtonUp from
			// reaching handlers not registered for handled events. A click is therefore reported
			// once, here, and not again by inner elements.
			e.Handled = true;
		}
	}
}
