/*
 * Shows one camera's skin-detail on/off state as a label in an overview header, and colours that
 * label by its relation to a basis camera and a selected camera. Initialize takes a data library
 * and a containing panel, binds the panel's basis and selected camera numbers into dependency
 * properties, and binds the label to that camera's entry in the library's value array. When this
 * camera is the basis camera, every change to the label text is copied back to the panel's
 * BasisValueSkinDetail. Uninitialize clears the references and bindings and resets the camera
 * number. Clicks go to one registered callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Media;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewSkinDetailHeaderControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewSkinDetailHeaderControl : UserControl, IOverviewCtrl
    {
        #region Dependency Property
        /// <summary>
        /// Bound one-way to the panel's BasisCameraNo in Initialize; the default of -1 matches the
        /// cached field, so the callback only runs once the panel supplies a real camera number.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewSkinDetailHeaderControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));
        /// <summary>
        /// Bound one-way to the panel's SelectCameraNo; each change is passed to SetSelectCameraNo,
        /// which updates the label border.
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty =
            DependencyProperty.Register("SelectCameraNo", typeof(int), typeof(MsuOverviewSkinDetailHeaderControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectCameraNoChanged)));
        /// <summary>
        /// Bound to the label's Content, so every text change runs SetBasisValue. It passes this
        /// property's own GlobalIndex, which passes the index check in SetBasisValue.
        /// </summary>
        public static readonly DependencyProperty SkinDetailValueProperty =
            DependencyProperty.Register("SkinDetailValue", typeof(string), typeof(MsuOverviewSkinDetailHeaderControl),
                new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj,args)=>
                {
                    ((MsuOverviewSkinDetailHeaderControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        #endregion

        #region OverviewIFの継承
        public OverviewId PanelId
        {
            get
            {
                return Common.OverviewIF.OverviewId.PI_OVERVIEW_SKIN_DETAIL;
            }
        }
        /// <summary>
        /// Must be set before Initialize: the foreground converter parameter and the data bindings
        /// in SetBindingToData read the number at that point, and a negative value skips the data
        /// bindings.
        /// </summary>
        public int CameraNo
        {
            get
            {
                return this.m_cameraNo;
            }
            set
            {
                this.m_cameraNo = value;
            }
        }
        /// <summary>
        /// Returns the cached copy kept by OnBasisCameraNoChanged, not the bound dependency
        /// property value.
        /// </summary>
        public int BasisCameraNo
        {
            get
            {
                return this.m_basisCameraNo;
            }
        }
        /// <summary>
        /// Guards Initialize and Uninitialize so that a repeated call to either one does nothing.
        /// </summary>
        public bool IsInitializedControl
        {
            get;
            internal set;
        }
        public bool Visible
        {
            get
            {
                return (this.Visibility == Visibility.Visible);
            }
            set
            {
                // Hidden keeps the control's layout space; only Visible counts as visible in the
                // getter.
                if (value)
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Visibility = Visibility.Hidden;
                }
            }
        }
        #endregion

        #region Member
        //カメラ番号
        private int m_cameraNo       = -1;
        //比較対象
        private int m_basisCameraNo  = -1;
        //Selected
        private int m_selectCameraNo = -1;

        //CNA Class Library。
        private Cnalib m_cna;

        //クリックイベント
        private event ClickDelegate m_clicked;

        //アウトライン出力先のコンテナ
        private IOverviewPanel m_panel;
        #endregion

        public MsuOverviewSkinDetailHeaderControl()
        {
            InitializeComponent();
        }

        //初期化
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // The panel must be a MsuOverviewSkinDetailHeaderPanelControl, because SetBasisValue
            // casts it to that type to write the basis value.
            if (!IsInitializedControl)
            {
                // インスタンスの保存
                m_cna = cna;
                m_panel = panel;

                Binding bindBasisCameraNo = new Binding("BasisCameraNo");
                bindBasisCameraNo.Source = m_panel;
                bindBasisCameraNo.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BasisCameraNoProperty, bindBasisCameraNo);

                Binding bindSelectCameraNo = new Binding("SelectCameraNo");
                bindSelectCameraNo.Source = m_panel;
                bindSelectCameraNo.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, SelectCameraNoProperty, bindSelectCameraNo);

                #region 文字色（前景色コントロールプロパティ）
                // The foreground is recomputed whenever the label text, the panel's basis value or
                // the panel's basis camera changes. This camera's number is fixed as the converter
                // parameter at this point.
                MultiBinding bindForegroundSkinDetail = new MultiBinding();
                bindForegroundSkinDetail.Bindings.Add(new Binding("Content") {Source=SkinDetail,Mode=BindingMode.OneWay});
                bindForegroundSkinDetail.Bindings.Add(new Binding("BasisValueSkinDetail") {Source=m_panel,Mode=BindingMode.OneWay});
                bindForegroundSkinDetail.Bindings.Add(new Binding("BasisCameraNo") {Source=m_panel,Mode=BindingMode.OneWay});
                bindForegroundSkinDetail.ConverterParameter = this.CameraNo;
                bindForegroundSkinDetail.Converter = new OverviewContentForegroundConverter();
                bindForegroundSkinDetail.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.SkinDetail,Label.ForegroundProperty,bindForegroundSkinDetail);
                #endregion

                #region スキン差異
                // Connects SkinDetailValue to the label text. Whenever the text changes,
                // SetBasisValue can push it to the panel.
                Binding bindingSkinDetailValue = new Binding("Content")
                {
                    Source = this.SkinDetail,
                    Mode = BindingMode.OneWay,
                };
                BindingOperations.SetBinding(this, SkinDetailValueProperty, bindingSkinDetailValue);
                #endregion

                //コントロールデータと接続
                SetBindingToData();

                //初期化が完了
                IsInitializedControl = true;
            }
        }

        //解放
        public void Uninitialize()
        {
            // The fields are cleared before SetBindingToData runs. With the camera number at -1
            // and the library null, that call only removes the label's content and background
            // bindings and adds no new ones.
            if (IsInitializedControl)
            {
                // インスタンスの解放
                m_clicked = null;
                m_cna = null;
                m_panel = null;
                // Resetting the cache lets the next Initialize trigger SetBasisValue again when
                // the panel's basis camera arrives, even if it is the same number as before.
                m_basisCameraNo = -1;

                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, SelectCameraNoProperty);
                }
                m_cameraNo = -1;
                if (BindingOperations.IsDataBound(this.SkinDetail, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.SkinDetail, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this,SkinDetailValueProperty))
                {
                    BindingOperations.ClearBinding(this,SkinDetailValueProperty);
                }

                //コントロールデータとの接続を切る
                SetBindingToData();

                //初期化を切る
                IsInitializedControl = false;
            }
        }

        #region コールバック登録
        /// <summary>
        /// Only one callback is kept; a second call replaces the first.
        /// </summary>
        public void SetClickCallback(ClickDelegate clicked)
        {
            m_clicked = clicked;
        }
        #endregion

        #region コールバック実行
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }
        #endregion

        #region バインド
        /// <summary>
        /// Clears the existing content and background bindings first, so calling it again never
        /// stacks bindings. New bindings are made only when a camera number and a library are
        /// present.
        /// </summary>
        private void SetBindingToData()
        {
            if (BindingOperations.IsDataBound(this.SkinDetail, ContentProperty))
            {
                BindingOperations.ClearBinding(this.SkinDetail, ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.SkinDetail, BackgroundProperty))
            {
                BindingOperations.ClearBinding(this.SkinDetail, BackgroundProperty);
            }

            if (m_cameraNo >= 0 && m_cna != null)
            {
                // The text comes from this camera's SkindetailSkinDetailOn value through a
                // converter with the parameter true. For example, camera 2 binds to
                // CnaValueArray[2].
                Binding bindText = new Binding("SkindetailSkinDetailOn");
                bindText.Source = m_cna.CnaValueArray[m_cameraNo];
                bindText.Mode = BindingMode.OneWay;
                bindText.Converter = new CnaBoolValueToOverviewCloseStirngConverter();
                bindText.ConverterParameter = true;
                BindingOperations.SetBinding(this.SkinDetail, ContentProperty, bindText);

                // The background depends on this camera's Connect, ReservePanelActive and Parallel
                // values together with the panel's selected camera. A change to any one of them
                // recomputes the background.
                MultiBinding bindBackground = new MultiBinding();
                bindBackground.Bindings.Add(
                    new Binding("Connect") {Source=m_cna.CnaValueArray[m_cameraNo],Mode=BindingMode.OneWay});
                bindBackground.Bindings.Add(
                    new Binding("ReservePanelActive") {Source=m_cna.CnaValueArray[m_cameraNo],Mode=BindingMode.OneWay});
                bindBackground.Bindings.Add(
                    new Binding("Parallel"){Source=m_cna.CnaValueArray[m_cameraNo],Mode=BindingMode.OneWay});
                bindBackground.Bindings.Add(
                    new Binding("SelectCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                bindBackground.ConverterParameter = m_cameraNo;
                bindBackground.Converter = new OverviewContentBackgroundConverter();
                bindBackground.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.SkinDetail, BackgroundProperty, bindBackground);
            }
        }
        #endregion

        #region プロパティのコールバック
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewSkinDetailHeaderControl ctrl = (MsuOverviewSkinDetailHeaderControl)obj;
            // Reads the new bound value and compares it with the cache. SetBasisValue runs only
            // when the number really changes, for example from -1 to 2.
            int basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
            if (ctrl.m_basisCameraNo != basisCameraNo)
            {
                ctrl.m_basisCameraNo = basisCameraNo;
                ctrl.SetBasisValue();
            }
        }
        /// <summary>
        /// gi is null when the basis camera changes, or the SkinDetailValue index when the label
        /// text changes. Either way, nothing is written unless a panel is set.
        /// </summary>
        private void SetBasisValue(int? gi = null)
        {
            if (m_panel != null)
            {
                // Only the basis camera publishes its text. For example, if the basis is 2 and
                // this camera is 2, the current label text becomes the panel's
                // BasisValueSkinDetail; camera 3 writes nothing.
                if (m_basisCameraNo == m_cameraNo)
                {
                    if ((gi != null) && (gi == SkinDetailValueProperty.GlobalIndex) ||
                        gi == null)
                    {
                        ((MsuOverviewSkinDetailHeaderPanelControl)m_panel).BasisValueSkinDetail = (string)this.SkinDetail.Content;
                    }
                }
            }
        }

        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewSkinDetailHeaderControl ctrl = (MsuOverviewSkinDetailHeaderControl)obj;
            int selectCameraNo = (int)obj.GetValue(SelectCameraNoProperty);
            ctrl.SetSelectCameraNo(selectCameraNo);
        }
        /// <summary>
        /// The cached number stops repeated values from reassigning the border brush.
        /// Application.Current.FindResource throws if either brush key is missing from the
        /// application resources.
        /// </summary>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            if (m_selectCameraNo != selectCameraNo)
            {
                m_selectCameraNo = selectCameraNo;
                // For example, if camera 2 is selected, control 2 gets the brushSceneComp border
                // and every other control gets brushSceneNormalCellBg.
                if (m_selectCameraNo == this.CameraNo)
                {
                    this.SkinDetail.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    this.SkinDetail.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        #endregion

        #region コントロールのイベント
        /// <summary>
        /// This is the Preview (tunnelling) event, so the click is handled here before any child
        /// control sees the button release.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.FireClicked();
            // Marking the event handled stops the matching bubbling MouseLeftButtonUp from being
            // raised after the callback has run.
            e.Handled = true;
        }
        #endregion
    }
}
