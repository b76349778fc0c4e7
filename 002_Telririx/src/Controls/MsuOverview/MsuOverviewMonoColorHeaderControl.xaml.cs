/*
 * Shows one camera's mono-color value in a header cell and keeps it in sync with a parent overview
 * panel. Initialize binds two dependency properties to the panel's basis and selected camera
 * numbers, then builds the cell's content, foreground and background bindings from the camera's
 * Cna data. Content changes come back through MonoColorValueProperty, so the control whose camera
 * is the basis camera pushes its text to the panel's BasisValueMonoColor. CameraNo must be set
 * before Initialize, because the camera number is captured at that point. Uninitialize undoes
 * every binding, and a later Initialize can rebuild them.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewMonoColorHeaderControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewMonoColorHeaderControl : UserControl, IOverviewCtrl
    {
        /// <summary>
        /// Null until Initialize runs; SetBindingToData only binds Cna data while this is set.
        /// </summary>
        private Cnalib m_cna = null;          // Cnaライブラリ
        /// <summary>
        /// Also used as a MsuOverviewMonoColorHeaderPanelControl in SetBasisValue, so the panel
        /// must be that type there.
        /// </summary>
        private IOverviewPanel m_panel = null;  // 2:2モノカラー判定カウンター表示コントロール呼び出し元(親)
        /// <summary>
        /// -1 means no camera; SetBindingToData needs a value of 0 or more that indexes into
        /// CnaValueArray.
        /// </summary>
        private int m_cameraNo = -1;            // このコントロールが対応するカメラの番号
        /// <summary>
        /// Local copy of BasisCameraNoProperty, so a change callback that brings the same number
        /// does nothing.
        /// </summary>
        private int m_basisCameraNo = -1;       // 基準データのカメラ番号
        /// <summary>
        /// Local copy of SelectCameraNoProperty; the border brush is recomputed only when this
        /// changes.
        /// </summary>
        private int m_selectCameraNo = -1;      // selectCamera

        /// <summary>
        /// Holds the single callback set by SetClickCallback; a new call replaces the old one.
        /// </summary>
        private event ClickDelegate m_clicked;

         /// <summary>
        /// static変数
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
            "BasisCameraNo", typeof(int), typeof(MsuOverviewMonoColorHeaderControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged))
        );

        /// <summary>
        /// static変数
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty = DependencyProperty.Register(
            "SelectCameraNo", typeof(int), typeof(MsuOverviewMonoColorHeaderControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectCameraNoChanged))
        );

        /// <summary>
        /// static変数
        /// </summary>
        public static readonly DependencyProperty MonoColorValueProperty = DependencyProperty.Register(
            "MonoColorValue", typeof(string), typeof(MsuOverviewMonoColorHeaderControl),
            new PropertyMetadata(string.Empty,
                new PropertyChangedCallback(
                    (DependencyObject obj, DependencyPropertyChangedEventArgs args) => {
                        ((MsuOverviewMonoColorHeaderControl)obj).SetBasisValue(
                            args.Property.GlobalIndex);
                    }
                )
            )
        );
        /// <summary>
        /// 2:2モノカラー判定カウンター表示コントロールの子Object
        /// </summary>
        public MsuOverviewMonoColorHeaderControl()
        {
            // Creates the MonoColor element, which Initialize and SetBindingToData use directly.
            InitializeComponent();
        }

        /// <summary>
        /// OverviewId
        /// </summary>
        public OverviewId PanelId
        {
            // A fixed value that identifies this control type as the mono-color overview.
            get { return OverviewId.PI_OVERVIEW_MONO_COLOR;}
        }

        /// <summary>
        /// CameraNo
        /// </summary>
        public int CameraNo
        {
            // Read when Initialize sets converter parameters, so a later change does not reach
            // bindings that already exist.
            get { return this.m_cameraNo; }
            set { this.m_cameraNo = value; }
        }

        /// <summary>
        /// BasisCameraNo
        /// </summary>
        public int BasisCameraNo
        {
            // Only the change callback writes this value; nothing can set it from outside.
            get { return m_basisCameraNo; }
        }

        /// <summary>
        /// IsInitializedControl
        /// </summary>
        public bool IsInitializedControl
        {
            // Set to true at the end of Initialize and to false at the end of Uninitialize, so
            // each method runs at most once in a row.
            get; internal set;
        }

        /// <summary>
        /// Visible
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
                    // Collapsed, not Hidden, so a hidden cell takes no layout space.
                    this.Visibility = Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // A second call does nothing until Uninitialize runs, which prevents duplicate
            // bindings.
            if (IsInitializedControl)
            {
                return;
            }

            m_cna = cna;
            m_panel = panel;

            // 基準データバインド
            Binding BasisCameraNoBinding = new Binding("BasisCameraNo");
            BasisCameraNoBinding.Source = m_panel;
            BasisCameraNoBinding.Mode = BindingMode.OneWay;
            // The value comes from the panel, and every change goes through
            // OnBasisCameraNoChanged.
            BindingOperations.SetBinding(this, BasisCameraNoProperty, BasisCameraNoBinding);

            // 選択カメラバインド
            Binding SelectCameraNoBinding = new Binding("SelectCameraNo");
            SelectCameraNoBinding.Source = m_panel;
            SelectCameraNoBinding.Mode = BindingMode.OneWay;
            // Changes go through OnSelectCameraNoChanged, which updates the border brush.
            BindingOperations.SetBinding(this, SelectCameraNoProperty, SelectCameraNoBinding);

            // 表示文字バインド
            MultiBinding MonoColorForegroundMultiBind = new MultiBinding();
            // The foreground is recomputed whenever the cell text, the panel's basis text or the
            // basis camera number changes.
            MonoColorForegroundMultiBind.Bindings.Add(new Binding { Source = MonoColor, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
            MonoColorForegroundMultiBind.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisValueMonoColor"), Mode = BindingMode.OneWay });
            MonoColorForegroundMultiBind.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
            // Captured now, so CameraNo must be assigned before Initialize is called.
            MonoColorForegroundMultiBind.ConverterParameter = CameraNo;
            // 引数 Content(value[0])
            //     BasisValueMonoColor(value[1]), BasisCameraNo(value[2])
            // 引数 ConverterParameter
            //     CameraNo(parameter)
            MonoColorForegroundMultiBind.Converter = new OverviewContentForegroundConverter(); // MultiValueConverter
            MonoColorForegroundMultiBind.Mode = BindingMode.OneWay;
            // The converter's code is not in this file; the foreground depends only on the three
            // values and the parameter above.
            BindingOperations.SetBinding(MonoColor, Control.ForegroundProperty, MonoColorForegroundMultiBind);

            // 値を2:2モノカラー判定カウンター表示コントロールの親オブジェクトにバインド
            Binding MonochromeValueBinding = new Binding
            {
                Source = MonoColor,
                Path = new PropertyPath("Content"),
                Mode = BindingMode.OneWay
            };
            // Each change to MonoColor.Content fires the MonoColorValue callback, which passes
            // this property's GlobalIndex to SetBasisValue.
            BindingOperations.SetBinding(this, MonoColorValueProperty, MonochromeValueBinding);

            // Runs after m_cna and m_panel are set, so the Cna bindings can be created.
            SetBindingToData();

            // The flag is set last, so the guard above only stops calls after a complete setup.
            IsInitializedControl = true;
        }

        /// <summary>
        /// 初期化していらない状態にする
        /// 初期化したものを破棄する。
        /// </summary>
        public void Uninitialize()
        {
            // A control that was never set up, or was already torn down, is left as it is.
            if (!IsInitializedControl)
            {
                return;
            }

            // Event
            this.m_clicked = null;

            // 各種プロパティ value の初期化
            m_cna = null;
            // SetBasisValue checks this field for null, so it stops pushing text to the panel once
            // this is cleared.
            m_panel = null;
            // Reset here, so that after a new Initialize the next basis number counts as a change.
            m_basisCameraNo = -1;

            // Binding を破棄
            if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
            {
                BindingOperations.ClearBinding(this, BasisCameraNoProperty);
            }
            if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
            {
                BindingOperations.ClearBinding(this, SelectCameraNoProperty);
            }
            // Set to -1 before SetBindingToData, so that call only clears the Content and
            // Background bindings and creates none.
            m_cameraNo = -1;
            if (BindingOperations.IsDataBound(MonoColor, ForegroundProperty))
            {
                BindingOperations.ClearBinding(MonoColor, ForegroundProperty);
            }
            if (BindingOperations.IsDataBound(this, MonoColorValueProperty))
            {
                BindingOperations.ClearBinding(this, MonoColorValueProperty);
            }

            // Clears the Cna bindings; nothing is rebound, because m_cameraNo is now -1.
            SetBindingToData();

            IsInitializedControl = false;
        }

        /// <summary>
        /// コントロールがクリックされたときに呼ばれるコールバックを指定する
        /// これはIOverviewCtrlで定義されている関数。
        /// </summary>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Passing null removes the callback; FireClicked checks for null.
            this.m_clicked = clicked;
        }

        /// <summary>
        /// クリック時の処理呼び出し
        /// </summary>
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                // Passes this control, so the receiver can read CameraNo or other properties.
                m_clicked(this);
            }
        }

        /// <summary>
        /// ボタンにCnaデータ、背景データをバインドする。
        /// </summary>
        private void SetBindingToData()
        {
            // 値をクリア
            if (BindingOperations.IsDataBound(MonoColor, ContentProperty))
            {
                // Old bindings are cleared first, so calling this again never stacks bindings on
                // MonoColor.
                BindingOperations.ClearBinding(MonoColor, ContentProperty);
            }
            if (BindingOperations.IsDataBound(MonoColor, BackgroundProperty))
            {
                BindingOperations.ClearBinding(MonoColor, BackgroundProperty);
            }

            // Both a camera number and a Cna library are needed; otherwise the cell keeps no data
            // bindings.
            if (m_cameraNo >= 0 && m_cna != null)
            {
                // バインド設定の生成
                Binding MonochromeBinding = new Binding("MonocolorOn");
                // The number must be inside CnaValueArray, or indexing throws.
                MonochromeBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                MonochromeBinding.Mode = BindingMode.OneWay;
                MonochromeBinding.Converter = new CnaBoolValueToOverviewCloseStirngConverter();
                // The converter is not in this file; the parameter is a fixed true for every
                // camera.
                MonochromeBinding.ConverterParameter = true;
                BindingOperations.SetBinding(MonoColor, ContentProperty, MonochromeBinding);

                MultiBinding MonoColorBackgroundMultiBind = new MultiBinding();
                // Each of these inputs is watched, so a change to Connect, ReservePanelActive,
                // Parallel or the panel's SelectCameraNo recomputes the background.
                MonoColorBackgroundMultiBind.Bindings.Add(new Binding { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath("Connect"), Mode = BindingMode.OneWay });
                MonoColorBackgroundMultiBind.Bindings.Add(new Binding { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath("ReservePanelActive"), Mode = BindingMode.OneWay });
                MonoColorBackgroundMultiBind.Bindings.Add(new Binding { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath("Parallel"), Mode = BindingMode.OneWay });
                MonoColorBackgroundMultiBind.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("SelectCameraNo"), Mode = BindingMode.OneWay });
                // The converter gets this cell's camera number and can compare it with
                // SelectCameraNo.
                MonoColorBackgroundMultiBind.ConverterParameter = m_cameraNo;
                // 引数 CnaValue(value)
                //     IsConnected(value[0])
                //     ReservePanelActive(value[1])
                //     Parallel(value[2])
                //     SelectCameraNo(value[3])
                // 引数 ConverterParameter
                //     CameraNo(parameter)
                MonoColorBackgroundMultiBind.Converter = new OverviewContentBackgroundConverter(); // MultiValueConverter
                MonoColorBackgroundMultiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(MonoColor, Control.BackgroundProperty, MonoColorBackgroundMultiBind);
            }
        }

        /// <summary>
        /// 基準データカメラ番号変更を受けて相互作用ロジックで処理するメソッド
        /// </summary>
        /// <param name="obj">DependencyObject</param>
        /// <param name="args">DependencyPropertyChangedEventArgs</param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Reads the stored value, not args.NewValue; after a change the two are equal.
            MsuOverviewMonoColorHeaderControl element = (MsuOverviewMonoColorHeaderControl)obj;
            int value = (int)(obj.GetValue(BasisCameraNoProperty));
            // Example: if the basis camera moves from 2 to 3, the cell for camera 3 pushes its
            // text to the panel, while the cell for camera 2 only updates its field.
            if (element.m_basisCameraNo != value)
            {
                element.m_basisCameraNo = value;
                element.SetBasisValue();
            }
        }

        /// <summary>
        /// 基準データのモノカラー文字列を変更する。
        /// </summary>
        ///<param name="gi">GlobalIndex</param>
        private void SetBasisValue(int? gi = null)
        {
            // Does nothing before Initialize or after Uninitialize, when there is no panel.
            if (m_panel != null)
            {
                // Only the cell for the basis camera writes the panel's BasisValueMonoColor, so
                // the panel holds one basis text.
                if (m_basisCameraNo == m_cameraNo)
                {
                    // A null value means the call came from a basis change; otherwise only a
                    // change to MonoColorValueProperty qualifies.
                    if (gi == null || gi == MonoColorValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewMonoColorHeaderPanelControl)m_panel).BasisValueMonoColor = (string)MonoColor.Content;
                    }
                }
            }
        }

        /// <summary>
        /// 選択カメラ変更を受けて相互作用ロジックで処理するメソッド
        /// </summary>
        /// <param name="obj">DependencyObject</param>
        /// <param name="args">DependencyPropertyChangedEventArgs</param>
        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewMonoColorHeaderControl element = (MsuOverviewMonoColorHeaderControl)obj;
            int value = (int)(obj.GetValue(SelectCameraNoProperty));
            // Every change of the bound panel value reaches here, and SetSelectCameraNo drops
            // changes that are not real.
            element.SetSelectCameraNo(value);
        }

        /// <summary>
        /// 選択カメラを設定するbindingしていない
        /// </summary>
        /// <param name="selectCameraNo">The selected camera no.</param>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // Because the dependency property and this field both start at -1, the border keeps
            // its XAML brush until the selection first differs from -1.
            if (m_selectCameraNo != selectCameraNo)
            {
                m_selectCameraNo = selectCameraNo;
                // Example: with SelectCameraNo 4, the cell for camera 4 gets brushSceneComp and
                // every other cell gets brushSceneNormalCellBg; FindResource throws if a key is
                // missing.
                MonoColor.BorderBrush = m_selectCameraNo == CameraNo ?
                    (SolidColorBrush)Application.Current.FindResource("brushSceneComp") :
                    (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
        }
    
        /// <summary>
        /// コントロールがクリックされたら呼ばれます。
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The Preview event runs before inner elements handle the mouse-up, so the callback
            // fires wherever the cell is clicked.
            FireClicked();

            // バブル発生を抑止
            e.Handled = true;
        }
    }
}
