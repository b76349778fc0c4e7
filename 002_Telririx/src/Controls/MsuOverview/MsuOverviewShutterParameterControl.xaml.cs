/*
 * Shows one camera's shutter, variable-frequency shutter (the Ecs properties) and slow-shutter
 * (the Sls properties) state by binding six child items to that camera's entry in the Cnalib value
 * array. Its handler methods send shutter commands. Initialize stores the Cnalib and hides the
 * item labels, and SetCameraNo must follow it: SetCameraNo clears old bindings and, from a
 * thread-pool work item, builds new ones on the UI thread through the dispatcher. Each item's
 * Enable state is a multi-binding of five shared camera flags plus the item's own value. CopyPanel
 * packs the camera's valid shutter values into command buffers and resends them to each chosen
 * connected camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

using System.Windows.Interop;

using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewShutterParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewShutterParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Set by Initialize and cleared by Uninitialize; every binding source and command goes
        /// through it, so it has to be non-null whenever m_cameraNo is 0 or more.
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// Index into m_cna.CnaValueArray for the shown camera; -1 means none, and every binding
        /// block and AddBindingCollection skip their work for any negative value.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// Guards Initialize and Uninitialize so that repeating either is a no-op; true from a
        /// first Initialize until Uninitialize.
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; }

#region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewShutterParameterControl()
        {
            // Creates the named child items from the XAML; nothing is bound to a camera until
            // SetCameraNo runs.
            InitializeComponent();
        }

        /// <summary />
        /// <remarks>Inherited from ICommandPanel</remarks>
        public void Initialize(Cnalib cna)
        {
            // A second call while initialized keeps the first Cnalib and changes nothing.
            if (!IsInitializedPrmCtrl)
            {
                m_cna = cna;

                // All six items start disabled and are enabled later by the Enable bindings that
                // SetCameraNo sets up.
                rdoShutter.Enable = false;
                ShutterSpeed.Enable = false;
                rdoEcs.Enable = false;
                EcsFreq.Enable = false;
                rdoSls.Enable = false;
                SlsFlame.Enable = false;
                
                // Valueはバインド済みであるためのラベル非表示処理
                rdoShutter.LabelVisibility = Visibility.Collapsed;
                // Radio items expose LabelVisibility, while the normal and analog items expose
                // their label control, hence the two styles.
                ShutterSpeed.LabelControl.Visibility = Visibility.Collapsed;
                rdoEcs.LabelVisibility = Visibility.Collapsed;
                EcsFreq.LabelControl.Visibility = Visibility.Collapsed;
                rdoSls.LabelVisibility = Visibility.Collapsed;
                SlsFlame.LabelControl.Visibility = Visibility.Collapsed;
                
                IsInitializedPrmCtrl = true;
            }
        }

        /// <summary />
        /// <remarks>Inherited from ICommandPanel</remarks>
        public void Uninitialize()
        {
            if ( IsInitializedPrmCtrl )
            {
                // The Cnalib is dropped first; SetCameraNo(-1) still works because, with a
                // negative number, none of its binding blocks reads m_cna.
                m_cna = null;

                // Passing -1 disables all items and clears their bindings, leaving the panel
                // without a camera.
                SetCameraNo(-1);
                IsInitializedPrmCtrl = false;
            }
        }

        /// <summary />
        /// <remarks>Inherited from ICommandPanel</remarks>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary />
        /// <remarks>Inherited from ICommandPanel</remarks>
        public string GetPanelName()
        {
            // Fixed name reported through ICommandPanel.
            return "Shutter";
        }

        /// <summary />
        /// <remarks>Inherited from ICommandPanel</remarks>
        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_SHUTTER;
        }

        /// <summary>
        /// カメラ番号の取得処理
        /// </summary>
        /// <returns>現在のカメラ番号</returns>
        public int GetCameraNo()
        {
            // -1 when no camera has been set or after Uninitialize.
            return m_cameraNo;
        }

        /// <summary>
        /// カメラ番号の設定
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            // The number is stored first because the queued binding work reads m_cameraNo when it
            // runs, not a copy captured here.
            m_cameraNo = cameraNo;

            // Items are disabled at once so they do not keep the previous camera's enable state
            // while the new bindings are pending.
            rdoShutter.Enable = false;
            ShutterSpeed.Enable = false;
            rdoEcs.Enable = false;
            EcsFreq.Enable = false;
            rdoSls.Enable = false;
            SlsFlame.Enable = false;

            // カメラ番号が変更される度にバインディングを解除する
            if (BindingOperations.IsDataBound(rdoShutter, MsuRadioItem.MsuRadioItemControl.StateProperty))
            {
                // Each item carries two bindings, its shown state or value and its Enable; both
                // must be cleared, or changes on the old camera would keep driving the item.
                BindingOperations.ClearBinding(rdoShutter, MsuRadioItem.MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(rdoShutter, MsuRadioItem.MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(rdoShutter, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            }
            // For the normal and analog items the value binding sits on the inner TextBoxControl's
            // Text, not on the item, so that is where it is checked and cleared.
            if (BindingOperations.IsDataBound(ShutterSpeed.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(ShutterSpeed.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(ShutterSpeed, MsuNormalItem.MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(ShutterSpeed, MsuNormalItem.MsuNormalItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(rdoEcs, MsuRadioItem.MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(rdoEcs, MsuRadioItem.MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(rdoEcs, MsuRadioItem.MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(rdoEcs, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(EcsFreq.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(EcsFreq.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(EcsFreq, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(EcsFreq, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(rdoSls, MsuRadioItem.MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(rdoSls, MsuRadioItem.MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(rdoSls, MsuRadioItem.MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(rdoSls, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(SlsFlame.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(SlsFlame.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(SlsFlame, MsuNormalItem.MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(SlsFlame, MsuNormalItem.MsuNormalItemControl.EnableProperty);
            }
            
            // スレッド内でバインドすることでプロパティ変更時に再バインドが行われるようにする
            // スレッド内でないとパネル切り替え時にシャッターパネルのプロパティ変更時に再バインドが行われないことがある
            System.Threading.ThreadPool.QueueUserWorkItem(obj =>
            #region 処理

            {
                // シャッターモード
                this.Dispatcher.Invoke(
                #region
 new Action
                (
                () =>
                {
                    // Each block runs synchronously and in order on the UI thread through
                    // Dispatcher.Invoke; the check lets SetCameraNo(-1) skip binding entirely.
                    if (m_cameraNo >= 0)
                    {
                        // The radio state follows ShutterSSMode one way through
                        // CnaBoolValueToRadioStateConverter; a click does not write back through
                        // this binding.
                        Binding bind = new Binding("ShutterSSMode");
                        bind.Source = m_cna.CnaValueArray[m_cameraNo];
                        bind.Mode = BindingMode.OneWay;
                        bind.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(rdoShutter, MsuRadioItem.MsuRadioItemControl.StateProperty, bind);

                        // Enable comes from the five shared flags plus ShutterSSMode, in the order
                        // AddBindingCollection adds them, and EnableMultiValueConverter receives
                        // them as a positional array.
                        MultiBinding multiBind = new MultiBinding();
                        var binds = multiBind.Bindings;

                        AddBindingCollection(binds, "ShutterSSMode");

                        multiBind.Converter = new EnableMultiValueConverter();
                        multiBind.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(rdoShutter, MsuRadioItem.MsuRadioItemControl.EnableProperty, multiBind);
                    }
                }
                )
                #endregion
                );

                // シャッター速度
                this.Dispatcher.Invoke(
                #region
 new Action
                (
                () =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The shown speed text comes from three inputs in this order: the camera's
                        // Shutter value, ShutterAngleOn on the Cnalib itself, and the camera's
                        // BroadcastFormat; a change in any of them re-runs
                        // ShutterMultiValueConverter.
                        MultiBinding multiBind = new MultiBinding();
                        var binds = multiBind.Bindings;

                        Binding bind = new Binding("Shutter");
                        bind.Source = m_cna.CnaValueArray[m_cameraNo];
                        bind.Mode = BindingMode.OneWay;
                        binds.Add(bind);

                        bind = new Binding("ShutterAngleOn");
                        // ShutterAngleOn is read from the Cnalib, not from the per-camera entry,
                        // so it is shared by all camera numbers.
                        bind.Source = m_cna;
                        bind.Mode = BindingMode.OneWay;
                        binds.Add(bind);

                        bind = new Binding("BroadcastFormat");
                        bind.Source = m_cna.CnaValueArray[m_cameraNo];
                        bind.Mode = BindingMode.OneWay;
                        binds.Add(bind);

                        multiBind.Converter = new ShutterMultiValueConverter();
                        multiBind.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(ShutterSpeed.TextBoxControl, TextBox.TextProperty, multiBind);

                        // A new MultiBinding is built because a WPF binding cannot be changed once
                        // SetBinding has used it.
                        multiBind = new MultiBinding();
                        binds = multiBind.Bindings;

                        AddBindingCollection(binds, "Shutter");

                        multiBind.Converter = new EnableMultiValueConverter();
                        multiBind.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(ShutterSpeed, MsuNormalItem.MsuNormalItemControl.EnableProperty, multiBind);
                    }
                }
                )
                #endregion
                        );

                // ECS
                this.Dispatcher.Invoke(
                #region
 new Action
                (
                () =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding bind = new Binding("ShutterEcsMode");
                        bind.Source = m_cna.CnaValueArray[m_cameraNo];
                        bind.Mode = BindingMode.OneWay;
                        bind.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(rdoEcs, MsuRadioItem.MsuRadioItemControl.StateProperty, bind);

                        // Same enable rule as the shutter radio, with ShutterEcsMode as the item's
                        // own value.
                        MultiBinding multiBind = new MultiBinding();
                        var binds = multiBind.Bindings;

                        AddBindingCollection(binds, "ShutterEcsMode");

                        multiBind.Converter = new EnableMultiValueConverter();
                        multiBind.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(rdoEcs, MsuRadioItem.MsuRadioItemControl.EnableProperty, multiBind);
                    }
                }
                )
                #endregion
                        );

                this.Dispatcher.Invoke(
                #region
 new Action
                (
                () =>
                {
                    if (m_cameraNo >= 0)
                    {
                        MultiBinding multiBind = new MultiBinding();
                        var binds = multiBind.Bindings;

                        // The frequency text depends on ShutterEcs and BroadcastFormat, handed to
                        // EcsMultiValueConverter in that order.
                        Binding bind = new Binding("ShutterEcs");
                        bind.Source = m_cna.CnaValueArray[m_cameraNo];
                        bind.Mode = BindingMode.OneWay;
                        binds.Add(bind);

                        bind = new Binding("BroadcastFormat");
                        bind.Source = m_cna.CnaValueArray[m_cameraNo];
                        bind.Mode = BindingMode.OneWay;
                        binds.Add(bind);

                        multiBind.Converter = new EcsMultiValueConverter();
                        multiBind.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(EcsFreq.TextBoxControl, TextBox.TextProperty, multiBind);

                        multiBind = new MultiBinding();
                        binds = multiBind.Bindings;

                        AddBindingCollection(binds, "ShutterEcs");

                        multiBind.Converter = new EnableMultiValueConverter();
                        multiBind.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(EcsFreq, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBind);
                    }
                }
                )
                #endregion
                        );

                // SLS
                this.Dispatcher.Invoke(
                #region
 new Action
                (
                () =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The mode radio and its Enable follow the same pattern as the shutter and
                        // ECS radios, keyed on ShutterSlsMode.
                        Binding bind = new Binding("ShutterSlsMode");
                        bind.Source = m_cna.CnaValueArray[m_cameraNo];
                        bind.Mode = BindingMode.OneWay;
                        bind.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(rdoSls, MsuRadioItem.MsuRadioItemControl.StateProperty, bind);
                        MultiBinding multiBind = new MultiBinding();
                        var binds = multiBind.Bindings;

                        AddBindingCollection(binds, "ShutterSlsMode");

                        multiBind.Converter = new EnableMultiValueConverter();
                        multiBind.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(rdoSls, MsuRadioItem.MsuRadioItemControl.EnableProperty, multiBind);
                    }
                }
                )
                #endregion
                        );

                this.Dispatcher.Invoke(
                #region
 new Action
                (
                () =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // Slow-shutter text is a single one-way binding;
                        // CnaByteValueToSlowShutterConverter turns ShutterSls into the shown text
                        // with no BroadcastFormat input.
                        Binding bind = new Binding("ShutterSls");
                        bind.Source = m_cna.CnaValueArray[m_cameraNo];
                        bind.Mode = BindingMode.OneWay;
                        bind.Converter = new CnaByteValueToSlowShutterConverter();
                        BindingOperations.SetBinding(SlsFlame.TextBoxControl, TextBox.TextProperty, bind);

                        MultiBinding multiBind = new MultiBinding();
                        var binds = multiBind.Bindings;

                        AddBindingCollection(binds, "ShutterSls");

                        multiBind.Converter = new EnableMultiValueConverter();
                        multiBind.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(SlsFlame, MsuNormalItem.MsuNormalItemControl.EnableProperty, multiBind);
                    }
                }
                )
                #endregion
                        );
            }
            #endregion
            );
        }

        /// <summary>
        /// Adds Connect, CameraPower, ReservePanelActive, Parallel and ReserveIrisMbActive from the
        /// current camera entry, then the named property, so the converter gets five or six values
        /// in that fixed order. With a negative camera number nothing is added.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding bind = new Binding("Connect");
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                bind = new Binding("CameraPower");
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                bind = new Binding("ReservePanelActive");
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                bind = new Binding("Parallel");
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                bind = new Binding("ReserveIrisMbActive");
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                // A null or empty name adds only the five shared flags.
                if (propertyName != null && propertyName != "")
                {
                    bind = new Binding(propertyName);
                    bind.Source = m_cna.CnaValueArray[m_cameraNo];
                    bind.Mode = BindingMode.OneWay;
                    bindings.Add(bind);
                }
            }
        }

        #endregion

        #region メニューレスポンス

        /// <summary>
        /// true sends ST_ON. For false, the mode becomes ST_AUTO only when the camera is in ST_ON
        /// now; otherwise its present mode is sent again, so releasing this radio while ECS is
        /// active leaves ECS in force. The command targets m_cna.AllOn, while the current mode is
        /// read from m_cameraNo's entry.
        /// </summary>
        private void rdoShutter_RadioButtonClick(bool on_off)
        {
            if (on_off == true)
            {
                m_cna.SendShutterModeCom(m_cna.AllOn, ShutterModeType.SHUTTER, false);
            }
            else
            {
                // シャッター速度の場合、OFFすることができないため
                if (m_cna.CnaValueArray[m_cameraNo].ShutterMode == ShutterModeType.SHUTTER)
                {
                    m_cna.SendShutterModeCom(m_cna.AllOn, ShutterModeType.OFF, false);
                }
                else
                {
                    m_cna.SendShutterModeCom(m_cna.AllOn, m_cna.CnaValueArray[m_cameraNo].ShutterMode, false);
                }
            }
        }

        /// <summary>
        /// Only the sign of value is used: any positive step sends 0x80, and zero or any negative
        /// step sends 0x40, both as absolute commands; a value of 3 and a value of 1 send the same
        /// command.
        /// </summary>
        private void ShutterSpeed_ChangeRel(short value)
        {
            if (value > 0)
            {
                m_cna.SendShutterSelectCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendShutterSelectCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        /// <summary>
        /// Same rule as the shutter radio with ST_ECS: releasing it falls back to ST_AUTO only if
        /// ECS is the current mode, else the current mode is resent.
        /// </summary>
        private void rdoEcs_RadioButtonClick(bool on_off)
        {
            if (on_off == true)
            {
                m_cna.SendShutterModeCom(m_cna.AllOn, ShutterModeType.ECS, false);
            }
            else
            {
                // ECSの場合、OFFすることができないため
                if (m_cna.CnaValueArray[m_cameraNo].ShutterMode == ShutterModeType.ECS)
                {
                    m_cna.SendShutterModeCom(m_cna.AllOn, ShutterModeType.OFF, false);
                }
                else
                {
                    m_cna.SendShutterModeCom(m_cna.AllOn, m_cna.CnaValueArray[m_cameraNo].ShutterMode, false);
                }
            }
        }

        /// <summary>
        /// value passes through unchanged as a relative step, so both its sign and size reach the
        /// command.
        /// </summary>
        private void EcsFreq_ChangeRel(short value)
        {
            m_cna.SendShutterEcsFrequencyCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// value is sent unchanged with CM_ABSOLUTE.
        /// </summary>
        private void EcsFreq_ChangeAbs(short value)
        {
            m_cna.SendShutterEcsFrequencyCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// CM_CLEAR carries 0 as its value.
        /// </summary>
        private void EcsFreq_Clear()
        {
            m_cna.SendShutterEcsFrequencyCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Same fallback rule with ST_SLS: ST_AUTO only when slow shutter is the current mode.
        /// </summary>
        private void rdoSls_RadioButtonClick(bool on_off)
        {
            if (on_off == true)
            {
                m_cna.SendShutterModeCom(m_cna.AllOn, ShutterModeType.SLS, false);
            }
            else
            {
                // 低速の場合、OFFすることができないため
                if (m_cna.CnaValueArray[m_cameraNo].ShutterMode == ShutterModeType.SLS)
                {
                    m_cna.SendShutterModeCom(m_cna.AllOn, ShutterModeType.OFF, false);
                }
                else
                {
                    m_cna.SendShutterModeCom(m_cna.AllOn, m_cna.CnaValueArray[m_cameraNo].ShutterMode, false);
                }
            }
        }

        /// <summary>
        /// As in ShutterSpeed_ChangeRel, only the sign picks 0x80 or 0x40 for the slow-shutter
        /// select command, and zero goes to the 0x40 branch.
        /// </summary>
        private void SlsFlame_ChangeRel(short value)
        {
            if (value > 0)
            {
                m_cna.SendShutterSlsSelectCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendShutterSlsSelectCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        private void ClearPanel()
        {
            // Caption and message text come from application resources; FindResource throws if a
            // key is missing.
            string title = (string)Application.Current.FindResource("AllClearCaption");
            if (CommonControls.MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), title, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Only the ECS frequency is cleared, and only on OK; any other result sends
                // nothing.
                EcsFreq_Clear();
            }
        }

        /// <summary>
        /// Asks which cameras to copy to, then in a thread-pool work item packs the current
        /// camera's valid shutter values into 61-byte buffers and sends each buffer to every chosen
        /// connected camera except the source. Nothing happens without a camera number or unless
        /// the dialog returns true.
        /// </summary>
        private void CopyPanel()
        {
            App app = (App)Application.Current;
            if (m_cameraNo >= 0)
            {
                OverviewCopyToWindow diaCopy = new OverviewCopyToWindow(m_cameraNo, m_cna);

                // The dialog is owned by the main window and shown modally, so this method waits
                // here until it closes.
                diaCopy.Owner = app.MainWindow;
                diaCopy.ShowInTaskbar = false;
                diaCopy.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                bool? dialogResult = diaCopy.ShowDialog();

                if (dialogResult == true)
                {   // 比較パネルでのOKだった場合のみ
                    // A null or empty selection ends the copy with nothing sent.
                    int[] copy_to_cams = diaCopy.OverviewCopyToCheckOn;
                    if (copy_to_cams != null && copy_to_cams.Count() > 0)
                    {
                        Cnalib srcCna = m_cna;
                        int srcCameraNo = m_cameraNo;
                        System.Threading.ThreadPool.QueueUserWorkItem(obj =>
                        #region 処理
                        {
                            Cnalib m_cna = srcCna;
                            int m_cameraNo = srcCameraNo;
                            // Buffers are built once from the source camera and reused for every
                            // target.
                            List<byte[]> coms = new List<byte[]>();

                            // A disconnected source produces no buffers, so the work item returns
                            // before sending anything.
                            if (m_cna.CnaValueArray[m_cameraNo].Connect)
                            {
                                // Each buffer starts with its first byte at 0; that byte is what
                                // the loops and the final check below test.
                                byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                                com[0] = 0x00;

                                // シャッターデータがONかどうかを確認
                                if (m_cna.CnaValueArray[m_cameraNo].ShutterOn.m_valid)
                                {
                                    // While the call returns false and the buffer's first byte is
                                    // nonzero, AddComsAndNewCom stores the buffer and starts a new
                                    // one, and the same value is tried again. A false return with
                                    // a first byte of 0 ends the loop without another try.
                                    while (!m_cna.SendShutterOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].ShutterOn.m_value, com) && com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                }

                                // シャッターSpeed
                                if (m_cna.CnaValueArray[m_cameraNo].Shutter.m_valid)
                                {
                                    // Each value is copied only when its m_valid flag is set; the
                                    // same loop repeats for speed, ECS and slow-shutter values,
                                    // always with CM_ABSOLUTE and the source camera number as the
                                    // address modifier.
                                    while (!m_cna.SendShutterSelectCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].Shutter.m_value, com) && com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                }

                                // ECS
                                if (m_cna.CnaValueArray[m_cameraNo].ShutterEcsOn.m_valid)
                                {
                                    while (!m_cna.SendShutterEcsOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].ShutterEcsOn.m_value, com) && com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                }

                                // ECS
                                if (m_cna.CnaValueArray[m_cameraNo].ShutterEcs.m_valid)
                                {
                                    while (!m_cna.SendShutterEcsFrequencyCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].ShutterEcs.m_value, com) && com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                }

                                // SLS
                                if (m_cna.CnaValueArray[m_cameraNo].ShutterSlsOn.m_valid)
                                {
                                    while (!m_cna.SendShutterSlsOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].ShutterSlsOn.m_value, com) && com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                }

                                // SLS
                                if (m_cna.CnaValueArray[m_cameraNo].ShutterSls.m_valid)
                                {
                                    while (!m_cna.SendShutterSlsSelectCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].ShutterSls.m_value, com) && com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                }

                                // The last buffer is kept only if its first byte is nonzero, so an
                                // untouched buffer is never queued.
                                if (com[0] > 0)
                                {
                                    coms.Add(com);
                                }
                            }

                            // No buffers, because the source is disconnected or has no valid
                            // values: nothing is sent.
                            if (coms.Count() < 1)
                            {
                                return;
                            }

                            foreach (int cam in copy_to_cams)
                            {
                                // Skips the source camera and any disconnected target; the
                                // source's Connect is read again for each target, so a source that
                                // disconnects mid-copy stops the remaining sends.
                                if (cam != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[cam].Connect)
                                {
                                    foreach (byte[] com in coms)
                                    {
                                        if (com != null)
                                        {
                                            // The byte at index 3 is overwritten with the target
                                            // number before each send, so one buffer serves every
                                            // target; afterwards the buffers hold the last
                                            // target's number.
                                            com[3] = (byte)cam;
                                            m_cna.SendCom(com);
                                            // 50 ms between sends paces the commands on the worker
                                            // thread; for example 3 buffers sent to 4 cameras take
                                            // at least 600 ms.
                                            System.Threading.Thread.Sleep(50);
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Moves the filled buffer into coms and, through ref, gives the caller a new 61-byte
        /// buffer whose first byte is 0, so the retried call starts in a fresh buffer.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0x00;
        }
        #endregion
    }
}
