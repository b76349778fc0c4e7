/*
 * Shows gain values for one camera, chosen through the bound MsuCameraNo property, and sends gain
 * commands through the Cnalib object. Initialize stores the Cnalib and the source object, creates
 * a 10 ms timer and binds MsuCameraNo one way. Each change of that property only records the
 * number on the timer; the tick then calls SetCameraNo, which drops the old bindings of the four
 * items and binds them to the CnaValueArray entry at that index. Text comes through converters,
 * and the enabled state of MasterGain and MasterdB comes through a multi-binding of connection and
 * state flags plus the shown value. Initialize must run before anything else, because the
 * callback, the getters and the command methods all use fields it sets.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuNormalItem;
using System.Windows.Threading;
using System.Windows.Data;

namespace Telririx.Controls.MsuGainPanel
{
    /// <summary>
    /// MsuGainPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuGainPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Set in Initialize. It supplies CnaValueArray for the display bindings and the Send
        /// methods for the gain commands.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Used only as the source of the MsuCameraNo binding.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// Delays applying a camera change until the dispatcher runs the tick, so rebinding happens
        /// outside the property-changed callback.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// Stays -1 until the first tick. A negative number means no camera, and SetCameraNo then
        /// leaves every item unbound.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// Registered under the name MsuCameraNo, the same path the binding in Initialize reads
        /// from its source. The default is -1, so a source value of -1 raises no change callback
        /// and the panel stays unbound.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuGainPanelControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        public MsuGainPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer is created before SetBinding below, because setting the binding can raise
            // OnCameraNoChanged at once, and that callback uses this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding bindingCameraNo = new Binding("MsuCameraNo");
            bindingCameraNo.Source = m_msu;
            bindingCameraNo.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, bindingCameraNo);

            // All four items start disabled. SetCameraNo later binds the enabled state only for
            // MasterGain and MasterdB, so TotalGain and FDropGain keep the state set here.
            this.TotalGain.Enable = false;
            this.FDropGain.Enable = false;
            this.MasterdB.Enable = false;
            this.MasterGain.Enable = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Gain";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_GAIN;
        }

        /// <summary>
        /// Returns the number last applied by a tick. This can lag the MsuCameraNo property until
        /// the timer has fired.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuGainPanelControl control = (MsuGainPanelControl)obj;

            // Reads the new value back from the property, which gives the same number as the new
            // value in args.
            int cameraNo = (int)obj.GetValue(MsuGainPanelControl.CameraNoProperty);

            // Tag holds only the latest number. If several changes arrive before the tick, only
            // the last one is applied.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;

            // The timer is stopped first, so each Start leads to exactly one SetCameraNo call.
            timer.Stop();

            int cameraNo = (int)timer.Tag;

            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            // Stored before anything else, because AddBindingCollection reads m_cameraNo to pick
            // the source entry.
            m_cameraNo = cameraNo;

            // 現在設定されているバインディングを削除する
            if (BindingOperations.IsDataBound(TotalGain.TextBoxControl, TextBox.TextProperty))
            {
                // The old bindings are cleared so the items do not keep following the previous
                // camera. For a negative number, this clearing is all the method does.
                BindingOperations.ClearBinding(TotalGain.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(TotalGain, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(TotalGain, MsuNormalItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(FDropGain.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(FDropGain.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(FDropGain, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(FDropGain, MsuNormalItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(MasterdB.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(MasterdB.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(MasterdB, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(MasterdB, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(MasterGain.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(MasterGain.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(MasterGain, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(MasterGain, MsuNormalItemControl.EnableProperty);
            }

            if (m_cameraNo >= 0)
            {
                // Every binding below uses this same entry as its source, so all four items follow
                // one camera.
                object cnaValue = m_cna.CnaValueArray[m_cameraNo];

                MultiBinding mb = new MultiBinding();
                Collection<BindingBase> mbBindingCollection = mb.Bindings;

                #region TotalGain TextBox Binding

                // The order of these three bindings fixes the converter's input. The values arrive
                // as GainMasterDb, then GainMaster, then FDropGain.
                Binding bargainMasterDb = new Binding("GainMasterDb");
                bargainMasterDb.Source = cnaValue;
                bargainMasterDb.Mode = BindingMode.OneWay;
                mbBindingCollection.Add(bargainMasterDb);

                Binding bargainMaster = new Binding("GainMaster");
                bargainMaster.Source = cnaValue;
                bargainMaster.Mode = BindingMode.OneWay;
                mbBindingCollection.Add(bargainMaster);

                Binding barFDropGain = new Binding("FDropGain");
                barFDropGain.Source = cnaValue;
                barFDropGain.Mode = BindingMode.OneWay;
                mbBindingCollection.Add(barFDropGain);

                mb.Converter = new TotalGainMultiValueConverter();
                mb.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(TotalGain.TextBoxControl, TextBox.TextProperty, mb);

                #endregion

                #region FDropGain TextBox Binding

                Binding biFDropGain = new Binding("FDropGain");
                biFDropGain.Source = cnaValue;
                biFDropGain.Mode = BindingMode.OneWay;
                // FDropGain uses the same converter as the MasterdB text below.
                biFDropGain.Converter = new ShortToMasterWhiteGainPaintDataConverter();

                BindingOperations.SetBinding(FDropGain.TextBoxControl, TextBox.TextProperty, biFDropGain);

                #endregion

                #region MasterGain TextBox Binding

                Binding biMasterGain = new Binding("GainMaster");
                biMasterGain.Source = cnaValue;
                biMasterGain.Mode = BindingMode.OneWay;
                // The raw GainMaster value is shown through its own converter, separate from the
                // dB value.
                biMasterGain.Converter = new ByteToMasterGainSelectConverter();

                BindingOperations.SetBinding(MasterGain.TextBoxControl, TextBox.TextProperty, biMasterGain);

                #endregion

                #region MasterGain Enable Binding

                // The enabled state of MasterGain depends on the five flags added by
                // AddBindingCollection plus GainMaster.
                MultiBinding mbMasterGainEnable = new MultiBinding();
                Collection<BindingBase> mbMasterGainBindingCollection = mbMasterGainEnable.Bindings;

                AddBindingCollection(mbMasterGainBindingCollection, "GainMaster");

                mbMasterGainEnable.Converter = new EnableMultiValueConverter();
                mbMasterGainEnable.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(MasterGain, MsuNormalItemControl.EnableProperty, mbMasterGainEnable);
                
                #endregion

                #region MasterdB TextBox Binding

                Binding biMasterdB = new Binding("GainMasterDb");
                biMasterdB.Source = cnaValue;
                biMasterdB.Mode = BindingMode.OneWay;
                biMasterdB.Converter = new ShortToMasterWhiteGainPaintDataConverter();

                BindingOperations.SetBinding(MasterdB.TextBoxControl, TextBox.TextProperty, biMasterdB);

                #endregion

                #region MasterdB Enable Binding

                MultiBinding mbMasterdBEnable = new MultiBinding();
                Collection<BindingBase> mbMasterdBBindingCollection = mbMasterdBEnable.Bindings;

                // MasterdB is enabled by the same five flags, but its last input is GainMasterDb
                // instead of GainMaster.
                AddBindingCollection(mbMasterdBBindingCollection, "GainMasterDb");

                mbMasterdBEnable.Converter = new EnableMultiValueConverter();
                mbMasterdBEnable.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(MasterdB, MsuAnalogItemControl.EnableProperty, mbMasterdBEnable);

                #endregion
            }
        }

        /// <summary>
        /// Appends bindings in a fixed order: Connect, CameraPower, ReservePanelActive, Parallel
        /// and ReserveIrisMbActive, then the named property if the name is not null or empty. The
        /// converter reads the values by position, so inserting or reordering bindings shifts every
        /// later index. With an empty name, the converter gets five values instead of six. With a
        /// negative m_cameraNo, nothing is added.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                object cnaValue = m_cna.CnaValueArray[m_cameraNo];

                Binding bConnect = new Binding("Connect");
                bConnect.Source = cnaValue;
                bConnect.Mode = BindingMode.OneWay;
                bindings.Add(bConnect);

                Binding bCameraPower = new Binding("CameraPower");
                bCameraPower.Source = cnaValue;
                bCameraPower.Mode = BindingMode.OneWay;
                bindings.Add(bCameraPower);

                Binding bReservePanelActive = new Binding("ReservePanelActive");
                bReservePanelActive.Source = cnaValue;
                bReservePanelActive.Mode = BindingMode.OneWay;
                bindings.Add(bReservePanelActive);

                Binding bParallel = new Binding("Parallel");
                bParallel.Source = cnaValue;
                bParallel.Mode = BindingMode.OneWay;
                bindings.Add(bParallel);

                Binding bReserveIrisMbActive = new Binding("ReserveIrisMbActive");
                bReserveIrisMbActive.Source = cnaValue;
                bReserveIrisMbActive.Mode = BindingMode.OneWay;
                bindings.Add(bReserveIrisMbActive);

                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bProperty = new Binding(propertyName);
                    bProperty.Source = cnaValue;
                    bProperty.Mode = BindingMode.OneWay;
                    bindings.Add(bProperty);
                }
            }
        }

        /// <summary>
        /// Sends a relative step for the dB value. The target is m_cna.AllOn, not m_cameraNo, so
        /// the command does not depend on which camera is displayed.
        /// </summary>
        private void MasterdB_ChangeRel(short value)
        {
            m_cna.SendGainMasterDbCom(
                m_cna.AllOn,
                Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL,
                value,
                null,
                false);
        }

        /// <summary>
        /// Same as the relative method, but the value is sent as an absolute setting.
        /// </summary>
        private void MasterdB_ChangeAbs(short value)
        {
            m_cna.SendGainMasterDbCom(
                m_cna.AllOn,
                Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS,
                value,
                null,
                false);
        }

        /// <summary>
        /// Sends the clear modifier with a value of 0, again to m_cna.AllOn.
        /// </summary>
        private void MasterdB_Clear()
        {
            m_cna.SendGainMasterDbCom(
                m_cna.AllOn,
                Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR,
                0,
                null,
                false);

        }

        /// <summary>
        /// Only the sign of value matters, and the command is always an absolute setting, never a
        /// relative one. For example, a value of 3 sends 128, while 0 or -2 sends 64.
        /// </summary>
        private void MasterGain_ChangeRel(short value)
        {
            if (value > 0)
            {
                m_cna.SendGainMasterCom(
                    m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS,
                    (byte)CommandBitMask.INC_COM_DATA,
                    null,
                    false);

            }
            else
            {
                m_cna.SendGainMasterCom(
                    m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS,
                    (byte)CommandBitMask.DEC_COM_DATA,
                    null,
                    false);
            }
        }
    }
}
