/*
 * Shows one camera's SD_DetailOn value in a label and keeps that label's colours and border in
 * step with the overview panel. Initialize binds the label's Content and Background to the
 * camera's entry in the Cnalib value array, and binds its Foreground to the panel's basis value
 * and basis camera. It also pulls BasisCameraNo and SelectCameraNo from the panel. When this
 * cell's camera is the basis camera, its displayed value is written back to the panel as
 * BasisValueSdDetailOnOff, which every cell's Foreground binding reads. CameraNo must be set
 * before Initialize, and Uninitialize must run before the control is initialized again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverview
{
	public partial class MsuOverviewSDDetailHeaderControl : UserControl, IOverviewCtrl
	{
		/// <summary>
		/// Default -1 until the panel binding supplies a value. The change callback copies the
		/// value into m_basisCameraNo, which is what the BasisCameraNo CLR property returns.
		/// </summary>
		public static readonly DependencyProperty BasisCameraNoProperty =
			DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewSDDetailHeaderControl),
			new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));

		public static readonly DependencyProperty SelectCameraNoProperty =
			DependencyProperty.Register("SelectCameraNo", typeof(int), typeof(MsuOverviewSDDetailHeaderControl),
			new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectCameraNoChanged)));

		/// <summary>
		/// Mirrors the label's Content. The change callback passes this property's GlobalIndex so
		/// that SetBasisValue pushes the value only for this property's changes.
		/// </summary>
		public static readonly DependencyProperty SdDetailOnOffValueProperty =
			DependencyProperty.Register("SdDetailOnOffValue", typeof(string), typeof(MsuOverviewSDDetailHeaderControl),
			new PropertyMetadata(string.Empty, (obj, args) => { ((MsuOverviewSDDetailHeaderControl)obj).SetBasisValue(args.Property.GlobalIndex); }));

		private Cnalib m_cna;
		private IOverviewPanel m_panel;

		/// <summary>
		/// -1 means no camera is assigned, and SetBindingToData binds nothing while it is negative.
		/// Initialize copies the value into the converter parameters, so changing it afterwards
		/// does not update them.
		/// </summary>
		private int m_cameraNo = -1;
		public int CameraNo
		{
			get { return m_cameraNo; }
			set { m_cameraNo = value; }
		}

		private int m_basisCameraNo = -1;
		public int BasisCameraNo
		{
			get { return m_basisCameraNo; }
		}

		private int m_selectCameraNo = -1;

		public OverviewId PanelId
		{
			get { return OverviewId.PI_OVERVIEW_SD_DETAIL; }
		}
		public bool IsInitializedControl
		{
			get;
			internal set;
		}

		public bool Visible
		{
			get { return Visibility == Visibility.Visible; }
			set
			{
				if (true == value)
				{
					Visibility = Visibility.Visible;
				}
				else
				{
					Visibility = Visibility.Collapsed;
				}
			}
		}
		
		public MsuOverviewSDDetailHeaderControl()
		{
			InitializeComponent();
		}

		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
			// Repeated calls do nothing until Uninitialize resets the flag, so an existing panel
			// and camera binding is never silently replaced.
			if (false == IsInitializedControl)
			{
				m_cna = cna;
				m_panel = panel;

				// BasisCameraNo
				Binding bindingBasisCameraNo = new Binding("BasisCameraNo");
				bindingBasisCameraNo.Source = m_panel;
				bindingBasisCameraNo.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, BasisCameraNoProperty, bindingBasisCameraNo);

				// SelectCameraNo
				Binding bindingSelectCameraNo = new Binding("SelectCameraNo");
				bindingSelectCameraNo.Source = m_panel;
				bindingSelectCameraNo.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, SelectCameraNoProperty, bindingSelectCameraNo);

				// Foreground
				MultiBinding multiBindingForeground = new MultiBinding();
				// The converter receives this cell's own displayed text, the panel's basis text
				// and the basis camera number, with CameraNo as its parameter. This lets each cell
				// compare itself against the basis camera.
				multiBindingForeground.Bindings.Add(new Binding("Content")
				{
					Source = SdDetailOnOff,
					Mode = BindingMode.OneWay,
				});
				multiBindingForeground.Bindings.Add(new Binding("BasisValueSdDetailOnOff")
				{
					Source = m_panel,
					Mode = BindingMode.OneWay
				});
				multiBindingForeground.Bindings.Add(new Binding("BasisCameraNo")
				{
					Source = m_panel,
					Mode = BindingMode.OneWay,
				});
				multiBindingForeground.ConverterParameter = CameraNo;
				multiBindingForeground.Converter = new OverviewContentForegroundConverter();
				multiBindingForeground.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(SdDetailOnOff, Control.ForegroundProperty, multiBindingForeground);

				// SdDetailOnOffValue
				Binding bindingSdDetailOnOffValue = new Binding("Content");
				bindingSdDetailOnOffValue.Source = SdDetailOnOff;
				bindingSdDetailOnOffValue.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, SdDetailOnOffValueProperty, bindingSdDetailOnOffValue);

				// This must come after m_cna and m_panel are assigned, because it reads both to
				// build the data bindings.
				SetBindingToData();

				IsInitializedControl = true;
			}
		}

		public void Uninitialize()
		{
			if (true == IsInitializedControl)
			{
				m_clicked = null;
				m_cna = null;
				m_panel = null;

				m_basisCameraNo = -1;

				// BasisCameraNo
				if (BindingOperations.IsDataBound(this, BasisCameraNoProperty) == true)
				{
					BindingOperations.ClearBinding(this, BasisCameraNoProperty);
				}
				// SelectCameraNo
				if (BindingOperations.IsDataBound(this, SelectCameraNoProperty) == true)
				{
					BindingOperations.ClearBinding(this, SelectCameraNoProperty);
				}
				m_cameraNo = -1;
				// Foreground
				if(BindingOperations.IsDataBound(SdDetailOnOff, Control.ForegroundProperty) == true)
				{
					BindingOperations.ClearBinding(SdDetailOnOff, Control.ForegroundProperty);
				}
				// SdDetailOnOffValue
				if (BindingOperations.IsDataBound(this, SdDetailOnOffValueProperty) == true)
				{
					BindingOperations.ClearBinding(this, SdDetailOnOffValueProperty);
				}

				// m_cna is null at this point, so this only clears the Content and Background
				// bindings and leaves the label unbound.
				SetBindingToData();

				IsInitializedControl = false;
			}
		}

		/// <summary>
		/// Holds at most one handler, because SetClickCallback assigns rather than adds.
		/// Uninitialize sets it back to null.
		/// </summary>
		private event ClickDelegate m_clicked;
		public void SetClickCallback(ClickDelegate clicked)
		{
			m_clicked = clicked;
		}

		private void FireClicked()
		{
			if (null != m_clicked)
			{
				m_clicked(this);
			}
		}

		private void SetBindingToData()
		{
			// Clearing first ensures that, when no camera or Cnalib is available, the label stops
			// showing the previous camera's data instead of keeping stale bindings.
			if (BindingOperations.IsDataBound(SdDetailOnOff, Label.ContentProperty) == true)
			{
				BindingOperations.ClearBinding(SdDetailOnOff, Label.ContentProperty);
			}
			if (BindingOperations.IsDataBound(SdDetailOnOff, Control.BackgroundProperty) == true)
			{
				BindingOperations.ClearBinding(SdDetailOnOff, Control.BackgroundProperty);
			}

			if ((0 <= CameraNo) && (null != m_cna))
			{
				Binding bindingContent = new Binding("SD_DetailOn");
				// CameraNo is used directly as an index, so it must lie within CnaValueArray.
				bindingContent.Source = m_cna.CnaValueArray[CameraNo];
				bindingContent.Mode = BindingMode.OneWay;
				bindingContent.Converter = new CnaBoolValueToOverviewCloseStirngConverter();
				bindingContent.ConverterParameter = false;
				BindingOperations.SetBinding(SdDetailOnOff, Label.ContentProperty, bindingContent);

				// Background
				MultiBinding multiBindingBackground = new MultiBinding();
				// The background depends on the camera's Connect, ReservePanelActive and Parallel
				// states and on the panel's current selection, with CameraNo passed as the
				// parameter.
				multiBindingBackground.Bindings.Add(new Binding("Connect")
				{
					Source = m_cna.CnaValueArray[CameraNo],
					Mode = BindingMode.OneWay,
				});
				multiBindingBackground.Bindings.Add(new Binding("ReservePanelActive")
				{
					Source = m_cna.CnaValueArray[CameraNo],
					Mode = BindingMode.OneWay,
				});
				multiBindingBackground.Bindings.Add(new Binding("Parallel")
				{
					Source = m_cna.CnaValueArray[CameraNo],
					Mode = BindingMode.OneWay,
				});
				multiBindingBackground.Bindings.Add(new Binding("SelectCameraNo")
				{
					Source = m_panel,
					Mode = BindingMode.OneWay,
				});
				multiBindingBackground.ConverterParameter = CameraNo;
				multiBindingBackground.Converter = new OverviewContentBackgroundConverter();
				multiBindingBackground.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(SdDetailOnOff, Control.BackgroundProperty, multiBindingBackground);
			}
		}

		private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewSDDetailHeaderControl control = (MsuOverviewSDDetailHeaderControl)obj;
			int cameraNo = (int)obj.GetValue(BasisCameraNoProperty);

			// The value is compared with the cached copy, so a change only acts when it is real.
			// For example, if the basis moves from 2 to 3, the cell for camera 3 pushes its text,
			// while the cell for camera 2 only updates its cache.
			if (control.m_basisCameraNo != cameraNo)
			{
				control.m_basisCameraNo = cameraNo;
				control.SetBasisValue();
			}
		}

		private void SetBasisValue(int? gi = null)
		{
			// Only the basis camera's cell writes the panel value. A null gi, which comes from a
			// basis change, always writes; a supplied gi writes only for SdDetailOnOffValue. The
			// cast throws InvalidCastException if m_panel is any other IOverviewPanel.
			if ((null != m_panel) &&
				(m_basisCameraNo == m_cameraNo))
			{
				if ((false == gi.HasValue) ||
					(gi.Value == SdDetailOnOffValueProperty.GlobalIndex))
				{
					((MsuOverviewSDDetailHeaderPanelControl)m_panel).BasisValueSdDetailOnOff = (String)SdDetailOnOff.Content;
				}
			}
		}

		private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewSDDetailHeaderControl control = (MsuOverviewSDDetailHeaderControl)obj;
			int cameraNo = (int)obj.GetValue(SelectCameraNoProperty);

			control.SetSelectCameraNo(cameraNo);
		}

		private void SetSelectCameraNo(int selectCameraNo)
		{
			// Skips the resource lookup and brush assignment when the selection has not changed.
			if (m_selectCameraNo != selectCameraNo)
			{
				m_selectCameraNo = selectCameraNo;

				// The selected camera gets brushSceneComp and every other camera gets
				// brushSceneNormalCellBg. FindResource throws if either key is missing from the
				// application resources.
				if (m_selectCameraNo == CameraNo)
				{
					SdDetailOnOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				}
				else
				{
					SdDetailOnOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			FireClicked();
			// Marking the preview event as handled also marks the paired bubbling
			// MouseLeftButtonUp as handled, so the click is not processed again further along the
			// route.
			e.Handled = true;
		}
	}
}
