/*
 * Shows one camera's combined microphone gain in a header cell, taking content, background and
 * border colour from that camera's Cnalib entry and from the basis and selected camera numbers
 * held by the parent panel. Initialize binds the panel's BasisCameraNo and SelectCameraNo into
 * dependency properties, binds the label's Foreground through a MultiBinding of its content, the
 * panel's basis value and the basis camera number, and mirrors Content into
 * MicrophoneGainValueProperty. SetBindingToData then binds Content from power and both channel
 * gains, and Background from connection state plus the panel's selection. A change in selection
 * switches the border between two application brushes. When this camera is the basis camera, each
 * content change is copied into the panel's BasisValueMicrophoneGain. CameraNo must be set before
 * Initialize, and Uninitialize clears state and bindings for a later re-initialization.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewMicrophoneGainHeaderControl.xaml に対するインタラクション ロジック
    /// </summary>
    public partial class MsuOverviewMicrophoneGainHeaderControl : UserControl, IOverviewCtrl
    {
        #region Field

        private Cnalib m_cna;                           // CNA情報
        private IOverviewPanel m_panel;                 // 親ペインの参照情報
        /// <summary>
        /// -1 means no camera is assigned; SetBindingToData binds nothing while this is negative.
        /// </summary>
        private int m_cameraNo = -1;                    // カメラ番号
        /// <summary>
        /// Cached copy of BasisCameraNoProperty, compared in OnBasisCameraNoChanged so
        /// SetBasisValue runs only on a real change.
        /// </summary>
        private int m_basisCameraNo = -1;               // 基準カメラ番号
        /// <summary>
        /// Last selection number applied to the border; SetSelectCameraNo compares against it to
        /// skip repeated brush lookups.
        /// </summary>
        private int m_selectCameraNo = -1;              // 選択カメラ

        #endregion

        #region Event

        /// <summary>クリックイベント情報</summary>
        private event ClickDelegate m_clicked = null;

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewMicrophoneGainHeaderControl()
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
            // Only stored; the bindings made in Initialize keep the number read then, so set this
            // first.
            set { m_cameraNo = value; }
        }
        /// <summary>基準画面のカメラ番号</summary>
        public int BasisCameraNo
        {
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

                // 基準カメラ番号
                Binding bing1 = new Binding("BasisCameraNo");
                bing1.Source = m_panel;
                bing1.Mode = BindingMode.OneWay;
                // Changes of the panel's BasisCameraNo now raise OnBasisCameraNoChanged.
                BindingOperations.SetBinding(this, BasisCameraNoProperty, bing1);

                // 選択カメラの参照
                Binding bing2 = new Binding("SelectCameraNo");
                bing2.Source = m_panel;
                bing2.Mode = BindingMode.OneWay;
                // Changes of the panel's SelectCameraNo now raise OnSelectCameraNoChanged, which
                // sets the border brush.
                BindingOperations.SetBinding(this, SelectCameraNoProperty, bing2);

                // 前景色設定
                MultiBinding mb = new MultiBinding();
                // Value order for the converter: [0] the label's content, [1] the panel's
                // BasisValueMicrophoneGain, [2] the panel's basis camera number.
                mb.Bindings.Add(new Binding()
                {
                    Source = this.MicrophoneGain,
                    Path = new PropertyPath(ContentControl.ContentProperty),
                    Mode = BindingMode.OneWay
                });
                mb.Bindings.Add(new Binding()
                {
                    Source = m_panel,
                    Path = new PropertyPath("BasisValueMicrophoneGain"),
                    Mode = BindingMode.OneWay
                });
                mb.Bindings.Add(new Binding()
                {
                    Source = m_panel,
                    Path = new PropertyPath("BasisCameraNo"),
                    Mode = BindingMode.OneWay
                });
                // CameraNo is copied now, not bound.
                mb.ConverterParameter = this.CameraNo;
                mb.Converter = new OverviewContentForegroundConverter();
                mb.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.MicrophoneGain, ForegroundProperty, mb);
                // Mirrors Content into MicrophoneGainValueProperty so that its change callback can
                // push the text to the panel.
                Binding bingActive = new Binding("Content");
                bingActive.Source = this.MicrophoneGain;
                bingActive.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MicrophoneGainValueProperty, bingActive);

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
                // References and the callback are dropped first, so callbacks raised while
                // clearing the bindings below find m_panel null and write nothing.
                m_clicked = null;
                m_cna = null;
                m_panel = null;
                m_basisCameraNo = -1;

                // 基準カメラ番号
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    // Clearing resets the value to -1; m_basisCameraNo is already -1, so the
                    // handler does nothing.
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                // 選択カメラ
                if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, SelectCameraNoProperty);
                }
                // Reset only after the SelectCameraNo binding is cleared: the callback for the
                // fallback value -1 compares it with the still valid camera number and sets the
                // normal border brush, whereas -1 == -1 would pick the highlight brush.
                m_cameraNo = -1;
                // 前景色
                if (BindingOperations.IsDataBound(this.MicrophoneGain, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.MicrophoneGain, ForegroundProperty);
                }
                // Clearing this mirror can raise SetBasisValue, which returns at once because
                // m_panel is null.
                if (BindingOperations.IsDataBound(this, MicrophoneGainValueProperty))
                {
                    BindingOperations.ClearBinding(this, MicrophoneGainValueProperty);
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
            // 内容の現在のバインドを解除
            if (BindingOperations.IsDataBound(this.MicrophoneGain, ContentProperty))
            {
                // Content and Background are both cleared first, so a failed guard below leaves
                // the cell unbound rather than tied to an earlier camera.
                BindingOperations.ClearBinding(this.MicrophoneGain, ContentProperty);
            }
            // 背景の現在のバインドを解除
            if (BindingOperations.IsDataBound(this.MicrophoneGain, BackgroundProperty))
            {
                BindingOperations.ClearBinding(this.MicrophoneGain, BackgroundProperty);
            }
            // No upper bound is checked, so CnaValueArray must hold an entry at index m_cameraNo.
            if ((m_cameraNo >= 0) && (m_cna != null))
            {
                //-- 内容 ----------
                MultiBinding bindingCont = new MultiBinding(); // バインド設定
                //電源
                bindingCont.Bindings.Add(new Binding()
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Path = new PropertyPath("CameraPower")
                });
                //マイロクチャンネル1
                bindingCont.Bindings.Add(new Binding()
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Path = new PropertyPath("MicrophoneGainChannel1")
                });
                //マイロクチャンネル2
                bindingCont.Bindings.Add(new Binding()
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Path = new PropertyPath("MicrophoneGainChannel2")
                });
                // The converter receives values in the order CameraPower, MicrophoneGainChannel1,
                // MicrophoneGainChannel2, so reordering the Bindings.Add calls changes its input.
                bindingCont.Converter = new OverviewCloseMicrophoneGainMultiValueConverter();
                bindingCont.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.MicrophoneGain, ContentProperty, bindingCont);

                //-- 背景色 --------
                MultiBinding bindingBackground = new MultiBinding(); // バインド設定
                //リモート接続
                bindingBackground.Bindings.Add(new Binding()
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Path = new PropertyPath("Connect")
                });
                //リモートコントロール
                bindingBackground.Bindings.Add(new Binding()
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Path = new PropertyPath("ReservePanelActive")
                });
                //リモートパラレル
                bindingBackground.Bindings.Add(new Binding()
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Path = new PropertyPath("Parallel")
                });
                //カメラ番号
                bindingBackground.Bindings.Add(new Binding()
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay,
                    Path = new PropertyPath("SelectCameraNo")
                });
                // Background values arrive as Connect, ReservePanelActive, Parallel, then the
                // panel's SelectCameraNo, with this camera number as the parameter. This reads the
                // selection from the panel directly, apart from SelectCameraNoProperty, which only
                // drives the border.
                bindingBackground.ConverterParameter = m_cameraNo;
                bindingBackground.Converter = new OverviewContentBackgroundConverter();
                bindingBackground.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.MicrophoneGain, BackgroundProperty, bindingBackground);
            }
        }
        /// <summary>
        /// 基準カメラ番号の変更ハンドラ
        /// </summary>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewMicrophoneGainHeaderControl ctrl = (MsuOverviewMicrophoneGainHeaderControl)obj;
            // Reads the current value from the property, then compares it with the cached field.
            int basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
            if (ctrl.m_basisCameraNo != basisCameraNo)
            {
                ctrl.m_basisCameraNo = basisCameraNo;
                // Null updates the basis value regardless of which property changed.
                ctrl.SetBasisValue(null);
            }
        }
        /// <summary>
        /// 自身のカメラ番号と基準カメラ番号が一致した場合、基準内容を設定する
        /// </summary>
        private void SetBasisValue(int? gi)
        {
            // Only the basis camera's control writes. The panel must be a
            // MsuOverviewMicrophoneGainHeaderPanelControl and the content a string or null, or the
            // casts throw.
            if ((m_panel != null) && (m_basisCameraNo == m_cameraNo))
            {
                if ((gi == null) || ((int)gi == MicrophoneGainValueProperty.GlobalIndex))
                {
                    ((MsuOverviewMicrophoneGainHeaderPanelControl)m_panel).BasisValueMicrophoneGain = (string)this.MicrophoneGain.Content;
                }
            }
        }
        /// <summary>
        /// 選択カメラ番号の変更ハンドラ
        /// </summary>
        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewMicrophoneGainHeaderControl ctrl = (MsuOverviewMicrophoneGainHeaderControl)obj;
            int selectCameraNo = (int)obj.GetValue(SelectCameraNoProperty);
            // Passes the new value on; repeated values are filtered in SetSelectCameraNo.
            ctrl.SetSelectCameraNo(selectCameraNo);
        }
        /// <summary>
        /// 選択カメラ番号を設定し、自身が選択されているかで枠の色を切り替える
        /// </summary>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // Example with CameraNo 4: a selection of 4 picks brushSceneComp, 5 picks
            // brushSceneNormalCellBg, and a second 5 does nothing.
            if (m_selectCameraNo != selectCameraNo)
            {
                m_selectCameraNo = selectCameraNo;
                if (m_selectCameraNo == this.CameraNo)
                {
                    // FindResource throws if the key is missing, and the cast requires the
                    // resource to be a SolidColorBrush.
                    this.MicrophoneGain.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    this.MicrophoneGain.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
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
                DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewMicrophoneGainHeaderControl),
                new PropertyMetadata(-1, OnBasisCameraNoChanged));
        /// <summary>選択のカメラ</summary>
        public static readonly DependencyProperty SelectCameraNoProperty =
                DependencyProperty.Register("SelectCameraNo", typeof(int), typeof(MsuOverviewMicrophoneGainHeaderControl),
                new PropertyMetadata(-1, OnSelectCameraNoChanged));
        /// <summary>マイクゲインの内容</summary>
        public static readonly DependencyProperty MicrophoneGainValueProperty =
                DependencyProperty.Register("MicrophoneGainValue", typeof(string), typeof(MsuOverviewMicrophoneGainHeaderControl),
                new PropertyMetadata(string.Empty, (obj, args) => ((MsuOverviewMicrophoneGainHeaderControl)obj).SetBasisValue(args.Property.GlobalIndex)));
        #endregion
        #endregion
    }
}
