/*
 * Shows one camera's cross-color reduction state as a Label whose text and background are bound to
 * that camera's entry in the Cnalib value array, and whose text colour is bound to the panel's
 * reference value and reference camera. The panel's BasisCameraNo and SelectCameraNo reach the
 * control through two dependency properties, and the Label's Content is mirrored into a third.
 * When this camera is the reference camera, the mirrored Content is written back into the panel's
 * BasisValueCrossColorReduce, so the other cells can compare against it. CameraNo must be set
 * before Initialize. Uninitialize removes every binding and drops the Cnalib and panel references.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewCrossColorReduceHeaderControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewCrossColorReduceHeaderControl : UserControl, IOverviewCtrl
    {
        /// <summary>
        /// Source of the per-camera values. SetBindingToData binds nothing while it is null.
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// Panel that supplies the reference and selected camera numbers and takes the reference
        /// value back. It is null before Initialize and after Uninitialize.
        /// </summary>
        private IOverviewPanel m_panel = null;

        /// <summary>
        /// Index into Cnalib.CnaValueArray for this cell. -1 means unset, and SetBindingToData then
        /// binds nothing.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Last BasisCameraNo seen by OnBasisCameraNoChanged. SetBasisValue compares it with
        /// m_cameraNo.
        /// </summary>
        private int m_basisCameraNo = -1;
        /// <summary>
        /// Last selected camera number applied to the border. SetSelectCameraNo uses it to skip
        /// repeated brush lookups.
        /// </summary>
        private int m_selectCameraNo = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewCrossColorReduceHeaderControl()
        {
            InitializeComponent();
        }

        #region IOVerviewCtrl メンバ

        /// <summary>
        /// オーバビューID
        /// </summary>
        public OverviewId PanelId
        {
            // Fixed identifier for this control type, independent of the camera.
            get { return OverviewId.PI_OVERVIEW_CROSS_COLOR_REDUCE; }
        }

        /// <summary>
        /// カメラNo
        ///   0:K, 1:C, 2:M, 3:Y
        /// </summary>
        public int CameraNo
        {
            get { return m_cameraNo; }
            // Plain setter with no rebinding, so a change after Initialize does not reach the
            // existing bindings or the converter parameters.
            set { m_cameraNo = value; }
        }

        /// <summary>
        /// 基準カメラNo
        ///   0:K, 1:C, 2:M, 3:Y
        /// </summary>
        public int BasisCameraNo
        {
            // Read-only mirror of BasisCameraNoProperty, filled only by OnBasisCameraNoChanged.
            get { return m_basisCameraNo; }
        }

        /// <summary>
        /// 初期化済みかどうか
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// 表示/非表示をセット/取得する
        /// </summary>
        public bool Visible
        {
            set
            {
                // Collapsed rather than Hidden, so a hidden cell takes no layout space.
                this.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
            get
            {
                return this.Visibility == Visibility.Visible ? true : false;
            }
        }

        /// <summary>
        /// 初期化を行う
        /// </summary>
        /// <param name="cna">Cnalibインスタンス</param>
        /// <param name="panel">MsuOverviewCrosscolorheaderpanelcontrol</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // A second call does nothing. To switch to another Cnalib or panel, Uninitialize must
            // run first.
            if (IsInitializedControl == false)
            {
                //-----------------------------------------------
                // 初期値設定
                //-----------------------------------------------
                m_cna = cna;
                // Must be stored before the bindings below, because they all use m_panel as their
                // source.
                m_panel = panel;

                //-----------------------------------------------
                // 基準カメラNoのバインディング
                //-----------------------------------------------
                Binding basisCameraNobind = new Binding("BasisCameraNo");
                basisCameraNobind.Source = m_panel;
                basisCameraNobind.Mode = BindingMode.OneWay;
                // Binding can fire OnBasisCameraNoChanged at once if the panel's value is not -1.
                // Content is not bound yet at that point, so the value reaches the panel only
                // later, through CrossColorReduceValueProperty.
                BindingOperations.SetBinding(this, MsuOverviewCrossColorReduceHeaderControl.BasisCameraNoProperty, basisCameraNobind);

                //-----------------------------------------------
                // 選択カメラNoのバインディング
                //-----------------------------------------------
                Binding selectCameraNobind = new Binding("SelectCameraNo");
                selectCameraNobind.Source = m_panel;
                selectCameraNobind.Mode = BindingMode.OneWay;
                // Binding fires SetSelectCameraNo at once if the panel already has a selected
                // camera, which sets the initial border brush.
                BindingOperations.SetBinding(this, MsuOverviewCrossColorReduceHeaderControl.SelectCameraNoProperty, selectCameraNobind);

                // Text colour depends on three inputs: this cell's own text, the panel's reference
                // text and the panel's reference camera. The converter runs again whenever any of
                // them changes.
                MultiBinding mb = new MultiBinding();
                mb.Bindings.Add(new Binding
                {
                    Source = CrossColorReduce,
                    Path = new PropertyPath("Content"),
                    Mode = BindingMode.OneWay
                });

                mb.Bindings.Add(new Binding
                {
                    Source = m_panel,
                    Path = new PropertyPath("BasisValueCrossColorReduce"),
                    Mode = BindingMode.OneWay
                });

                mb.Bindings.Add(new Binding
                {
                    Source = m_panel,
                    Path = new PropertyPath("BasisCameraNo"),
                    Mode = BindingMode.OneWay
                });

                // Copies the current camera number into the parameter. A later change to CameraNo
                // does not update this binding.
                mb.ConverterParameter = this.CameraNo;
                mb.Converter = new OverviewContentForegroundConverter();
                mb.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.CrossColorReduce, Label.ForegroundProperty, mb);

                //-----------------------------------------------
                // 表示値のバインディング
                //-----------------------------------------------
                Binding cfBind = new Binding("Content");
                cfBind.Source = this.CrossColorReduce;
                cfBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewCrossColorReduceHeaderControl.CrossColorReduceValueProperty, cfBind);

                // Runs last, so the Content binding it creates triggers the mirror above and the
                // first SetBasisValue.
                SetBindingToData();
                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// 後始末を行う
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing unless Initialize has completed, so calling it twice is harmless.
            if (IsInitializedControl == true)
            {
                // 各種メンバの初期化
                m_clicked = null;
                m_cna = null;
                m_panel = null;
                // Reset before the BasisCameraNo binding is cleared. When the property falls back
                // to -1, OnBasisCameraNoChanged then finds no change and skips SetBasisValue.
                m_basisCameraNo = -1;

                // バインディングの破棄
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, SelectCameraNoProperty);
                }
                m_cameraNo = -1;
                if (BindingOperations.IsDataBound(this.CrossColorReduce, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.CrossColorReduce, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, CrossColorReduceValueProperty))
                {
                    BindingOperations.ClearBinding(this, CrossColorReduceValueProperty);
                }
                // Runs after m_cna is nulled, so it only removes the Content and Background
                // bindings and creates none.
                SetBindingToData();
                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリック時のコールバックを設定する
        /// </summary>
        /// <param name="clicked">{MsuOverviewWindow}.clicked</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Assigning to the event field from inside the class replaces any earlier callback
            // instead of adding to it.
            m_clicked = clicked;
        }

        #endregion //IOverviewCtrl メンバ


        #region ClickEvent

        /// <summary>
        /// 選択枠表示を切りかえて
        /// 選択状態にする
        /// この時点で選択カメラ番号は自カメラ番号
        /// </summary>
        private event ClickDelegate m_clicked;


        /// <summary>
        /// 選択状態通知
        /// </summary>
        private void FireClicked()
        {
            // With no callback set, a click has no effect.
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }

        #endregion //ClickEvent

        #region SetBinding

        /// <summary>
        /// 表示データのバインディング設定
        /// </summary>
        private void SetBindingToData()
        {
            // Existing bindings are cleared first, so repeated calls never stack bindings on the
            // Label.
            if (BindingOperations.IsDataBound(this.CrossColorReduce, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.CrossColorReduce, Label.ContentProperty);
            }

            if (BindingOperations.IsDataBound(this.CrossColorReduce, Label.BackgroundProperty))
            {
                BindingOperations.ClearBinding(this.CrossColorReduce, Label.BackgroundProperty);
            }

            // Both conditions are needed because the bindings index CnaValueArray with m_cameraNo.
            // The value must also be within that array's bounds.
            if (m_cameraNo >= 0 && m_cna != null)
            {
                Binding onCount = new Binding();
                // Text follows this camera's CrossColorReduceOn flag through the converter, with
                // true as its parameter.
                onCount.Source = m_cna.CnaValueArray[m_cameraNo];
                onCount.Path = new PropertyPath("CrossColorReduceOn");
                onCount.Mode = BindingMode.OneWay;
                onCount.Converter = new CnaBoolValueToOverviewCloseStirngConverter();
                onCount.ConverterParameter = true;
                BindingOperations.SetBinding(this.CrossColorReduce, Label.ContentProperty, onCount);

                //-----------------------------------------------
                // 背景色アニメーション
                //-----------------------------------------------
                MultiBinding mb = new MultiBinding();
                mb.Bindings.Add(new Binding
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Path = new PropertyPath("Connect"),
                    Mode = BindingMode.OneWay
                });

                mb.Bindings.Add(new Binding
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Path = new PropertyPath("ReservePanelActive"),
                    Mode = BindingMode.OneWay
                });

                mb.Bindings.Add(new Binding
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Path = new PropertyPath("Parallel"),
                    Mode = BindingMode.OneWay
                });

                mb.Bindings.Add(new Binding
                {
                    Source = m_panel,
                    Path = new PropertyPath("SelectCameraNo"),
                    Mode = BindingMode.OneWay
                });

                mb.ConverterParameter = CameraNo;
                mb.Converter = new OverviewContentBackgroundConverter();
                mb.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.CrossColorReduce, Label.BackgroundProperty, mb);
            }
        }

        #endregion //SetBinding

        #region CallBack

        /// <summary>
        /// 基準カメラNo変更時のコールバック
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The callback is registered only on this type, so the cast matches the owning
            // control.
            MsuOverviewCrossColorReduceHeaderControl ui = (MsuOverviewCrossColorReduceHeaderControl)obj;
            int value = (int)obj.GetValue(BasisCameraNoProperty);
            // Guards against repeats. For example, after Uninitialize sets m_basisCameraNo to -1,
            // clearing the binding back to its default of -1 is not treated as a change.
            if (ui.m_basisCameraNo != value)
            {
                ui.m_basisCameraNo = value;
                ui.SetBasisValue();
            }
        }

        /// <summary>
        /// Called with no argument when the reference camera changes, and with
        /// CrossColorReduceValueProperty.GlobalIndex when the mirrored Content changes. Either way,
        /// only the reference camera's cell writes.
        /// </summary>
        private void SetBasisValue(int? gi = null)
        {
            // Example: with CameraNo 1 and BasisCameraNo 1, this cell's text becomes the panel's
            // reference value. With BasisCameraNo 0, it writes nothing.
            if ((m_panel != null) && (m_basisCameraNo == m_cameraNo))
            {
                // The cast below requires m_panel to be a
                // MsuOverviewCrossColorReduceHeaderPanelControl, and Content to be a string or
                // null.
                if (!gi.HasValue || (gi == CrossColorReduceValueProperty.GlobalIndex))
                {
                    ((MsuOverviewCrossColorReduceHeaderPanelControl)m_panel).BasisValueCrossColorReduce = (string)this.CrossColorReduce.Content;
                }
            }
        }

        /// <summary>
        /// 選択カメラNo変更時のコールバック
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewCrossColorReduceHeaderControl ui = (MsuOverviewCrossColorReduceHeaderControl)obj;
            // Reads the new value from the property and applies it to the border.
            int value = (int)obj.GetValue(SelectCameraNoProperty);
            ui.SetSelectCameraNo(value);
        }

        /// <summary>
        /// 選択カメラNo変更時のコールバックメソッド
        /// </summary>
        /// <param name="selectCameraNo"></param>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // Example: with CameraNo 2, a SelectCameraNo of 2 sets brushSceneComp, and a later 0
            // sets brushSceneNormalCellBg. Both resources must exist in the application resources,
            // because FindResource throws when a key is missing.
            if (m_selectCameraNo != selectCameraNo)
            {
                m_selectCameraNo = selectCameraNo;
                if (m_selectCameraNo == CameraNo)
                {
                    CrossColorReduce.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    CrossColorReduce.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        #endregion //CallBack

        #region Controlイベント

        // MouseLeftButtonDownのイベントと通常のSystemWin32::HookクラスのMouseHookが動作して
        // MouseLeftButtonUp → MouseLeftButtonDown → MouseLeftButtonUp となりクリックが2回動作するようなっているので
        // PreviewMouseLeftButtonUpに変更する
        private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // 選択枠表示切り替え＆選択状態にする
            FireClicked();
            // Marking the tunnelling event as handled keeps the bubbling MouseLeftButtonUp and
            // ordinary handlers from reacting to the same release.
            e.Handled = true;
        }
        #endregion //Controlイベント

        #region 依存性プロパティ

        /// <summary>
        /// 基準カメラNo
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewCrossColorReduceHeaderControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));

        /// <summary>
        /// 選択カメラNo
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty =
            DependencyProperty.Register("SelectCameraNo", typeof(int), typeof(MsuOverviewCrossColorReduceHeaderControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectCameraNoChanged)));

        /// <summary>
        /// クロス色低減
        /// </summary>
        public static readonly DependencyProperty CrossColorReduceValueProperty =
            DependencyProperty.Register(
                "CrossColorReduceValue", typeof(string), typeof(MsuOverviewCrossColorReduceHeaderControl),
                new PropertyMetadata(string.Empty,
                    (obj, args) => { ((MsuOverviewCrossColorReduceHeaderControl)obj).SetBasisValue(args.Property.GlobalIndex); }));
        #endregion //依存性プロパティ

    }
}
