/*
 * Runs a saturation panel for one selected camera: an on/off radio item and a level item start
 * disabled and, once a camera is chosen, are bound to that camera's entry in the Cnalib value
 * array, so their state, text and enabled flag follow it. Initialize must be called first to
 * supply the Cnalib. SetCameraNo rebinds to a new camera, and Uninitialize drops the Cnalib and
 * unbinds by selecting camera -1. User actions send saturation commands to the CHU or to the CCU,
 * chosen on each call from the camera's power and CHU-enable values. Copy turns the current values
 * into command buffers on a worker thread and replays them to other cameras.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Telririx.Common;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewSaturationParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewSaturationParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Shared camera state and command sender, set by Initialize and set back to null by
        /// Uninitialize; every binding and send goes through its CnaValueArray, indexed by
        /// m_cameraNo.
        /// </summary>
        private Cnalib m_cna = null;

        /// <summary>
        /// Guards Initialize and Uninitialize so each runs its body only once per cycle; a second
        /// Initialize keeps the first Cnalib.
        /// </summary>
        public bool IsInitializedPrmCtrl
        {
            get;
            internal set;
        }

        /// <summary>
        /// Index into m_cna.CnaValueArray; any negative value means no camera, and every handler
        /// and binding step checks for that before indexing.
        /// </summary>
        private int m_cameraNo = -1;

        public MsuOverviewSaturationParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the Cnalib and puts both child controls into a disabled, label-less state; they
        /// stay disabled until SetCameraNo binds their Enable properties to a camera.
        /// </summary>
        public void Initialize(Cnalib cna)
        {
            if (false == this.IsInitializedPrmCtrl)
            {
                this.m_cna = cna;

                // Disabled here because no Enable binding exists yet, so nothing else would switch
                // these items off.
                btnSaturation.Enable = false;
                Saturation.Enable = false;
                btnSaturation.LabelVisibility = Visibility.Collapsed;
                Saturation.LabelControl.Visibility = Visibility.Collapsed;

                this.IsInitializedPrmCtrl = true;
            }
        }

        public void Uninitialize()
        {
            if (true == this.IsInitializedPrmCtrl)
            {
                // Safe before SetCameraNo(-1) because that call only clears bindings and never
                // reads m_cna when the number is negative.
                this.m_cna = null;

                this.SetCameraNo(-1);

                this.IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// Part of the ICommandPanel contract; returns null before Initialize and after
        /// Uninitialize.
        /// </summary>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// Fixed identity reported through ICommandPanel; the name and PanelId do not depend on the
        /// selected camera.
        /// </summary>
        public string GetPanelName()
        {
            return "Saturation";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_SATURATION;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// Rebinds the panel to a camera: it stores the number, disables both items, strips the
        /// four bindings that may point at the previous camera, and then queues the new bindings to
        /// the UI thread. For -1 the queued work adds nothing, so the panel is left unbound and
        /// disabled.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            this.m_cameraNo = cameraNo;

            // Set directly because the old Enable bindings are cleared just below; without this
            // the items would keep whatever enabled state the previous camera last produced.
            this.btnSaturation.Enable = false;
            this.Saturation.Enable = false;

            // Only bindings this method creates are removed; IsDataBound keeps ClearBinding from
            // running on a property that was never bound.
            if (BindingOperations.IsDataBound(btnSaturation, MsuRadioItem.MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(btnSaturation, MsuRadioItem.MsuRadioItemControl.StateProperty);
            }

            if (BindingOperations.IsDataBound(btnSaturation, MsuRadioItem.MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(btnSaturation, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Saturation.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Saturation.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(Saturation, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Saturation, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            // The binding work runs as a pool work item that marshals back through
            // Dispatcher.Invoke, so SetCameraNo returns before the new bindings exist and callers
            // must not expect bound values right after it.
            System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
            {
                this.Dispatcher.Invoke(() =>
                {
                    // m_cameraNo is read again when the work item runs; if a later SetCameraNo or
                    // Uninitialize changed it to -1 in between, no binding is made.
                    if (this.m_cameraNo >= 0)
                    {
                        // Saturation ON
                        {
                            // Radio state: the converter receives values by position, so the order
                            // ChuSaturationEnable, SaturationCcuSatOn, SaturationChuSatOn must
                            // match what SaturationOnToRadioStateMultiConverter reads; it picks
                            // which of the two on flags the button shows.
                            var multiBindingBtnSaturation_State = new MultiBinding();

                            var bindingCollectionSaturation_State = multiBindingBtnSaturation_State.Bindings;

                            Binding ChuSaturationEnableBinding = new Binding("ChuSaturationEnable");
                            ChuSaturationEnableBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            ChuSaturationEnableBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_State.Add(ChuSaturationEnableBinding);

                            Binding SaturationCcuSatOnBinding = new Binding("SaturationCcuSatOn");
                            SaturationCcuSatOnBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            SaturationCcuSatOnBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_State.Add(SaturationCcuSatOnBinding);

                            Binding SaturationChuSatOnBinding = new Binding("SaturationChuSatOn");
                            SaturationChuSatOnBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            SaturationChuSatOnBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_State.Add(SaturationChuSatOnBinding);

                            multiBindingBtnSaturation_State.Converter = new SaturationOnToRadioStateMultiConverter();
                            multiBindingBtnSaturation_State.Mode = BindingMode.OneWay;

                            BindingOperations.SetBinding(btnSaturation, MsuRadioItem.MsuRadioItemControl.StateProperty, multiBindingBtnSaturation_State);
                        }

                        // Saturation Binding
                        {
                            // Radio Enable uses seven inputs in fixed positions: Connect,
                            // CameraPower, ReservePanelActive, Parallel, ChuSaturationEnable, then
                            // the CCU and CHU on flags.
                            var multiBindingSaturation_Enable = new MultiBinding();

                            var bindingCollectionSaturation_Enable = multiBindingSaturation_Enable.Bindings;

                            Binding ConnectBinding = new Binding("Connect");
                            ConnectBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            ConnectBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(ConnectBinding);

                            Binding CameraPowerBinding = new Binding("CameraPower");
                            CameraPowerBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            CameraPowerBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(CameraPowerBinding);

                            Binding ReservePanelActiveBinding = new Binding("ReservePanelActive");
                            ReservePanelActiveBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            ReservePanelActiveBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(ReservePanelActiveBinding);

                            Binding ParallelBinding = new Binding("Parallel");
                            ParallelBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            ParallelBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(ParallelBinding);

                            Binding ChuSaturationEnableBinding = new Binding("ChuSaturationEnable");
                            ChuSaturationEnableBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            ChuSaturationEnableBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(ChuSaturationEnableBinding);

                            Binding SaturationCcuSatOnBinding = new Binding("SaturationCcuSatOn");
                            SaturationCcuSatOnBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            SaturationCcuSatOnBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(SaturationCcuSatOnBinding);

                            Binding SaturationChuSatOnBinding = new Binding("SaturationChuSatOn");
                            SaturationChuSatOnBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            SaturationChuSatOnBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(SaturationChuSatOnBinding);

                            // The same converter class feeds the level item's Enable below, where
                            // the last two positions hold the CCU and CHU levels instead of the on
                            // flags, so both lists must keep this layout.
                            multiBindingSaturation_Enable.Converter = new SaturationEnableMultiValueConverter();
                            multiBindingSaturation_Enable.Mode = BindingMode.OneWay;

                            BindingOperations.SetBinding(btnSaturation, MsuRadioItem.MsuRadioItemControl.EnableProperty, multiBindingSaturation_Enable);
                        }
                    }
                });

                // A second dispatcher call binds the level item; it re-checks m_cameraNo on its
                // own, so the radio bindings and the level bindings may end up with different
                // outcomes if the number changes between the two calls.
                this.Dispatcher.Invoke(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // Saturation Binding
                        {
                            // Text of the level box: Connect, CameraPower, ChuSaturationEnable,
                            // SaturationCcuSat, SaturationChuSat, in that order, are turned into
                            // display text by SaturationNormalPaintDataMultiConverter, which picks
                            // between the CCU and CHU level.
                            var multiBindingSaturation_Value = new MultiBinding();

                            var bindingCollectionSaturation_Value = multiBindingSaturation_Value.Bindings;

                            Binding ConnectBinding = new Binding("Connect");
                            ConnectBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            ConnectBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Value.Add(ConnectBinding);

                            Binding CameraPowerBinding = new Binding("CameraPower");
                            CameraPowerBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            CameraPowerBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Value.Add(CameraPowerBinding);

                            Binding ChuSaturationEnableBinding = new Binding("ChuSaturationEnable");
                            ChuSaturationEnableBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            ChuSaturationEnableBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Value.Add(ChuSaturationEnableBinding);

                            Binding SaturationCcuSatBinding = new Binding("SaturationCcuSat");
                            SaturationCcuSatBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            SaturationCcuSatBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Value.Add(SaturationCcuSatBinding);

                            Binding SaturationChuSatBinding = new Binding("SaturationChuSat");
                            SaturationChuSatBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            SaturationChuSatBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Value.Add(SaturationChuSatBinding);

                            multiBindingSaturation_Value.Converter = new SaturationNormalPaintDataMultiConverter();
                            multiBindingSaturation_Value.Mode = BindingMode.OneWay;

                            BindingOperations.SetBinding(this.Saturation.TextBoxControl, TextBox.TextProperty, multiBindingSaturation_Value);
                        }

                        // Saturation Binding
                        {
                            // Enable of the level item: the same seven-slot layout as the radio
                            // Enable, with SaturationCcuSat and SaturationChuSat in the last two
                            // slots.
                            var multiBindingSaturation_Enable = new MultiBinding();

                            var bindingCollectionSaturation_Enable = multiBindingSaturation_Enable.Bindings;

                            Binding ConnectBinding = new Binding("Connect");
                            ConnectBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            ConnectBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(ConnectBinding);

                            Binding CameraPowerBinding = new Binding("CameraPower");
                            CameraPowerBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            CameraPowerBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(CameraPowerBinding);

                            Binding ReservePanelActiveBinding = new Binding("ReservePanelActive");
                            ReservePanelActiveBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            ReservePanelActiveBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(ReservePanelActiveBinding);

                            Binding ParallelBinding = new Binding("Parallel");
                            ParallelBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            ParallelBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(ParallelBinding);

                            Binding ChuSaturationEnableBinding = new Binding("ChuSaturationEnable");
                            ChuSaturationEnableBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            ChuSaturationEnableBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(ChuSaturationEnableBinding);

                            Binding SaturationCcuSatBinding = new Binding("SaturationCcuSat");
                            SaturationCcuSatBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            SaturationCcuSatBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(SaturationCcuSatBinding);

                            Binding SaturationChuSatBinding = new Binding("SaturationChuSat");
                            SaturationChuSatBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                            SaturationChuSatBinding.Mode = BindingMode.OneWay;
                            bindingCollectionSaturation_Enable.Add(SaturationChuSatBinding);

                            multiBindingSaturation_Enable.Converter = new SaturationEnableMultiValueConverter();
                            multiBindingSaturation_Enable.Mode = BindingMode.OneWay;

                            // Bound on the MsuAnalogItemControl itself, while the Text binding
                            // above sits on its inner TextBoxControl; SetCameraNo clears both of
                            // these targets.
                            BindingOperations.SetBinding(this.Saturation, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBindingSaturation_Enable);
                        }
                    }
                });

                return;
            });
        }

        /// <summary>
        /// 共通Binding追加
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Appends bindings to the camera's Connect, CameraPower, ReservePanelActive, Parallel
            // and ReserveIrisMbActive, in that order, plus one more binding for propertyName when
            // it is not null or empty; with no camera selected it adds nothing, leaving the
            // collection unchanged.
            if (this.m_cameraNo >= 0)
            {
                Binding ConnectBind = new Binding("Connect");
                ConnectBind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                ConnectBind.Mode = BindingMode.OneWay;
                bindings.Add(ConnectBind);

                Binding CameraPowerBind = new Binding("CameraPower");
                CameraPowerBind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                CameraPowerBind.Mode = BindingMode.OneWay;
                bindings.Add(CameraPowerBind);

                Binding ReservePanelActiveBind = new Binding("ReservePanelActive");
                ReservePanelActiveBind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                ReservePanelActiveBind.Mode = BindingMode.OneWay;
                bindings.Add(ReservePanelActiveBind);

                Binding ParallelBind = new Binding("Parallel");
                ParallelBind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                ParallelBind.Mode = BindingMode.OneWay;
                bindings.Add(ParallelBind);

                Binding ReserveIrisMbActiveBind = new Binding("ReserveIrisMbActive");
                ReserveIrisMbActiveBind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                ReserveIrisMbActiveBind.Mode = BindingMode.OneWay;
                bindings.Add(ReserveIrisMbActiveBind);

                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding NbLevelBind = new Binding(propertyName);
                    NbLevelBind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    NbLevelBind.Mode = BindingMode.OneWay;
                    bindings.Add(NbLevelBind);
                }
            }
        }

        /// <summary>
        /// Sends on/off to every address in m_cna.AllOn rather than only to the selected camera;
        /// the selected camera's state only decides whether the CHU or the CCU command is used.
        /// </summary>
        private void btnSaturation_RadioButtonClick(bool on_off)
        {
            // Nothing is sent without a selected camera or when that camera is not connected.
            if (this.m_cameraNo >= 0 && this.m_cna.CnaValueArray[this.m_cameraNo].Connect)
            {
                // The CHU command is used only if CameraPower is valid and equals
                // CAMPW_ON and ChuSaturationEnable is valid and true; any invalid value
                // falls through to the CCU command.
                if (this.m_cna.CnaValueArray[this.m_cameraNo].CameraPower.m_valid &&
                    this.m_cna.CnaValueArray[this.m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                    this.m_cna.CnaValueArray[this.m_cameraNo].ChuSaturationEnable.m_valid &&
                    this.m_cna.CnaValueArray[this.m_cameraNo].ChuSaturationEnable.m_value)
                {
                    this.m_cna.SendChuSaturationOnCom(this.m_cna.AllOn, CommandModifier.CM_ABS, on_off);
                }
                else
                {
                    this.m_cna.SendCcuSaturationOnCom(this.m_cna.AllOn, CommandModifier.CM_ABS, on_off);
                }
            }
        }

        /// <summary>
        /// Steps the level by a signed amount through the RELATIVE modifier, for example value -1
        /// lowers it by one step, using the same CHU/CCU choice and AllOn addressing as the on/off
        /// handler.
        /// </summary>
        private void Saturation_ChangeRel(short value)
        {
            if (this.m_cameraNo >= 0 && this.m_cna.CnaValueArray[this.m_cameraNo].Connect)
            {
                if (this.m_cna.CnaValueArray[this.m_cameraNo].CameraPower.m_valid &&
                    this.m_cna.CnaValueArray[this.m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                    this.m_cna.CnaValueArray[this.m_cameraNo].ChuSaturationEnable.m_valid &&
                    this.m_cna.CnaValueArray[this.m_cameraNo].ChuSaturationEnable.m_value)
                {
                    this.m_cna.SendChuSaturationCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null);
                }
                else
                {
                    this.m_cna.SendCcuSaturationCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null);
                }
            }
        }

        /// <summary>
        /// Parses typed text with ShortToNormalPaintDataConverter.ConvertBack and sends it as a
        /// DIRECT level. Returns true when the text parses, even if the camera is disconnected and
        /// nothing is sent; returns false when no camera is selected or the text is invalid, so the
        /// caller can reject the entry.
        /// </summary>
        private bool Saturation_ChangeVal(string value)
        {
            if (this.m_cameraNo >= 0)
            {
                ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                // ConvertBack is called with null type, parameter and culture, so parsing depends
                // only on the string.
                CnaShortValue cnaShort = (CnaShortValue)converter.ConvertBack(value, null, null, null);

                if (cnaShort.m_valid)
                {
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].Connect)
                    {
                        if (this.m_cna.CnaValueArray[this.m_cameraNo].CameraPower.m_valid &&
                            this.m_cna.CnaValueArray[this.m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                            this.m_cna.CnaValueArray[this.m_cameraNo].ChuSaturationEnable.m_valid &&
                            this.m_cna.CnaValueArray[this.m_cameraNo].ChuSaturationEnable.m_value)
                        {
                            this.m_cna.SendChuSaturationCom(this.m_cna.AllOn, CommandModifier.CM_ABS, cnaShort.m_value, null);
                        }
                        else
                        {
                            this.m_cna.SendCcuSaturationCom(this.m_cna.AllOn, CommandModifier.CM_ABS, cnaShort.m_value, null);
                        }
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Resets the level with the clear modifier; the 0 is passed only as the value argument,
        /// and the CHU or CCU target follows the same rule as the other handlers.
        /// </summary>
        private void Saturation_Clear()
        {
            if (this.m_cameraNo >= 0 && this.m_cna.CnaValueArray[this.m_cameraNo].Connect)
            {
                if (this.m_cna.CnaValueArray[this.m_cameraNo].CameraPower.m_valid &&
                    this.m_cna.CnaValueArray[this.m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                    this.m_cna.CnaValueArray[this.m_cameraNo].ChuSaturationEnable.m_valid &&
                    this.m_cna.CnaValueArray[this.m_cameraNo].ChuSaturationEnable.m_value)
                {
                    this.m_cna.SendChuSaturationCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
                }
                else
                {
                    this.m_cna.SendCcuSaturationCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
                }
            }
        }

        private void ClearPanel()
        {
            // Message and caption come from application resources; a missing key makes
            // FindResource throw rather than show an empty dialog.
            string strInfo = (string)Application.Current.FindResource("AnalogClearPanelInquireMessage");
            string strCaption = (string)Application.Current.FindResource("AllClearCaption");
            // Only OK clears; Cancel or closing the dialog sends nothing.
            if (MessageBoxBlackWindow.Show(strInfo, strCaption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Saturation_Clear();
            }
        }

        /// <summary>
        /// Copy
        /// </summary>
        private void CopyPanel()
        {
            // Copies the selected camera's saturation on/off and level to the cameras ticked in a
            // modal dialog. Buffers are built once from the source camera and then sent unchanged
            // to each target except for the camera byte.
            int[] cams;
            Msupc1.App app = (Msupc1.App)Application.Current;

            if (this.m_cameraNo >= 0)
            {
                // The dialog is modal and owned by the main window, so the copy runs only after
                // the user closes it with a positive result.
                var window = new Msupc1.OverviewCopyToWindow(this.m_cameraNo, this.m_cna)
                {
                    Owner = app.MainWindow,
                    ShowInTaskbar = false,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };

                if (window.ShowDialog() == true)
                {
                    cams = window.OverviewCopyToCheckOn;
                    // An empty or null selection ends the copy before any worker thread is
                    // started.
                    if (cams == null || cams.Count() <= 0)
                        return;

                    // Building and sending run on a pool thread so the 50 ms pauses between sends
                    // do not block the UI; values are read from CnaValueArray at that time, not
                    // when the dialog closed.
                    Cnalib srcCna = m_cna;
                    int srcCameraNo = m_cameraNo;
                    System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        Cnalib m_cna = srcCna;
                        int m_cameraNo = srcCameraNo;
                        List<byte[]> coms = new List<byte[]>();
                        // 自カメラのOverviewの設定内容を取得し、byteの配列で内容を作成
                        if (m_cna.CnaValueArray[m_cameraNo].Connect)
                        {
                            // Each command is written into a 61-byte buffer whose first byte
                            // starts at 0; one buffer can hold several commands.
                            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            com[0] = 0;
                            // For copying, CHU versus CCU depends only on ChuSaturationEnable, not
                            // on CameraPower, unlike the direct send handlers.
                            if (m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid &&
                                m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
                            {
                                // CHU Saturation ON/OFF
                                if (m_cna.CnaValueArray[m_cameraNo].SaturationChuSatOn.m_valid)
                                {
                                    // The send call writes into com instead of sending. While it
                                    // returns false and com[0] is above zero, the filled buffer is
                                    // stored and a fresh one is tried; if it fails on a buffer
                                    // with com[0] equal to 0, the loop ends and this item is left
                                    // out.
                                    while (!m_cna.SendChuSaturationOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SaturationChuSatOn.m_value, com) && com[0] > 0)
                                        AddComsAndNewCom(coms, ref com);
                                }
                            }
                            else
                            {
                                // CCU Saturation ON/OFF
                                if (m_cna.CnaValueArray[m_cameraNo].SaturationCcuSatOn.m_valid)
                                {
                                    while (!m_cna.SendCcuSaturationOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SaturationCcuSatOn.m_value, com) && com[0] > 0)
                                        AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid &&
                                m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
                            {
                                // CHU Saturation
                                if (m_cna.CnaValueArray[m_cameraNo].SaturationChuSat.m_valid)
                                {
                                    // Values whose m_valid is false are skipped, so a target
                                    // camera keeps its own setting for them.
                                    while (!m_cna.SendChuSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SaturationChuSat.m_value, com) && com[0] > 0)
                                        AddComsAndNewCom(coms, ref com);
                                }
                            }
                            else
                            {
                                // CCU Saturation
                                if (m_cna.CnaValueArray[m_cameraNo].SaturationCcuSat.m_valid)
                                {
                                    while (!m_cna.SendCcuSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SaturationCcuSat.m_value, com) && com[0] > 0)
                                        AddComsAndNewCom(coms, ref com);
                                }
                            }

                            // The last partly filled buffer is kept only if something was written
                            // into it.
                            if (com[0] > 0)
                            {
                                coms.Add(com);
                            }
                        }

                        // If the source camera was disconnected or no value was valid, nothing is
                        // sent to any camera.
                        if (coms.Count() <= 0)
                            return;

                        // 他カメラに同じ内容のコマンド一式を実行する
                        foreach (int cam in cams)
                        {
                            // The source camera is skipped, and both source and target must be
                            // connected at the moment of each target's turn.
                            if (cam != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[cam].Connect)
                            {
                                foreach (var com in coms)
                                {
                                    if (com != null)
                                    {
                                        // Byte 3 is overwritten with the target camera number
                                        // before each send; the buffers are shared between
                                        // targets, so each send must finish using them before the
                                        // next write.
                                        com[3] = (byte)cam;
                                        m_cna.SendCom(com);
                                        // Sends are spaced 50 ms apart; with 3 targets and 2
                                        // buffers that adds about 300 ms to the copy.
                                        System.Threading.Thread.Sleep(50);
                                    }
                                }
                            }
                        }
                        return;
                    });
                }
            }
        }

        /// <summary>
        /// Stores the filled buffer and, through ref, points the caller's com at a new empty
        /// 61-byte buffer, so the stored array is never written to again while commands are being
        /// built.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
