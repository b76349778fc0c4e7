/*
 * Shows one camera's master gain and master white gain in the labels Master and MasterWhite. Each
 * label is bound one-way, through a converter, to that camera's entry in the Cnalib value array.
 * Initialize ties the control to its panel: the panel's basis camera number flows into
 * BasisCameraNoProperty, and each label's foreground is converted from its own text, the panel's
 * basis value and the basis number. Mirror properties follow both texts, so that while this camera
 * is the basis each change is copied into the panel's basis values. CameraNo must be set before
 * Initialize, which reads it for the data bindings and for the colour parameter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewGainControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewGainControl : UserControl, IOverviewCtrl
	{
		#region DependencyProperty

		public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
			"BasisCameraNo", typeof(int), typeof(MsuOverviewGainControl), new PropertyMetadata(-1, OnBasisCameraNoChanged));

		/// <summary>
		/// Mirrors Master.Content; the callback passes this property's GlobalIndex so that
		/// SetBasisValue updates only BasisValueMaster.
		/// </summary>
		public static readonly DependencyProperty MasterValueProperty =
			DependencyProperty.Register("MasterValue", typeof(string), typeof(MsuOverviewGainControl), new PropertyMetadata(string.Empty, (obj, args) =>
			{
				MsuOverviewGainControl ctrl = (MsuOverviewGainControl)obj;
				ctrl.SetBasisValue(args.Property.GlobalIndex);
			}
			));

		/// <summary>
		/// Same mirror for MasterWhite.Content, feeding BasisValueMasterWhite.
		/// </summary>
		public static readonly DependencyProperty MasterWhiteValueProperty =
			DependencyProperty.Register("MasterWhiteValue", typeof(string), typeof(MsuOverviewGainControl), new PropertyMetadata(string.Empty, (obj, args) =>
			{
				MsuOverviewGainControl ctrl = (MsuOverviewGainControl)obj;
				ctrl.SetBasisValue(args.Property.GlobalIndex);
			}
			));
		#endregion

		public MsuOverviewGainControl()
		{
			InitializeComponent();
		}

		#region IOverviewCtrl member

		/// <summary>
		/// Null before Initialize and again after Uninitialize, which keeps SetBindingToData from
		/// binding the labels.
		/// </summary>
		private Cnalib m_cna = null;
		private int m_cameraNo = -1;
		private int m_basisCameraNo = -1;
		private IOverviewPanel m_panel = null;

		public OverviewId PanelId
		{
			get { return OverviewId.PI_OVERVIEW_GAIN; }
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

		public bool IsInitializedControl
		{
			get;
			internal set;
		}

		public bool Visible
		{
			get { return this.Visibility == Visibility.Visible; }
			set { if (value) this.Visibility = Visibility.Visible; else this.Visibility = Visibility.Collapsed; }
		}

		/// <summary>
		/// Runs once until Uninitialize is called. The value bindings are made last, after the
		/// mirror properties are bound, so the first texts they produce already reach
		/// SetBasisValue.
		/// </summary>
		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
			if (!IsInitializedControl)
			{
				m_cna = cna;
				m_panel = panel;

				// 基準GAIN番号 : BasisCameraNo <-> m_panel.BasisCameraNo
				Binding bindingBasisCameraNo = new Binding("BasisCameraNo");
				bindingBasisCameraNo.Source = m_panel;
				bindingBasisCameraNo.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, BasisCameraNoProperty, bindingBasisCameraNo);

				// 色変更 : Master.Foreground <-> Master.Content, m_panel.BasisValueMaster, m_panel.BasisCameraNo
				MultiBinding bindingMasterData = new MultiBinding();
				bindingMasterData.Bindings.Add(new Binding("Content") { Source = Master, Mode = BindingMode.OneWay });
				bindingMasterData.Bindings.Add(new Binding("BasisValueMaster") { Source = m_panel, Mode = BindingMode.OneWay });
				bindingMasterData.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				// CameraNo is copied here as a plain value, so changing it after Initialize does
				// not change the colouring parameter.
				bindingMasterData.ConverterParameter = CameraNo;
				bindingMasterData.Converter = new OverviewContentForegroundConverter();
				bindingMasterData.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Master, Control.ForegroundProperty, bindingMasterData);

				// 基準GAIN値格納用
				Binding bindingMaster = new Binding("Content");
				bindingMaster.Source = Master;
				bindingMaster.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, MasterValueProperty, bindingMaster);

				// 色変更 : MasterWhite.Foreground <-> MasterWhite.Content, m_panel.BasisValueMasterWhite, m_panel.BasisCameraNo
				MultiBinding bindingMasterWhiteData = new MultiBinding();
				bindingMasterWhiteData.Bindings.Add(new Binding("Content") { Source = MasterWhite, Mode = BindingMode.OneWay });
				bindingMasterWhiteData.Bindings.Add(new Binding("BasisValueMasterWhite") { Source = m_panel, Mode = BindingMode.OneWay });
				bindingMasterWhiteData.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				bindingMasterWhiteData.ConverterParameter = CameraNo;
				bindingMasterWhiteData.Converter = new OverviewContentForegroundConverter();
				bindingMasterWhiteData.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(MasterWhite, Control.ForegroundProperty, bindingMasterWhiteData);

				// 基準MasterWhite値格納用
				Binding bindingMasterWhite = new Binding("Content");
				bindingMasterWhite.Source = MasterWhite;
				bindingMasterWhite.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, MasterWhiteValueProperty, bindingMasterWhite);


				SetBindingToData();
				IsInitializedControl = true;
			}
		}

		/// <summary>
		/// m_panel is cleared before the bindings, so the mirror callbacks raised as the bindings
		/// are removed find no panel and leave its basis values untouched. SetBindingToData then
		/// only unbinds the labels, because m_cna is already null.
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

				if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
					BindingOperations.ClearBinding(this, BasisCameraNoProperty);
				if (BindingOperations.IsDataBound(Master, Control.ForegroundProperty))
					BindingOperations.ClearBinding(Master, Control.ForegroundProperty);
				if (BindingOperations.IsDataBound(this, MasterValueProperty))
					BindingOperations.ClearBinding(this, MasterValueProperty);
				if (BindingOperations.IsDataBound(MasterWhite, Control.ForegroundProperty))
					BindingOperations.ClearBinding(MasterWhite, Control.ForegroundProperty);
				if (BindingOperations.IsDataBound(this, MasterWhiteValueProperty))
					BindingOperations.ClearBinding(this, MasterWhiteValueProperty);

				SetBindingToData();
				IsInitializedControl = false;
			}
		}

		public void SetClickCallback(ClickDelegate clicked)
		{
			m_clicked = clicked;
		}

		/// <summary>
		/// Holds one callback: SetClickCallback assigns rather than adds, so a later call replaces
		/// the earlier one.
		/// </summary>
		private event ClickDelegate m_clicked;

		private void FireClicked()
		{
			if (m_clicked != null)
			{
				m_clicked(this);
			}
		}

		#endregion

		/// <summary>
		/// Existing content bindings are removed first, so with no camera (-1) or no Cnalib the
		/// labels are left unbound instead of showing a previous camera's values.
		/// </summary>
		private void SetBindingToData()
		{
			if (BindingOperations.IsDataBound(Master, ContentProperty))
				BindingOperations.ClearBinding(Master, ContentProperty);

			if (BindingOperations.IsDataBound(MasterWhite, ContentProperty))
				BindingOperations.ClearBinding(MasterWhite, ContentProperty);

			if (m_cameraNo >= 0 && m_cna != null)
			{
				//MasterGain = cna.CnaValueArray[m_cameraNo].GainMaster
				Binding bindingGainMaster = new Binding("GainMaster");
				bindingGainMaster.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingGainMaster.Mode = BindingMode.OneWay;
				bindingGainMaster.Converter = new ByteToMasterGainSelectConverter();
				BindingOperations.SetBinding(Master, ContentProperty, bindingGainMaster);

				//MasterWhiteGain = cna.CnaValueArray[m_cameraNo].GainMasterDb
				Binding bindingGainMasterWhite = new Binding("GainMasterDb");
				bindingGainMasterWhite.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingGainMasterWhite.Mode = BindingMode.OneWay;
				bindingGainMasterWhite.Converter = new ShortToMasterWhiteGainPaintDataConverter();
				BindingOperations.SetBinding(MasterWhite, ContentProperty, bindingGainMasterWhite);
			}
		}

		/// <summary>
		/// Acts only when the bound number differs from the stored one, then offers both texts to
		/// the panel. Example: the basis moves from 2 to 3, so the control with CameraNo 3 copies
		/// its Master and MasterWhite text into the panel and the others write nothing.
		/// </summary>
		private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewGainControl ctrl = (MsuOverviewGainControl)obj;
			int basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
			if (ctrl.m_basisCameraNo != basisCameraNo)
			{
				ctrl.m_basisCameraNo = basisCameraNo;

				ctrl.SetBasisValue(null);
			}
		}

		/// <summary>
		/// A null gi writes both basis values, while a GlobalIndex writes only the value whose
		/// mirror property it names. Nothing is written unless a panel is attached and this camera
		/// is the basis, and the panel must be a MsuOverviewGainPanelControl for the casts to
		/// succeed.
		/// </summary>
		private void SetBasisValue(int? gi)
		{
			if (m_panel != null && m_basisCameraNo == m_cameraNo)
			{
				if (!gi.HasValue || (int)gi == MasterValueProperty.GlobalIndex)
				{
					((MsuOverviewGainPanelControl)m_panel).BasisValueMaster = (string)Master.Content;
				}
				if (!gi.HasValue || (int)gi == MasterWhiteValueProperty.GlobalIndex)
				{
					((MsuOverviewGainPanelControl)m_panel).BasisValueMasterWhite = (string)MasterWhite.Content;
				}
			}
		}

		/// <summary>
		/// Marking the release handled after the callback keeps it from reaching handlers further
		/// along its route.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			FireClicked();
			e.Handled = true;
		}
	}
}
