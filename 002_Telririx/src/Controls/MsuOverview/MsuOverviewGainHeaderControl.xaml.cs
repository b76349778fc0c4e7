/*
 * Shows one camera's gain in a single header cell, Master. The cell's text is converted from the
 * camera's power state, master gain and master gain in dB. Its background comes from the camera's
 * connection, reserve-panel and parallel states together with the panel's selected camera.
 * Initialize binds the panel's basis and selected camera numbers into dependency properties: a
 * basis change may copy the cell text into the panel's BasisValueMaster, and a selection change
 * swaps the border between two application brushes. CameraNo must be set before Initialize, and
 * Uninitialize removes every binding it made.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewGainHeaderControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewGainHeaderControl : UserControl, IOverviewCtrl
	{
		#region DependencyProperty

		public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
			"BasisCameraNo", typeof(int), typeof(MsuOverviewGainHeaderControl), new PropertyMetadata(-1, OnBasisCameraNoChanged));

		/// <summary>
		/// Fed by the panel's SelectCameraNo; a change only affects the border, through
		/// SetSelectCameraNo.
		/// </summary>
		public static readonly DependencyProperty SelectCameraNoProperty = DependencyProperty.Register(
			"SelectCameraNo", typeof(int), typeof(MsuOverviewGainHeaderControl), new PropertyMetadata(-1, OnSelectCameraNoChanged));

		/// <summary>
		/// Mirrors Master.Content; its callback passes this property's GlobalIndex so that a new
		/// cell text reaches BasisValueMaster while this camera is the basis.
		/// </summary>
		public static readonly DependencyProperty MasterValueProperty = DependencyProperty.Register(
			"MasterValue", typeof(string), typeof(MsuOverviewGainHeaderControl), new PropertyMetadata(string.Empty, (obj, args) =>
			{
				MsuOverviewGainHeaderControl ctrl = (MsuOverviewGainHeaderControl)obj;
				ctrl.SetBasisValue(args.Property.GlobalIndex);
			}
			));
		#endregion

		public MsuOverviewGainHeaderControl()
		{
			InitializeComponent();
		}

		#region IOverviewCtrl member

		private Cnalib m_cna = null;
		private int m_cameraNo = -1;
		private int m_basisCameraNo = -1;
		/// <summary>
		/// Last selection applied to the border; Uninitialize does not reset it, so repeated values
		/// are still filtered after a later Initialize.
		/// </summary>
		private int m_selectCameraNo = -1;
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
		/// Runs once until Uninitialize is called. The data bindings are made last so the first
		/// cell text already flows through the MasterValue mirror.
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

				// 選択GAIN番号 : SelectCameraNo <-> m_panel.SelectCameraNo
				Binding bindingSelectCameraNo = new Binding("SelectCameraNo");
				bindingSelectCameraNo.Source = m_panel;
				bindingSelectCameraNo.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, SelectCameraNoProperty, bindingSelectCameraNo);

				// 色変更 : Master.Foreground <-> Master.Content, m_panel.BasisValueMaster, m_panel.BasisCameraNo
				MultiBinding bindingMasterData = new MultiBinding();
				bindingMasterData.Bindings.Add(new Binding("Content") { Source = Master, Mode = BindingMode.OneWay });
				bindingMasterData.Bindings.Add(new Binding("BasisValueMaster") { Source = m_panel, Mode = BindingMode.OneWay });
				bindingMasterData.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				// Copied once as a value, unlike m_cameraNo in the background binding, which is
				// read each time SetBindingToData runs.
				bindingMasterData.ConverterParameter = CameraNo;
				bindingMasterData.Converter = new OverviewContentForegroundConverter();
				bindingMasterData.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Master, Control.ForegroundProperty, bindingMasterData);

				// 基準GAIN値格納用
				Binding bindingMaster = new Binding("Content");
				bindingMaster.Source = Master;
				bindingMaster.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, MasterValueProperty, bindingMaster);

				SetBindingToData();
				IsInitializedControl = true;
			}
		}

		/// <summary>
		/// The panel is dropped first so that mirror callbacks raised by clearing bindings write
		/// nothing back. m_cameraNo is reset only after the SelectCameraNo binding is cleared:
		/// clearing it returns the property to -1, and SetSelectCameraNo then compares against the
		/// old camera number, so a selected cell gets the normal border back.
		/// </summary>
		public void Uninitialize()
		{
			if (IsInitializedControl)
			{
				m_clicked = null;
				m_cna = null;
				m_panel = null;
				m_basisCameraNo = -1;

				if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
					BindingOperations.ClearBinding(this, BasisCameraNoProperty);
				if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
					BindingOperations.ClearBinding(this, SelectCameraNoProperty);
				m_cameraNo = -1;
				if (BindingOperations.IsDataBound(Master, Control.ForegroundProperty))
					BindingOperations.ClearBinding(Master, Control.ForegroundProperty);
				if (BindingOperations.IsDataBound(this, MasterValueProperty))
					BindingOperations.ClearBinding(this, MasterValueProperty);

				SetBindingToData();
				IsInitializedControl = false;
			}
		}

		public void SetClickCallback(ClickDelegate clicked)
		{
			m_clicked = clicked;
		}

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
		/// Both bindings are removed first, so with no camera or no Cnalib the cell stays unbound;
		/// otherwise content and background read the same CnaValueArray entry.
		/// </summary>
		private void SetBindingToData()
		{
			if (BindingOperations.IsDataBound(Master, ContentProperty))
				BindingOperations.ClearBinding(Master, ContentProperty);

			if (BindingOperations.IsDataBound(Master, BackgroundProperty))
				BindingOperations.ClearBinding(Master, BackgroundProperty);

			if (m_cameraNo >= 0 && m_cna != null)
			{
				MultiBinding bindingContent = new MultiBinding();
				bindingContent.Bindings.Add(new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				bindingContent.Bindings.Add(new Binding("GainMaster") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				bindingContent.Bindings.Add(new Binding("GainMasterDb") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				bindingContent.Converter = new OverviewCloseGainMultiValueConverter();
				bindingContent.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Master, ContentProperty, bindingContent);

				MultiBinding bindingBackground = new MultiBinding();
				bindingBackground.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				bindingBackground.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				bindingBackground.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				bindingBackground.Bindings.Add(new Binding("SelectCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });

				bindingBackground.ConverterParameter = m_cameraNo;
				bindingBackground.Converter = new OverviewContentBackgroundConverter();
				bindingBackground.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Master, BackgroundProperty, bindingBackground);
			}
		}

		/// <summary>
		/// Acts only on a real change, then offers the cell text to the panel. Example: the basis
		/// moving from 1 to 4 makes the control with CameraNo 4 copy its Master text, and the
		/// others write nothing.
		/// </summary>
		private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewGainHeaderControl ctrl = (MsuOverviewGainHeaderControl)obj;
			int basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
			if (ctrl.m_basisCameraNo != basisCameraNo)
			{
				ctrl.m_basisCameraNo = basisCameraNo;

				ctrl.SetBasisValue(null);
			}
		}

		/// <summary>
		/// A null gi, or MasterValueProperty's GlobalIndex, writes BasisValueMaster, but only while
		/// a panel is attached and this camera is the basis. The panel must be a
		/// MsuOverviewGainHeaderPanelControl for the cast to succeed.
		/// </summary>
		private void SetBasisValue(int? gi)
		{
			if (m_panel != null && m_basisCameraNo == m_cameraNo)
			{
				if (!gi.HasValue || (int)gi == MasterValueProperty.GlobalIndex)
				{
					((MsuOverviewGainHeaderPanelControl)m_panel).BasisValueMaster = (string)Master.Content;
				}
			}
		}

		private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewGainHeaderControl ctrl = (MsuOverviewGainHeaderControl)obj;
			int selectCameraNo = (int)obj.GetValue(SelectCameraNoProperty);

			ctrl.SetSelectCameraNo(selectCameraNo);
		}

		/// <summary>
		/// Example: with CameraNo 2, a selection moving from 5 to 2 sets the brushSceneComp border,
		/// and a move from 2 to 7 restores brushSceneNormalCellBg. Both keys must resolve to
		/// SolidColorBrush resources, since FindResource throws on a missing key. Until the
		/// selection first differs from the stored value, the border keeps its markup brush.
		/// </summary>
		private void SetSelectCameraNo(int selectCameraNo)
		{
			if (m_selectCameraNo != selectCameraNo)
			{
				m_selectCameraNo = selectCameraNo;

				if (m_selectCameraNo == CameraNo)
				{
					Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				}
				else
				{
					Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		/// <summary>
		/// Handling the release after the callback stops it from reaching handlers further along
		/// its route.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			FireClicked();
			e.Handled = true;
		}
	}
}
