/*
 * Shows one shutter overview control per connected camera in a vertical stack, sorted by camera
 * number, with a single shared parameter editor placed directly after the selected camera in place
 * of its hidden overview. Initialize must run first: it sizes the per-camera slot array and builds
 * the editor, and SetupControl then reconciles the stack with the current connection state each
 * time it is called. Slots are indexed by camera number minus one, and GetControl and
 * GetExportOverviewData read them. Uninitialize tears everything down, after which SetupControl
 * does nothing until Initialize runs again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// パネル型オーバービューの制御コントロールクラス (シャッタ制御)
    /// </summary>
    public partial class MsuOverviewShutterPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// データバインドのプロパティに変更があった場合のイベントハンドラ
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// データバインドのプロパティに変更があった場合の通知処理
        /// </summary>
        /// <param name="property"></param>
        private void NotifyChanged(string property)
        {
            // With no subscribers the event field is null, and invoking it then would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewShutterPanelControl()
        {
            // Builds the XAML tree, so spOvw exists before any other method adds children to it.
            InitializeComponent();
        }

        //--------------------------------------------------------------
        // IPanel メンバ
        //--------------------------------------------------------------
        #region パネルインタフェース

        /// <summary>
        /// このパネルのオーバービュー ID
        /// </summary>
        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_SHUTTER; } }

        /// <summary>
        /// スキャン開始時に割り込み発行するコマンド ID
        /// </summary>
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        /// <summary>
        /// 基準とするカメラ番号の取得/設定
        /// </summary>
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }

            set
            {
                // There is no equality check, so assigning the same value still raises
                // PropertyChanged.
                m_basisCameraNo = value;
                NotifyChanged("BasisCameraNo");
            }
        }

        /// <summary>
        /// 選択中のカメラ番号の取得/設定
        /// </summary>
        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }

            set
            {
                // The default of -1 matches no camera, because camera numbers start at 1, so
                // SetupControl places no editor until a real camera is selected.
                m_selectCameraNo = value;
                NotifyChanged("SelectCameraNo");
            }
        }

        /// <summary>
        /// パネルの初期化が完了したか？
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        /// <summary>
        /// パネル型オーバービュー初期化処理
        /// </summary>
        /// <param name="cna">CNAオブジェクト</param>
        /// <param name="clicked">オーバービュー用パネルクリック時のコールバック</param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // A second call while initialized is a no-op and ignores its arguments until
            // Uninitialize runs.
            if (!IsInitializedPanel)
            {
                m_cna = cna;
                // Kept so that controls created later in SetupControl can be given the same click
                // callback.
                m_clicked = clicked;

                // Slots start empty and are filled lazily by SetupControl; slot i belongs to
                // camera i + 1.
                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                // Only one editor exists; SetOverviewParameterControl moves it to whichever camera
                // is selected.
                m_ctrl = new MsuOverviewShutterParameterControl();
                m_ctrl.Initialize(cna);

                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// パネル型オーバービュー無効化処理
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;

                // The children are detached from the stack first, then the editor and each
                // overview are uninitialized.
                this.spOvw.Children.Clear();

                if (m_ctrl != null)
                {
                    // The editor is only uninitialized if it reports being initialized.
                    if (m_ctrl.IsInitializedPrmCtrl)
                    {
                        m_ctrl.Uninitialize();
                    }
                    m_ctrl = null;
                }

                if (m_controls != null)
                {
                    foreach (var ow in m_controls)
                    {
                        if (ow != null)
                        {
                            ow.Uninitialize();
                        }
                    }
                    m_controls = null;
                }
                IsInitializedPanel = false;
            }
        }

        /// <summary>
        /// パネル型オーバービューの初期化
        /// </summary>
        public void SetupControl()
        {
            // This can be called repeatedly: existing controls are kept, newly connected cameras
            // gain one, and disconnected cameras lose theirs.
            if (IsInitializedPanel)
            {
                var app = (Msupc1.App)System.Windows.Application.Current;

                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    // CnaValueArray is indexed by camera number while m_controls uses i; for
                    // example, i = 0 is camera 1.
                    int camno = i + 1;

                    if (m_cna.CnaValueArray[camno].Connect)
                    {
                        // With OverviewSelect off, every connected camera gets a control; with it
                        // on, only cameras whose visibility flag at index i is set.
                        if (!app.OverviewSelect)
                        {
                            if (m_controls[i] == null)
                            {
                                IOverviewCtrl ow = new MsuOverviewShutterControl();
                                m_controls[i] = ow;
                                // CameraNo must be set before InsertControl, because the insertion
                                // order is decided by it.
                                m_controls[i].CameraNo = camno; // カメラ番号を引き渡しておく
                                m_controls[i].SetClickCallback(m_clicked); // クリック時のコールバックを初期化しておく
                                InsertControl(ow);
                            }
                        }
                        else
                        {
                            // A control that already exists is kept even if its visibility flag is
                            // now off; only disconnection removes it.
                            if ((m_controls[i] == null) && (app.OverviewCameraVisiblity[i].m_visible))
                            {
                                IOverviewCtrl ow = new MsuOverviewShutterControl();
                                m_controls[i] = ow;
                                m_controls[i].CameraNo = camno; // カメラ番号を引き渡しておく
                                m_controls[i].SetClickCallback(m_clicked); // クリック時のコールバックを初期化しておく
                                InsertControl(ow);
                            }
                        }

                        // オーバービュー制御パラメータ
                        if (camno == SelectCameraNo)
                        {
                            // This runs even when the selected camera has no control;
                            // SetOverviewParameterControl then finds no match and leaves the
                            // editor where it is.
                            SetOverviewParameterControl(camno);
                        }
                    }
                    else
                    {
                        // オーバービュー制御パラメータ
                        if ((camno == SelectCameraNo) && (m_ctrl.GetCameraNo() > 0))
                        {
                            this.spOvw.Children.Remove(m_ctrl);
                            m_ctrl.SetCameraNo(0); // カメラ番号を無効カメラに設定しておく
                            foreach (System.Windows.UIElement child in this.spOvw.Children)
                            {
                                IOverviewCtrl other = child as IOverviewCtrl;
                                if (other != null && !other.Visible)
                                {
                                    other.Visible = true;
                                }
                            }
                        }

                        if (m_controls[i] != null)
                        {
                            // The slot is cleared so that a later reconnect builds a fresh control
                            // rather than reusing the uninitialized one.
                            this.spOvw.Children.Remove((m_controls[i] as UserControl));
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }

                // オーバービューの初期化
                foreach (var ow in m_controls)
                {
                    // Initialize runs on every present control on every pass, including controls
                    // created in earlier passes, with this panel passed along.
                    if (ow != null)
                    {
                        ow.Initialize(m_cna, this);
                    }
                }
            }
        }

        /// <summary>
        /// オーバービューコントロールを、カメラNoが小さい順に挿入
        /// </summary>
        /// <param name="ctrl"></param>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            // The new control goes before the first child with a higher camera number. For
            // example, with children for cameras 1, 3 and 5, camera 4 lands at index 2, before 5.
            // Children that are not IOverviewCtrl are skipped, and if no higher number is found
            // the control is appended.
            bool inserted = false;
            for (int i = 0; i < this.spOvw.Children.Count; i++)
            {
                var ow = this.spOvw.Children[i] as IOverviewCtrl;

                if ((ow != null) && (ow.CameraNo > ctrl.CameraNo))
                {
                    this.spOvw.Children.Insert(i, (ctrl as UserControl));
                    inserted = true;
                    break;
                }
            }
            if (inserted == false)
            {
                this.spOvw.Children.Add((ctrl as UserControl));
            }
        }

        /// <summary>
        /// オーバービュークラスを取得
        /// </summary>
        public IOverviewCtrl GetControl(int cam_no)
        {
            // Returns null outside 1..96, beyond the slot array, or for a camera whose slot is
            // empty.
            if ((1 <= cam_no) && (cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT))
            {
                if ((cam_no - 1) < m_controls.Count())
                {
                    return m_controls[cam_no - 1];
                }
            }

            return null;
        }

        /// <summary>
        /// エクスポートデータ作成処理
        /// </summary>
        /// <returns></returns>
        public String[] GetExportOverviewData()
        {
            // Each of the six rows starts with a quoted label and gains one quoted column per
            // present control.
            String[] b = new String[6];
            b[0] = "\"Shutter\"";
            b[1] = "\"Shutter Speed\"";
            b[2] = "\"Shutter ECS\"";
            b[3] = "\"Shutter ECS Frequency\"";
            b[4] = "\"Shutter Slow Shutter\"";
            b[5] = "\"Shutter Slow Shutter Frame\"";

            // Columns follow slot order, and empty slots add no column. For example, if only
            // cameras 1 and 3 have controls, each row has two values, and the second column is
            // camera 3.
            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    // The cast holds because SetupControl only ever stores
                    // MsuOverviewShutterControl instances in the slots.
                    var ov = (MsuOverviewShutterControl)m_controls[i];
                    // String.Format renders a null Content as an empty string, so that column
                    // becomes "".
                    b[0] += String.Format(",\"{0}\"", ov.Shutter.Content);
                    b[1] += String.Format(",\"{0}\"", ov.ShutterSpeed.Content);
                    b[2] += String.Format(",\"{0}\"", ov.Ecs.Content);
                    b[3] += String.Format(",\"{0}\"", ov.EcsFreq.Content);
                    b[4] += String.Format(",\"{0}\"", ov.SlowShutter.Content);
                    b[5] += String.Format(",\"{0}\"", ov.SlowShutterFlame.Content);
                }
            }

            return b;
        }
        #endregion

        //--------------------------------------------------------------
        // Private メンバ
        //--------------------------------------------------------------
        #region プライベートメンバ

        /// <summary>
        /// オーバービュー用のコントロールインスタンス (カメラ数分生成)
        /// </summary>
        private IOverviewCtrl[] m_controls;

        /// <summary>
        /// CNAオブジェクト
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// オーバービュー用のクリックを検知した場合のデリゲート
        /// </summary>
        ClickDelegate m_clicked;

        /// <summary>
        /// オーバービュー用のパネル上に表示するコントロールインスタンス
        /// </summary>
        private MsuOverviewShutterParameterControl m_ctrl;

        /// <summary>
        /// 基準とするカメラ番号
        /// </summary>
        private int m_basisCameraNo = -1;

        /// <summary>
        /// 選択中のカメラ番号
        /// </summary>
        private int m_selectCameraNo = -1;

        /// <summary>
        /// スキャン開始時に割り込み発行を行うコマンド ID 配列
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_SHUTTERSELECT,
            CommandId.CMDID_SHUTTERECSFREQUENCY,
            CommandId.CMDID_SHUTTERSLSSELECT,
            CommandId.CMDID_CHUFUNC01,
            CommandId.CMDID_CHUFUNC06,
            CommandId.CMDID_CHUSYSTEMMODE00,
            CommandId.CMDID_CHUBCFORMATMODE,
            CommandId.CMDID_CHUMODE04,
        };

        /// <summary>
        /// The basis values are set from outside this class; each setter raises PropertyChanged
        /// with the property's name so that bindings refresh.
        /// </summary>
        private string m_basisValueShutter;
        public string BasisValueShutter
        {
            get { return m_basisValueShutter; }
            set
            {
                m_basisValueShutter = value;
                NotifyChanged("BasisValueShutter");
            }
        }

        /// <summary>
        /// Like BasisValueShutter, this raises a notification on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        private string m_basisValueShutterSpeed;
        public string BasisValueShutterSpeed
        {
            get { return m_basisValueShutterSpeed; }
            set
            {
                m_basisValueShutterSpeed = value;
                NotifyChanged("BasisValueShutterSpeed");
            }
        }

        private string m_basisValueEcs;
        public string BasisValueEcs
        {
            get { return m_basisValueEcs; }
            set
            {
                m_basisValueEcs = value;
                NotifyChanged("BasisValueEcs");
            }
        }

        private string m_basisValueEcsFreq;
        public string BasisValueEcsFreq
        {
            get { return m_basisValueEcsFreq; }
            set
            {
                m_basisValueEcsFreq = value;
                NotifyChanged("BasisValueEcsFreq");
            }
        }

        private string m_basisValueSlowShutter;
        public string BasisValueSlowShutter
        {
            get { return m_basisValueSlowShutter; }
            set
            {
                m_basisValueSlowShutter = value;
                NotifyChanged("BasisValueSlowShutter");
            }
        }

        private string m_basisValueSlowShutterFlame;
        public string BasisValueSlowShutterFlame
        {
            get { return m_basisValueSlowShutterFlame; }
            set
            {
                m_basisValueSlowShutterFlame = value;
                NotifyChanged("BasisValueSlowShutterFlame");
            }
        }
        #endregion //:: プライベートメンバ

        /// <summary>
        /// コントロールの表示カメラ番号を指定する。
        /// </summary>
        /// <param name="cam_no">カメラNo</param>
        private void SetOverviewParameterControl(int cam_no)
        {
            // Stays -1 when the selected camera has no visible control, in which case the editor
            // is not moved.
            int insert_index = -1;

            // 選択カメラのオーバービューは非表示に設定しておく
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                var control = spOvw.Children[i] as IOverviewCtrl;
                if (control != null)
                {
                    if (control.CameraNo == cam_no)
                    {
                        // Only a visible control counts. If it is already hidden because the
                        // editor took its place on an earlier pass, insert_index stays -1 and the
                        // editor keeps its current position.
                        if (control.Visible)
                        {
                            control.Visible = false;
                            insert_index = i + 1; // 制御パラメータが表示される場所とし、+1しておく
                        }
                    }
                    else
                    {
                        // Every other camera is made visible again, so changing the selection
                        // restores the previously selected camera's overview.
                        if (control.Visible == false)
                        {
                            control.Visible = true; // それ以外は表示に設定しておく
                        }
                    }
                }
            }

            // 制御パラメータの表示位置を変更する
            if (insert_index >= 0)
            {
                // 既に表示されているなら削除しておく
                int index = spOvw.Children.IndexOf(m_ctrl);
                if (index >= 0)
                {
                    // Removing the editor from before the target shifts later children down by
                    // one. For example, in [cam1, editor, cam2, cam3], selecting cam3 gives
                    // insert_index 4; the editor at index 1 lowers it to 3, and after removal the
                    // editor is inserted right after cam3.
                    if (index < insert_index)
                    {
                        insert_index--;
                    }
                    spOvw.Children.RemoveAt(index);
                }

                // 表示カメラ番号を設定する
                m_ctrl.SetCameraNo(cam_no);

                // 制御パラメータを表示させる
                spOvw.Children.Insert(insert_index, m_ctrl);         
            }
        }
    }
}
