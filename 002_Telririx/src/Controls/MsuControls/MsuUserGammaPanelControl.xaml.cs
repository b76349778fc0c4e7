/*
 * Drives the button that saves the user gamma file to the camera. It follows the owner's selected
 * camera through the same debounced binding, binds the button's style and enabled state, and on a
 * press raises SaveToCameraEvent for a subscriber to carry out the transfer. The button reads
 * SaveToCameraStatus from this control, so a subscriber shows progress by setting that property,
 * which raises PropertyChanged. CreateScanCommand is a separate entry point: when the user gamma
 * file count is not yet valid, it fills a list of command buffers that request it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuControls
{
    /// <summary>
    /// Logic for MsuUserGammaPanelControl.xaml
    /// Interaction logic for MsuUserGammaPanelControl.xaml
    /// </summary>
    public partial class MsuUserGammaPanelControl : UserControl, Common.CommandPanelIF.ICommandPanel, INotifyPropertyChanged
    {
        /// <summary>
        /// Bindings that use this control as their Source, set in SetCameraNo and
        /// AddFileTransBindingCollection, depend on this event to see SaveToCameraStatus change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public event SaveToCameraDelegate SaveToCameraEvent;

        protected void FireSaveToCamera()
        {
            // With no subscriber, a press does nothing.
            if (SaveToCameraEvent != null) SaveToCameraEvent();
        }


        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(Int32),
            typeof(MsuUserGammaPanelControl), new UIPropertyMetadata(-1, OnCameraNoChanged));

        public delegate void SaveToCameraDelegate();
        
        /// <summary>
        /// Backing field. Writes must go through SaveToCameraStatus so that bound buttons are
        /// notified.
        /// </summary>
        private FtStat m_statSaveToCamera;
        public FtStat SaveToCameraStatus
        {
            get { return m_statSaveToCamera; }
            set { m_statSaveToCamera = value; NotifyChanged("SaveToCameraStatus"); }
        }

        /// <summary>
        /// Index into CnaValueArray for the bindings, set only by SetCameraNo after the timer
        /// ticks. GetCameraNo does not read it.
        /// </summary>
        private int m_cameraNo = -1;
        private Cnalib m_cna;
        /// <summary>
        /// Source of the MsuCameraNo binding and of the optional file binding.
        /// AddFileTransBindingCollection adds nothing while it is null.
        /// </summary>
        private object m_msu;
        private DispatcherTimer m_cameraChangeTimer;

        public MsuUserGammaPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cna統括の初期化処理
        /// </summary>
        /// <param name="cna">Cna</param>
        /// <param name="msu">MsuPartControlオブジェクト</param>
        public void Initialize(Cnalib cna, Object msu)
        {
            m_cna = cna;
            m_msu = msu;
            // Msu.CameraNoが変更された時にカメラ番号を設定するタイマー
            m_cameraChangeTimer = new DispatcherTimer();
            // The timer must exist before the binding below is set, since setting it can raise
            // OnCameraNoChanged immediately and that handler starts the timer.
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            // MsuControl.MsuCameraNoをバインド
            Binding bindingX = new Binding("MsuCameraNo");
            bindingX.Source = m_msu;
            bindingX.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, bindingX);

            // ユーザーガンマ機能は未対応
            this.btnSave.IsEnabled = false;
        }

        /// <summary>
        /// CNAオブジェクトを取得する
        /// </summary>
        /// <returns></returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// パネル名取得処理
        /// </summary>
        /// <returns>パネル名</returns>
        public String GetPanelName()
        {
            return "User Gamma";
        }

        /// <summary>
        /// パネルID取得処理
        /// </summary>
        /// <returns>パネルID</returns>
        public Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Common.CommandPanelIF.PanelId.PI_USER_GAMMA;
        }

        /// <summary>
        /// カメラ番号取得処理
        /// </summary>
        /// <returns>カメラ番号</returns>
        public int GetCameraNo()
        {
            // カメラ番号を見ないので-1を返す
            return -1;
        }

        /// <summary>
        /// Msu.CameraNoのプロパティ変更通知ハンドラ
        /// </summary>
        /// <param name="obj">ハンドラを登録したUserControl</param>
        /// <param name="args">DependencyPropertyChangedEventArgs</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Each change overwrites Tag, so a burst of changes before the tick applies only the
            // last camera number.
            MsuUserGammaPanelControl RftPanel = (MsuUserGammaPanelControl)obj;
            // bindingX.Sourceとして指定したMsu.MsuCameraNoの値を取得
            int cameraNo = (int)obj.GetValue(MsuUserGammaPanelControl.CameraNoProperty);
            // このタイミングでは更新しない
            // bindingX.Sourceでは反映されているが、
            // 自分自身（このMsuCameraControl）が持っているMsuCameraNoは
            // (DependencyPropertyのため)まだ更新されていない。
            // このタイミングで更新すると、
            // SetCameraNo(cameraNo)中にImageState参照時にCameraNoで不正な値が参照される

            // Setter呼出しが連続する場合があるので
            // タイマを仕掛けて最後にOnCameraNoChangedが呼ばれてから
            // 一定時間経ってからSetCameraNoを呼出す
            RftPanel.m_cameraChangeTimer.Tag = cameraNo;
            RftPanel.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// OnCameraNoChanged後のSetterを行うためのハンドラ<br/>
        /// OnCameraNoChanged中にSetCameraNo(cameraNo)を行うと<br/>
        /// CameraNoで不正な値を参照してしまう
        /// </summary>
        /// <param name="sender">このハンドラを呼出したオブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // 一度きりのタイマなので停止
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// CameraNoを設定する
        /// </summary>
        /// <param name="cameraNo"></param>
        private void SetCameraNo(int cameraNo)
        {
            // The old bindings still read the previous camera's entry. They are removed first, so
            // a negative number leaves the button unbound instead of tracking the old camera.
            m_cameraNo = cameraNo;
            // バインディングを一度破棄する
            if (BindingOperations.IsDataBound(btnSave, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(btnSave, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnSave, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnSave, Button.IsEnabledProperty);
            }

            if (m_cameraNo >= 0)    // カメラ番号が有効であれば
            {
                // ユーザーファイル保存
                {
                    // The source is this control rather than the camera entry, so the style
                    // follows the transfer status the subscriber sets.
                    Binding bindingX = new Binding("SaveToCameraStatus");
                    bindingX.Source = this;
                    bindingX.Mode = BindingMode.OneWay;
                    bindingX.Converter = new Telririx.Common.MsuConverter.FtStatToBlueCustomButtonStyleConverter();
                    BindingOperations.SetBinding(btnSave, Button.StyleProperty, bindingX);
                    MultiBinding mbindings = new MultiBinding();
                    Collection<BindingBase> bindings = mbindings.Bindings;
                    // Because file is null, the converter receives five values in this order:
                    // Connect, CameraPower, SaveToCameraStatus, UserGammaFileCount, ExtModelCode.
                    AddFileTransBindingCollection(bindings, "SaveToCameraStatus",
                                                            "UserGammaFileCount",
                                                            "ExtModelCode",
                                                            null);
                    mbindings.Converter = new Telririx.Common.MsuConverter.FileTransMultiValueConverter();
                    mbindings.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(btnSave, Button.IsEnabledProperty, mbindings);
                }
            }
        }

        /// <summary>
        /// バインディングコレクション追加処理
        /// </summary>
        /// <param name="bindings">追加先バインディングコレクション</param>
        /// <param name="status">FTステータス</param>
        /// <param name="count">ファイル枚数</param>
        /// <param name="model">セレット機種</param>
        /// <param name="file">セレクトされたファイル</param>
        private void AddFileTransBindingCollection(Collection<BindingBase> bindings, String status, String count,
                                                    String model, String file)
        {
            // Reads the Cna from the application object rather than from m_cna. If that Cna is
            // null, m_msu is null or no camera is selected, no values are added.
            App app = (App)Application.Current;
            if ((app.Cna != null) && (m_msu != null) && (m_cameraNo >= 0))
            {
                //接続中かどうか
                {
                    Binding bindingX = new Binding("Connect");
                    bindingX.Source = app.Cna.CnaValueArray[m_cameraNo];
                    bindingX.Mode = BindingMode.OneWay;
                    bindings.Add(bindingX);
                }
                //カメラの電源
                {
                    Binding bindingX = new Binding("CameraPower");
                    bindingX.Source = app.Cna.CnaValueArray[m_cameraNo];
                    bindingX.Mode = BindingMode.OneWay;
                    bindings.Add(bindingX);
                }
                // ファイル送受信機能ステータス
                if (!string.IsNullOrEmpty(status))
                {
                    // Only the status binding uses this control as its source. Count and model
                    // come from the camera entry, and file comes from m_msu.
                    Binding bindingX = new Binding(status);
                    bindingX.Source = this;
                    bindingX.Mode = BindingMode.OneWay;
                    bindings.Add(bindingX);
                }
                // ファイル枚数
                if (!string.IsNullOrEmpty(count))
                {
                    Binding bindingX = new Binding(count);
                    bindingX.Source = app.Cna.CnaValueArray[m_cameraNo];
                    bindingX.Mode = BindingMode.OneWay;
                    bindings.Add(bindingX);
                }
                // セレット機種
                if (!string.IsNullOrEmpty(model))
                {
                    Binding bindingX = new Binding(model);
                    bindingX.Source = app.Cna.CnaValueArray[m_cameraNo];
                    bindingX.Mode = BindingMode.OneWay;
                    bindings.Add(bindingX);
                }
                // セレクトされたファイル
                if (!string.IsNullOrEmpty(file))
                {
                    Binding bindingX = new Binding(file);
                    bindingX.Source = m_msu;
                    bindingX.Mode = BindingMode.OneWay;
                    bindings.Add(bindingX);
                }
            }
        }

        /// <summary>
        /// Focus moves to the button before the event is raised. This happens only when
        /// ButtonTrigger is Click, so the mouse-down handler stays idle for the same press.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                this.btnSave.Focus();
                FireSaveToCamera();
            }
        }

        private void btnSave_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                this.btnSave.Focus();
                FireSaveToCamera();
            }
        }

        /// <summary>
        /// Uses the Cna's own CameraNo, not m_cameraNo, and adds nothing when UserGammaFileCount is
        /// already valid. The loop retries while the request fails and the first byte of com is
        /// non-zero. Each such failure moves the current buffer into coms and starts a fresh one,
        /// and a failure on a buffer whose first byte is zero ends the loop. For example, a false
        /// return with com[0] at 20 stores that buffer and retries on a new one. A true return
        /// stops the loop and leaves the last buffer in com for the caller.
        /// </summary>
        public void CreateScanCommand(List<byte[]> coms, ref byte[] com)
        {
            App app = (App)Application.Current;
            int cameraNo = app.Cna.CameraNo.m_value;
            if (app.Cna.CnaValueArray[cameraNo].UserGammaFileCount.m_valid == false)
            {
                while (app.Cna.SendUserGammaFileNoCom(AddressModifier.ADR_BROADCAST, com) == false &&
                       com[0] > 0)
                {
                    AddComsAndNewCom(coms, ref com);
                }
            }
        }

        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            // The stored array now belongs to coms, so com is replaced rather than cleared. The
            // fresh 61-byte buffer starts with com[0] at zero, which is the value the loop's
            // com[0] > 0 test checks.
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
