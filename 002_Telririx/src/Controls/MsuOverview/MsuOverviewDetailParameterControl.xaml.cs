/*
 * Connects one camera's detail settings to a WPF panel. Three on/off switches and ten level
 * controls show values from the camera's entry in m_cna.CnaValueArray, and user actions are sent
 * as commands through m_cna. Initialize must run first to store m_cna. SetCameraNo then drops the
 * old bindings and rebuilds them on the UI thread, and each control's Enable depends on
 * connection, power and busy flags. ClearPanel resets the ten levels after a confirmation box.
 * CopyPanel gathers the valid settings into command buffers on a worker thread and resends them to
 * each chosen, connected camera.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuRadioItem;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewDetailParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewDetailParameterControl : UserControl, ICommandPanel
    {
        /// <summary>カメラオンラインUSB通信クラス</summary>
        private Cnalib m_cna = null;

        /// <summary>カメラ番号</summary>
        private int m_cameraNo = -1;

        /// <summary>初期化済み、未初期化状態取得用プロパティ</summary>
        public bool IsInitializedPrmCtrl { get; internal set; } = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewDetailParameterControl()
        {
            // Loads the XAML-declared child controls that every other method touches. m_cna stays
            // null until Initialize runs, so no command method may fire before then.
            this.InitializeComponent();
        }

        /// <summary>
        /// 未初期化状態からの初期化を行います。
        /// </summary>
        /// <param name="cna">カメラオンラインUSB通信クラスオブジェクト</param>
        public void Initialize(Cnalib cna)
        {
            // A second call while IsInitializedPrmCtrl is true is ignored and keeps the first
            // Cnalib. To switch to another Cnalib, call Uninitialize first.
            if (this.IsInitializedPrmCtrl == false)
            {
                // Not checked for null here. The binding blocks, AddBindingCollection and every
                // command method dereference it later without a check.
                this.m_cna = cna;

                // あとでバインドされる
                this.btnDetailOff.Enable = false;
                // All thirteen controls start disabled. They have no Enable binding yet, so they
                // stay disabled until SetCameraNo is called with a camera number of zero or more.
                this.btnLevelDepOff.Enable = false;
                this.btnKneeApt.Enable = false;
                this.Level.Enable = false;
                this.Limiter.Enable = false;
                this.WLimiter.Enable = false;
                this.BLimiter.Enable = false;
                this.Crispening.Enable = false;
                this.LevelDep.Enable = false;
                this.HVRatio.Enable = false;
                this.Frequency.Enable = false;
                this.MixRatio.Enable = false;
                this.KneeAperture.Enable = false;

                // Collapses each control's own caption, through LabelVisibility for the three
                // switches and through LabelControl for the ten levels. The same thirteen controls
                // appear in the same order here, in the Enable list above and in SetCameraNo, so a
                // new control needs an entry in each.
                this.btnDetailOff.LabelVisibility = Visibility.Collapsed;
                this.btnLevelDepOff.LabelVisibility = Visibility.Collapsed;
                this.btnKneeApt.LabelVisibility = Visibility.Collapsed;
                this.Level.LabelControl.Visibility = Visibility.Collapsed;
                this.Limiter.LabelControl.Visibility = Visibility.Collapsed;
                this.WLimiter.LabelControl.Visibility = Visibility.Collapsed;
                this.BLimiter.LabelControl.Visibility = Visibility.Collapsed;
                this.Crispening.LabelControl.Visibility = Visibility.Collapsed;
                this.LevelDep.LabelControl.Visibility = Visibility.Collapsed;
                this.HVRatio.LabelControl.Visibility = Visibility.Collapsed;
                this.Frequency.LabelControl.Visibility = Visibility.Collapsed;
                this.MixRatio.LabelControl.Visibility = Visibility.Collapsed;
                this.KneeAperture.LabelControl.Visibility = Visibility.Collapsed;
                // Set last, after every control is prepared, so the flag reads true only once the
                // panel is ready for SetCameraNo.
                this.IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// 初期化状態から非初期化状態への遷移を行います。
        /// </summary>
        public void Uninitialize()
        {
            // Mirrors Initialize: a call while not initialized does nothing, so calling
            // Uninitialize twice is harmless.
            if (this.IsInitializedPrmCtrl == true)
            {
                // Cleared before SetCameraNo(-1). With the number at -1, every queued binding
                // block skips its body, so none of them reads the now-null m_cna.
                this.m_cna = null;

                // 初期化を解除する
                this.SetCameraNo(-1);
                // After this, Initialize accepts a Cnalib again and repeats the disabling and
                // caption setup.
                this.IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// Cnaのオブジェクトを返します。
        /// </summary>
        /// <returns></returns>
        public Cnalib GetCna()
        {
            // Returns null before Initialize and after Uninitialize.
            return this.m_cna;
        }

        /// <summary>
        /// パネル名を返します。
        /// </summary>
        /// <returns></returns>
        public string GetPanelName()
        {
            // A fixed name that does not depend on the bound camera.
            return "Detail";
        }

        /// <summary>
        /// パネルIDを返します。
        /// </summary>
        /// <returns></returns>
        public PanelId GetPanelId()
        {
            // A fixed identifier, the same for every camera this panel shows.
            return PanelId.PI_OVERVIEW_DETAIL;
        }

        /// <summary>
        /// カメラ番号を返します。
        /// </summary>
        /// <returns></returns>
        public int GetCameraNo()
        {
            // Returns -1 when no camera is bound, which is both the starting value and the value
            // Uninitialize sets.
            return this.m_cameraNo;
        }

        /// <summary>
        /// カメラ番号を設定します。
        /// </summary>
        /// <param name="cameraNo"></param>
        public void SetCameraNo(int cameraNo)
        {
            // カメラ番号保存
            this.m_cameraNo = cameraNo;

            // BindingOperations.ClearBinding対応のためenabledはFalse
            this.btnDetailOff.Enable = false;
            // Disabling everything first means no control looks usable in the gap between clearing
            // the old bindings and the queued work attaching the new ones.
            this.btnLevelDepOff.Enable = false;
            this.btnKneeApt.Enable = false;
            this.Level.Enable = false;
            this.Limiter.Enable = false;
            this.WLimiter.Enable = false;
            this.BLimiter.Enable = false;
            this.Crispening.Enable = false;
            this.LevelDep.Enable = false;
            this.HVRatio.Enable = false;
            this.Frequency.Enable = false;
            this.MixRatio.Enable = false;
            this.KneeAperture.Enable = false;
            // Each control has two bindings to drop: its displayed value and its Enable. The
            // IsDataBound test lets this run on the very first call, when nothing is bound yet.
            // Dropping these bindings stops the previous camera's CnaValueArray entry from
            // updating these controls.
            if (BindingOperations.IsDataBound(this.btnDetailOff, MsuRadioItemControl.StateProperty))
            {
                // For switches, the displayed value is the State property that
                // CnaBoolValueToRadioStateConverter feeds.
                BindingOperations.ClearBinding(this.btnDetailOff, MsuRadioItemControl.StateProperty);
            }
            // The Enable binding is a MultiBinding, and ClearBinding removes it together with all
            // six of its child bindings.
            if (BindingOperations.IsDataBound(this.btnDetailOff, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.btnDetailOff, MsuRadioItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.btnLevelDepOff, MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(this.btnLevelDepOff, MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(this.btnLevelDepOff, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.btnLevelDepOff, MsuRadioItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.btnKneeApt, MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(this.btnKneeApt, MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(this.btnKneeApt, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.btnKneeApt, MsuRadioItemControl.EnableProperty);
            }
            // For level controls, the value binding sits on the inner TextBoxControl while Enable
            // sits on the outer control, so the two targets are cleared separately.
            if (BindingOperations.IsDataBound(this.Level.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Level.TextBoxControl, TextBox.TextProperty);
            }
            // Clearing Enable here matters because the Enable MultiBinding watches the old
            // camera's Connect and other flags.
            if (BindingOperations.IsDataBound(this.Level, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Level, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Limiter.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Limiter.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Limiter, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Limiter, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.WLimiter.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.WLimiter.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.WLimiter, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.WLimiter, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.BLimiter.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.BLimiter.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.BLimiter, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.BLimiter, MsuAnalogItemControl.EnableProperty);
            }
            // The pair for each level control repeats the Level pair exactly; only the control
            // differs.
            if (BindingOperations.IsDataBound(this.Crispening.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Crispening.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Crispening, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Crispening, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.LevelDep.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.LevelDep.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.LevelDep, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.LevelDep, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.HVRatio.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.HVRatio.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.HVRatio, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.HVRatio, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Frequency.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Frequency.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Frequency, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Frequency, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.MixRatio.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.MixRatio.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.MixRatio, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.MixRatio, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.KneeAperture.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.KneeAperture.TextBoxControl, TextBox.TextProperty);
            }
            // Last pair cleared. Once this runs, no control refers to the previous camera at all.
            if (BindingOperations.IsDataBound(this.KneeAperture, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.KneeAperture, MsuAnalogItemControl.EnableProperty);
            }

            // The rebinding is queued to a worker thread, which hands each block back to the UI
            // thread with Dispatcher.Invoke. SetCameraNo therefore returns before the new bindings
            // exist. When called on the UI thread, the first block runs only after that thread is
            // free again.
            ThreadPool.QueueUserWorkItem(delegate (object obj)
            {
                // Each block reads m_cameraNo and m_cna when it runs, not when SetCameraNo was
                // called. A later SetCameraNo(-1) from Uninitialize makes pending blocks skip, and
                // a later camera number is the one that gets bound.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // OFF/ON
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailOn
                        Binding binding1 = new Binding();
                        // The source is the camera's entry in CnaValueArray, indexed directly by
                        // the camera number. Any number of zero or more must therefore be a valid
                        // index into that array.
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailOn");
                        // OneWay: the switch only displays the camera's value. Clicks go out as
                        // commands through btnDetailOff_RadioButtonClick rather than being written
                        // back through this binding.
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new CnaBoolValueToRadioStateConverter();
                        // Replaces the State binding cleared above; the converter maps the stored
                        // DetailOn value to the switch's state.
                        this.btnDetailOff.SetBinding(MsuRadioItemControl.StateProperty, binding1);

                        // The Enable state is computed from six values combined by
                        // EnableMultiValueConverter: five shared flags plus DetailOn itself. See
                        // AddBindingCollection for their order.
                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        // DetailOn
                        this.AddBindingCollection(bindings1, "DetailOn");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        // Attached only after its children and converter are set; every control in
                        // this method follows that order.
                        this.btnDetailOff.SetBinding(MsuRadioItemControl.EnableProperty, mBinding1);
                    }
                }));

                // Same pattern as the block above, for btnLevelDepOff and DetailLevelDepOn.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // OFF/ON
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailLevelDepOn
                        Binding binding1 = new Binding();
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailLevelDepOn");
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new CnaBoolValueToRadioStateConverter();
                        // The click on this switch is handled by btnLevelDepOff_RadioButtonClick,
                        // which sends DetailLevelDepOn commands.
                        this.btnLevelDepOff.SetBinding(MsuRadioItemControl.StateProperty, binding1);

                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        // DetailLevelDepOn
                        this.AddBindingCollection(bindings1, "DetailLevelDepOn");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        this.btnLevelDepOff.SetBinding(MsuRadioItemControl.EnableProperty, mBinding1);
                    }
                }));

                // Same pattern for btnKneeApt and DetailKneeApertureOn. The three switch blocks
                // differ only in the control and the property name.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // OFF/ON
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailKneeApertureOn
                        Binding binding1 = new Binding();
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailKneeApertureOn");
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new CnaBoolValueToRadioStateConverter();
                        this.btnKneeApt.SetBinding(MsuRadioItemControl.StateProperty, binding1);

                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        // DetailKneeApertureOn
                        this.AddBindingCollection(bindings1, "DetailKneeApertureOn");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        this.btnKneeApt.SetBinding(MsuRadioItemControl.EnableProperty, mBinding1);
                    }
                }));

                // 各Detail系
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // The ten level blocks share one pattern: a value binding on the inner TextBox
                    // and an Enable MultiBinding on the outer control, both keyed by the same
                    // CnaValueArray property name.
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailLevel
                        Binding binding1 = new Binding();
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailLevel");
                        binding1.Mode = BindingMode.OneWay;
                        // Only the converter differs from the switch blocks.
                        // ShortToNormalPaintDataConverter supplies the TextBox text instead of a
                        // radio state.
                        binding1.Converter = new ShortToNormalPaintDataConverter();
                        // OneWay again. What the user enters is not written back through this
                        // binding; the Level_ methods send commands instead, and the text then
                        // follows the camera's reported value.
                        this.Level.TextBoxControl.SetBinding(TextBox.TextProperty, binding1);

                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        // Passes the same name as the value binding, so the Enable converter is
                        // also re-evaluated whenever DetailLevel itself changes.
                        this.AddBindingCollection(bindings1, "DetailLevel");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        this.Level.SetBinding(MsuAnalogItemControl.EnableProperty, mBinding1);
                    }
                }));

                // Limiter: the same pattern with DetailLimiter, paired with the Limiter_ command
                // methods.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailLimiter
                        Binding binding1 = new Binding();
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailLimiter");
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToNormalPaintDataConverter();
                        this.Limiter.TextBoxControl.SetBinding(TextBox.TextProperty, binding1);

                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        this.AddBindingCollection(bindings1, "DetailLimiter");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        this.Limiter.SetBinding(MsuAnalogItemControl.EnableProperty, mBinding1);
                    }
                }));

                // WLimiter: the same pattern with DetailWLimiter.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailWLimiter
                        Binding binding1 = new Binding();
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailWLimiter");
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToNormalPaintDataConverter();
                        this.WLimiter.TextBoxControl.SetBinding(TextBox.TextProperty, binding1);

                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        this.AddBindingCollection(bindings1, "DetailWLimiter");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        this.WLimiter.SetBinding(MsuAnalogItemControl.EnableProperty, mBinding1);
                    }
                }));

                // BLimiter: the same pattern with DetailBLimiter.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailBLimiter
                        Binding binding1 = new Binding();
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailBLimiter");
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToNormalPaintDataConverter();
                        this.BLimiter.TextBoxControl.SetBinding(TextBox.TextProperty, binding1);

                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        this.AddBindingCollection(bindings1, "DetailBLimiter");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        this.BLimiter.SetBinding(MsuAnalogItemControl.EnableProperty, mBinding1);
                    }
                }));

                // Crispening: the same pattern with DetailCrispening.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailCrispening
                        Binding binding1 = new Binding();
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailCrispening");
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToNormalPaintDataConverter();
                        this.Crispening.TextBoxControl.SetBinding(TextBox.TextProperty, binding1);

                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        this.AddBindingCollection(bindings1, "DetailCrispening");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        this.Crispening.SetBinding(MsuAnalogItemControl.EnableProperty, mBinding1);
                    }
                }));

                // LevelDep: the same pattern with DetailLevelDep. Its on/off switch is bound
                // separately above through DetailLevelDepOn.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailLevelDep
                        Binding binding1 = new Binding();
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailLevelDep");
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToNormalPaintDataConverter();
                        this.LevelDep.TextBoxControl.SetBinding(TextBox.TextProperty, binding1);

                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        this.AddBindingCollection(bindings1, "DetailLevelDep");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        this.LevelDep.SetBinding(MsuAnalogItemControl.EnableProperty, mBinding1);
                    }
                }));

                // The property is spelled DetailHvRatio while the control is HVRatio. The path
                // string must match the CnaValueArray property exactly, because a WPF binding with
                // an unknown path shows nothing and throws no exception.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailHvRatio
                        Binding binding1 = new Binding();
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailHvRatio");
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToNormalPaintDataConverter();
                        this.HVRatio.TextBoxControl.SetBinding(TextBox.TextProperty, binding1);

                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        this.AddBindingCollection(bindings1, "DetailHvRatio");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        this.HVRatio.SetBinding(MsuAnalogItemControl.EnableProperty, mBinding1);
                    }
                }));

                // Frequency: the same pattern with DetailFrequency.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailFrequency
                        Binding binding1 = new Binding();
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailFrequency");
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToNormalPaintDataConverter();
                        this.Frequency.TextBoxControl.SetBinding(TextBox.TextProperty, binding1);

                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        this.AddBindingCollection(bindings1, "DetailFrequency");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        this.Frequency.SetBinding(MsuAnalogItemControl.EnableProperty, mBinding1);
                    }
                }));

                // MixRatio: the same pattern with DetailMixRatio.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailMixRatio
                        Binding binding1 = new Binding();
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailMixRatio");
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToNormalPaintDataConverter();
                        this.MixRatio.TextBoxControl.SetBinding(TextBox.TextProperty, binding1);

                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        this.AddBindingCollection(bindings1, "DetailMixRatio");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        this.MixRatio.SetBinding(MsuAnalogItemControl.EnableProperty, mBinding1);
                    }
                }));

                // Last block. When it returns, the worker thread ends, and if the camera number
                // was zero or more, all thirteen controls are bound to that camera.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // DetailKneeAperture
                        Binding binding1 = new Binding();
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Path = new PropertyPath("DetailKneeAperture");
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToNormalPaintDataConverter();
                        this.KneeAperture.TextBoxControl.SetBinding(TextBox.TextProperty, binding1);

                        MultiBinding mBinding1 = new MultiBinding();
                        Collection<BindingBase> bindings1 = mBinding1.Bindings;

                        this.AddBindingCollection(bindings1, "DetailKneeAperture");

                        // 最後はコンバータの設定
                        mBinding1.Converter = new EnableMultiValueConverter();
                        mBinding1.Mode = BindingMode.OneWay;
                        this.KneeAperture.SetBinding(MsuAnalogItemControl.EnableProperty, mBinding1);
                    }
                }));
            });
        }

        /// <summary>
        /// Appends child bindings to a MultiBinding in a fixed order: Connect, CameraPower,
        /// ReservePanelActive, Parallel, ReserveIrisMbActive, then propertyName.
        /// EnableMultiValueConverter receives the values in that order, so reordering or inserting
        /// here changes what it sees at each index.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Reads m_cameraNo again, so a call with no camera adds nothing instead of indexing
            // CnaValueArray with -1.
            if (this.m_cameraNo >= 0)
            {
                // 接続状態およびパワー、予約パネル動作中を取得
                Binding binding1 = new Binding();
                // Every child shares the same source, the selected camera's CnaValueArray entry,
                // so Enable follows only that camera's flags.
                binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                binding1.Path = new PropertyPath("Connect");
                binding1.Mode = BindingMode.OneWay;
                bindings.Add(binding1);
                Binding binding2 = new Binding();
                binding2.Source = m_cna.CnaValueArray[m_cameraNo];
                // Index 1 of the values the converter receives, after Connect at index 0.
                binding2.Path = new PropertyPath("CameraPower");
                binding2.Mode = BindingMode.OneWay;
                bindings.Add(binding2);
                Binding binding3 = new Binding();
                binding3.Source = m_cna.CnaValueArray[m_cameraNo];
                // Index 2, ReservePanelActive.
                binding3.Path = new PropertyPath("ReservePanelActive");
                binding3.Mode = BindingMode.OneWay;
                bindings.Add(binding3);

                // パラレル中を取得(パラレル中はリモコンパネル無効にするため)
                Binding binding4 = new Binding();
                binding4.Source = m_cna.CnaValueArray[m_cameraNo];
                // Index 3, Parallel.
                binding4.Path = new PropertyPath("Parallel");
                binding4.Mode = BindingMode.OneWay;
                bindings.Add(binding4);

                // 予約IRIS MB動作中を取得(予約IRIS MB動作中はリモコンパネル無効にするため)
                Binding binding5 = new Binding();
                binding5.Source = m_cna.CnaValueArray[m_cameraNo];
                // Index 4, ReserveIrisMbActive, the last of the shared flags.
                binding5.Path = new PropertyPath("ReserveIrisMbActive");
                binding5.Mode = BindingMode.OneWay;
                bindings.Add(binding5);

                // A null or empty name leaves five children. Every caller in this file passes a
                // name, which gives six.
                if (string.IsNullOrEmpty(propertyName) == false)
                {
                    // バインド対象となるPropertyName
                    Binding binding6 = new Binding();
                    binding6.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding6.Path = new PropertyPath(propertyName);
                    binding6.Mode = BindingMode.OneWay;
                    // The setting's own value is always last, at index 5.
                    bindings.Add(binding6);
                }
            }
        }

        /// <summary>
        /// Sends the clicked state as an absolute value addressed with m_cna.AllOn. CopyPanel, by
        /// contrast, addresses each setting with (AddressModifier)m_cameraNo.
        /// </summary>
        private void btnDetailOff_RadioButtonClick(bool on_off)
        {
            m_cna.SendDetailOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
        }

        /// <summary>
        /// Same as the DetailOn switch, for the level-dependent switch.
        /// </summary>
        private void btnLevelDepOff_RadioButtonClick(bool on_off)
        {
            m_cna.SendDetailLevelDepOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
        }

        /// <summary>
        /// Same as the DetailOn switch, for the knee aperture switch.
        /// </summary>
        private void btnKneeApt_RadioButtonClick(bool on_off)
        {
            m_cna.SendDetailKneeApertureOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
        }

        /// <summary>
        /// Relative variant: value is passed unchanged with CM_REL. The null last argument
        /// differs from CopyPanel, which passes a byte buffer it later sends itself with SendCom.
        /// </summary>
        private void Level_ChangeRel(short value)
        {
            m_cna.SendDetailLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        /// <summary>
        /// Absolute variant: sends value with CM_ABS to the AllOn address.
        /// </summary>
        private void Level_ChangeAbs(short value)
        {
            m_cna.SendDetailLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        /// <summary>
        /// Reset variant, called by ClearPanel. It passes 0 as the value together with
        /// CM_CLEAR.
        /// </summary>
        private void Level_Clear()
        {
            m_cna.SendDetailLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// Limiter group: the same three commands as Level (relative, absolute, reset), sent
        /// through SendDetailLimiterCom.
        /// </summary>
        private void Limiter_ChangeRel(short value)
        {
            m_cna.SendDetailLimiterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void Limiter_ChangeAbs(short value)
        {
            m_cna.SendDetailLimiterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void Limiter_Clear()
        {
            m_cna.SendDetailLimiterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// WLimiter group, through SendDetailWLimiterCom.
        /// </summary>
        private void WLimiter_ChangeRel(short value)
        {
            m_cna.SendDetailWLimiterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void WLimiter_ChangeAbs(short value)
        {
            m_cna.SendDetailWLimiterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void WLimiter_Clear()
        {
            m_cna.SendDetailWLimiterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// BLimiter group, through SendDetailBLimiterCom.
        /// </summary>
        private void BLimiter_ChangeRel(short value)
        {
            m_cna.SendDetailBLimiterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void BLimiter_ChangeAbs(short value)
        {
            m_cna.SendDetailBLimiterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void BLimiter_Clear()
        {
            m_cna.SendDetailBLimiterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// Crispening group, through SendDetailCrispeningCom.
        /// </summary>
        private void Crispening_ChangeRel(short value)
        {
            m_cna.SendDetailCrispeningCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void Crispening_ChangeAbs(short value)
        {
            m_cna.SendDetailCrispeningCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void Crispening_Clear()
        {
            m_cna.SendDetailCrispeningCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// LevelDep group, through SendDetailLevelDepCom.
        /// </summary>
        private void LevelDep_ChangeRel(short value)
        {
            m_cna.SendDetailLevelDepCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void LevelDep_ChangeAbs(short value)
        {
            m_cna.SendDetailLevelDepCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void LevelDep_Clear()
        {
            m_cna.SendDetailLevelDepCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// HVRatio group, through SendDetailHvRatioCom.
        /// </summary>
        private void HVRatio_ChangeRel(short value)
        {
            m_cna.SendDetailHvRatioCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void HVRatio_ChangeAbs(short value)
        {
            m_cna.SendDetailHvRatioCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void HVRatio_Clear()
        {
            m_cna.SendDetailHvRatioCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// Frequency group, through SendDetailFrequencyCom.
        /// </summary>
        private void Frequency_ChangeRel(short value)
        {
            m_cna.SendDetailFrequencyCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void Frequency_ChangeAbs(short value)
        {
            m_cna.SendDetailFrequencyCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void Frequency_Clear()
        {
            m_cna.SendDetailFrequencyCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// MixRatio group, through SendDetailMixRatioCom.
        /// </summary>
        private void MixRatio_ChangeRel(short value)
        {
            m_cna.SendDetailMixRatioCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void MixRatio_ChangeAbs(short value)
        {
            m_cna.SendDetailMixRatioCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void MixRatio_Clear()
        {
            m_cna.SendDetailMixRatioCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// KneeAperture group, through SendDetailKneeApertureCom. Its reset is the last one
        /// ClearPanel sends.
        /// </summary>
        private void KneeAperture_ChangeRel(short value)
        {
            m_cna.SendDetailKneeApertureCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void KneeAperture_ChangeAbs(short value)
        {
            m_cna.SendDetailKneeApertureCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void KneeAperture_Clear()
        {
            m_cna.SendDetailKneeApertureCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        #region Buttonイベントハンドラ

        /// <summary>
        /// ClearPanelボタン押下時の処理を行います。
        /// </summary>
        private void ClearPanel()
        {
            // Both texts come from application resources. FindResource throws if a key is missing,
            // and the cast requires each resource to be a string.
            string cap = (string)Application.Current.FindResource("AllClearCaption");
            // Only an OK result sends anything; any other result from the box leaves every value
            // as it is.
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), cap, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // 詳細パネルの各項目のデータ送信
                Level_Clear();
                // The 18 ms pauses space out the ten reset commands. Nine pauses block the calling
                // thread for about 162 ms in all. The three on/off switches are not reset here.
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Limiter_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                WLimiter_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BLimiter_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Crispening_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                LevelDep_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HVRatio_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Frequency_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                MixRatio_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                // Last reset, with no pause after it.
                KneeAperture_Clear();
            }
        }

        /// <summary>
        /// CopyPanelボタン押下時の処理を行います。
        /// </summary>
        private void CopyPanel()
        {
            // 自身は除く
            App app = (App)Application.Current;
            // With no camera (-1), the dialog never opens and nothing is copied.
            if (this.m_cameraNo >= 0)
            {
                // The dialog receives the source camera number and m_cna. The sending loop below
                // still skips the source camera itself.
                OverviewCopyToWindow window = new OverviewCopyToWindow(this.m_cameraNo, this.m_cna);
                // Owned by the main window and centered on it, so it stays above that window while
                // modal.
                window.Owner = app.MainWindow;
                window.ShowInTaskbar = false;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // ShowDialog returns a nullable bool. GetValueOrDefault turns null into false, so
                // only an explicit true continues.
                if (window.ShowDialog().GetValueOrDefault())
                {
                    // The camera numbers the user ticked. A null or empty array ends here without
                    // queuing any work.
                    int[] cams = window.OverviewCopyToCheckOn;
                    if (cams == null || cams.Count() <= 0)
                    {
                        return;
                    }

                    // Collecting and sending run on a worker thread, so the 50 ms pauses between
                    // sends do not block the UI. The source camera and Cnalib are taken before the
                    // work is queued, so a copy keeps them even if they change while it runs.
                    Cnalib srcCna = m_cna;
                    int srcCameraNo = m_cameraNo;
                    ThreadPool.QueueUserWorkItem(delegate (object obj)
                    {
                        Cnalib m_cna = srcCna;
                        int m_cameraNo = srcCameraNo;
                        // データ収集
                        List<byte[]> coms = new List<byte[]>();

                        // コネクト中
                        if (m_cna.CnaValueArray[m_cameraNo].Connect == true)
                        {
                            // Commands accumulate in 61-byte buffers. A new array is already
                            // zeroed; the code treats com[0] above zero as a buffer holding data
                            // and zero as an empty one.
                            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            com[0] = 0;

                            // バリッドで
                            if (m_cna.CnaValueArray[m_cameraNo].DetailOn.m_valid == true)
                            {
                                // Each call gets the current buffer and the source camera's own
                                // address and value; only settings marked m_valid take part. While
                                // the call returns false, com[0] at or below zero ends the loop
                                // without storing anything. Otherwise the buffer is stored in
                                // coms, swapped for an empty one, and the call is retried.
                                // Example: a false return with com[0] at 12 makes that buffer
                                // coms[0], and DetailOn is sent again into the fresh buffer.
                                while (m_cna.SendDetailOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailOn.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    // com is passed by ref so AddComsAndNewCom can swap in the new
                                    // buffer. The retried call then writes to the fresh array
                                    // while the stored one stays in coms.
                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }

                            // The same loop repeats for each of the twelve remaining settings.
                            // They all share one com buffer, so several settings can go into the
                            // same buffer before it is stored.
                            if (m_cna.CnaValueArray[m_cameraNo].DetailLevelDepOn.m_valid == true)
                            {
                                while (m_cna.SendDetailLevelDepOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailLevelDepOn.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].DetailKneeApertureOn.m_valid == true)
                            {
                                while (m_cna.SendDetailKneeApertureOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailKneeApertureOn.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }

                            // The order of these blocks (three switches, then ten levels) is the
                            // order in which the buffers are later sent to each target.
                            if (m_cna.CnaValueArray[m_cameraNo].DetailLevel.m_valid == true)
                            {
                                while (m_cna.SendDetailLevelCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailLevel.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].DetailLimiter.m_valid == true)
                            {
                                while (m_cna.SendDetailLimiterCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailLimiter.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].DetailWLimiter.m_valid == true)
                            {
                                while (m_cna.SendDetailWLimiterCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailWLimiter.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].DetailBLimiter.m_valid == true)
                            {
                                while (m_cna.SendDetailBLimiterCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailBLimiter.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }
                            
                            // Same loop for Crispening; it is skipped entirely when that value is
                            // not marked valid.
                            if (m_cna.CnaValueArray[m_cameraNo].DetailCrispening.m_valid == true)
                            {
                                while (m_cna.SendDetailCrispeningCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailCrispening.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }
                            
                            if (m_cna.CnaValueArray[m_cameraNo].DetailLevelDep.m_valid == true)
                            {
                                while (m_cna.SendDetailLevelDepCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailLevelDep.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }
                            
                            if (m_cna.CnaValueArray[m_cameraNo].DetailHvRatio.m_valid == true)
                            {
                                while (m_cna.SendDetailHvRatioCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailHvRatio.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].DetailFrequency.m_valid == true)
                            {
                                while (m_cna.SendDetailFrequencyCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailFrequency.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].DetailMixRatio.m_valid == true)
                            {
                                while (m_cna.SendDetailMixRatioCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailMixRatio.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }

                            // Last setting. After it, com may still hold data that no false return
                            // has stored.
                            if (m_cna.CnaValueArray[m_cameraNo].DetailKneeAperture.m_valid == true)
                            {
                                while (m_cna.SendDetailKneeApertureCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DetailKneeAperture.m_value, com) == false)
                                {
                                    if (com[0] <= 0)
                                    {
                                        break;
                                    }

                                    this.AddComsAndNewCom(coms, ref com);
                                }
                            }

                            // 最後に追加
                            if (com[0] > 0)
                            {
                                // The final buffer is stored only when com[0] is above zero. A
                                // buffer still at 0 is treated as empty and dropped.
                                coms.Add(com);
                            }
                        }

                        // Nothing was collected, either because the source camera is not connected
                        // or because no setting was valid, so no target receives anything.
                        if (coms.Count() <= 0)
                        {
                            return;
                        }

                        // 送り先で
                        foreach (int cam in cams)
                        {
                            // かつコネクト中で
                            if (cam != m_cameraNo &&
                                m_cna.CnaValueArray[m_cameraNo].Connect == true &&
                                m_cna.CnaValueArray[cam].Connect == true)
                            {
                                // データ送信
                                foreach (byte[] com in coms)
                                {
                                    // Targets are skipped when they are the source camera or not
                                    // connected. The source's Connect is read again for every
                                    // target, so a source that disconnects mid-copy stops the
                                    // remaining sends.
                                    if (com == null)
                                    {
                                        // Null entries are passed over, and the other buffers are
                                        // still sent.
                                        continue;
                                    }

                                    // アドレス変更
                                    com[3] = (byte)cam;
                                    // The same arrays are reused for every target. Byte 3 was
                                    // overwritten with the target number just before, and the
                                    // (byte) cast keeps only the low 8 bits of cam. Example:
                                    // copying two buffers to cameras 2 and 5 sends four commands
                                    // with byte 3 set to 2, 2, 5, 5, each followed by a 50 ms
                                    // pause, about 200 ms in all.
                                    m_cna.SendCom(com);

                                    // インターバル
                                    Thread.Sleep(50);
                                }
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Stores the current buffer in coms and replaces the caller's variable with a new array.
        /// The stored array is not copied, so through the ref parameter later writes go only to the
        /// new one.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            // Same 61 bytes as the buffer allocated when collection starts, so every stored buffer
            // has one length.
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            // Explicit even though a new array is already zeroed. A zero here is what the
            // collection loops and the final check read as an empty buffer.
            com[0] = 0;
        }

        #endregion

    }
}
