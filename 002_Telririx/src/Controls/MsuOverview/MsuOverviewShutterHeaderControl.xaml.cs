/*
 * Shows one camera's shutter state as a WPF cell in an overview panel. Initialize sets up one-way
 * bindings. The panel's basis and selected camera numbers flow into dependency properties whose
 * callbacks update cached fields. The camera's entry in the Cnalib value array drives the Shutter
 * label's text and background, and a converter chooses its foreground. When this cell's camera is
 * the basis camera, every change to the label text is copied back to the panel's
 * BasisValueShutter. CameraNo must be set before Initialize, because the bindings index
 * CnaValueArray with it and capture it as a converter parameter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewShutterHeaderControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewShutterHeaderControl : UserControl, IOverviewCtrl
    {
        /// <summary>
        /// Default -1 means no basis camera; the bound value is mirrored into m_basisCameraNo by
        /// OnBasisCameraNoChanged.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo", typeof(int),
            typeof(MsuOverviewShutterHeaderControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));
        /// <summary>
        /// Bound to the panel's SelectCameraNo; its change callback recolours the label border.
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty =
            DependencyProperty.Register("SelectCameraNo", typeof(int),
            typeof(MsuOverviewShutterHeaderControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectCameraNoChanged)));
        /// <summary>
        /// Bound to Shutter.Content in Initialize only so that this callback runs whenever the
        /// shown shutter text changes.
        /// </summary>
        public static readonly DependencyProperty ShutterValueProperty =
            DependencyProperty.Register("ShutterValue", typeof(string),
            typeof(MsuOverviewShutterHeaderControl),
            new PropertyMetadata(String.Empty, (obj, args) =>
            {
                // メモリ上のプロパティ値を更新する
                var c = (MsuOverviewShutterHeaderControl)obj;
                // Passing the property's GlobalIndex lets SetBasisValue tell this trigger apart
                // from a basis camera change.
                c.SetBasisValue(args.Property.GlobalIndex);
            }));

        private Cnalib m_cna = null;
        private IOverviewPanel m_panel = null;
        private int m_cameraNo = -1;
        /// <summary>
        /// Cached copy of BasisCameraNoProperty, compared in the change callback so an unchanged
        /// number triggers no push.
        /// </summary>
        private int m_basisCameraNo = -1;
        /// <summary>
        /// Starts at -1 like the dependency property default, so no border brush is set until a
        /// different number arrives.
        /// </summary>
        private int m_selectCameraNo = -1;
        private event ClickDelegate m_clicked;

        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_SHUTTER; } }
        /// <summary>
        /// The setter only stores the number; bindings made earlier keep the old camera until
        /// Uninitialize and Initialize run again.
        /// </summary>
        public int CameraNo
        {
            get { return m_cameraNo; }
            set { m_cameraNo = value; }
        }
        public int BasisCameraNo { get { return m_basisCameraNo; } }
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// False maps to Collapsed, so a hidden cell takes no layout space; a Hidden visibility
        /// also reads as false.
        /// </summary>
        public bool Visible
        {
            get { return this.Visibility == Visibility.Visible; }
            set
            {
                if (value)
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Visibility = Visibility.Collapsed;
                }
            }
        }

        public MsuOverviewShutterHeaderControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // A second call is ignored until Uninitialize resets the flag.
            if (!IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;

                // データバインド

                // 基準カメラNoのデータバインド
                Binding biText = new Binding("BasisCameraNo");
                biText.Source = m_panel;
                biText.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewShutterHeaderControl.BasisCameraNoProperty, biText);
                // 選択カメラNoのデータバインド
                Binding sltBinding = new Binding("SelectCameraNo");
                sltBinding.Source = m_panel;
                sltBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, SelectCameraNoProperty, sltBinding);

                // 文字色のデータバインド
                MultiBinding mibFgText = new MultiBinding();
                // The foreground converter receives the label text, the panel's basis shutter
                // value and its basis camera number, so it can compare this cell with the basis
                // cell.
                mibFgText.Bindings.Add(new Binding() { Source = Shutter, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                mibFgText.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueShutter"), Mode = BindingMode.OneWay });
                mibFgText.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                // CameraNo is copied into the parameter now, so later changes to it are not seen
                // by the converter.
                mibFgText.ConverterParameter = CameraNo;
                mibFgText.Converter = new OverviewContentForegroundConverter();
                mibFgText.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Shutter, Label.ForegroundProperty, mibFgText);
                // メモリ上のプロパティ値の更新を行うためデータバインドする
                Binding biShutterValue = new Binding("Content") { Source = Shutter, Mode = BindingMode.OneWay };
                BindingOperations.SetBinding(this, ShutterValueProperty, biShutterValue);

                // Runs after m_cna and m_panel are set, because SetBindingToData binds only when
                // both the camera number and Cnalib are present.
                SetBindingToData();

                IsInitializedControl = true;
            }
        }
        public void Uninitialize()
        {
            if (IsInitializedControl)
            {
                m_clicked = null;
                m_cna = null;
                m_panel = null;
                // m_selectCameraNo is not reset here, so the border keeps its last colour.
                m_basisCameraNo = -1;

                if (BindingOperations.IsDataBound(this, MsuOverviewShutterHeaderControl.BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewShutterHeaderControl.BasisCameraNoProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewShutterHeaderControl.SelectCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewShutterHeaderControl.SelectCameraNoProperty);
                }
                // With m_cameraNo at -1 and m_cna null, the later SetBindingToData call only
                // clears the content and background bindings.
                m_cameraNo = -1;
                if (BindingOperations.IsDataBound(Shutter, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Shutter, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, ShutterValueProperty))
                {
                    BindingOperations.ClearBinding(this, ShutterValueProperty);
                }

                SetBindingToData();

                IsInitializedControl = false;
            }
        }
        /// <summary>
        /// Replaces any earlier callback; only one is kept.
        /// </summary>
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

        /// <summary>
        /// CNAとデータバインド
        /// </summary>
        private void SetBindingToData()
        {
            // Clearing first means that, when the condition below fails, the label keeps no
            // binding to an earlier camera.
            if (BindingOperations.IsDataBound(Shutter, ContentControl.ContentProperty))
            {
                BindingOperations.ClearBinding(Shutter, ContentControl.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Shutter, Label.BackgroundProperty))
            {
                BindingOperations.ClearBinding(Shutter, Label.BackgroundProperty);
            }
            // Needs a non-negative camera number and a Cnalib; the index is not range-checked
            // against CnaValueArray here.
            if (0 <= m_cameraNo && null != m_cna)
            {
                // シャッタのデータバインド
                MultiBinding mibShutterText = new MultiBinding();
                // The three shutter mode values of this camera are combined by the converter into
                // the label text.
                mibShutterText.Bindings.Add(new Binding("ShutterSSMode") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mibShutterText.Bindings.Add(new Binding("ShutterEcsMode") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mibShutterText.Bindings.Add(new Binding("ShutterSlsMode") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mibShutterText.Converter = new OverviewCloseShutterMultiValueConverter();
                mibShutterText.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Shutter, ContentControl.ContentProperty, mibShutterText);

                // 背景色のデータバインド
                MultiBinding mibBgBorder = new MultiBinding();
                // Background depends on the camera's connection, reserve panel and parallel states
                // plus the panel's selected camera, with this camera number as parameter.
                mibBgBorder.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mibBgBorder.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mibBgBorder.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mibBgBorder.Bindings.Add(new Binding("SelectCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mibBgBorder.ConverterParameter = m_cameraNo;
                mibBgBorder.Converter = new OverviewContentBackgroundConverter();
                mibBgBorder.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Shutter, Label.BackgroundProperty, mibBgBorder);
            }
        }

        /// <summary>
        /// 基準カメラNoのプロパティ変更時
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var c = (MsuOverviewShutterHeaderControl)obj;
            var basisCameraNo = (int)obj.GetValue(MsuOverviewShutterHeaderControl.BasisCameraNoProperty);
            // Skips the push when the cached number already matches.
            if (c.m_basisCameraNo != basisCameraNo)
            {
                // メモリ上のプロパティ値を更新する
                c.m_basisCameraNo = basisCameraNo;
                c.SetBasisValue();
            }
        }
        /// <summary>
        /// Copies the label text to the panel only when this cell is the basis camera. A null gi
        /// means the basis number changed, so it always pushes; otherwise it pushes only for
        /// ShutterValue changes. Example: basis camera 2, and the label of camera 2 changes, so its
        /// text becomes BasisValueShutter; the same change on camera 3 does nothing.
        /// </summary>
        private void SetBasisValue(int? gi = null)
        {
            if (null != m_panel && m_basisCameraNo == m_cameraNo)
            {
                if (!gi.HasValue || gi == MsuOverviewShutterHeaderControl.ShutterValueProperty.GlobalIndex)
                {
                    // メモリ上のプロパティ値を更新する
                    var c = (MsuOverviewShutterHeaderPanelControl)m_panel;
                    c.BasisValueShutter = (string)Shutter.Content;
                }
            }
        }

        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var c = (MsuOverviewShutterHeaderControl)obj;
            var selectCameraNo = (int)obj.GetValue(MsuOverviewShutterHeaderControl.SelectCameraNoProperty);
            c.SetSelectCameraNo(selectCameraNo);
        }
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // Equal numbers leave the brush as is, so repeated notifications do no resource
            // lookups.
            if (m_selectCameraNo != selectCameraNo)
            {
                m_selectCameraNo = selectCameraNo;
                // For example, with selected camera 4, cell 4 gets brushSceneComp and every other
                // cell gets brushSceneNormalCellBg.
                if (m_selectCameraNo == CameraNo)
                {
                    // 自身が選択カメラ
                    Shutter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    // 自身は選択されてない
                    Shutter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// Uses the tunnelling preview event and marks it handled, so child elements do not receive
        /// the bubbling mouse-up; the click is reported even with no callback set, in which case
        /// nothing happens.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FireClicked();
            e.Handled = true;
        }
    }
}
