/*
 * Shows one camera's gamma on/off state as a header cell in an absolute overview panel, and keeps
 * the panel's basis gamma value in step with it. Initialize stores the Cnalib source and the
 * panel, then binds BasisCameraNo and SelectCameraNo from the panel. It also colours the Gamma
 * label's text by comparing its content with the panel's basis value, mirrors the label content
 * into GammaValue, and binds content and background to this camera's entry in CnaValueArray. When
 * this camera is the basis camera, a change to its label content or to the basis camera number
 * writes the content back into the panel's BasisValueGamma. CameraNo must be set before
 * Initialize, and Uninitialize removes the bindings so the control can be initialized again.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Telririx.Controls.MsuOverviewAbsolute {

    public partial class MsuOverviewAbsoluteGammaHeaderControl : UserControl, IOverviewCtrl
    {
        #region メンバ変数
        /// <summary>
        /// Index of this control's camera into CnaValueArray; -1 means unassigned, which makes
        /// SetBindingToData skip binding.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Cached copy of the BasisCameraNo dependency property, compared with m_cameraNo in
        /// SetBasisValue; kept separately so the change callback can ignore repeated values.
        /// </summary>
        private int m_basisCameraNo = -1;
        /// <summary>
        /// Last applied select camera number, so the border brush is only looked up again when the
        /// value actually changes.
        /// </summary>
        private int m_selectCameraNo = -1;
        private Cnalib m_cna = null;
        private IOverviewPanel m_panel = null;

        #endregion

        #region イベント
        /// <summary>
        /// Single callback set by SetClickCallback; a new assignment replaces any earlier one.
        /// </summary>
        private event ClickDelegate m_clicked = null;

        #endregion

        #region DependencyProperty

        /// <summary>
        /// Fed one-way from the panel's BasisCameraNo in Initialize; its callback refreshes
        /// m_basisCameraNo.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewAbsoluteGammaHeaderControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));

        public static readonly DependencyProperty SelectCameraNoProperty =
            DependencyProperty.Register("SelectCameraNo", typeof(int), typeof(MsuOverviewAbsoluteGammaHeaderControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectCameraNoChanged)));

        /// <summary>
        /// Bound one-way to the Gamma label's Content, so each content change runs SetBasisValue
        /// with this property's GlobalIndex, letting the basis camera push its new value to the
        /// panel.
        /// </summary>
        public static readonly DependencyProperty GammaValueProperty =
            DependencyProperty.Register(
                "GammaValue",
                typeof(string),
                typeof(MsuOverviewAbsoluteGammaHeaderControl),
                new PropertyMetadata(string.Empty, (obj, args) =>
                {
                    ((MsuOverviewAbsoluteGammaHeaderControl)obj).SetBasisValue(args.Property.GlobalIndex);
                }));
        #endregion

        #region プロパティ
        public OverviewId PanelId
        {
            get
            {
                return OverviewId.PI_OVERVIEW_GAMMA;
            }
        }

        public int CameraNo
        {
            get
            {
                return m_cameraNo;
            }
            set
            {
                m_cameraNo = value;
            }
        }

        /// <summary>
        /// Returns the cached field rather than the dependency property, so it reads -1 after
        /// Uninitialize.
        /// </summary>
        public int BasisCameraNo
        {
            get
            {
                return m_basisCameraNo;
            }
        }

        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// False collapses the control, so unlike Hidden it also gives up its layout space.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.Visibility == Visibility.Visible;
            }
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
        #endregion


        #region コンストラクタ/デストラクタ
        public MsuOverviewAbsoluteGammaHeaderControl()
        {
            InitializeComponent();
        }
        #endregion


        #region パブリックメソッド
        /// <summary>
        /// Runs once until Uninitialize; repeated calls do nothing. CameraNo must already be set,
        /// because it is copied into converter parameters here and used as the array index in
        /// SetBindingToData.
        /// </summary>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            if (!IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;

                Binding bindingBCN = new Binding("BasisCameraNo");
                bindingBCN.Source = m_panel;
                bindingBCN.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BasisCameraNoProperty, bindingBCN);

                Binding bindingSCN = new Binding("SelectCameraNo");
                bindingSCN.Source = m_panel;
                bindingSCN.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, SelectCameraNoProperty, bindingSCN);

                // CameraNo is copied into ConverterParameter at this point, so a later CameraNo
                // change does not reach this converter until the control is re-initialized.
                MultiBinding bindingForeground = new MultiBinding();
                bindingForeground.Bindings.Add(new Binding("Content") { Source = this.Gamma, Mode = BindingMode.OneWay });
                bindingForeground.Bindings.Add(new Binding("BasisValueGamma") { Source = this.m_panel, Mode = BindingMode.OneWay });
                bindingForeground.Bindings.Add(new Binding("BasisCameraNo") { Source = this.m_panel, Mode = BindingMode.OneWay });
                bindingForeground.ConverterParameter = this.CameraNo;
                bindingForeground.Converter = new OverviewAbsoluteContentForegroundConverter();
                bindingForeground.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Gamma, Label.ForegroundProperty, bindingForeground);

                Binding bindingGammaValue = new Binding("Content");
                bindingGammaValue.Source = this.Gamma;
                bindingGammaValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, GammaValueProperty, bindingGammaValue);

                SetBindingToData();

                IsInitializedControl = true;
            }
        }

        public void Uninitialize()
        {
            if (IsInitializedControl)
            {
                // The panel is dropped before the bindings are cleared: clearing GammaValue
                // reverts it to an empty string and fires SetBasisValue, which then finds m_panel
                // null and writes nothing into the panel.
                m_clicked = null;
                m_cna = null;
                m_panel = null;

                // Reset before the BasisCameraNo binding is cleared; the property falls back to
                // its default -1, so the callback sees no change and skips SetBasisValue.
                m_basisCameraNo = -1;

                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                // Cleared while m_cameraNo still holds the camera, so if the value reverts to -1
                // the border returns to the normal brush.
                if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, SelectCameraNoProperty);
                }
                m_cameraNo = -1;
                if (BindingOperations.IsDataBound(this.Gamma, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Gamma, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, GammaValueProperty))
                {
                    BindingOperations.ClearBinding(this, GammaValueProperty);
                }

                // With m_cameraNo at -1 and m_cna null, this call only removes the Content and
                // Background bindings.
                SetBindingToData();

                IsInitializedControl = false;
            }
        }

        public void SetClickCallback(ClickDelegate clicked)
        {
            m_clicked = clicked;
        }
        #endregion


        #region プライベートメソッド

        /// <summary>
        /// バインディングの再設定
        /// </summary>
        private void SetBindingToData()
        {
            if (BindingOperations.IsDataBound(this.Gamma, ContentProperty))
            {
                // Contentプロパティのバインディング削除
                BindingOperations.ClearBinding(this.Gamma, ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Gamma, BackgroundProperty))
            {
                // Backgroundプロパティのバインディング削除
                BindingOperations.ClearBinding(this.Gamma, BackgroundProperty);
            }
            // Only the lower bound of CameraNo is checked; it must also be a valid index into
            // CnaValueArray.
            if ((this.CameraNo >= 0) && (m_cna != null))
            {
                // ContentプロパティにGammaOn信号の値を更新するバインディングをかける
                // データが無い場合のみ×を表示する
                Binding bindingGamma = new Binding("GammaOn")
                {
                    Source = m_cna.CnaValueArray[this.CameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaBoolValueToOverviewCloseStirngConverter(),
                    ConverterParameter = false
                };
                BindingOperations.SetBinding(this.Gamma, ContentProperty, bindingGamma);

                // バインディング対象の接続チャンネル、リザーブパネル、パラレル情報、セレクトカメラ
                MultiBinding backgroundBinding = new MultiBinding();
                backgroundBinding.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[this.CameraNo], Mode = BindingMode.OneWay });
                backgroundBinding.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[this.CameraNo], Mode = BindingMode.OneWay });
                backgroundBinding.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[this.CameraNo], Mode = BindingMode.OneWay });
                backgroundBinding.Bindings.Add(new Binding("SelectCameraNo") { Source = m_panel , Mode = BindingMode.OneWay });
                backgroundBinding.ConverterParameter = this.CameraNo;
                // The converter weighs connection, reserve panel, parallel state and the panel's
                // select camera against this camera number to pick the cell background.
                backgroundBinding.Converter = new OverviewContentBackgroundConverter();
                backgroundBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Gamma, BackgroundProperty, backgroundBinding);
            }
        }

        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewAbsoluteGammaHeaderControl control = (MsuOverviewAbsoluteGammaHeaderControl)obj;
            // Reads the current value through GetValue, which matches args.NewValue at this point.
            int basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
            if (control.m_basisCameraNo != basisCameraNo)
            {
                // 基準カメラ番号の更新
                control.m_basisCameraNo = basisCameraNo;

                // 基準値にセット
                control.SetBasisValue();
            }
        }

        /// <summary>
        /// gi is null when called after a basis camera change, and equals
        /// GammaValueProperty.GlobalIndex when called from the GammaValue callback, so both callers
        /// pass the check. The cast requires the panel to be a
        /// MsuOverviewAbsoluteGammaHeaderPanelControl. Example: with basis camera 2, the control
        /// for camera 2 copies its new content into BasisValueGamma, while the control for camera 3
        /// does nothing.
        /// </summary>
        private void SetBasisValue(int? gi = null)
        {
            // 基準値の更新
            if (m_panel != null)
            {
                // カメラ
                if (this.m_basisCameraNo == this.m_cameraNo)
                {
                    // 自カメラが基準時
                    // 呼び出し元がGammaValue以外のトリガーの場合はセットしない
                    if (!gi.HasValue || (gi == MsuOverviewAbsoluteGammaHeaderControl.GammaValueProperty.GlobalIndex))
                    {
                        ((MsuOverviewAbsoluteGammaHeaderPanelControl)this.m_panel).BasisValueGamma = (string)this.Gamma.Content;
                    }
                }
            }

        }

        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewAbsoluteGammaHeaderControl control = (MsuOverviewAbsoluteGammaHeaderControl)obj;
            int selectCameraNo = (int)obj.GetValue(SelectCameraNoProperty);

            control.SetSelectCameraNo(selectCameraNo);
        }

        /// <summary>
        /// Example: if the select camera changes from 1 to 2, camera 2's control gets
        /// brushSceneComp and every other control reapplies the normal brush. FindResource throws
        /// if either key is missing from the application resources.
        /// </summary>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            if (this.m_selectCameraNo != selectCameraNo)
            {
                this.m_selectCameraNo = selectCameraNo;

                if (this.m_selectCameraNo == this.CameraNo)
                {
                    // 自身のカメラ番号とセレクトカメラ番号が同じ場合にボーダーの色を緑色に変更する
                    Gamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    // カメラセルの境界線の色ブラシ・・・通常
                    Gamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");

                }
            }
        }

        #endregion


        #region イベントハンドラ
        /// <summary>
        /// Marking the tunnelling event handled also marks its paired bubbling MouseLeftButtonUp,
        /// so ordinary handlers on this control and its children do not receive the release.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // イベント発火
            this.FireClicked();
            e.Handled = true;
        }

        /// <summary>
        /// Passes this control to the callback so a listener can identify which camera cell was
        /// clicked; nothing happens when no callback was set.
        /// </summary>
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }

        #endregion
    }
}
