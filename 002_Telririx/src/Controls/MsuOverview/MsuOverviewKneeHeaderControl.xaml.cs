/*
 * Shows one camera's knee on/off state as a cell in an overview panel, and keeps the cell's
 * colours in step with the panel's shared selected camera and basis camera. Initialize stores the
 * Cnalib source and the panel, binds the panel's BasisCameraNo and SelectCameraNo onto this
 * control and binds the Knee label's foreground. SetBindingToData then binds the label's text and
 * background to this camera's entry in CnaValueArray. When this cell's camera is the basis camera,
 * each change of the label text is copied to the panel's BasisValueKnee, which the foreground
 * binding compares against. CameraNo must be set before Initialize, because the converter
 * parameters and data bindings read it at that moment.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Telririx.Controls.MsuOverview
{
    public partial class MsuOverviewKneeHeaderControl : UserControl, IOverviewCtrl
    {
        /// <summary>
        /// Bound one-way to the panel's BasisCameraNo in Initialize; the default -1 means no basis
        /// camera, and the change callback mirrors the value into m_basisCameraNo.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
          DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewKneeHeaderControl),
              new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));

        /// <summary>
        /// Bound one-way to the panel's SelectCameraNo; its change callback recolours the Knee
        /// border.
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty =
          DependencyProperty.Register("SelectCameraNo", typeof(int), typeof(MsuOverviewKneeHeaderControl),
              new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectCameraNoChanged)));

        /// <summary>
        /// Bound to the Knee label's Content, so every text change reaches this callback, which
        /// passes this property's own GlobalIndex so that SetBasisValue accepts the call.
        /// </summary>
        public static readonly DependencyProperty KneeValueProperty =
            DependencyProperty.Register("KneeValue", typeof(string), typeof(MsuOverviewKneeHeaderControl),
                 new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) =>
                 {
                     var ctrl = (MsuOverviewKneeHeaderControl)obj;
                     ctrl.SetBasisValue(args.Property.GlobalIndex);
                 })));

        #region IOverviewCtrl メンバー

        /// <summary>
        /// -1 in the camera number fields means unset; SetBindingToData binds data only when
        /// m_cameraNo is zero or more.
        /// </summary>
        private int m_cameraNo = -1;
        private int m_basisCameraNo = -1;
        private int m_selectCameraNo = -1;
        /// <summary>
        /// Set by Initialize and reset to null by Uninitialize.
        /// </summary>
        private Cnalib m_cna = null;
        private IOverviewPanel m_panel = null;

        /// <summary>
        /// コントロールID
        /// </summary>
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_KNEE; }
        }

        /// <summary>
        /// カメラ番号
        /// </summary>
        public int CameraNo
        {
            get { return this.m_cameraNo; }
            set { this.m_cameraNo = value; }
        }

        /// <summary>
        /// 基準値カメラ番号
        /// </summary>
        public int BasisCameraNo
        {
            get { return this.m_basisCameraNo; }
        }

        /// <summary>
        /// 初期化済み
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// 表示/非表示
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
                    // Collapsed rather than Hidden, so a hidden cell takes no layout space.
                    this.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="panel"></param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // Repeated calls do nothing until Uninitialize resets the flag.
            if (!this.IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;

                // 比較用カメラNo
                Binding compCameraNoBind = new Binding("BasisCameraNo");
                compCameraNoBind.Source = m_panel;
                compCameraNoBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewKneeHeaderControl.BasisCameraNoProperty, compCameraNoBind);

                // 選択カメラNo
                Binding selectCameraNoBind = new Binding("SelectCameraNo");
                selectCameraNoBind.Source = m_panel;
                selectCameraNoBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewKneeHeaderControl.SelectCameraNoProperty, selectCameraNoBind);

                // The foreground depends on the label's own text, the panel's basis knee value and
                // the basis camera number, so it is recomputed when any of the three changes.
                MultiBinding fgBinding = new MultiBinding();
                fgBinding.Bindings.Add(new Binding("Content")
                {
                    Source = this.Knee,
                    Mode = BindingMode.OneWay
                });
                fgBinding.Bindings.Add(new Binding("BasisValueKnee")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                // 基準値カメラ番号
                fgBinding.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                // CameraNo is copied here once, so changing CameraNo after Initialize leaves this
                // converter with the old number.
                fgBinding.ConverterParameter = this.CameraNo;
                fgBinding.Converter = new OverviewContentForegroundConverter();
                fgBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Knee, ContentControl.ForegroundProperty, fgBinding);

                // ベース値参照
                Binding kneeContentBind = new Binding("Content");
                kneeContentBind.Source = this.Knee;
                kneeContentBind.Mode = BindingMode.OneWay;
                // This binding is what carries label text changes into SetBasisValue through the
                // KneeValue callback.
                BindingOperations.SetBinding(this, KneeValueProperty, kneeContentBind);

                // Runs after m_cna and m_panel are stored, because the data bindings read both.
                this.SetBindingToData();

                this.IsInitializedControl = true;
            }
        }

        /// <summary>
        /// 初期化の解除
        /// </summary>
        public void Uninitialize()
        {
            if (this.IsInitializedControl)
            {
                // Assigning null drops the click callback, so clicks after Uninitialize do nothing
                // until SetClickCallback is called again.
                this.m_clicked = null;

                this.m_cna = null;
                this.m_panel = null;

                // Reset before the binding is cleared: clearing returns BasisCameraNo to its
                // default -1, and with m_basisCameraNo already -1 the change callback finds no
                // difference and skips SetBasisValue.
                this.m_basisCameraNo = -1;

                // 基準値カメラ番号をクリア
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                // 選択カメラ番号をクリア
                if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, SelectCameraNoProperty);
                }
                // With m_cameraNo at -1, the SetBindingToData call below only removes the Knee
                // content and background bindings and binds nothing new.
                this.m_cameraNo = -1;
                // 依存関係プロパティからバインディングオブジェクトを削除
                if (BindingOperations.IsDataBound(this.Knee, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Knee, Label.ForegroundProperty);
                }
                // ベース値をクリア
                if (BindingOperations.IsDataBound(this, KneeValueProperty))
                {
                    BindingOperations.ClearBinding(this, KneeValueProperty);
                }
                // バインディングの消去
                this.SetBindingToData();

                this.IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリックイベントのセット
        /// </summary>
        /// <param name="clicked"></param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Assigning to the event field replaces any earlier callback, so only the latest one
            // is invoked.
            this.m_clicked = clicked;
        }

        /// <summary>
        /// クリックイベントの実行
        /// </summary>
        private void FireClicked()
        {
            if (this.m_clicked != null)
            {
                this.m_clicked(this);
            }
        }

        /// <summary>
        /// データにバインディング
        /// </summary>
        private void SetBindingToData()
        {
            // Knee表示制御のデータバインディング解除
            if (BindingOperations.IsDataBound(this.Knee, ContentControl.ContentProperty))
            {
                // Old bindings are removed first, so the method can be called again either to
                // rebind or, with no camera, just to clear.
                BindingOperations.ClearBinding(this.Knee, ContentControl.ContentProperty);
            }
            // Knee表示背景制御のデータバインディング解除
            if (BindingOperations.IsDataBound(this.Knee, Label.BackgroundProperty))
            {
                BindingOperations.ClearBinding(this.Knee, Label.BackgroundProperty);
            }
            
            // カメラごとの初期化
            if (m_cameraNo >= 0 && m_cna != null)
            {
                #region Knee表示制御
                // Knee ON/OFF 表示
                Binding kneeContentBinding = new Binding("KneeOn");
                kneeContentBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                kneeContentBinding.Mode = BindingMode.OneWay;
                // The converter receives the KneeOn value together with the parameter false.
                kneeContentBinding.Converter = new CnaBoolValueToOverviewCloseStirngConverter();
                kneeContentBinding.ConverterParameter = false;
                BindingOperations.SetBinding(this.Knee, Label.ContentProperty, kneeContentBinding);
                #endregion

                #region Knee背景制御
                // The background depends on this camera's connection state, its reserve-panel and
                // parallel settings and the panel's selected camera; the converter gets m_cameraNo
                // to compare with the selection.
                MultiBinding kneeBgBinding = new MultiBinding();
                // platformStatus.Connect
                kneeBgBinding.Bindings.Add(new Binding("Connect")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                // commonSettings.ReservePanelActive
                kneeBgBinding.Bindings.Add(new Binding("ReservePanelActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                // commonSettings.Parallel
                kneeBgBinding.Bindings.Add(new Binding("Parallel")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                // 選択カメラ
                kneeBgBinding.Bindings.Add(new Binding("SelectCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                kneeBgBinding.ConverterParameter = m_cameraNo;
                kneeBgBinding.Converter = new OverviewContentBackgroundConverter();
                kneeBgBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Knee, Label.BackgroundProperty, kneeBgBinding);
                #endregion
            }
        }

        /// <summary>
        /// 基準値カメラ番号変更イベント
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var ctrl = (MsuOverviewKneeHeaderControl)obj;

            // Reads the property's current value rather than args.NewValue; inside this callback
            // both hold the same number.
            var basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);

            // Skips SetBasisValue when the number is already stored, which is the case during
            // Uninitialize.
            if (ctrl.m_basisCameraNo != basisCameraNo)
            {
                // カメラ番号
                ctrl.m_basisCameraNo = basisCameraNo;
                ctrl.SetBasisValue();
            }
        }

        /// <summary>
        /// 基準値をパネルにセットする
        /// </summary>
        /// <param name="gi"></param>
        private void SetBasisValue(int? gi = null)
        {
            // Only the cell whose camera is the basis camera pushes its value. Example: with basis
            // camera 3, the cell with CameraNo 3 copies its text, while cells 0 to 2 do nothing.
            if (m_panel != null && this.m_basisCameraNo == this.m_cameraNo)
            {
                // gi is null after a basis camera change and equals KneeValue's index when called
                // from the KneeValue callback; any other index is ignored.
                if ((gi == null) || ((gi != null) && (gi == KneeValueProperty.GlobalIndex)))
                {
                    // The cast requires the panel given to Initialize to be a
                    // MsuOverviewKneeHeaderPanelControl; any other IOverviewPanel raises
                    // InvalidCastException here.
                    var p = (MsuOverviewKneeHeaderPanelControl)this.m_panel;
                    // This is the value that the foreground bindings read back from the panel as
                    // BasisValueKnee.
                    p.BasisValueKnee = (string)this.Knee.Content;
                }
            }
        }

        /// <summary>
        /// 選択カメラ番号変更イベント
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var ctrl = (MsuOverviewKneeHeaderControl)obj;

            var selectCameraNo = (int)obj.GetValue(SelectCameraNoProperty);

            ctrl.SetSelectCameraNo(selectCameraNo);
        }

        /// <summary>
        /// 選択カメラ番号をセットする
        /// </summary>
        /// <param name="selectCameraNo"></param>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // Skips the resource lookup and recolouring when the selection has not changed.
            if (m_selectCameraNo != selectCameraNo)
            {
                m_selectCameraNo = selectCameraNo;

                // Example: selected camera 2 with CameraNo 2 gives a brushSceneComp border, while
                // any other camera gets brushSceneNormalCellBg; FindResource throws if a key is
                // not found.
                if (m_selectCameraNo == this.CameraNo)
                {
                    Knee.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    Knee.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// マウス左ボタン押し上げ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.FireClicked();
            // Marking the preview event handled stops the bubbling MouseLeftButtonUp from reaching
            // ordinary handlers, so the click is reported only through the callback.
            e.Handled = true;
        }

        /// <summary>
        /// クリックイベントデリゲート
        /// </summary>
        event ClickDelegate m_clicked;

        #endregion //IOverviewCtrl メンバー

        public MsuOverviewKneeHeaderControl()
        {
            // Builds the Knee label used throughout; no data is bound until Initialize.
            InitializeComponent();
        }
    }
}
