/*
 * Shows and adjusts the black gamma range step and the red, green, blue and master levels of one
 * camera, and sends adjustment commands through the Cnalib object passed to Initialize. Initialize
 * must run first: it creates the switch timer and then binds the MsuCameraNo property of the msu
 * object to this control. Each change of that number is kept in the timer's Tag and applied on the
 * next tick by SetCameraNo. SetCameraNo drops the previous camera's bindings and, for a number of
 * zero or more, binds each item's value and enabled state to that camera's entry in CnaValueArray.
 * The item events become absolute, relative or clear commands.
 */
#region using

using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Threading;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;
using Telririx.Controls.MsuStepItem;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuResources;
using Telririx.Common.CnaClassLibrary;

#endregion

namespace Telririx.Controls.MsuBlackGammaPanel
{
    public partial class MsuBlackGammaPanelControl : UserControl, ICommandPanel
    {
        #region < Variables >

        /// <summary>
        /// Set only in Initialize, and every handler calls through it, so no handler may run before
        /// Initialize.
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// Used only as the source of the MsuCameraNo binding.
        /// </summary>
        private object m_msu = null;

        /// <summary>
        /// Camera whose values are currently bound, where -1 means none. The dependency property's
        /// default is also -1, so a source value of -1 clears the items without binding new ones.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Delays camera switches: OnCameraNoChanged only stores the number in its Tag and starts
        /// it, and the tick applies the number.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        #endregion

        #region < Constructor > 

        public MsuBlackGammaPanelControl()
        {
            InitializeComponent();
        }

        #endregion

        #region < ICommandPanel >

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // ステップ値一覧テーブルのセット
            Range.StepDataArray = ByteToRangeConverter.m_steps;

            // カメラ切換えタイマーを作る
            m_cameraChangeTimer = new DispatcherTimer();
            // The timer must exist before the binding below is set. Setting that binding can raise
            // OnCameraNoChanged at once when the source value differs from -1, and that handler
            // uses the timer.
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // With a 10 ms wait, switches that arrive within one interval overwrite the Tag, so
            // only the last number is applied.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラ番号をバインドする
            Binding b = new Binding("MsuCameraNo");
            {
                b.Source = m_msu;
                b.Mode = BindingMode.OneWay;
            }
            // From here on, camera changes on the msu object reach OnCameraNoChanged; the binding
            // is OneWay, so this control never writes the number back.
            BindingOperations.SetBinding(this, CameraNoProperty, b);

            // 初期状態では操作不可
            Range.Enable = false;
            // Together with Range above, these local false values last only until SetCameraNo
            // binds Enable for a selected camera, because that binding replaces them.
            Red.Enable = false;
            Green.Enable = false;
            Blue.Enable = false;
            Master.Enable = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Black Gamma";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_BLACK_GAMMA;
        }

        /// <summary>
        /// Returns the number applied by the last tick, which can lag the bound MsuCameraNo by one
        /// timer interval.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        #endregion

        #region <Dependency Property>

        // CameraNo
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register(
            "MsuCameraNo",
            typeof(int),
            typeof(MsuBlackGammaPanelControl),
            new PropertyMetadata(-1, OnCameraNoChanged));
        /// <summary>
        /// WPF calls this whenever MsuCameraNo changes, possibly already while Initialize sets the
        /// binding. It only records the new value and starts the timer; no binding changes here.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuBlackGammaPanelControl ctrl = (MsuBlackGammaPanelControl)obj;

            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // カメラ切換え時はカメラ切換えタイマーを起動して時間差で切換える（ここでタイマーを起動する）
            ctrl.m_cameraChangeTimer.Tag = cameraNo;
            // If another change arrives before the tick, the Tag is overwritten and the tick sees
            // only the newest number: for example, 2 followed by 5 within 10 ms binds only camera
            // 5.
            ctrl.m_cameraChangeTimer.Start();
        }
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // カメラ切換えタイマー
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopped first, so each start leads to a single SetCameraNo call.
            timer.Stop();

            // 対象のカメラを切り換える
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        #endregion

        #region < Internals >

        // カメラNo設定
        private void SetCameraNo(int cameraNo)
        {
            // Stored before the clearing and rebinding below, because AddBindingCollection reads
            // m_cameraNo.
            m_cameraNo = cameraNo;

            // バインド済みの情報をクリア

            // Range
            if (BindingOperations.IsDataBound(Range, MsuStepItemControl.ButtonContentProperty))
            {
                // The previous camera's bindings are removed before new ones are set, so no item
                // keeps following the old camera's values. When nothing is rebound (camera -1),
                // each cleared property reverts to its metadata default, because the binding had
                // replaced the local value set in Initialize.
                BindingOperations.ClearBinding(Range, MsuStepItemControl.ButtonContentProperty);

            }
            if (BindingOperations.IsDataBound(Range, MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Range, MsuStepItemControl.EnableProperty);

            }
            if (BindingOperations.IsDataBound(Range, MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(Range, MsuStepItemControl.MenuZoomScaleProperty);
            }

            // Red
            if (BindingOperations.IsDataBound(Red.TextBoxControl, TextBox.TextProperty))
            {
                // For the analog items the value binding sits on the Text of the inner
                // TextBoxControl, so that is what must be cleared rather than a property of the
                // item itself.
                BindingOperations.ClearBinding(Red.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Red, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Red, MsuAnalogItemControl.EnableProperty);
            }

            // Green
            if (BindingOperations.IsDataBound(Green.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Green.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Green, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Green, MsuAnalogItemControl.EnableProperty);
            }

            // Blue
            if (BindingOperations.IsDataBound(Blue.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Blue.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Blue, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Blue, MsuAnalogItemControl.EnableProperty);
            }

            // Master
            if (BindingOperations.IsDataBound(Master.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Master.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Master, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Master, MsuAnalogItemControl.EnableProperty);
            }

            // カメラが選択されていたら情報をバインドする
            if (m_cameraNo >= 0)
            {
                // Range
                Binding b1 = new Binding("BlackgammaRgbRange");
                {
                    // Every source is the selected camera's entry, so m_cameraNo must be a valid
                    // index into CnaValueArray or this line throws.
                    b1.Source = m_cna.CnaValueArray[m_cameraNo];
                    b1.Mode = BindingMode.OneWay;
                    // Converts the stored byte into the button content, using the same converter
                    // class whose step table Initialize gave to Range.
                    b1.Converter = new ByteToRangeConverter();
                }
                BindingOperations.SetBinding(Range, MsuStepItemControl.ButtonContentProperty, b1);

                MultiBinding mb1 = new MultiBinding();
                {
                    Collection<BindingBase> bindings = mb1.Bindings;

                    // 共通バインド情報のセット
                    AddBindingCollection(bindings, "BlackgammaRgbRange");

                    // The converter receives the values in the order AddBindingCollection adds
                    // them: five shared state flags first, then the item's own property.
                    mb1.Converter = new EnableMultiValueConverter();
                    mb1.Mode = BindingMode.OneWay;
                }
                BindingOperations.SetBinding(Range, MsuStepItemControl.EnableProperty, mb1);

                Binding b11 = new Binding("ZoomScale");
                {
                    // ZoomScale comes from m_cna itself rather than from the camera entry, so it
                    // is the same for every camera, but it is still rebound on each switch along
                    // with the rest.
                    b11.Source = m_cna;
                    b11.Mode = BindingMode.OneWay;
                }
                BindingOperations.SetBinding(Range, MsuStepItemControl.MenuZoomScaleProperty, b11);

                // Red
                Binding b2 = new Binding("BlackgammaR");
                {
                    b2.Source = m_cna.CnaValueArray[m_cameraNo];
                    b2.Mode = BindingMode.OneWay;
                    // The binding is OneWay, so the text box never writes back to the camera
                    // entry; values reach the camera only through the commands sent by the
                    // handlers below.
                    b2.Converter = new ShortToNormalPaintDataConverter();
                }
                BindingOperations.SetBinding(Red.TextBoxControl, TextBox.TextProperty, b2);

                MultiBinding mb2 = new MultiBinding();
                {
                    Collection<BindingBase> bindings = mb2.Bindings;

                    // 共通バインド情報のセット
                    AddBindingCollection(bindings, "BlackgammaR");

                    mb2.Converter = new EnableMultiValueConverter();
                    mb2.Mode = BindingMode.OneWay;
                }
                BindingOperations.SetBinding(Red, MsuAnalogItemControl.EnableProperty, mb2);

                // Green
                Binding b3 = new Binding("BlackgammaG");
                {
                    b3.Source = m_cna.CnaValueArray[m_cameraNo];
                    b3.Mode = BindingMode.OneWay;
                    b3.Converter = new ShortToNormalPaintDataConverter();
                }
                BindingOperations.SetBinding(Green.TextBoxControl, TextBox.TextProperty, b3);

                MultiBinding mb3 = new MultiBinding();
                {
                    Collection<BindingBase> bindings = mb3.Bindings;

                    // 共通バインド情報のセット
                    AddBindingCollection(bindings, "BlackgammaG");

                    mb3.Converter = new EnableMultiValueConverter();
                    mb3.Mode = BindingMode.OneWay;
                }
                BindingOperations.SetBinding(Green, MsuAnalogItemControl.EnableProperty, mb3);

                // Blue
                Binding b4 = new Binding("BlackgammaB");
                {
                    b4.Source = m_cna.CnaValueArray[m_cameraNo];
                    b4.Mode = BindingMode.OneWay;
                    b4.Converter = new ShortToNormalPaintDataConverter();
                }
                BindingOperations.SetBinding(Blue.TextBoxControl, TextBox.TextProperty, b4);

                MultiBinding mb4 = new MultiBinding();
                {
                    Collection<BindingBase> bindings = mb4.Bindings;

                    // 共通バインド情報のセット
                    AddBindingCollection(bindings, "BlackgammaB");

                    mb4.Converter = new EnableMultiValueConverter();
                    mb4.Mode = BindingMode.OneWay;
                }
                BindingOperations.SetBinding(Blue, MsuAnalogItemControl.EnableProperty, mb4);

                // Master
                Binding b5 = new Binding("BlackgammaMaster");
                {
                    b5.Source = m_cna.CnaValueArray[m_cameraNo];
                    b5.Mode = BindingMode.OneWay;
                    b5.Converter = new ShortToNormalPaintDataConverter();
                }
                BindingOperations.SetBinding(Master.TextBoxControl, TextBox.TextProperty, b5);

                MultiBinding mb5 = new MultiBinding();
                {
                    Collection<BindingBase> bindings = mb5.Bindings;

                    // 共通バインド情報のセット
                    AddBindingCollection(bindings, "BlackgammaMaster");

                    mb5.Converter = new EnableMultiValueConverter();
                    mb5.Mode = BindingMode.OneWay;
                }
                BindingOperations.SetBinding(Master, MsuAnalogItemControl.EnableProperty, mb5);
            }
        }

        // 共通バインド情報のセット
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Adds bindings in a fixed order to the selected camera's Connect, CameraPower,
            // ReservePanelActive, Parallel and ReserveIrisMbActive, then to propertyName.
            // EnableMultiValueConverter reads the values by position, so reordering these changes
            // which flag it reads. A null or empty propertyName adds only the first five, and a
            // negative camera number adds nothing.
            if (m_cameraNo >= 0)
            {
                // camera_connect
                Binding b1 = new Binding("Connect");
                {
                    b1.Source = m_cna.CnaValueArray[m_cameraNo];
                    b1.Mode = BindingMode.OneWay;
                }
                bindings.Add(b1);

                // led_on
                Binding b2 = new Binding("CameraPower");
                {
                    b2.Source = m_cna.CnaValueArray[m_cameraNo];
                    b2.Mode = BindingMode.OneWay;
                }
                bindings.Add(b2);

                // main_battle_active
                Binding b3 = new Binding("ReservePanelActive");
                {
                    b3.Source = m_cna.CnaValueArray[m_cameraNo];
                    b3.Mode = BindingMode.OneWay;
                }
                bindings.Add(b3);

                // parallel_active
                Binding b4 = new Binding("Parallel");
                {
                    b4.Source = m_cna.CnaValueArray[m_cameraNo];
                    b4.Mode = BindingMode.OneWay;
                }
                bindings.Add(b4);

                // servo_active
                Binding b5 = new Binding("ReserveIrisMbActive");
                {
                    b5.Source = m_cna.CnaValueArray[m_cameraNo];
                    b5.Mode = BindingMode.OneWay;
                }
                bindings.Add(b5);

                // test_active
                if (!string.IsNullOrEmpty(propertyName))
                {
                    // Including the item's own property re-evaluates the enabled state whenever
                    // that value changes, and it reaches the converter as the last value.
                    Binding b6 = new Binding(propertyName);
                    {
                        b6.Source = m_cna.CnaValueArray[m_cameraNo];
                        b6.Mode = BindingMode.OneWay;
                    }
                    bindings.Add(b6);
                }
            }
        }

        #endregion

        #region < Control Event >

        // コントロールイベント

        // ステップ調整コマンド発信( Range )
        private void Range_ChangeStep(MsuStepItemControl sender, byte value)
        {
            // Range is always sent as an absolute step, using the byte that the step item
            // supplies. None of these commands takes a camera number, and every one passes
            // m_cna.AllOn as its first argument.
            m_cna.SendBlackgammaRgbRangeCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        // R調整コマンド発信（相対指定 Red）
        private void Red_ChangeRel(short value)
        {
            // Relative change: the signed value is passed to the command unchanged, as an offset.
            m_cna.SendBlackgammaRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        // R調整コマンド発信（絶対指定 Red）
        private void Red_ChangeAbs(short value)
        {
            m_cna.SendBlackgammaRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        // R調整クリア(0)コマンド発信 Red
        private void Red_Clear()
        {
            // CLEAR with a zero value; Green, Blue and Master follow the same pattern.
            m_cna.SendBlackgammaRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        // G調整コマンド発信（相対指定 Green）
        private void Green_ChangeRel(short value)
        {
            m_cna.SendBlackgammaGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        // G調整コマンド発信（絶対指定 Green）
        private void Green_ChangeAbs(short value)
        {
            m_cna.SendBlackgammaGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        // G調整クリア(0)コマンド発信 Green
        private void Green_Clear()
        {
            m_cna.SendBlackgammaGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        // B調整コマンド発信（相対指定 Blue）
        private void Blue_ChangeRel(short value)
        {
            m_cna.SendBlackgammaBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        // B調整コマンド発信（絶対指定 Blue）
        private void Blue_ChangeAbs(short value)
        {
            m_cna.SendBlackgammaBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        // B調整クリア(0)コマンド発信 Blue
        private void Blue_Clear()
        {
            m_cna.SendBlackgammaBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        // Master調整コマンド発信（相対指定 Master）
        private void Master_ChangeRel(short value)
        {
            m_cna.SendBlackgammaMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        // Master調整コマンド発信（絶対指定 Master）
        private void Master_ChangeAbs(short value)
        {
            m_cna.SendBlackgammaMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        // Master調整クリア(0)コマンド発信 Master
        private void Master_Clear()
        {
            m_cna.SendBlackgammaMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        // パネル設定クリアボタン処理
        private void ClearPanel()
        {
            // オールクリア（R調整クリア/G調整クリア/B調整クリア/Master調整クリア(0)コマンド発信）

            // 確認メッセージボックスを表示する

            // パネルタイトル
            string caption = (string)Application.Current.FindResource("AllClearCaption");

            // The four clears are sent only on OK; Cancel or any other result sends nothing.
            MessageBoxResult result = Telririx.CommonControls.MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.OK)
            {
                // The clears go out in the order R, G, B, Master.
                Red_Clear();

                // スリープを必ず入れてください
                System.Threading.Thread.Sleep((int)(1000 / 55.55));

                // Each pause is (int)(1000 / 55.55) = 18 ms, because 1000 / 55.55 is about 18.002
                // and the cast truncates. The sleeps block the UI thread, so consecutive clear
                // commands are at least 18 ms apart.
                Green_Clear();

                // スリープを必ず入れてください
                System.Threading.Thread.Sleep((int)(1000 / 55.55));

                Blue_Clear();

                // スリープを必ず入れてください
                System.Threading.Thread.Sleep((int)(1000 / 55.55));

                // No pause follows the last clear.
                Master_Clear();
            }
        }

        #endregion
    }
}
