/*
 * Keeps a vertical strip of gamma header tiles, one per connected camera, in ascending
 * camera-number order inside the spOvw stack panel. Initialize stores the data source and click
 * callback and sizes the slot array to the camera count. SetupControl then matches the slots to
 * each camera's connection state and the optional visibility filter, adding or removing tiles, and
 * Uninitialize tears everything down. The slot array and the panel's children must stay in step:
 * every non-null slot is also a child.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// Interaction logic for MsuOverviewAbsoluteGammaHeaderPanelControl.xaml
    /// </summary>
    public partial class MsuOverviewAbsoluteGammaHeaderPanelControl : UserControl, System.ComponentModel.INotifyPropertyChanged, IOverviewPanel
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged so bindings on this panel refresh; the null check covers the case
        /// of no subscribers.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
        }

        #region フィールド
        /// <summary>
        /// Slot i holds the tile for camera i + 1, or null when that camera has no tile; the array
        /// itself is null before Initialize and after Uninitialize.
        /// </summary>
        private IOverviewCtrl[] m_controls;
        private Cnalib m_cna;
        private ClickDelegate m_clicked;
        private CommandId[] m_scan_commands = new CommandId[1];
        /// <summary>
        /// Starts at -1, outside the 1-based camera numbers the tiles use.
        /// </summary>
        private int m_basisCameraNo = -1;
        private int m_selectCameraNo = -1;
        #endregion
        #region プロパティ

        /// <summary>
        /// このパネルのIDを取得
        /// </summary>
        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_GAMMA; } }

        /// <summary>
        /// スキャンコマンドの配列を取得
        /// </summary>
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        /// <summary>
        /// カメラ基準位置
        /// </summary>
        public int BasisCameraNo { get { return m_basisCameraNo; } set { m_basisCameraNo = value; NotifyChanged(nameof(BasisCameraNo)); } }
        /// <summary>
        /// 選択中カメラ位置
        /// </summary>
        public int SelectCameraNo { get { return m_selectCameraNo; } set { m_selectCameraNo = value; NotifyChanged(nameof(SelectCameraNo)); } }

        /// <summary>
        /// 【プローバ用設定】UIが初期化されたか
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }
        #endregion
        #region メソッド

        /// <summary>
        /// 【プローバ用設定】データソースの設定
        /// </summary>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // Repeated calls do nothing until Uninitialize clears the flag, so the slot array and
            // callback are never replaced while in use.
            if (false == IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;

                // Resizing a null array creates a fresh one of null slots, e.g. 4 cameras gives
                // slots 0 to 3 for cameras 1 to 4.
                Array.Resize(ref m_controls, m_cna.CameraCount);

                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// 【プローバ用設定】後始末
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel)
            {
                #region プロパティ初期化
                m_cna = null;
                m_clicked = null;
                #endregion
                #region 各ページコントロールの後始末

                // Tiles are detached from the stack panel before each is uninitialized, and the
                // slot array is dropped so a later Initialize allocates a new one.
                spOvw.Children.Clear();

                if (m_controls != null)
                {
                    foreach (IOverviewCtrl ctrl in m_controls)
                    {
                        if (ctrl != null)
                            ctrl.Uninitialize();
                    }
                    m_controls = null;
                    #endregion
                }

                IsInitializedPanel = false;
            }
        }

        /// <summary>
        /// 【プローバ用設定】コントロールの初期化
        /// </summary>
        public void SetupControl()
        {
            if (IsInitializedPanel)
            {
                Msupc1.App app = (App)Application.Current;

                for (int cam_idx = 0; cam_idx < m_cna.CameraCount; cam_idx++)
                {
                    // Slots are 0-based, but CnaValueArray and the tile's CameraNo use the 1-based
                    // camera number.
                    int cam_no = cam_idx + 1;

                    if (m_cna.CnaValueArray[cam_no].Connect)
                    {
                        if (!app.OverviewAbsoluteSelect)
                        {
                            // Tiles are created only for empty slots, so repeated calls do not
                            // duplicate tiles for cameras that stay connected.
                            if (m_controls[cam_idx] == null)
                            {
                                IOverviewCtrl ctrl = new MsuOverviewAbsoluteGammaHeaderControl();
                                m_controls[cam_idx] = ctrl;
                                m_controls[cam_idx].CameraNo = cam_no;
                                m_controls[cam_idx].SetClickCallback(m_clicked);

                                InsertControl(ctrl);
                            }
                        }
                        else
                        {
                            // With the filter on, a new tile is made only when that camera's
                            // visibility entry, indexed by slot, is set.
                            if ((m_controls[cam_idx] == null) && (app.HdrSdrRelationItemsCameraVisiblity[cam_idx].m_visible))
                            {
                                IOverviewCtrl ctrl = new MsuOverviewAbsoluteGammaHeaderControl();
                                m_controls[cam_idx] = ctrl;
                                m_controls[cam_idx].CameraNo = cam_no;
                                m_controls[cam_idx].SetClickCallback(m_clicked);

                                InsertControl(ctrl);
                            }
                        }
                    }
                    else
                    {
                        // A disconnected camera's tile is removed from both the panel and its
                        // slot, and the tile is uninitialized.
                        if (m_controls[cam_idx] != null)
                        {
                            spOvw.Children.Remove((UIElement)m_controls[cam_idx]);
                            m_controls[cam_idx].Uninitialize();
                            m_controls[cam_idx] = null;
                        }
                    }
                }

                // Every existing tile, not only the new ones, is initialized again with the data
                // source and this panel on each call.
                foreach (IOverviewCtrl ctrl in m_controls)
                {
                    if (ctrl != null)
                        ctrl.Initialize(m_cna, this);
                }
            }
        }

        /// <summary>
        /// 【プローバ用設定】コントロールを登録
        /// </summary>
        /// <param name="ctrl">コントロール</param>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            // The new tile is inserted before the first child with a higher camera number, which
            // keeps the order ascending. For example, with children for cameras 1, 3 and 5, a tile
            // for camera 4 goes in at index 2. Children that are not tiles are skipped.
            bool added = false;
            for (int ctrl_idx = 0; ctrl_idx < spOvw.Children.Count; ctrl_idx++)
            {
                IOverviewCtrl overview_ctrl = spOvw.Children[ctrl_idx] as IOverviewCtrl;

                if ((overview_ctrl != null) && (overview_ctrl.CameraNo > ctrl.CameraNo))
                {
                    spOvw.Children.Insert(ctrl_idx, (UIElement)ctrl);
                    added = true;
                    break;
                }
            }

            // No child has a higher camera number, so the tile goes at the end.
            if (!added)
            {
                spOvw.Children.Add((UIElement)ctrl);
            }
        }

        /// <summary>
        /// 【プローバ用設定】カメラ番号よりコントロールを返す
        /// </summary>
        public IOverviewCtrl GetControl(int cam_no)
        {
            // Accepts camera numbers from 1 to 96 that also fall inside the slot array; any other
            // number returns null, and so does a slot that holds no tile.
            if ((1 <= cam_no) && (cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT)
                && (cam_no - 1) < m_controls.Count())
            {
                return m_controls[cam_no - 1];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 【プローバ用設定】CSV出力用データの取得
        /// </summary>
        public string[] GetExportOverviewData()
        {
            return null;
        }

        private string m_basisValueGamma;
        public string BasisValueGamma
        {
            get { return m_basisValueGamma; }
            set { m_basisValueGamma = value; NotifyChanged(nameof(BasisValueGamma)); }
        }

        #endregion
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewAbsoluteGammaHeaderPanelControl()
        {
            // Loads the XAML that creates spOvw, which the other methods rely on.
            this.InitializeComponent();
        }
        #endregion
    }
}
