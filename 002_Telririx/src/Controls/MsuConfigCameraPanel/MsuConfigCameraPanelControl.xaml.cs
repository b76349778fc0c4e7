/*
 * Drives a camera settings panel. Initialize wires it to a Cnalib instance and to a source object
 * that exposes MsuCameraNo. Each change of that number waits for a 10 ms DispatcherTimer and then
 * rebuilds every button's checkmark and enable bindings against CnaValueArray[cameraNo]. The
 * application's ButtonTrigger setting decides whether the Click or the PreviewMouseLeftButtonDown
 * handler acts on a press, and each setting's Send helper reads the current camera's cached state
 * before calling the matching Cnalib command method. m_cameraNo is the shared state every helper
 * checks, with -1 meaning no camera is bound, while CreateScanCommand separately packs status
 * queries into 61-byte buffers for the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuConfigCameraPanel {
    public partial class MsuConfigCameraPanelControl : UserControl, Common.CommandPanelIF.ICommandPanel {

        /// <summary>
        /// Cnalib instance supplied by Initialize. It provides CnaValueArray, indexed by
        /// m_cameraNo, along with the AllOn flag and the Send...Com methods. It is null until
        /// Initialize runs, and every binding builder and send helper dereferences it, so
        /// Initialize must be called before the panel is used.
        /// </summary>
        private Common.CnaClassLibrary.Cnalib m_cna = null;
        /// <summary>
        /// Source object for the MsuCameraNo binding. It is typed as object because WPF binding
        /// finds the property by name, so any object with a readable MsuCameraNo property works.
        /// Only Initialize uses it.
        /// </summary>
        private object m_msu = null;
        /// <summary>
        /// Sits between the MsuCameraNo property and SetCameraNo. OnCameraNoChanged stores the
        /// newest number in its Tag and starts it; the tick stops it and applies that Tag.
        /// Initialize creates it, so it is null before then.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

        // CameraNo
        public static readonly System.Windows.DependencyProperty CameraNoProperty =
            System.Windows.DependencyProperty.Register("MsuCameraNo",
                                                        typeof(int),
                                                        typeof(MsuConfigCameraPanelControl),
                                                        new System.Windows.PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuConfigCameraPanelControl() {
            // Creates the XAML-named buttons that Initialize and SetCameraNo address. The panel
            // does nothing useful until Initialize supplies the Cnalib and source objects.
            InitializeComponent();
        }

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        /// <param name="cna">Cnalibインスタンス</param>
        /// <param name="msu">MSUインスタンス</param>
        public void Initialize(Common.CnaClassLibrary.Cnalib cna, object msu) {

            // Both references are stored before the binding below is attached, because the binding
            // can raise OnCameraNoChanged, and the later SetCameraNo call reads m_cna.
            m_cna = cna;
            m_msu = msu;

            // The timer must exist before SetBinding runs. If the source's MsuCameraNo differs
            // from the default -1, attaching the binding raises OnCameraNoChanged at once, and
            // that callback sets Tag and calls Start on this timer.
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // Several MsuCameraNo changes that arrive before the tick each overwrite Tag, so only
            // the last number is applied and the bindings are rebuilt once. Example: 2 and then 5
            // within a few milliseconds leave Tag = 5, and the single tick calls SetCameraNo(5).
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            //CameraNo設定
            System.Windows.Data.Binding SetCameraNo = new System.Windows.Data.Binding("MsuCameraNo"){
                Source = m_msu,
                Mode = System.Windows.Data.BindingMode.OneWay,
            };
            // OneWay: the panel only reads the camera number from the source and never writes it
            // back. The property defaults to -1, so a source value of -1 raises no change callback
            // and the buttons stay unbound and disabled.
            System.Windows.Data.BindingOperations.SetBinding(this, MsuConfigCameraPanelControl.CameraNoProperty, SetCameraNo);

            //初期化時はボタンを非アクティブにしておく
            rdoWhiteSetupAwb.IsEnabled = false;
            // These local false values hold until SetCameraNo attaches the IsEnabled
            // multi-bindings, which replace them. Until a camera number of zero or more is
            // applied, none of these buttons can be pressed.
            rdoWhiteSetupLvlAuto.IsEnabled = false;
            rdoWhiteGammOn.IsEnabled = false;
            rdoAutoWhiteShdRgb.IsEnabled = false;
            rdoAutoWhiteShdRBOnly.IsEnabled = false;
            rdoCamFanMax.IsEnabled = false;
            rdoCamFanNormal.IsEnabled = false;
            rdoCamFanSlow.IsEnabled = false;
            rdoCamFanMin.IsEnabled = false;
            rdoVDtlCreatRgb.IsEnabled = false;
            rdoVDtlCreatG.IsEnabled = false;
            rdoVDtlCreatRg.IsEnabled = false;
            rdoVDtlCreatY.IsEnabled = false;
            rdoVDtlCtrlHv.IsEnabled = false;
            rdoVDtlCtrlVOnly.IsEnabled = false;
            rdoTest2mode3step.IsEnabled = false;
            rdoTest2mode10step.IsEnabled = false;
            rdoChromaFull.IsEnabled = false;
            rdoChromaSemiWide.IsEnabled = false;
            rdoChromaMedium.IsEnabled = false;
            rdoChromaSemiNarrow.IsEnabled = false;
            rdoChromaNarrow.IsEnabled = false;
            // The 720p pair is later enabled through its own multi-value converter rather than
            // EnableMultiValueConverter, but it starts disabled like the rest.
            rdo720pSuperSampling.IsEnabled = false;
            rdo720pVsop.IsEnabled = false;
        }

        /// <summary>
        /// Cnalibインスタンス取得メソッド
        /// </summary>
        /// <returns>Cnalibインスタンス</returns>
        public Common.CnaClassLibrary.Cnalib GetCna() {
            // Returns the same Cnalib passed to Initialize, or null if Initialize has not run.
            return m_cna;
        }

        /// <summary>
        /// パネル名を取得する
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName() {
            // Fixed display name for this panel as an ICommandPanel; it does not change with the
            // camera number.
            return "CAMERA";
        }

        /// <summary>
        /// パネルIDを取得する
        /// </summary>
        /// <returns></returns>
        public Common.CommandPanelIF.PanelId GetPanelId() {
            // Fixed identifier that lets ICommandPanel callers tell this panel apart; every
            // instance returns the same value.
            return Common.CommandPanelIF.PanelId.PI_CONFIG_CAMERA;
        }

        /// <summary>
        /// カメラNoを取得する
        /// </summary>
        /// <returns>カメラNo</returns>
        public int GetCameraNo() {
            // Returns the number last applied by SetCameraNo, not the live MsuCameraNo value. For
            // up to one timer interval after a change the two can differ, and -1 means no camera
            // has been applied.
            return this.m_cameraNo;
        }

#region "バインディング作成メソッド"

        /// <summary>
        /// Camera index used by the bindings and Send helpers; only SetCameraNo writes it. Every
        /// guard in this class treats a negative value as no camera, and a value of zero or more is
        /// used directly as an index into m_cna.CnaValueArray, so it must be within that array's
        /// bounds.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// CameraNo プロパティ変更時の処理
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
            // The callback is static and shared by all instances, so the instance is recovered
            // from obj. The cast holds because the property is registered with this class as its
            // owner.
            var _this = (MsuConfigCameraPanelControl)obj;
            // Reading the property back gives the same number that args carries as its new value.
            int data = (int)obj.GetValue(MsuConfigCameraPanelControl.CameraNoProperty);
            // Tag carries the pending number to the tick. A later change before the tick replaces
            // it, so the tick applies only the newest number.
            _this.m_cameraChangeTimer.Tag = data;
            // Defers the rebuild instead of calling SetCameraNo here. Initialize must already have
            // created the timer.
            _this.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// カメラNo変更タイマー
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e) {
            // The sender is the timer created in Initialize, which is the only timer wired to this
            // handler.
            var tmr = sender as System.Windows.Threading.DispatcherTimer;
            // Stopping first makes each burst of changes produce one tick. Without it the timer
            // would keep firing every 10 ms and rebuild all the bindings each time.
            tmr.Stop();
            // Tag was set from the int value of the dependency property, so the unboxing cast
            // matches.
            int data = (int)tmr.Tag;
            // DispatcherTimer ticks run on the dispatcher thread, so the button bindings can be
            // changed directly here.
            this.SetCameraNo(data);
        }

        /// <summary>
        /// バインディングの設定を行う
        /// </summary>
        /// <param name="cameraNo">カメラNo</param>
        private void SetCameraNo(int cameraNo) {

            // Stored before anything else because AddBindingCollection reads m_cameraNo instead of
            // taking a parameter. A negative value skips the binding block below, so after the
            // clearing steps every button is left without bindings.
            this.m_cameraNo = cameraNo;

            //White Setup
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoWhiteSetupAwb, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                // Each button's old checkmark and enable bindings point at the previous camera's
                // state object, so they are removed before new ones are attached. The IsDataBound
                // checks skip buttons that were never bound, as on the first call.
                System.Windows.Data.BindingOperations.ClearBinding(rdoWhiteSetupAwb, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoWhiteSetupAwb, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoWhiteSetupAwb, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoWhiteSetupLvlAuto, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoWhiteSetupLvlAuto, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoWhiteSetupLvlAuto, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoWhiteSetupLvlAuto, System.Windows.Controls.Button.IsEnabledProperty);
            }

            //White Gamma
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoWhiteGammOn, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                // White Gamma has a single button, so only its pair is cleared. Both of its
                // bindings are MultiBindings, which IsDataBound and ClearBinding handle the same
                // way as a single Binding.
                System.Windows.Data.BindingOperations.ClearBinding(rdoWhiteGammOn, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoWhiteGammOn, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoWhiteGammOn, System.Windows.Controls.Button.IsEnabledProperty);
            }

            //Auto White Shading
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoAutoWhiteShdRgb, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoAutoWhiteShdRgb, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoAutoWhiteShdRgb, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoAutoWhiteShdRgb, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoAutoWhiteShdRBOnly, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoAutoWhiteShdRBOnly, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoAutoWhiteShdRBOnly, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoAutoWhiteShdRBOnly, System.Windows.Controls.Button.IsEnabledProperty);
            }

            //Camera Fan
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoCamFanMax, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                // All four fan buttons read the one CameraFanMode value, so all four are unbound
                // together. If one stayed bound it would keep showing the previous camera's fan
                // state.
                System.Windows.Data.BindingOperations.ClearBinding(rdoCamFanMax, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoCamFanMax, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoCamFanMax, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoCamFanNormal, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoCamFanNormal, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoCamFanNormal, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoCamFanNormal, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoCamFanSlow, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoCamFanSlow, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoCamFanSlow, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoCamFanSlow, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoCamFanMin, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoCamFanMin, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoCamFanMin, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoCamFanMin, System.Windows.Controls.Button.IsEnabledProperty);
            }

            //VDetail Creation
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoVDtlCreatRgb, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                // The four VDetail Creation buttons share VDetailCreationMode and are cleared as
                // one group, in the same pattern as the fan buttons.
                System.Windows.Data.BindingOperations.ClearBinding(rdoVDtlCreatRgb, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoVDtlCreatRgb, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoVDtlCreatRgb, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoVDtlCreatG, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoVDtlCreatG, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoVDtlCreatG, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoVDtlCreatG, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoVDtlCreatRg, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoVDtlCreatRg, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoVDtlCreatRg, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoVDtlCreatRg, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoVDtlCreatY, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoVDtlCreatY, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoVDtlCreatY, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoVDtlCreatY, System.Windows.Controls.Button.IsEnabledProperty);
            }

            //VDetail Control
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoVDtlCtrlHv, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                // The VDetail Control pair shares one bool property, so both buttons lose their
                // bindings together.
                System.Windows.Data.BindingOperations.ClearBinding(rdoVDtlCtrlHv, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoVDtlCtrlHv, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoVDtlCtrlHv, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoVDtlCtrlVOnly, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoVDtlCtrlVOnly, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoVDtlCtrlVOnly, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoVDtlCtrlVOnly, System.Windows.Controls.Button.IsEnabledProperty);
            }

            //Test 2mode
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoTest2mode3step, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                // Same clearing for the two Test 2 Mode buttons, which share Test2Mode.
                System.Windows.Data.BindingOperations.ClearBinding(rdoTest2mode3step, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoTest2mode3step, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoTest2mode3step, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoTest2mode10step, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoTest2mode10step, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoTest2mode10step, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoTest2mode10step, System.Windows.Controls.Button.IsEnabledProperty);
            }

            //Chroma Filter
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoChromaFull, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                // The five chroma filter buttons all bind to ChromaFilter and are cleared as one
                // group.
                System.Windows.Data.BindingOperations.ClearBinding(rdoChromaFull, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoChromaFull, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoChromaFull, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoChromaSemiWide, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoChromaSemiWide, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoChromaSemiWide, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoChromaSemiWide, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoChromaMedium, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoChromaMedium, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoChromaMedium, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoChromaMedium, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoChromaSemiNarrow, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoChromaSemiNarrow, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoChromaSemiNarrow, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoChromaSemiNarrow, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoChromaNarrow, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoChromaNarrow, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdoChromaNarrow, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdoChromaNarrow, System.Windows.Controls.Button.IsEnabledProperty);
            }

            //720P Acquisition
            if (System.Windows.Data.BindingOperations.IsDataBound(rdo720pSuperSampling, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                // The 720p pair is cleared last. Both of its bindings are MultiBindings, which
                // IsDataBound detects the same way as a single Binding.
                System.Windows.Data.BindingOperations.ClearBinding(rdo720pSuperSampling, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdo720pSuperSampling, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdo720pSuperSampling, System.Windows.Controls.Button.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdo720pVsop, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdo720pVsop, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(rdo720pVsop, System.Windows.Controls.Button.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(rdo720pVsop, System.Windows.Controls.Button.IsEnabledProperty);
            }

            // Only a camera number of zero or more is bound, and it is used directly as an index,
            // so it must lie within CnaValueArray's bounds.
            if (this.m_cameraNo >= 0) {
                // A two-state setting drives a pair of buttons from one bool property. AWB gets
                // ConverterParameter false and LVL AUTO gets true, the same values their handlers
                // pass to SendWhiteSetupMode, so each checkmark corresponds to the state its
                // button selects.
                System.Windows.Data.Binding modeWhiteSetupAwb = new System.Windows.Data.Binding("WhiteSetupMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaBoolValueToCheckmarkIsVisiblePropertyConverter(),
                    ConverterParameter = false
                };
                // CheckmarkIsVisibleProperty shows a selection mark on a CustomButton. It is
                // driven OneWay from the camera state, and no press handler sets it, so the mark
                // moves only when the state object changes.
                System.Windows.Data.BindingOperations.SetBinding(this.rdoWhiteSetupAwb, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeWhiteSetupAwb);
                
                // The enable state is a MultiBinding over the five common status properties plus
                // WhiteSetupMode, in the order AddBindingCollection adds them.
                // EnableMultiValueConverter receives them as one positional array, and its result
                // becomes IsEnabled.
                System.Windows.Data.MultiBinding enableWhiteSetupAwbMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsWhiteSetupAwb = enableWhiteSetupAwbMulti.Bindings;
                this.AddBindingCollection(bindingsWhiteSetupAwb, "WhiteSetupMode");
                enableWhiteSetupAwbMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableWhiteSetupAwbMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                // Attaching this binding replaces the local false value set in Initialize.
                System.Windows.Data.BindingOperations.SetBinding(this.rdoWhiteSetupAwb, System.Windows.Controls.Button.IsEnabledProperty, enableWhiteSetupAwbMulti);
                
                // ConverterParameter true: this mark follows the true state of WhiteSetupMode, the
                // value LVL AUTO sends.
                System.Windows.Data.Binding modeWhiteSetupLvlAuto = new System.Windows.Data.Binding("WhiteSetupMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaBoolValueToCheckmarkIsVisiblePropertyConverter(),
                    ConverterParameter = true
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoWhiteSetupLvlAuto, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeWhiteSetupLvlAuto);
                
                // Built from the same inputs as the AWB enable binding, so both White Setup
                // buttons are enabled and disabled together.
                System.Windows.Data.MultiBinding enableWhiteSetupLvlAutoMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsWhiteSetupLvlAuto = enableWhiteSetupLvlAutoMulti.Bindings;
                this.AddBindingCollection(bindingsWhiteSetupLvlAuto, "WhiteSetupMode");
                enableWhiteSetupLvlAutoMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableWhiteSetupLvlAutoMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoWhiteSetupLvlAuto, System.Windows.Controls.Button.IsEnabledProperty, enableWhiteSetupLvlAutoMulti);
                
                // The single ON button's mark depends on two properties, GammaRgbMode and then
                // WhiteRgbMode, combined by a multi-value converter. SendWhiteGammaRGB reads the
                // same pair to decide what to send.
                System.Windows.Data.MultiBinding modeWhiteGammOnMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsWhiteGammOn = modeWhiteGammOnMulti.Bindings;
                bindingsWhiteGammOn.Add(new System.Windows.Data.Binding("GammaRgbMode") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsWhiteGammOn.Add(new System.Windows.Data.Binding("WhiteRgbMode") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                modeWhiteGammOnMulti.Converter = new Common.MsuConverter.WhiteGammaRgbToCheckmarkIsVisiblePropertyMultiValueConverter();
                modeWhiteGammOnMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoWhiteGammOn, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeWhiteGammOnMulti);

                // The enable list repeats the five common inputs from AddBindingCollection and
                // then adds both mode properties, seven values in all, because
                // AddBindingCollection accepts only one extra property name. The converter reads
                // the values by position, so this order matters.
                System.Windows.Data.MultiBinding enableWhiteGammOnMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsEnableWhiteGammOn = enableWhiteGammOnMulti.Bindings;
                bindingsEnableWhiteGammOn.Add(new System.Windows.Data.Binding("Connect") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsEnableWhiteGammOn.Add(new System.Windows.Data.Binding("CameraPower") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsEnableWhiteGammOn.Add(new System.Windows.Data.Binding("ReservePanelActive") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsEnableWhiteGammOn.Add(new System.Windows.Data.Binding("Parallel") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsEnableWhiteGammOn.Add(new System.Windows.Data.Binding("ReserveIrisMbActive") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsEnableWhiteGammOn.Add(new System.Windows.Data.Binding("GammaRgbMode") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsEnableWhiteGammOn.Add(new System.Windows.Data.Binding("WhiteRgbMode") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                enableWhiteGammOnMulti.Converter = new Common.MsuConverter.WhiteGammaRgbToEnableMultiValueConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.rdoWhiteGammOn, System.Windows.Controls.Button.IsEnabledProperty, enableWhiteGammOnMulti);

                // AwsMode drives the Auto White Shading pair the same way as White Setup. RGB gets
                // false and R/B ONLY gets true, matching the values their handlers pass to
                // AutoWhiteShadingMode.
                System.Windows.Data.Binding modeAwsRgb = new System.Windows.Data.Binding("AwsMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaBoolValueToCheckmarkIsVisiblePropertyConverter(),
                    ConverterParameter = false
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoAutoWhiteShdRgb, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeAwsRgb);
                
                // Enable inputs: the five common status values plus AwsMode.
                System.Windows.Data.MultiBinding enableAwsRgbMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsAwsRgb = enableAwsRgbMulti.Bindings;
                this.AddBindingCollection(bindingsAwsRgb, "AwsMode");
                enableAwsRgbMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableAwsRgbMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoAutoWhiteShdRgb, System.Windows.Controls.Button.IsEnabledProperty, enableAwsRgbMulti);
                
                // R/B ONLY's mark follows the true state of AwsMode.
                System.Windows.Data.Binding modeAwsRBOnly = new System.Windows.Data.Binding("AwsMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaBoolValueToCheckmarkIsVisiblePropertyConverter(),
                    ConverterParameter = true
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoAutoWhiteShdRBOnly, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeAwsRBOnly);
                
                // Same enable inputs as the RGB button, so the pair is enabled together.
                System.Windows.Data.MultiBinding enableAwsRBOnlyMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsAwsRBOnly = enableAwsRBOnlyMulti.Bindings;
                this.AddBindingCollection(bindingsAwsRBOnly, "AwsMode");
                enableAwsRBOnlyMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableAwsRBOnlyMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoAutoWhiteShdRBOnly, System.Windows.Controls.Button.IsEnabledProperty, enableAwsRBOnlyMulti);
                
                // A multi-state setting uses the byte-value converter, with the enum value cast to
                // int as the parameter. Each fan button passes a different CameraFanMode value,
                // the same value its handlers send as a byte, so the converter can tell the four
                // buttons apart from the one shared CameraFanMode property.
                System.Windows.Data.Binding modeCamFanMax = new System.Windows.Data.Binding("CameraFanMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.CameraFanMode.fanMax,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoCamFanMax, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeCamFanMax);
                
                // Each fan button's enable state uses the five common inputs plus CameraFanMode,
                // so the four are enabled as a group.
                System.Windows.Data.MultiBinding enableCamFanMaxMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsCamFanMax = enableCamFanMaxMulti.Bindings;
                this.AddBindingCollection(bindingsCamFanMax, "CameraFanMode");
                enableCamFanMaxMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableCamFanMaxMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoCamFanMax, System.Windows.Controls.Button.IsEnabledProperty, enableCamFanMaxMulti);
                
                // NORMAL SPEED is bound with fanNormal, the value rdoCamFanNormal's handlers send.
                System.Windows.Data.Binding modeCamFanNormal = new System.Windows.Data.Binding("CameraFanMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.CameraFanMode.fanNormal,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoCamFanNormal, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeCamFanNormal);
                
                System.Windows.Data.MultiBinding enableCamFanNormalMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsCamFanNormal = enableCamFanNormalMulti.Bindings;
                this.AddBindingCollection(bindingsCamFanNormal, "CameraFanMode");
                enableCamFanNormalMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableCamFanNormalMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoCamFanNormal, System.Windows.Controls.Button.IsEnabledProperty, enableCamFanNormalMulti);

                // SLOW SPEED is bound with fanSlow, matching its handlers.
                System.Windows.Data.Binding modeCamFanSlow = new System.Windows.Data.Binding("CameraFanMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.CameraFanMode.fanSlow,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoCamFanSlow, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeCamFanSlow);
                
                System.Windows.Data.MultiBinding enableCamFanSlowMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsCamFanSlow = enableCamFanSlowMulti.Bindings;
                this.AddBindingCollection(bindingsCamFanSlow, "CameraFanMode");
                enableCamFanSlowMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableCamFanSlowMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoCamFanSlow, System.Windows.Controls.Button.IsEnabledProperty, enableCamFanSlowMulti);
                
                // MIN is bound with fanMin, matching its handlers.
                System.Windows.Data.Binding modeCamFanMin = new System.Windows.Data.Binding("CameraFanMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.CameraFanMode.fanMin,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoCamFanMin, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeCamFanMin);
                
                System.Windows.Data.MultiBinding enableCamFanMinMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsCamFanMin = enableCamFanMinMulti.Bindings;
                this.AddBindingCollection(bindingsCamFanMin, "CameraFanMode");
                enableCamFanMinMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableCamFanMinMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoCamFanMin, System.Windows.Controls.Button.IsEnabledProperty, enableCamFanMinMulti);

                // VDetail Creation follows the fan pattern with four VDetailCreationMode values:
                // VDetailRgb, VDetailG, VDetailRg and VDetailY, one per button, each equal to the
                // byte that button's handlers send.
                System.Windows.Data.Binding modeVDtRgb = new System.Windows.Data.Binding("VDetailCreationMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.VDetailCreationMode.VDetailRgb,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoVDtlCreatRgb, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeVDtRgb);
                
                // Enable inputs: the five common values plus VDetailCreationMode.
                System.Windows.Data.MultiBinding enableVDtRgbMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsVDtRgb = enableVDtRgbMulti.Bindings;
                this.AddBindingCollection(bindingsVDtRgb, "VDetailCreationMode");
                enableVDtRgbMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableVDtRgbMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoVDtlCreatRgb, System.Windows.Controls.Button.IsEnabledProperty, enableVDtRgbMulti);
                
                // The G button is bound with VDetailG.
                System.Windows.Data.Binding modeVDtG = new System.Windows.Data.Binding("VDetailCreationMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.VDetailCreationMode.VDetailG,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoVDtlCreatG, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeVDtG);
                
                System.Windows.Data.MultiBinding enableVDtGMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsVDtG = enableVDtGMulti.Bindings;
                this.AddBindingCollection(bindingsVDtG, "VDetailCreationMode");
                enableVDtGMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableVDtGMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoVDtlCreatG, System.Windows.Controls.Button.IsEnabledProperty, enableVDtGMulti);
                
                // The RG button is bound with VDetailRg.
                System.Windows.Data.Binding modeVDtRg = new System.Windows.Data.Binding("VDetailCreationMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.VDetailCreationMode.VDetailRg,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoVDtlCreatRg, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeVDtRg);
                
                System.Windows.Data.MultiBinding enableVDtRgMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsVDtRg = enableVDtRgMulti.Bindings;
                this.AddBindingCollection(bindingsVDtRg, "VDetailCreationMode");
                enableVDtRgMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.rdoVDtlCreatRg, System.Windows.Controls.Button.IsEnabledProperty, enableVDtRgMulti);
                
                // The Y button is bound with VDetailY.
                System.Windows.Data.Binding modeVDtY = new System.Windows.Data.Binding("VDetailCreationMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.VDetailCreationMode.VDetailY,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoVDtlCreatY, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeVDtY);
                
                System.Windows.Data.MultiBinding enableVDtYMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsVDtY = enableVDtYMulti.Bindings;
                this.AddBindingCollection(bindingsVDtY, "VDetailCreationMode");
                enableVDtYMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableVDtYMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoVDtlCreatY, System.Windows.Controls.Button.IsEnabledProperty, enableVDtYMulti);

                // VDetailControlModeバインディング
                System.Windows.Data.Binding modeVDtHV = new System.Windows.Data.Binding("VDetailControlMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaBoolValueToCheckmarkIsVisiblePropertyConverter(),
                    ConverterParameter = false
                };
                // H/V takes false and V ONLY takes true, the values SendVDetailControlMode
                // receives from their handlers.
                System.Windows.Data.BindingOperations.SetBinding(this.rdoVDtlCtrlHv, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeVDtHV);
                
                // Enable inputs: the five common values plus VDetailControlMode.
                System.Windows.Data.MultiBinding enableVDtHVMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsVDtHV = enableVDtHVMulti.Bindings;
                this.AddBindingCollection(bindingsVDtHV, "VDetailControlMode");
                enableVDtHVMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableVDtHVMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoVDtlCtrlHv, System.Windows.Controls.Button.IsEnabledProperty, enableVDtHVMulti);
                
                System.Windows.Data.Binding modeVDtVOnly = new System.Windows.Data.Binding("VDetailControlMode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaBoolValueToCheckmarkIsVisiblePropertyConverter(),
                    ConverterParameter = true
                };
                // V ONLY's mark follows the true state of VDetailControlMode.
                System.Windows.Data.BindingOperations.SetBinding(this.rdoVDtlCtrlVOnly, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeVDtVOnly);
                
                System.Windows.Data.MultiBinding enableVDtVOnlyMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsVDtVOnly = enableVDtVOnlyMulti.Bindings;
                this.AddBindingCollection(bindingsVDtVOnly, "VDetailControlMode");
                enableVDtVOnlyMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableVDtVOnlyMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoVDtlCtrlVOnly, System.Windows.Controls.Button.IsEnabledProperty, enableVDtVOnlyMulti);

                // Test2Modeバインディング
                System.Windows.Data.Binding modeTest2mode3step = new System.Windows.Data.Binding("Test2Mode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaBoolValueToCheckmarkIsVisiblePropertyConverter(),
                    ConverterParameter = false
                };
                // 3 STEP takes false and 10 STEP takes true, matching the argument each button's
                // handlers pass to SendTest2Mode.
                System.Windows.Data.BindingOperations.SetBinding(this.rdoTest2mode3step, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeTest2mode3step);
                
                // Enable inputs: the five common values plus Test2Mode, shared by both Test 2 Mode
                // buttons.
                System.Windows.Data.MultiBinding enableTest2mode3stepMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsTest2mode3step = enableTest2mode3stepMulti.Bindings;
                this.AddBindingCollection(bindingsTest2mode3step, "Test2Mode");
                enableTest2mode3stepMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableTest2mode3stepMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoTest2mode3step, System.Windows.Controls.Button.IsEnabledProperty, enableTest2mode3stepMulti);
                
                System.Windows.Data.Binding modeTest2mode10step = new System.Windows.Data.Binding("Test2Mode") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaBoolValueToCheckmarkIsVisiblePropertyConverter(),
                    ConverterParameter = true
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoTest2mode10step, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeTest2mode10step);

                System.Windows.Data.MultiBinding enableTest2mode10stepMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsTest2mode10step = enableTest2mode10stepMulti.Bindings;
                this.AddBindingCollection(bindingsTest2mode10step, "Test2Mode");
                enableTest2mode10stepMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableTest2mode10stepMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoTest2mode10step, System.Windows.Controls.Button.IsEnabledProperty, enableTest2mode10stepMulti);

                // The FULL button is bound with chromaOff, the same value rdoChromaFull's handlers
                // send, so FULL corresponds to the chromaOff state of ChromaFilter.
                System.Windows.Data.Binding modeChromaFull = new System.Windows.Data.Binding("ChromaFilter") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.ChromaMode.chromaOff,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoChromaFull, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeChromaFull);
                
                // The chroma buttons share the five common enable inputs plus ChromaFilter.
                System.Windows.Data.MultiBinding enableChromaFullMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsChromaFull = enableChromaFullMulti.Bindings;
                this.AddBindingCollection(bindingsChromaFull, "ChromaFilter");
                enableChromaFullMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableChromaFullMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoChromaFull, System.Windows.Controls.Button.IsEnabledProperty, enableChromaFullMulti);
                
                // SEMI WIDE, MEDIUM, SEMI NARROW and NARROW follow with chromaSemi_Wide,
                // chromaMedium, chromaSemi_Narrow and chromaNarrow in turn.
                System.Windows.Data.Binding modeChromaSemiWide = new System.Windows.Data.Binding("ChromaFilter") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.ChromaMode.chromaSemi_Wide,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoChromaSemiWide, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeChromaSemiWide);
                
                System.Windows.Data.MultiBinding enableChromaSemiWideMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsChromaSemiWide = enableChromaSemiWideMulti.Bindings;
                this.AddBindingCollection(bindingsChromaSemiWide, "ChromaFilter");
                enableChromaSemiWideMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableChromaSemiWideMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoChromaSemiWide, System.Windows.Controls.Button.IsEnabledProperty, enableChromaSemiWideMulti);
                
                System.Windows.Data.Binding modeChromaMedium = new System.Windows.Data.Binding("ChromaFilter") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.ChromaMode.chromaMedium,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoChromaMedium, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeChromaMedium);
                
                System.Windows.Data.MultiBinding enableChromaMediumMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsChromaMedium = enableChromaMediumMulti.Bindings;
                this.AddBindingCollection(bindingsChromaMedium, "ChromaFilter");
                enableChromaMediumMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableChromaMediumMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoChromaMedium, System.Windows.Controls.Button.IsEnabledProperty, enableChromaMediumMulti);
                
                System.Windows.Data.Binding modeChromaSemiNarrow = new System.Windows.Data.Binding("ChromaFilter") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.ChromaMode.chromaSemi_Narrow,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoChromaSemiNarrow, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeChromaSemiNarrow);
                
                System.Windows.Data.MultiBinding enableChromaSemiNarrowMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsChromaSemiNarrow = enableChromaSemiNarrowMulti.Bindings;
                this.AddBindingCollection(bindingsChromaSemiNarrow, "ChromaFilter");
                enableChromaSemiNarrowMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableChromaSemiNarrowMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoChromaSemiNarrow, System.Windows.Controls.Button.IsEnabledProperty, enableChromaSemiNarrowMulti);
                
                System.Windows.Data.Binding modeChromaNarrow = new System.Windows.Data.Binding("ChromaFilter") {
                    Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                    ConverterParameter = (int)Common.MsuResources.ChromaMode.chromaNarrow,
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    Converter = new Common.MsuConverter.CnaByteValueToCheckmarkIsVisiblePropertyConverter()
                };
                System.Windows.Data.BindingOperations.SetBinding(this.rdoChromaNarrow, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeChromaNarrow);
                
                System.Windows.Data.MultiBinding enableChromaNarrowMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsChromaNarrow = enableChromaNarrowMulti.Bindings;
                this.AddBindingCollection(bindingsChromaNarrow, "ChromaFilter");
                enableChromaNarrowMulti.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                enableChromaNarrowMulti.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdoChromaNarrow, System.Windows.Controls.Button.IsEnabledProperty, enableChromaNarrowMulti);

                // 720P Acquisition
                System.Windows.Data.MultiBinding modeVso720pSS = new System.Windows.Data.MultiBinding();
                // The 720p marks depend on VsoModeDisplayOn and then Vso720pMode, combined by one
                // converter. ConverterParameter false on SUPER SAMPLING and true on VSOP matches
                // the value each button passes to Send720PAcquisition.
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsVso720pSS = modeVso720pSS.Bindings;
                bindingsVso720pSS.Add(new System.Windows.Data.Binding("VsoModeDisplayOn") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsVso720pSS.Add(new System.Windows.Data.Binding("Vso720pMode") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                modeVso720pSS.Converter = new Common.MsuConverter.CameraConfig720PAcquisitionCheckmarkIsVisiblePropertyMultiValueConverter();
                modeVso720pSS.ConverterParameter = false;
                modeVso720pSS.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdo720pSuperSampling, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeVso720pSS);
                
                // Enable inputs are Connect, CameraPower, ReservePanelActive, Parallel,
                // VsoModeDisplayOn and Vso720pMode. Unlike AddBindingCollection's list, this one
                // has no ReserveIrisMbActive, and it goes to a converter of its own instead of
                // EnableMultiValueConverter.
                System.Windows.Data.MultiBinding enableVso720pSSMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsVso720pSSEnable = enableVso720pSSMulti.Bindings;
                bindingsVso720pSSEnable.Add(new System.Windows.Data.Binding("Connect") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsVso720pSSEnable.Add(new System.Windows.Data.Binding("CameraPower") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsVso720pSSEnable.Add(new System.Windows.Data.Binding("ReservePanelActive") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsVso720pSSEnable.Add(new System.Windows.Data.Binding("Parallel") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsVso720pSSEnable.Add(new System.Windows.Data.Binding("VsoModeDisplayOn") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsVso720pSSEnable.Add(new System.Windows.Data.Binding("Vso720pMode") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                enableVso720pSSMulti.Converter = new Common.MsuConverter.CameraConfig720PAcqisitionEnableMultiValueConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.rdo720pSuperSampling, System.Windows.Controls.Button.IsEnabledProperty, enableVso720pSSMulti);
                
                // VSOP mirrors the SUPER SAMPLING checkmark binding but with ConverterParameter
                // true.
                System.Windows.Data.MultiBinding modeVso720pVSOP = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsVso720pVSOP = modeVso720pVSOP.Bindings;
                bindingsVso720pVSOP.Add(new System.Windows.Data.Binding("VsoModeDisplayOn") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsVso720pVSOP.Add(new System.Windows.Data.Binding("Vso720pMode") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                modeVso720pVSOP.Converter = new Common.MsuConverter.CameraConfig720PAcquisitionCheckmarkIsVisiblePropertyMultiValueConverter();
                modeVso720pVSOP.ConverterParameter = true;
                modeVso720pVSOP.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.rdo720pVsop, Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, modeVso720pVSOP);
                
                // Same six enable inputs as SUPER SAMPLING, so both 720p buttons are enabled
                // together.
                System.Windows.Data.MultiBinding enableVso720pVSOPMulti = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsVso720pVSOPEnable = enableVso720pVSOPMulti.Bindings;
                bindingsVso720pVSOPEnable.Add(new System.Windows.Data.Binding("Connect") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsVso720pVSOPEnable.Add(new System.Windows.Data.Binding("CameraPower") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsVso720pVSOPEnable.Add(new System.Windows.Data.Binding("ReservePanelActive") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsVso720pVSOPEnable.Add(new System.Windows.Data.Binding("Parallel") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsVso720pVSOPEnable.Add(new System.Windows.Data.Binding("VsoModeDisplayOn") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindingsVso720pVSOPEnable.Add(new System.Windows.Data.Binding("Vso720pMode") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                enableVso720pVSOPMulti.Converter = new Common.MsuConverter.CameraConfig720PAcqisitionEnableMultiValueConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.rdo720pVsop, System.Windows.Controls.Button.IsEnabledProperty, enableVso720pVSOPMulti);
            }
        }

        /// <summary>
        /// バインディング作成メソッド
        /// </summary>
        /// <param name="bindings">バインディングコレクション</param>
        /// <param name="propertyName">プロパティ名</param>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindings, string propertyName) {

            // Adds the shared enable inputs in a fixed order: Connect, CameraPower,
            // ReservePanelActive, Parallel and ReserveIrisMbActive, then the setting's own
            // property as the sixth value. EnableMultiValueConverter reads them by position, so
            // reordering here shifts the values for every button that uses it. If m_cameraNo is
            // below zero, nothing is added.
            if (this.m_cameraNo >= 0) {
                // Source is the CnaValueArray element fetched now, and the binding does not index
                // the array again. The rebuild in SetCameraNo is what moves the buttons to another
                // camera.
                bindings.Add(new System.Windows.Data.Binding("Connect") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindings.Add(new System.Windows.Data.Binding("CameraPower") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindings.Add(new System.Windows.Data.Binding("ReservePanelActive") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindings.Add(new System.Windows.Data.Binding("Parallel") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                bindings.Add(new System.Windows.Data.Binding("ReserveIrisMbActive") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });

                // A null or empty name leaves only the five common values. Every call in this
                // class passes a name, so each collection ends up with six.
                if (!string.IsNullOrEmpty(propertyName)) {
                    bindings.Add(new System.Windows.Data.Binding(propertyName) { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = System.Windows.Data.BindingMode.OneWay });
                }
            }
        }
#endregion // バインディング作成メソッド

#region "ボタン押下イベント"

        /// <summary>
        /// White Setup ボタン押下(クリック)
        /// </summary>
        private void rdoWhiteSetupAwb_Click(object sender, RoutedEventArgs e) {
            // Each button has both Click and PreviewMouseLeftButtonDown wired, and the
            // application-wide ButtonTrigger chooses which one acts, so a press sends at most
            // once. AWB passes false to SendWhiteSetupMode.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendWhiteSetupMode(false);
            }
        }

        /// <summary>
        /// White Setup ボタン押下(マウスダウン)
        /// </summary>
        private void rdoWhiteSetupAwb_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // Mouse-down version for AWB. It acts only when ButtonTrigger selects
            // PreviewMouseLeftButtonDown, so the send happens on mouse down.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendWhiteSetupMode(false);
            }
        }

        /// <summary>
        /// White Setup ボタン押下(クリック)
        /// </summary>
        private void rdoWhiteSetupLvlAuto_Click(object sender, RoutedEventArgs e) {
            // LVL AUTO passes true, the state whose checkmark is bound with ConverterParameter
            // true.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendWhiteSetupMode(true);
            }
        }

        /// <summary>
        /// White Setup ボタン押下(マウスダウン)
        /// </summary>
        private void rdoWhiteSetupLvlAuto_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // Mouse-down version of the LVL AUTO click handler, with the same true argument.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendWhiteSetupMode(true);
            }
        }

        /// <summary>
        /// WhiteSetup送信
        /// </summary>
        /// <param name="on_off">ブール値</param>
        private void SendWhiteSetupMode(bool on_off) {
            // Without a camera number there is no state to check, so nothing is sent.
            if (this.m_cameraNo >= 0) {
                // When AllOn is set, the requested value is sent with CM_ABS whenever
                // WhiteSetupMode is valid, even if it already holds that value.
                if (m_cna.AllOn) {
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].WhiteSetupMode.m_valid) {
                        this.m_cna.SendWhiteSetupModeCom(true, Common.CnaClassLibrary.CommandModifier.CM_ABS, on_off);
                    }
                } else {
                    // Without AllOn, a send happens only if the cached value differs from the
                    // request. Example: with m_value true, pressing AWB (on_off false) tests true
                    // == !false, which holds, so it sends; pressing LVL AUTO in that state tests
                    // true == !true and sends nothing.
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].WhiteSetupMode.m_valid) {
                        if (this.m_cna.CnaValueArray[this.m_cameraNo].WhiteSetupMode.m_value == !on_off) {
                            // In this branch the modifier is always CM_REL and the value
                            // argument always false, whichever button was pressed; on_off only
                            // decides whether the call is made.
                            this.m_cna.SendWhiteSetupModeCom(false, Common.CnaClassLibrary.CommandModifier.CM_REL, false); // Value only
                        }
                    }
                }
            }
        }

        /// <summary>
        /// White Gamma ボタン押下(クリック)
        /// </summary>
        private void rdoWhiteGammOn_Click(object sender, RoutedEventArgs e) {

            // The single White Gamma button toggles instead of choosing a fixed value, so both of
            // its handlers call SendWhiteGammaRGB with no argument.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendWhiteGammaRGB();
            }
        }

        /// <summary>
        /// White Gamma ボタン押下(マウスダウン)
        /// </summary>
        private void rdoWhiteGammOn_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {

            // Mouse-down version of the White Gamma toggle, active only when ButtonTrigger selects
            // it.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendWhiteGammaRGB();
            }
        }

        /// <summary>
        /// WhiteGamma送信
        /// </summary>
        private void SendWhiteGammaRGB() {
            // Requires a bound camera and valid values for both GammaRgbMode and WhiteRgbMode;
            // otherwise the press is ignored.
            if (this.m_cameraNo >= 0) {
                if (this.m_cna.CnaValueArray[this.m_cameraNo].GammaRgbMode.m_valid && this.m_cna.CnaValueArray[this.m_cameraNo].WhiteRgbMode.m_valid) {
                    // Both values true sends false; any other combination sends true. Example:
                    // GammaRgbMode true and WhiteRgbMode false sends true.
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].GammaRgbMode.m_value && this.m_cna.CnaValueArray[this.m_cameraNo].WhiteRgbMode.m_value) {
                        // Unlike the two-button senders, this passes AllOn straight through as the
                        // first argument and uses CM_ABS in both cases.
                        this.m_cna.SendWhiteGammaRgbModeCom(m_cna.AllOn, Common.CnaClassLibrary.CommandModifier.CM_ABS, false);
                    }
                    else {
                        this.m_cna.SendWhiteGammaRgbModeCom(m_cna.AllOn, Common.CnaClassLibrary.CommandModifier.CM_ABS, true);
                    }
                }
            }
        }

        /// <summary>
        /// Auto White Shading ボタン押下(クリック)
        /// </summary>
        private void rdoAutoWhiteShdRgb_Click(object sender, RoutedEventArgs e) {
            // RGB passes false to AutoWhiteShadingMode, matching the false ConverterParameter on
            // its checkmark.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.AutoWhiteShadingMode(false);
            }
        }

        /// <summary>
        /// Auto White Shading ボタン押下(マウスダウン)
        /// </summary>
        private void rdoAutoWhiteShdRgb_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.AutoWhiteShadingMode(false);
            }
        }

        /// <summary>
        /// Auto White Shading ボタン押下(クリック)
        /// </summary>
        private void rdoAutoWhiteShdRBOnly_Click(object sender, RoutedEventArgs e) {
            // R/B ONLY passes true.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.AutoWhiteShadingMode(true);
            }
        }

        /// <summary>
        /// Auto White Shading ボタン押下(マウスダウン)
        /// </summary>
        private void rdoAutoWhiteShdRBOnly_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.AutoWhiteShadingMode(true);
            }
        }

        /// <summary>
        /// AutoWhiteShading送信
        /// </summary>
        /// <param name="on_off">ブール値</param>
        private void AutoWhiteShadingMode(bool on_off) {
            // Same decision rules as SendWhiteSetupMode, applied to AwsMode and SendAwsModeCom.
            if (this.m_cameraNo >= 0) {
                if (m_cna.AllOn) {
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].AwsMode.m_valid) {
                        this.m_cna.SendAwsModeCom(true, Common.CnaClassLibrary.CommandModifier.CM_ABS, on_off);
                    }
                } 
                else {
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].AwsMode.m_valid) {
                        // Example: with AwsMode true, pressing RGB (false) tests true == !false
                        // and sends; pressing R/B ONLY tests true == !true and sends nothing.
                        if (this.m_cna.CnaValueArray[this.m_cameraNo].AwsMode.m_value == !on_off) {
                            this.m_cna.SendAwsModeCom(false, Common.CnaClassLibrary.CommandModifier.CM_REL, false); // Value only
                        }
                    }
                }
            }
        }

        /// <summary>
        /// camera fan ボタン押下(クリック)
        /// </summary>
        private void rdoCamFanMax_Click(object sender, RoutedEventArgs e) {
            // MAX sends fanMax cast to byte, the same enum value bound to its checkmark.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendCameraFanMode((byte)Common.MsuResources.CameraFanMode.fanMax);
            }
        }

        /// <summary>
        /// camera fan ボタン押下(マウスダウン)
        /// </summary>
        private void rdoCamFanMax_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendCameraFanMode((byte)Common.MsuResources.CameraFanMode.fanMax);
            }
        }

        /// <summary>
        /// camera fan ボタン押下(クリック)
        /// </summary>
        private void rdoCamFanNormal_Click(object sender, RoutedEventArgs e) {
            // NORMAL SPEED sends fanNormal.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendCameraFanMode((byte)Common.MsuResources.CameraFanMode.fanNormal);
            }
        }

        /// <summary>
        /// camera fan ボタン押下(マウスダウン)
        /// </summary>
        private void rdoCamFanNormal_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendCameraFanMode((byte)Common.MsuResources.CameraFanMode.fanNormal);
            }
        }

        /// <summary>
        /// camera fan ボタン押下(クリック)
        /// </summary>
        private void rdoCamFanSlow_Click(object sender, RoutedEventArgs e) {
            // SLOW SPEED sends fanSlow.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendCameraFanMode((byte)Common.MsuResources.CameraFanMode.fanSlow);
            }
        }

        /// <summary>
        /// camera fan ボタン押下(マウスダウン)
        /// </summary>
        private void rdoCamFanSlow_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendCameraFanMode((byte)Common.MsuResources.CameraFanMode.fanSlow);
            }
        }

        /// <summary>
        /// camera fan ボタン押下(クリック)
        /// </summary>
        private void rdoCamFanMin_Click(object sender, RoutedEventArgs e) {
            // MIN sends fanMin.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendCameraFanMode((byte)Common.MsuResources.CameraFanMode.fanMin);
            }
        }

        /// <summary>
        /// camera fan ボタン押下(マウスダウン)
        /// </summary>
        private void rdoCamFanMin_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendCameraFanMode((byte)Common.MsuResources.CameraFanMode.fanMin);
            }
        }

        /// <summary>
        /// CameraFanMode送信
        /// </summary>
        /// <param name="data">データ値</param>
        private void SendCameraFanMode(byte data) {
            // Passes AllOn, CM_ABS, the byte and null straight to Cnalib. Unlike the bool
            // senders, it reads neither cached state nor m_cameraNo, so every press makes a call,
            // even when the pressed value is already selected.
            this.m_cna.SendCameraFanModeCom(m_cna.AllOn, Common.CnaClassLibrary.CommandModifier.CM_ABS, data, null);
        }

        /// <summary>
        /// VDetail Creation ボタン押下(クリック)
        /// </summary>
        private void rdoVDtlCreatRgb_Click(object sender, RoutedEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                // VDetail Creation buttons send their VDetailCreationMode enum value as a byte,
                // the same value used as their checkmark's ConverterParameter.
                this.SendVDetailCreationMode((byte)Common.MsuResources.VDetailCreationMode.VDetailRgb);
            }
        }

        /// <summary>
        /// VDetail Creation ボタン押下(マウスダウン)
        /// </summary>
        private void rdoVDtlCreatRgb_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendVDetailCreationMode((byte)Common.MsuResources.VDetailCreationMode.VDetailRgb);
            }
        }

        /// <summary>
        /// VDetail Creation ボタン押下(クリック)
        /// </summary>
        private void rdoVDtlCreatG_Click(object sender, RoutedEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendVDetailCreationMode((byte)Common.MsuResources.VDetailCreationMode.VDetailG);
            }
        }

        /// <summary>
        /// VDetail Creation ボタン押下(マウスダウン)
        /// </summary>
        private void rdoVDtlCreatG_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendVDetailCreationMode((byte)Common.MsuResources.VDetailCreationMode.VDetailG);
            }
        }

        /// <summary>
        /// VDetail Creation ボタン押下(クリック)
        /// </summary>
        private void rdoVDtlCreatRg_Click(object sender, RoutedEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendVDetailCreationMode((byte)Common.MsuResources.VDetailCreationMode.VDetailRg);
            }
        }

        /// <summary>
        /// VDetail Creation ボタン押下(マウスダウン)
        /// </summary>
        private void rdoVDtlCreatRg_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendVDetailCreationMode((byte)Common.MsuResources.VDetailCreationMode.VDetailRg);
            }
        }

        /// <summary>
        /// VDetail Creation ボタン押下(クリック)
        /// </summary>
        private void rdoVDtlCreatY_Click(object sender, RoutedEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendVDetailCreationMode((byte)Common.MsuResources.VDetailCreationMode.VDetailY);
            }
        }

        /// <summary>
        /// VDetail Creation ボタン押下(マウスダウン)
        /// </summary>
        private void rdoVDtlCreatY_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendVDetailCreationMode((byte)Common.MsuResources.VDetailCreationMode.VDetailY);
            }
        }

        /// <summary>
        /// VDetailCreationMode送信
        /// </summary>
        /// <param name="data">データ値</param>
        private void SendVDetailCreationMode(byte data) {
            // Same shape as SendCameraFanMode: AllOn, CM_ABS, the byte and null, with no
            // cached-state check.
            this.m_cna.SendVDetailCreationModeCom(m_cna.AllOn, Common.CnaClassLibrary.CommandModifier.CM_ABS, data, null);
        }

        /// <summary>
        /// VDetail Control ボタン押下(クリック)
        /// </summary>
        private void rdoVDtlCtrlHv_Click(object sender, RoutedEventArgs e) {
            // H/V passes false to SendVDetailControlMode.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendVDetailControlMode(false);
            }
        }

        /// <summary>
        /// VDetail Control ボタン押下(マウスダウン)
        /// </summary>
        private void rdoVDtlCtrlHv_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendVDetailControlMode(false);
            }
        }

        /// <summary>
        /// VDetail Control ボタン押下(クリック)
        /// </summary>
        private void rdoVDtlCtrlVOnly_Click(object sender, RoutedEventArgs e) {
            // V ONLY passes true.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendVDetailControlMode(true);
            }
        }

        /// <summary>
        /// VDetail Control ボタン押下(マウスダウン)
        /// </summary>
        private void rdoVDtlCtrlVOnly_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendVDetailControlMode(true);
            }
        }

        /// <summary>
        /// VDetailControlMode送信
        /// </summary>
        /// <param name="on_off">ブール値</param>
        private void SendVDetailControlMode(bool on_off) {
            // Same rules as SendWhiteSetupMode, applied to VDetailControlMode. With AllOn, the
            // requested value is sent when the state is valid; otherwise a CM_REL call with
            // false is made only when the cached value differs from the request.
            if (this.m_cameraNo >= 0) {
                if (m_cna.AllOn) {
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].VDetailControlMode.m_valid) {
                        this.m_cna.SendVDetailCtrlModeCom(true, Common.CnaClassLibrary.CommandModifier.CM_ABS, on_off);
                    }
                }
                else {
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].VDetailControlMode.m_valid) {
                        if (this.m_cna.CnaValueArray[this.m_cameraNo].VDetailControlMode.m_value == !on_off) {
                            this.m_cna.SendVDetailCtrlModeCom(false, Common.CnaClassLibrary.CommandModifier.CM_REL, false); // Value only
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Test 2mode ボタン押下(クリック)
        /// </summary>
        private void rdoTest2mode3step_Click(object sender, RoutedEventArgs e) {
            // 3 STEP passes false to SendTest2Mode.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendTest2Mode(false);
            }
        }

        /// <summary>
        /// Test 2mode ボタン押下(マウスダウン)
        /// </summary>
        private void rdoTest2mode3step_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendTest2Mode(false);
            }
        }

        /// <summary>
        /// Test 2mode ボタン押下(クリック)
        /// </summary>
        private void rdoTest2mode10step_Click(object sender, RoutedEventArgs e) {
            // 10 STEP passes true.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendTest2Mode(true);
            }
        }

        /// <summary>
        /// Test 2mode ボタン押下(マウスダウン)
        /// </summary>
        private void rdoTest2mode10step_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendTest2Mode(true);
            }
        }

        /// <summary>
        /// Test2Mode送信
        /// </summary>
        /// <param name="on_off">ブール値</param>
        private void SendTest2Mode(bool on_off) {
            // Test2Mode follows the same two-branch rules. Example without AllOn: with Test2Mode
            // false, pressing 10 STEP (true) tests false == !true, which holds, so the CM_REL
            // call is made.
            if (this.m_cameraNo >= 0) {
                if (m_cna.AllOn) {
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].Test2Mode.m_valid) {
                        this.m_cna.SendTest2ModeCom(true, Common.CnaClassLibrary.CommandModifier.CM_ABS, on_off);
                    }
                }
                else {
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].Test2Mode.m_valid) {
                        if (this.m_cna.CnaValueArray[this.m_cameraNo].Test2Mode.m_value == !on_off) {
                            this.m_cna.SendTest2ModeCom(false, Common.CnaClassLibrary.CommandModifier.CM_REL, false); // Value only
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chroma Filter ボタン押下(クリック)
        /// </summary>
        private void rdoChromaFull_Click(object sender, RoutedEventArgs e) {
            // FULL sends chromaOff, the enum value bound to its checkmark.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendChromaFilter((byte)Common.MsuResources.ChromaMode.chromaOff);
            }
        }

        /// <summary>
        /// Chroma Filter ボタン押下(マウスダウン)
        /// </summary>
        private void rdoChromaFull_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendChromaFilter((byte)Common.MsuResources.ChromaMode.chromaOff);
            }
        }

        /// <summary>
        /// Chroma Filter ボタン押下(クリック)
        /// </summary>
        private void rdoChromaSemiWide_Click(object sender, RoutedEventArgs e) {
            // SEMI WIDE sends chromaSemi_Wide.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendChromaFilter((byte)Common.MsuResources.ChromaMode.chromaSemi_Wide);
            }
        }

        /// <summary>
        /// Chroma Filter ボタン押下(マウスダウン)
        /// </summary>
        private void rdoChromaSemiWide_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendChromaFilter((byte)Common.MsuResources.ChromaMode.chromaSemi_Wide);
            }
        }

        /// <summary>
        /// Chroma Filter ボタン押下(クリック)
        /// </summary>
        private void rdoChromaMedium_Click(object sender, RoutedEventArgs e) {
            // MEDIUM sends chromaMedium.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendChromaFilter((byte)Common.MsuResources.ChromaMode.chromaMedium);
            }
        }

        /// <summary>
        /// Chroma Filter ボタン押下(マウスダウン)
        /// </summary>
        private void rdoChromaMedium_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendChromaFilter((byte)Common.MsuResources.ChromaMode.chromaMedium);
            }
        }

        /// <summary>
        /// Chroma Filter ボタン押下(クリック)
        /// </summary>
        private void rdoChromaSemiNarrow_Click(object sender, RoutedEventArgs e) {
            // SEMI NARROW sends chromaSemi_Narrow.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendChromaFilter((byte)Common.MsuResources.ChromaMode.chromaSemi_Narrow);
            }
        }

        /// <summary>
        /// Chroma Filter ボタン押下(マウスダウン)
        /// </summary>
        private void rdoChromaSemiNarrow_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendChromaFilter((byte)Common.MsuResources.ChromaMode.chromaSemi_Narrow);
            }
        }

        /// <summary>
        /// Chroma Filter ボタン押下(クリック)
        /// </summary>
        private void rdoChromaNarrow_Click(object sender, RoutedEventArgs e) {
            // NARROW sends chromaNarrow.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.SendChromaFilter((byte)Common.MsuResources.ChromaMode.chromaNarrow);
            }
        }

        /// <summary>
        /// Chroma Filter ボタン押下(マウスダウン)
        /// </summary>
        private void rdoChromaNarrow_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.SendChromaFilter((byte)Common.MsuResources.ChromaMode.chromaNarrow);
            }
        }

        /// <summary>
        /// ChromaFilter送信
        /// </summary>
        /// <param name="data">データ値</param>
        private void SendChromaFilter(byte data) {
            // Chroma filter presses go to SendChromaBwMngCom. Like the fan and VDetail Creation
            // senders, it forwards AllOn, CM_ABS, the byte and null without checking cached
            // state.
            this.m_cna.SendChromaBwMngCom(m_cna.AllOn, Common.CnaClassLibrary.CommandModifier.CM_ABS, data, null);
        }

        /// <summary>
        /// 720P Acquisition ボタン押下(クリック)
        /// </summary>
        private void rdo720pSuperSampling_Click(object sender, RoutedEventArgs e) {
            // SUPER SAMPLING passes false to Send720PAcquisition, matching its ConverterParameter
            // false.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.Send720PAcquisition(false); //Super Sampling
            }
        }

        /// <summary>
        /// 720P Acquisition ボタン押下(マウスダウン)
        /// </summary>
        private void rdo720pSuperSampling_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.Send720PAcquisition(false); //Super Sampling
            }
        }

        /// <summary>
        /// 720P Acquisition ボタン押下(クリック)
        /// </summary>
        private void rdo720pVsop_Click(object sender, RoutedEventArgs e) {
            // VSOP passes true.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                this.Send720PAcquisition(true); //VSOP
            }
        }

        /// <summary>
        /// 720P Acquisition ボタン押下(マウスダウン)
        /// </summary>
        private void rdo720pVsop_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.Send720PAcquisition(true); //VSOP
            }
        }

        /// <summary>
        /// Vso720pMode送信
        /// </summary>
        /// <param name="on_off">ブール値</param>
        private void Send720PAcquisition(bool on_off) {
            // Both branches first require VsoModeDisplayOn to be valid and true; while it is
            // false, neither 720p button sends anything.
            if (this.m_cameraNo >= 0) {
                // With AllOn, only VsoModeDisplayOn is checked before the requested value is sent
                // with CM_ABS; Vso720pMode is not consulted in this branch.
                if (m_cna.AllOn) {
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].VsoModeDisplayOn.m_valid) {
                        if (this.m_cna.CnaValueArray[this.m_cameraNo].VsoModeDisplayOn.m_value) {
                            this.m_cna.SendVso720pModeCom(true, Common.CnaClassLibrary.CommandModifier.CM_ABS, on_off);
                        }
                    }
                }
                else {
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].VsoModeDisplayOn.m_valid) {
                        if (this.m_cna.CnaValueArray[this.m_cameraNo].VsoModeDisplayOn.m_value) {
                            // Without AllOn, Vso720pMode must also be valid and differ from the
                            // request. Example: with Vso720pMode true, pressing VSOP (true) tests
                            // true == !true and sends nothing; SUPER SAMPLING (false) tests true
                            // == !false and sends.
                            if (this.m_cna.CnaValueArray[this.m_cameraNo].Vso720pMode.m_valid) {
                                if (this.m_cna.CnaValueArray[this.m_cameraNo].Vso720pMode.m_value == !on_off) {
                                    this.m_cna.SendVso720pModeCom(false, Common.CnaClassLibrary.CommandModifier.CM_REL, false); // Value only
                                }
                            }
                        }
                    }
                }
            }
        }
#endregion // ボタン押下イベント

#region "スキャンコマンド作成メソッド"

        /// <summary>
        /// スキャンコマンド作成メソッド
        /// </summary>
        /// <param name="coms">スキャンコマンド</param>
        /// <param name="com">COM</param>
        public void CreateScanCommand(List<byte[]> coms, ref byte[] com) {

            // Fills coms with finished query buffers and leaves the last, possibly partly filled
            // buffer in com for the caller. com must be a writable buffer, and a first byte of 0
            // marks it empty. The queries go through the application's Cnalib, app.Cna, rather
            // than m_cna.
            var app = (Telririx.Msupc1.App)Application.Current;
            int CameraNo = app.Cna.CameraNo.m_value;

            // Each loop calls one query builder with the current buffer and true as the last
            // argument. A true return ends that loop and keeps com, so the next query is written
            // into the same buffer. A false return with a non-empty buffer moves the buffer into
            // coms, makes a fresh one and calls the same builder again.
            for (;;) {
                if (app.Cna.SendChuMode00Com(false, Common.CnaClassLibrary.CommandModifier.CM_REL, 0, 0, com, true)) { break; }
                // A false return while com[0] is 0 also ends the loop, so an empty buffer is never
                // added and the builder is not retried. com[0] is a byte, so <= 0 matches only 0.
                if (com[0] <= 0) { break; }
                this.AddComsAndNewCom(coms, ref com);
            }

            // The queries are gathered in a fixed order: SendChuMode00Com, SendChuMode02Com,
            // SendChuAssignableCom, camera fan, VDetail Creation, then chroma filter. The buffers
            // in coms follow this order.
            for (;;) {
                // These builders take two zero arguments before the buffer; the three fan, VDetail
                // and chroma builders below take one.
                if (app.Cna.SendChuMode02Com(false, Common.CnaClassLibrary.CommandModifier.CM_REL, 0, 0, com, true)) { break; }
                if (com[0] <= 0) { break; }
                this.AddComsAndNewCom(coms, ref com);
            }

            for (;;) {
                if (app.Cna.SendChuAssignableCom(false, Common.CnaClassLibrary.CommandModifier.CM_REL, 0, 0, com, true)) { break; }
                if (com[0] <= 0) { break; }
                this.AddComsAndNewCom(coms, ref com);
            }

            for (;;) {
                // The same method the fan buttons use, called here with false, CM_REL, a value
                // of 0 and the scan buffer in place of null.
                if (app.Cna.SendCameraFanModeCom(false, Common.CnaClassLibrary.CommandModifier.CM_REL, 0, com, true)) { break; }
                if (com[0] <= 0) { break; }
                this.AddComsAndNewCom(coms, ref com);
            }

            for (;;) {
                if (app.Cna.SendVDetailCreationModeCom(false, Common.CnaClassLibrary.CommandModifier.CM_REL, 0, com, true)) { break; }
                if (com[0] <= 0) { break; }
                this.AddComsAndNewCom(coms, ref com);
            }

            for (;;) {
                // Chroma filter is the last query. When this loop ends, com may still hold bytes
                // that have not been added to coms.
                if (app.Cna.SendChromaBwMngCom(false, Common.CnaClassLibrary.CommandModifier.CM_REL, 0, com, true)) { break; }
                if (com[0] <= 0) { break; }
                this.AddComsAndNewCom(coms, ref com);
            }
        }

        /// <summary>
        /// バイト配列追加メソッド
        /// </summary>
        /// <param name="coms">スキャンコマンド</param>
        /// <param name="com">COM</param>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com) {
            // coms keeps a reference to this array, so com is pointed at a new array instead of
            // being cleared; clearing it would change the buffer already stored in the list.
            coms.Add(com);
            // New buffers are always 61 bytes, whatever the size of the buffer the caller first
            // passed in.
            com = new byte[Common.CnaClassLibrary.Cnalib.MAX_COMMAND_LENGTH + 1];
            // Marks the new buffer as empty for the com[0] check in CreateScanCommand; a new byte
            // array is already zero-filled.
            com[0] = 0;
        }
#endregion // スキャンコマンド作成メソッド
    }
}
