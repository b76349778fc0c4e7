/*
 * Drives the single SR Live Lock on/off radio item for whichever camera the overview panel
 * assigns. Initialize stores the camera library and disables the button. SetCameraNo drops the old
 * bindings, then queues work that returns to the UI thread and binds the button's state and
 * enabled flag to that camera's values. A click passes the chosen state, the library's AllOn value
 * and TYPE_CHANGE_VALUE to SendSrLiveLockOnCom. Uninitialize unbinds the button by setting camera
 * -1.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Threading;

using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuRadioItem;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// オーバビュー絶対値のSR Live Lockの機能を実行制御するパラメータコントロールクラスです。
    /// </summary>
    public partial class MsuOverviewAbsoluteSrLiveLockParameterControl : System.Windows.Controls.UserControl, ICommandPanel
    {
        private Cnalib m_cna = null;
        public bool IsInitializedPrmCtrl { get; internal set; }
        /// <summary>
        /// -1 means unassigned; the overview panel also sets 0 when the selected camera
        /// disconnects.
        /// </summary>
        private int m_cameraNo = -1;

        public MsuOverviewAbsoluteSrLiveLockParameterControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna)
        {
            // Repeat calls are ignored; the button starts disabled with its label collapsed until
            // SetCameraNo binds it.
            if (!IsInitializedPrmCtrl)
            {
                m_cna = cna;

                //コントロールをDisabled
                btnSrLiveLockOn.Enable = false;
                btnSrLiveLockOn.LabelVisibility = Visibility.Collapsed;

                IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// このユーザーコントロールの初期化を解除する
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPrmCtrl)
            {
                m_cna = null;

                // m_cna is cleared first, and with camera -1 the queued binding work skips the
                // block that reads m_cna.
                SetCameraNo(-1);

                IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// cnaクラスの取得処理
        /// </summary>
        /// <returns></returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// SR Live Lock
        /// </summary>
        /// <returns></returns>
        public string GetPanelName()
        {
            return "SR Live Lock";
        }

        public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Telririx.Common.CommandPanelIF.PanelId.PI_OVERVIEW_SR_LIVE_LOCK;
        }

        /// <summary>
        /// カメラ番号を取得
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// カメラ番号を設定
        /// </summary>
        /// <param name="cameraNo"></param>
        public void SetCameraNo(int cameraNo)
        {
            //カメラ番号格納
            m_cameraNo = cameraNo;

            //基本条件を無効としておく
            btnSrLiveLockOn.Enable = false;

            //画面下半分バインディングクリア
            if (BindingOperations.IsDataBound(btnSrLiveLockOn, MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(btnSrLiveLockOn, MsuRadioItemControl.StateProperty);

            // Old bindings are removed on the calling thread, so the button stops following the
            // previous camera even before the new bindings arrive.
            if (BindingOperations.IsDataBound(btnSrLiveLockOn, MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(btnSrLiveLockOn, MsuRadioItemControl.EnableProperty);

            // WaitCallback用処理
            WaitCallback waitCallBack = delegate(object obj)
            {
                // The pool work item only hands the job back to the UI dispatcher, so the bindings
                // are created after SetCameraNo has returned. m_cameraNo is read when the delegate
                // runs, so two quick SetCameraNo calls both bind the latest camera.
                this.Dispatcher.Invoke((Action)delegate()
                {
                    // Only a negative number leaves the button unbound; 0 passes this check and
                    // binds to entry 0 of CnaValueArray.
                    if (m_cameraNo >= 0)
                    {
                        Binding stateBind = new Binding("SrLiveLockOn");

                        stateBind.Source = m_cna.CnaValueArray[m_cameraNo];
                        // OneWay, so the shown state only changes when the camera's SrLiveLockOn
                        // value changes; a click sends a command and does not write this property.
                        stateBind.Mode = BindingMode.OneWay;
                        stateBind.Converter = new CnaBoolValueToRadioStateConverter();

                        BindingOperations.SetBinding(btnSrLiveLockOn, MsuRadioItemControl.StateProperty, stateBind);

                        //イネーブル
                        MultiBinding multiBind = new MultiBinding();

                        Collection<BindingBase> bindings = multiBind.Bindings;
                        // The enabled flag is computed from the camera's connection, power,
                        // reserve, parallel and iris flags plus SrLiveLockOn itself.
                        AddBindingCollection(bindings, "SrLiveLockOn");

                        multiBind.Converter = new EnableMultiValueConverter();
                        multiBind.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(btnSrLiveLockOn, MsuRadioItemControl.EnableProperty, multiBind);
                    }
                });
            };

            // ワーカスレッド開始
            ThreadPool.QueueUserWorkItem(waitCallBack);

        }

        /// <summary>
        /// プロパティにバインディングする場合に指定する。
        /// ここで常にバインディングしておきたいプロパティをコレクションに入れておく。
        /// </summary>
        /// <param name="bindings"></param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // MultiBinding hands values to its converter in the order they are added. This order
            // (Connect, CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive, then the
            // optional property) must therefore match what EnableMultiValueConverter reads. A null
            // or empty propertyName adds only the five fixed bindings.
            if (m_cameraNo >= 0)
            {
                //CameraConnection
                Binding bindCameraCon = new Binding("Connect");
                bindCameraCon.Source = m_cna.CnaValueArray[m_cameraNo];
                bindCameraCon.Mode = BindingMode.OneWay;
                bindings.Add(bindCameraCon);

                //CameraPower
                Binding bindingCameraPwr = new Binding("CameraPower");
                bindingCameraPwr.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingCameraPwr.Mode = BindingMode.OneWay;
                bindings.Add(bindingCameraPwr);

                //ほかの機能による一時無効状態
                Binding bindingReservePanel = new Binding("ReservePanelActive");
                bindingReservePanel.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingReservePanel.Mode = BindingMode.OneWay;
                bindings.Add(bindingReservePanel);

                //排他機能
                Binding bindingParallel = new Binding("Parallel");
                bindingParallel.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingParallel.Mode = BindingMode.OneWay;
                bindings.Add(bindingParallel);
                //連動対象の他エリアレンズ位相メニューがONの場合
                //IrisMb状態（IrisMode(Iris AutoMode）で、AFではない）の場合
                Binding bindIrisAutoMode = new Binding("ReserveIrisMbActive");
                bindIrisAutoMode.Source = m_cna.CnaValueArray[m_cameraNo];
                bindIrisAutoMode.Mode = BindingMode.OneWay;
                bindings.Add(bindIrisAutoMode);
                if (!String.IsNullOrEmpty(propertyName))
                {
                    //１つのプロパティ
                    Binding bindProperty = new Binding(propertyName);
                    bindProperty.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindProperty.Mode = BindingMode.OneWay;
                    bindings.Add(bindProperty);
                }
            }
        }

        /// <summary>
        /// SR Live Lock ON/OFFコモンを送信する
        /// </summary>
        /// <param name="on_off"></param>
        private void btnSrLiveLockOn_RadioButtonClick(bool on_off)
        {
            //Live Lockコモンを全カメラ送信
            m_cna.SendSrLiveLockOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, null, false);
        }
    }
}
