/*
 * Shows the model names held in three labels (CamName, BpuName, CcuName) for one camera, with data
 * taken from the camera's entry in Cnalib.CnaValueArray. Initialize wires everything to an
 * overview panel. Foreground bindings compare each label with the panel's basis values, and
 * background bindings combine connection state with the panel's selected camera. The label
 * contents are mirrored into the CamNameValue, BpuNameValue and CcuNameValue properties, whose
 * callbacks publish them to the panel as basis values when this control's camera is the basis
 * camera. CameraNo must be set before Initialize, and Uninitialize undoes the bindings so the
 * control can be initialized again.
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
    /// 編集画面 システム 概要情報(モデル名) 概要用コントロール
    /// </summary>
    public partial class MsuOverviewModelNameControl : UserControl , IOverviewCtrl
    {
        #region <<< Public variable >>>

        // Cnaライブラリ
        private Cnalib m_cna;

        // 概要パネル
        private IOverviewPanel m_panel;

        // クリックのコールバック
        private event ClickDelegate m_clicked;

        // カメラ番号
        private int m_cameraNo = -1;

        // 基準カメラ番号
        private int m_basisCameraNo = -1;

        #endregion

        #region <<< Property >>>

        /// <summary>
        /// 基準カメラ番号の プロパティ
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
            "BasisCameraNo",
            typeof(int),
            typeof(MsuOverviewModelNameControl),
            new PropertyMetadata(-1, OnBasisCameraNoChanged)
            );
        
        /// <summary>
        /// 選択カメラ番号の プロパティ
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty = DependencyProperty.Register(
            "SelectCameraNo",
            typeof(int),
            typeof(MsuOverviewModelNameControl),
            new PropertyMetadata(-1, OnSelectCameraNoChanged)
            );

        /// <summary>
        /// カム名の値 プロパティ
        /// </summary>
        public static readonly DependencyProperty CamNameValueProperty = DependencyProperty.Register(
            "CamNameValue",
            typeof(string),
            typeof(MsuOverviewModelNameControl),
            new PropertyMetadata(string.Empty, (obj, args) => {
                ((MsuOverviewModelNameControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })
            );

        /// <summary>
        /// BPU名の値 プロパティ
        /// </summary> 
        public static readonly DependencyProperty BpuNameValueProperty = DependencyProperty.Register(
            "BpuNameValue",
            typeof(string),
            typeof(MsuOverviewModelNameControl),
            new PropertyMetadata(string.Empty, (obj, args) => {
                ((MsuOverviewModelNameControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })
            );

        /// <summary>
        /// CCU名の値 プロパティ
        /// </summary>
        public static readonly DependencyProperty CcuNameValueProperty = DependencyProperty.Register(
            "CcuNameValue",
            typeof(string),
            typeof(MsuOverviewModelNameControl),
            new PropertyMetadata(string.Empty, (obj, args) => {
                ((MsuOverviewModelNameControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })
            );

        /// <summary>
        /// PanelId を取得する
        /// </summary>
        public OverviewId PanelId{
            // The panel identifier is fixed, so every instance of this control reports the
            // model-name overview.
            get { return OverviewId.PI_OVERVIEW_MODEL_NAME; }
        }

        /// <summary>
        /// カメラ番号を取得/設定する
        /// </summary>
        public int CameraNo
        {
            // Returns the camera index used to pick the CnaValueArray entry; it is -1 until
            // assigned and again after Uninitialize.
            get
            {
                return m_cameraNo;
            }
            set
            {
                // The setter only stores the value. Initialize copies it into the converter
                // parameters and uses it to build the content bindings, so a change made after
                // Initialize takes effect only after Uninitialize and Initialize run again.
                m_cameraNo = value;
            }
        }

        /// <summary>
        /// 基準カメラ 番号を取得する
        /// </summary>
        public int BasisCameraNo
        {
            get
            {
                // This is only a cached copy kept by OnBasisCameraNoChanged. It is -1 until the
                // panel's BasisCameraNo binding delivers a different value, and it is reset to -1
                // by Uninitialize.
                return m_basisCameraNo;
            }
        }

        #endregion

        #region <<< Public valiable >>>

        /// <summary>
        /// 初期化状態を取得/設定する
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// 表示状態
        /// </summary>
        public bool Visible
        {
            get
            {
                // Only Visibility.Visible counts as visible, so a control that is Hidden also
                // reads as false.
                return (this.Visibility == Visibility.Visible) ? true : false;
            }

            set
            {
                // False maps to Collapsed rather than Hidden, so a hidden control also gives up
                // its layout space.
                this.Visibility = value ? Visibility.Visible : Visibility.Collapsed;

                return;
            }
        }

        #endregion

        #region <<< Constructor / Destructor >>>

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewModelNameControl()
        {
            // The constructor builds only the XAML tree; no bindings exist until Initialize is
            // called with the library and the panel.
            InitializeComponent();
        }

        #endregion

        #region <<< Public method >>>

        /// <summary>
        /// 初期化（Binding設定）
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="panel"></param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // The flag makes repeated calls do nothing until Uninitialize clears it, so bindings
            // are never stacked twice.
            if ( !IsInitializedControl ) {
                /* 変数 Set */
                m_cna = cna;                
                // The panel is stored before any binding is set. The BasisCameraNo binding may
                // fire its callback immediately, and SetBasisValue needs m_panel to be non-null
                // for that.
                m_panel = panel;

                // Set Binding : 基準カメラNo
                var basisCameraNoToMe = new Binding("BasisCameraNo") {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                };

                // If the panel's BasisCameraNo differs from the default -1, this raises
                // OnBasisCameraNoChanged at once.
                BindingOperations.SetBinding(this, BasisCameraNoProperty, basisCameraNoToMe);

                // Set Binding : 選択カメラNo
                var selectCameraNoToMe = new Binding("SelectCameraNo") {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                };

                // Setting this binding can call SetSelectCameraNo right away, so the borders
                // reflect the current selection before the labels have content.
                BindingOperations.SetBinding(this, SelectCameraNoProperty, selectCameraNoToMe);
 
                /* カム名 文字色 Binding */
                // Set Multi Binding            
                var m_bindMulti = new MultiBinding();

                // The first input of the multi-binding is the label's own Content, so the
                // foreground is recomputed whenever the displayed name changes.
                var bindingCamBody = new Binding("Content") {
                    Source = this.CamName,                    // ソース：カム名
                    Mode = BindingMode.OneWay
                };

                m_bindMulti.Bindings.Add(bindingCamBody);       // 個別：値
        
                // The second input is the panel's basis Cam name, which is the value the control
                // for the basis camera publishes through SetBasisValue.
                var bindingCamViewModel = new Binding("BasisValueCamName") {
                    Source = m_panel,                               // ソース：カム名（基準値）
                    Mode = BindingMode.OneWay
                };

                m_bindMulti.Bindings.Add(bindingCamViewModel);  // 個別：比較値（基準値）

                // The third input is the panel's basis camera number, so the foreground is also
                // recomputed when the basis camera changes.
                var bindingCamBasisCameraNo = new Binding("BasisCameraNo") {
                    Source = m_panel,                               // ソース：基準カメラNo
                    Mode = BindingMode.OneWay
                };

                m_bindMulti.Bindings.Add(bindingCamBasisCameraNo);  // 個別：比較値（基準カメラNo）

                // Set Binding : Multi通知
                m_bindMulti.ConverterParameter = CameraNo;                                          // カメラ番号

                // CameraNo is copied into ConverterParameter as a value at this point. That is why
                // the camera number has to be assigned before Initialize.
                m_bindMulti.Converter = new OverviewContentForegroundConverter();                   // IMultiValueConverter指定

                m_bindMulti.Mode = BindingMode.OneWay;

                // ForegroundProperty resolves through this UserControl to
                // Control.ForegroundProperty, and it is set here on the CamName label rather than
                // on the control itself.
                BindingOperations.SetBinding(CamName, ForegroundProperty, m_bindMulti);


                /* カム名の値のBinding */
                var bindingCamNameValue = new Binding("Content") {
                    Source = CamName,                               // ソース：カム名
                    Mode = BindingMode.OneWay
                };

                // Mirrors the label's Content into CamNameValue, whose change callback passes its
                // own GlobalIndex to SetBasisValue. That lets a content change reach the panel
                // without a handler on the label.
                BindingOperations.SetBinding(this, CamNameValueProperty, bindingCamNameValue);

                /* BPU名 文字色 Binding */
                // Set Multi Binding            
                var m_bindMulti2 = new MultiBinding();

                // The BPU label repeats the Cam pattern: its own Content, the panel's
                // BasisValueBpuName and BasisCameraNo, plus CameraNo as the parameter.
                var bindingBpuBody = new Binding("Content") {
                    Source = this.BpuName,                    // ソース：BPU名
                    Mode = BindingMode.OneWay
                };

                m_bindMulti2.Bindings.Add(bindingBpuBody);       // 個別：値

                var bindingBpuViewModel = new Binding("BasisValueBpuName") {
                    Source = m_panel,                                // ソース：BPU名（基準値）
                    Mode = BindingMode.OneWay
                };

                m_bindMulti2.Bindings.Add(bindingBpuViewModel);  // 個別：比較値（基準値）

                var bindingBpuBasisCameraNo = new Binding("BasisCameraNo") {
                    Source = m_panel,                               // ソース：基準カメラNo
                    Mode = BindingMode.OneWay
                };

                m_bindMulti2.Bindings.Add(bindingBpuBasisCameraNo);  // 個別：比較値（基準カメラNo）

                // Set Binding : Multi通知
                m_bindMulti2.ConverterParameter = CameraNo;                                              // カメラ番号

                m_bindMulti2.Converter = new OverviewContentForegroundConverter();                   // IMultiValueConverter指定

                m_bindMulti2.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(BpuName, ForegroundProperty, m_bindMulti2);


                /* BPU名の値のBinding */
                var bindingBpuNameValue = new Binding("Content") {
                    Source = BpuName,                               // ソース：BPU名
                    Mode = BindingMode.OneWay
                };

                // Mirrors the BPU label's Content so that its changes update only
                // BasisValueBpuName in SetBasisValue.
                BindingOperations.SetBinding(this, BpuNameValueProperty, bindingBpuNameValue);


                /* CCU名 文字色 Binding */
                // Set Multi Binding            
                var m_bindMulti3 = new MultiBinding();

                // The CCU label follows the same three-input foreground pattern, compared against
                // BasisValueCcuName.
                var bindingCcuBody = new Binding("Content") {
                    Source = this.CcuName,                    // ソース：CCU名
                    Mode = BindingMode.OneWay
                };

                m_bindMulti3.Bindings.Add(bindingCcuBody);       // 個別：値

                var bindingCcuViewModel = new Binding("BasisValueCcuName") {
                    Source = m_panel,                                // ソース：CCU名（基準値）
                    Mode = BindingMode.OneWay
                };

                m_bindMulti3.Bindings.Add(bindingCcuViewModel);  // 個別：比較値（基準値）

                var bindingCcuBasisCameraNo = new Binding("BasisCameraNo") {
                    Source = m_panel,                               // ソース：基準カメラNo
                    Mode = BindingMode.OneWay
                };

                m_bindMulti3.Bindings.Add(bindingCcuBasisCameraNo);  // 個別：比較値（基準カメラNo）

                // Set Binding : Multi通知
                m_bindMulti3.ConverterParameter = CameraNo;                                              // カメラ番号

                m_bindMulti3.Converter = new OverviewContentForegroundConverter();                   // IMultiValueConverter指定

                m_bindMulti3.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(CcuName, ForegroundProperty, m_bindMulti3);


                /* CCU名の値のBinding */
                var bindingCcuNameValue = new Binding("Content") {
                    Source = CcuName,                               // ソース：CCU名
                    Mode = BindingMode.OneWay
                };

                // After this binding, SetBindingToData (called next) fills the three labels'
                // Content from the library. Those changes flow back through the mirror properties
                // into SetBasisValue.
                BindingOperations.SetBinding(this, CcuNameValueProperty, bindingCcuNameValue);

                /* 各データの設定 */
                SetBindingToData();

                /* 初期済みフラグ */
                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// 初期化解放
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing unless Initialize has completed, so a double call or a call before
            // Initialize is harmless.
            if ( IsInitializedControl ) {
                /* クリック イベント 解除 */
                m_clicked = null;

                /* 変数 Clear */
                m_cna = null;
                // m_panel is cleared before the bindings are removed. Any callback raised while
                // they are cleared then finds no panel, and SetBasisValue writes nothing.
                m_panel = null;
                // Clearing the BasisCameraNo binding below returns the property to its default of
                // -1. If that is a change, the callback only updates this cache, because m_panel
                // is already null.
                m_basisCameraNo = -1;
          
                // Clear Binding : 基準カメラNo
                if ( BindingOperations.IsDataBound(this, BasisCameraNoProperty) ){
                    // ClearBinding returns BasisCameraNo to its default -1.
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }

                // Clear Binding : 選択カメラNo
                if ( BindingOperations.IsDataBound(this, SelectCameraNoProperty) ) {
                    // Clearing returns SelectCameraNo to -1 and calls SetSelectCameraNo(-1) while
                    // m_cameraNo still holds the old number. For a camera number of 0 or more, all
                    // three borders are therefore reset to the normal brush.
                    BindingOperations.ClearBinding(this, SelectCameraNoProperty);
                }
                // The camera number is reset only after the selection binding has been cleared, so
                // that the border comparison above still used the real camera number.
                m_cameraNo = -1;

                /* カム名 文字色 Binding */
                if (BindingOperations.IsDataBound(CamName, ForegroundProperty)) {
                    // Removes the foreground multi-binding, which also drops the CameraNo that was
                    // captured as its converter parameter.
                    BindingOperations.ClearBinding(CamName, ForegroundProperty);
                }

                /* カム名の値のBinding */
                if ( BindingOperations.IsDataBound(this, CamNameValueProperty) ) {
                    // Clearing this mirror returns CamNameValue to string.Empty, which can call
                    // SetBasisValue. With m_panel null, that call does nothing.
                    BindingOperations.ClearBinding(this, CamNameValueProperty);
                }

                /* BPU名 文字色 Binding */
                if (BindingOperations.IsDataBound(BpuName, ForegroundProperty)) {
                    BindingOperations.ClearBinding(BpuName, ForegroundProperty);
                }

                /* BPU名の値のBinding */
                if (BindingOperations.IsDataBound(this, BpuNameValueProperty)) {
                    BindingOperations.ClearBinding(this, BpuNameValueProperty);
                }

                /* CCU名 文字色 Binding */
                if (BindingOperations.IsDataBound(CcuName, ForegroundProperty)) {
                    BindingOperations.ClearBinding(CcuName, ForegroundProperty);
                }

                /* CCU名の値のBinding */
                if (BindingOperations.IsDataBound(this, CcuNameValueProperty)) {
                    // With m_cna null and m_cameraNo -1, the SetBindingToData call that follows
                    // only removes the three Content bindings and creates no new ones.
                    BindingOperations.ClearBinding(this, CcuNameValueProperty);
                }

                /* 各データの設定 */
                SetBindingToData();

                /* 初期済みフラグ */
                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリックのコールバック設定
        /// </summary>
        /// <param name="clicked"></param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Replaces any earlier callback rather than adding to it; passing null stops click
            // notifications.
            m_clicked = clicked;
        }

        #endregion

        #region <<< Method >>>

        /// <summary>
        /// クリックの発呼
        /// </summary>
        private void FireClicked()
        {
            // Without a registered callback a click is silently ignored; with one, it is called
            // with this control as the argument.
            if ( m_clicked != null ){
                m_clicked(this);
            }
        }

        /// <summary>
        /// 各データのBindingを設定する
        /// </summary> 
        private void SetBindingToData()
        {
            /* Content */
            // カム名
            if ( BindingOperations.IsDataBound(CamName, Label.ContentProperty) ) {
                // Label.ContentProperty and the ContentProperty used in the later SetBinding calls
                // are both ContentControl.ContentProperty. Clearing first means the labels are
                // left empty-bound when the guard below fails.
                BindingOperations.ClearBinding(CamName, Label.ContentProperty);
            }

            // BPU名
            if ( BindingOperations.IsDataBound(BpuName, Label.ContentProperty) ) {
                BindingOperations.ClearBinding(BpuName, Label.ContentProperty);
            }

            // CCU名
            if (BindingOperations.IsDataBound(CcuName, Label.ContentProperty)) {
                BindingOperations.ClearBinding(CcuName, Label.ContentProperty);
            }

            // New bindings are made only for a camera number of 0 or more and a library that is
            // present. m_cameraNo must also be a valid index into CnaValueArray, or the indexing
            // below throws.
            if ( m_cameraNo >= 0 && m_cna != null ){

                /* Content */
                // カム名
                var bindingCamContent = new Binding("ChuName") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaUShortValueToChuModelNameConverter()
                };

                // The Cam label shows the entry's ChuName, converted to a model-name string by
                // CnaUShortValueToChuModelNameConverter, and only one way from data to label.
                BindingOperations.SetBinding(CamName, ContentProperty, bindingCamContent);

                // カム名 文字背景色
                var m_bind2Multi = new MultiBinding();

                // The background multi-binding takes four inputs in this order: Connect,
                // ReservePanelActive and Parallel from the camera's entry, then the panel's
                // SelectCameraNo. The converter receives them in that order.
                var bindingChu = new Binding("Connect") {
                    Source = m_cna.CnaValueArray[m_cameraNo],     // カム名 接続
                    Mode = BindingMode.OneWay
                };

                m_bind2Multi.Bindings.Add(bindingChu);

                var bindingRpanelActiveChu = new Binding("ReservePanelActive") {
                    Source = m_cna.CnaValueArray[m_cameraNo],     // カム名 待機画面監視
                    Mode = BindingMode.OneWay
                };

                m_bind2Multi.Bindings.Add(bindingRpanelActiveChu);

                var bindingParallelChu = new Binding("Parallel") {
                    Source = m_cna.CnaValueArray[m_cameraNo],     // カム名 ペア状態
                    Mode = BindingMode.OneWay
                };

                m_bind2Multi.Bindings.Add(bindingParallelChu);

                var bindingSelectionCam = new Binding("SelectCameraNo") {
                    Source = m_panel,                             // 選択カメラNO状態
                    Mode = BindingMode.OneWay
                };

                m_bind2Multi.Bindings.Add(bindingSelectionCam);


                // Set Binding : Multi通知
                m_bind2Multi.ConverterParameter = m_cameraNo;                                            // カメラ番号

                // m_cameraNo is passed as the parameter, so the background converter can relate
                // the panel's selected camera to this control's camera.
                m_bind2Multi.Converter = new OverviewContentBackgroundConverter();                      // IMultiValueConverter指定

                m_bind2Multi.Mode = BindingMode.OneWay;

                // The background bindings are not cleared at the top of this method. SetBinding
                // replaces any existing binding on BackgroundProperty, so a repeated call does not
                // stack them.
                BindingOperations.SetBinding(CamName, BackgroundProperty, m_bind2Multi);

                /* Content */
                // BPU名
                var bindingBpuContent = new Binding("BpuName") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaUShortValueToBpuModelNameConverter()
                };

                // The BPU label shows the entry's BpuName through its own model-name converter,
                // with the same four-input background binding below.
                BindingOperations.SetBinding(BpuName, ContentProperty, bindingBpuContent);

                // BPU名 文字背景色
                var m_bind3Multi = new MultiBinding();

                var bindingBpu = new Binding("Connect") {
                    Source = m_cna.CnaValueArray[m_cameraNo],     // BPU名 接続
                    Mode = BindingMode.OneWay
                };

                m_bind3Multi.Bindings.Add(bindingBpu);

                var bindingRpanelActiveBpu = new Binding("ReservePanelActive") {
                    Source = m_cna.CnaValueArray[m_cameraNo],     // BPU名 待機画面監視
                    Mode = BindingMode.OneWay
                };

                m_bind3Multi.Bindings.Add(bindingRpanelActiveBpu);

                var bindingParallelBpu = new Binding("Parallel") {
                    Source = m_cna.CnaValueArray[m_cameraNo],     // BPU名 ペア状態
                    Mode = BindingMode.OneWay
                };

                m_bind3Multi.Bindings.Add(bindingParallelBpu);

                var bindingSelectionBpu = new Binding("SelectCameraNo") {
                    Source = m_panel,                             // 選択カメラNO状態
                    Mode = BindingMode.OneWay
                };

                m_bind3Multi.Bindings.Add(bindingSelectionBpu);


                // Set Binding : Multi通知
                m_bind3Multi.ConverterParameter = m_cameraNo;                                              // カメラ番号

                m_bind3Multi.Converter = new OverviewContentBackgroundConverter();                      // IMultiValueConverter指定

                m_bind3Multi.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(BpuName, BackgroundProperty, m_bind3Multi);


                /* Content */
                // Ccu名
                var bindingCcuContent = new Binding("CcuName") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaUShortValueToCcuModelNameConverter()
                };

                // The CCU label shows the entry's CcuName through
                // CnaUShortValueToCcuModelNameConverter, and its background is built the same way
                // as the other two.
                BindingOperations.SetBinding(CcuName, ContentProperty, bindingCcuContent);

                // Ccu名 文字背景色
                var m_bind4Multi = new MultiBinding();

                var bindingCcu = new Binding("Connect") {
                    Source = m_cna.CnaValueArray[m_cameraNo],     // Ccu名 接続
                    Mode = BindingMode.OneWay
                };

                m_bind4Multi.Bindings.Add(bindingCcu);

                var bindingRpanelActiveCcu = new Binding("ReservePanelActive") {
                    Source = m_cna.CnaValueArray[m_cameraNo],     // Ccu名 待機画面監視
                    Mode = BindingMode.OneWay
                };

                m_bind4Multi.Bindings.Add(bindingRpanelActiveCcu);

                var bindingParallelCcu = new Binding("Parallel") {
                    Source = m_cna.CnaValueArray[m_cameraNo],     // Ccu名 ペア状態
                    Mode = BindingMode.OneWay
                };

                m_bind4Multi.Bindings.Add(bindingParallelCcu);

                var bindingSelectionCcu = new Binding("SelectCameraNo") {
                    Source = m_panel,                             // 選択カメラNO状態
                    Mode = BindingMode.OneWay
                };

                m_bind4Multi.Bindings.Add(bindingSelectionCcu);


                // Set Binding : Multi通知
                m_bind4Multi.ConverterParameter = m_cameraNo;                                             // カメラ番号

                m_bind4Multi.Converter = new OverviewContentBackgroundConverter();                      // IMultiValueConverter指定

                m_bind4Multi.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(CcuName, BackgroundProperty, m_bind4Multi);
            }
        }

        /// <summary>
        /// 基準カメラ番号が変わった
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The callback is static, so the instance is recovered by casting the sender. That
            // cast works only because the property is registered for this type.
            MsuOverviewModelNameControl ctrl = (MsuOverviewModelNameControl)obj;

            // The current value is read back from the property rather than taken from
            // args.NewValue; at this point both hold the same value.
            int dataBasisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);

            // Comparing with the cache skips the work when the value matches what this control
            // already recorded. For example, the default -1 after Uninitialize makes no further
            // update.
            if ( ctrl.m_basisCameraNo != dataBasisCameraNo ) {
                ctrl.m_basisCameraNo = dataBasisCameraNo;

                // Passing null makes SetBasisValue publish all three names. A new basis camera
                // needs every basis value replaced, not just one.
                ctrl.SetBasisValue(null);   // null:各値プロパティ変更として比較する
            }
        }

        /// <summary>
        /// 基準値を設定する
        /// </summary>
        private void SetBasisValue(int? gi)
        {
            // Only the control whose CameraNo equals the basis camera writes basis values. For
            // example, with basis 1, the control for camera 1 publishes and the control for camera
            // 2 returns unchanged. The panel must be a MsuOverviewModelNamePanelControl, or the
            // casts below throw.
            if ( m_panel != null && m_basisCameraNo == m_cameraNo ) {
                // gi selects which names to publish. Null publishes all three, while the
                // GlobalIndex of CamNameValueProperty (passed by its change callback) updates only
                // BasisValueCamName.
                if (gi == null || gi == CamNameValueProperty.GlobalIndex) {
                    ((MsuOverviewModelNamePanelControl)m_panel).BasisValueCamName = (string)CamName.Content;
                }

                if (gi == null || gi == BpuNameValueProperty.GlobalIndex) {
                    ((MsuOverviewModelNamePanelControl)m_panel).BasisValueBpuName = (string)BpuName.Content;
                }

                if (gi == null || gi == CcuNameValueProperty.GlobalIndex) {
                    ((MsuOverviewModelNamePanelControl)m_panel).BasisValueCcuName = (string)CcuName.Content;
                }
            }
        }

        /// <summary>
        /// 選択カメラ番号が変わった
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewModelNameControl ctrl = (MsuOverviewModelNameControl)obj;
            int dataSelectCameraNo = (int)obj.GetValue(SelectCameraNoProperty);

            ctrl.SetSelectCameraNo(dataSelectCameraNo);
        }

        /// <summary>
        /// Holds the last selection applied to the borders, starting at -1. Uninitialize does not
        /// reset it.
        /// </summary>
        private int m_selectCameraNo = -1;

        /// <summary>
        /// 選択カメラNoを設定する
        /// </summary>
        /// <param name="selectCameraNo"></param>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // The borders are repainted only when the selection actually changes, so repeated
            // notifications of the same number cost nothing.
            if ( m_selectCameraNo != selectCameraNo ) {
                m_selectCameraNo = selectCameraNo;

                // A matching selection gives the border the brushSceneComp resource; any other
                // number gives brushSceneNormalCellBg. For example, with CameraNo 2, selecting 2
                // highlights all three labels and selecting 3 restores them. FindResource throws
                // if the key is missing from the application resources.
                if ( m_selectCameraNo == CameraNo ){
                    CamName.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else{
                    CamName.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                if (m_selectCameraNo == CameraNo) {
                    BpuName.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else {
                    BpuName.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                if (m_selectCameraNo == CameraNo) {
                    CcuName.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else {
                    CcuName.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// コントロールのクリックを通知する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {

            // Handled is set in the tunnelling preview event, so the bubbling MouseLeftButtonUp
            // that follows does not reach ordinary handlers inside the control.
            FireClicked();

            // 信号を受け取ったことを確定
            e.Handled = true;
        }

        #endregion
    }
}
