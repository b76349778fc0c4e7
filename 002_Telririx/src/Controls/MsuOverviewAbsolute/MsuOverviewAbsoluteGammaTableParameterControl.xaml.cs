/*
 * Shows the gamma table values of one camera, picked by camera number, from a Cnalib instance in
 * five rows. Initialize stores the Cnalib, disables every row and hides its label. SetCameraNo
 * then drops the old bindings and, through a thread-pool item that hands the work back to the UI
 * thread, binds each row in two ways: its text to one camera property, and its Enable flag to a
 * multi-binding over connection and reservation state plus that property. Uninitialize drops the
 * Cnalib and resets the camera number to -1, which leaves all rows disabled and unbound. Each
 * row's ChangeRel handler turns a signed step into one of two fixed increment commands sent
 * through the Cnalib.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuNormalItem;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteGammaTableParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewAbsoluteGammaTableParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// パラメータインスタンス
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// 初期化済フラグ
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; }

        /// <summary>
        /// Index into m_cna.CnaValueArray; -1 means no camera is selected, and every binding step
        /// checks that it is non-negative before indexing.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// InitializeComponent creates the five rows declared in the XAML; they bind to nothing
        /// until Initialize supplies a Cnalib and SetCameraNo picks a camera.
        /// </summary>
        public MsuOverviewAbsoluteGammaTableParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">アクセスするCnaインスタンス</param>
        public void Initialize(Cnalib cna)
        {
            // The flag turns repeated calls into no-ops, so a second Initialize keeps the first
            // Cnalib until Uninitialize clears the flag.
            if (!IsInitializedPrmCtrl)
            {
                m_cna = cna;

                //ビジー状態にする
                GammaType.Enable = false;
                Standard.Enable = false;
                Hyper.Enable = false;
                Special.Enable = false;
                User.Enable = false;

                // Only the value parts of the rows are shown; every row's label is collapsed here
                // and never made visible again in this class.
                GammaType.LabelControl.Visibility = Visibility.Collapsed;
                Standard.LabelControl.Visibility = Visibility.Collapsed;
                Hyper.LabelControl.Visibility = Visibility.Collapsed;
                Special.LabelControl.Visibility = Visibility.Collapsed;
                User.LabelControl.Visibility = Visibility.Collapsed;

                // Set only after all rows are disabled, so the panel reports itself initialized
                // once it is in its idle state.
                IsInitializedPrmCtrl = true;

            }

        }

        /// <summary>
        /// 開放
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPrmCtrl)
            {
                m_cna = null;
                // Resetting to -1 disables and unbinds all rows; the work queued by SetCameraNo
                // then finds a negative number and binds nothing, so no row keeps showing the
                // previous camera.
                SetCameraNo(-1);

                IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// Cnaのゲッター
        /// </summary>
        /// <returns>アクセスするCnaインスタンス</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// パネル名のゲッター
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName()
        {
            return "Gamma Table";
        }

        /// <summary>
        /// PanelIdのゲッター
        /// </summary>
        /// <returns>パネルID</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_GAMMA_TABLE;
        }

        /// <summary>
        /// Returns the current selection, which is -1 before any camera is set and after
        /// Uninitialize.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// Any value, including -1, first leaves all rows disabled and unbound; only a non-negative
        /// number leads to new bindings, and those bindings index the Cnalib stored by Initialize.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // Rows stay disabled between unbinding and rebinding; once a row is rebound, its
            // multi-binding takes over Enable.
            GammaType.Enable = false;
            Standard.Enable = false;
            Hyper.Enable = false;
            Special.Enable = false;
            User.Enable = false;

            // Each clear is guarded by IsDataBound, so the method also works on first use, when no
            // row has bindings yet, and on repeated calls with -1.
            if (BindingOperations.IsDataBound(GammaType.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(GammaType.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(GammaType, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(GammaType, MsuNormalItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(Standard.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Standard.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Standard, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Standard, MsuNormalItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(Hyper.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Hyper.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Hyper, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Hyper, MsuNormalItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(Special.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Special.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Special, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Special, MsuNormalItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(User.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(User.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(User, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(User, MsuNormalItemControl.EnableProperty);
            }

            // A thread-pool item runs five separate synchronous Dispatcher.Invoke calls, one per
            // row, back on the UI thread that owns the controls. Because of this, SetCameraNo
            // returns before any new binding exists.
            ThreadPool.QueueUserWorkItem(obj =>
            {
                this.Dispatcher.Invoke((Action)delegate ()
                {
                    // Reads the field at dispatch time, not the argument. If SetCameraNo(-1) ran
                    // in the meantime, the row stays unbound; if another number was set, the row
                    // binds to that newer camera.
                    if (m_cameraNo >= 0)
                    {
                        Binding typeBinding = new Binding("GammatableType");
                        // Source is the selected camera's state object; OneWay means the row only
                        // displays the value and never writes its text back.
                        typeBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                        typeBinding.Mode = BindingMode.OneWay;
                        // Only the type row uses this converter; the other four rows show their
                        // value through CnaByteValueToDecStringConverter.
                        typeBinding.Converter = new CnaByteValueToGammaTableTypeConverter();

                        BindingOperations.SetBinding(GammaType.TextBoxControl, TextBox.TextProperty, typeBinding);

                        // Enable comes from a MultiBinding, so it is re-evaluated whenever any of
                        // the bound camera properties changes.
                        MultiBinding mBind = new MultiBinding();
                        Collection<BindingBase> enableBindings = mBind.Bindings;

                        // Passing the row's own property adds it as the last source, after the
                        // five shared state properties.
                        AddBindingCollection(enableBindings, "GammatableType");

                        // EnableMultiValueConverter receives the values in the order
                        // AddBindingCollection adds them, so changing that order changes what each
                        // position means to the converter.
                        mBind.Converter = new EnableMultiValueConverter();
                        mBind.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(GammaType, MsuNormalItemControl.EnableProperty, mBind);

                    }

                });

                this.Dispatcher.Invoke((Action)delegate ()
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding standardBinding = new Binding("GammatableStandard");
                        standardBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                        standardBinding.Mode = BindingMode.OneWay;
                        standardBinding.Converter = new CnaByteValueToDecStringConverter();

                        BindingOperations.SetBinding(Standard.TextBoxControl, TextBox.TextProperty, standardBinding);

                        MultiBinding mBind = new MultiBinding();
                        Collection<BindingBase> enableBindings = mBind.Bindings;

                        AddBindingCollection(enableBindings, "GammatableStandard");

                        mBind.Converter = new EnableMultiValueConverter();
                        mBind.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(Standard, MsuNormalItemControl.EnableProperty, mBind);

                    }

                });

                this.Dispatcher.Invoke((Action)delegate ()
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding hyperBinding = new Binding("GammatableHyper");
                        hyperBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                        hyperBinding.Mode = BindingMode.OneWay;
                        hyperBinding.Converter = new CnaByteValueToDecStringConverter();

                        BindingOperations.SetBinding(Hyper.TextBoxControl, TextBox.TextProperty, hyperBinding);

                        MultiBinding mBind = new MultiBinding();
                        Collection<BindingBase> enableBindings = mBind.Bindings;

                        AddBindingCollection(enableBindings, "GammatableHyper");

                        mBind.Converter = new EnableMultiValueConverter();
                        mBind.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(Hyper, MsuNormalItemControl.EnableProperty, mBind);

                    }

                });

                this.Dispatcher.Invoke((Action)delegate ()
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding specialBinding = new Binding("GammatableSpecial");
                        specialBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                        specialBinding.Mode = BindingMode.OneWay;
                        specialBinding.Converter = new CnaByteValueToDecStringConverter();

                        BindingOperations.SetBinding(Special.TextBoxControl, TextBox.TextProperty, specialBinding);

                        MultiBinding mBind = new MultiBinding();
                        Collection<BindingBase> enableBindings = mBind.Bindings;

                        AddBindingCollection(enableBindings, "GammatableSpecial");

                        mBind.Converter = new EnableMultiValueConverter();
                        mBind.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(Special, MsuNormalItemControl.EnableProperty, mBind);

                    }

                });

                this.Dispatcher.Invoke((Action)delegate ()
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding userBinding = new Binding("GammatableUser");
                        userBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                        userBinding.Mode = BindingMode.OneWay;
                        userBinding.Converter = new CnaByteValueToDecStringConverter();

                        BindingOperations.SetBinding(User.TextBoxControl, TextBox.TextProperty, userBinding);

                        MultiBinding mBind = new MultiBinding();
                        Collection<BindingBase> enableBindings = mBind.Bindings;

                        AddBindingCollection(enableBindings, "GammatableUser");

                        mBind.Converter = new EnableMultiValueConverter();
                        mBind.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(User, MsuNormalItemControl.EnableProperty, mBind);

                    }

                });

            });
        }

        /// <summary>
        /// Fills a MultiBinding's collection with OneWay bindings to the selected camera's state
        /// object, in a fixed order: Connect, CameraPower, ReservePanelActive, Parallel,
        /// ReserveIrisMbActive, then propertyName. With a negative camera number nothing is added;
        /// with a null or empty propertyName only the five state bindings are added.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding connectBind = new Binding("Connect");
                connectBind.Source = m_cna.CnaValueArray[m_cameraNo];
                connectBind.Mode = BindingMode.OneWay;

                bindings.Add(connectBind);

                Binding cameraPowerBind = new Binding("CameraPower");
                cameraPowerBind.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraPowerBind.Mode = BindingMode.OneWay;

                bindings.Add(cameraPowerBind);

                Binding reserveActiveBind = new Binding("ReservePanelActive");
                reserveActiveBind.Source = m_cna.CnaValueArray[m_cameraNo];
                reserveActiveBind.Mode = BindingMode.OneWay;

                bindings.Add(reserveActiveBind);

                Binding parallelBind = new Binding("Parallel");
                parallelBind.Source = m_cna.CnaValueArray[m_cameraNo];
                parallelBind.Mode = BindingMode.OneWay;

                bindings.Add(parallelBind);

                Binding reserveIrisMbBind = new Binding("ReserveIrisMbActive");
                reserveIrisMbBind.Source = m_cna.CnaValueArray[m_cameraNo];
                reserveIrisMbBind.Mode = BindingMode.OneWay;

                bindings.Add(reserveIrisMbBind);


                // Empty input adds no sixth binding instead of binding to an empty path.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding propertyBind = new Binding(propertyName);
                    propertyBind.Source = m_cna.CnaValueArray[m_cameraNo];
                    propertyBind.Mode = BindingMode.OneWay;

                    bindings.Add(propertyBind);
                }

            }
        }

        /// <summary>
        /// Called by the GammaType row with a signed step. Only the sign is used, so a step of +3
        /// sends the same command as +1.
        /// </summary>
        private void GammaType_ChangeRel(short value)
        {
            // A positive value sends byte 128; zero and negative values both take the else branch
            // and send byte 64.
            if (value > 0)
            {
                // The command is sent with m_cna.AllOn and the CM_ABS modifier, not with
                // m_cameraNo; the last two arguments are always null and false.
                m_cna.SendGammatableTypeCom(m_cna.AllOn,
                            CommandModifier.CM_ABS,
                            (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendGammatableTypeCom(m_cna.AllOn,
                            CommandModifier.CM_ABS,
                            (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        /// <summary>
        /// Same sign-to-byte mapping as GammaType_ChangeRel, sent through
        /// SendGammatableStandardCom: value 5 sends 128, while value 0 or -2 sends 64.
        /// </summary>
        private void Standard_ChangeRel(short value)
        {
            if (value > 0)
            {
                m_cna.SendGammatableStandardCom(m_cna.AllOn,
                            CommandModifier.CM_ABS,
                            (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendGammatableStandardCom(m_cna.AllOn,
                            CommandModifier.CM_ABS,
                            (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        /// <summary>
        /// Same mapping for the hyper row, sent through SendGammatableHyperCom with the same AllOn
        /// target and CM_ABS modifier.
        /// </summary>
        private void Hyper_ChangeRel(short value)
        {
            if (value > 0)
            {
                m_cna.SendGammatableHyperCom(m_cna.AllOn,
                            CommandModifier.CM_ABS,
                            (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendGammatableHyperCom(m_cna.AllOn,
                            CommandModifier.CM_ABS,
                            (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        /// <summary>
        /// Same mapping for the special row, sent through SendGammatableSpecialCom; zero counts as
        /// a negative step and sends 64.
        /// </summary>
        private void Special_ChangeRel(short value)
        {
            if (value > 0)
            {
                m_cna.SendGammatableSpecialCom(m_cna.AllOn,
                            CommandModifier.CM_ABS,
                            (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendGammatableSpecialCom(m_cna.AllOn,
                            CommandModifier.CM_ABS,
                            (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        /// <summary>
        /// Same mapping for the user row through SendGammatableUserCom. Like the other handlers, it
        /// calls m_cna directly, so it relies on Initialize having stored a Cnalib.
        /// </summary>
        private void User_ChangeRel(short value)
        {
            if (value > 0)
            {
                m_cna.SendGammatableUserCom(m_cna.AllOn,
                            CommandModifier.CM_ABS,
                            (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendGammatableUserCom(m_cna.AllOn,
                            CommandModifier.CM_ABS,
                            (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

    }
}
