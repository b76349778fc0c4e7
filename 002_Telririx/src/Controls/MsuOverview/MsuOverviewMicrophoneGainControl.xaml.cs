/*
 * Shows one camera's two microphone gain channel values in a WPF overview cell and colours each
 * one against the values that the parent panel holds for a basis camera. Initialize stores the
 * Cnalib and panel and binds the panel's BasisCameraNo into a dependency property. It then binds
 * each label's Foreground through a MultiBinding of its own content, the panel's basis value and
 * the basis camera number, mirrors each label's Content into a string dependency property, and
 * finally binds Content to this camera's entry in CnaValueArray. When this control's camera is the
 * basis camera, changes to those mirrored properties or to the basis camera number write the label
 * text back into the panel properties that the foreground bindings read. CameraNo must be set
 * before Initialize, and Uninitialize clears state and bindings so the control can be initialized
 * again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewMicrophoneGainControl.xaml に対するインタラクション ロジック
    /// </summary>
    public partial class MsuOverviewMicrophoneGainControl : UserControl, IOverviewCtrl
    {
        #region Field

        private Cnalib m_cna;                           // CNA情報
        private IOverviewPanel m_panel;                 // 親ペインの参照情報
        /// <summary>
        /// -1 means no camera is assigned; SetBindingToData binds nothing while this is negative.
        /// </summary>
        private int m_cameraNo = -1;                    // カメラ番号
        /// <summary>
        /// Cached copy of BasisCameraNoProperty; OnBasisCameraNoChanged compares against it so
        /// SetBasisValue runs only on a real change.
        /// </summary>
        private int m_basisCameraNo = -1;               // 基準カメラ番号

        #endregion

        #region Event

        /// <summary>クリックイベント情報</summary>
        private event ClickDelegate m_clicked = null;

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewMicrophoneGainControl()
        {
            // 初期化
            InitializeComponent();
        }

        #endregion

        #region IOverviewCtrl member

        /// <summary>パネルID</summary>
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_MICROPHONE_GAIN; }
        }
        /// <summary>カメラ番号</summary>
        public int CameraNo
        {
            get { return m_cameraNo; }
            // The setter only stores the number; bindings made in Initialize keep the value read
            // at that time, so set this before Initialize.
            set { m_cameraNo = value; }
        }
        /// <summary>基準画面のカメラ番号</summary>
        public int BasisCameraNo
        {
            // Read-only here; it changes only through OnBasisCameraNoChanged, fed by the binding
            // to the panel.
            get { return m_basisCameraNo; }
        }
        /// <summary>初期化済み判定用</summary>
        public bool IsInitializedControl { get; internal set; }
        /// <summary>表示/非表示</summary>
        public bool Visible
        {
            get { return (this.Visibility == Visibility.Visible); }
            set
            {
                // Hidden keeps the cell's layout space, unlike Collapsed.
                if (value) this.Visibility = Visibility.Visible;
                else this.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>初期化処理</summary>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // Repeated calls do nothing until Uninitialize clears the flag.
            if (!this.IsInitializedControl)
            {
                // 基準情報の参照設定
                m_cna = cna;
                m_panel = panel;

                // 基準カメラ番号設定
                Binding bing1 = new Binding("BasisCameraNo");
                bing1.Source = m_panel;
                bing1.Mode = BindingMode.OneWay;
                // Binding into the dependency property makes every change of the panel's
                // BasisCameraNo raise OnBasisCameraNoChanged.
                BindingOperations.SetBinding(this, BasisCameraNoProperty, bing1);

                // 前景色設定
                //Chennale1
                MultiBinding mb1 = new MultiBinding();
                // Value order for the converter: [0] this label's content, [1] the panel's basis
                // value for channel 1, [2] the panel's basis camera number.
                mb1.Bindings.Add(new Binding()
                {
                    Source = this.Channel1,
                    Path = new PropertyPath(ContentControl.ContentProperty),
                    Mode = BindingMode.OneWay
                });
                mb1.Bindings.Add(new Binding()
                {
                    Source = m_panel,
                    Path = new PropertyPath("BasisValueChannel1"),
                    Mode = BindingMode.OneWay
                });
                mb1.Bindings.Add(new Binding()
                {
                    Source = m_panel,
                    Path = new PropertyPath("BasisCameraNo"),
                    Mode = BindingMode.OneWay
                });
                // CameraNo is copied now, not bound, so a later change to CameraNo does not reach
                // the converter.
                mb1.ConverterParameter = this.CameraNo;
                mb1.Converter = new OverviewContentForegroundConverter();
                mb1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Channel1, ForegroundProperty, mb1);
                // Mirrors the label content into Channel1ValueProperty so that its change callback
                // calls SetBasisValue with that property's GlobalIndex.
                Binding bingCha1 = new Binding("Content");
                bingCha1.Source = this.Channel1;
                bingCha1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, Channel1ValueProperty, bingCha1);

                //Channel2
                MultiBinding mb2 = new MultiBinding();
                mb2.Bindings.Add(new Binding()
                {
                    Source = this.Channel2,
                    Path = new PropertyPath(ContentControl.ContentProperty),
                    Mode = BindingMode.OneWay
                });
                mb2.Bindings.Add(new Binding()
                {
                    Source = m_panel,
                    Path = new PropertyPath("BasisValueChannel2"),
                    Mode = BindingMode.OneWay
                });
                mb2.Bindings.Add(new Binding()
                {
                    Source = m_panel,
                    Path = new PropertyPath("BasisCameraNo"),
                    Mode = BindingMode.OneWay
                });
                // Same scheme as channel 1, reading BasisValueChannel2 from the panel.
                mb2.ConverterParameter = this.CameraNo;
                mb2.Converter = new OverviewContentForegroundConverter();
                mb2.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Channel2, ForegroundProperty, mb2);
                Binding bingCha2 = new Binding("Content");
                bingCha2.Source = this.Channel2;
                bingCha2.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, Channel2ValueProperty, bingCha2);

                // データ設定にバインドを設定
                SetBindingToData();

                // 初期化済み
                IsInitializedControl = true;
            }
        }
        /// <summary>終了処理</summary>
        public void Uninitialize()
        {
            // 初期化済みか
            if (this.IsInitializedControl)
            {
                // References and the callback are dropped first, so the callbacks raised while
                // clearing the bindings below find m_panel null and write nothing.
                m_clicked = null;
                m_cna = null;
                m_panel = null;
                // With the camera number at -1 and m_cna null, the SetBindingToData call below
                // only removes the Content bindings.
                m_cameraNo = -1;
                m_basisCameraNo = -1;

                // 基準カメラ番号
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    // Clearing resets the value to -1; m_basisCameraNo is already -1, so the
                    // change handler does nothing.
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                // 前景色
                if (BindingOperations.IsDataBound(this.Channel1, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Channel1, ForegroundProperty);
                }
                // Clearing this mirror can raise SetBasisValue, which returns at once because
                // m_panel is null.
                if (BindingOperations.IsDataBound(this, Channel1ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Channel1ValueProperty);
                }
                if (BindingOperations.IsDataBound(this.Channel2, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Channel2, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Channel2ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Channel2ValueProperty);
                }

                // データ設定にバインドを設定
                SetBindingToData();

                // 初期化済みでない
                IsInitializedControl = false;
            }
        }
        /// <summary>クリック時に発火するdelegateを設定</summary>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Replaces any earlier callback; passing null turns click notification off.
            m_clicked = clicked;
        }
        /// <summary>クリック時の発火処理</summary>
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }
        #endregion

        #region Private method

        /// <summary>
        /// データ設定にバインドを行う
        /// </summary>
        private void SetBindingToData()
        {
            // 現在のバインドを解除
            if (BindingOperations.IsDataBound(this.Channel1, ContentProperty))
            {
                // Clearing first means that when the guard below fails, Content is left unbound
                // rather than still showing an earlier camera.
                BindingOperations.ClearBinding(this.Channel1, ContentProperty);
            }
            // 現在のバインドを解除
            if (BindingOperations.IsDataBound(this.Channel2, ContentProperty))
            {
                BindingOperations.ClearBinding(this.Channel2, ContentProperty);
            }
            // No upper bound is checked, so CnaValueArray must hold an entry at index m_cameraNo.
            if ((m_cameraNo >= 0) && (m_cna != null))
            {
                Binding bindingChannel1 = new Binding("MicrophoneGainChannel1"); // バインド設定
                bindingChannel1.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingChannel1.Mode = BindingMode.OneWay;
                // The raw channel value goes through this converter; the converted text then
                // drives both the foreground MultiBinding and Channel1Value.
                bindingChannel1.Converter = new CnaByteValueToMicGainSelectConverter();
                BindingOperations.SetBinding(this.Channel1, ContentProperty, bindingChannel1);

                Binding bindingChannel2 = new Binding("MicrophoneGainChannel2"); // バインド設定
                bindingChannel2.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingChannel2.Mode = BindingMode.OneWay;
                bindingChannel2.Converter = new CnaByteValueToMicGainSelectConverter();
                BindingOperations.SetBinding(this.Channel2, ContentProperty, bindingChannel2);
            }
        }

        /// <summary>
        /// 基準カメラ番号の変更ハンドラ
        /// </summary>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Reads the current value from the property instead of args, then compares it with the
            // cached field.
            MsuOverviewMicrophoneGainControl ctrl = (MsuOverviewMicrophoneGainControl)obj;
            int basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
            if (ctrl.m_basisCameraNo != basisCameraNo)
            {
                ctrl.m_basisCameraNo = basisCameraNo;
                // Passing null updates both channels. Example: on the camera 3 control, basis 2
                // becoming 3 sets the field to 3, which matches, so both channel texts go to the
                // panel.
                ctrl.SetBasisValue(null);
            }
        }
        /// <summary>自身のカメラ番号と基準カメラ番号が一致した場合、基準内容を設定する</summary>
        private void SetBasisValue(int? gi)
        {
            // Only the control whose camera is the basis camera writes. The panel must be a
            // MsuOverviewMicrophoneGainPanelControl and the content a string or null, or the casts
            // throw.
            if ((m_panel != null) && (m_basisCameraNo == m_cameraNo))
            {
                // A non-null gi limits the update to the channel whose mirror property changed,
                // matched by GlobalIndex.
                if ((gi == null) || ((int)gi == Channel1ValueProperty.GlobalIndex))
                {
                    ((MsuOverviewMicrophoneGainPanelControl)m_panel).BasisValueChannel1 = (string)this.Channel1.Content;
                }

                if ((gi == null) || ((int)gi == Channel2ValueProperty.GlobalIndex))
                {
                    ((MsuOverviewMicrophoneGainPanelControl)m_panel).BasisValueChannel2 = (string)this.Channel2.Content;
                }
            }
        }
        /// <summary>
        /// マウスの押下解除
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FireClicked();
            // Marking the tunnelling event handled stops child elements and the bubbling
            // MouseLeftButtonUp from processing this release.
            e.Handled = true;
        }

        #region Dependency property

        /// <summary>基準のカメラNo</summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
                DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewMicrophoneGainControl),
                new PropertyMetadata(-1, OnBasisCameraNoChanged));
        /// <summary>Channel1の内容</summary>
        public static readonly DependencyProperty Channel1ValueProperty =
                DependencyProperty.Register("Channel1Value", typeof(string), typeof(MsuOverviewMicrophoneGainControl),
                new PropertyMetadata(string.Empty, (obj, args) => ((MsuOverviewMicrophoneGainControl)obj).SetBasisValue(args.Property.GlobalIndex)));
        /// <summary>Channel2の内容</summary>
        public static readonly DependencyProperty Channel2ValueProperty =
                DependencyProperty.Register("Channel2Value", typeof(string), typeof(MsuOverviewMicrophoneGainControl),
                new PropertyMetadata(string.Empty, (obj, args) => ((MsuOverviewMicrophoneGainControl)obj).SetBasisValue(args.Property.GlobalIndex)));
        #endregion
        #endregion
    }
}
