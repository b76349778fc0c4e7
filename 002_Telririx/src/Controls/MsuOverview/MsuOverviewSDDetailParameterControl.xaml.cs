/*
 * Shows one camera's SD detail values in a row of controls and turns the operator's edits into
 * commands sent through the Cnalib reference. Initialize stores that reference and hides the
 * labels. SetCameraNo then drops the old bindings and rebinds every control's text and enabled
 * state to the camera's entry in CnaValueArray. The edit handlers send increment, absolute or
 * delete commands addressed to m_cna.AllOn rather than to m_cameraNo. ClearPanel sends every
 * delete command after a confirmation box. CopyPanel packs the camera's valid values into 61-byte
 * buffers on a worker thread and replays them to each chosen camera by rewriting byte 3 of each
 * buffer.
 */
#region ＵＳＩＮＧ宣言

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Threading;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuAnalogItem;

#endregion

namespace Telririx.Controls.MsuOverview
{
    #region クラス宣言

    /// <summary>
    /// ＳＤ詳細パラメータコントロールクラス
    /// </summary>
    public partial class MsuOverviewSDDetailParameterControl : System.Windows.Controls.UserControl, ICommandPanel
    {
        #region メンバ変数宣言

        /// <summary>
        /// Set once by Initialize and set back to null by Uninitialize. Every handler dereferences
        /// it, so no edit event may arrive before Initialize.
        /// </summary>
        private Cnalib m_cna = null;        // ライブラリクラスを参照変数
        /// <summary>
        /// Index into m_cna.CnaValueArray for the bound camera, or -1 for none. The delegates
        /// queued by SetCameraNo read this field when they run, not when they are queued.
        /// </summary>
        private int m_cameraNo = -1;        // 制御対象のカメラＮｏ

        #endregion メンバ変数宣言

        #region プロパティ定義

        /// <summary>
        /// 初期化状態チェックプロパティ
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; }

        #endregion プロパティ定義

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewSDDetailParameterControl()
        {
            InitializeComponent();
        }

        #endregion コンストラクタ

        #region パブリック関数

        /// <summary>
        /// Ｃｎａライブラリクラスを参照渡しで、本コントロールを初期化する（初期化されて無い時のみ）
        /// </summary>
        /// <param name="cna">Ｃｎａライブラリクラス</param>
        public void Initialize(Cnalib cna)
        {
            // The guard makes repeat calls no-ops. A second Initialize with a different Cnalib
            // keeps the first one until Uninitialize has run.
            if (!this.IsInitializedPrmCtrl)
            {
                m_cna = cna;

                // Every control starts disabled. The enable bindings that SetCameraNo adds later
                // are what turn them on.
                this.btnSDDetailOff.Enable = false;
                this.Level.Enable = false;
                this.Limiter.Enable = false;
                this.WLimiter.Enable = false;
                this.BLimiter.Enable = false;
                this.Crispening.Enable = false;
                this.HFrequency.Enable = false;
                this.HVRatio.Enable = false;
                this.LevelDep.Enable = false;
                this.Comb.Enable = false;

                // The radio item hides its label through LabelVisibility, while the analog items
                // hide their inner LabelControl directly.
                this.btnSDDetailOff.LabelVisibility = Visibility.Collapsed;
                this.Level.LabelControl.Visibility = Visibility.Collapsed;
                this.Limiter.LabelControl.Visibility = Visibility.Collapsed;
                this.WLimiter.LabelControl.Visibility = Visibility.Collapsed;
                this.BLimiter.LabelControl.Visibility = Visibility.Collapsed;
                this.Crispening.LabelControl.Visibility = Visibility.Collapsed;
                this.HFrequency.LabelControl.Visibility = Visibility.Collapsed;
                this.HVRatio.LabelControl.Visibility = Visibility.Collapsed;
                this.LevelDep.LabelControl.Visibility = Visibility.Collapsed;
                this.Comb.LabelControl.Visibility = Visibility.Collapsed;

	            // Setting the flag last means that an exception in the setup above leaves the
	            // control uninitialized, so a later call retries the whole setup.
	            this.IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// 本コントロールを未初期化状態にする
        /// </summary>
        public void Uninitialize()
        {
            // Only an initialized control is torn down, so a second Uninitialize call does
            // nothing.
            if (this.IsInitializedPrmCtrl)
            {
                m_cna = null;

                // SetCameraNo(-1) runs after m_cna is nulled. This is still sound because its
                // queued delegates bind only when m_cameraNo is at least 0, so they never touch
                // the null reference.
                SetCameraNo(-1);  // CNAを参照しているので、解除する

	            this.IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// Ｃｎａライブラリクラス参照を渡す
        /// </summary>
        /// <returns>Ｃｎａライブラリクラス参照</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// パネル名称を渡される
        /// </summary>
        /// <returns>パネル名称</returns>
        public string GetPanelName()
        {
            // Fixed display name for this panel type. It is independent of the camera.
            return "SD Detail";
        }

        /// <summary>
        /// パネルＩＤを渡される
        /// </summary>
        /// <returns>パネルＩＤ</returns>
        public PanelId GetPanelId()
        {
            // Fixed identifier that lets callers of ICommandPanel tell this panel apart from
            // others.
            return PanelId.PI_OVERVIEW_SD_DETAIL;
        }

        /// <summary>
        /// 制御対象のカメラＮｏを渡される
        /// </summary>
        /// <returns>制御対象のカメラＮｏ</returns>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// パラメータコントロール個々に対象のカメラＮｏを指定する
        /// </summary>
        /// <param name="cameraNo">制御対象のカメラ</param>
        public void SetCameraNo(int cameraNo)
        {
            // The field is written before the queued work starts, so the delegates below see this
            // value, or any later one if SetCameraNo is called again first.
            m_cameraNo = cameraNo;

            // Disabling everything first keeps the controls inert during the gap between clearing
            // the old bindings and the dispatcher applying the new ones.
            this.btnSDDetailOff.Enable = false;
            this.Level.Enable = false;
            this.Limiter.Enable = false;
            this.WLimiter.Enable = false;
            this.BLimiter.Enable = false;
            this.Crispening.Enable = false;
            this.HFrequency.Enable = false;
            this.HVRatio.Enable = false;
            this.LevelDep.Enable = false;
            this.Comb.Enable = false;

            // Each control has two bindings to remove, the displayed value and the enabled state.
            // Without this, the previous camera's values would keep updating the controls after a
            // switch.
            if (BindingOperations.IsDataBound(this.btnSDDetailOff, MsuRadioItem.MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(this.btnSDDetailOff, MsuRadioItem.MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(this.btnSDDetailOff, MsuRadioItem.MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.btnSDDetailOff, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            }

            // The analog items bind the inner TextBox's Text, not a property of the item itself,
            // so the binding is cleared on TextBoxControl.
            if (BindingOperations.IsDataBound(this.Level.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Level.TextBoxControl, TextBox.TextProperty);
            }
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

            if (BindingOperations.IsDataBound(this.Crispening.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Crispening.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Crispening, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Crispening, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.HFrequency.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.HFrequency.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.HFrequency, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.HFrequency, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.HVRatio.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.HVRatio.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.HVRatio, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.HVRatio, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.LevelDep.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.LevelDep.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.LevelDep, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.LevelDep, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.Comb.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Comb.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Comb, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Comb, MsuAnalogItemControl.EnableProperty);
            }

            // The rebinding is queued on a pool thread, which hands each control's setup back to
            // the UI thread. SetCameraNo therefore returns before any new binding exists.
            ThreadPool.QueueUserWorkItem((obj) =>
            {
                // Dispatcher.Invoke blocks the pool thread until each block finishes on the UI
                // thread. The ten blocks run in order, one control at a time.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Checked again at run time: if SetCameraNo(-1) ran after this work was
                    // queued, nothing is bound. For example, SetCameraNo(3) followed at once by
                    // Uninitialize leaves every control unbound and disabled.
                    if (m_cameraNo >= 0)
                    {
                        // OneWay: the radio state only shows the camera value. Changes go out only
                        // through the click handler's command.
                        Binding b = new Binding("SD_DetailOn");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        // Turns the camera's boolean value into the radio control's State.
                        b.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnSDDetailOff, MsuRadioItem.MsuRadioItemControl.StateProperty, b);

                        // The enabled state is computed from several camera properties at once, so
                        // it needs a MultiBinding with one converter over all the values.
                        MultiBinding mb = new MultiBinding();
                        Collection<BindingBase> bindings = mb.Bindings;
                        // AddBindingCollection adds five shared status properties first and then
                        // this setting's own property as the sixth value, in a fixed order that
                        // EnableMultiValueConverter receives by position.
                        AddBindingCollection(bindings, "SD_DetailOn");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnSDDetailOff, MsuRadioItem.MsuRadioItemControl.EnableProperty, mb);
                    }
                }));
                // Same pattern for Level: a converted text value plus the six-value enable
                // binding, all OneWay.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding b = new Binding("SD_DetailLevel");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        // Formats the camera's short value as the text shown in the analog item.
                        b.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Level.TextBoxControl, TextBox.TextProperty, b);

                        MultiBinding mb = new MultiBinding();
                        Collection<BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "SD_DetailLevel");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Level, MsuAnalogItemControl.EnableProperty, mb);
                    }
                }));
                // Limiter: the same text and enable binding pair, keyed on SD_DetailLimiter.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding b = new Binding("SD_DetailLimiter");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Limiter.TextBoxControl, TextBox.TextProperty, b);

                        MultiBinding mb = new MultiBinding();
                        Collection<BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "SD_DetailLimiter");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Limiter, MsuAnalogItemControl.EnableProperty, mb);
                    }
                }));
                // White limiter: bound to SD_DetailWhiteLimiter and shown in WLimiter.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding b = new Binding("SD_DetailWhiteLimiter");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.WLimiter.TextBoxControl, TextBox.TextProperty, b);

                        MultiBinding mb = new MultiBinding();
                        Collection<BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "SD_DetailWhiteLimiter");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.WLimiter, MsuAnalogItemControl.EnableProperty, mb);
                    }
                }));
                // Black limiter: bound to SD_DetailBlackLimiter and shown in BLimiter.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding b = new Binding("SD_DetailBlackLimiter");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.BLimiter.TextBoxControl, TextBox.TextProperty, b);

                        MultiBinding mb = new MultiBinding();
                        Collection<BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "SD_DetailBlackLimiter");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.BLimiter, MsuAnalogItemControl.EnableProperty, mb);
                    }
                }));
                // Crispening: bound to SD_DetailCrispening.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding b = new Binding("SD_DetailCrispening");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Crispening.TextBoxControl, TextBox.TextProperty, b);

                        MultiBinding mb = new MultiBinding();
                        Collection<BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "SD_DetailCrispening");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Crispening, MsuAnalogItemControl.EnableProperty, mb);
                    }
                }));
                // HFrequency shows the SD_DetailFrequency property. Here the control name and the
                // property name differ.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding b = new Binding("SD_DetailFrequency");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.HFrequency.TextBoxControl, TextBox.TextProperty, b);

                        MultiBinding mb = new MultiBinding();
                        Collection<BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "SD_DetailFrequency");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.HFrequency, MsuAnalogItemControl.EnableProperty, mb);
                    }
                }));
                // HVRatio shows SD_DetailHvRatio.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding b = new Binding("SD_DetailHvRatio");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.HVRatio.TextBoxControl, TextBox.TextProperty, b);

                        MultiBinding mb = new MultiBinding();
                        Collection<BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "SD_DetailHvRatio");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.HVRatio, MsuAnalogItemControl.EnableProperty, mb);
                    }
                }));
                // LevelDep shows SD_DetailLevelDepend.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding b = new Binding("SD_DetailLevelDepend");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.LevelDep.TextBoxControl, TextBox.TextProperty, b);

                        MultiBinding mb = new MultiBinding();
                        Collection<BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "SD_DetailLevelDepend");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.LevelDep, MsuAnalogItemControl.EnableProperty, mb);
                    }
                }));
                // Comb is the last block. Once it finishes, the pool thread ends and every control
                // has its new bindings.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding b = new Binding("SD_DetailComb");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Comb.TextBoxControl, TextBox.TextProperty, b);

                        MultiBinding mb = new MultiBinding();
                        Collection<BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "SD_DetailComb");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Comb, MsuAnalogItemControl.EnableProperty, mb);
                    }
                }));

            });

        }
        #endregion パブリック関数

        #region プライベート関数

        /// <summary>
        /// Binding登録（よく使うもの）
        /// </summary>
        /// <param name="bindings">BindingBaseのコレクション</param>
        /// <param name="propertyName">（カメラに対する）プロパティ名称</param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // With no camera the collection is left empty. Every caller shown here has already
            // checked m_cameraNo, so this is a second guard.
            if (m_cameraNo >= 0)
            {
                // The five status bindings are added in the same order on every call. Because a
                // MultiBinding converter receives its values by index, reordering them would
                // change what EnableMultiValueConverter sees.
                Binding b1 = new Binding("Connect");
                b1.Source = m_cna.CnaValueArray[m_cameraNo];
                b1.Mode = BindingMode.OneWay;
                bindings.Add(b1);

                Binding b2 = new Binding("CameraPower");
                b2.Source = m_cna.CnaValueArray[m_cameraNo];
                b2.Mode = BindingMode.OneWay;
                bindings.Add(b2);

                Binding b3 = new Binding("ReservePanelActive");
                b3.Source = m_cna.CnaValueArray[m_cameraNo];
                b3.Mode = BindingMode.OneWay;
                bindings.Add(b3);

                Binding b4 = new Binding("Parallel");
                b4.Source = m_cna.CnaValueArray[m_cameraNo];
                b4.Mode = BindingMode.OneWay;
                bindings.Add(b4);

                Binding b5 = new Binding("ReserveIrisMbActive");
                b5.Source = m_cna.CnaValueArray[m_cameraNo];
                b5.Mode = BindingMode.OneWay;
                bindings.Add(b5);

                // A null or empty name adds only the five status values, so the converter would
                // receive five values instead of six.
                if(!String.IsNullOrEmpty(propertyName))
                {
                    Binding c = new Binding(propertyName);
                    c.Source = m_cna.CnaValueArray[m_cameraNo];
                    c.Mode = BindingMode.OneWay;
                    bindings.Add(c);
                }
            }
        }

        /// <summary>
        /// btnSDDetailOff_RadioButtonClickイベントハンドラ
        /// </summary>
        /// <param name="on_off"></param>
        private void btnSDDetailOff_RadioButtonClick(bool on_off)
        {
            // The on/off choice goes out as an absolute command with the clicked value. The
            // radio's own State changes only when the bound SD_DetailOn value changes.
            m_cna.SendSDDetailOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
        }

        /// <summary>
        ///  Level_ChangeRelイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void Level_ChangeRel(short value)
        {
            // A relative edit sends CM_INC with the control's short delta. For example, a step of
            // -2 sends CM_INC with value -2, and the text updates when the camera value changes.
            m_cna.SendSDDetailLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        ///  Level_ChangeAbsイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void Level_ChangeAbs(short value)
        {
            // An absolute edit sends CM_ABS with the entered value in place of the current one.
            m_cna.SendSDDetailLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Level_Clearイベントハンドラ
        /// </summary>
        private void Level_Clear() 
        {
            // A clear sends CM_DELETE with a value of 0. ClearPanel reuses this method, so changes
            // here affect both paths.
            m_cna.SendSDDetailLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Limiter_ChangeRelイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void Limiter_ChangeRel(short value)
        {
            // Limiter follows the same INC, ABS and DELETE pattern as Level, through
            // SendSDDetailLimiterCom.
            m_cna.SendSDDetailLimiterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Limiter_ChangeAbsイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void Limiter_ChangeAbs(short value)
        {
            // Absolute limiter value sent with CM_ABS.
            m_cna.SendSDDetailLimiterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Limiter_Clearイベントハンドラ
        /// </summary>
        private void Limiter_Clear()
        {
            // Limiter delete, also called from ClearPanel.
            m_cna.SendSDDetailLimiterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// WLimiter_ChangeRelイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void WLimiter_ChangeRel(short value)
        {
            // White limiter delta sent with CM_INC.
            m_cna.SendSDDetailWLimiterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// WLimiter_ChangeAbsイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void WLimiter_ChangeAbs(short value)
        {
            // White limiter absolute value.
            m_cna.SendSDDetailWLimiterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// WLimiter_Clearイベントハンドラ
        /// </summary>
        private void WLimiter_Clear()
        {
            // White limiter delete, also called from ClearPanel.
            m_cna.SendSDDetailWLimiterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// BLimiter_ChangeRelイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void BLimiter_ChangeRel(short value)
        {
            // Black limiter delta sent with CM_INC.
            m_cna.SendSDDetailBLimiterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// BLimiter_ChangeAbsイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void BLimiter_ChangeAbs(short value)
        {
            // Black limiter absolute value.
            m_cna.SendSDDetailBLimiterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// BLimiter_Clearイベントハンドラ
        /// </summary>
        private void BLimiter_Clear()
        {
            // Black limiter delete, also called from ClearPanel.
            m_cna.SendSDDetailBLimiterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Crispening_ChangeRelイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void Crispening_ChangeRel(short value)
        {
            // Crispening delta sent with CM_INC.
            m_cna.SendSDDetailCrispeningCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Crispening_ChangeAbsイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void Crispening_ChangeAbs(short value)
        {
            // Crispening absolute value.
            m_cna.SendSDDetailCrispeningCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Crispening_Clearイベントハンドラ
        /// </summary>
        private void Crispening_Clear()
        {
            // Crispening delete, also called from ClearPanel.
            m_cna.SendSDDetailCrispeningCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// HFrequency_ChangeRelイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void HFrequency_ChangeRel(short value)
        {
            // HFrequency delta goes through SendSDDetailHFrequencyCom, whose value the panel
            // displays as SD_DetailFrequency.
            m_cna.SendSDDetailHFrequencyCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// HFrequency_ChangeAbsイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void HFrequency_ChangeAbs(short value)
        {
            // HFrequency absolute value.
            m_cna.SendSDDetailHFrequencyCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// HFrequency_Clearイベントハンドラ
        /// </summary>
        private void HFrequency_Clear()
        {
            // HFrequency delete, also called from ClearPanel.
            m_cna.SendSDDetailHFrequencyCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// HVRatio_ChangeRelイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void HVRatio_ChangeRel(short value)
        {
            // HVRatio delta sent with CM_INC.
            m_cna.SendSDDetailHvRatioCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// HVRatio_ChangeAbsイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void HVRatio_ChangeAbs(short value)
        {
            // HVRatio absolute value.
            m_cna.SendSDDetailHvRatioCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// HVRatio_Clearイベントハンドラ
        /// </summary>
        private void HVRatio_Clear()
        {
            // HVRatio delete, also called from ClearPanel.
            m_cna.SendSDDetailHvRatioCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// LevelDep_ChangeRelイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void LevelDep_ChangeRel(short value)
        {
            // Level dependence delta sent with CM_INC.
            m_cna.SendSDDetailLevelDependCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// LevelDep_ChangeAbsイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void LevelDep_ChangeAbs(short value)
        {
            // Level dependence absolute value.
            m_cna.SendSDDetailLevelDependCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// LevelDep_Clearイベントハンドラ
        /// </summary>
        private void LevelDep_Clear()
        {
            // Level dependence delete, also called from ClearPanel.
            m_cna.SendSDDetailLevelDependCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Comb_ChangeRelイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void Comb_ChangeRel(short value)
        {
            // Comb delta sent with CM_INC.
            m_cna.SendSDDetailCombCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Comb_ChangeAbsイベントハンドラ
        /// </summary>
        /// <param name="value"></param>
        private void Comb_ChangeAbs(short value)
        {
            // Comb absolute value.
            m_cna.SendSDDetailCombCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Comb_Clearイベントハンドラ
        /// </summary>
        private void Comb_Clear()
        {
            // Comb delete, the last step of ClearPanel.
            m_cna.SendSDDetailCombCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// アナログパネルの初期化
        /// </summary>
        private void ClearPanel()
        {
            // The caption and message come from application resources. The cast throws if a
            // resource is missing or is not a string.
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            // Only OK proceeds. Cancel or closing the box sends nothing.
            if (Telririx.CommonControls.MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Nine delete commands go out in a row. The SD detail on/off setting is not among
                // them, so clearing leaves it unchanged.
                Level_Clear();
                // A pause of 18 ms between commands. With eight pauses, this caller's thread is
                // blocked for at least 144 ms.
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Limiter_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                WLimiter_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BLimiter_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Crispening_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HFrequency_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HVRatio_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                LevelDep_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Comb_Clear();
            }
        }

        /// <summary>
        /// アナログパネルのコピー
        /// </summary>
        private void CopyPanel()
        {
            // The main window is taken up front so it can serve as owner of the dialog that opens
            // modally below.
            App app = (App)App.Current;
            // With no camera bound there is no source to copy from, so nothing happens.
            if (m_cameraNo >= 0)
            {
                // The dialog gets the source camera number and the Cnalib reference, and it
                // supplies the chosen targets through OverviewCopyToCheckOn.
                OverviewCopyToWindow ow = new OverviewCopyToWindow(m_cameraNo, m_cna);
                ow.Owner = app.MainWindow;
                ow.ShowInTaskbar = false;
                ow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // ShowDialog returns a nullable bool, so only an explicit true continues. False or
                // null from closing the dialog ends the copy.
                if (ow.ShowDialog() == true)
                {
                    // A null or empty selection ends the copy before any command is built.
                    int[] cams = ow.OverviewCopyToCheckOn;
                    if (cams == null || cams.Count() <= 0)
                    {
                        return;
                    }

                    // The commands are built and sent on a pool thread, so the 50 ms pauses below
                    // do not block the UI. The source camera and Cnalib are taken before queuing.
                    int srcCameraNo = m_cameraNo;
                    Cnalib cna = m_cna;
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        // Holds the buffers in send order. Each buffer is later resent to every
                        // target.
                        List<byte[]> coms = new List<byte[]>();
                        // A disconnected source leaves the list empty, and the check below then
                        // ends the copy without sending anything.
                        if (cna.CnaValueArray[srcCameraNo].Connect)
                        {
                            // Working buffer of 61 bytes. The loops below treat a nonzero first
                            // byte as meaning the buffer holds content worth keeping.
                            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            com[0] = 0;

                            // オンオフ
                            if (cna.CnaValueArray[srcCameraNo].SD_DetailOn.m_valid)
                            {
                                // Passing the buffer lets the Send call write the command into
                                // com. A false return is either retried with a fresh buffer or
                                // makes this setting give up. Only values marked m_valid are
                                // copied, always as CM_ABS, so the targets receive absolute values
                                // rather than deltas.
                                while (!cna.SendSDDetailOnCom((AddressModifier)srcCameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[srcCameraNo].SD_DetailOn.m_value, com))
                                {
                                    // A false return with a nonzero first byte means the buffer
                                    // already has content. It is moved to the list and the same
                                    // command is tried again in an empty buffer.
                                    if (com[0] > 0)
                                    {
                                        // The ref swap makes the retry write into the new array.
                                        // Without it, the next call would keep filling the buffer
                                        // already stored in the list.
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else
                                    {
                                        // A false return on a buffer whose first byte is 0 drops
                                        // this setting and does not retry. This stops the loop
                                        // from running forever when the command cannot be written.
                                        break;
                                    }
                                }
                            }

                            // Level
                            if (cna.CnaValueArray[srcCameraNo].SD_DetailLevel.m_valid)
                            {
                                // Level is copied the same way: its value is written as CM_ABS,
                                // and the buffer is rotated when needed.
                                while (!cna.SendSDDetailLevelCom((AddressModifier)srcCameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[srcCameraNo].SD_DetailLevel.m_value, com))
                                {
                                    if (com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // Limiter
                            if (cna.CnaValueArray[srcCameraNo].SD_DetailLimiter.m_valid)
                            {
                                // Limiter copy follows the same retry rule.
                                while (!cna.SendSDDetailLimiterCom((AddressModifier)srcCameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[srcCameraNo].SD_DetailLimiter.m_value, com))
                                {
                                    if (com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // WLimiter
                            if (cna.CnaValueArray[srcCameraNo].SD_DetailWhiteLimiter.m_valid)
                            {
                                // White limiter copy follows the same retry rule.
                                while (!cna.SendSDDetailWLimiterCom((AddressModifier)srcCameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[srcCameraNo].SD_DetailWhiteLimiter.m_value, com))
                                {
                                    if (com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // BLimiter
                            if (cna.CnaValueArray[srcCameraNo].SD_DetailBlackLimiter.m_valid)
                            {
                                // Black limiter copy follows the same retry rule.
                                while (!cna.SendSDDetailBLimiterCom((AddressModifier)srcCameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[srcCameraNo].SD_DetailBlackLimiter.m_value, com))
                                {
                                    if (com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // Crispening
                            if (cna.CnaValueArray[srcCameraNo].SD_DetailCrispening.m_valid)
                            {
                                // Crispening copy follows the same retry rule.
                                while (!cna.SendSDDetailCrispeningCom((AddressModifier)srcCameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[srcCameraNo].SD_DetailCrispening.m_value, com))
                                {
                                    if (com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // LevelDepend
                            if (cna.CnaValueArray[srcCameraNo].SD_DetailLevelDepend.m_valid)
                            {
                                // In the copy, level dependence comes before HvRatio and
                                // HFrequency. This is a different order from ClearPanel, and the
                                // buffers keep the order used here.
                                while (!cna.SendSDDetailLevelDependCom((AddressModifier)srcCameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[srcCameraNo].SD_DetailLevelDepend.m_value, com))
                                {
                                    if (com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // HvRatio
                            if (cna.CnaValueArray[srcCameraNo].SD_DetailHvRatio.m_valid)
                            {
                                // HvRatio copy follows the same retry rule.
                                while (!cna.SendSDDetailHvRatioCom((AddressModifier)srcCameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[srcCameraNo].SD_DetailHvRatio.m_value, com))
                                {
                                    if (com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // HFrequency
                            if (cna.CnaValueArray[srcCameraNo].SD_DetailFrequency.m_valid)
                            {
                                // HFrequency copy reads SD_DetailFrequency, the same property the
                                // panel displays.
                                while (!cna.SendSDDetailHFrequencyCom((AddressModifier)srcCameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[srcCameraNo].SD_DetailFrequency.m_value, com))
                                {
                                    if (com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // Comb
                            if (cna.CnaValueArray[srcCameraNo].SD_DetailComb.m_valid)
                            {
                                // Comb is the last setting packed.
                                while (!cna.SendSDDetailCombCom((AddressModifier)srcCameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[srcCameraNo].SD_DetailComb.m_value, com))
                                {
                                    if (com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // The last buffer is still held only in com, so it is added here if it
                            // has content. Without this step, the final commands would never be
                            // sent.
                            if (com[0] > 0)
                            {
                                coms.Add(com);
                            }
                        }

                        // Nothing was packed: the source is disconnected, no value was valid, or
                        // every Send gave up on an empty buffer.
                        if (coms.Count() <= 0)
                        {
                            return;
                        }

                        // Targets are taken in the order the dialog returned them. Each target
                        // gets the full list of buffers before the next target starts.
                        foreach (int cam in cams)
                        {
                            // The source camera is skipped, and both cameras must be connected at
                            // this moment. For example, with cams {2, 5} and m_cameraNo 2, only
                            // camera 5 is sent to, and only if cameras 2 and 5 are both connected.
                            if (cam != srcCameraNo && cna.CnaValueArray[srcCameraNo].Connect && cna.CnaValueArray[cam].Connect)
                            {
                                foreach (byte[] com in coms)
                                {
                                    if (com != null)
                                    {
                                        // Byte 3 of each buffer is rewritten in place with the
                                        // target number. The same arrays are reused for each
                                        // target, so every send carries the camera just written.
                                        com[3] = (byte)cam;
                                        // Sent as prepared bytes through SendCom rather than
                                        // through the per-setting Send methods.
                                        cna.SendCom(com);
                                        // A pause of 50 ms after each buffer. For example, three
                                        // buffers sent to two targets add 300 ms to the worker
                                        // thread.
                                        Thread.Sleep(50);
                                    }
                                }
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Comコピーのバッファ作業
        /// </summary>
        /// <param name="coms">複製したByteコマンド</param>
        /// <param name="com">（複製対象の）Byteコマンド</param>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            // The caller's current buffer moves into the list as it is. From here on, the list
            // owns that array.
            coms.Add(com);
            // Same size as the buffer CopyPanel first creates, so every buffer sent has 61 bytes.
            byte[] comx = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            comx[0] = 0;
            // Writing through ref replaces the caller's variable. The next Send in CopyPanel fills
            // this empty array, not the one just stored.
            com = comx;
        }
        #endregion プライベート関数

    }
    #endregion クラス宣言
}
