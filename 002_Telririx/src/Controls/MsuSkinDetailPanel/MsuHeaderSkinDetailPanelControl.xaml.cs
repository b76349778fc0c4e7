/*
 * Provides a skin detail on/off button that follows the camera number exposed by the msu object. A
 * one-way binding feeds MsuCameraNo into a dependency property, whose change callback hands the
 * new number to a 10 ms DispatcherTimer. The timer tick then rebinds the button's Style and
 * IsEnabled to that camera's entry in CnaValueArray. Initialize must run before any camera number
 * change, because the change callback uses the timer created there. A press sends the command
 * through SendSkinDetail, which reads m_cameraNo, the number applied by the last tick.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuSkinDetailPanel
{
    /// <summary>
    /// MsuHeaderSkinDetailPanelControl
    /// </summary>
    public partial class MsuHeaderSkinDetailPanelControl : UserControl, ICommandPanel
    {

        /// <summary>
        /// Registered under the name "MsuCameraNo" with default -1. The callback runs only when the
        /// value actually changes, so re-selecting the same camera does not rebind the button.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
                                        DependencyProperty.Register("MsuCameraNo",
                                                                     typeof(int), typeof(MsuHeaderSkinDetailPanelControl),
                                                                     new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        private Cnalib m_cna;
        private object m_msu;
        /// <summary>
        /// Changes only in SetCameraNo. Between a property change and the next timer tick it still
        /// holds the previous number.
        /// </summary>
        private int m_cameraNo = -1;                                                    // 現在のカメラ番号 -1: ALL
        /// <summary>
        /// Defers camera changes out of the property callback. Its Tag carries the number to apply.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuHeaderSkinDetailPanelControl()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="msu"></param>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer must exist before the binding below is set. SetBinding can fire
            // OnCameraNoChanged at once when the source value differs from -1, and that callback
            // starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            //****** カメラ番号変更値のバインディング ******
            Binding bind = new Binding("MsuCameraNo");
            // The path is resolved against whatever object msu is. If that object has no
            // MsuCameraNo, the property stays at its default of -1.
            bind.Source = m_msu;
            bind.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, bind);

            // 最初の初期化はAllOn前提なのでDisable
            this.btnSkinDetailOn.IsEnabled = false;
        }


        /// <summary>
        /// CNAコマンドライブラリ返却
        /// </summary>
        /// <returns></returns>
        public Telririx.Common.CnaClassLibrary.Cnalib GetCna()
        {
            return m_cna;
        }


        /// <summary>
        /// パネル名返却
        /// </summary>
        /// <returns></returns>
        public string GetPanelName()
        {
            return "Skin Detail";
        }


        /// <summary>
        /// パネルid返却
        /// </summary>
        /// <returns></returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_SKIN_DETAIL;
        }


        /// <summary>
        /// 現在のカメラ番号を返却する
        /// </summary>
        /// <returns>カメラ番号(0〜2) -1: ALL</returns>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }


        #region Bindingイベント処理関連
        //***********************************
        // Bindingイベント処理関連
        //***********************************

        #region カメラ番号が変更された時のイベント処理
        /// <summary>
        /// カメラNo変更が変更された時の処理
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderSkinDetailPanelControl panel = (MsuHeaderSkinDetailPanelControl)obj;
            // Reads the property's current value, the same number as args.NewValue.
            int pnlNo = (int)obj.GetValue(CameraNoProperty);

            // Only the Tag present when the tick runs is used. For example, changes to 0 and then
            // 2 within 10 ms produce one tick that applies 2.
            panel.m_cameraChangeTimer.Tag = pnlNo;
            panel.m_cameraChangeTimer.Start();
        }


        //****** タイマーで処理 ******
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes each batch of changes produce a single SetCameraNo call.
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }
        #endregion


        #region カメラ番号変更時の処理
        /// <summary>
        /// カメラ番号の設定処理
        /// </summary>
        /// <param name="cameraNo">カメラ番号(0〜2) -1: ALL</param>
        private void SetCameraNo(int cameraNo)
        {
            // The old camera's bindings are removed first, so the button never reflects two
            // cameras at once. With -1 (ALL), both bindings are cleared and no new ones are set.
            m_cameraNo = cameraNo;

            if (System.Windows.Data.BindingOperations.IsDataBound(btnSkinDetailOn, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnSkinDetailOn, FrameworkElement.StyleProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(btnSkinDetailOn, FrameworkElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnSkinDetailOn, FrameworkElement.IsEnabledProperty);
            }

            // The number must be a valid index into CnaValueArray; it is used as an index with no
            // upper bound check.
            if (m_cameraNo >= 0)
            {
                //****** ボタンのスタイルのBinding ******
                Binding styleBind = new Binding("SkindetailSkinDetailOn");
                styleBind.Source = m_cna.CnaValueArray[m_cameraNo];
                styleBind.Mode = BindingMode.OneWay;
                // Turns the camera's SkindetailSkinDetailOn value into the button's Style, so the
                // look follows the camera's state rather than the click.
                styleBind.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnSkinDetailOn, FrameworkElement.StyleProperty, styleBind);

                //****** ボタンのEnable状態のBinding ******
                MultiBinding enableBind = new MultiBinding();
                // EnableMultiValueConverter receives the six values in the order they are added
                // here: Connect, CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive,
                // SkindetailSkinDetailOn. Reordering these bindings changes what the converter
                // sees.
                Collection<BindingBase> enableBindCol = enableBind.Bindings;

                // CNAの接続状態
                Binding bindTemp = new Binding("Connect");
                bindTemp.Source = m_cna.CnaValueArray[m_cameraNo];
                bindTemp.Mode = BindingMode.OneWay;
                enableBindCol.Add(bindTemp);

                // カメラの電源状態
                bindTemp = new Binding("CameraPower");
                bindTemp.Source = m_cna.CnaValueArray[m_cameraNo];
                bindTemp.Mode = BindingMode.OneWay;
                enableBindCol.Add(bindTemp);

                // リザーブ実行中の表示
                bindTemp = new Binding("ReservePanelActive");
                bindTemp.Source = m_cna.CnaValueArray[m_cameraNo];
                bindTemp.Mode = BindingMode.OneWay;
                enableBindCol.Add(bindTemp);

                // Parallelの状態
                bindTemp = new Binding("Parallel");
                bindTemp.Source = m_cna.CnaValueArray[m_cameraNo];
                bindTemp.Mode = BindingMode.OneWay;
                enableBindCol.Add(bindTemp);

                // リザーブ動作中のIRIS6/ND1の状態
                bindTemp = new Binding("ReserveIrisMbActive");
                bindTemp.Source = m_cna.CnaValueArray[m_cameraNo];
                bindTemp.Mode = BindingMode.OneWay;
                enableBindCol.Add(bindTemp);

                // ボタンを押した時のBinding
                bindTemp = new Binding("SkindetailSkinDetailOn");
                bindTemp.Source = m_cna.CnaValueArray[m_cameraNo];
                bindTemp.Mode = BindingMode.OneWay;
                // Including the skin detail value makes IsEnabled recompute whenever that value
                // changes, not only when the connection or reserve states change.
                enableBindCol.Add(bindTemp);

                enableBind.Converter = new EnableMultiValueConverter();
                enableBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnSkinDetailOn, UIElement.IsEnabledProperty, enableBind);
            }
        }
        #endregion

        #endregion


        /// <summary>
        /// スキンディテールボタンのイベント処理(クリック)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSkinDetailOn_Click(object sender, RoutedEventArgs e)
        {
            // The application's ButtonTrigger setting picks whether Click or
            // PreviewMouseLeftButtonDown sends. Only one handler acts, so one press sends once.
            if ((Application.Current as Telririx.Msupc1.App).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                SendSkinDetail();
            }
        }


        /// <summary>
        /// スキンディテールボタンのイベント処理(マウスダウン)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSkinDetailOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if ((Application.Current as Telririx.Msupc1.App).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                SendSkinDetail();
            }
        }


        /// <summary>
        /// スキンディテール送信処理
        /// </summary>
        private void SendSkinDetail()
        {

            //****** ALL操作 ******
            if (m_cna.AllOn)
            {
                // In AllOn mode a send needs a selected camera and a valid current value. It sends
                // the inverse of that value with COM_ALL; for example, a current value of true
                // sends false. With -1 or an invalid value, nothing is sent. Otherwise the
                // single-camera call uses fixed arguments and never reads m_cameraNo.
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].SkindetailSkinDetailOn.m_valid)
                {
                    // コマンド送信
                    m_cna.SendSkindetailSkinDetailOnCom(true, CommandModifier.CM_ABS, (m_cna.CnaValueArray[m_cameraNo].SkindetailSkinDetailOn.m_value == false), false);
                }

                //****** カメラ単体操作 ******
            }
            else
            {
                // カメラ単位送信
                m_cna.SendSkindetailSkinDetailOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

    }
}
