/*
 * Shows the lens files of whichever camera the owning window selects, and lets the operator
 * recall, rename or store them. The owner's MsuCameraNo reaches this control through a one-way
 * binding. Each change restarts a 10 ms dispatcher timer, whose tick rebinds the step item and
 * both buttons to that camera's entry in m_cna.CnaValueArray. Initialize must run before the
 * camera number can change, because the change callback uses the timer it creates.
 * CreateScanCommand works separately: for each lens value not yet valid, it packs a request into
 * 61-byte command buffers and collects the full buffers in a list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuControls
{
    /// <summary>
    /// MsuLensFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuLensFilePanelControl : UserControl, ICommandPanel
    {
        private Cnalib m_cna;
        private object m_msu;

        /// <summary>
        /// Registered under the name "MsuCameraNo" with a default of -1, so the callback runs only
        /// when the bound value differs from the current one.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register(
            "MsuCameraNo", typeof(int), typeof(MsuLensFilePanelControl),
             new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        /// <summary>
        /// Defers the costly rebinding in SetCameraNo so it runs on the dispatcher after the
        /// property change has finished.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// -1 means no camera; SetCameraNo builds bindings only for numbers of 0 or more.
        /// </summary>
        private int m_cameraNo = -1;

        public MsuLensFilePanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// パネルの初期化を行います。
        /// </summary>
        /// <param name="cna">Cnaクラスのオブジェクト。</param>
        /// <param name="msu">MsuWindowWpfオブジェクト。</param>
        public void Initialize(Cnalib cna, object msu)
        {
            // m_msu serves as the source of the camera number binding and, in ChangeLensFileName,
            // as the dialog owner, so it must be a Window.
            m_cna = cna;
            m_msu = msu;

            // カメラ切替時の負荷の高い動作を遅延実行させる為のタイマを作成する
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            // The timer is created before the binding below, because setting the binding can call
            // OnCameraNoChanged at once, and that callback starts this timer.
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラNoのBinding設定
            Binding binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, MsuLensFilePanelControl.CameraNoProperty, binding);

            // Controls start disabled; SetCameraNo later replaces these local values with
            // bindings.
            LensName.Enable = false;
            btnChangeName.IsEnabled = false;
            btnStore.IsEnabled = false;

            LensName.LabelControl.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// CNAクラスを返します。
        /// </summary>
        /// <returns>CNAクラス</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Lens File";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_LENS_FILE;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// カメラNoのバインド
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuLensFilePanelControl bd = (MsuLensFilePanelControl)obj;
            // Only the newest number is kept in Tag, so several changes before one tick lead to a
            // single SetCameraNo with the last value.
            bd.m_cameraChangeTimer.Tag = obj.GetValue(CameraNoProperty);

            bd.m_cameraChangeTimer.Start();
        }

        // カメラ切替時の負荷の高い動作を遅延実行させる為のタイマのイベントハンドラ
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timer
                = sender as System.Windows.Threading.DispatcherTimer;
            // Stopping makes each Start produce exactly one tick.
            timer.Stop();

            // Tag holds the boxed int read from CameraNoProperty in OnCameraNoChanged.
            int cameraNo = (int)timer.Tag;

            // カメラNoのセット
            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            // Every old binding is cleared first so that no control stays tied to the previous
            // camera's values; with a negative number the controls are left with no bindings at
            // all.
            m_cameraNo = cameraNo;

            if (BindingOperations.IsDataBound(LensName, MsuStepItem.MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(LensName, MsuStepItem.MsuStepItemControl.StepDataArrayProperty);
            }
            if (BindingOperations.IsDataBound(LensName, MsuStepItem.MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(LensName, MsuStepItem.MsuStepItemControl.ButtonContentProperty);
            }
            if (BindingOperations.IsDataBound(LensName, MsuStepItem.MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(LensName, MsuStepItem.MsuStepItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(LensName,
                MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(LensName,
                    MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty);
            }
            if (BindingOperations.IsDataBound(btnChangeName, FrameworkElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnChangeName, FrameworkElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(btnStore, FrameworkElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnStore, FrameworkElement.IsEnabledProperty);
            }

            if (m_cameraNo >= 0)
            {
                // The step list is built by the converter from the lens file count and the name
                // array, and updates whenever either changes.
                MultiBinding stepDataArrayBinding = new MultiBinding();
                stepDataArrayBinding.Bindings.Add(new Binding("LensfileCount")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                stepDataArrayBinding.Bindings.Add(new Binding("LensfileName")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                stepDataArrayBinding.Converter = new LensfileNameToStepDataArrayMultiValueConverter();
                stepDataArrayBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(LensName,
                    MsuStepItem.MsuStepItemControl.StepDataArrayProperty, stepDataArrayBinding);

                // Button text comes from the recalled file number together with the names, so a
                // rename or a recall refreshes it.
                MultiBinding content = new MultiBinding();
                content.Bindings.Add(new Binding("LensfileRecalledNo")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                content.Bindings.Add(new Binding("LensfileName")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                content.Converter = new LensfileNameMultiValueConverter();
                content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(LensName,
                    MsuStepItem.MsuStepItemControl.ButtonContentProperty,
                    content);

                // The step item's enabled state gets the five shared state values plus
                // LensfileName, in the order set by AddBindingCollection.
                MultiBinding lensNameEnable = new MultiBinding();
                Collection<BindingBase> lensNameBindings = lensNameEnable.Bindings;
                AddBindingCollection(lensNameBindings, "LensfileName");
                lensNameEnable.Converter = new EnableMultiValueConverter();
                lensNameEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(LensName,
                    MsuStepItem.MsuStepItemControl.EnableProperty, lensNameEnable);

                // Zoom scale is read from m_cna itself rather than from the per-camera entry, so
                // it is the same for every camera.
                Binding zoomScale = new Binding("ZoomScale");
                zoomScale.Source = m_cna;
                zoomScale.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(LensName,
                    MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty, zoomScale);

                // One MultiBinding instance serves both buttons, so rename and store are always
                // enabled together.
                MultiBinding changeNameEnable = new MultiBinding();
                Collection<BindingBase> changeNameBindings = changeNameEnable.Bindings;
                AddBindingCollection(changeNameBindings, null);
                changeNameEnable.Converter = new EnableMultiValueConverter();
                // The converter receives this byte as its parameter; the lens name binding above
                // passes none.
                changeNameEnable.ConverterParameter = (byte)0x07;
                changeNameEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnChangeName, IsEnabledProperty, changeNameEnable);
                BindingOperations.SetBinding(btnStore, IsEnabledProperty, changeNameEnable);
            }
        }

        /// <summary>
        /// Adds the values in a fixed order: Connect, CameraPower, ReservePanelActive, Parallel,
        /// ReserveIrisMbActive, then the optional property. The converter gets them by position, so
        /// changing the order changes what it sees. A null or empty propertyName adds only the
        /// five, and a negative camera number adds nothing.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding connect = new Binding("Connect");
                connect.Source = m_cna.CnaValueArray[m_cameraNo];
                connect.Mode = BindingMode.OneWay;
                bindings.Add(connect);

                Binding power = new Binding("CameraPower");
                power.Source = m_cna.CnaValueArray[m_cameraNo];
                power.Mode = BindingMode.OneWay;
                bindings.Add(power);

                Binding reservePanelActive = new Binding("ReservePanelActive");
                reservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
                reservePanelActive.Mode = BindingMode.OneWay;
                bindings.Add(reservePanelActive);

                Binding parallel = new Binding("Parallel");
                parallel.Source = m_cna.CnaValueArray[m_cameraNo];
                parallel.Mode = BindingMode.OneWay;
                bindings.Add(parallel);

                Binding reserveIrisMb = new Binding("ReserveIrisMbActive");
                reserveIrisMb.Source = m_cna.CnaValueArray[m_cameraNo];
                reserveIrisMb.Mode = BindingMode.OneWay;
                bindings.Add(reserveIrisMb);

                if (!String.IsNullOrEmpty(propertyName))
                {
                    Binding propertyBd = new Binding(propertyName);
                    propertyBd.Source = m_cna.CnaValueArray[m_cameraNo];
                    propertyBd.Mode = BindingMode.OneWay;
                    bindings.Add(propertyBd);
                }
            }
        }

        /// <summary>
        /// Choosing a step sends a recall for the selected value straight away; nothing is checked
        /// here, only through the step item's Enable binding.
        /// </summary>
        private void LensName_ChangeStep(MsuStepItem.MsuStepItemControl sender, byte value)
        {
            m_cna.SendLensRecallCom(false, value, false);
        }

        private void btnChangeName_Click(object sender, RoutedEventArgs e)
        {
            // The application-wide ButtonTrigger decides whether rename runs on Click or on
            // mouse-down. Only one of the two handlers acts, so one press never renames twice.
            if ((System.Windows.Application.Current as App).ButtonTrigger == App.ButtonExecType.Click)
            {
                ChangeLensFileName();
            }
        }

        private void btnChangeName_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if ((System.Windows.Application.Current as App).ButtonTrigger == App.ButtonExecType.Down)
            {
                ChangeLensFileName();
            }
        }

        private void ChangeLensFileName()
        {
            // Needs a selected camera and a known recalled file number; otherwise the dialog is
            // never shown.
            if (0 <= m_cameraNo && m_cameraNo <= m_cna.CameraCount &&
                m_cna.CnaValueArray[m_cameraNo].LensfileRecalledNo.m_valid)
            {
                int index = m_cna.CnaValueArray[m_cameraNo].LensfileRecalledNo.m_value;
                // The recalled number counts from 1 and the name array from 0. For example,
                // recalled file 3 uses LensfileName[2], and a number of 0 or one past the array's
                // end is rejected.
                if (1 <= index &&
                    index <= m_cna.CnaValueArray[m_cameraNo].LensfileName.Count() &&
                    m_cna.CnaValueArray[m_cameraNo].LensfileName[index - 1].m_valid)
                {
                    string name = m_cna.CnaValueArray[m_cameraNo].LensfileName[index - 1].m_value;
                    LensFileChangeNameWindow window = new LensFileChangeNameWindow();
                    // Requires m_msu to be a Window; the dialog opens centred on it and does not
                    // show in the taskbar.
                    window.Owner = (Window)m_msu;
                    window.ShowInTaskbar = false;
                    window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    window.LensName = name;
                    // If the maximum name length is not yet known, NameLen keeps the dialog's own
                    // value.
                    if (m_cna.CnaValueArray[m_cameraNo].LensfileNameLen.m_valid)
                    {
                        window.NameLen = m_cna.CnaValueArray[m_cameraNo].LensfileNameLen.m_value;
                    }

                    // The new name is used only when the dialog returns true, that is, when it is
                    // confirmed.
                    if (window.ShowDialog() == true)
                    {
                        name = window.LensName;
                        // CAがパワーON状態のときだけ送出する
                        if (m_cna.CnaValueArray[m_cameraNo].Connect &&
                            m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid &&
                            m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON)
                        {
                            // The camera state is checked again after the dialog closes, since the
                            // camera may have lost connection or power while the dialog was open.
                            m_cna.SendLensNameCom(false, (byte)index, name, null, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Store follows the same Click or mouse-down choice as rename.
        /// </summary>
        private void btnStore_Click(object sender, RoutedEventArgs e)
        {
            if ((System.Windows.Application.Current as App).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendStore();
            }
        }

        private void btnStore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if ((System.Windows.Application.Current as App).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendStore();
            }
        }

        private void SendStore()
        {
            // Stores into the currently recalled file number, and sends nothing while that number
            // is not valid.
            if (0 <= m_cameraNo && m_cameraNo <= m_cna.CameraCount &&
                m_cna.CnaValueArray[m_cameraNo].LensfileRecalledNo.m_valid)
            {
                byte fileNo = m_cna.CnaValueArray[m_cameraNo].LensfileRecalledNo.m_value;
                m_cna.SendLensStoreCom(false, fileNo, false);
            }
        }

        /// <summary>
        /// スキャン用のコマンドを作成します。
        /// </summary>
        /// <param name="coms">最終的に作成されたコマンドリスト</param>
        /// <param name="com">1コマンド用（原則として、coms.Count()は、com.Count()未満となる）</param>
        public void CreateScanCommand(List<Byte[]> coms, ref Byte[] com)
        {
            // Reads the camera number and Cnalib from the App rather than from this panel's m_cna
            // and m_cameraNo.
            App app = System.Windows.Application.Current as App;
            int cameraNo = app.Cna.CameraNo.m_value;

            // LensFileの数
            if (!app.Cna.CnaValueArray[cameraNo].LensfileCount.m_valid)
            {
                // When a request does not fit, the full buffer is moved to coms and a fresh one is
                // started, then the request is retried. AddComsAndNewCom resets com[0] to 0, so a
                // failure on a buffer whose first byte is still 0 ends the loop instead of
                // creating buffers without end.
                while (!app.Cna.SendLensFileNoCom(AddressModifier.NONE, com))
                {
                    if (com[0] <= 0)
                        break;
                    AddComsAndNewCom(coms, ref com);
                }
            }

            // LensfileRecalledNo レンズファイル番号
            if (!app.Cna.CnaValueArray[cameraNo].LensfileRecalledNo.m_valid)
            {
                // Same retry pattern for the recalled file number request.
                while (!app.Cna.SendLensRequestCom(AddressModifier.NONE, com))
                {
                    if (com[0] <= 0)
                        break;
                    AddComsAndNewCom(coms, ref com);
                }
            }

            // 名前の上限長
            if (!app.Cna.CnaValueArray[cameraNo].LensfileNameLen.m_valid)
            {
                // The name length request is sent with 0 as its second argument.
                while (!app.Cna.SendLensNameLenReqCom(AddressModifier.NONE, 0, com))
                {
                    if (com[0] <= 0)
                        break;
                    AddComsAndNewCom(coms, ref com);
                }
            }

            // LensfileName
            for (int i = 0; i < app.Cna.CnaValueArray[cameraNo].LensfileName.Count(); ++i)
            {
                // Requests use the 1-based file number, so array slot 0 is requested as file 1.
                byte index = (byte)(i + 1);
                if (!app.Cna.CnaValueArray[cameraNo].LensfileName[i].m_valid)
                {
                    while (!app.Cna.SendLensNameReqCom(AddressModifier.NONE, index, com))
                    {
                        if (com[0] <= 0)
                            break;
                        AddComsAndNewCom(coms, ref com);
                    }
                }
            }
        }

        /// <summary>
        /// The filled buffer stays in coms and the caller's reference now points to a new 61-byte
        /// buffer, so later requests never write into one already collected.
        /// </summary>
        private void AddComsAndNewCom(List<Byte[]> coms, ref Byte[] com)
        {
            coms.Add(com);
            com = new Byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
