/*
 * Shows one camera's detail on/off header cell in an overview panel and keeps it in step with the
 * panel and the camera library. Initialize stores the library and panel, binds the panel's basis
 * and selected camera numbers into this control's dependency properties, colours the label from
 * the panel's basis value and calls SetBindingToData to bind the label's text and background to
 * this camera's library entry. When this cell's camera is the basis camera, each change of its
 * label text is copied into the panel's BasisValueDetailOnOff. CameraNo must be set before
 * Initialize, because the converter parameters and data bindings take its value at that moment.
 * Clicks go to a callback registered with SetClickCallback.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewDetailHeaderControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewDetailHeaderControl : UserControl, IOverviewCtrl
	{
		/// <summary>
		/// Camera shown by this cell; -1 means none, and SetBindingToData then leaves the label
		/// unbound.
		/// </summary>
		private int m_cameraNo = -1;
		/// <summary>
		/// Last basis camera number seen from the panel, kept so OnBasisCameraNoChanged only acts
		/// when the number really changes.
		/// </summary>
		private int m_basisCameraNo = -1;
		/// <summary>
		/// Last selected camera number, kept so the border brush is only reassigned on a real
		/// change.
		/// </summary>
		private int m_selectCameraNo = -1;
		private Common.CnaClassLibrary.Cnalib m_cna = null;
		private IOverviewPanel m_panel = null;
		private ClickDelegate m_clicked = null;

		public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_DETAIL; } }

		public int CameraNo
		{
			get { return m_cameraNo; }
			set { m_cameraNo = value; }
		}

		public int BasisCameraNo { get { return m_basisCameraNo; } }

		public bool IsInitializedControl { get; internal set; } = false;

		public bool Visible
		{
			get { return this.Visibility == System.Windows.Visibility.Visible; }
			set
			{
				if (value)
				{
					this.Visibility = System.Windows.Visibility.Visible;
				}
				else
				{
					// Hidden rather than Collapsed, so the cell keeps its layout space while
					// invisible.
					this.Visibility = System.Windows.Visibility.Hidden;
				}
			}
		}


		public MsuOverviewDetailHeaderControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 初期化をおこなう
		/// </summary>
		/// <param name="cna">C#I/Fライブラリのインスタンス</param>
		/// <param name="panel">パネルコントロールのインスタンス</param>
		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
			// A second call before Uninitialize does nothing, so the bindings are never set twice.
			if (!IsInitializedControl)
			{
				m_cna = cna;
				m_panel = panel;

				// These one-way bindings make panel changes arrive through OnBasisCameraNoChanged
				// and OnSelectCameraNoChanged.
				Binding targetNameBinding_0 = new Binding("BasisCameraNo");
				targetNameBinding_0.Source = m_panel;
				targetNameBinding_0.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, BasisCameraNoProperty, targetNameBinding_0);

				Binding targetNameBinding_1 = new Binding("SelectCameraNo");
				targetNameBinding_1.Source = m_panel;
				targetNameBinding_1.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, SelectCameraNoProperty, targetNameBinding_1);

				// The foreground depends on the label's own text, the panel's basis text and the
				// basis camera number, so it is recomputed whenever any of the three changes.
				MultiBinding mb = new MultiBinding();
				mb.Bindings.Add(new Binding("Content")
				{
					Source = this.DetailOnOff,
					Mode = BindingMode.OneWay
				});
				mb.Bindings.Add(new Binding("BasisValueDetailOnOff")
				{
					Source = m_panel,
					Mode = BindingMode.OneWay
				});
				mb.Bindings.Add(new Binding("BasisCameraNo")
				{
					Source = m_panel,
					Mode = BindingMode.OneWay
				});
				// The converter parameter is a plain value, so it keeps the CameraNo held here
				// even if CameraNo changes later.
				mb.ConverterParameter = CameraNo;
				mb.Converter = new Common.MsuConverter.OverviewContentForegroundConverter();
				mb.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.DetailOnOff, Control.ForegroundProperty, mb);

				// Mirroring the label text into DetailOnOffValue lets its change callback call
				// SetBasisValue whenever the text changes.
				Binding targetNameBinding_2 = new Binding("Content");
				targetNameBinding_2.Source = this.DetailOnOff;
				targetNameBinding_2.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, DetailOnOffValueProperty, targetNameBinding_2);

				SetBindingToData();
				IsInitializedControl = true;
			}
		}

		/// <summary>
		/// 初期化解除をおこなう
		/// </summary>
		public void Uninitialize()
		{
			//初期化済みなら
			if (IsInitializedControl)
			{
				// The fields are cleared first, so binding callbacks raised while the bindings are
				// removed find no panel and do not write to it.
				m_clicked = null;

				m_cna = null;
				m_panel = null;
				m_basisCameraNo = -1;

				if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
				{
					BindingOperations.ClearBinding(this, BasisCameraNoProperty);
				}
				if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
				{
					BindingOperations.ClearBinding(this, SelectCameraNoProperty);
				}
				// With CameraNo at -1, the SetBindingToData call below only removes the label's
				// text and background bindings.
				m_cameraNo = -1;
				if (BindingOperations.IsDataBound(this.DetailOnOff, Control.ForegroundProperty))
				{
					BindingOperations.ClearBinding(this.DetailOnOff, Control.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, DetailOnOffValueProperty))
				{
					BindingOperations.ClearBinding(this, DetailOnOffValueProperty);
				}

				SetBindingToData();

				IsInitializedControl = false;
			}
		}


		public void SetClickCallback(ClickDelegate clicked)
		{
			m_clicked = clicked;
		}

		/// <summary>
		/// Does nothing while no callback is set, as before SetClickCallback or after Uninitialize.
		/// </summary>
		private void FireClicked()
		{
			if (m_clicked != null)
			{
				m_clicked(this);
			}
		}

		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			FireClicked();
			// Marking the mouse-up handled stops it from being routed on to other handlers once
			// the callback has run.
			e.Handled = true;
		}

		/// <summary>
		/// バインド設定をおこなう
		/// </summary>
		private void SetBindingToData()
		{
			// Old bindings are removed first, so calling this again never leaves the label bound
			// to a previous camera.
			if (BindingOperations.IsDataBound(this.DetailOnOff, Label.ContentProperty))
			{
				BindingOperations.ClearBinding(this.DetailOnOff, Label.ContentProperty);
			}
			if (BindingOperations.IsDataBound(this.DetailOnOff, Label.BackgroundProperty))
			{
				BindingOperations.ClearBinding(this.DetailOnOff, Label.BackgroundProperty);
			}

			// CameraNo is used as the index into the library's per-camera value array.
			if ((CameraNo >= 0) && (m_cna != null))
			{
				Binding targetNameBinding_0 = new Binding("DetailOn");
				targetNameBinding_0.Source = m_cna.CnaValueArray[CameraNo];
				targetNameBinding_0.Mode = BindingMode.OneWay;
				targetNameBinding_0.Converter = new Telririx.Common.MsuConverter.CnaBoolValueToOverviewCloseStirngConverter();
				// The converter receives false as its parameter.
				targetNameBinding_0.ConverterParameter = false;
				BindingOperations.SetBinding(this.DetailOnOff, Label.ContentProperty, targetNameBinding_0);

				// The background is recomputed when the camera's Connect, ReservePanelActive or
				// Parallel value changes, or when the panel selects another camera.
				MultiBinding mb = new MultiBinding();
				mb.Bindings.Add(new Binding("Connect")
				{
					Source = m_cna.CnaValueArray[CameraNo],
					Mode = BindingMode.OneWay
				});
				mb.Bindings.Add(new Binding("ReservePanelActive")
				{
					Source = m_cna.CnaValueArray[CameraNo],
					Mode = BindingMode.OneWay
				});
				mb.Bindings.Add(new Binding("Parallel")
				{
					Source = m_cna.CnaValueArray[CameraNo],
					Mode = BindingMode.OneWay
				});
				mb.Bindings.Add(new Binding("SelectCameraNo")
				{
					Source = m_panel,
					Mode = BindingMode.OneWay
				});
				mb.ConverterParameter = CameraNo;
				mb.Converter = new Telririx.Common.MsuConverter.OverviewContentBackgroundConverter();
				mb.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.DetailOnOff, Label.BackgroundProperty, mb);
			}
		}

		public static readonly DependencyProperty BasisCameraNoProperty =
			DependencyProperty.Register("BasisCameraNo",
										typeof(int),
										typeof(MsuOverviewDetailHeaderControl),
										new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));

		private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewDetailHeaderControl c = (MsuOverviewDetailHeaderControl)obj;
			int new_v = (int)obj.GetValue(MsuOverviewDetailHeaderControl.BasisCameraNoProperty);
			// Example: CameraNo 2 and the panel's basis moves from 0 to 2; m_basisCameraNo becomes
			// 2 and SetBasisValue(null) copies this label's text to the panel.
			if (c.m_basisCameraNo != new_v)
			{
				c.m_basisCameraNo = new_v;
				c.SetBasisValue(null);
			}
		}

		/// <summary>
		/// Writes only when a panel is set and this cell's camera is the basis camera; null means
		/// the basis camera changed, an index means DetailOnOffValue changed. The panel must be a
		/// MsuOverviewDetailHeaderPanelControl, or the cast throws.
		/// </summary>
		private void SetBasisValue(int? gi)
		{
			//パネルのインスタンスが登録されている、かつ、自身がベースカメラ番号のカメラである
			if ((m_panel != null) && (m_basisCameraNo == m_cameraNo))
			{
				//変更通知の指定がない、あるいは、On/Off値の変更通知であるなら
				if (!gi.HasValue || (gi.HasValue && (gi.Value == DetailOnOffValueProperty.GlobalIndex)))
				{
					((MsuOverviewDetailHeaderPanelControl)m_panel).BasisValueDetailOnOff = (string)DetailOnOff.Content;
				}
			}
		}

		public static readonly DependencyProperty SelectCameraNoProperty =
			DependencyProperty.Register("SelectCameraNo",
										typeof(int),
										typeof(MsuOverviewDetailHeaderControl),
										new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectCameraNoChanged)));

		private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewDetailHeaderControl c = (MsuOverviewDetailHeaderControl)obj;
			int new_v = (int)obj.GetValue(MsuOverviewDetailHeaderControl.SelectCameraNoProperty);
			c.SetSelectCameraNo(new_v);
		}

		private void SetSelectCameraNo(int selectCameraNo)
		{
			if (m_selectCameraNo != selectCameraNo)
			{
				m_selectCameraNo = selectCameraNo;
				// brushSceneComp marks the selected camera's cell; every other cell gets
				// brushSceneNormalCellBg.
				if (m_selectCameraNo == CameraNo)
				{
					DetailOnOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				}
				else
				{
					DetailOnOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		public static readonly DependencyProperty DetailOnOffValueProperty =
			DependencyProperty.Register("DetailOnOffValue",
										typeof(string),
										typeof(MsuOverviewDetailHeaderControl),
										new PropertyMetadata(string.Empty, (DependencyObject d, DependencyPropertyChangedEventArgs e) =>
											{
												MsuOverviewDetailHeaderControl c = (MsuOverviewDetailHeaderControl)d;
												// Passes this property's own index, so SetBasisValue
												// treats the call as a change of the on/off text.
												c.SetBasisValue(e.Property.GlobalIndex);
											}));

	}
}
