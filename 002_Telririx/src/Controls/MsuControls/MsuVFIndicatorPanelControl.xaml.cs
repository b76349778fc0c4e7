/*
 * Shows the viewfinder indicator choices for one camera and sends the operator's changes through
 * Cnalib. Initialize stores the Cnalib and msu objects, creates a one-shot 10 ms DispatcherTimer
 * and binds the msu object's MsuCameraNo to a dependency property. Each change of that property
 * puts the new number in the timer's Tag, and the tick passes it to SetCameraNo. SetCameraNo
 * removes every binding and then, for a non-negative number, binds each checkmark and enabled
 * state to that camera's CnaValueArray entry. Click handlers read the same entry, build a new
 * value and send it, so the buttons change only when that entry changes.
 */
namespace Telririx.Controls.MsuControls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections.ObjectModel;
    using Telririx.Common.MsuConverter;
    using Telririx.Common.MsuResources;
    using Telririx.Common.CnaClassLibrary;
    using System.Windows.Threading;
    using Telririx.Controls.MsuNormalItem;
    using Telririx.Common.CommandPanelIF;
    using System.Windows.Data;

    /// <summary>
    /// UserControlにカメラ設定のVFインジケータ パネルを表示する処理を実装する。
    /// </summary>
    public partial class MsuVFIndicatorPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Assigned only in Initialize. Every binding source and every command in this class goes
        /// through it, so it must be non-null before a non-negative camera number is applied or a
        /// button is clicked.
        /// </summary>
        private Cnalib m_cna = null;					// CNA通信用クラス
        /// <summary>
        /// Used only as the Source of the MsuCameraNo binding. It is declared as object, and the
        /// binding resolves the path by name at run time, so any instance with a MsuCameraNo
        /// property can drive the panel.
        /// </summary>
        private object m_msu = null;					// Msu.xamlのDataContext
        /// <summary>
        /// One-shot timer that carries a pending camera number in its Tag from OnCameraNoChanged to
        /// CameraChangeTimer_Tick. It stays null until Initialize runs, so a change of the camera
        /// number property before then would fail inside the callback.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;	// カメラ番号変更時のタイマー

        // 依存プロパティの登録
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo",
        typeof(int), typeof(MsuVFIndicatorPanelControl),
        new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        /// <summary>
        /// The camera number that the current bindings and the click handlers use. It starts at -1,
        /// the same as the dependency property default, and changes only in SetCameraNo, so it
        /// trails the property by the timer delay. Any negative value means no camera, and every
        /// user checks for &gt;= 0 before it indexes CnaValueArray.
        /// </summary>
        private int m_cameraNo = -1;		// カメラ番号

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuVFIndicatorPanelControl()
        {
            // Builds the named controls from the XAML. No camera state exists yet: Initialize must
            // be called afterward to supply Cnalib, create the timer and start following the
            // camera number.
            InitializeComponent();
        }

        /// <summary>
        /// パネル表示の初期化を行う。必要なインスタンスがnullでないことが保障された状態で呼び出すこと。
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="msu"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0 パネル呼び出し処理の変更<br/>
        /// </remarks>
        public void Initialize(Cnalib cna, object msu)
        {
            // Both references are kept for later use by SetCameraNo and the click handlers.
            // Nothing here checks them for null, so callers must meet the precondition in the
            // summary.
            this.m_cna = cna;
            this.m_msu = msu;

            // The timer must exist before the SetBinding call below. If the bound MsuCameraNo
            // already differs from the default -1, WPF can raise OnCameraNoChanged during
            // SetBinding, and that callback starts this timer.
            this.m_cameraChangeTimer = new DispatcherTimer();
            this.m_cameraChangeTimer.Tick += new System.EventHandler(CameraChangeTimer_Tick);
            // The 10 ms interval moves the rebinding to a later dispatcher pass instead of running
            // it inside the property-changed callback. The parameterless DispatcherTimer uses the
            // dispatcher of the thread that calls Initialize, so the tick runs on that thread.
            this.m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // The binding runs one way, from the msu object to CameraNoProperty. The panel follows
            // the host's camera selection and never writes a camera number back.
            Binding bindingCameraNo = new Binding("MsuCameraNo");
            bindingCameraNo.Source = m_msu;
            bindingCameraNo.Mode = BindingMode.OneWay;
            // After this call every change of the host's camera number reaches OnCameraNoChanged.
            // A value equal to the current one raises no callback, so a host that starts at -1
            // leaves m_cameraNo at -1 and no tick occurs.
            BindingOperations.SetBinding(this, CameraNoProperty, bindingCameraNo);

            // 初期状態では全ての項目を無効にする。
            this.cbND.IsEnabled = false;
            // These local false values stay in force until SetCameraNo attaches an IsEnabled
            // binding, which then replaces them. Before the first non-negative camera number,
            // every button stays disabled.
            this.rdoND1.IsEnabled = false;
            this.rdoND2.IsEnabled = false;
            this.rdoND3.IsEnabled = false;
            this.rdoND4.IsEnabled = false;
            this.rdoND5.IsEnabled = false;

            // The CC row gets the same treatment as the ND row: one header button and five option
            // buttons, all disabled until bound.
            this.cbCC.IsEnabled = false;
            this.rdoCCA.IsEnabled = false;
            this.rdoCCB.IsEnabled = false;
            this.rdoCCC.IsEnabled = false;
            this.rdoCCD.IsEnabled = false;
            this.rdoCCE.IsEnabled = false;

            // The White row has a header and three options. Their on-screen order is P, A, B,
            // which the bit assignments made later do not follow.
            this.cbWhite.IsEnabled = false;
            this.rdoWhiteP.IsEnabled = false;
            this.rdoWhiteA.IsEnabled = false;
            this.rdoWhiteB.IsEnabled = false;

            // The 5600K, Shutter and Extender rows each have a header plus ON and OFF buttons, all
            // disabled here.
            this.cb5600K.IsEnabled = false;
            this.rdo5600KON.IsEnabled = false;
            this.rdo5600KOFF.IsEnabled = false;

            this.cbGain.IsEnabled = false;
            this.rdoGainL.IsEnabled = false;
            this.rdoGainM.IsEnabled = false;
            this.rdoGainH.IsEnabled = false;

            this.cbShutter.IsEnabled = false;
            this.rdoShutterON.IsEnabled = false;
            this.rdoShutterOFF.IsEnabled = false;

            // The FAN row has a header and four choice buttons, all disabled until the camera
            // number is applied.
            this.cbFAN.IsEnabled = false;
            this.rdoFANAuto1.IsEnabled = false;
            this.rdoFANAuto2.IsEnabled = false;
            this.rdoFANMin.IsEnabled = false;
            this.rdoFANMax.IsEnabled = false;

            this.cbExtender.IsEnabled = false;
            this.rdoExtenderON.IsEnabled = false;
            this.rdoExtenderOFF.IsEnabled = false;

            this.cbFormat.IsEnabled = false;
            // MsuNormalItemControl is switched through its own Enable property, not IsEnabled.
            // SetCameraNo later binds this same Enable property, so the two places must stay in
            // step if either changes.
            this.normalFormat.Enable = false;
        }

        // ------------------ICommandPanel------------------

        /// <summary>
        /// Cnaクラスインスタンスを取得する処理を実装する。
        /// </summary>
        /// <returns></returns>
        public Cnalib GetCna()
        {
            // Returns the instance passed to Initialize, or null before Initialize has run.
            return this.m_cna;
        }

        /// <summary>
        /// パネルの名称を取得する処理を実装する。
        /// </summary>
        /// <returns></returns>
        public string GetPanelName()
        {
            // The escaped quotes put literal double quotes around the exclamation mark in the
            // returned name. The value is fixed and does not depend on the camera.
            return "\"!\" Indicator";
        }

        /// <summary>
        /// パネルのIDを取得する処理を実装する。
        /// </summary>
        /// <returns></returns>
        public PanelId GetPanelId()
        {
            // Returns a constant, so every instance of this panel reports the same PanelId
            // whatever camera it shows.
            return PanelId.PI_CONFIG_VF_SETTINGS_INDICATOR;
        }

        /// <summary>
        /// カメラ番号を取得する処理を実装する。
        /// </summary>
        /// <returns></returns>
        public int GetCameraNo()
        {
            // Returns the number last applied by SetCameraNo, not the dependency property value.
            // For about one timer interval after a change the two differ. The result stays -1
            // until the first non-default number has been applied.
            return this.m_cameraNo;
        }

        /// <summary>
        /// カメラ番号が変更された時の振る舞いを実装する。
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					パネル呼び出し処理の変更<br/>
        /// </remarks>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // カメラ番号の変更をタイマーを仕掛けて処理する。
            // バインディングを張る際に例外が発生するためタイマー操作にゆだねる。
            MsuVFIndicatorPanelControl p = (MsuVFIndicatorPanelControl)obj;
            // Reads the current value back from the property. Inside a change callback this is the
            // new value, and the property is registered as int, so the cast holds.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            // Only the latest number survives. If the host changes to 2 and then to 5 before the
            // tick, Tag ends at 5 and only 5 is applied, so camera 2 is never bound.
            p.m_cameraChangeTimer.Tag = cameraNo;
            // Starting the timer is the only work done here. All binding changes happen later in
            // the tick handler, on the same dispatcher.
            p.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// カメラ番号が変更された時の処理を実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraChangeTimer_Tick(object sender, System.EventArgs e)
        {
            // タイマーを止める
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes each start produce a single tick. Without it, SetCameraNo would
            // run every 10 ms and tear down and rebuild every binding each time.
            timer.Stop();

            // 引き継いだカメラ番号を更新する
            int cameraNo = (int)timer.Tag;
            // OnCameraNoChanged always sets Tag to a boxed int before it starts the timer, so this
            // unboxing cast matches. SetCameraNo then rebuilds every binding for that number.
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// カメラ番号を更新する。
        /// </summary>
        /// <param name="cameraNo"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					パネル呼び出し処理の変更<br/>
        /// </remarks>
        private void SetCameraNo(int cameraNo)
        {
            // This is assigned before any binding work because AddBindingCollection reads
            // m_cameraNo instead of taking it as an argument. If this line moved below the
            // rebinding, the enable inputs would come from the previous camera.
            m_cameraNo = cameraNo;

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbND, CustomButton.CheckmarkIsVisibleProperty))
            {
                // The clearing phase detaches every binding before new ones are made, so the old
                // camera's entry stops driving these buttons. Because of the IsDataBound guard,
                // properties that never had a binding are left alone, including the IsEnabled =
                // false values set in Initialize.
                BindingOperations.ClearBinding(cbND, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbND, CustomButton.IsEnabledProperty))
            {
                // IsEnabled carries a MultiBinding here. IsDataBound reports a MultiBinding
                // expression as bound too, so the same check-and-clear pattern covers single and
                // multi bindings.
                BindingOperations.ClearBinding(cbND, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoND1, CustomButton.CheckmarkIsVisibleProperty))
            {
                // Each option button holds the same two kinds of binding as its header, so both
                // properties must be cleared. Missing one would leave that button following the
                // previous camera.
                BindingOperations.ClearBinding(rdoND1, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoND1, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoND1, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoND2, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoND2, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoND2, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoND2, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoND3, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoND3, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoND3, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoND3, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoND4, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoND4, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoND4, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoND4, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoND5, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoND5, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoND5, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoND5, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbCC, CustomButton.CheckmarkIsVisibleProperty))
            {
                // The CC row is cleared in the same header-then-options order as the ND row. No
                // step in this phase depends on another, so the order does not matter.
                BindingOperations.ClearBinding(cbCC, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbCC, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbCC, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoCCA, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoCCA, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoCCA, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoCCA, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoCCB, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoCCB, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoCCB, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoCCB, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoCCC, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoCCC, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoCCC, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoCCC, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoCCD, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoCCD, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoCCD, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoCCD, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoCCE, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoCCE, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoCCE, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoCCE, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbWhite, CustomButton.CheckmarkIsVisibleProperty))
            {
                // The White row is cleared the same way: two properties per button, header first.
                BindingOperations.ClearBinding(cbWhite, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbWhite, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbWhite, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoWhiteP, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoWhiteP, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoWhiteP, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoWhiteP, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoWhiteA, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoWhiteA, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoWhiteA, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoWhiteA, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoWhiteB, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoWhiteB, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoWhiteB, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoWhiteB, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cb5600K, CustomButton.CheckmarkIsVisibleProperty))
            {
                // The 5600K row has only two options, so only three buttons are cleared here.
                BindingOperations.ClearBinding(cb5600K, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cb5600K, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cb5600K, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdo5600KON, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdo5600KON, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdo5600KON, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdo5600KON, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdo5600KOFF, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdo5600KOFF, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdo5600KOFF, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdo5600KOFF, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbGain, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbGain, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbGain, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbGain, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoGainL, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoGainL, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoGainL, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoGainL, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoGainM, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoGainM, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoGainM, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoGainM, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoGainH, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoGainH, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoGainH, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoGainH, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbShutter, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbShutter, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbShutter, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbShutter, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoShutterON, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoShutterON, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoShutterON, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoShutterON, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoShutterOFF, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoShutterOFF, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoShutterOFF, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoShutterOFF, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbFAN, CustomButton.CheckmarkIsVisibleProperty))
            {
                // The FAN row clears its header and its four choice buttons.
                BindingOperations.ClearBinding(cbFAN, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbFAN, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbFAN, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoFANAuto1, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoFANAuto1, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoFANAuto1, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoFANAuto1, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoFANAuto2, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoFANAuto2, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoFANAuto2, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoFANAuto2, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoFANMin, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoFANMin, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoFANMin, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoFANMin, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoFANMax, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoFANMax, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoFANMax, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoFANMax, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbExtender, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbExtender, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbExtender, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbExtender, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoExtenderON, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoExtenderON, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoExtenderON, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoExtenderON, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoExtenderOFF, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoExtenderOFF, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(rdoExtenderOFF, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoExtenderOFF, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbFormat, CustomButton.CheckmarkIsVisibleProperty))
            {
                // The Format header is a CustomButton like the others, so it loses its checkmark
                // and IsEnabled bindings the same way.
                BindingOperations.ClearBinding(cbFormat, CustomButton.CheckmarkIsVisibleProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(cbFormat, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbFormat, CustomButton.IsEnabledProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(normalFormat.TextBoxControl, TextBox.TextProperty))
            {
                // The format row has no option buttons. Its value appears as text inside
                // normalFormat, so the Text binding of the inner TextBoxControl is cleared instead
                // of a checkmark.
                BindingOperations.ClearBinding(normalFormat.TextBoxControl, TextBox.TextProperty);
            }

            // バインディングをはがす
            if (BindingOperations.IsDataBound(normalFormat, MsuNormalItemControl.EnableProperty))
            {
                // Clears the Enable binding set on the item itself, which plays the role the
                // IsEnabled bindings play for the buttons.
                BindingOperations.ClearBinding(normalFormat, MsuNormalItemControl.EnableProperty);
            }

            // バインディングを張り直す
            if (m_cameraNo >= 0)
            {
                // New bindings are made only for a non-negative number; with -1 the method ends
                // after clearing. Every source is CnaValueArray[m_cameraNo], and nothing here
                // checks the upper bound, so the number must be a valid index into that
                // collection.
                Binding bindingOpIndNdCheck = new Binding("OpIndNd");
                bindingOpIndNdCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                // All header rows pass true to the bool converter. The option rows below pass a
                // number instead.
                bindingOpIndNdCheck.ConverterParameter = true;
                // Every binding in this method is one way. A click never writes to the source
                // through the binding, and a checkmark moves only after the source property itself
                // changes.
                bindingOpIndNdCheck.Mode = BindingMode.OneWay;
                bindingOpIndNdCheck.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbND, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNdCheck);

                MultiBinding multiBindingOpIndNdEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNdEnableCollection = multiBindingOpIndNdEnable.Bindings;
                // Fills the MultiBinding with six inputs in this order: Connect, CameraPower,
                // ReservePanelActive, Parallel, ReserveIrisMbActive and then OpIndNd. A change in
                // any of them makes the converter run again.
                this.AddBindingCollection(bindingOpIndNdEnableCollection, "OpIndNd");
                // EnableMultiValueConverter receives the values in the order AddBindingCollection
                // adds them. Reordering those additions changes which value sits at each index.
                multiBindingOpIndNdEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNdEnable.Mode = BindingMode.OneWay;
                // This replaces the local IsEnabled = false from Initialize. From now on the
                // header's enabled state comes only from this MultiBinding.
                BindingOperations.SetBinding(cbND, CustomButton.IsEnabledProperty, multiBindingOpIndNdEnable);

                Binding bindingOpIndNormNd1Check = new Binding("OpIndNormNd");
                bindingOpIndNormNd1Check.Source = m_cna.CnaValueArray[m_cameraNo];
                // Option checkmarks use the VF converter with a bit mask as parameter. ND1 uses 1,
                // the same mask rdoND1_Click flips, so the checkmark and the click act on the same
                // bit of OpIndNormNd.
                bindingOpIndNormNd1Check.ConverterParameter = 1;
                bindingOpIndNormNd1Check.Mode = BindingMode.OneWay;
                bindingOpIndNormNd1Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoND1, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormNd1Check);

                MultiBinding multiBindingOpIndNormNd1Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormNd1EnableCollection = multiBindingOpIndNormNd1Enable.Bindings;
                // Option enable states depend on the option byte OpIndNormNd, not on the header
                // flag OpIndNd. The header and its options are therefore enabled independently.
                this.AddBindingCollection(bindingOpIndNormNd1EnableCollection, "OpIndNormNd");
                multiBindingOpIndNormNd1Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormNd1Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoND1, CustomButton.IsEnabledProperty, multiBindingOpIndNormNd1Enable);

                Binding bindingOpIndNormNd2Check = new Binding("OpIndNormNd");
                bindingOpIndNormNd2Check.Source = m_cna.CnaValueArray[m_cameraNo];
                // Mask 2 selects the second bit, the one rdoND2_Click flips.
                bindingOpIndNormNd2Check.ConverterParameter = 2;
                bindingOpIndNormNd2Check.Mode = BindingMode.OneWay;
                bindingOpIndNormNd2Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoND2, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormNd2Check);

                MultiBinding multiBindingOpIndNormNd2Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormNd2EnableCollection = multiBindingOpIndNormNd2Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormNd2EnableCollection, "OpIndNormNd");
                multiBindingOpIndNormNd2Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormNd2Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoND2, CustomButton.IsEnabledProperty, multiBindingOpIndNormNd2Enable);

                Binding bindingOpIndNormNd3Check = new Binding("OpIndNormNd");
                bindingOpIndNormNd3Check.Source = m_cna.CnaValueArray[m_cameraNo];
                // The third option uses 4, not 3. The parameters are powers of two (1, 2, 4, 8,
                // 16), one bit per ND option, so several ND options can be marked at once.
                bindingOpIndNormNd3Check.ConverterParameter = 4;
                bindingOpIndNormNd3Check.Mode = BindingMode.OneWay;
                bindingOpIndNormNd3Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoND3, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormNd3Check);

                MultiBinding multiBindingOpIndNormNd3Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormNd3EnableCollection = multiBindingOpIndNormNd3Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormNd3EnableCollection, "OpIndNormNd");
                multiBindingOpIndNormNd3Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormNd3Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoND3, CustomButton.IsEnabledProperty, multiBindingOpIndNormNd3Enable);

                Binding bindingOpIndNormNd4Check = new Binding("OpIndNormNd");
                bindingOpIndNormNd4Check.Source = m_cna.CnaValueArray[m_cameraNo];
                // Mask 8 for ND4, the same mask rdoND4_Click uses.
                bindingOpIndNormNd4Check.ConverterParameter = 8;
                bindingOpIndNormNd4Check.Mode = BindingMode.OneWay;
                bindingOpIndNormNd4Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoND4, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormNd4Check);

                MultiBinding multiBindingOpIndNormNd4Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormNd4EnableCollection = multiBindingOpIndNormNd4Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormNd4EnableCollection, "OpIndNormNd");
                multiBindingOpIndNormNd4Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormNd4Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoND4, CustomButton.IsEnabledProperty, multiBindingOpIndNormNd4Enable);

                Binding bindingOpIndNormNd5Check = new Binding("OpIndNormNd");
                bindingOpIndNormNd5Check.Source = m_cna.CnaValueArray[m_cameraNo];
                // 16 is the fifth and highest bit used. The five ND bits together make 0x1F, so
                // the value runs from 0 to 31.
                bindingOpIndNormNd5Check.ConverterParameter = 16;
                bindingOpIndNormNd5Check.Mode = BindingMode.OneWay;
                bindingOpIndNormNd5Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoND5, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormNd5Check);

                MultiBinding multiBindingOpIndNormNd5Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormNd5EnableCollection = multiBindingOpIndNormNd5Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormNd5EnableCollection, "OpIndNormNd");
                multiBindingOpIndNormNd5Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormNd5Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoND5, CustomButton.IsEnabledProperty, multiBindingOpIndNormNd5Enable);

                // The CC row repeats the ND pattern: a bool header on OpIndCc, then five bit-mask
                // options on OpIndNormCc.
                Binding bindingOpIndCcCheck = new Binding("OpIndCc");
                bindingOpIndCcCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndCcCheck.ConverterParameter = true;
                bindingOpIndCcCheck.Mode = BindingMode.OneWay;
                bindingOpIndCcCheck.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbCC, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndCcCheck);

                MultiBinding multiBindingOpIndCcEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndCcEnableCollection = multiBindingOpIndCcEnable.Bindings;
                this.AddBindingCollection(bindingOpIndCcEnableCollection, "OpIndCc");
                multiBindingOpIndCcEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndCcEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbCC, CustomButton.IsEnabledProperty, multiBindingOpIndCcEnable);

                Binding bindingOpIndNormCc1Check = new Binding("OpIndNormCc");
                bindingOpIndNormCc1Check.Source = m_cna.CnaValueArray[m_cameraNo];
                // CCA takes mask 1, the lowest bit of OpIndNormCc, matching rdoCCA_Click.
                bindingOpIndNormCc1Check.ConverterParameter = 1;
                bindingOpIndNormCc1Check.Mode = BindingMode.OneWay;
                bindingOpIndNormCc1Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoCCA, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormCc1Check);

                MultiBinding multiBindingOpIndNormCc1Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormCc1EnableCollection = multiBindingOpIndNormCc1Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormCc1EnableCollection, "OpIndNormCc");
                multiBindingOpIndNormCc1Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormCc1Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoCCA, CustomButton.IsEnabledProperty, multiBindingOpIndNormCc1Enable);

                Binding bindingOpIndNormCc2Check = new Binding("OpIndNormCc");
                bindingOpIndNormCc2Check.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndNormCc2Check.ConverterParameter = 2;
                bindingOpIndNormCc2Check.Mode = BindingMode.OneWay;
                bindingOpIndNormCc2Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoCCB, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormCc2Check);

                MultiBinding multiBindingOpIndNormCc2Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormCc2EnableCollection = multiBindingOpIndNormCc2Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormCc2EnableCollection, "OpIndNormCc");
                multiBindingOpIndNormCc2Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormCc2Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoCCB, CustomButton.IsEnabledProperty, multiBindingOpIndNormCc2Enable);

                Binding bindingOpIndNormCc3Check = new Binding("OpIndNormCc");
                bindingOpIndNormCc3Check.Source = m_cna.CnaValueArray[m_cameraNo];
                // CCC takes mask 4, matching the XOR with 4 in rdoCCC_Click.
                bindingOpIndNormCc3Check.ConverterParameter = 4;
                bindingOpIndNormCc3Check.Mode = BindingMode.OneWay;
                bindingOpIndNormCc3Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoCCC, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormCc3Check);

                MultiBinding multiBindingOpIndNormCc3Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormCc3EnableCollection = multiBindingOpIndNormCc3Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormCc3EnableCollection, "OpIndNormCc");
                multiBindingOpIndNormCc3Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormCc3Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoCCC, CustomButton.IsEnabledProperty, multiBindingOpIndNormCc3Enable);

                Binding bindingOpIndNormCc4Check = new Binding("OpIndNormCc");
                bindingOpIndNormCc4Check.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndNormCc4Check.ConverterParameter = 8;
                bindingOpIndNormCc4Check.Mode = BindingMode.OneWay;
                bindingOpIndNormCc4Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoCCD, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormCc4Check);

                MultiBinding multiBindingOpIndNormCc4Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormCc4EnableCollection = multiBindingOpIndNormCc4Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormCc4EnableCollection, "OpIndNormCc");
                multiBindingOpIndNormCc4Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormCc4Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoCCD, CustomButton.IsEnabledProperty, multiBindingOpIndNormCc4Enable);

                Binding bindingOpIndNormCc5Check = new Binding("OpIndNormCc");
                bindingOpIndNormCc5Check.Source = m_cna.CnaValueArray[m_cameraNo];
                // CCE takes mask 16, the highest CC bit, so CC values also stay within 0 to 31.
                bindingOpIndNormCc5Check.ConverterParameter = 16;
                bindingOpIndNormCc5Check.Mode = BindingMode.OneWay;
                bindingOpIndNormCc5Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoCCE, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormCc5Check);

                MultiBinding multiBindingOpIndNormCc5Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormCc5EnableCollection = multiBindingOpIndNormCc5Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormCc5EnableCollection, "OpIndNormCc");
                multiBindingOpIndNormCc5Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormCc5Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoCCE, CustomButton.IsEnabledProperty, multiBindingOpIndNormCc5Enable);

                // The White row has a bool header on OpIndWhite and three bit-mask options on
                // OpIndNormWhite.
                Binding bindingOpIndWhiteCheck = new Binding("OpIndWhite");
                bindingOpIndWhiteCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndWhiteCheck.ConverterParameter = true;
                bindingOpIndWhiteCheck.Mode = BindingMode.OneWay;
                bindingOpIndWhiteCheck.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbWhite, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndWhiteCheck);

                MultiBinding multiBindingOpIndWhiteEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndWhiteEnableCollection = multiBindingOpIndWhiteEnable.Bindings;
                this.AddBindingCollection(bindingOpIndWhiteEnableCollection, "OpIndWhite");
                multiBindingOpIndWhiteEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndWhiteEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbWhite, CustomButton.IsEnabledProperty, multiBindingOpIndWhiteEnable);

                Binding bindingOpIndNormWhite1Check = new Binding("OpIndNormWhite");
                bindingOpIndNormWhite1Check.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndNormWhite1Check.ConverterParameter = 1;
                bindingOpIndNormWhite1Check.Mode = BindingMode.OneWay;
                bindingOpIndNormWhite1Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                // The lowest bit, mask 1, drives rdoWhiteB, not the first button on screen. The
                // masks run B=1, A=2, P=4, the reverse of the XAML order P, A, B, and the White
                // click handlers use the same assignment.
                BindingOperations.SetBinding(rdoWhiteB, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormWhite1Check);

                MultiBinding multiBindingOpIndNormWhite1Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormWhite1EnableCollection = multiBindingOpIndNormWhite1Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormWhite1EnableCollection, "OpIndNormWhite");
                multiBindingOpIndNormWhite1Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormWhite1Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoWhiteB, CustomButton.IsEnabledProperty, multiBindingOpIndNormWhite1Enable);

                Binding bindingOpIndNormWhite2Check = new Binding("OpIndNormWhite");
                bindingOpIndNormWhite2Check.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndNormWhite2Check.ConverterParameter = 2;
                bindingOpIndNormWhite2Check.Mode = BindingMode.OneWay;
                bindingOpIndNormWhite2Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                // Mask 2 drives rdoWhiteA, the middle button in both orders.
                BindingOperations.SetBinding(rdoWhiteA, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormWhite2Check);

                MultiBinding multiBindingOpIndNormWhite2Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormWhite2EnableCollection = multiBindingOpIndNormWhite2Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormWhite2EnableCollection, "OpIndNormWhite");
                multiBindingOpIndNormWhite2Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormWhite2Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoWhiteA, CustomButton.IsEnabledProperty, multiBindingOpIndNormWhite2Enable);

                Binding bindingOpIndNormWhite3Check = new Binding("OpIndNormWhite");
                bindingOpIndNormWhite3Check.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndNormWhite3Check.ConverterParameter = 4;
                bindingOpIndNormWhite3Check.Mode = BindingMode.OneWay;
                bindingOpIndNormWhite3Check.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                // Mask 4 drives rdoWhiteP, the first button on screen.
                BindingOperations.SetBinding(rdoWhiteP, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormWhite3Check);

                MultiBinding multiBindingOpIndNormWhite3Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormWhite3EnableCollection = multiBindingOpIndNormWhite3Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormWhite3EnableCollection, "OpIndNormWhite");
                multiBindingOpIndNormWhite3Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormWhite3Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoWhiteP, CustomButton.IsEnabledProperty, multiBindingOpIndNormWhite3Enable);

                // The 5600K header follows the same bool pattern as the other headers.
                Binding bindingOpInd5600KCheck = new Binding("OpInd5600K");
                bindingOpInd5600KCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpInd5600KCheck.ConverterParameter = true;
                bindingOpInd5600KCheck.Mode = BindingMode.OneWay;
                bindingOpInd5600KCheck.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cb5600K, CustomButton.CheckmarkIsVisibleProperty, bindingOpInd5600KCheck);

                MultiBinding multiBindingOpInd5600KEnable = new MultiBinding();
                Collection<BindingBase> bindingOpInd5600KEnableCollection = multiBindingOpInd5600KEnable.Bindings;
                this.AddBindingCollection(bindingOpInd5600KEnableCollection, "OpInd5600K");
                multiBindingOpInd5600KEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpInd5600KEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cb5600K, CustomButton.IsEnabledProperty, multiBindingOpInd5600KEnable);

                Binding bindingOpIndNorm5600KOnCheck = new Binding("OpIndNorm5600K");
                bindingOpIndNorm5600KOnCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndNorm5600KOnCheck.ConverterParameter = 1;
                bindingOpIndNorm5600KOnCheck.Mode = BindingMode.OneWay;
                // The 5600K options use CnaByteValueToCheckmarkIsVisiblePropertyConverter, the
                // non-VF variant, with parameters 1 and 0. Their click handlers send exactly these
                // values instead of flipping bits, so OpIndNorm5600K is handled as one value, not
                // a set of bits.
                bindingOpIndNorm5600KOnCheck.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdo5600KON, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNorm5600KOnCheck);

                MultiBinding multiBindingOpIndNorm5600KOnEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNorm5600KOnEnableCollection = multiBindingOpIndNorm5600KOnEnable.Bindings;
                this.AddBindingCollection(bindingOpIndNorm5600KOnEnableCollection, "OpIndNorm5600K");
                multiBindingOpIndNorm5600KOnEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNorm5600KOnEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdo5600KON, CustomButton.IsEnabledProperty, multiBindingOpIndNorm5600KOnEnable);

                Binding bindingOpIndNorm5600KOffCheck = new Binding("OpIndNorm5600K");
                bindingOpIndNorm5600KOffCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                // 0 marks the OFF button, the same value rdo5600KOFF_Click sends.
                bindingOpIndNorm5600KOffCheck.ConverterParameter = 0;
                bindingOpIndNorm5600KOffCheck.Mode = BindingMode.OneWay;
                bindingOpIndNorm5600KOffCheck.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdo5600KOFF, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNorm5600KOffCheck);

                MultiBinding multiBindingOpIndNorm5600KOffEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNorm5600KOffEnableCollection = multiBindingOpIndNorm5600KOffEnable.Bindings;
                this.AddBindingCollection(bindingOpIndNorm5600KOffEnableCollection, "OpIndNorm5600K");
                multiBindingOpIndNorm5600KOffEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNorm5600KOffEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdo5600KOFF, CustomButton.IsEnabledProperty, multiBindingOpIndNorm5600KOffEnable);

                // The Gain header uses the bool pattern on OpIndGain.
                Binding bindingOpIndGainCheck = new Binding("OpIndGain");
                bindingOpIndGainCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndGainCheck.ConverterParameter = true;
                bindingOpIndGainCheck.Mode = BindingMode.OneWay;
                bindingOpIndGainCheck.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbGain, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndGainCheck);

                MultiBinding multiBindingOpIndGainEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndGainEnableCollection = multiBindingOpIndGainEnable.Bindings;
                this.AddBindingCollection(bindingOpIndGainEnableCollection, "OpIndGain");
                multiBindingOpIndGainEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndGainEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbGain, CustomButton.IsEnabledProperty, multiBindingOpIndGainEnable);

                Binding bindingOpIndNormGainL = new Binding("OpIndNormGain");
                bindingOpIndNormGainL.Source = m_cna.CnaValueArray[m_cameraNo];
                // Gain goes back to bit masks with the VF converter: L=1, M=2, H=4, the same masks
                // the Gain click handlers XOR with.
                bindingOpIndNormGainL.ConverterParameter = 1;
                bindingOpIndNormGainL.Mode = BindingMode.OneWay;
                bindingOpIndNormGainL.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoGainL, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormGainL);

                MultiBinding multiBindingOpIndNormGainLEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormGainLEnableCollection = multiBindingOpIndNormGainLEnable.Bindings;
                this.AddBindingCollection(bindingOpIndNormGainLEnableCollection, "OpIndNormGain");
                multiBindingOpIndNormGainLEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormGainLEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoGainL, CustomButton.IsEnabledProperty, multiBindingOpIndNormGainLEnable);

                Binding bindingOpIndNormGainM = new Binding("OpIndNormGain");
                bindingOpIndNormGainM.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndNormGainM.ConverterParameter = 2;
                bindingOpIndNormGainM.Mode = BindingMode.OneWay;
                bindingOpIndNormGainM.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoGainM, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormGainM);

                MultiBinding multiBindingOpIndNormGainMEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormGainMEnableCollection = multiBindingOpIndNormGainMEnable.Bindings;
                this.AddBindingCollection(bindingOpIndNormGainMEnableCollection, "OpIndNormGain");
                multiBindingOpIndNormGainMEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormGainMEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoGainM, CustomButton.IsEnabledProperty, multiBindingOpIndNormGainMEnable);

                Binding bindingOpIndNormGainH = new Binding("OpIndNormGain");
                bindingOpIndNormGainH.Source = m_cna.CnaValueArray[m_cameraNo];
                // Mask 4 for H gives Gain values from 0 to 7 for the three bits.
                bindingOpIndNormGainH.ConverterParameter = 4;
                bindingOpIndNormGainH.Mode = BindingMode.OneWay;
                bindingOpIndNormGainH.Converter = new CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoGainH, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormGainH);

                MultiBinding multiBindingOpIndNormGainHEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormGainHEnableCollection = multiBindingOpIndNormGainHEnable.Bindings;
                this.AddBindingCollection(bindingOpIndNormGainHEnableCollection, "OpIndNormGain");
                multiBindingOpIndNormGainHEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormGainHEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoGainH, CustomButton.IsEnabledProperty, multiBindingOpIndNormGainHEnable);

                // The Shutter header uses the bool pattern on OpIndShutter.
                Binding bindingOpIndShutterCheck = new Binding("OpIndShutter");
                bindingOpIndShutterCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndShutterCheck.ConverterParameter = true;
                bindingOpIndShutterCheck.Mode = BindingMode.OneWay;
                bindingOpIndShutterCheck.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbShutter, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndShutterCheck);

                MultiBinding multiBindingOpIndShutterEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndShutterEnableCollection = multiBindingOpIndShutterEnable.Bindings;
                this.AddBindingCollection(bindingOpIndShutterEnableCollection, "OpIndShutter");
                multiBindingOpIndShutterEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndShutterEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbShutter, CustomButton.IsEnabledProperty, multiBindingOpIndShutterEnable);

                Binding bindingOpIndNormShutterON = new Binding("OpIndNormShutter");
                bindingOpIndNormShutterON.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndNormShutterON.ConverterParameter = 1;
                bindingOpIndNormShutterON.Mode = BindingMode.OneWay;
                // The Shutter options use the non-VF converter with 1 for ON and 0 for OFF, the
                // values the Shutter click handlers send.
                bindingOpIndNormShutterON.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoShutterON, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormShutterON);

                MultiBinding multiBindingOpIndNormShutterONEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormShutterONEnableCollection = multiBindingOpIndNormShutterONEnable.Bindings;
                this.AddBindingCollection(bindingOpIndNormShutterONEnableCollection, "OpIndNormShutter");
                multiBindingOpIndNormShutterONEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormShutterONEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoShutterON, CustomButton.IsEnabledProperty, multiBindingOpIndNormShutterONEnable);

                Binding bindingOpIndNormShutterOFF = new Binding("OpIndNormShutter");
                bindingOpIndNormShutterOFF.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndNormShutterOFF.ConverterParameter = 0;
                bindingOpIndNormShutterOFF.Mode = BindingMode.OneWay;
                bindingOpIndNormShutterOFF.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoShutterOFF, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormShutterOFF);

                MultiBinding multiBindingOpIndNormShutterOffEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormShutterOffEnableCollection = multiBindingOpIndNormShutterOffEnable.Bindings;
                this.AddBindingCollection(bindingOpIndNormShutterOffEnableCollection, "OpIndNormShutter");
                multiBindingOpIndNormShutterOffEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormShutterOffEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoShutterOFF, CustomButton.IsEnabledProperty, multiBindingOpIndNormShutterOffEnable);

                // The FAN header uses the bool pattern on OpIndFan.
                Binding bindingOpIndFanCheck = new Binding("OpIndFan");
                bindingOpIndFanCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndFanCheck.ConverterParameter = true;
                bindingOpIndFanCheck.Mode = BindingMode.OneWay;
                bindingOpIndFanCheck.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbFAN, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndFanCheck);

                MultiBinding multiBindingOpIndFanEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndFanEnableCollection = multiBindingOpIndFanEnable.Bindings;
                this.AddBindingCollection(bindingOpIndFanEnableCollection, "OpIndFan");
                multiBindingOpIndFanEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndFanEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbFAN, CustomButton.IsEnabledProperty, multiBindingOpIndFanEnable);

                Binding bindingOpIndNormFanAuto1 = new Binding("OpIndNormFan");
                bindingOpIndNormFanAuto1.Source = m_cna.CnaValueArray[m_cameraNo];
                // The FAN parameters 1 to 4 are consecutive numbers, not powers of two: Auto 1=1,
                // Auto 2=2, Min=3, Max=4. The click handlers send the same numbers outright, so
                // FAN is one value chosen from four.
                bindingOpIndNormFanAuto1.ConverterParameter = 1;
                bindingOpIndNormFanAuto1.Mode = BindingMode.OneWay;
                bindingOpIndNormFanAuto1.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoFANAuto1, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormFanAuto1);

                MultiBinding multiBindingOpIndNormFanAuto1Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormFanAuto1EnableCollection = multiBindingOpIndNormFanAuto1Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormFanAuto1EnableCollection, "OpIndNormFan");
                multiBindingOpIndNormFanAuto1Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormFanAuto1Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoFANAuto1, CustomButton.IsEnabledProperty, multiBindingOpIndNormFanAuto1Enable);

                Binding bindingOpIndNormFanAuto2 = new Binding("OpIndNormFan");
                bindingOpIndNormFanAuto2.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndNormFanAuto2.ConverterParameter = 2;
                bindingOpIndNormFanAuto2.Mode = BindingMode.OneWay;
                bindingOpIndNormFanAuto2.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoFANAuto2, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormFanAuto2);

                MultiBinding multiBindingOpIndNormFanAuto2Enable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormFanAuto2EnableCollection = multiBindingOpIndNormFanAuto2Enable.Bindings;
                this.AddBindingCollection(bindingOpIndNormFanAuto2EnableCollection, "OpIndNormFan");
                multiBindingOpIndNormFanAuto2Enable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormFanAuto2Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoFANAuto2, CustomButton.IsEnabledProperty, multiBindingOpIndNormFanAuto2Enable);

                Binding bindingOpIndNormFanMin = new Binding("OpIndNormFan");
                bindingOpIndNormFanMin.Source = m_cna.CnaValueArray[m_cameraNo];
                // Min is 3, the code rdoFANMin_Click sends.
                bindingOpIndNormFanMin.ConverterParameter = 3;
                bindingOpIndNormFanMin.Mode = BindingMode.OneWay;
                bindingOpIndNormFanMin.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoFANMin, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormFanMin);

                MultiBinding multiBindingOpIndNormFanMinEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormFanMinEnableCollection = multiBindingOpIndNormFanMinEnable.Bindings;
                this.AddBindingCollection(bindingOpIndNormFanMinEnableCollection, "OpIndNormFan");
                multiBindingOpIndNormFanMinEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormFanMinEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoFANMin, CustomButton.IsEnabledProperty, multiBindingOpIndNormFanMinEnable);

                Binding bindingOpIndNormFanMax = new Binding("OpIndNormFan");
                bindingOpIndNormFanMax.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndNormFanMax.ConverterParameter = 4;
                bindingOpIndNormFanMax.Mode = BindingMode.OneWay;
                bindingOpIndNormFanMax.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoFANMax, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormFanMax);

                MultiBinding multiBindingOpIndNormFanMaxEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormFanMaxEnableCollection = multiBindingOpIndNormFanMaxEnable.Bindings;
                this.AddBindingCollection(bindingOpIndNormFanMaxEnableCollection, "OpIndNormFan");
                multiBindingOpIndNormFanMaxEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormFanMaxEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoFANMax, CustomButton.IsEnabledProperty, multiBindingOpIndNormFanMaxEnable);

                // The Extender header uses the bool pattern on OpIndExtender.
                Binding bindingOpIndExtenderCheck = new Binding("OpIndExtender");
                bindingOpIndExtenderCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndExtenderCheck.ConverterParameter = true;
                bindingOpIndExtenderCheck.Mode = BindingMode.OneWay;
                bindingOpIndExtenderCheck.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbExtender, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndExtenderCheck);

                MultiBinding multiBindingOpIndExtenderEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndExtenderEnableCollection = multiBindingOpIndExtenderEnable.Bindings;
                this.AddBindingCollection(bindingOpIndExtenderEnableCollection, "OpIndExtender");
                multiBindingOpIndExtenderEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndExtenderEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbExtender, CustomButton.IsEnabledProperty, multiBindingOpIndExtenderEnable);

                Binding bindingOpIndNormExtenderON = new Binding("OpIndNormExtender");
                bindingOpIndNormExtenderON.Source = m_cna.CnaValueArray[m_cameraNo];
                // 1 for ON and 0 for OFF, with the non-VF converter, as in the Shutter row.
                bindingOpIndNormExtenderON.ConverterParameter = 1;
                bindingOpIndNormExtenderON.Mode = BindingMode.OneWay;
                bindingOpIndNormExtenderON.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoExtenderON, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormExtenderON);

                MultiBinding multiBindingOpIndNormExtenderONEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormExtenderONEnableCollection = multiBindingOpIndNormExtenderONEnable.Bindings;
                this.AddBindingCollection(bindingOpIndNormExtenderONEnableCollection, "OpIndNormExtender");
                multiBindingOpIndNormExtenderONEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormExtenderONEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoExtenderON, CustomButton.IsEnabledProperty, multiBindingOpIndNormExtenderONEnable);

                Binding bindingOpIndNormExtenderOFF = new Binding("OpIndNormExtender");
                bindingOpIndNormExtenderOFF.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingOpIndNormExtenderOFF.ConverterParameter = 0;
                bindingOpIndNormExtenderOFF.Mode = BindingMode.OneWay;
                bindingOpIndNormExtenderOFF.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoExtenderOFF, CustomButton.CheckmarkIsVisibleProperty, bindingOpIndNormExtenderOFF);

                MultiBinding multiBindingOpIndNormExtenderOffEnable = new MultiBinding();
                Collection<BindingBase> bindingOpIndNormExtenderOffEnableCollection = multiBindingOpIndNormExtenderOffEnable.Bindings;
                this.AddBindingCollection(bindingOpIndNormExtenderOffEnableCollection, "OpIndNormExtender");
                multiBindingOpIndNormExtenderOffEnable.Converter = new EnableMultiValueConverter();
                multiBindingOpIndNormExtenderOffEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoExtenderOFF, CustomButton.IsEnabledProperty, multiBindingOpIndNormExtenderOffEnable);

                // The Format header uses the bool pattern on OpIndFormat.
                Binding bindingFormatCheck = new Binding("OpIndFormat");
                bindingFormatCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingFormatCheck.ConverterParameter = true;
                bindingFormatCheck.Mode = BindingMode.OneWay;
                bindingFormatCheck.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbFormat, CustomButton.CheckmarkIsVisibleProperty, bindingFormatCheck);

                MultiBinding multiBindingFormatEnable = new MultiBinding();
                Collection<BindingBase> bindingFormatEnableCollection = multiBindingFormatEnable.Bindings;
                this.AddBindingCollection(bindingFormatEnableCollection, "OpIndFormat");
                multiBindingFormatEnable.Converter = new EnableMultiValueConverter();
                multiBindingFormatEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbFormat, CustomButton.IsEnabledProperty, multiBindingFormatEnable);

                // The format value gets no parameter. CnaByteValueToVfIndicatorFormatConverter
                // turns the byte OpIndNormFormat into the text shown in the item, in place of a
                // checkmark.
                Binding bindinFormatText = new Binding("OpIndNormFormat");
                bindinFormatText.Source = m_cna.CnaValueArray[m_cameraNo];
                bindinFormatText.Mode = BindingMode.OneWay;
                bindinFormatText.Converter = new CnaByteValueToVfIndicatorFormatConverter();
                // This targets the inner TextBoxControl's Text, so the shown format changes only
                // when OpIndNormFormat changes in the source. normalFormat_ChangeRel does not
                // touch this text.
                BindingOperations.SetBinding(normalFormat.TextBoxControl, TextBox.TextProperty, bindinFormatText);

                MultiBinding multiBindingFormatValueEnable = new MultiBinding();
                Collection<BindingBase> bindingFormatValueEnableCollection = multiBindingFormatValueEnable.Bindings;
                this.AddBindingCollection(bindingFormatValueEnableCollection, "OpIndNormFormat");
                multiBindingFormatValueEnable.Converter = new EnableMultiValueConverter();
                multiBindingFormatValueEnable.Mode = BindingMode.OneWay;
                // Binds MsuNormalItemControl.EnableProperty and so replaces the Enable = false set
                // in Initialize.
                BindingOperations.SetBinding(normalFormat, MsuNormalItemControl.EnableProperty, multiBindingFormatValueEnable);
            }
        }

        /// <summary>
        /// マルチバインディングのバインディングの生成を担う
        /// </summary>
        /// <param name="bindings"></param>
        /// <param name="propertyName"></param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // カメラ番号入力がないときは実行しない
            if (m_cameraNo >= 0)
            {
                // The guard repeats the caller's check, so for a negative number nothing is added
                // and the collection stays empty. The five state inputs come first in a fixed
                // order, followed by the item's own property, all from the current camera's entry.
                Binding bindingConnectCheck = new Binding("Connect");
                bindingConnectCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingConnectCheck.Mode = BindingMode.OneWay;
                bindings.Add(bindingConnectCheck);

                // CameraPower is the second input, at index 1.
                Binding bindingCameraPowerCheck = new Binding("CameraPower");
                bindingCameraPowerCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingCameraPowerCheck.Mode = BindingMode.OneWay;
                bindings.Add(bindingCameraPowerCheck);

                // The variable name and the path differ here. The path string ReservePanelActive
                // is what the converter receives at index 2.
                Binding bindingVfMountCheck = new Binding("ReservePanelActive");
                bindingVfMountCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingVfMountCheck.Mode = BindingMode.OneWay;
                bindings.Add(bindingVfMountCheck);

                // Parallel is the fourth input at index 3, and ReserveIrisMbActive follows at
                // index 4.
                Binding bindingParalleleCheck = new Binding("Parallel");
                bindingParalleleCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingParalleleCheck.Mode = BindingMode.OneWay;
                bindings.Add(bindingParalleleCheck);

                Binding bindingIrisMbCheck = new Binding("ReserveIrisMbActive");
                bindingIrisMbCheck.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingIrisMbCheck.Mode = BindingMode.OneWay;
                bindings.Add(bindingIrisMbCheck);

                // With a null or empty name only the five state bindings are added. Every call in
                // this class passes a property name, so all enable MultiBindings here have six
                // inputs.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bindingProterty = new Binding(propertyName);
                    bindingProterty.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindingProterty.Mode = BindingMode.OneWay;
                    // The item's own property is added last, so it sits at index 5 of the
                    // converter's values.
                    bindings.Add(bindingProterty);
                }
            }
        }

        /// <summary>
        /// 「ND」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbND_Click(object sender, RoutedEventArgs e)
        {
            // Both checks run before any send. m_cameraNo >= 0 short-circuits before indexing with
            // -1, and the m_valid test skips the send while the stored flag is not marked valid.
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNd.m_valid)
            {
                // Sends the inverse of the stored flag, not of the button's checkmark: a stored
                // true sends false. Two clicks before the stored flag changes both send the same
                // value. Every send in this class passes m_cna.AllOn first and null and false
                // last.
                m_cna.SendIndicatorNdOnCom(m_cna.AllOn, !m_cna.CnaValueArray[m_cameraNo].OpIndNd.m_value, null, false);
            }
        }

        /// <summary>
        /// 「ND1」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoND1_Click(object sender, RoutedEventArgs e)
        {
            // Same guard as the header, but on OpIndNormNd, the byte that holds the option bits.
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormNd.m_valid)
            {
                byte ndPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormNd.m_value;
                // XOR flips only bit 0 and keeps the others: a stored 0x05 (ND1 and ND3) becomes
                // 0x04, and 0x04 becomes 0x05. Byte XOR int gives an int, and the mask fits in
                // eight bits, so the byte cast loses nothing.
                ndPosition = (byte)(ndPosition ^ 1);
                // The whole byte is sent, so the other four ND bits go out unchanged along with
                // the flipped one.
                m_cna.SendIndicatorNdCom(m_cna.AllOn, ndPosition, null, false);
            }
        }

        /// <summary>
        /// 「ND2」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoND2_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormNd.m_valid)
            {
                byte ndPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormNd.m_value;
                // Mask 2: a stored 0x05 becomes 0x07, which adds ND2 while ND1 and ND3 stay set.
                ndPosition = (byte)(ndPosition ^ 2);
                m_cna.SendIndicatorNdCom(m_cna.AllOn, ndPosition, null, false);
            }
        }

        /// <summary>
        /// 「ND3」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoND3_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormNd.m_valid)
            {
                byte ndPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormNd.m_value;
                // Mask 4: a stored 0x05 becomes 0x01, which clears ND3 and keeps ND1.
                ndPosition = (byte)(ndPosition ^ 4);
                m_cna.SendIndicatorNdCom(m_cna.AllOn, ndPosition, null, false);
            }
        }

        /// <summary>
        /// 「ND4」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoND4_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormNd.m_valid)
            {
                byte ndPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormNd.m_value;
                // Mask 8: a stored 0x00 becomes 0x08, so ND4 is the only bit set.
                ndPosition = (byte)(ndPosition ^ 8);
                m_cna.SendIndicatorNdCom(m_cna.AllOn, ndPosition, null, false);
            }
        }

        /// <summary>
        /// 「ND5」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoND5_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormNd.m_valid)
            {
                byte ndPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormNd.m_value;
                // Mask 16: a stored 0x1F (all five set) becomes 0x0F, leaving ND1 to ND4.
                ndPosition = (byte)(ndPosition ^ 16);
                m_cna.SendIndicatorNdCom(m_cna.AllOn, ndPosition, null, false);
            }
        }

        /// <summary>
        /// 「CC」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbCC_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndCc.m_valid)
            {
                // Toggles the CC header by sending the inverse of the stored OpIndCc flag, with
                // the same fixed extra arguments as the ND header.
                m_cna.SendIndicatorCcOnCom(m_cna.AllOn, !m_cna.CnaValueArray[m_cameraNo].OpIndCc.m_value, null, false);
            }
        }

        /// <summary>
        /// 「CCA」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoCCA_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormCc.m_valid)
            {
                byte ccPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormCc.m_value;
                // Flips bit 0 of OpIndNormCc: 0x03 (A and B) becomes 0x02, leaving B.
                ccPosition = (byte)(ccPosition ^ 1);
                m_cna.SendIndicatorCcCom(m_cna.AllOn, ccPosition, null, false);
            }
        }

        /// <summary>
        /// 「CCB」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoCCB_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormCc.m_valid)
            {
                byte ccPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormCc.m_value;
                // Bit 1: 0x03 ^ 2 gives 0x01, leaving A.
                ccPosition = (byte)(ccPosition ^ 2);
                m_cna.SendIndicatorCcCom(m_cna.AllOn, ccPosition, null, false);
            }
        }

        /// <summary>
        /// 「CCC」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoCCC_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormCc.m_valid)
            {
                byte ccPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormCc.m_value;
                // Bit 2: 0x00 ^ 4 gives 0x04, so C alone is set.
                ccPosition = (byte)(ccPosition ^ 4);
                m_cna.SendIndicatorCcCom(m_cna.AllOn, ccPosition, null, false);
            }
        }

        /// <summary>
        /// 「CCD」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoCCD_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormCc.m_valid)
            {
                byte ccPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormCc.m_value;
                // Bit 3: 0x0C ^ 8 gives 0x04, leaving C.
                ccPosition = (byte)(ccPosition ^ 8);
                m_cna.SendIndicatorCcCom(m_cna.AllOn, ccPosition, null, false);
            }
        }

        /// <summary>
        /// 「CCE」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoCCE_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormCc.m_valid)
            {
                byte ccPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormCc.m_value;
                // Bit 4: 0x10 ^ 16 gives 0x00, so no CC option stays set.
                ccPosition = (byte)(ccPosition ^ 16);
                m_cna.SendIndicatorCcCom(m_cna.AllOn, ccPosition, null, false);
            }
        }

        /// <summary>
        /// 「White」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbWhite_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndWhite.m_valid)
            {
                // Toggles the White header by sending the inverse of the stored OpIndWhite flag.
                m_cna.SendIndicatorWhiteOnCom(m_cna.AllOn, !m_cna.CnaValueArray[m_cameraNo].OpIndWhite.m_value, null, false);
            }
        }

        /// <summary>
        /// 「White P」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoWhiteP_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormWhite.m_valid)
            {
                byte whitePosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormWhite.m_value;
                // P is the highest of the three White bits: a stored 0x06 (P and A) becomes 0x02,
                // leaving A.
                whitePosition = (byte)(whitePosition ^ 4);
                m_cna.SendIndicatorWhiteCom(m_cna.AllOn, whitePosition, null, false);
            }
        }

        /// <summary>
        /// 「White A」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoWhiteA_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormWhite.m_valid)
            {
                byte whitePosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormWhite.m_value;
                // A is bit 1: 0x06 ^ 2 gives 0x04, leaving P.
                whitePosition = (byte)(whitePosition ^ 2);
                m_cna.SendIndicatorWhiteCom(m_cna.AllOn, whitePosition, null, false);
            }
        }

        /// <summary>
        /// 「White B」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoWhiteB_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormWhite.m_valid)
            {
                byte whitePosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormWhite.m_value;
                // B is bit 0: 0x00 ^ 1 gives 0x01. White values stay within 0 to 7.
                whitePosition = (byte)(whitePosition ^ 1);
                m_cna.SendIndicatorWhiteCom(m_cna.AllOn, whitePosition, null, false);
            }
        }

        /// <summary>
        /// 「5600K」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb5600K_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpInd5600K.m_valid)
            {
                // Toggles the 5600K header by sending the inverse of the stored OpInd5600K flag.
                m_cna.SendIndicator5600kOnCom(m_cna.AllOn, !m_cna.CnaValueArray[m_cameraNo].OpInd5600K.m_value, null, false);
            }
        }

        /// <summary>
        /// 「5600K ON」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdo5600KON_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNorm5600K.m_valid)
            {
                // Sends the fixed value 1 instead of flipping a bit, so clicking ON while already
                // on sends 1 again. m_valid must be set even though the stored value itself is not
                // read.
                m_cna.SendIndicator5600kCom(m_cna.AllOn, (byte)1, null, false);
            }
        }

        /// <summary>
        /// 「5600K OFF」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdo5600KOFF_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNorm5600K.m_valid)
            {
                // Sends 0 whatever the current value is.
                m_cna.SendIndicator5600kCom(m_cna.AllOn, (byte)0, null, false);
            }
        }

        /// <summary>
        /// 「Gain」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbGain_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndGain.m_valid)
            {
                // Toggles the Gain header by sending the inverse of the stored OpIndGain flag.
                m_cna.SendIndicatorGainOnCom(m_cna.AllOn, !m_cna.CnaValueArray[m_cameraNo].OpIndGain.m_value, null, false);
            }
        }

        /// <summary>
        /// 「Gain L」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoGainL_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormGain.m_valid)
            {
                byte gainPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormGain.m_value;
                // Flips bit 0 of OpIndNormGain: 0x07 (L, M and H) becomes 0x06.
                gainPosition = (byte)(gainPosition ^ 1);
                m_cna.SendIndicatorGainCom(m_cna.AllOn, gainPosition, null, false);
            }
        }

        /// <summary>
        /// 「Gain M」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoGainM_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormGain.m_valid)
            {
                byte gainPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormGain.m_value;
                // Bit 1: 0x01 ^ 2 gives 0x03, which adds M to L.
                gainPosition = (byte)(gainPosition ^ 2);
                m_cna.SendIndicatorGainCom(m_cna.AllOn, gainPosition, null, false);
            }
        }

        /// <summary>
        /// 「Gain H」がクリックされた際の振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoGainH_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormGain.m_valid)
            {
                byte gainPosition = m_cna.CnaValueArray[m_cameraNo].OpIndNormGain.m_value;
                // Bit 2: 0x04 ^ 4 gives 0x00, which clears H.
                gainPosition = (byte)(gainPosition ^ 4);
                m_cna.SendIndicatorGainCom(m_cna.AllOn, gainPosition, null, false);
            }
        }

        /// <summary>
        /// 「Shutter」がクリックされたときの振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbShutter_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndShutter.m_valid)
            {
                // Toggles the Shutter header by sending the inverse of the stored OpIndShutter
                // flag.
                m_cna.SendIndicatorShutterOnCom(m_cna.AllOn, !m_cna.CnaValueArray[m_cameraNo].OpIndShutter.m_value, null, false);
            }
        }

        /// <summary>
        /// 「Shutter ON」がクリックされたときの振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoShutterON_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormShutter.m_valid)
            {
                // Sends the fixed value 1, as in the 5600K row. OpIndNormShutter is checked for
                // validity but its value is not read.
                m_cna.SendIndicatorShutterCom(m_cna.AllOn, (byte)1, null, false);
            }
        }

        /// <summary>
        /// 「Shutter OFF」がクリックされたときの振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoShutterOFF_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormShutter.m_valid)
            {
                // Sends the fixed value 0, whatever was stored.
                m_cna.SendIndicatorShutterCom(m_cna.AllOn, (byte)0, null, false);
            }
        }

        /// <summary>
        /// 「FAN」がクリックされたときの振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbFAN_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndFan.m_valid)
            {
                // Toggles the FAN header by sending the inverse of the stored OpIndFan flag.
                m_cna.SendIndicatorFanOnCom(m_cna.AllOn, !m_cna.CnaValueArray[m_cameraNo].OpIndFan.m_value, null, false);
            }
        }

        /// <summary>
        /// 「Auto 1」がクリックされたときの振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoFANAuto1_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormFan.m_valid)
            {
                // FAN sends one of four fixed codes, 1 to 4, matching the binding parameters.
                // There is no bit arithmetic, so the byte sent does not depend on the stored
                // value.
                m_cna.SendIndicatorFanCom(m_cna.AllOn, (byte)1, null, false);
            }
        }

        /// <summary>
        /// 「Auto 2」がクリックされたときの振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoFANAuto2_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormFan.m_valid)
            {
                // Code 2 for Auto 2.
                m_cna.SendIndicatorFanCom(m_cna.AllOn, (byte)2, null, false);
            }
        }

        /// <summary>
        /// 「Min」がクリックされたときの振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoFANMin_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormFan.m_valid)
            {
                // Code 3 for Min.
                m_cna.SendIndicatorFanCom(m_cna.AllOn, (byte)3, null, false);
            }
        }

        /// <summary>
        /// 「Max」がクリックされたときの振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoFANMax_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormFan.m_valid)
            {
                // Code 4 for Max, the highest code in this row.
                m_cna.SendIndicatorFanCom(m_cna.AllOn, (byte)4, null, false);
            }
        }        

        /// <summary>
        /// 「Extender」がクリックされたときの振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbExtender_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndExtender.m_valid)
            {
                // Toggles the Extender header by sending the inverse of the stored OpIndExtender
                // flag.
                m_cna.SendIndicatorExtenderOnCom(m_cna.AllOn, !m_cna.CnaValueArray[m_cameraNo].OpIndExtender.m_value, null, false);
            }
        }

        /// <summary>
        /// 「Extender ON」がクリックされたときの振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoExtenderON_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormExtender.m_valid)
            {
                // Sends the fixed value 1, which the ON button's binding parameter also uses.
                m_cna.SendIndicatorExtenderCom(m_cna.AllOn, (byte)1, null, false);
            }
        }

        /// <summary>
        /// 「Extender OFF」がクリックされたときの振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>履歴
        /// 2013-05-08 Ver.1.1.0				<br/>
        ///					 全てのコマンドに割り込みフラグを付ける<br/>
        /// </remarks>
        private void rdoExtenderOFF_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndNormExtender.m_valid)
            {
                // Sends the fixed value 0, which the OFF button's binding parameter also uses.
                m_cna.SendIndicatorExtenderCom(m_cna.AllOn, (byte)0, null, false);
            }
        }

        /// <summary>
        /// 「Format」がクリックされたときの振る舞いを実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbFormat_Click(object sender, RoutedEventArgs e)
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpIndFormat.m_valid)
            {
                // Toggles the Format header by sending the inverse of the stored OpIndFormat flag.
                m_cna.SendIndicatorFormatOnCom(m_cna.AllOn, !m_cna.CnaValueArray[m_cameraNo].OpIndFormat.m_value, null, false);
            }
        }

        /// <summary>
        /// フォーマット増減させる
        /// </summary>
        /// <param name="value"></param>
        void normalFormat_ChangeRel(short value)
        {
            // Only the sign of value counts: 3 sends 128, while 0 and -1 both send 64, so zero
            // takes the else branch. The size of value is never passed on.
            if (value > 0)
            {
                // The shown format text changes only through the OpIndNormFormat binding, not
                // here.
                this.m_cna.SendIndicatorFormatCom(this.m_cna.AllOn, (byte)128, null, false);
            }
            else
            {
                this.m_cna.SendIndicatorFormatCom(this.m_cna.AllOn, (byte)64, null, false);
            }
        }
    }
}
