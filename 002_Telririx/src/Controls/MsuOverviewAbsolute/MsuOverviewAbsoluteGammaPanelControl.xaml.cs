/*
 * Shows one gamma summary control per connected camera in the spOvw stack, kept in camera-number
 * order, and swaps the selected camera's summary for one shared detail editor placed in the same
 * slot. Initialize must run before SetupControl. SetupControl is re-run to add controls for newly
 * connected cameras, drop those of disconnected ones and re-initialize every remaining control
 * with this panel as its owner. The m_controls array, indexed by camera number minus one, is the
 * state read by GetControl and GetExportOverviewData. CreateDistributeCurrentSettingsCommand reads
 * the application's camera values instead and packs gamma write commands into 61-byte buffers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteGammaPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewAbsoluteGammaPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel, IOverviewAbsoluteParameter
	{
		/// <summary>
		/// The six GET commands handed out through ScanCommands; the array is shared, not copied,
		/// so callers receive this same instance.
		/// </summary>
		private CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_GAMMASTEP,
            CommandId.CMDID_GAMMAMASTER,
            CommandId.CMDID_ABS_GAMMAR,
            CommandId.CMDID_ABS_GAMMAG,
            CommandId.CMDID_ABS_GAMMAB,
            CommandId.CMDID_CHUFUNC01
        };
        /// <summary>
        /// Both numbers start at -1; cameras are numbered from 1, so -1 matches no camera until a
        /// value is set.
        /// </summary>
        private int m_basisCameraNo = -1;
        private int m_selectCameraNo = -1;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public OverviewId PanelId
        {
            get
            {
                return OverviewId.PI_OVERVIEW_GAMMA;
            }
        }

        public CommandId[] ScanCommands
        {
            get
            {
                return m_scan_commands;
            }
        }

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
        /// One slot per camera, where slot 0 is camera 1; a slot is null while that camera has no
        /// summary control.
        /// </summary>
        private IOverviewCtrl[] m_controls = null;
        private Cnalib m_cna = null;
        private ClickDelegate m_clicked = null;
        private MsuOverviewAbsoluteGammaParameterControl m_ctrl = null;

        /// <summary>
        /// 初期化済み
        /// </summary>
        public bool IsInitializedPanel
        {
            get;
            internal set;
        }

        public MsuOverviewAbsoluteGammaPanelControl()
        {
            InitializeComponent();
        }
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (IsInitializedPanel == false)
            {
                this.m_cna = cna;
                this.m_clicked = clicked;
                // Sized from CameraCount once; repeated Initialize calls are ignored by the guard,
                // so the size does not change until Uninitialize.
                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                m_ctrl = new MsuOverviewAbsoluteGammaParameterControl();
                m_ctrl.Initialize(cna);
                IsInitializedPanel = true;
            }
        }
        /// <summary>
        /// Empties the stack before tearing down the detail editor and camera controls, and resets
        /// the flag so Initialize can run again.
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel == true)
            {
                m_cna = null;
                m_clicked = null;
                spOvw.Children.Clear();
                if (m_ctrl != null)
                {
                    if (m_ctrl.IsInitializedPrmCtrl == true)
                    {
                        m_ctrl.Uninitialize();
                    }
                    m_ctrl = null;
                }
                if (m_controls != null)
                {
                    foreach (IOverviewCtrl ctrl in m_controls)
                    {
                        if (ctrl != null)
                        {
                            ctrl.Uninitialize();
                        }
                    }
                }
                m_controls = null;
                IsInitializedPanel = false;
            }
        }

        /// <summary>
        /// Does nothing before Initialize. Safe to call repeatedly: existing controls are kept, and
        /// only missing ones are created.
        /// </summary>
        public void SetupControl()
        {
            if (IsInitializedPanel == true)
            {
                App app = (App)Application.Current;
                // CnaValueArray is read with the 1-based camera number while m_controls uses the
                // 0-based index.
                for (int index = 0; index < m_cna.CameraCount; index++)
                {
                    int cam_no = index + 1;
                    if (m_cna.CnaValueArray[cam_no].Connect == true)
                    {
                        // カメラの選択始動フラグ
                        if (!app.OverviewAbsoluteSelect)
                        {
                            // In normal mode every connected camera gets a control; in the
                            // two-point comparison mode that follows, only cameras whose
                            // visibility flag is set get one, and controls that already exist are
                            // kept either way.
                            if (m_controls[index] == null)
                            {
                                IOverviewCtrl ovwControl = new MsuOverviewAbsoluteGammaControl();
                                m_controls[index] = ovwControl;
                                m_controls[index].CameraNo = cam_no;
                                m_controls[index].SetClickCallback(m_clicked);
                                InsertControl(ovwControl);
                            }
                        }
                        // ２点比較用特殊画面の進行時
                        else if ((m_controls[index] == null) && (app.HdrSdrRelationItemsCameraVisiblity[index].m_visible))
                        {
                            IOverviewCtrl ovwControl = new MsuOverviewAbsoluteGammaControl();
                            m_controls[index] = ovwControl;
                            m_controls[index].CameraNo = cam_no;
                            m_controls[index].SetClickCallback(m_clicked);
                            InsertControl(ovwControl);
                        }
                        // Re-attaches the detail editor whenever the selected camera is connected,
                        // so it follows the camera after a rebuild.
                        if (cam_no == this.SelectCameraNo)
                        {
                            SetOverviewParameterControl(cam_no);
                        }
                    }
                    else
                    {
                        // A disconnected selected camera takes the detail editor off the stack and
                        // resets it to camera 0, so GetCameraNo stays above zero only while the
                        // editor is shown.
                        if (cam_no == this.SelectCameraNo)
                        {
                            if (m_ctrl.GetCameraNo() > 0)
                            {
                                spOvw.Children.Remove(m_ctrl);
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
                        }
                        if (m_controls[index] != null)
                        {
                            spOvw.Children.Remove(m_controls[index] as UserControl);
                            m_controls[index].Uninitialize();
                            m_controls[index] = null;
                        }
                    }
                }
                // Every surviving control is initialized again on each call, not just the new
                // ones.
                foreach (IOverviewCtrl ctrl in m_controls)
                {
                    if(ctrl != null)
                    {
                        ctrl.Initialize(this.m_cna, this);
                    }
                }
            }
        }
        /// <summary>
        /// Inserts before the first child with a higher camera number, so the stack stays sorted.
        /// For example, with cameras 1 and 4 shown, camera 3 goes in at index 1. Children that are
        /// not IOverviewCtrl are passed over.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool flag = false;
            for (int index = 0; index < spOvw.Children.Count; index++)
            {
                IOverviewCtrl control = spOvw.Children[index] as IOverviewCtrl;
                if (control != null && control.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(index, ctrl as UserControl);
                    flag = true;
                    break;
                }
            }
            if (flag == false)
            {
                spOvw.Children.Add(ctrl as UserControl);
            }
        }

        public IOverviewCtrl GetControl(int cam_no)
        {
            // Accepts camera numbers 1 to 96 that also fit the array, so camera 3 returns slot 2.
            // Returns null for numbers out of range and for cameras without a control.
            if(1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no - 1 < this.m_controls.Count())
            {
                return this.m_controls[cam_no-1];
            }
            return null;
		}
		/// <summary>
		/// Builds six rows, each a quoted label followed by one quoted column per existing control
		/// in camera order. Cameras without a control add no column, so with cameras 1 and 3
		/// present a row reads "Gamma","a","b".
		/// </summary>
		public string[] GetExportOverviewData()
        {
            string[] data = new string[6];
            data[0] = "\"Gamma\"";
            data[1] = "\"Gamma Step\"";
            data[2] = "\"Gamma Master\"";
            data[3] = "\"Gamma R\"";
            data[4] = "\"Gamma G\"";
            data[5] = "\"Gamma B\"";
            for (int index = 0; index < (m_controls.Count()); index++)
            {
                if (m_controls[index] != null)
                {
                    // Every slot holds an MsuOverviewAbsoluteGammaControl, because SetupControl
                    // creates no other type.
                    MsuOverviewAbsoluteGammaControl elem = (MsuOverviewAbsoluteGammaControl)(m_controls[index]);
                    data[0] += string.Format(",\"{0}\"", elem.Gamma.Content);
                    data[1] += string.Format(",\"{0}\"", elem.Step.Content);
                    data[2] += string.Format(",\"{0}\"", elem.Master.Content);
                    data[3] += string.Format(",\"{0}\"", elem.Red.Content);
                    data[4] += string.Format(",\"{0}\"", elem.Green.Content);
                    data[5] += string.Format(",\"{0}\"", elem.Blue.Content);
                }
            }
            return data;
        }

        #region "基準値"
        /// <summary>
        /// Each setter raises PropertyChanged with its own name every time, even when the value is
        /// unchanged.
        /// </summary>
        private string m_basisValueGamma;
        public string BasisValueGamma
        {
            get { return this.m_basisValueGamma; }
            set
            {
                this.m_basisValueGamma = value;
                NotifyChanged("BasisValueGamma");
            }
        }

        private string m_basisValueStep;
        public string BasisValueStep
        {
            get { return this.m_basisValueStep; }
            set
            {
                this.m_basisValueStep = value;
                NotifyChanged("BasisValueStep");
            }
        }

        private string m_basisValueRed;
        public string BasisValueRed
        {
            get { return this.m_basisValueRed; }
            set
            {
                this.m_basisValueRed = value;
                NotifyChanged("BasisValueRed");
            }
        }

        private string m_basisValueMaster;
        public string BasisValueMaster
        {
            get { return this.m_basisValueMaster; }
            set
            {
                this.m_basisValueMaster = value;
                NotifyChanged("BasisValueMaster");
            }
        }

        private string m_basisValueGreen;
        public string BasisValueGreen
        {
            get { return this.m_basisValueGreen; }
            set
            {
                this.m_basisValueGreen = value;
                NotifyChanged("BasisValueGreen");
            }
        }

        private string m_basisValueBlue;
        public string BasisValueBlue
        {
            get { return this.m_basisValueBlue; }
            set
            {
                this.m_basisValueBlue = value;
                NotifyChanged("BasisValueBlue");
            }
        }
        #endregion

        /// <summary>
        /// パラメータコントロールを構築
        /// </summary>
        /// <param name="cam_no"></param>
        private void SetOverviewParameterControl(int cam_no)
        {
            // Stays -1 unless the selected camera's control was visible. In that case the editor
            // is neither moved nor shown.
            int position = -1;
            //選択したカメラのコントロールを非表示
            //のこりのコントロールを表示
            for (int index = 0; index < this.spOvw.Children.Count; index++)
            {
                IOverviewCtrl ctrl = spOvw.Children[index] as IOverviewCtrl;
                if (ctrl != null)
                {
                    if (ctrl.CameraNo == cam_no)
                    {
                        if (ctrl.Visible == true)
                        {
                            ctrl.Visible = false;
                            // The editor goes just after the summary it replaces.
                            position = index + 1;
                        }
                    }
                    else
                    {
                        if (ctrl.Visible == false)
                        {
                            ctrl.Visible = true;
                        }
                    }
                }
            }
            //パラメータコントロールを表示する
            if (0 <= position)
            {
                // Removing the editor from a slot before the target shifts later children left by
                // one. For example, with children [c1, c2, editor, c3] and camera 3 selected,
                // position is 4, becomes 3 after removal, and the editor lands after c3.
                int pos = spOvw.Children.IndexOf(m_ctrl);
                if (0 <= pos)
                {
                    if (pos < position)
                    {
                        position--;
                    }
                    spOvw.Children.RemoveAt(pos);
                }
                m_ctrl.SetCameraNo(cam_no);
                spOvw.Children.Insert(position, m_ctrl);
            }
        }

        /// <summary>
        /// Reads the camera values from Application.Current's Cna rather than m_cna, so it needs no
        /// Initialize. Only values flagged valid are written, in the order On, Step, Master, R, G,
        /// B. The buffer left in com on return is not added to coms; the caller still holds it
        /// through the ref.
        /// </summary>
        public void CreateDistributeCurrentSettingsCommand(int cam_no, List<byte[]> coms, ref byte[] com)
        {
            App app = (App)Application.Current;

            //ON/OFF
            if (app.Cna.CnaValueArray[cam_no].GammaOn.m_valid == true)
            {
                // A false result with a non-zero first byte makes the loop store the current
                // buffer, start a new one and retry the same value. A false result on a buffer
                // whose first byte is zero ends the loop without writing that value.
                while (app.Cna.SendGammaOnCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].GammaOn.m_value, com, true) == false && com[0] > 0)
                {
                    //バッファサイズ区切りで格納し、残りは次に使う
                    AddComsAndNewCom(coms, ref com);
                }
            }
            //Step
            if (app.Cna.CnaValueArray[cam_no].GammaStep.m_valid == true)
            {
                // The same store-and-retry rule applies to each of the remaining values.
                while (app.Cna.SendGammaStepCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].GammaStep.m_value, com, true) == false && com[0] > 0)
                {
                    //バッファサイズ区切りで格納し、残りは次に使う
                    AddComsAndNewCom(coms, ref com);
                }
            }
            //Master
            if (app.Cna.CnaValueArray[cam_no].GammaMaster.m_valid == true)
            {
                while (app.Cna.SendGammaMasterCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].GammaMaster.m_value, com, true) == false && com[0] > 0)
                {
                    //バッファサイズ区切りで格納し、残りは次に使う
                    AddComsAndNewCom(coms, ref com);
                }
            }
            //R
            if (app.Cna.CnaValueArray[cam_no].GammaR.m_valid == true)
            {
                while (app.Cna.SendGammaRCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].GammaR.m_value, com, true) == false && com[0] > 0)
                {
                    //バッファサイズ区切りで格納し、残りは次に使う
                    AddComsAndNewCom(coms, ref com);
                }
            }
            //G
            if (app.Cna.CnaValueArray[cam_no].GammaG.m_valid == true)
            {
                while (app.Cna.SendGammaGCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].GammaG.m_value, com, true) == false && com[0] > 0)
                {
                    //バッファサイズ区切りで格納し、残りは次に使う
                    AddComsAndNewCom(coms, ref com);
                }
            }
            //B
            if (app.Cna.CnaValueArray[cam_no].GammaB.m_valid == true)
            {
                while (app.Cna.SendGammaBCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].GammaB.m_value, com, true) == false && com[0] > 0)
                {
                    //バッファサイズ区切りで格納し、残りは次に使う
                    AddComsAndNewCom(coms, ref com);
                }
            }
        }

        /// <summary>
        /// Because com is passed by ref here and into CreateDistributeCurrentSettingsCommand, the
        /// replacement buffer reaches the outer caller. The buffer stored in coms is the same
        /// array, not a copy.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms,ref byte[] com)
        {
            //値のついたcomをバッファに格納
            coms.Add(com);
            //含まれない残りの値を新しいバッファに移す用の新規バッファ
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            // A new array is already zero-filled; the first byte is set to 0 explicitly because
            // the loops test it.
            com[0] = 0;
        }
    }
}
