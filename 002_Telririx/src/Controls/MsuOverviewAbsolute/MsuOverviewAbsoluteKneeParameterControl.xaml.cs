/*
 * Edits the knee point and knee slope (master, R, G and B) of one camera through eight analog
 * items. Initialize runs once until Uninitialize, keeps the Cnalib and leaves every item disabled
 * with its label hidden. SetCameraNo drops the old bindings at once, then rebinds each item's text
 * and enable state to that camera's CnaValue from a thread-pool work item that passes each binding
 * to the UI thread. User changes do not go back through the bindings: the handlers send
 * relative-step or clear commands through the Cnalib to its AllOn target, and ClearPanel sends a
 * confirmed series of clears with a fixed wait between them.
 */
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuAnalogItem;
using Telririx.CommonControls;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteKneeParameterControl.xaml の相互作用ロジック
    /// (MsuOverviewAbsoluteKneePanelControl が選択カメラの行の下に置く編集パネル)
    /// </summary>
    public partial class MsuOverviewAbsoluteKneeParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// -1 means no camera; the bindings that SetCameraNo queues check it when they run, and it
        /// indexes CnaValueArray directly as the camera number.
        /// </summary>
        private int m_cameraNo = -1;
        private Cnalib m_cna;

        public bool IsInitializedPrmCtrl { get; internal set; }

        public MsuOverviewAbsoluteKneeParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 各項目の一覧 (Point Master/R/G/B, Slope Master/R/G/B) とバインドするCnaValueのプロパティ名
        /// </summary>
        private MsuAnalogItemControl[] Items { get { return new MsuAnalogItemControl[] { PointMaster, PointR, PointG, PointB, SlopeMaster, SlopeR, SlopeG, SlopeB }; } }
        /// <summary>
        /// Pairs with Items by position, so both lists must keep the same order and length: slot 0
        /// binds PointMaster to KneepointMaster and slot 5 binds SlopeR to AbsoluteKneeslopeR. The
        /// two master items bind to names without the Absolute prefix.
        /// </summary>
        private static readonly string[] m_propertyNames = { "KneepointMaster", "AbsoluteKneepointR", "AbsoluteKneepointG", "AbsoluteKneepointB", "KneeslopeMaster", "AbsoluteKneeslopeR", "AbsoluteKneeslopeG", "AbsoluteKneeslopeB" };

        /// <summary>
        /// Items start disabled and unlabeled; they become enabled only through the Enable bindings
        /// that SetCameraNo adds.
        /// </summary>
        public void Initialize(Cnalib cna)
        {
            if (this.IsInitializedPrmCtrl == false)
            {
                m_cna = cna;
                foreach (var item in Items)
                {
                    item.Enable = false;
                    item.LabelControl.Visibility = Visibility.Collapsed;
                }
                this.IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// SetCameraNo(-1) clears every binding, and the work item it queues finds m_cameraNo
        /// negative and binds nothing, so nulling m_cna first does no harm.
        /// </summary>
        public void Uninitialize()
        {
            if (this.IsInitializedPrmCtrl == true)
            {
                m_cna = null;
                SetCameraNo(-1);
                this.IsInitializedPrmCtrl = false;
            }
        }

        public Cnalib GetCna()
        {
            return this.m_cna;
        }
        public string GetPanelName()
        {
            return "Knee";
        }
        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_KNEE;
        }
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        public void SetCameraNo(int cameraNo)
        {
            // Stored before the work is queued, so the queued code sees this number or a later
            // one.
            m_cameraNo = cameraNo;

            // Old bindings are cleared synchronously, so the items show disabled and stop
            // following the previous camera before the new bindings arrive.
            foreach (var item in Items)
            {
                item.Enable = false;
                if (BindingOperations.IsDataBound(item.TextBoxControl, TextBox.TextProperty))
                    BindingOperations.ClearBinding(item.TextBoxControl, TextBox.TextProperty);
                if (BindingOperations.IsDataBound(item, MsuAnalogItemControl.EnableProperty))
                    BindingOperations.ClearBinding(item, MsuAnalogItemControl.EnableProperty);
            }

            //※　バインドだけ別スレッドで行い、パネルの表示を優先する
            var items = Items;
            // Dispatcher.Invoke blocks the pool thread until the UI thread runs each item's
            // binding, so items bind one at a time and the UI thread can handle other work between
            // them.
            ThreadPool.QueueUserWorkItem(obj =>
            {
                for (int i = 0; i < items.Length; i++)
                {
                    // Copies i so the lambda uses this pass's index.
                    int no = i;
                    this.Dispatcher.Invoke(() =>
                    {
                        // Reads the field when it runs, not the argument, so after a later
                        // SetCameraNo(-1) any item still queued binds nothing, and after a switch
                        // to another camera it binds to the newer one.
                        if (m_cameraNo >= 0)
                        {
                            // The text is bound one way through ShortToNormalPaintDataConverter,
                            // so the item never writes back to CnaValue.
                            Binding bnd = new Binding(m_propertyNames[no]);
                            bnd.Source = m_cna.CnaValueArray[m_cameraNo];
                            bnd.Mode = BindingMode.OneWay;
                            bnd.Converter = new ShortToNormalPaintDataConverter();
                            BindingOperations.SetBinding(items[no].TextBoxControl, TextBox.TextProperty, bnd);

                            // Enable comes from EnableMultiValueConverter over six values, in the
                            // order AddBindingCollection adds them.
                            MultiBinding mltBnd = new MultiBinding();
                            AddBindingCollection(mltBnd.Bindings, m_propertyNames[no]);
                            mltBnd.Converter = new EnableMultiValueConverter();
                            mltBnd.Mode = BindingMode.OneWay;
                            BindingOperations.SetBinding(items[no], MsuAnalogItemControl.EnableProperty, mltBnd);
                        }
                    });
                }
            });
        }

        /// <summary>
        /// 有効/無効判定用のバインド (接続, 電源, パネルアクティブ, パラレル, IRIS-Mベース, パラメータ)
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Adds nothing for a negative camera number. The order is fixed, with the item's own
            // property last, and the converter receives the values in that order.
            if (m_cameraNo >= 0)
            {
                foreach (string name in new string[] { "Connect", "CameraPower", "ReservePanelActive", "Parallel", "ReserveIrisMbActive", propertyName })
                {
                    Binding bnd = new Binding(name);
                    bnd.Source = m_cna.CnaValueArray[m_cameraNo];
                    bnd.Mode = BindingMode.OneWay;
                    bindings.Add(bnd);
                }
            }
        }

        #region イベントハンドラ

        /// <summary>
        /// Each ChangeRel sends the step for its item to m_cna.AllOn; for R, G and B it also sends
        /// the matching Absolute command with a step of 0. Master ChangeRel and every Clear send a
        /// single command, Clear using CM_CLEAR with value 0.
        /// </summary>
        private void PointMaster_ChangeRel(short value) { m_cna.SendKneepointMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
        private void PointMaster_Clear() { m_cna.SendKneepointMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
        private void PointR_ChangeRel(short value) { m_cna.SendKneepointRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); m_cna.SendAbsoluteKneepointRCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false); }
        private void PointR_Clear() { m_cna.SendKneepointRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
        private void PointG_ChangeRel(short value) { m_cna.SendKneepointGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); m_cna.SendAbsoluteKneepointGCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false); }
        private void PointG_Clear() { m_cna.SendKneepointGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
        private void PointB_ChangeRel(short value) { m_cna.SendKneepointBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); m_cna.SendAbsoluteKneepointBCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false); }
        private void PointB_Clear() { m_cna.SendKneepointBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
        private void SlopeMaster_ChangeRel(short value) { m_cna.SendKneeslopeMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
        private void SlopeMaster_Clear() { m_cna.SendKneeslopeMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
        private void SlopeR_ChangeRel(short value) { m_cna.SendKneeslopeRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); m_cna.SendAbsoluteKneeslopeRCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false); }
        private void SlopeR_Clear() { m_cna.SendKneeslopeRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
        private void SlopeG_ChangeRel(short value) { m_cna.SendKneeslopeGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); m_cna.SendAbsoluteKneeslopeGCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false); }
        private void SlopeG_Clear() { m_cna.SendKneeslopeGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
        private void SlopeB_ChangeRel(short value) { m_cna.SendKneeslopeBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); m_cna.SendAbsoluteKneeslopeBCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false); }
        private void SlopeB_Clear() { m_cna.SendKneeslopeBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }

        /// <summary>
        /// パネルクリア (確認後、各項目を 18ms 間隔でクリア)
        /// </summary>
        private void ClearPanel()
        {
            // Enable is read when the user confirms, and a disabled master is left out. Example:
            // PointMaster disabled and SlopeMaster enabled give 7 clears with 6 waits between
            // them.
            string title = (string)Application.Current.FindResource("AllClearCaption");
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), title, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Masterは有効な場合のみ（Masterの有無で値が変わるため、Black と同じ）
                System.Action[] clears = System.Array.FindAll(new System.Action[] { PointMaster.Enable ? PointMaster_Clear : (System.Action)null, PointR_Clear, PointG_Clear, PointB_Clear,
                    SlopeMaster.Enable ? SlopeMaster_Clear : (System.Action)null, SlopeR_Clear, SlopeG_Clear, SlopeB_Clear }, c => c != null);
                for (int i = 0; i < clears.Length; i++)
                {
                    // There is no wait before the first command; each sleep blocks the thread
                    // running ClearPanel.
                    if (i > 0)
                        Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                    clears[i]();
                }
            }
        }

        #endregion
    }
}
