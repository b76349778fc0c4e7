/*
 * Shows and adjusts one camera's skin detail settings: a natural skin detail switch, three
 * channels (each with on, gate and auto hue buttons plus level, phase, width and saturation items)
 * and a zoom link switch with tele and wide values. Initialize must run first. It stores the
 * Cnalib and the object that carries MsuCameraNo, binds that number to this control and disables
 * every control. A change of the number is held briefly by a DispatcherTimer, whose tick calls
 * SetCameraNo to drop all bindings and rebind them to that camera's entry in m_cna.CnaValueArray.
 * Button and analog item handlers read m_cameraNo and m_cna.AllOn and send commands through m_cna.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using System.Windows.Threading;

using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;
using Telririx.Common.MsuConverter;
using Telririx.Common.CommandPanelIF;
using Telririx.CommonControls;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuSkinDetailPanel
{
    /// <summary>
    /// MsuSkinDetailPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSkinDetailPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// カメラ番号
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
                DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuSkinDetailPanelControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        /// <summary>
        /// CNAライブラリ参照
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// MSU参照
        /// </summary>
        private Object m_msu;

        /// <summary>
        /// カメラ番号
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// カメラ変更時のWaitタイマー
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        #region 初期処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuSkinDetailPanelControl()
        {
            // 初期設定
            this.InitializeComponent();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="cna">cnaクラス</param>
        /// <param name="msu">msuクラス</param>
        public void Initialize(Cnalib cna, object msu)
        {
            // Initialize must run before anything else touches this control. OnCameraNoChanged
            // uses m_cameraChangeTimer, and every binding and send method dereferences m_cna. None
            // of them checks for null, so a camera number change or a button press before
            // Initialize would fail on a null reference.
            m_cna = cna;
            // m_msu is used only as the binding source for MsuCameraNo. Because it is typed
            // object, the path binding below works with any object that exposes a property of that
            // name.
            m_msu = msu;

            // タイマーの初期化、CameraChangeTimer_Tickイベント登録
            m_cameraChangeTimer = new DispatcherTimer();
            // The timer is created and wired before the camera number binding is set. SetBinding
            // can raise OnCameraNoChanged at once, whenever the source value differs from the -1
            // default, and that callback starts this timer through m_cameraChangeTimer.
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);

            // タイマイベント時間
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラNo.のバインド
            Binding msuBind = new Binding("MsuCameraNo");
            // The msu object is the source, so each change of its MsuCameraNo updates the
            // dependency property. That runs OnCameraNoChanged, then the timer tick, then
            // SetCameraNo.
            msuBind.Source = m_msu;
            // OneWay: the panel follows the selected camera number but never writes a number back
            // to the msu object.
            msuBind.Mode = BindingMode.OneWay;

            // The number goes through the registered CameraNoProperty rather than straight into
            // m_cameraNo, because only property changes reach OnCameraNoChanged and, through it,
            // the delayed rebind.
            BindingOperations.SetBinding(this, CameraNoProperty, msuBind);

            // NaturalSkinDetail
            this.buttonNaturalSkinDetail.IsEnabled = false;

            // Skin Detail Control1
            this.buttonSkinDetail1.IsEnabled = false;
            // Every control starts disabled so that nothing can be pressed before SetCameraNo has
            // bound it to a camera. The enabled-state bindings set there replace these local
            // values.
            this.buttonGate1.IsEnabled = false;
            this.buttonAutoHue1.IsEnabled = false;
            // The analog items are MsuAnalogItemControl instances and are switched through their
            // own Enable property rather than IsEnabled. That is the property SetCameraNo binds
            // through MsuAnalogItemControl.EnableProperty.
            this.Level1.Enable = false;
            this.Phase1.Enable = false;
            this.Width1.Enable = false;
            this.Saturation1.Enable = false;

            // Skin Detail Control2
            this.buttonSkinDetail2.IsEnabled = false;
            // Channel 2 gets the same starting state as channel 1: its on, gate and auto hue
            // buttons and its four analog items stay disabled until a camera binding replaces
            // these values.
            this.buttonGate2.IsEnabled = false;
            this.buttonAutoHue2.IsEnabled = false;
            this.Level2.Enable = false;
            this.Phase2.Enable = false;
            this.Width2.Enable = false;
            this.Saturation2.Enable = false;

            // Skin Detail Control3
            this.buttonSkinDetail3.IsEnabled = false;
            // Channel 3 is disabled in the same way, with the same seven controls in the same
            // order as channels 1 and 2.
            this.buttonGate3.IsEnabled = false;
            this.buttonAutoHue3.IsEnabled = false;
            this.Level3.Enable = false;
            this.Phase3.Enable = false;
            this.Width3.Enable = false;
            this.Saturation3.Enable = false;

            // ZoomLink
            this.buttonZoomLink.IsEnabled = false;
            // The zoom link tele and wide items are analog items, so they are also switched off
            // through Enable rather than IsEnabled.
            this.ZoomLinkTele.Enable = false;
            this.ZoomLinkWide.Enable = false;
           
        }
        #endregion

        #region カスタムイベント
        /// <summary>
        /// Cnalibを取得
        /// </summary>
        /// <returns>Cnalib</returns>
        public Cnalib GetCna()
        {
            // Returns the Cnalib passed to Initialize, which is the same instance all bindings and
            // commands on this panel use; it is null until Initialize has run.
            return m_cna;
        }
        #endregion

        #region PanelIFメソッド
        /// <summary>
        /// パネル名称の取得
        /// </summary>
        public string GetPanelName()
        {
            // A fixed display name, returned the same for every camera number.
            return "Skin Detail";
        }

        /// <summary>
        /// パネルIDの取得
        /// </summary>
        public PanelId GetPanelId()
        {
            // PI_SKIN_DETAIL is the identifier this panel reports through ICommandPanel, whatever
            // camera is selected.
            return PanelId.PI_SKIN_DETAIL;
        }

        /// <summary>
        /// カメラ番号の取得
        /// </summary>
        public int GetCameraNo()
        {
            // Returns the number set by the last timer tick, not the latest bound value. For the
            // timer's wait after a change it still reports the previous camera, and it stays -1
            // until the first tick has run.
            return m_cameraNo;
        }
        #endregion

        #region DependencyObjectコールバック
        /// <summary>
        /// カメラ番号変更時
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Static callback registered with CameraNoProperty. The registration names
            // MsuSkinDetailPanelControl as owner, so obj is an instance of this control and the
            // cast matches.
            MsuSkinDetailPanelControl control = (MsuSkinDetailPanelControl)obj;

            // Reads the new value straight from the property; args.NewValue carries the same
            // number.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // カメラ切り替え中にコマンドが出ないようにタイマーにて処理を待機。
            control.m_cameraChangeTimer.Tag = cameraNo;
          // Rebinding is delayed rather than done here. Tag is overwritten on each change, and the
          // tick reads Tag only when it fires, so several changes within the 10 ms wait lead to
          // one SetCameraNo call with the last number. Example: if the number goes to 2 and then
          // to 5 within the wait, only camera 5 is bound.
          control.m_cameraChangeTimer.Start();
        }
        #endregion

        #region タイマイベント
        /// <summary>
        /// タイマーイベント
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // sender is the m_cameraChangeTimer that Initialize created and wired to this handler,
            // so the cast yields that timer.
            var timer = sender as DispatcherTimer;
            // Stopping first makes the wait one-shot: the timer fires once per burst of changes,
            // and the next number change must start it again through OnCameraNoChanged.
            timer.Stop();

            // OnCameraNoChanged stores an int in Tag before every Start, so the unboxing cast
            // holds whenever this tick runs.
            int cameraNo = (int)timer.Tag;

            // カメラNoのセット
            SetCameraNo(cameraNo);
        }
        #endregion

        #region スキンディテールバインディング
        /// <summary>
        /// カメラNoのセット
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            // カメラNo.を保持
            m_cameraNo = cameraNo;

            // データバインドをクリア
            if (BindingOperations.IsDataBound(this.buttonNaturalSkinDetail, Button.StyleProperty))
            {
                // Every binding this method can set is cleared first, so that none of them keeps
                // following the previous camera. For a negative number this clearing is all that
                // happens, and every control is left with no data binding.
                BindingOperations.ClearBinding(this.buttonNaturalSkinDetail, Button.StyleProperty);
            }
            // ClearBinding removes the bound value together with the binding, so the property
            // falls back to its style or default value rather than keeping the previous camera's
            // value.
            if (BindingOperations.IsDataBound(this.buttonNaturalSkinDetail, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonNaturalSkinDetail, Button.IsEnabledProperty);
            }

            // データバインドをクリア
            if (BindingOperations.IsDataBound(this.buttonSkinDetail1, Button.StyleProperty))
            {
                // Channel 1 clearing covers the on, gate and auto hue buttons (style and enabled
                // state each), the auto hue label and the four analog items. This list must match
                // the set calls below, or a binding left over from an earlier camera stays
                // attached.
                BindingOperations.ClearBinding(this.buttonSkinDetail1, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonSkinDetail1, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonSkinDetail1, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonGate1, Button.StyleProperty))
            {
                // The gate style here was set from a MultiBinding, but IsDataBound and
                // ClearBinding treat single and multi bindings alike, so the same check covers
                // both.
                BindingOperations.ClearBinding(this.buttonGate1, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonGate1, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonGate1, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonAutoHue1, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(this.buttonAutoHue1, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonAutoHue1, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonAutoHue1, Button.IsEnabledProperty);
            }
            // lblAutoHue1 is bound further down through Label.ContentProperty.
            // Button.ContentProperty and Label.ContentProperty both name the
            // ContentControl.ContentProperty field, so this check finds that binding.
            if (BindingOperations.IsDataBound(this.lblAutoHue1, Button.ContentProperty))
            {
                BindingOperations.ClearBinding(this.lblAutoHue1, Button.ContentProperty);
            }
            // An analog item carries two bindings: the shown number sits on its inner
            // TextBoxControl's Text, and the enabled state on the item itself. Both are cleared
            // separately.
            if (BindingOperations.IsDataBound(this.Level1.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Level1.TextBoxControl, TextBox.TextProperty);
            }
            // The enabled-state binding on the item is a MultiBinding over camera state, and it is
            // cleared through the same EnableProperty that SetCameraNo binds.
            if (BindingOperations.IsDataBound(this.Level1, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Level1, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Phase1.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Phase1.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Phase1, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Phase1, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Width1.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Width1.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Width1, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Width1, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Saturation1.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Saturation1.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Saturation1, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Saturation1, MsuAnalogItemControl.EnableProperty);
            }

            // データバインドをクリア
            if (BindingOperations.IsDataBound(this.buttonSkinDetail2, Button.StyleProperty))
            {
                // Channel 2 is cleared in the same order and with the same properties as channel
                // 1.
                BindingOperations.ClearBinding(this.buttonSkinDetail2, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonSkinDetail2, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonSkinDetail2, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonGate2, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(this.buttonGate2, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonGate2, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonGate2, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonAutoHue2, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(this.buttonAutoHue2, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonAutoHue2, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonAutoHue2, Button.IsEnabledProperty);
            }
            // The channel 2 label is also bound through Label.ContentProperty, which is the same
            // property named here through Button.ContentProperty.
            if (BindingOperations.IsDataBound(this.lblAutoHue2, Button.ContentProperty))
            {
                BindingOperations.ClearBinding(this.lblAutoHue2, Button.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Level2.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Level2.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Level2, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Level2, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Phase2.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Phase2.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Phase2, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Phase2, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Width2.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Width2.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Width2, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Width2, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Saturation2.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Saturation2.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Saturation2, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Saturation2, MsuAnalogItemControl.EnableProperty);
            }

            // データバインドをクリア
            if (BindingOperations.IsDataBound(this.buttonSkinDetail3, Button.StyleProperty))
            {
                // Channel 3 clearing repeats the same pattern as channels 1 and 2.
                BindingOperations.ClearBinding(this.buttonSkinDetail3, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonSkinDetail3, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonSkinDetail3, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonGate3, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(this.buttonGate3, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonGate3, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonGate3, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonAutoHue3, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(this.buttonAutoHue3, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonAutoHue3, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonAutoHue3, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(this.lblAutoHue3, Button.ContentProperty))
            {
                BindingOperations.ClearBinding(this.lblAutoHue3, Button.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Level3.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Level3.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Level3, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Level3, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Phase3.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Phase3.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Phase3, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Phase3, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Width3.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Width3.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Width3, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Width3, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Saturation3.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Saturation3.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Saturation3, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Saturation3, MsuAnalogItemControl.EnableProperty);
            }

            // データバインドをクリア
            if (BindingOperations.IsDataBound(this.buttonZoomLink, Button.StyleProperty))
            {
                // Zoom link clearing covers the zoom link button's style and enabled state and
                // both the tele and wide analog items.
                BindingOperations.ClearBinding(this.buttonZoomLink, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonZoomLink, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonZoomLink, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(this.ZoomLinkTele.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.ZoomLinkTele.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.ZoomLinkTele, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.ZoomLinkTele, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.ZoomLinkWide.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.ZoomLinkWide.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.ZoomLinkWide, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.ZoomLinkWide, MsuAnalogItemControl.EnableProperty);
            }

            // Only non-negative numbers are bound. The default -1, before any camera is known,
            // leaves every control unbound. The upper end is not checked here, so the number must
            // be a valid index into m_cna.CnaValueArray.
            if (m_cameraNo >= 0)
            {
                // NaturalSkinDetail_ボタンのスタイルのDataバインド
                Binding bindingNaturalSkinDetail = new Binding("SkindetailNaturalSkinDetailOn");
                // Each binding uses as its Source the per-camera entry of CnaValueArray at
                // m_cameraNo, so every path below names a property of that entry. A change on the
                // entry updates the bound control without any further code here.
                bindingNaturalSkinDetail.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingNaturalSkinDetail.Mode = BindingMode.OneWay;
                // The converter maps the natural skin detail value to a button Style, so the on or
                // off state is shown by style rather than text.
                bindingNaturalSkinDetail.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(this.buttonNaturalSkinDetail, Button.StyleProperty, bindingNaturalSkinDetail);

                // NaturalSkinDetail_ボタンのIsEnabledのDataバインド
                MultiBinding bindingMltExecNaturalSkinDetail = new MultiBinding();
                // AddBindingCollection reads m_cameraNo itself, which is already set above. It
                // fills the MultiBinding with Connect, CameraPower, ReservePanelActive, Parallel
                // and ReserveIrisMbActive, then the named property, which makes six bindings in
                // that order.
                AddBindingCollection(bindingMltExecNaturalSkinDetail.Bindings, "SkindetailNaturalSkinDetailOn");
                // EnableMultiValueConverter receives those six values in the order added and
                // produces the button's IsEnabled value. The same converter type serves every
                // on/off button and analog item below.
                bindingMltExecNaturalSkinDetail.Converter = new EnableMultiValueConverter();
                bindingMltExecNaturalSkinDetail.Mode = BindingMode.OneWay;

                // Once set, this binding replaces the local IsEnabled false that Initialize gave
                // the button.
                BindingOperations.SetBinding(this.buttonNaturalSkinDetail, Button.IsEnabledProperty, bindingMltExecNaturalSkinDetail);


                // Skin Ditail 1 ボタンのスタイルのDataバインド
                Binding bindingSkinDetail1 = new Binding("Skindetail1SkinDetailChOn");
                // Channel 1's on/off state uses the same style converter as the natural skin
                // detail button, so all on/off buttons on the panel share one look.
                bindingSkinDetail1.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingSkinDetail1.Mode = BindingMode.OneWay;
                bindingSkinDetail1.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(this.buttonSkinDetail1, Button.StyleProperty, bindingSkinDetail1);

                // Skin Ditail 1 ボタンのIsEnabledのDataバインド
                MultiBinding bindingMlt1 = new MultiBinding();
                // The channel button's enabled state uses the same six-value set as the natural
                // skin detail button, ending with Skindetail1SkinDetailChOn.
                AddBindingCollection(bindingMlt1.Bindings, "Skindetail1SkinDetailChOn");
                bindingMlt1.Converter = new EnableMultiValueConverter();
                bindingMlt1.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.buttonSkinDetail1, Button.IsEnabledProperty, bindingMlt1);

                // Skin Gate1 ボタンのスタイルのDataバインド
                MultiBinding bindingMlt1_2 = new MultiBinding();
                // The gate style depends on both the channel's own gate flag and the shared
                // CcuSkinGateOn, so it uses a MultiBinding. The converter gets the channel flag
                // first and the CCU flag second.
                bindingMlt1_2.Bindings.Add(new Binding("Skindetail1GateChOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt1_2.Bindings.Add(new Binding("CcuSkinGateOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt1_2.Converter = new SkinGateBlueCustomButtonStyleMultiValueConverter();
                bindingMlt1_2.Mode = BindingMode.OneWay;

                // Because CcuSkinGateOn feeds all three gate styles, a change of that one flag
                // restyles the gate buttons of every channel together.
                BindingOperations.SetBinding(this.buttonGate1, Button.StyleProperty, bindingMlt1_2);

                // Skin Gate1 ボタンのIsEnabledのDataバインド
                MultiBinding bindingMlt1_3 = new MultiBinding();
                // The gate button does not use AddBindingCollection. It builds its own four
                // values, in this order: ReservePanelActive, Parallel, the channel gate flag and
                // CcuSkinGateOn. It leaves out Connect, CameraPower and ReserveIrisMbActive, and
                // SkinGateEnableMultiValueConverter decides from these four alone.
                bindingMlt1_3.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt1_3.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt1_3.Bindings.Add(new Binding("Skindetail1GateChOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt1_3.Bindings.Add(new Binding("CcuSkinGateOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt1_3.Converter = new SkinGateEnableMultiValueConverter();
                bindingMlt1_3.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.buttonGate1, Button.IsEnabledProperty, bindingMlt1_3);

                // AutoHue1 ボタンのスタイルのDataバインド
                Binding bindingAutoHue1 = new Binding("Skindetail1AutoHueCh");
                bindingAutoHue1.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingAutoHue1.Mode = BindingMode.OneWay;
                // The AutoHue status, an AutoSetupStatus value, drives three things: this button
                // style, the label text through the string converter, and the enabled state
                // through the auto setup collection.
                bindingAutoHue1.Converter = new CnaAutoSetupStatusValueToCustomButtonStyleConverter();

                BindingOperations.SetBinding(this.buttonAutoHue1, Button.StyleProperty, bindingAutoHue1);

                // AutoHue1 ボタンのIsEnabledのDataバインド
                MultiBinding mltAutoHue1 = new MultiBinding();
                // AddAutoSetupBindingCollection adds Connect, CameraPower, ReservePanelActive and
                // Parallel, then the AutoHue property. That makes five values: it leaves out
                // ReserveIrisMbActive, which the other buttons include.
                AddAutoSetupBindingCollection(mltAutoHue1.Bindings, "Skindetail1AutoHueCh");
                mltAutoHue1.Converter = new AutoSetupEnableMultiValueConverter();
                mltAutoHue1.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.buttonAutoHue1, Button.IsEnabledProperty, mltAutoHue1);

                // AutoHueのLabelのコンテンツのDataバインド
                Binding bindingAutoHueLabel1 = new Binding("Skindetail1AutoHueCh");
                bindingAutoHueLabel1.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingAutoHueLabel1.Mode = BindingMode.OneWay;
                bindingAutoHueLabel1.Converter = new CnaAutoSetupStatusValueToStringConverter();

                // The label shows the same status as text. It is the binding that the clearing
                // step finds through Button.ContentProperty, since both names point at the same
                // property.
                BindingOperations.SetBinding(this.lblAutoHue1, Label.ContentProperty, bindingAutoHueLabel1);

                //Levelの値バインド
                Binding mBindLevel1 = new Binding("Skindetail1Level");
                mBindLevel1.Source = m_cna.CnaValueArray[m_cameraNo];
                mBindLevel1.Mode = BindingMode.OneWay;
                // Level and Saturation use ShortToNormalPaintDataConverter, Phase uses
                // ShortToAbsPPhasePaintDataConverter and Width uses
                // ShortToRelPPhasePaintDataConverter, so each kind of value is formatted by its
                // own converter before it reaches the text box.
                mBindLevel1.Converter = new ShortToNormalPaintDataConverter();

                // OneWay into the inner text box: text in the box is never written back to camera
                // state. Changes go out only through the ChangeRel, ChangeAbs and Clear handlers
                // further down.
                BindingOperations.SetBinding(this.Level1.TextBoxControl, TextBox.TextProperty, mBindLevel1);

                //Levelのenableバインド
                MultiBinding mltLevel1 = new MultiBinding();
                AddBindingCollection(mltLevel1.Bindings, "Skindetail1Level");
                mltLevel1.Converter = new EnableMultiValueConverter();
                mltLevel1.Mode = BindingMode.OneWay;

                // The analog item's Enable follows the same six-value set as the buttons, here
                // ending with Skindetail1Level, so the item is switched as a whole rather than
                // just its text box.
                BindingOperations.SetBinding(this.Level1, MsuAnalogItemControl.EnableProperty, mltLevel1);

                //Phaseの値バインド
                Binding mBindPhase1 = new Binding("Skindetail1Phase");
                mBindPhase1.Source = m_cna.CnaValueArray[m_cameraNo];
                mBindPhase1.Mode = BindingMode.OneWay;
                // Phase is the one value here formatted with the AbsPPhase converter; the enabled
                // binding below follows the same pattern as Level.
                mBindPhase1.Converter = new ShortToAbsPPhasePaintDataConverter();

                BindingOperations.SetBinding(this.Phase1.TextBoxControl, TextBox.TextProperty, mBindPhase1);

                //Phaseのenableバインド
                MultiBinding mltPhase1 = new MultiBinding();
                AddBindingCollection(mltPhase1.Bindings, "Skindetail1Phase");
                mltPhase1.Converter = new EnableMultiValueConverter();
                mltPhase1.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.Phase1, MsuAnalogItemControl.EnableProperty, mltPhase1);

                //Widthの値バインド
                Binding mBind_Width1 = new Binding("Skindetail1Width");
                mBind_Width1.Source = m_cna.CnaValueArray[m_cameraNo];
                mBind_Width1.Mode = BindingMode.OneWay;
                // Width uses the RelPPhase converter, unlike Phase, even though both feed
                // MsuAnalogItemControl text boxes in the same way.
                mBind_Width1.Converter = new ShortToRelPPhasePaintDataConverter();

                BindingOperations.SetBinding(this.Width1.TextBoxControl, TextBox.TextProperty, mBind_Width1);

                //Widthのenableバインド
                MultiBinding mltWidth1 = new MultiBinding();
                AddBindingCollection(mltWidth1.Bindings, "Skindetail1Width");
                mltWidth1.Converter = new EnableMultiValueConverter();
                mltWidth1.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.Width1, MsuAnalogItemControl.EnableProperty, mltWidth1);

                //Saturationの値バインド
                Binding mBind_Saturation1 = new Binding("Skindetail1Saturation");
                mBind_Saturation1.Source = m_cna.CnaValueArray[m_cameraNo];
                mBind_Saturation1.Mode = BindingMode.OneWay;
                // Saturation shares the Normal converter with Level, so both show their values in
                // the same format.
                mBind_Saturation1.Converter = new ShortToNormalPaintDataConverter();

                BindingOperations.SetBinding(this.Saturation1.TextBoxControl, TextBox.TextProperty, mBind_Saturation1);

                //Saturationのenableバインド
                MultiBinding mltSaturation1 = new MultiBinding();
                AddBindingCollection(mltSaturation1.Bindings, "Skindetail1Saturation");
                mltSaturation1.Converter = new EnableMultiValueConverter();
                mltSaturation1.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.Saturation1, MsuAnalogItemControl.EnableProperty, mltSaturation1);


                // Skin Ditail 2 ボタンのスタイルのDataバインド
                Binding bindingSkinDetail2 = new Binding("Skindetail2SkinDetailChOn");
                // Channel 2 repeats channel 1 with Skindetail2 paths. ReservePanelActive, Parallel
                // and CcuSkinGateOn are the same properties of the same camera entry in every
                // channel.
                bindingSkinDetail2.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingSkinDetail2.Mode = BindingMode.OneWay;
                bindingSkinDetail2.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(this.buttonSkinDetail2, Button.StyleProperty, bindingSkinDetail2);

                // Skin Ditail 2 ボタンのIsEnabledのDataバインド
                MultiBinding bindingMlt2 = new MultiBinding();
                AddBindingCollection(bindingMlt2.Bindings, "Skindetail2SkinDetailChOn");
                bindingMlt2.Converter = new EnableMultiValueConverter();
                bindingMlt2.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.buttonSkinDetail2, Button.IsEnabledProperty, bindingMlt2);

                // Skin Gate2 ボタンのスタイルのDataバインド
                MultiBinding bindingMlt2_2 = new MultiBinding();
                // The gate style for channel 2 again pairs its own flag with the shared
                // CcuSkinGateOn, in the order channel flag first, then CCU flag.
                bindingMlt2_2.Bindings.Add(new Binding("Skindetail2GateChOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt2_2.Bindings.Add(new Binding("CcuSkinGateOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt2_2.Converter = new SkinGateBlueCustomButtonStyleMultiValueConverter();
                bindingMlt2_2.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.buttonGate2, Button.StyleProperty, bindingMlt2_2);

                // Skin Gate2 ボタンのIsEnabledのDataバインド
                MultiBinding bindingMlt2_3 = new MultiBinding();
                // Same four-value gate enable set as channel 1, with Skindetail2GateChOn in the
                // third position.
                bindingMlt2_3.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt2_3.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt2_3.Bindings.Add(new Binding("Skindetail2GateChOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt2_3.Bindings.Add(new Binding("CcuSkinGateOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt2_3.Converter = new SkinGateEnableMultiValueConverter();
                bindingMlt2_3.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.buttonGate2, Button.IsEnabledProperty, bindingMlt2_3);

                // AutoHue2 ボタンのスタイルのDataバインド
                Binding bindingAutoHue2 = new Binding("Skindetail2AutoHueCh");
                bindingAutoHue2.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingAutoHue2.Mode = BindingMode.OneWay;
                bindingAutoHue2.Converter = new CnaAutoSetupStatusValueToCustomButtonStyleConverter();

                BindingOperations.SetBinding(this.buttonAutoHue2, Button.StyleProperty, bindingAutoHue2);

                // AutoHue2 ボタンのIsEnabledのDataバインド
                MultiBinding mltAutoHue2 = new MultiBinding();
                // Channel 2 auto hue enable uses the five-value auto setup set, ending with
                // Skindetail2AutoHueCh.
                AddAutoSetupBindingCollection(mltAutoHue2.Bindings, "Skindetail2AutoHueCh");
                mltAutoHue2.Converter = new AutoSetupEnableMultiValueConverter();
                mltAutoHue2.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.buttonAutoHue2, Button.IsEnabledProperty, mltAutoHue2);

                // AutoHueのLabelのコンテンツのDataバインド
                Binding bindingAutoHueLabel2 = new Binding("Skindetail2AutoHueCh");
                bindingAutoHueLabel2.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingAutoHueLabel2.Mode = BindingMode.OneWay;
                bindingAutoHueLabel2.Converter = new CnaAutoSetupStatusValueToStringConverter();

                BindingOperations.SetBinding(this.lblAutoHue2, Label.ContentProperty, bindingAutoHueLabel2);

                //Levelの値バインド
                Binding mBindLevel2 = new Binding("Skindetail2Level");
                mBindLevel2.Source = m_cna.CnaValueArray[m_cameraNo];
                mBindLevel2.Mode = BindingMode.OneWay;
                // The channel 2 analog items use the same converter per kind as channel 1: Normal
                // for Level and Saturation, AbsPPhase for Phase and RelPPhase for Width.
                mBindLevel2.Converter = new ShortToNormalPaintDataConverter();

                BindingOperations.SetBinding(this.Level2.TextBoxControl, TextBox.TextProperty, mBindLevel2);

                //Levelのenableバインド
                MultiBinding mltLevel2 = new MultiBinding();
                AddBindingCollection(mltLevel2.Bindings, "Skindetail2Level");
                mltLevel2.Converter = new EnableMultiValueConverter();
                mltLevel2.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.Level2, MsuAnalogItemControl.EnableProperty, mltLevel2);

                //Phaseの値バインド
                Binding mBindPhase2 = new Binding("Skindetail2Phase");
                mBindPhase2.Source = m_cna.CnaValueArray[m_cameraNo];
                mBindPhase2.Mode = BindingMode.OneWay;
                mBindPhase2.Converter = new ShortToAbsPPhasePaintDataConverter();

                BindingOperations.SetBinding(this.Phase2.TextBoxControl, TextBox.TextProperty, mBindPhase2);

                //Phaseのenableバインド
                MultiBinding mltPhase2 = new MultiBinding();
                AddBindingCollection(mltPhase2.Bindings, "Skindetail2Phase");
                mltPhase2.Converter = new EnableMultiValueConverter();
                mltPhase2.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.Phase2, MsuAnalogItemControl.EnableProperty, mltPhase2);

                //Widthの値バインド
                Binding mBind_Width2 = new Binding("Skindetail2Width");
                mBind_Width2.Source = m_cna.CnaValueArray[m_cameraNo];
                mBind_Width2.Mode = BindingMode.OneWay;
                mBind_Width2.Converter = new ShortToRelPPhasePaintDataConverter();

                BindingOperations.SetBinding(this.Width2.TextBoxControl, TextBox.TextProperty, mBind_Width2);

                //Widthのenableバインド
                MultiBinding mltWidth2 = new MultiBinding();
                AddBindingCollection(mltWidth2.Bindings, "Skindetail2Width");
                mltWidth2.Converter = new EnableMultiValueConverter();
                mltWidth2.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.Width2, MsuAnalogItemControl.EnableProperty, mltWidth2);

                //Saturationの値バインド
                Binding mBind_Saturation2 = new Binding("Skindetail2Saturation");
                mBind_Saturation2.Source = m_cna.CnaValueArray[m_cameraNo];
                mBind_Saturation2.Mode = BindingMode.OneWay;
                mBind_Saturation2.Converter = new ShortToNormalPaintDataConverter();

                BindingOperations.SetBinding(this.Saturation2.TextBoxControl, TextBox.TextProperty, mBind_Saturation2);

                //Saturationのenableバインド
                MultiBinding mltSaturation2 = new MultiBinding();
                AddBindingCollection(mltSaturation2.Bindings, "Skindetail2Saturation");
                mltSaturation2.Converter = new EnableMultiValueConverter();
                mltSaturation2.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.Saturation2, MsuAnalogItemControl.EnableProperty, mltSaturation2);

                // Skin Ditail 3 ボタンのスタイルのDataバインド
                Binding bindingSkinDetail3 = new Binding("Skindetail3SkinDetailChOn");
                // Channel 3 follows the same pattern with Skindetail3 paths, so a change to one
                // channel's bindings should be repeated in the other two.
                bindingSkinDetail3.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingSkinDetail3.Mode = BindingMode.OneWay;
                bindingSkinDetail3.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(this.buttonSkinDetail3, Button.StyleProperty, bindingSkinDetail3);

                // Skin Ditail 3 ボタンのIsEnabledのDataバインド
                MultiBinding bindingMlt3 = new MultiBinding();
                AddBindingCollection(bindingMlt3.Bindings, "Skindetail3SkinDetailChOn");
                bindingMlt3.Converter = new EnableMultiValueConverter();
                bindingMlt3.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.buttonSkinDetail3, Button.IsEnabledProperty, bindingMlt3);

                // Skin Gate3 ボタンのスタイルのDataバインド
                MultiBinding bindingMlt3_2 = new MultiBinding();
                bindingMlt3_2.Bindings.Add(new Binding("Skindetail3GateChOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt3_2.Bindings.Add(new Binding("CcuSkinGateOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt3_2.Converter = new SkinGateBlueCustomButtonStyleMultiValueConverter();
                bindingMlt3_2.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.buttonGate3, Button.StyleProperty, bindingMlt3_2);

                // Skin Gate3 ボタンのIsEnabledのDataバインド
                MultiBinding bindingMlt3_3 = new MultiBinding();
                // Same four-value gate enable set, with Skindetail3GateChOn in the third position.
                bindingMlt3_3.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt3_3.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt3_3.Bindings.Add(new Binding("Skindetail3GateChOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt3_3.Bindings.Add(new Binding("CcuSkinGateOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindingMlt3_3.Converter = new SkinGateEnableMultiValueConverter();
                bindingMlt3_3.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.buttonGate3, Button.IsEnabledProperty, bindingMlt3_3);

                // AutoHue3 ボタンのスタイルのDataバインド
                Binding bindingAutoHue3 = new Binding("Skindetail3AutoHueCh");
                bindingAutoHue3.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingAutoHue3.Mode = BindingMode.OneWay;
                bindingAutoHue3.Converter = new CnaAutoSetupStatusValueToCustomButtonStyleConverter();

                BindingOperations.SetBinding(this.buttonAutoHue3, Button.StyleProperty, bindingAutoHue3);

                // AutoHue3 ボタンのIsEnabledのDataバインド
                MultiBinding mltAutoHue3 = new MultiBinding();
                // Channel 3 auto hue enable uses the same five values as the other channels,
                // ending with Skindetail3AutoHueCh.
                AddAutoSetupBindingCollection(mltAutoHue3.Bindings, "Skindetail3AutoHueCh");
                mltAutoHue3.Converter = new AutoSetupEnableMultiValueConverter();
                mltAutoHue3.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.buttonAutoHue3, Button.IsEnabledProperty, mltAutoHue3);

                // AutoHueのLabelのコンテンツのDataバインド
                Binding bindingAutoHueLabel3 = new Binding("Skindetail3AutoHueCh");
                bindingAutoHueLabel3.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingAutoHueLabel3.Mode = BindingMode.OneWay;
                bindingAutoHueLabel3.Converter = new CnaAutoSetupStatusValueToStringConverter();

                BindingOperations.SetBinding(this.lblAutoHue3, Label.ContentProperty, bindingAutoHueLabel3);

                //Levelの値バインド
                Binding mBindLevel3 = new Binding("Skindetail3Level");
                mBindLevel3.Source = m_cna.CnaValueArray[m_cameraNo];
                mBindLevel3.Mode = BindingMode.OneWay;
                mBindLevel3.Converter = new ShortToNormalPaintDataConverter();

                BindingOperations.SetBinding(this.Level3.TextBoxControl, TextBox.TextProperty, mBindLevel3);

                //Levelのenableバインド
                MultiBinding mltLevel3 = new MultiBinding();
                AddBindingCollection(mltLevel3.Bindings, "Skindetail3Level");
                mltLevel3.Converter = new EnableMultiValueConverter();
                mltLevel3.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.Level3, MsuAnalogItemControl.EnableProperty, mltLevel3);

                //Phaseの値バインド
                Binding mBindPhase3 = new Binding("Skindetail3Phase");
                mBindPhase3.Source = m_cna.CnaValueArray[m_cameraNo];
                mBindPhase3.Mode = BindingMode.OneWay;
                mBindPhase3.Converter = new ShortToAbsPPhasePaintDataConverter();

                BindingOperations.SetBinding(this.Phase3.TextBoxControl, TextBox.TextProperty, mBindPhase3);

                //Phaseのenableバインド
                MultiBinding mltPhase3 = new MultiBinding();
                AddBindingCollection(mltPhase3.Bindings, "Skindetail3Phase");
                mltPhase3.Converter = new EnableMultiValueConverter();
                mltPhase3.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.Phase3, MsuAnalogItemControl.EnableProperty, mltPhase3);

                //Widthの値バインド
                Binding mBind_Width3 = new Binding("Skindetail3Width");
                mBind_Width3.Source = m_cna.CnaValueArray[m_cameraNo];
                mBind_Width3.Mode = BindingMode.OneWay;
                mBind_Width3.Converter = new ShortToRelPPhasePaintDataConverter();

                BindingOperations.SetBinding(this.Width3.TextBoxControl, TextBox.TextProperty, mBind_Width3);

                //Widthのenableバインド
                MultiBinding mltWidth3 = new MultiBinding();
                AddBindingCollection(mltWidth3.Bindings, "Skindetail3Width");
                mltWidth3.Converter = new EnableMultiValueConverter();
                mltWidth3.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.Width3, MsuAnalogItemControl.EnableProperty, mltWidth3);

                //Saturationの値バインド
                Binding mBind_Saturation3 = new Binding("Skindetail3Saturation");
                mBind_Saturation3.Source = m_cna.CnaValueArray[m_cameraNo];
                mBind_Saturation3.Mode = BindingMode.OneWay;
                mBind_Saturation3.Converter = new ShortToNormalPaintDataConverter();

                BindingOperations.SetBinding(this.Saturation3.TextBoxControl, TextBox.TextProperty, mBind_Saturation3);

                //Saturationのenableバインド
                MultiBinding mltSaturation3 = new MultiBinding();
                AddBindingCollection(mltSaturation3.Bindings, "Skindetail3Saturation");
                mltSaturation3.Converter = new EnableMultiValueConverter();
                mltSaturation3.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.Saturation3, MsuAnalogItemControl.EnableProperty, mltSaturation3);

                // ZoomLink_ボタンのスタイルのDataバインド
                Binding bindingZoomLink = new Binding("SkindetailZoomLinkOn");
                // The zoom link switch uses the same style converter and the same six-value enable
                // pattern as the channel on/off buttons.
                bindingZoomLink.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingZoomLink.Mode = BindingMode.OneWay;
                bindingZoomLink.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(this.buttonZoomLink, Button.StyleProperty, bindingZoomLink);

                // ZoomLink_ボタンのIsEnabledのDataバインド
                MultiBinding bindingMltExecZoomLink = new MultiBinding();
                AddBindingCollection(bindingMltExecZoomLink.Bindings, "SkindetailZoomLinkOn");
                bindingMltExecZoomLink.Converter = new EnableMultiValueConverter();
                bindingMltExecZoomLink.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.buttonZoomLink, Button.IsEnabledProperty, bindingMltExecZoomLink);

                //Zoom Link TELEの値バインド
                Binding mBindZoomLinkTele = new Binding("SkindetailZoomLinkTele");
                mBindZoomLinkTele.Source = m_cna.CnaValueArray[m_cameraNo];
                mBindZoomLinkTele.Mode = BindingMode.OneWay;
                // Tele and Wide use ShortToRelPlusPaintDataConverter, which is not used by any
                // channel value on this panel.
                mBindZoomLinkTele.Converter = new ShortToRelPlusPaintDataConverter();

                BindingOperations.SetBinding(this.ZoomLinkTele.TextBoxControl, TextBox.TextProperty, mBindZoomLinkTele);

                //Skindetail Zoom Link TELEのenableバインド
                MultiBinding mltZoomLinkTele = new MultiBinding();
                // The tele item's Enable ends with SkindetailZoomLinkTele, so it follows its own
                // value's state as well as the five common flags.
                AddBindingCollection(mltZoomLinkTele.Bindings, "SkindetailZoomLinkTele");
                mltZoomLinkTele.Converter = new EnableMultiValueConverter();
                mltZoomLinkTele.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.ZoomLinkTele, MsuAnalogItemControl.EnableProperty, mltZoomLinkTele);

                //Zoom Link WIDEの値バインド
                Binding mBindZoomLinkWide = new Binding("SkindetailZoomLinkWide");
                mBindZoomLinkWide.Source = m_cna.CnaValueArray[m_cameraNo];
                mBindZoomLinkWide.Mode = BindingMode.OneWay;
                mBindZoomLinkWide.Converter = new ShortToRelPlusPaintDataConverter();

                BindingOperations.SetBinding(this.ZoomLinkWide.TextBoxControl, TextBox.TextProperty, mBindZoomLinkWide);

                //Skindetail Zoom Link WIDEのenableバインド
                MultiBinding mltZoomLinkWide = new MultiBinding();
                // The wide item repeats the tele pattern with SkindetailZoomLinkWide; it is the
                // last binding set for a camera.
                AddBindingCollection(mltZoomLinkWide.Bindings, "SkindetailZoomLinkWide");
                mltZoomLinkWide.Converter = new EnableMultiValueConverter();
                mltZoomLinkWide.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.ZoomLinkWide, MsuAnalogItemControl.EnableProperty, mltZoomLinkWide);

            }
        }
        #endregion

        #region バインディング用コレクションの作成
        /// <summary>
        /// Skindetail自動調整用バインディングコレクションの追加
        /// </summary>
        /// <param name="bindings">バインディングコレクション</param>
        /// <param name="propertyName">UIにバインドするプロパティ名</param>
        private void AddAutoSetupBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Adds nothing when no camera is selected, which would leave the MultiBinding empty.
            // In SetCameraNo this method is only called inside the m_cameraNo >= 0 branch, so that
            // case does not arise there.
            if (m_cameraNo >= 0)
            {
                // Values reach the MultiBinding converter in the order they are added: Connect,
                // CameraPower, ReservePanelActive, Parallel, then the named property. Inserting or
                // reordering bindings changes which value sits at each position.
                Binding bindingConnect = new Binding("Connect");
                bindingConnect.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingConnect.Mode = BindingMode.OneWay;
                bindings.Add(bindingConnect);

                Binding bindingCameraPower = new Binding("CameraPower");
                bindingCameraPower.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingCameraPower.Mode = BindingMode.OneWay;
                bindings.Add(bindingCameraPower);

                Binding bindingReservePanelActive = new Binding("ReservePanelActive");
                bindingReservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingReservePanelActive.Mode = BindingMode.OneWay;
                bindings.Add(bindingReservePanelActive);

                Binding bindingParallel = new Binding("Parallel");
                bindingParallel.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingParallel.Mode = BindingMode.OneWay;
                bindings.Add(bindingParallel);

                // A null or empty propertyName adds only the four state bindings. Every caller in
                // this control passes an AutoHue property name, which gives five values.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bindParam = new Binding(propertyName);
                    bindParam.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindParam.Mode = BindingMode.OneWay;
                    bindings.Add(bindParam);
                }
            }
        }

        /// <summary>
        /// Skindetail用バインディングコレクションの追加
        /// </summary>
        /// <param name="bindings">バインディングコレクション</param>
        /// <param name="propertyName">UIにバインドするプロパティ名</param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // The same guard applies: with no camera selected nothing is added.
            if (m_cameraNo >= 0)
            {
                // Order here is Connect, CameraPower, ReservePanelActive, Parallel,
                // ReserveIrisMbActive, then the named property. EnableMultiValueConverter receives
                // the values in this order for every on/off button and analog item.
                Binding bindingConnect = new Binding("Connect");
                bindingConnect.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingConnect.Mode = BindingMode.OneWay;
                bindings.Add(bindingConnect);

                Binding bindingCameraPower = new Binding("CameraPower");
                bindingCameraPower.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingCameraPower.Mode = BindingMode.OneWay;
                bindings.Add(bindingCameraPower);

                Binding bindingReservePanelActive = new Binding("ReservePanelActive");
                bindingReservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingReservePanelActive.Mode = BindingMode.OneWay;
                bindings.Add(bindingReservePanelActive);

                Binding bindingParallel = new Binding("Parallel");
                bindingParallel.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingParallel.Mode = BindingMode.OneWay;
                bindings.Add(bindingParallel);

                // ReserveIrisMbActive is the one extra state value this set has over the auto
                // setup set. On/off buttons and analog items follow it; the AutoHue buttons do
                // not.
                Binding bindingReserveIrisMbActive = new Binding("ReserveIrisMbActive");
                bindingReserveIrisMbActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingReserveIrisMbActive.Mode = BindingMode.OneWay;
                bindings.Add(bindingReserveIrisMbActive);

                // Example: passing "Skindetail1Level" yields six bindings, with that property
                // last. An empty name yields five.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bindParam = new Binding(propertyName);
                    bindParam.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindParam.Mode = BindingMode.OneWay;
                    bindings.Add(bindParam);
                }
            }
        }
        #endregion

        #region バインディング時のコマンド送信

        /// <summary>
        /// Natural Skin Detail ボタンの押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonNaturalSkinDetail_Click(object sender, RoutedEventArgs e)
        {
            // App.ButtonTrigger chooses which event sends. With Click the command goes out on
            // click; with ButtonDown it goes out from the preview press handler. The other handler
            // then does nothing, so one press sends once.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendNaturalSkinDetail();
            }
        }

        /// <summary>
        /// プレビューマウス左ボタン押下
        /// </summary>
        private void buttonNaturalSkinDetail_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The preview event arrives as the left button goes down, before the Click event, and
            // is used only when App.ButtonTrigger is ButtonDown.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendNaturalSkinDetail();
            }
        }

        /// <summary>
        /// Natural Skin Detail コマンドを送信
        /// </summary>
        private void SendNaturalSkinDetail()
        {
            // With AllOn the command is a Set carrying the opposite of the current value. It
            // therefore needs a selected camera and a valid value, and sends nothing otherwise.
            // Example: SkindetailNaturalSkinDetailOn valid with value true sends Set with false.
            if (m_cna.AllOn)
            {
                if ((m_cameraNo >= 0) && m_cna.CnaValueArray[m_cameraNo].SkindetailNaturalSkinDetailOn.m_valid)
                {
                    m_cna.SendSkindetailNaturalSkinDetailOnCom(true, CommandModifier.CM_ABS
                            , !m_cna.CnaValueArray[m_cameraNo].SkindetailNaturalSkinDetailOn.m_value, false);
                }
            }
            else
            {
                // Without AllOn a Step is sent, with value false, without checking m_cameraNo or
                // validity; the Step modifier carries the toggle instead of a computed value.
                m_cna.SendSkindetailNaturalSkinDetailOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }


        /// <summary>
        /// skin detail1ボタンの押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonSkinDetail1_Click(object sender, RoutedEventArgs e)
        {
            // Channel 1's on/off button uses the same Click versus ButtonDown choice as every
            // button on the panel.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendSkinDetail1();
            }
        }

        /// <summary>
        /// プレビューマウス左ボタン押下
        /// </summary>
        private void buttonSkinDetail1_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendSkinDetail1();
            }
        }

        /// <summary>
        /// skin detail1コマンドを送信
        /// </summary>
        private void SendSkinDetail1()
        {
            if (m_cna.AllOn)
            {
                // Same toggle rule for channel 1: under AllOn the inverted current value is sent
                // only for a selected camera with a valid value. Example: valid and false sends
                // Set with true.
                if ((m_cameraNo >= 0) && m_cna.CnaValueArray[m_cameraNo].Skindetail1SkinDetailChOn.m_valid)
                {
                    m_cna.SendSkindetail1SkinDetailChOnCom(true, CommandModifier.CM_ABS
                            , !m_cna.CnaValueArray[m_cameraNo].Skindetail1SkinDetailChOn.m_value, false);
                }
            }
            else
            {
                // Outside AllOn the channel 1 switch sends a Step with no camera check, as the
                // natural skin detail switch does.
                m_cna.SendSkindetail1SkinDetailChOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        /// <summary>
        /// Gate1ボタンの押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonGate1_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendGate1();
            }
        }

        /// <summary>
        /// プレビューマウス左ボタン押下
        /// </summary>
        private void buttonGate1_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendGate1();
            }
        }

        /// <summary>
        /// Gate1コマンドを送信
        /// </summary>
        private void SendGate1()
        {
            // Gate commands are sent only for a selected camera. Unlike the on/off switches they
            // do not choose between Set and Step; AllOn is passed through as the first argument.
            if (m_cameraNo >= 0)
            {
                // Sends true when either CcuSkinGateOn or the channel gate is known and off, and
                // false otherwise. Examples: CCU gate valid and off with channel gate on sends
                // true; both valid and on sends false; both invalid sends false.
                if ((m_cna.CnaValueArray[m_cameraNo].CcuSkinGateOn.m_valid && !m_cna.CnaValueArray[m_cameraNo].CcuSkinGateOn.m_value)
                            || (m_cna.CnaValueArray[m_cameraNo].Skindetail1GateChOn.m_valid && !m_cna.CnaValueArray[m_cameraNo].Skindetail1GateChOn.m_value))
                {
                    m_cna.SendSkindetail1GateChOnCom(m_cna.AllOn, true, false);
                }
                else
                {
                    m_cna.SendSkindetail1GateChOnCom(m_cna.AllOn, false, false);
                }
            }
        }

        /// <summary>
        /// AutoHue1ボタンの押下
        /// </summary>
        private void buttonAutoHue1_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendAutoHue1();
            }
        }

        /// <summary>
        /// プレビューマウス左ボタン押下
        /// </summary>
        private void buttonAutoHue1_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendAutoHue1();
            }
        }

        /// <summary>
        /// AutoHue1コマンドを送信
        /// </summary>
        private void SendAutoHue1()
        {
            // AutoHue presses move through AutoSetupStatus states; the next command depends on the
            // current status as last reported for this camera.
            App app = (App)Application.Current;

            if (m_cameraNo >= 0)
            {
                // An invalid status sends nothing, so the button does nothing until the camera has
                // reported a status.
                if (m_cna.CnaValueArray[m_cameraNo].Skindetail1AutoHueCh.m_valid)
                {
                    switch (m_cna.CnaValueArray[m_cameraNo].Skindetail1AutoHueCh.m_value)
                    {
                        //Exec、Executingの場合はCancelを送る
                        case AutoSetupStatus.AUTO_EXECUTE:
                        // Exec or Executing: pressing again sends Cancel, which stops the run that
                        // has started.
                        case AutoSetupStatus.AUTO_START:
                        {
                            m_cna.SendSkindetail1AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                            break;
                        }
                        //Queue、Readyの場合はExecを送る
                        case AutoSetupStatus.AUTO_STANDBY:
                        // Queue or Ready: pressing sends Exec, which starts the run without
                        // showing the dialog again.
                        case AutoSetupStatus.AUTO_BREAK:
                        {
                            m_cna.SendSkindetail1AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_EXECUTE, null, false);
                            break;
                        }
                        //上記以外の場合はStandbyを送り確認ダイヤログを出す
                        default:
                        {
                            // Any other status: Standby is sent before the confirmation dialog is
                            // shown. The dialog result then sends either Queue, for Start, or
                            // Cancel, for any other result, so every path through here that sends
                            // Standby follows it with one of those two.
                            m_cna.SendSkindetail1AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_START, null, false);

                            //Hue調整前に確認メッセージを挿入
                            string caption = (string)Application.Current.FindResource("InquireCaption");
                            // Caption and message come from application resources through
                            // FindResource, which throws if a key is missing. The buttons read
                            // Start and Cancel, and only an OK result counts as Start.
                            if (MessageBoxBlackWindow.ShowV((string)Application.Current.FindResource("AutoHueInquireMessage")
                                    , caption, "Start", "Cancel", null, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                //Queueを送る
                                m_cna.SendSkindetail1AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                            }
                            else
                            {
                                //CancelをSkindetail1AutoHueChに送りボタンを元に戻す
                                m_cna.SendSkindetail1AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                            }

                            // Both dialog outcomes end here, so each press in this state sends
                            // exactly two commands.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// skin detail2ボタンの押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonSkinDetail2_Click(object sender, RoutedEventArgs e)
        {
            // Channel 2's handlers are identical to channel 1's apart from the Skindetail2
            // property and command names.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendSkinDetail2();
            }
        }

        /// <summary>
        /// プレビューマウス左ボタン押下
        /// </summary>
        private void buttonSkinDetail2_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendSkinDetail2();
            }
        }

        /// <summary>
        /// skin detail2コマンドを送信
        /// </summary>
        private void SendSkinDetail2()
        {
            if (m_cna.AllOn)
            {
                // Channel 2 toggle: under AllOn it needs a valid Skindetail2SkinDetailChOn and
                // sends its inverse with Set.
                if ((m_cameraNo >= 0) && m_cna.CnaValueArray[m_cameraNo].Skindetail2SkinDetailChOn.m_valid)
                {
                    m_cna.SendSkindetail2SkinDetailChOnCom(true, CommandModifier.CM_ABS
                            , !m_cna.CnaValueArray[m_cameraNo].Skindetail2SkinDetailChOn.m_value, false);
                }
            }
            else
            {
                m_cna.SendSkindetail2SkinDetailChOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        /// <summary>
        /// Gate2ボタンの押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonGate2_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendGate2();
            }
        }

        /// <summary>
        /// プレビューマウス左ボタン押下
        /// </summary>
        private void buttonGate2_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendGate2();
            }
        }

        /// <summary>
        /// Gate2コマンドを送信
        /// </summary>
        private void SendGate2()
        {
            if (m_cameraNo >= 0)
            {
                // Channel 2 gate uses the same rule: true when the CCU gate or the channel 2 gate
                // is valid and off, false otherwise.
                if ((m_cna.CnaValueArray[m_cameraNo].CcuSkinGateOn.m_valid && !m_cna.CnaValueArray[m_cameraNo].CcuSkinGateOn.m_value)
                            || (m_cna.CnaValueArray[m_cameraNo].Skindetail2GateChOn.m_valid && !m_cna.CnaValueArray[m_cameraNo].Skindetail2GateChOn.m_value))
                {
                    m_cna.SendSkindetail2GateChOnCom(m_cna.AllOn, true, false);
                }
                else
                {
                    m_cna.SendSkindetail2GateChOnCom(m_cna.AllOn, false, false);
                }
            }
        }

        /// <summary>
        /// AutoHue2ボタンの押下
        /// </summary>
        private void buttonAutoHue2_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendAutoHue2();
            }
        }

        /// <summary>
        /// プレビューマウス左ボタン押下
        /// </summary>
        private void buttonAutoHue2_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendAutoHue2();
            }
        }

        /// <summary>
        /// AutoHue2コマンドを送信
        /// </summary>
        private void SendAutoHue2()
        {
            App app = (App)Application.Current;

            if (m_cameraNo >= 0)
            {
                if (m_cna.CnaValueArray[m_cameraNo].Skindetail2AutoHueCh.m_valid)
                {
                    // Channel 2 AutoHue follows the same status handling as channel 1: Cancel
                    // while running, Exec when queued or ready, and otherwise Standby, then the
                    // dialog, then Queue or Cancel.
                    switch (m_cna.CnaValueArray[m_cameraNo].Skindetail2AutoHueCh.m_value)
                    {
                        //Exec、Executingの場合はCancelを送る
                        case AutoSetupStatus.AUTO_EXECUTE:
                            case AutoSetupStatus.AUTO_START:
                            {
                            m_cna.SendSkindetail2AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                            break;
                        }
                        //Queue、Readyの場合はExecを送る
                        case AutoSetupStatus.AUTO_STANDBY:
                            case AutoSetupStatus.AUTO_BREAK:
                            {
                            m_cna.SendSkindetail2AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_EXECUTE, null, false);
                            break;
                        }
                        //上記以外の場合はStandbyを送り確認ダイヤログを出す
                        default:
                        {
                            // Standby goes out before the dialog opens, as on channel 1; the
                            // dialog's answer sends the second command.
                            m_cna.SendSkindetail2AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_START, null, false);

                            //Hue調整前に確認メッセージを挿入
                            string caption = (string)Application.Current.FindResource("InquireCaption");
                            if (MessageBoxBlackWindow.ShowV((string)Application.Current.FindResource("AutoHueInquireMessage")
                                    , caption, "Start", "Cancel", null, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                //Queueを送る
                                m_cna.SendSkindetail2AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                            }
                            else
                            {
                                //CancelをSkindetail2AutoHueChに送りボタンを元に戻す
                                m_cna.SendSkindetail2AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// skin detail3ボタンの押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonSkinDetail3_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendSkinDetail3();
            }
        }

        /// <summary>
        /// プレビューマウス左ボタン押下
        /// </summary>
        private void buttonSkinDetail3_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendSkinDetail3();
            }
        }

        /// <summary>
        /// skin detail3コマンドを送信
        /// </summary>
        private void SendSkinDetail3()
        {
            if (m_cna.AllOn)
            {
                // Channel 3 toggle has the same Set-with-inverse versus Step split as the other
                // on/off switches.
                if ((m_cameraNo >= 0) && m_cna.CnaValueArray[m_cameraNo].Skindetail3SkinDetailChOn.m_valid)
                {
                    m_cna.SendSkindetail3SkinDetailChOnCom(true, CommandModifier.CM_ABS
                            , !m_cna.CnaValueArray[m_cameraNo].Skindetail3SkinDetailChOn.m_value, false);
                }
            }
            else
            {
                m_cna.SendSkindetail3SkinDetailChOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        /// <summary>
        /// Gate3ボタンの押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonGate3_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendGate3();
            }
        }

        /// <summary>
        /// プレビューマウス左ボタン押下
        /// </summary>
        private void buttonGate3_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendGate3();
            }
        }

        /// <summary>
        /// Gate3コマンドを送信
        /// </summary>
        private void SendGate3()
        {
            if (m_cameraNo >= 0)
            {
                // Channel 3 gate: the shared CcuSkinGateOn takes part in the choice exactly as in
                // channels 1 and 2.
                if ((m_cna.CnaValueArray[m_cameraNo].CcuSkinGateOn.m_valid && !m_cna.CnaValueArray[m_cameraNo].CcuSkinGateOn.m_value)
                            || (m_cna.CnaValueArray[m_cameraNo].Skindetail3GateChOn.m_valid && !m_cna.CnaValueArray[m_cameraNo].Skindetail3GateChOn.m_value))
                {
                    m_cna.SendSkindetail3GateChOnCom(m_cna.AllOn, true, false);
                }
                else
                {
                    m_cna.SendSkindetail3GateChOnCom(m_cna.AllOn, false, false);
                }
            }
        }

        /// <summary>
        /// AutoHue3ボタンの押下
        /// </summary>
        private void buttonAutoHue3_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendAutoHue3();
            }
        }

        /// <summary>
        /// プレビューマウス左ボタン押下
        /// </summary>
        private void buttonAutoHue3_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendAutoHue3();
            }
        }

        /// <summary>
        /// AutoHue3コマンドを送信
        /// </summary>
        private void SendAutoHue3()
        {
            App app = (App)Application.Current;

            if (m_cameraNo >= 0)
            {
                if (m_cna.CnaValueArray[m_cameraNo].Skindetail3AutoHueCh.m_valid)
                {
                    // Channel 3 AutoHue repeats the same status handling; all three channels share
                    // the same dialog resources.
                    switch (m_cna.CnaValueArray[m_cameraNo].Skindetail3AutoHueCh.m_value)
                    {
                        //Exec、Executingの場合はCancelを送る
                        case AutoSetupStatus.AUTO_EXECUTE:
                            case AutoSetupStatus.AUTO_START:
                            {
                            m_cna.SendSkindetail3AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                            break;
                        }
                        //Queue、Readyの場合はExecを送る
                        case AutoSetupStatus.AUTO_STANDBY:
                            case AutoSetupStatus.AUTO_BREAK:
                            {
                            m_cna.SendSkindetail3AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_EXECUTE, null, false);
                            break;
                        }
                        //上記以外の場合はStandbyを送り確認ダイヤログを出す
                        default:
                        {
                            // Any status other than Exec, Executing, Queue or Ready, including
                            // states not named here, takes this Standby-and-confirm path.
                            m_cna.SendSkindetail3AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_START, null, false);

                            //Hue調整前に確認メッセージを挿入
                            string caption = (string)Application.Current.FindResource("InquireCaption");
                            if (MessageBoxBlackWindow.ShowV((string)Application.Current.FindResource("AutoHueInquireMessage")
                                    , caption, "Start", "Cancel", null, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                //Queueを送る
                                m_cna.SendSkindetail3AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                            }
                            else
                            {
                                //CancelをSkindetail3AutoHueChに送りボタンを元に戻す
                                m_cna.SendSkindetail3AutoHueChCom(m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                            }

                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// SkinDetail Zoom Link ボタンの押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonSkinDetailZoomLink_Click(object sender, RoutedEventArgs e)
        {
            // The zoom link switch uses the same Click versus ButtonDown choice as the other
            // buttons.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendZoomLinkOn();
            }
        }

        /// <summary>
        /// プレビューマウス左ボタン押下
        /// </summary>
        private void buttonSkinDetailZoomLink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendZoomLinkOn();
            }
        }

        /// <summary>
        /// Zoom Linkコマンドを送信
        /// </summary>
        private void SendZoomLinkOn()
        {
            // Zoom link toggles like the channel switches. Under AllOn a valid
            // SkindetailZoomLinkOn is inverted and sent with Set; otherwise a Step with false is
            // sent and no camera is checked.
            if (m_cna.AllOn)
            {
                if ((m_cameraNo >= 0) && m_cna.CnaValueArray[m_cameraNo].SkindetailZoomLinkOn.m_valid)
                {
                    m_cna.SendSkindetailZoomLinkOnCom(true, CommandModifier.CM_ABS
                            , !m_cna.CnaValueArray[m_cameraNo].SkindetailZoomLinkOn.m_value, false);
                }
            }
            else
            {
                m_cna.SendSkindetailZoomLinkOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }
        #endregion

        #region コントロール用イベントハンドラ
        #region Line1
        /// <summary>
        /// Lvl1のRelButtonのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Level1_ChangeRel(short value)
        {
            // Analog item handlers map directly onto modifiers: ChangeRel sends the item's value
            // as a Step, ChangeAbs as a Set, and Clear sends Clear. None checks m_cameraNo, and
            // AllOn is passed through. Example: a relative change of 3 sends Step 3.
            m_cna.SendSkindetail1LevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Lvl1のAbsButtonのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Level1_ChangeAbs(short value)
        {
            // The absolute value goes out unchanged as a Set; no range check is done here.
            m_cna.SendSkindetail1LevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Lvl1のClearPanelイベントハンドラ
        /// </summary>
        private void Level1_Clear()
        {
            // Clear ignores any value, so 0 only fills the value parameter.
            m_cna.SendSkindetail1LevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Phase1のRelButtonのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Phase1_ChangeRel(short value)
        {
            // Phase 1 uses the same Step, Set and Clear mapping, through the phase command.
            m_cna.SendSkindetail1PhaseCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Phase1用AbsボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Phase1_ChangeAbs(short value)
        {
            m_cna.SendSkindetail1PhaseCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Phase1のClearPanelイベントハンドラ
        /// </summary>
        private void Phase1_Clear()
        {
            m_cna.SendSkindetail1PhaseCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Width1用RelボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Width1_ChangeRel(short value)
        {
            // Width 1 uses the same mapping through the width command.
            m_cna.SendSkindetail1WidthCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Width1用AbsボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Width1_ChangeAbs(short value)
        {
            m_cna.SendSkindetail1WidthCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Width1のClearPanelイベントハンドラ
        /// </summary>
        private void Width1_Clear()
        {
            m_cna.SendSkindetail1WidthCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Saturation1用RelボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Saturation1_ChangeRel(short value)
        {
            // Saturation 1 completes channel 1; its Clear handler is also one of the fourteen
            // calls made by ClearPanel.
            m_cna.SendSkindetail1SaturationCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Saturation1用AbsボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Saturation1_ChangeAbs(short value)
        {
            m_cna.SendSkindetail1SaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Saturation1のClearPanelイベントハンドラ
        /// </summary>
        private void Saturation1_Clear()
        {
            m_cna.SendSkindetail1SaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        #endregion

        #region Line2
        /// <summary>
        /// Lvl2のRelButtonのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Level2_ChangeRel(short value)
        {
            // Channel 2 handlers repeat channel 1's mapping with the Skindetail2 commands.
            m_cna.SendSkindetail2LevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Lvl2のAbsButtonのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Level2_ChangeAbs(short value)
        {
            m_cna.SendSkindetail2LevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Lvl2のClearPanelイベントハンドラ
        /// </summary>
        private void Level2_Clear()
        {
            m_cna.SendSkindetail2LevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Phase2のRelButtonのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Phase2_ChangeRel(short value)
        {
            m_cna.SendSkindetail2PhaseCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Phase2用AbsボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Phase2_ChangeAbs(short value)
        {
            m_cna.SendSkindetail2PhaseCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Phase2のClearPanelイベントハンドラ
        /// </summary>
        private void Phase2_Clear()
        {
            m_cna.SendSkindetail2PhaseCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Width2用RelボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Width2_ChangeRel(short value)
        {
            m_cna.SendSkindetail2WidthCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Width2用AbsボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Width2_ChangeAbs(short value)
        {
            m_cna.SendSkindetail2WidthCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Width2のClearPanelイベントハンドラ
        /// </summary>
        private void Width2_Clear()
        {
            m_cna.SendSkindetail2WidthCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Saturation2用RelボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Saturation2_ChangeRel(short value)
        {
            m_cna.SendSkindetail2SaturationCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Saturation2用AbsボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Saturation2_ChangeAbs(short value)
        {
            m_cna.SendSkindetail2SaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        /// <summary>
        /// Saturation2のClearPanelイベントハンドラ
        /// </summary>
        private void Saturation2_Clear()
        {
            // Saturation 2's Clear is the eighth of the fourteen clears sent by ClearPanel.
            m_cna.SendSkindetail2SaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        #endregion

        #region Line3
        /// <summary>
        /// Lvl3のRelButtonのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Level3_ChangeRel(short value)
        {
            // Channel 3 handlers repeat the same mapping with the Skindetail3 commands.
            m_cna.SendSkindetail3LevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Lvl3のAbsButtonのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Level3_ChangeAbs(short value)
        {
            m_cna.SendSkindetail3LevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Lvl3のClearPanelイベントハンドラ
        /// </summary>
        private void Level3_Clear()
        {
            m_cna.SendSkindetail3LevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Phase3のRelButtonのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Phase3_ChangeRel(short value)
        {
            m_cna.SendSkindetail3PhaseCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Phase3用AbsボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Phase3_ChangeAbs(short value)
        {
            m_cna.SendSkindetail3PhaseCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Phase3のClearPanelイベントハンドラ
        /// </summary>
        private void Phase3_Clear()
        {
            m_cna.SendSkindetail3PhaseCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Width3用RelボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Width3_ChangeRel(short value)
        {
            m_cna.SendSkindetail3WidthCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Width3用AbsボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Width3_ChangeAbs(short value)
        {
            m_cna.SendSkindetail3WidthCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Width3のClearPanelイベントハンドラ
        /// </summary>
        private void Width3_Clear()
        {
            m_cna.SendSkindetail3WidthCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Saturation3用RelボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Saturation3_ChangeRel(short value)
        {
            m_cna.SendSkindetail3SaturationCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Saturation3用AbsボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void Saturation3_ChangeAbs(short value)
        {
            m_cna.SendSkindetail3SaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        /// <summary>
        /// Saturation3のClearPanelイベントハンドラ
        /// </summary>
        private void Saturation3_Clear()
        {
            // Saturation 3's Clear is the last channel clear in ClearPanel, before the zoom link
            // values.
            m_cna.SendSkindetail3SaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        #endregion

        #region ZOOM LINK
        /// <summary>
        /// ZoomLinkTele用RelボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void SkinDetailTele_ChangeRel(short value)
        {
            // Tele handlers use the same Step, Set and Clear mapping through the zoom link tele
            // command.
            m_cna.SendSkindetailZoomLinkTeleCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// ZoomLinkTele用AbsボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void SkinDetailTele_ChangeAbs(short value)
        {
            m_cna.SendSkindetailZoomLinkTeleCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// ZoomLinkTeleのClearPanelイベントハンドラ
        /// </summary>
        private void SkinDetailTele_Clear()
        {
            m_cna.SendSkindetailZoomLinkTeleCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// ZoomLinkWide用RelボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void SkinDetailWide_ChangeRel(short value)
        {
            // Wide handlers mirror Tele through the zoom link wide command.
            m_cna.SendSkindetailZoomLinkWideCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// ZoomLinkWide用AbsボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="value">値</param>
        private void SkinDetailWide_ChangeAbs(short value)
        {
            m_cna.SendSkindetailZoomLinkWideCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// ZoomLinkWideのClearPanelイベントハンドラ
        /// </summary>
        private void SkinDetailWide_Clear()
        {
            // Wide's Clear is the final command sent by ClearPanel.
            m_cna.SendSkindetailZoomLinkWideCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        #endregion

        /// <summary>
        /// 全消去
        /// </summary>
        private void ClearPanel()
        {
            // メッセージダイアログを表示
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            // Asks for confirmation first; Cancel sends nothing. On OK it sends Clear for fourteen
            // values in a fixed order: level, phase, width and saturation for channels 1, 2 and 3,
            // then tele and wide.
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage")
                    , caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Level1_Clear();
                // A Thread.Sleep(18) separates each pair of clears. Thirteen pauses hold the
                // calling thread for about 13 × 18 = 234 ms in all, and removing them would send
                // the fourteen commands back to back.
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Phase1_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Width1_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Saturation1_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Level2_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Phase2_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Width2_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Saturation2_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Level3_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Phase3_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Width3_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Saturation3_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                SkinDetailTele_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                // The last clear has no pause after it, so the method returns as soon as this
                // command has been handed to m_cna.
                SkinDetailWide_Clear();
            }
        }
        #endregion
    }
}
