/*
 * Keeps a horizontal strip of black-level header controls, one for each connected camera, sorted
 * by camera number. Initialize stores the camera library and the click callback, and sizes a slot
 * array to the camera count. SetupControl can then be called repeatedly. Each call creates headers
 * for newly connected cameras, inserts them in order, drops the headers of disconnected cameras,
 * and reinitializes every remaining header. Uninitialize empties the strip and releases all
 * headers, after which Initialize works again.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;

#endregion using

namespace Telririx.Controls.MsuOverviewAbsolute
{
	/// <summary> オーバービュー(黒)ヘッダーパネルコントロールクラス </summary>
	public partial class MsuOverviewAbsoluteBlackHeaderPanelControl :
        UserControl, INotifyPropertyChanged, IOverviewPanel
	{
        // プロパティー変更通知
        private void NotifyChanged(string property)
        {
            // The event is raised only when at least one handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #region プロパティー

        /// <summary>
        /// Indexed by camera number minus one; a null slot means that camera currently has no
        /// header.
        /// </summary>
        private IOverviewCtrl[] m_controls = null;
        private Cnalib m_cna = null;
        private ClickDelegate m_clicked = null;

        private string m_basisValueMaster = null;
        /// <summary> 輝度基準マスター </summary>
        public string BasisValueMaster
        {
            get { return m_basisValueMaster; }
            set { m_basisValueMaster = value;  this.NotifyChanged("BasisValueMaster");}
        }

        // ECCommand
        private CommandId[] m_scan_commands = { CommandId.CMDID_ABS_BLACKMASTER };
        public CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }

        private int m_basisCameraNo = -1;
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
            set { m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); }
        }

        private int m_selectCameraNo = -1;
        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }
            set { m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); }
        }

        /// <summary>
        /// Set by Initialize and cleared by Uninitialize; SetupControl does nothing while it is
        /// false.
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        public event PropertyChangedEventHandler PropertyChanged = null;
        #endregion プロパティー


        public MsuOverviewAbsoluteBlackHeaderPanelControl()
		{
			this.InitializeComponent();
		}
		public OverviewId PanelId
		{
			get { return OverviewId.PI_OVERVIEW_BLACK; }
		}

        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // A repeated call while initialized is ignored, so the first library and callback stay
            // in effect.
            if (!IsInitializedPanel)
            {
                // プロパティ初期化
                m_cna = cna;
                m_clicked = clicked;
                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                IsInitializedPanel = true;
            }

        }
        public void Uninitialize()
        {
            if (IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;

                // ストックパネル配下削除
                spOvw.Children.Clear();

                if (m_controls != null)
                {
                    foreach (IOverviewCtrl ctrl in m_controls)
                    {
                        if (ctrl != null)
                        {
                            ctrl.Uninitialize();
                        }
                    }
                    m_controls = null;
                }

                IsInitializedPanel = false;
            }
        }
        public void SetupControl()
        {
            // パネル初期化ガード
            if (IsInitializedPanel)
            {
                // アプリケーションの参照取得
                App app = (App)App.Current;

                // カメラ数分ループ(カメラNoと添え字合わせるのにループ+1している。)
                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    // CnaValueArray is read with the one-based camera number, while the slots use
                    // zero-based i; for example, camera 3 reads CnaValueArray[3] and slot 2.
                    int cameraNo = i + 1;

                    // 接続の場合
                    if (m_cna.CnaValueArray[cameraNo].Connect)
                    {
                        // 絶対輝度モード無効時
                        if (!app.OverviewAbsoluteSelect)
                        {
                            // 初期化を行う。
                            if (m_controls[i] == null)
                            {
                                // A header is created only when the slot is empty, so repeated
                                // SetupControl calls never duplicate one.
                                IOverviewCtrl ctrl = new MsuOverviewAbsoluteBlackHeaderControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cameraNo;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(ctrl);
                            }
                        }
                        // 絶対輝度モード有効時
                        else
                        {   // 初期化を行う。
                            // カメラの着脱可表示が可視の場合
                            if (m_controls[i] == null && app.HdrSdrRelationItemsCameraVisiblity[i].m_visible)
                            {
                                // In absolute mode a connected camera gets a header only if its
                                // visibility entry at the zero-based index is set; an existing
                                // header is not removed when that entry is cleared.
                                IOverviewCtrl ctrl = new MsuOverviewAbsoluteBlackHeaderControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cameraNo;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(ctrl);
                            }                            
                        }

                    }
                    // 切断の場合
                    else
                    {
                        // 破棄を行う。
                        if (m_controls[i] != null)
                        {
                            // The header is taken out of the strip before it is uninitialized, and
                            // the slot is nulled so that a reconnect builds a fresh header.
                            spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }
                // 初期化
                foreach (IOverviewCtrl ctrl in m_controls)
                {
                    if (ctrl != null)
                    {
                        // Every live header is initialized on every pass, not just new ones, with
                        // this panel passed as its owner.
                        ctrl.Initialize(m_cna, this);
                    }
                }
            }
        }
        /// <summary>
        /// Finds the first child whose camera number is larger and inserts before it; for example,
        /// a strip holding cameras 1, 4 and 7 receives camera 5 at index 2. Children that are not
        /// IOverviewCtrl are skipped, and if no larger number exists the control is appended.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {

            bool isAddFlg = false;
            // ストックパネルの要素のループ
            for (int idx = 0; idx < spOvw.Children.Count; idx++)
            {
                IOverviewCtrl ctrl_ = spOvw.Children[idx] as IOverviewCtrl;
                if (ctrl_ != null && ctrl_.CameraNo > ctrl.CameraNo)
                {
                    // 現在の要素のカメラNoがコントロール(IOverviewCtrlインターフェース)
                    // のカメラNoよりも大きい場合、その要素番号にコントロールを挿入
                    spOvw.Children.Insert(idx, (UIElement)ctrl);
                    isAddFlg = true;
                    break;
                }
            }

            if (!isAddFlg)
            {
                // 挿入位置が見つからない場合、ストックパネルの末尾にコントロールを追加
                spOvw.Children.Add((UIElement)ctrl);
            }
        }

        public IOverviewCtrl GetControl(int cam_no)
        {
            // Accepts camera numbers 1 to 96 that also fit the slot array; for example, with 8
            // cameras, cam_no 9 returns null, as does a camera with no header.
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && (cam_no - 1) < m_controls.Count())
            {
                return m_controls[cam_no - 1];
            }
            return null;
        }

        public string[] GetExportOverviewData()
        {
            // Always returns null.
            return null;
        }
	}

    /// <summary> オーバービュー(黒)ラベルコントロールクラス </summary>
    public partial class MsuOverviewAbsoluteBlackLabelControl :
         UserControl
	{
        /// <summary>
        /// The Master, Red, Green and Blue row labels come from this control's XAML; the
        /// constructor only loads it.
        /// </summary>
        public MsuOverviewAbsoluteBlackLabelControl()
		{
			this.InitializeComponent();
		}
    }
}
