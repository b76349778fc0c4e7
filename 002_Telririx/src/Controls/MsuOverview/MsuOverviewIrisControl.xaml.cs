/*
 * Shows one camera's iris, close and auto-iris values in three labels and colours each label by
 * comparing it with the panel's reference camera. Initialize binds each label's Foreground to a
 * MultiBinding of its own Content, the panel's matching BasisValue property and the panel's
 * BasisCameraNo, then mirrors each label's Content into a dependency property. When this control's
 * camera is the reference camera, changes to those mirrored values, and to BasisCameraNo, are
 * pushed back into the panel's BasisValue properties through SetBasisValue. CameraNo has to be set
 * before Initialize, and Uninitialize undoes the bindings so the control can be initialized again.
 */
using Telririx.Common.OverviewIF;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewIrisControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewIrisControl : System.Windows.Controls.UserControl,
		IOverviewCtrl
	{
		public OverviewId PanelId
		{
			get { return OverviewId.PI_OVERVIEW_IRIS; }
		}

		/// <summary>
		/// The camera whose values this control shows; it is read when Initialize runs, so changing
		/// it afterwards does not rebind the labels or change the foreground converter parameter.
		/// </summary>
		public int CameraNo
		{
			get { return m_cameraNo; }
			set { m_cameraNo = value; }
		}

		/// <summary>
		/// Mirrors the bound BasisCameraNoProperty and is kept in step by OnBasisCameraNoChanged;
		/// it is -1 while unbound.
		/// </summary>
		public int BasisCameraNo
		{
			get { return m_basisCameraNo; }
		}

		/// <summary>
		/// Guards Initialize and Uninitialize so that each one runs only once per cycle.
		/// </summary>
		public bool IsInitializedControl
		{
			get; internal set;
		}

		/// <summary>
		/// Hiding uses Collapsed rather than Hidden, so a hidden control also gives up its layout
		/// space.
		/// </summary>
		public bool Visible
		{
			get { return Visibility == Visibility.Visible; }
			set
			{
				if (value)
					Visibility = Visibility.Visible;
				else
					Visibility = Visibility.Collapsed;
			}
		}

		public MsuOverviewIrisControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs only while not initialized, and CameraNo should already hold the camera to display;
		/// a second call does nothing until Uninitialize has run.
		/// </summary>
		public void Initialize(Telririx.Common.CnaClassLibrary.Cnalib cna, IOverviewPanel panel)
		{
			if (IsInitializedControl == false)
			{
				m_cna = cna;
				m_panel = panel;

				// 各Bindingは
				// BasisCameraNoからベースになるカメラ番号を取得しつつ
				// 各Labelが未変更の状態の際に基準値を登録するコールバック（の連携しかしない。。）

				// 基準カメラ番号を取得するため、基準カメラ番号をBindingしておく。
				Binding bindingCameraNo = new Binding("BasisCameraNo");
				// Binding BasisCameraNo from the panel makes OnBasisCameraNoChanged run whenever
				// the reference camera changes on the panel.
				bindingCameraNo.Source = m_panel;
				bindingCameraNo.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, BasisCameraNoProperty, bindingCameraNo);

				// アイリス
				MultiBinding multiBindingIris = new MultiBinding();

				// The label's own Content is one of the inputs, so the foreground is worked out
				// again every time the displayed value changes.
				Binding bindingContentIris = new Binding("Content");
				bindingContentIris.Source = Iris;
				bindingContentIris.Mode = BindingMode.OneWay;
				multiBindingIris.Bindings.Add(bindingContentIris);

				// The panel's reference value is the second input, so the colour also updates when
				// the reference camera's value changes.
				Binding bindingIris = new Binding("BasisValueIris");
				bindingIris.Source = m_panel;
				bindingIris.Mode = BindingMode.OneWay;

				multiBindingIris.Bindings.Add(bindingIris);

				Binding bindingCameraNoIris = new Binding("BasisCameraNo");
				bindingCameraNoIris.Source = m_panel;
				bindingCameraNoIris.Mode = BindingMode.OneWay;
				multiBindingIris.Bindings.Add(bindingCameraNoIris);

				// CameraNo is copied here as a plain value when Initialize runs, so the converter
				// always compares against the camera number from that moment.
				multiBindingIris.ConverterParameter = CameraNo;
				multiBindingIris.Converter = new OverviewContentForegroundConverter();
				multiBindingIris.Mode = System.Windows.Data.BindingMode.OneWay;

				BindingOperations.SetBinding(Iris, System.Windows.Controls.TextBlock.ForegroundProperty, multiBindingIris);

				// OtherStateから返すための値を出しておく。
				Binding bindingReturnValueIris = new Binding("Content");
				bindingReturnValueIris.Source = Iris;
				bindingReturnValueIris.Mode = BindingMode.OneWay;

				BindingOperations.SetBinding(this, IrisValueProperty, bindingReturnValueIris);

				// クローズ
				MultiBinding multiBindingClose = new MultiBinding();

				Binding bindingContentClose = new Binding("Content");
				bindingContentClose.Source = Close;
				bindingContentClose.Mode = BindingMode.OneWay;
				multiBindingClose.Bindings.Add(bindingContentClose);

				Binding bindingClose = new Binding("BasisValueClose");
				bindingClose.Source = m_panel;
				bindingClose.Mode = BindingMode.OneWay;

				multiBindingClose.Bindings.Add(bindingClose);

				Binding bindingCameraNoClose = new Binding("BasisCameraNo");
				bindingCameraNoClose.Source = m_panel;
				bindingCameraNoClose.Mode = BindingMode.OneWay;
				multiBindingClose.Bindings.Add(bindingCameraNoClose);

				// The close and auto-iris labels use the same three-input pattern as the iris
				// label, each with its own BasisValue property on the panel.
				multiBindingClose.ConverterParameter = CameraNo;
				multiBindingClose.Converter = new OverviewContentForegroundConverter();
				multiBindingClose.Mode = System.Windows.Data.BindingMode.OneWay;

				BindingOperations.SetBinding(Close, System.Windows.Controls.TextBlock.ForegroundProperty, multiBindingClose);

				// OtherStateから返すための値を出しておく。
				Binding bindingReturnValueClose = new Binding("Content");
				bindingReturnValueClose.Source = Close;
				bindingReturnValueClose.Mode = BindingMode.OneWay;

				BindingOperations.SetBinding(this, CloseValueProperty, bindingReturnValueClose);

				// オートアイリス
				MultiBinding multiBindingAutoIris = new MultiBinding();

				Binding bindingContentAutoIris = new Binding("Content");
				bindingContentAutoIris.Source = AutoIris;
				bindingContentAutoIris.Mode = BindingMode.OneWay;
				multiBindingAutoIris.Bindings.Add(bindingContentAutoIris);

				Binding bindingAutoIris = new Binding("BasisValueAutoIris");
				bindingAutoIris.Source = m_panel;
				bindingAutoIris.Mode = BindingMode.OneWay;

				multiBindingAutoIris.Bindings.Add(bindingAutoIris);

				Binding bindingCameraNoAutoIris = new Binding("BasisCameraNo");
				bindingCameraNoAutoIris.Source = m_panel;
				bindingCameraNoAutoIris.Mode = BindingMode.OneWay;
				multiBindingAutoIris.Bindings.Add(bindingCameraNoAutoIris);

				multiBindingAutoIris.ConverterParameter = CameraNo;
				multiBindingAutoIris.Converter = new OverviewContentForegroundConverter();
				multiBindingAutoIris.Mode = System.Windows.Data.BindingMode.OneWay;

				BindingOperations.SetBinding(AutoIris, System.Windows.Controls.TextBlock.ForegroundProperty, multiBindingAutoIris);

				// OtherStateから返すための値を出しておく。
				Binding bindingReturnValueAutoIris = new Binding("Content");
				bindingReturnValueAutoIris.Source = AutoIris;
				bindingReturnValueAutoIris.Mode = BindingMode.OneWay;

				BindingOperations.SetBinding(this, AutoIrisValueProperty, bindingReturnValueAutoIris);

				// The data bindings come last, so the foreground and mirror bindings are already
				// in place when the labels first get their values.
				SetBindingToData();

				IsInitializedControl = true;
			}
		}

		/// <summary>
		/// The fields are cleared before the bindings, so callbacks fired when a bound value falls
		/// back to its default see a null m_panel and push nothing. For example, clearing IrisValue
		/// resets it to an empty string, but SetBasisValue returns without touching the panel.
		/// </summary>
		public void Uninitialize()
		{
			if (IsInitializedControl)
			{
				m_clicked = null;
				m_cna = null;
				m_panel = null;
				// With m_cameraNo set to -1, the SetBindingToData call below only clears the
				// content bindings and does not bind them again.
				m_cameraNo = -1;
				// Setting this to -1 first, the same as the property default, means clearing the
				// BasisCameraNo binding does not pass the inequality check in
				// OnBasisCameraNoChanged.
				m_basisCameraNo = -1;

				if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
				{
					BindingOperations.ClearBinding(this, BasisCameraNoProperty);
				}

				if (BindingOperations.IsDataBound(Iris, System.Windows.Controls.TextBlock.ForegroundProperty))
				{
					BindingOperations.ClearBinding(Iris, System.Windows.Controls.TextBlock.ForegroundProperty);
				}

				if (BindingOperations.IsDataBound(this, IrisValueProperty))
				{
					BindingOperations.ClearBinding(this, IrisValueProperty);
				}

				if (BindingOperations.IsDataBound(Close, System.Windows.Controls.TextBlock.ForegroundProperty))
				{
					BindingOperations.ClearBinding(Close, System.Windows.Controls.TextBlock.ForegroundProperty);
				}

				if (BindingOperations.IsDataBound(this, CloseValueProperty))
				{
					BindingOperations.ClearBinding(this, CloseValueProperty);
				}

				if (BindingOperations.IsDataBound(AutoIris, System.Windows.Controls.TextBlock.ForegroundProperty))
				{
					BindingOperations.ClearBinding(AutoIris, System.Windows.Controls.TextBlock.ForegroundProperty);
				}

				if (BindingOperations.IsDataBound(this, AutoIrisValueProperty))
				{
					BindingOperations.ClearBinding(this, AutoIrisValueProperty);
				}

				SetBindingToData();

				IsInitializedControl = false;
			}
		}

		/// <summary>
		/// Plain assignment replaces any earlier callback, so only one handler is notified at a
		/// time, and passing null turns notification off.
		/// </summary>
		public void SetClickCallback(ClickDelegate clicked)
		{
			m_clicked = clicked;
		}

		private event ClickDelegate m_clicked;

		/// <summary>
		/// Passes this control as the sender, so the handler can tell which camera's overview was
		/// clicked.
		/// </summary>
		private void FireClicked()
		{
			if (m_clicked != null)
				m_clicked(this);
		}

		private Telririx.Common.CnaClassLibrary.Cnalib m_cna;
		private IOverviewPanel m_panel;
		/// <summary>
		/// -1 means no camera has been assigned, and SetBindingToData binds no data while this
		/// value is negative.
		/// </summary>
		private int m_cameraNo = -1;
		private int m_basisCameraNo = -1;

		/// <summary>
		/// データのバインドを行います。
		/// </summary>
		private void SetBindingToData()
		{
			// Existing content bindings are always removed first, so each call rebinds from
			// scratch and never stacks bindings.
			if (BindingOperations.IsDataBound(Iris, ContentProperty))
			{
				BindingOperations.ClearBinding(Iris, ContentProperty);
			}

			if (BindingOperations.IsDataBound(Close, ContentProperty))
			{
				BindingOperations.ClearBinding(Close, ContentProperty);
			}

			if (BindingOperations.IsDataBound(AutoIris, ContentProperty))
			{
				BindingOperations.ClearBinding(AutoIris, ContentProperty);
			}

			// カメラ番号がデフォルトでなく
			if (m_cameraNo >= 0
				&& m_cna != null)
			{
				// データをバインドする。

				// アイリス
				Binding bindingIrisContent = new Binding("Iris");
				// m_cameraNo is used as an index into CnaValueArray, so it has to fall inside that
				// array.
				bindingIrisContent.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingIrisContent.Mode = BindingMode.OneWay;
				bindingIrisContent.Converter = new ShortToIrisFPaintDataConverter();

				BindingOperations.SetBinding(Iris, ContentProperty, bindingIrisContent);

				// クローズ
				Binding bindingCloseContent = new Binding("ModeCloseOn");
				bindingCloseContent.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingCloseContent.Mode = BindingMode.OneWay;
				bindingCloseContent.Converter = new CnaBoolValueToStringConverter();

				BindingOperations.SetBinding(Close, ContentProperty, bindingCloseContent);

				// オートアイリス
				Binding bindingAutoIrisContent = new Binding("AutoIrisOn");
				bindingAutoIrisContent.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingAutoIrisContent.Mode = BindingMode.OneWay;
				bindingAutoIrisContent.Converter = new CnaBoolValueToStringConverter();

				BindingOperations.SetBinding(AutoIris, ContentProperty, bindingAutoIrisContent);

			}
		}

		// 基準カメラ番号を取得する。
		public static readonly DependencyProperty BasisCameraNoProperty =
			DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewIrisControl),
				new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));

		private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewIrisControl instance = (MsuOverviewIrisControl)obj;

			// This reads the same new value that args.NewValue holds. The inequality check below
			// skips the update when the field already matches, for example after Uninitialize has
			// set it to -1 before the binding is cleared.
			int value = (int)obj.GetValue(BasisCameraNoProperty);

			if (instance.m_basisCameraNo != value)
			{
				instance.m_basisCameraNo = value;

				// 別のカメラの値が設定されたので、
				// 自分のカメラが他のカメラの比較基準である場合を考慮
				instance.SetBasisValue(null);
			}
		}

		/// <summary>
		/// Each of the three mirror properties passes its own GlobalIndex to SetBasisValue, so only
		/// the matching panel reference value is written.
		/// </summary>
		public static readonly DependencyProperty IrisValueProperty =
			DependencyProperty.Register("IrisValue", typeof(string), typeof(MsuOverviewIrisControl),
				new PropertyMetadata(string.Empty, new PropertyChangedCallback(
					(obj, args) =>
					{
						MsuOverviewIrisControl instance = (MsuOverviewIrisControl)obj;
						instance.SetBasisValue(args.Property.GlobalIndex);
					})));

		public static readonly DependencyProperty CloseValueProperty =
			DependencyProperty.Register("CloseValue", typeof(string), typeof(MsuOverviewIrisControl),
				new PropertyMetadata(string.Empty, new PropertyChangedCallback(
					(obj, args) =>
					{
						MsuOverviewIrisControl instance = (MsuOverviewIrisControl)obj;
						instance.SetBasisValue(args.Property.GlobalIndex);
					})));

		public static readonly DependencyProperty AutoIrisValueProperty =
			DependencyProperty.Register("AutoIrisValue", typeof(string), typeof(MsuOverviewIrisControl),
				new PropertyMetadata(string.Empty, new PropertyChangedCallback(
					(obj, args) =>
					{
						MsuOverviewIrisControl instance = (MsuOverviewIrisControl)obj;
						instance.SetBasisValue(args.Property.GlobalIndex);
					})));

		/// <summary>
		/// 基準値情報を取得を行います
		/// 通知側が基準カメラであれば、それを設定する。
		/// 他のカメラ等の連携元を含めて自分のカメラが基準になっていない場合には何もしない。
		/// </summary>
		/// <param name="gi">
		///		値がnullの場合は通知される基本のプロパティ値をチェックしない。
		///		値がnull以外の場合、値が通知されるプロパティのGlobalIndexと同じ際に
		///		値を設定する。
		/// </param>
		private void SetBasisValue(int? gi)
		{
			// 設定されていない場合は飛ばす
			if (m_panel != null)
			{
				// 基準カメラは自分のカメラ番号?
				if (m_basisCameraNo == m_cameraNo)
				{
					// A null gi, sent when the reference camera changes, refreshes all three panel
					// values. A specific index refreshes only one: a change to IrisValue writes
					// only BasisValueIris.
					if (gi == null
						|| gi == IrisValueProperty.GlobalIndex)
					{
						((MsuOverviewIrisPanelControl)m_panel).BasisValueIris = (string)Iris.Content;
					}

					if (gi == null
						|| gi == CloseValueProperty.GlobalIndex)
					{
						((MsuOverviewIrisPanelControl)m_panel).BasisValueClose = (string)Close.Content;
					}

					if (gi == null
						|| gi == AutoIrisValueProperty.GlobalIndex)
					{
						((MsuOverviewIrisPanelControl)m_panel).BasisValueAutoIris = (string)AutoIris.Content;
					}
				}
			}
		}

		/// <summary>
		/// Raises the click callback when the left button is released, and marks the tunnelling
		/// event handled so the child elements do not get the mouse-up.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			FireClicked();
			e.Handled = true;
		}
	}
}
