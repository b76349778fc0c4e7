/*
 * Shows six shutter-related readouts for one camera and keeps a parent overview panel informed of
 * the readouts of whichever camera the panel currently treats as its basis. Initialize takes the
 * communication library and the panel, then wires three kinds of bindings. Each label's Content
 * comes from that camera's entry in the library's value array through a converter. Each label's
 * Content is mirrored into a string dependency property whose change callback copies the text to
 * the panel. Each label's Foreground is computed from its own text, the panel's matching basis
 * text, the panel's basis camera number and this control's camera number. CameraNo must be set
 * before Initialize, and Uninitialize undoes the wiring so the control can be initialized again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewShutterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewShutterControl : UserControl, IOverviewCtrl
    {

        // ["BasisCameraNo"]のDependencyPropertyクラス
        public static readonly System.Windows.DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo", typeof(int),
                typeof(MsuOverviewShutterControl),
                    new PropertyMetadata(-1, OnBasisCameraNoChanged));
        // ["ShutterValue"]のDependencyPropertyクラス
        public static readonly System.Windows.DependencyProperty ShutterValueProperty =
            DependencyProperty.Register("ShutterValue", typeof(string),
                typeof(MsuOverviewShutterControl),
                    new PropertyMetadata(string.Empty, (obj, args) => { ((MsuOverviewShutterControl)obj).SetBasisValue(args.Property.GlobalIndex); }));
        // ["ShutterSpeedValue"]のDependencyPropertyクラス
        public static readonly System.Windows.DependencyProperty ShutterSpeedValueProperty =
            DependencyProperty.Register("ShutterSpeedValue", typeof(string),
                typeof(MsuOverviewShutterControl),
                    new PropertyMetadata(string.Empty, (obj, args) => { ((MsuOverviewShutterControl)obj).SetBasisValue(args.Property.GlobalIndex); }));
        // ["EcsValue"]のDependencyPropertyクラス
        public static readonly System.Windows.DependencyProperty EcsValueProperty =
            DependencyProperty.Register("EcsValue", typeof(string),
                typeof(MsuOverviewShutterControl),
                    new PropertyMetadata(string.Empty, (obj, args) => { ((MsuOverviewShutterControl)obj).SetBasisValue(args.Property.GlobalIndex); }));
        // ["EcsFreqValue"]のDependencyPropertyクラス
        public static readonly System.Windows.DependencyProperty EcsFreqValueProperty =
            DependencyProperty.Register("EcsFreqValue", typeof(string),
                typeof(MsuOverviewShutterControl),
                    new PropertyMetadata(string.Empty, (obj, args) => { ((MsuOverviewShutterControl)obj).SetBasisValue(args.Property.GlobalIndex); }));
        // ["SlowShutterValue"]のDependencyPropertyクラス
        public static readonly System.Windows.DependencyProperty SlowShutterValueProperty =
            DependencyProperty.Register("SlowShutterValue", typeof(string),
                typeof(MsuOverviewShutterControl),
                    new PropertyMetadata(string.Empty, (obj, args) => { ((MsuOverviewShutterControl)obj).SetBasisValue(args.Property.GlobalIndex); }));
        // ["SlowShutterFlameValue"]のDependencyPropertyクラス
        public static readonly System.Windows.DependencyProperty SlowShutterFlameValueProperty =
            DependencyProperty.Register("SlowShutterFlameValue", typeof(string),
                typeof(MsuOverviewShutterControl),
                    new PropertyMetadata(string.Empty, (obj, args) => { ((MsuOverviewShutterControl)obj).SetBasisValue(args.Property.GlobalIndex); }));

        /// <summary>
        /// Library whose CnaValueArray is indexed by m_cameraNo to find this camera's values;
        /// ShutterAngleOn is read directly from this object rather than from a per-camera entry. It
        /// is null before Initialize and after Uninitialize, and SetBindingToData binds nothing
        /// while it is null.
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// Parent panel that is the source of the basis camera number and the basis texts;
        /// SetBasisValue casts it to MsuOverviewShutterPanelControl to write those texts back.
        /// While it is null, SetBasisValue does nothing.
        /// </summary>
        private IOverviewPanel m_panel = null;
        /// <summary>
        /// Camera this control displays, also used as an index into m_cna.CnaValueArray; -1 means
        /// none, and SetBindingToData then creates no data bindings.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Cached copy of the panel's basis camera number, kept so that OnBasisCameraNoChanged acts
        /// only on a real change. SetBasisValue pushes text to the panel only while this equals
        /// m_cameraNo.
        /// </summary>
        private int m_basisCameraNo = -1;

        /// <summary>
        /// Single click handler; SetClickCallback replaces it rather than adding to it, so only the
        /// last callback registered is invoked.
        /// </summary>
        private event ClickDelegate m_clicked = null;

        /// <summary>
        /// 概要コントロールIDを取得する
        /// </summary>
        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_SHUTTER; } }

        /// <summary>
        /// カメラ番号を取得・設定する
        /// </summary>
        public int CameraNo { get { return m_cameraNo; } set { m_cameraNo = value; } }

        /// <summary>
        /// 基本カメラ番号を取得する
        /// </summary>
        public int BasisCameraNo { get { return m_basisCameraNo; } }

        /// <summary>
        /// コントロールが初期化を完了しているかどうか
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// 表示・非表示を設定する
        /// </summary>
        public bool Visible
        {
            // Reports true only for Visible, so a control that is Collapsed by other code also
            // reads as not visible.
            get { return this.Visibility == Visibility.Visible; }
            set
            {
                // Hiding uses Hidden rather than Collapsed, so the control keeps its layout space
                // and neighbouring readouts do not shift.
                if (value) { this.Visibility = Visibility.Visible; }
                else { this.Visibility = Visibility.Hidden; }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewShutterControl()
        {
            // Creates the six named labels from the XAML; they must exist before Initialize, which
            // uses them as binding sources and targets.
            InitializeComponent();
        }

        /// <summary>
        /// MsuOverviewShutterControlControlの初期化を行う
        /// </summary>
        /// <param name="cna">撮影システム通信ライブラリ</param>
        /// <param name="panel">概要パネル</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // 初期化済み？
            if (!this.IsInitializedControl)
            {
                // Both fields are assigned before any binding is created, because the
                // value-property callbacks fired by those bindings reach the panel through
                // m_panel.
                m_cna = cna;
                m_panel = panel;

                // 基本カメラ番号から表示更新
                var bindBasisCrtlNo = new Binding("BasisCameraNo");
                bindBasisCrtlNo.Source = m_panel;
                bindBasisCrtlNo.Mode = BindingMode.OneWay;
                // When the panel's basis camera changes, this binding triggers
                // OnBasisCameraNoChanged, which refreshes m_basisCameraNo and pushes all six texts
                // if this camera became the basis.
                BindingOperations.SetBinding(this, MsuOverviewShutterControl.BasisCameraNoProperty, bindBasisCrtlNo);

                // 表示色を設定
                var bindingForeground = new MultiBinding();
                // ["Shutter"]
                bindingForeground.Bindings.Add(new Binding { Source = this.Shutter, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                // The panel's basis text for the same readout is the second converter input, so
                // the colour is recomputed whenever the basis camera's value changes, not only
                // this one's.
                bindingForeground.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisValueShutter"), Mode = BindingMode.OneWay });
                // The basis camera number is the third input, so the colour is also recomputed
                // when the basis moves to another camera, even if neither text changes.
                bindingForeground.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                // The parameter is a boxed copy of CameraNo taken at this moment; changing
                // CameraNo after Initialize does not reach the converter until Uninitialize and
                // Initialize run again.
                bindingForeground.ConverterParameter = this.CameraNo; // 設定時はプロパティアクセスのため、バインディング生成前に設定しておくこと
                // A new converter is created for each label, so the six Foreground bindings share
                // no converter instance.
                bindingForeground.Converter = new OverviewContentForegroundConverter();
                bindingForeground.Mode = BindingMode.OneWay;
                // Sets the Foreground on the Shutter label itself; Uninitialize clears it by the
                // same target and property.
                BindingOperations.SetBinding(this.Shutter, Control.ForegroundProperty, bindingForeground);

                // ["Shutter"]
                var bind00 = new Binding("Content");
                // Mirrors the label's displayed text into ShutterValue. That property's change
                // callback is the only path by which a new Shutter text reaches the panel's
                // BasisValueShutter.
                bind00.Source = this.Shutter;
                bind00.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewShutterControl.ShutterValueProperty, bind00);

                // 表示色を設定
                bindingForeground = new MultiBinding();
                // ["ShutterSpeed"]
                bindingForeground.Bindings.Add(new Binding { Source = this.ShutterSpeed, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                // Same scheme as the Shutter block, paired with the panel's
                // BasisValueShutterSpeed.
                bindingForeground.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisValueShutterSpeed"), Mode = BindingMode.OneWay });
                bindingForeground.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                bindingForeground.ConverterParameter = this.CameraNo; // 設定時はプロパティアクセスのため、バインディング生成前に設定しておくこと
                bindingForeground.Converter = new OverviewContentForegroundConverter();
                bindingForeground.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.ShutterSpeed, Control.ForegroundProperty, bindingForeground);

                // ["ShutterSpeed"]
                var bind01 = new Binding("Content");
                // Mirrors ShutterSpeed's converted text, so each change in shutter, angle mode or
                // broadcast format can reach the panel.
                bind01.Source = this.ShutterSpeed;
                bind01.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewShutterControl.ShutterSpeedValueProperty, bind01);

                // 表示色を設定
                bindingForeground = new MultiBinding();
                // ["Ecs"]
                bindingForeground.Bindings.Add(new Binding { Source = this.Ecs, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                // Same scheme as the Shutter block, paired with the panel's BasisValueEcs.
                bindingForeground.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisValueEcs"), Mode = BindingMode.OneWay });
                bindingForeground.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                bindingForeground.ConverterParameter = this.CameraNo; // 設定時はプロパティアクセスのため、バインディング生成前に設定しておくこと
                bindingForeground.Converter = new OverviewContentForegroundConverter();
                bindingForeground.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Ecs, Control.ForegroundProperty, bindingForeground);

                // ["Ecs"]
                var bind02 = new Binding("Content");
                // Mirrors the Ecs mode text into EcsValue for forwarding to the panel.
                bind02.Source = this.Ecs;
                bind02.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewShutterControl.EcsValueProperty, bind02);

                // 表示色を設定
                bindingForeground = new MultiBinding();
                // ["EcsFreq"]
                bindingForeground.Bindings.Add(new Binding { Source = this.EcsFreq, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                // Same scheme as the Shutter block, paired with the panel's BasisValueEcsFreq.
                bindingForeground.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisValueEcsFreq"), Mode = BindingMode.OneWay });
                bindingForeground.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                bindingForeground.ConverterParameter = this.CameraNo; // 設定時はプロパティアクセスのため、バインディング生成前に設定しておくこと
                bindingForeground.Converter = new OverviewContentForegroundConverter();
                bindingForeground.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.EcsFreq, Control.ForegroundProperty, bindingForeground);

                // ["EcsFreq"]
                var bind03 = new Binding("Content");
                // Mirrors the EcsFreq text into EcsFreqValue for forwarding to the panel.
                bind03.Source = this.EcsFreq;
                bind03.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewShutterControl.EcsFreqValueProperty, bind03);

                // 表示色を設定
                bindingForeground = new MultiBinding();
                // ["SlowShutter"]
                bindingForeground.Bindings.Add(new Binding { Source = this.SlowShutter, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                // Same scheme as the Shutter block, paired with the panel's BasisValueSlowShutter.
                bindingForeground.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisValueSlowShutter"), Mode = BindingMode.OneWay });
                bindingForeground.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                bindingForeground.ConverterParameter = this.CameraNo; // 設定時はプロパティアクセスのため、バインディング生成前に設定しておくこと
                bindingForeground.Converter = new OverviewContentForegroundConverter();
                bindingForeground.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.SlowShutter, Control.ForegroundProperty, bindingForeground);

                // ["SlowShutter"]
                var bind04 = new Binding("Content");
                // Mirrors the SlowShutter mode text into SlowShutterValue for forwarding to the
                // panel.
                bind04.Source = this.SlowShutter;
                bind04.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewShutterControl.SlowShutterValueProperty, bind04);

                // 表示色を設定
                bindingForeground = new MultiBinding();
                // ["SlowShutterFlame"]
                bindingForeground.Bindings.Add(new Binding { Source = this.SlowShutterFlame, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                // Same scheme as the Shutter block, paired with the panel's
                // BasisValueSlowShutterFlame.
                bindingForeground.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisValueSlowShutterFlame"), Mode = BindingMode.OneWay });
                bindingForeground.Bindings.Add(new Binding { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                bindingForeground.ConverterParameter = this.CameraNo; // 設定時はプロパティアクセスのため、バインディング生成前に設定しておくこと
                bindingForeground.Converter = new OverviewContentForegroundConverter();
                bindingForeground.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.SlowShutterFlame, Control.ForegroundProperty, bindingForeground);

                // ["SlowShutterFlame"]
                var bind05 = new Binding("Content");
                // Mirrors the SlowShutterFlame text into SlowShutterFlameValue for forwarding to
                // the panel.
                bind05.Source = this.SlowShutterFlame;
                bind05.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewShutterControl.SlowShutterFlameValueProperty, bind05);

                // コントロールにデータをバインディングする
                this.SetBindingToData();

                // 初期化完了
                IsInitializedControl = true;
            }
        }
        
        /// <summary>
        /// MsuOverviewShutterControlControlの後始末を行う
        /// </summary>
        public void Uninitialize()
        {
            // A second call, or a call before Initialize, does nothing, so teardown runs at most
            // once per Initialize.
            if (this.IsInitializedControl)
            {
                m_clicked = null;
                m_cna = null;
                // The panel is dropped before any binding is cleared. Clearing a binding can fire
                // the value-property callbacks, and with m_panel null SetBasisValue then writes
                // nothing back to the panel.
                m_panel = null;

                // バインディング設定を解除する
                m_cameraNo = -1;
                // Resetting the cache to -1 matches the BasisCameraNo default that clearing the
                // binding restores. OnBasisCameraNoChanged then sees no difference and does
                // nothing.
                m_basisCameraNo = -1;
                // Each clear is guarded by IsDataBound, so teardown does not depend on which
                // bindings were actually created.
                if (BindingOperations.IsDataBound(this, MsuOverviewShutterControl.BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewShutterControl.BasisCameraNoProperty);
                }
                // The Foreground and value-property bindings are cleared in pairs for each of the
                // six labels, in the same order Initialize created them.
                if (BindingOperations.IsDataBound(this.Shutter, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Shutter, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewShutterControl.ShutterValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewShutterControl.ShutterValueProperty);
                }
                if (BindingOperations.IsDataBound(this.ShutterSpeed, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.ShutterSpeed, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewShutterControl.ShutterSpeedValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewShutterControl.ShutterSpeedValueProperty);
                }
                if (BindingOperations.IsDataBound(this.Ecs, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Ecs, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewShutterControl.EcsValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewShutterControl.EcsValueProperty);
                }
                if (BindingOperations.IsDataBound(this.EcsFreq, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.EcsFreq, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewShutterControl.EcsFreqValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewShutterControl.EcsFreqValueProperty);
                }
                if (BindingOperations.IsDataBound(this.SlowShutter, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.SlowShutter, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewShutterControl.SlowShutterValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewShutterControl.SlowShutterValueProperty);
                }
                if (BindingOperations.IsDataBound(this.SlowShutterFlame, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.SlowShutterFlame, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewShutterControl.SlowShutterFlameValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewShutterControl.SlowShutterFlameValueProperty);
                }

                // コントロールのバインディング設定を解除する
                this.SetBindingToData();

                // 未初期化完了
                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリック時のコールバックを設定する
        /// </summary>
        /// <param name="clicked">クリック通知デリゲート</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Passing null removes the callback; FireClicked then does nothing.
            m_clicked = clicked;
        }

        /// <summary>
        /// クリック通知を行う
        /// </summary>
        private void FireClicked()
        {
            // The sender passed to the callback is this control, so the handler can read CameraNo
            // or PanelId from it.
            if (m_clicked != null) { m_clicked(this); }
        }

        /// <summary>
        /// 各種コントロールにバインディングを行う(m_cna利用前提のため、外で呼び出さないこと)
        /// </summary>
        private void SetBindingToData()
        {
            // clear binding
            if (BindingOperations.IsDataBound(this.Shutter, Label.ContentProperty))
            {
                // The existing bindings are removed first, so a repeated call replaces them
                // instead of stacking, and a call in the uninitialized state leaves the labels
                // unbound.
                BindingOperations.ClearBinding(this.Shutter, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.ShutterSpeed, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.ShutterSpeed, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Ecs, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.Ecs, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.EcsFreq, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.EcsFreq, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.SlowShutter, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.SlowShutter, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.SlowShutterFlame, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.SlowShutterFlame, Label.ContentProperty);
            }
            // set binding
            if (m_cameraNo >= 0 && m_cna != null)
            {
                // ["Shutter"] 
                var bind00 = new Binding("ShutterSSMode");
                // The source is the per-camera value object picked by m_cameraNo, so the index
                // must be within CnaValueArray's bounds.
                bind00.Source = m_cna.CnaValueArray[m_cameraNo];
                bind00.Mode = BindingMode.OneWay;
                // The three mode labels (Shutter, Ecs, SlowShutter) each turn a mode value into
                // display text with this converter.
                bind00.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(this.Shutter, Label.ContentProperty, bind00);

                // ["ShutterSpeed"]
                var bindMulti01 = new MultiBinding();
                // The shutter-speed text is built from three inputs, so it is re-evaluated when
                // any of them changes.
                bindMulti01.Bindings.Add(new Binding { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath("Shutter"), Mode = BindingMode.OneWay });
                // ShutterAngleOn is read from the library object itself, not from the camera
                // entry, so the same setting applies to every camera's readout.
                bindMulti01.Bindings.Add(new Binding { Source = m_cna, Path = new PropertyPath("ShutterAngleOn"), Mode = BindingMode.OneWay });
                // BroadcastFormat is a further input to the shutter-speed text, so a format change
                // re-renders the speed even when Shutter is unchanged.
                bindMulti01.Bindings.Add(new Binding { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath("BroadcastFormat"), Mode = BindingMode.OneWay });
                bindMulti01.Converter = new ShutterMultiValueConverter();
                bindMulti01.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.ShutterSpeed, Label.ContentProperty, bindMulti01);

                // ["Ecs"] 
                var bind02 = new Binding("ShutterEcsMode");
                bind02.Source = m_cna.CnaValueArray[m_cameraNo];
                bind02.Mode = BindingMode.OneWay;
                bind02.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(this.Ecs, Label.ContentProperty, bind02);

                // ["EcsFreq"]
                var bindMulti03 = new MultiBinding();
                // The ECS frequency text is built from ShutterEcs and BroadcastFormat, so a format
                // change also re-renders it.
                bindMulti03.Bindings.Add(new Binding { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath("ShutterEcs"), Mode = BindingMode.OneWay });
                bindMulti03.Bindings.Add(new Binding { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath("BroadcastFormat"), Mode = BindingMode.OneWay });
                bindMulti03.Converter = new EcsMultiValueConverter();
                bindMulti03.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.EcsFreq, Label.ContentProperty, bindMulti03);

                // ["SlowShutter"] 
                var bind04 = new Binding("ShutterSlsMode");
                bind04.Source = m_cna.CnaValueArray[m_cameraNo];
                bind04.Mode = BindingMode.OneWay;
                bind04.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(this.SlowShutter, Label.ContentProperty, bind04);

                // ["SlowShutterFlame"]
                var bind05 = new Binding("ShutterSls");
                // Unlike the mode labels, this label reads ShutterSls and renders it through
                // CnaByteValueToSlowShutterConverter.
                bind05.Source = m_cna.CnaValueArray[m_cameraNo];
                bind05.Mode = BindingMode.OneWay;
                bind05.Converter = new CnaByteValueToSlowShutterConverter();
                BindingOperations.SetBinding(this.SlowShutterFlame, Label.ContentProperty, bind05);
            }
        }

        //
        // DependencyProperty callback header
        //
        #region DependencyProperty callback

        // ["BasisCameraNo"]のProperty変更通知メソッド
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Runs for every change pushed by the binding to the panel's BasisCameraNo, including
            // the reset to the default when that binding is cleared.
            var ctrl = (MsuOverviewShutterControl)obj;
            int basisCameraNo = (int)obj.GetValue(MsuOverviewShutterControl.BasisCameraNoProperty);
            // Acts only on a real change. Example: control for camera 2, basis moves from 0 to 2,
            // m_basisCameraNo becomes 2 and equals m_cameraNo, so all six texts are copied to the
            // panel.
            if (ctrl.m_basisCameraNo != basisCameraNo) {
                ctrl.m_basisCameraNo = basisCameraNo;
                // A null index tells SetBasisValue to copy every readout at once, since a newly
                // chosen basis camera must supply all six basis texts.
                ctrl.SetBasisValue(null);
            }
        }

        /// <summary>
        /// 親の概要パネルコンポーネント更新
        /// </summary>
        /// <param name="propGlobalIndex">DapendencyPropertyのGlobalIndex</param>
        private void SetBasisValue(int? propGlobalIndex)
        {
            // Only the control whose camera is the basis camera writes to the panel; the other
            // controls receive the basis texts only through their Foreground bindings.
            if (m_panel != null && m_basisCameraNo == m_cameraNo)
            {
                // Each line runs either for a full refresh (null) or when the changed property's
                // GlobalIndex matches that readout, so a single label change updates only its own
                // panel property. The text is read from the label's Content, which the matching
                // value property mirrors.
                if (!propGlobalIndex.HasValue || propGlobalIndex == MsuOverviewShutterControl.ShutterValueProperty.GlobalIndex) { ((MsuOverviewShutterPanelControl)m_panel).BasisValueShutter = (string)this.Shutter.Content; }
                if (!propGlobalIndex.HasValue || propGlobalIndex == MsuOverviewShutterControl.ShutterSpeedValueProperty.GlobalIndex) { ((MsuOverviewShutterPanelControl)m_panel).BasisValueShutterSpeed = (string)this.ShutterSpeed.Content; }
                if (!propGlobalIndex.HasValue || propGlobalIndex == MsuOverviewShutterControl.EcsValueProperty.GlobalIndex) { ((MsuOverviewShutterPanelControl)m_panel).BasisValueEcs = (string)this.Ecs.Content; }
                if (!propGlobalIndex.HasValue || propGlobalIndex == MsuOverviewShutterControl.EcsFreqValueProperty.GlobalIndex) { ((MsuOverviewShutterPanelControl)m_panel).BasisValueEcsFreq = (string)this.EcsFreq.Content; }
                if (!propGlobalIndex.HasValue || propGlobalIndex == MsuOverviewShutterControl.SlowShutterValueProperty.GlobalIndex) { ((MsuOverviewShutterPanelControl)m_panel).BasisValueSlowShutter = (string)this.SlowShutter.Content; }
                if (!propGlobalIndex.HasValue || propGlobalIndex == MsuOverviewShutterControl.SlowShutterFlameValueProperty.GlobalIndex) { ((MsuOverviewShutterPanelControl)m_panel).BasisValueSlowShutterFlame = (string)this.SlowShutterFlame.Content; }
            }
        }

        #endregion

        //
        // event callback header
        //
        #region event callback

        // PreviewMouseLeftButtonUpイベント通知メソッド
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Preview (tunnelling) handling means a click anywhere on the control, including on a
            // child label, reports this control as clicked.
            this.FireClicked();
            // Marking the event handled stops the matching MouseLeftButtonUp from reaching child
            // elements, so the click is reported only through the callback.
            e.Handled = true;
        }

        #endregion

    }
}
