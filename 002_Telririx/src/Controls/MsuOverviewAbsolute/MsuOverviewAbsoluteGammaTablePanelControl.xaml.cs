/*
 * Shows one row control per connected camera's gamma table values in a vertical stack kept in
 * camera-number order, with a single parameter-editing control placed directly after the selected
 * camera's row, which is hidden while selected. Initialize must run first to size the per-camera
 * array from the camera count and create the editing control. SetupControl then adds or removes
 * rows as cameras connect or disconnect, and Uninitialize tears everything down. The per-camera
 * array uses zero-based slots for one-based camera numbers. The same five gamma table items drive
 * the scan command list, the five CSV export rows and the broadcast commands built from one
 * camera's stored values.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    public partial class MsuOverviewAbsoluteGammaTablePanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel, IOverviewAbsoluteParameter
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name and does nothing when there are no
        /// subscribers. Each setter below passes its own name as a literal string, so renaming a
        /// property means updating that string too.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_GAMMA_TABLE; } }
        /// <summary>
        /// Returns the same array instance on every call, so a caller that changes its elements
        /// changes the panel's list.
        /// </summary>
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        /// <summary>
        /// Starts at -1, which matches no camera because camera numbers start at 1. The setter
        /// raises a change notification on every assignment, even when the value is unchanged.
        /// </summary>
        public int BasisCameraNo
        {
            get
            {
                return m_basisCameraNo;
            }
            set
            {
                m_basisCameraNo = value;
                NotifyChanged("BasisCameraNo");
            }
        }

        /// <summary>
        /// SetupControl compares each connected camera number against this value, so the default of
        /// -1 never places the editing control.
        /// </summary>
        public int SelectCameraNo
        {
            get
            {
                return m_selectCameraNo;
            }
            set
            {
                m_selectCameraNo = value;
                NotifyChanged("SelectCameraNo");
            }
        }

        /// <summary>
        /// 初期化完了フラグ
        /// </summary>
        public bool IsInitializedPanel
        {
            get;
            internal set;
        }

        /// <summary>
        /// Runs only once until Uninitialize clears IsInitializedPanel, so later calls keep the
        /// first Cnalib and callback. The row array gets one slot per camera, and every slot stays
        /// null until SetupControl fills it.
        /// </summary>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (!IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;
                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                m_ctrl = new MsuOverviewAbsoluteGammaTableParameterControl();
                m_ctrl.Initialize(cna);

                IsInitializedPanel = true;
            }
        }

        public void Uninitialize()
        {
            if (IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;

                // ペインが持っているコントロールを削除
                spOvw.Children.Clear();

                // The editing control is uninitialized only if it reports itself initialized, but
                // the reference is dropped either way.
                if (m_ctrl != null)
                {
                    if (m_ctrl.IsInitializedPrmCtrl)
                    {
                        m_ctrl.Uninitialize();
                    }
                    m_ctrl = null;
                }

                if (m_controls != null)
                {
                    // Each row control is uninitialized before the array is released. Null slots
                    // belong to cameras that never had a row.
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

        /// <summary>
        /// Does nothing before Initialize. Camera i+1 uses slot i of the row array, so camera 3
        /// maps to m_controls[2]. A new row is created only for an empty slot and an existing row
        /// is kept as it is, so repeated calls do not duplicate rows.
        /// </summary>
        public void SetupControl()
        {
            // 概要情報のペイン初期化を行う
            // 概要情報コントロールはペインに追加するだけにする
            // コントロールを生成して追加するのはペインクラスのタスクからコールバックする
            // 更新ボタンを押して接続が無くなった場合にもここを通る
            if (IsInitializedPanel)
            {
                App app = (App)(Application.Current);

                for (int i = 0; i < m_cna.CameraCount; ++i)
                {
                    int cam_no = i + 1;
                    // Connection state is read by camera number, so CnaValueArray is indexed from
                    // 1 while m_controls is indexed from 0.
                    if (m_cna.CnaValueArray[cam_no].Connect)
                    {
                        //全カメラ表示
                        if (!app.OverviewAbsoluteSelect)
                        {
                            if (m_controls[i] == null)
                            {
                                IOverviewCtrl ctrl = new MsuOverviewAbsoluteGammaTableControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(ctrl);
                            }
                        }
                        //HDR-SDR連動表示
                        else
                        {
                            if (m_controls[i] == null)
                            {
                                // In linked display mode, a connected camera gets a row only when
                                // its visibility flag at the zero-based index is set. A row
                                // created earlier stays even if the flag is later cleared.
                                if (app.HdrSdrRelationItemsCameraVisiblity[i].m_visible == true)
                                {
                                    IOverviewCtrl ctrl = new MsuOverviewAbsoluteGammaTableControl();
                                    m_controls[i] = ctrl;
                                    m_controls[i].CameraNo = cam_no;
                                    m_controls[i].SetClickCallback(m_clicked);
                                    InsertControl(ctrl);
                                }
                            }
                        }
                        
                        // This runs after the row is inserted, so SetOverviewParameterControl can
                        // find the selected camera's row in the stack.
                        if (cam_no == SelectCameraNo)
                        {
                            SetOverviewParameterControl(cam_no);
                        }
                    }
                    else
                    {
                        // 選択中のカメラなら
                        if ((cam_no == SelectCameraNo) && (m_ctrl.GetCameraNo() > 0))
                        {
                            // パラメータ操作コントロールを外す
                            spOvw.Children.Remove(m_ctrl);
                            // Camera number 0 marks the editing control as detached, and the
                            // GetCameraNo() > 0 test above keeps it from being removed a second
                            // time.
                            m_ctrl.SetCameraNo(0);
                            foreach (UIElement child in spOvw.Children)
                            {
                                IOverviewCtrl other = child as IOverviewCtrl;
                                if (other != null && !other.Visible)
                                {
                                    other.Visible = true;
                                }
                            }
                        }

                        // 概要情報コントロールを外す
                        if (m_controls[i] != null)
                        {
                            // The row is removed from the stack, uninitialized and its slot
                            // cleared, so a later reconnect creates a fresh row.
                            spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }

                // Every remaining row, new or old, is initialized again on each call, with the
                // panel passed as the second argument.
                foreach (IOverviewCtrl ctrl in m_controls)
                {
                    if (ctrl != null)
                    {
                        ctrl.Initialize(m_cna, this);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps rows sorted by camera number by inserting the new row before the first existing
        /// row with a higher number, or at the end if there is none. With rows for cameras 1 and 4,
        /// a row for camera 3 goes in at index 1. Children that are not IOverviewCtrl are skipped
        /// in the comparison.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool bfind = false;

            for (int i = 0; i < spOvw.Children.Count; ++i)
            {
                IOverviewCtrl cur = (spOvw.Children[i] as IOverviewCtrl);
                if (cur != null)
                {
                    if (cur.CameraNo > ctrl.CameraNo)
                    {
                        spOvw.Children.Insert(i, (UIElement)ctrl);
                        bfind = true;
                        break;
                    }
                }
            }
            if (!bfind)
            {
                spOvw.Children.Add((UIElement)ctrl);
            }
        }

        public IOverviewCtrl GetControl(int cam_no)
        {
            // Returns null for numbers outside 1 to 96, for numbers beyond the camera count, or
            // for a camera without a row.
            if ((1 <= cam_no) && (cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT) && ((cam_no - 1) < m_controls.Count()))
            {
                return m_controls[cam_no - 1];
            }
            return null;
        }

        /// <summary>
        /// Builds five CSV rows, one per gamma table item in ScanCommands order. Each row starts
        /// with its quoted label and gains one quoted, comma-prefixed cell per camera that has a
        /// row, in camera order. With rows for cameras 1 and 2, the Standard row becomes the label
        /// followed by the two cameras' Standard contents.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            string[] out_data = new string[5];
            out_data[0] = "\"Gamma Table Gamma Type\"";
            out_data[1] = "\"Gamma Table Standard\"";
            out_data[2] = "\"Gamma Table Hyper\"";
            out_data[3] = "\"Gamma Table Special\"";
            out_data[4] = "\"Gamma Table User\"";

            for (int i = 0; i < m_controls.Count(); ++i)
            {
                if (m_controls[i] != null)
                {
                    // The cast holds because SetupControl only ever stores
                    // MsuOverviewAbsoluteGammaTableControl instances in the array.
                    MsuOverviewAbsoluteGammaTableControl ctrl = (MsuOverviewAbsoluteGammaTableControl)(m_controls[i]);

                    out_data[0] += string.Format(",\"{0}\"", ctrl.GammaType.Content);
                    out_data[1] += string.Format(",\"{0}\"", ctrl.Standard.Content);
                    out_data[2] += string.Format(",\"{0}\"", ctrl.Hyper.Content);
                    out_data[3] += string.Format(",\"{0}\"", ctrl.Special.Content);
                    out_data[4] += string.Format(",\"{0}\"", ctrl.User.Content);
                }
            }

            return out_data;
        }

        /// <summary>
        /// The five Basis values only store a string and notify listeners; nothing in this class
        /// reads them.
        /// </summary>
        public string BasisValueGammaType
        {
            get
            {
                return m_basisValueGammaType;
            }
            set
            {
                m_basisValueGammaType = value;
                NotifyChanged("BasisValueGammaType");
            }
        }

        public string BasisValueStandard
        {
            get
            {
                return m_basisValueStandard;
            }
            set
            {
                m_basisValueStandard = value;
                NotifyChanged("BasisValueStandard");
            }
        }

        public string BasisValueHyper
        {
            get
            {
                return m_basisValueHyper;
            }
            set
            {
                m_basisValueHyper = value;
                NotifyChanged("BasisValueHyper");
            }
        }

        public string BasisValueSpecial
        {
            get
            {
                return m_basisValueSpecial;
            }
            set
            {
                m_basisValueSpecial = value;
                NotifyChanged("BasisValueSpecial");
            }
        }

        public string BasisValueUser
        {
            get
            {
                return m_basisValueUser;
            }
            set
            {
                m_basisValueUser = value;
                NotifyChanged("BasisValueUser");
            }
        }

        /// <summary>
        /// The order matches the five export rows and the five blocks of
        /// CreateDistributeCurrentSettingsCommand.
        /// </summary>
        CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_GAMMATABLETYPE,
            CommandId.CMDID_GAMMATABLESTANDARD,
            CommandId.CMDID_GAMMATABLEHYPER,
            CommandId.CMDID_GAMMATABLESPECIAL,
            CommandId.CMDID_GAMMATABLEUSER
        };

        int m_basisCameraNo = -1;
        int m_selectCameraNo = -1;

        /// <summary>
        /// Slot i holds the row for camera i+1, or null when that camera has no row.
        /// </summary>
        IOverviewCtrl[] m_controls;
        Cnalib m_cna;
        ClickDelegate m_clicked;

        /// <summary>
        /// A single editing control is shared by all cameras and moves within the stack to follow
        /// the selected camera.
        /// </summary>
        MsuOverviewAbsoluteGammaTableParameterControl m_ctrl;

        string m_basisValueGammaType;
        string m_basisValueStandard;
        string m_basisValueHyper;
        string m_basisValueSpecial;
        string m_basisValueUser;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewAbsoluteGammaTablePanelControl()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Hides the selected camera's row, shows all other rows, and moves the editing control to
        /// just after the hidden row. The target index is taken before the editing control is
        /// removed, so it drops by one when the editing control sat earlier in the stack. With
        /// children camera 1, editing control, camera 2 and camera 3, and camera 3 selected, the
        /// target is 4. It drops to 3 after removal, so the editing control ends up after camera 3.
        /// If the selected row was already hidden, nothing moves.
        /// </summary>
        private void SetOverviewParameterControl(int cam_no)
        {
            // 概要情報コントロールの表示設定
            int remove_pos = -1;
            for (int k = 0; k < spOvw.Children.Count; ++k)
            {
                IOverviewCtrl ctrl = (spOvw.Children[k] as IOverviewCtrl);
                if (ctrl != null)
                {
                    if (ctrl.CameraNo == cam_no)
                    {
                        if (ctrl.Visible)
                        {
                            ctrl.Visible = false;
                            remove_pos = k + 1;
                        }
                    }
                    else
                    {
                        if (!ctrl.Visible)
                        {
                            ctrl.Visible = true;
                        }
                    }
                }
            }

            if (remove_pos >= 0)
            {
                // 元の位置からパラメータ操作コントロールを削除
                int pos = spOvw.Children.IndexOf(m_ctrl);
                if (pos >= 0)
                {
                    if (pos < remove_pos)
                    {
                        remove_pos--;
                    }
                    spOvw.Children.RemoveAt(pos);
                }
                m_ctrl.SetCameraNo(cam_no);
                spOvw.Children.Insert(remove_pos, m_ctrl);
            }
        }

        /// <summary>
        /// Builds broadcast commands that copy camera cam_no's stored gamma table values to all
        /// cameras, skipping any item not marked valid. Values are read through the application's
        /// Cna object rather than m_cna, so this does not depend on Initialize having run. Full
        /// buffers are appended to coms, and the buffer still being filled is left in com for the
        /// caller.
        /// </summary>
        public void CreateDistributeCurrentSettingsCommand(int cam_no, List<byte[]> coms, ref byte[] com)
        {
            App app = (App)(Application.Current);

            if (app.Cna.CnaValueArray[cam_no].GammatableType.m_valid)
            {
                // While the send call returns false with com[0] above zero, the current buffer
                // moves into coms, a fresh buffer replaces it and the same value is retried. A
                // false return with com[0] at zero or below abandons this item. The four blocks
                // below follow the same pattern.
                while (!app.Cna.SendGammatableTypeCom(AddressModifier.ADR_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].GammatableType.m_value, com, true))
                {
                    if (com[0] <= 0)
                    {
                        break;
                    }
                    AddComsAndNewCom(coms, ref com);
                }
            }

            if (app.Cna.CnaValueArray[cam_no].GammatableStandard.m_valid)
            {
                while (!app.Cna.SendGammatableStandardCom(AddressModifier.ADR_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].GammatableStandard.m_value, com, true))
                {
                    if (com[0] <= 0)
                    {
                        break;
                    }
                    AddComsAndNewCom(coms, ref com);
                }
            }

            if (app.Cna.CnaValueArray[cam_no].GammatableHyper.m_valid)
            {
                while (!app.Cna.SendGammatableHyperCom(AddressModifier.ADR_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].GammatableHyper.m_value, com, true))
                {
                    if (com[0] <= 0)
                    {
                        break;
                    }
                    AddComsAndNewCom(coms, ref com);
                }
            }

            if (app.Cna.CnaValueArray[cam_no].GammatableSpecial.m_valid)
            {
                while (!app.Cna.SendGammatableSpecialCom(AddressModifier.ADR_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].GammatableSpecial.m_value, com, true))
                {
                    if (com[0] <= 0)
                    {
                        break;
                    }
                    AddComsAndNewCom(coms, ref com);
                }
            }

            if (app.Cna.CnaValueArray[cam_no].GammatableUser.m_valid)
            {
                while (!app.Cna.SendGammatableUserCom(AddressModifier.ADR_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].GammatableUser.m_value, com, true))
                {
                    if (com[0] <= 0)
                    {
                        break;
                    }
                    AddComsAndNewCom(coms, ref com);
                }
            }
        }

        /// <summary>
        /// コマンド配列の最後にコマンドを追加し、新しいコマンド配列を生成する
        /// </summary>
        /// <param name="coms"></param>
        /// <param name="com"></param>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            // The old buffer is added by reference and then replaced, so the caller's com points
            // to a new 61-byte array while coms keeps the previous one.
            coms.Add(com);

            // 全00で初期化する
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
