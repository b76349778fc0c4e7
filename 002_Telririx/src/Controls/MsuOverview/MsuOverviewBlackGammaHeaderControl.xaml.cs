/*
 * Shows one camera's value in a label and keeps the parent panel's reference-camera value in step
 * with it. Initialize stores the library and panel, mirrors the panel's BasisCameraNo and
 * SelectCameraNo into dependency properties, binds the label's foreground, and then binds its
 * content and background to the camera's entry in CnaValueArray. Every content change reaches
 * SetBasisValue, which writes the text into the panel only when this camera is the reference
 * camera. CameraNo must be set before Initialize, because the converters and the data source
 * capture it at that time. Uninitialize reverses this, and a left click is forwarded to the single
 * callback given to SetClickCallback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Media;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// Overview Header Control
    /// </summary>
    public partial class MsuOverviewBlackGammaHeaderControl : UserControl, IOverviewCtrl
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public MsuOverviewBlackGammaHeaderControl()
        {
            // Creates BlackGamma and BlackGammaBorder from the markup; Initialize and
            // SetBindingToData use BlackGamma, so this must run first.
            InitializeComponent();
        }

        #endregion // Constructor

        
        #region private field
        /// <summary>
        /// -1 means no camera is assigned; while it is negative, SetBindingToData clears the data
        /// bindings and binds nothing new.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// Set by Initialize and nulled by Uninitialize; SetBindingToData binds no camera data
        /// while it is null.
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// Source of every panel-side binding; SetBasisValue does nothing while this is null.
        /// </summary>
        private IOverviewPanel m_panel;
        
        #endregion // private field

        #region DependencyProperty
        /// <summary>
        /// Mirrors the panel's BasisCameraNo through a OneWay binding; the callback copies it into
        /// m_basisCameraNo. The default of -1 matches the field's initial value.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty
            = DependencyProperty.Register("BasisCameraNo",
                                           typeof(int),
                                          typeof(MsuOverviewBlackGammaHeaderControl),
                                          new PropertyMetadata(-1, OnBasisCameraNoChanged));

        /// <summary>
        /// Mirrors the panel's SelectCameraNo so the label's border brush can follow the selected
        /// camera.
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty
            = DependencyProperty.Register("SelectCameraNo",
                                           typeof(int),
                                          typeof(MsuOverviewBlackGammaHeaderControl),
                                          new PropertyMetadata(-1, OnSelectCameraNoChanged));

        /// <summary>
        /// Bound to the label's Content, so each new displayed value runs this callback with the
        /// property's GlobalIndex; SetBasisValue uses that index to tell this path apart from a
        /// reference-camera change.
        /// </summary>
        public static readonly DependencyProperty BlackGammaValueProperty
            = DependencyProperty.Register("BlackGamma", 
                                          typeof(string),
                                          typeof(MsuOverviewBlackGammaHeaderControl),
                                          new PropertyMetadata(String.Empty,
                                              (obj, args) => { (obj as MsuOverviewBlackGammaHeaderControl).SetBasisValue(args.Property.GlobalIndex); }));
        #endregion DependencyProperty

        #region IOverviewCtrl メンバ

        /// <summary>
        /// PanelId
        /// </summary>
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_BLACK_GAMMA; }
        }

        /// <summary>
        /// カメラ番号
        /// </summary>
        public int CameraNo
        {
            get { return m_cameraNo; }
            // Only stores the number; bindings made earlier keep the old camera until Uninitialize
            // and Initialize run again.
            set { m_cameraNo = value; }
        }

        /// <summary>
        /// 基準カメラ番号
        /// </summary>
        public int BasisCameraNo
        {
            // Read-only to callers; only OnBasisCameraNoChanged changes it, and Uninitialize
            // resets it.
            get { return m_basisCameraNo; }
        }
        private int m_basisCameraNo = -1;

        /// <summary>
        /// Last selected camera seen, so SetSelectCameraNo can skip repeated values.
        /// </summary>
        private int m_selectCameraNo = -1;

        /// <summary>
        /// 初期化済みプロパティ
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// 表示・非表示
        /// </summary>
        public bool Visible
        {
            get { return this.Visibility == Visibility.Visible; }
            set
            {
                if (value == true)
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
        /// 初期セットアップ
        /// </summary>
        /// <param name="cna">CnaClassライブラリインスタンス</param>
        /// <param name="panel">親パネルインスタンス</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // Makes repeat calls no-ops; the flag is set at the end whether or not this block ran.
            if (!IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;
                Binding bindSelectCamNo = new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay,
                };
                // Applying the binding reads the panel value at once; if it differs from -1,
                // OnBasisCameraNoChanged runs while m_panel is already set.
                BindingOperations.SetBinding(this, BasisCameraNoProperty, bindSelectCamNo);

                Binding bindActiveCamNo = new Binding("SelectCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay,
                };
                BindingOperations.SetBinding(this, SelectCameraNoProperty, bindActiveCamNo);


                // Foreground depends on the label text, the panel's reference value and the
                // reference camera, so it is recomputed when any of the three changes.
                MultiBinding bindContentColor = new MultiBinding();
                //  コンテント文字色
                //   1.<Content>
                bindContentColor.Bindings.Add(new Binding("Content")
                {
                    Source = BlackGamma,
                    Mode = BindingMode.OneWay,
                });
                //   2.<BasisValueBlackGamma>
                bindContentColor.Bindings.Add(new Binding("BasisValueBlackGamma")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay,
                });
                //   3.<BasisCameraNo>
                bindContentColor.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay,
                });

                // Captured once: a CameraNo change after this point does not reach the converter.
                bindContentColor.ConverterParameter = CameraNo;
                bindContentColor.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                bindContentColor.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(BlackGamma, Label.ForegroundProperty, bindContentColor);



                // BlackGammaオーバレイ表示
                Binding bindBlackGammaValue = new Binding("Content")
                {
                    Source = BlackGamma,
                    Mode = BindingMode.OneWay,
                };
                // This binding is made before SetBindingToData fills the label, so the first
                // displayed value already reaches the callback and the panel.
                BindingOperations.SetBinding(this, BlackGammaValueProperty, bindBlackGammaValue);

                SetBindingToData();
            }
            IsInitializedControl = true;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        public void Uninitialize()
        {
            // Tears down only what Initialize built; calling it twice is harmless.
            if (IsInitializedControl)
            {
                // Drops the click handler so the control keeps no reference to its receiver.
                m_clicked = null;
                m_cna = null;
                m_panel = null;
                // Reset before the binding below is cleared; clearing can return the property to
                // -1, and the callback then sees an equal value and writes nothing.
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

                if (BindingOperations.IsDataBound(BlackGamma, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(BlackGamma, Label.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, BlackGammaValueProperty))
                {
                    BindingOperations.ClearBinding(this, BlackGammaValueProperty);
                }

                // With m_cna null and the camera at -1, this only clears the label's content and
                // background bindings.
                SetBindingToData();
            }
            IsInitializedControl = false;
        }

        /// <summary>
        /// クリックコールバックセット
        /// </summary>
        /// <param name="clicked">クリック通知デリゲート</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Replaces any earlier handler instead of adding one, so only one receiver is
            // notified.
            m_clicked = clicked;
        }
        private event ClickDelegate m_clicked;

        /// <summary>
        /// クリックコールバック
        /// </summary>
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                // Passes the control itself, so the receiver can read CameraNo or PanelId.
                m_clicked(this);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// 値セット
        /// </summary>
        private void SetBindingToData()
        {
            //  クリア
            if (BindingOperations.IsDataBound(BlackGamma, Label.ContentProperty))
            {
                // Clearing first lets repeated calls rebind without leaving stale bindings.
                BindingOperations.ClearBinding(BlackGamma, Label.ContentProperty);
            }

            if (BindingOperations.IsDataBound(BlackGamma, Label.BackgroundProperty))
            {
                BindingOperations.ClearBinding(BlackGamma, Label.BackgroundProperty);
            }

            // Both are needed because the camera's data object is read as
            // CnaValueArray[m_cameraNo].
            if (m_cameraNo >= 0 && m_cna != null)
            {
                //   BlackGamma Content
                Binding bindContent = new Binding("BlackgammaOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.CnaBoolValueToOverviewCloseStirngConverter(),
                    ConverterParameter = true,
                };
                // Shows the camera's BlackgammaOn flag as text through the converter; each change
                // in the label then flows through BlackGammaValueProperty to SetBasisValue.
                BindingOperations.SetBinding(BlackGamma, ContentControl.ContentProperty, bindContent);


                //  BlackGamma 背景色
                MultiBinding bindBackgroundColor = new MultiBinding();

                //   1.<Connect>
                bindBackgroundColor.Bindings.Add(new Binding("Connect")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                });
                //   2.<ReservePanelActive>
                bindBackgroundColor.Bindings.Add(new Binding("ReservePanelActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                });
                //   3.<Parallel>
                bindBackgroundColor.Bindings.Add(new Binding("Parallel")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                });
                //   4.<SelectCameraNo>
                bindBackgroundColor.Bindings.Add(new Binding("SelectCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay,
                });

                bindBackgroundColor.ConverterParameter = m_cameraNo;
                bindBackgroundColor.Converter = new Telririx.Common.MsuConverter.OverviewContentBackgroundConverter();
                bindBackgroundColor.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(BlackGamma, Label.BackgroundProperty, bindBackgroundColor);

                
            }

        }

        #region DependencyProperty CallBack
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The comparison with the cached field skips work when the value has not really
            // changed.
            var view = obj as MsuOverviewBlackGammaHeaderControl;
            int camNo = (int)obj.GetValue(BasisCameraNoProperty);
            if (view.m_basisCameraNo != camNo)
            {
                view.m_basisCameraNo = camNo;
                view.SetBasisValue();
            }
        }
        /// <summary>
        /// With gi null the call comes from a reference-camera change; otherwise gi is the
        /// GlobalIndex of the changed property. Either way the label text is copied into the panel
        /// only when this control's camera is the reference camera. For example, if the reference
        /// camera is 2 and the label on camera 2 changes, the panel gets the new text, while camera
        /// 3's labels write nothing. The panel must be a MsuOverviewBlackGammaHeaderPanelControl,
        /// or the cast throws.
        /// </summary>
        private void SetBasisValue(int? gi = null)
        {
            if (m_panel != null)
            {
                if (gi == null)
                {
                    if (m_basisCameraNo == m_cameraNo)
                        ((MsuOverviewBlackGammaHeaderPanelControl)m_panel).BasisValueBlackGamma = (string)BlackGamma.Content; // パネルに基準値格納
                }
                else if (m_basisCameraNo == m_cameraNo && gi == BlackGammaValueProperty.GlobalIndex)
                {   // カメラNoが基準位置かつ、"BlackGammaValue"プロパティの場合
                    ((MsuOverviewBlackGammaHeaderPanelControl)m_panel).BasisValueBlackGamma = (string)BlackGamma.Content; // パネルに基準値格納
                }
            }

        }
        /// <summary>
        /// Selectカメラ番号変更時コールバック
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnSelectCameraNoChanged(DependencyObject obj,
                                                    DependencyPropertyChangedEventArgs args)
        {
            // A direct cast, so the callback fails loudly if it is attached to another type.
            var view = (MsuOverviewBlackGammaHeaderControl)obj;
            int selectCam = (int)obj.GetValue(SelectCameraNoProperty);
            view.SetSelectCameraNo(selectCam);
        }
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // 値が変わっていないなら処理しない
            if (m_selectCameraNo == selectCameraNo)
                return;

            m_selectCameraNo = selectCameraNo;
            // The selected camera gets the highlight border and every other camera the normal one.
            // Both brushes come from application resources, and FindResource throws if a key is
            // missing.
            if (m_selectCameraNo == CameraNo)
            {
                BlackGamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
            }
            else
            {
                BlackGamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
        }
        #endregion // DependencyProperty値変更時コールバック

        #region Mouse Event
        /// <summary>
        /// 左クリック
        /// </summary>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Raised on the preview so a click anywhere in the cell, including on the label,
            // counts.
            FireClicked();
            // Marking the event handled stops later handlers along the route from treating it as
            // unhandled.
            e.Handled = true;
        }

        
        #endregion //  Mouse Event
        #endregion
    }
}
