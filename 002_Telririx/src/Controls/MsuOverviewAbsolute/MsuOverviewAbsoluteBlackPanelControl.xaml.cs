/*
 * Shows one bar per connected camera with its black master, red, green and blue values, kept in
 * camera-number order in a stack panel. Each call to SetupControl creates bars for newly connected
 * cameras, removes bars for disconnected ones, and puts the selected camera's parameter view in
 * place of that camera's bar. Initialize must run first: it sets the camera count, the library
 * object and the parameter view that every later method relies on. The same bars feed the text
 * export. A separate method builds broadcast set commands from one camera's valid black values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>  
    /// MsuOverviewAbsoluteBlackPanelControl.xaml の相互作用ロジック  
    /// </summary>  
    public partial class MsuOverviewAbsoluteBlackPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel, IOverviewAbsoluteParameter
    {
        // 絶対値表示用固有定義
        private IOverviewCtrl[] m_controls;

        // コマンドID 
        private CommandId[] m_scan_commands = new CommandId[] {
            CommandId.CMDID_ABS_BLACKMASTER,
            CommandId.CMDID_ABS_BLACKR,
            CommandId.CMDID_ABS_BLACKG,
            CommandId.CMDID_ABS_BLACKB
        };
        /// <summary>
        /// The four get-command IDs, in the same master, red, green, blue order as the export rows.
        /// </summary>
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        // カメラ NO.
        private int m_basisCameraNo = -1;
        /// <summary>
        /// Starts at -1, and every assignment raises PropertyChanged, even when the value is the
        /// same.
        /// </summary>
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
            set
            {
                m_basisCameraNo = value;
                NotifyChanged("BasisCameraNo");
            }
        }

        private int m_selectCameraNo = -1;
        /// <summary>
        /// Checked against 1-based camera numbers during SetupControl, so the initial -1 never
        /// matches. Setting it does not move the parameter view until the next SetupControl pass.
        /// </summary>
        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }
            set
            {
                m_selectCameraNo = value;
                NotifyChanged("SelectCameraNo");
            }
        }

        // 処理系
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers the event is null, so the check makes raising it a no-op.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        // 絶対値表示用パラメータコントロールへの通知
        public delegate void IrisMbActiveDelegate();
        public event MsuOverviewAbsoluteBlackPanelControl.IrisMbActiveDelegate IrisMbActived;

        #region  --- IOverviewPanel パネルインターフェース実装

        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_BLACK; } }

        public bool IsInitializedPanel { get; internal set; }

        private Cnalib m_cna;

        private ClickDelegate m_clicked;

        // 絶対値表示用追加パラメータ表示
        private MsuOverviewAbsoluteBlackParameterControl m_ctrl;

        /// <summary>
        /// Does nothing after the first successful call, so a second call keeps the first library
        /// object and click callback. Each slot in the camera array starts as null.
        /// </summary>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (IsInitializedPanel == false)
            {
                m_cna = cna;
                m_clicked = clicked;

                // カメラ数カウンタ(初期化時の型は IOverviewCtrl型 & null)
                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                // 絶対値表示用追加パラメータ表示の初期化
                m_ctrl = new MsuOverviewAbsoluteBlackParameterControl();
                // The parameter view raises this panel's IrisMbActived event at the time it fires,
                // so handlers subscribed later are reached too.
                m_ctrl.Initialize(cna);
                // パラメータ表示コントロールの Master/Red/Green/Blue アクティブ時を通知
                m_ctrl.IrisMbActived += () => { if (IrisMbActived != null) IrisMbActived(); };

                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// Clears the panel's children before it uninitializes the parameter view and each camera
        /// bar. It drops both so that a later Initialize rebuilds everything from scratch.
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel == true)
            {
                m_cna = null;
                m_clicked = null;

                // 全子要素(コントローラを)削除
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
                    foreach (var ctrl in m_controls)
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
        // 構成取得時、見え消し変更時(ただし、処理内での判定)
        public void SetupControl()
        {
            // Does nothing before Initialize, because m_cna and m_controls are still null then.
            if (IsInitializedPanel == true)
            {
                // 初回取得時(無効時)の抜け対処と v2.18011/v2.23034 以降での「有効=0/無効=-1」では
                // CnaValueArrayのConnect状態を参照するのが本筋、ただしHDR/SDRが繋がると状況は少し異なる
                //		HDR/SDR(設定タブでの状態)	CnaValueArray[]
                //			Master/Red/Green/Blue	Master/Red/Green/Blue
                //							L/L		L/L
                //			~1/L			~1/L	L/L	⇒ HDR/SDRは nDispCnaValueArray を使用する以下の条件で行う
                // HDR/SDR時、CnaValueArray[]のConnectが L になる時にも対応、必要なControl作成
                Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
                // m_controls is 0-based but CnaValueArray is read by camera number. For example,
                // idx 0 is camera 1 and reads CnaValueArray[1].
                for (int idx = 0; idx < m_cna.CameraCount; idx++)
				{
					int cam_no = idx+1;

					if (m_cna.CnaValueArray[cam_no].Connect)
					{
                        // In the HDR/SDR selection mode, a bar is created only if that camera's
                        // visibility flag is set. Here the flag is checked only when the bar is
                        // created, so a bar that already exists is removed only when its camera
                        // disconnects.
                        if ( app.OverviewAbsoluteSelect == false )
						{
							// 通常のCSM1.0 相当
							if (m_controls[idx] == null)
							{
								m_controls[idx] = new MsuOverviewAbsoluteBlackControl();
								m_controls[idx].CameraNo = cam_no;
								m_controls[idx].SetClickCallback(m_clicked);

								// 挿入
								InsertControl(m_controls[idx]);
							}
						}
						else
						{ 
							// Visibilityチェックを追加
							if (m_controls[idx] == null && app.HdrSdrRelationItemsCameraVisiblity[idx].m_visible == true) {
								m_controls[idx] = new MsuOverviewAbsoluteBlackControl();
								m_controls[idx].CameraNo = cam_no;
								m_controls[idx].SetClickCallback(m_clicked);

								// 挿入
								InsertControl(m_controls[idx]);
							}
						}

						// パラメータ表示を追加・変更
						if (cam_no == SelectCameraNo)
						{
							// 選択位置に追加
							SetOverviewParameterControl(cam_no);
						}
					}
					else
					{
						// AbsoluteでCamera Offで初期化
						if (cam_no == SelectCameraNo)
						{
							// A camera number above 0 means the parameter view is on the panel.
							// Resetting it to 0 lets a later pass insert it again cleanly.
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

						// The bar of a disconnected camera is removed from the panel,
						// uninitialized and its slot cleared, so a reconnect creates a fresh bar.
						if ( m_controls[idx] != null)
						{
							spOvw.Children.Remove((FrameworkElement)m_controls[idx]);
							m_controls[idx].Uninitialize();
							m_controls[idx] = null;
						}
					}
				}

				// カメラ接続時初期化
				foreach (var ctrl in m_controls)
				{
					// Every bar that exists is initialized again on every pass, including bars
					// created on earlier passes, with this panel as its owner.
					if (ctrl != null)
					{
						ctrl.Initialize(m_cna, this);
					}
				}
			}
		}

        // 表示されているバーを残すため、挿入位置を探してから挿入を行う
        private void InsertControl(IOverviewCtrl ctrl)
        {
            // Inserts the bar before the first bar with a higher camera number, passing over
            // children that are not IOverviewCtrl. For example, with bars 2, 5 and 7, bar 6 goes
            // to index 2 and bar 9 is appended.
            bool inserted = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                var child = spOvw.Children[i] as IOverviewCtrl;
                if (child != null && child.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(i, (FrameworkElement)ctrl);
                    inserted = true;
                    break;
                }
            }
            if (inserted == false)
            {
                spOvw.Children.Add((FrameworkElement)ctrl);
            }
        }

        /// <summary>
        /// Returns null for numbers outside 1 to 96, beyond the camera count, or for a camera that
        /// has no bar. For example, camera 3 returns m_controls[2].
        /// </summary>
        public IOverviewCtrl GetControl(int cam_no)		// 1から始まる
        {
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
        /// Builds four rows, each a quoted label followed by one quoted field per existing bar in
        /// camera order. Cameras without a bar add no column. For example, bars for cameras 1 and 3
        /// with masters 10 and 12 give "Black Master","10","12".
        /// </summary>
        public string[] GetExportOverviewData()
        {
            string[] sDataParameter = new string[4];

            sDataParameter[0] = "\"Black Master\"";
            sDataParameter[1] = "\"Black R\"";
            sDataParameter[2] = "\"Black G\"";
            sDataParameter[3] = "\"Black B\"";

            for (int no = 0; no < m_controls.Count(); no++)
            {
                if (m_controls[no] != null)
                {
                    // Every bar that SetupControl creates is this type, so the cast holds for all
                    // non-null slots.
                    var ctrl = (MsuOverviewAbsoluteBlackControl)m_controls[no];

                    sDataParameter[0] += string.Format(",\"{0}\"", ctrl.Master.Content);
                    sDataParameter[1] += string.Format(",\"{0}\"", ctrl.Red.Content);
                    sDataParameter[2] += string.Format(",\"{0}\"", ctrl.Green.Content);
                    sDataParameter[3] += string.Format(",\"{0}\"", ctrl.Blue.Content);
                }
            }
            return sDataParameter;
        }

        // 基準値を更新する際の通知を行う
        private string m_basisValueMaster;
        /// <summary>
        /// Each of the four basis values raises PropertyChanged on every set, as BasisCameraNo
        /// does.
        /// </summary>
        public string BasisValueMaster
        {
            get { return m_basisValueMaster; }
            set
            {
                m_basisValueMaster = value;
                NotifyChanged("BasisValueMaster");
            }
        }

        private string m_basisValueRed;
        public string BasisValueRed
        {
            get { return m_basisValueRed; }
            set
            {
                m_basisValueRed = value;
                NotifyChanged("BasisValueRed");
            }
        }

        private string m_basisValueGreen;
        public string BasisValueGreen
        {
            get { return m_basisValueGreen; }
            set
            {
                m_basisValueGreen = value;
                NotifyChanged("BasisValueGreen");
            }
        }

        private string m_basisValueBlue;
        public string BasisValueBlue
        {
            get { return m_basisValueBlue; }
            set
            {
                m_basisValueBlue = value;
                NotifyChanged("BasisValueBlue");
            }
        }

        #endregion

        public MsuOverviewAbsoluteBlackPanelControl()
        {
            InitializeComponent();
        }


        #region --- 絶対値表示用固有処理  ---

        /// <summary>
        /// Hides the selected camera's bar and shows all other bars, which restores bars hidden for
        /// an earlier selection. It then places the parameter view right after the hidden bar.
        /// </summary>
        private void SetOverviewParameterControl(int cam_no)
        {
            // Stays -1 if no bar was found visible for this camera, for example when an earlier
            // pass already hid it. In that case the view is not moved.
            int ins_group = -1;
            for (int n = 0; n < spOvw.Children.Count; n++)
            {
                var child = spOvw.Children[n] as IOverviewCtrl;
                if (child != null)
                {
                    if (child.CameraNo == cam_no)
                    {
                        if (child.Visible == true)
                        {
                            child.Visible = false;
                            ins_group = n + 1;	// 要素の後ろに位置するよう設定
                        }
                    }
                    else
                    {
                        if (child.Visible == false)
                        {
                            child.Visible = true;
                        }
                    }
                }
            }

            if (0 <= ins_group)
            {
                int idx = spOvw.Children.IndexOf(m_ctrl);
                if (0 <= idx)
                {
                    // 挿入位置補正
                    if (idx < ins_group)
                    {
                        ins_group--;
                    }

                    spOvw.Children.RemoveAt(idx);
                }

                // 絶対値表示用パラメータ指定
                m_ctrl.SetCameraNo(cam_no);

                // 挿入
                spOvw.Children.Insert(ins_group, m_ctrl);
            }
        }

        /// <summary>
        /// For each black value that is valid for cam_no, the matching Send call writes a broadcast
        /// set command into com. When a call returns false and com[0] is positive, com is moved
        /// into coms with a fresh buffer and the call is retried. When a call returns false and
        /// com[0] is 0, that value is dropped. The last, partly filled buffer stays in com for the
        /// caller and is not added to coms. Values are read through the application's Cna, not
        /// m_cna.
        /// </summary>
        public void CreateDistributeCurrentSettingsCommand(int cam_no, List<byte[]> coms, ref byte[] com)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;

            if (app.Cna.CnaValueArray[cam_no].BlackMaster.m_valid)
            {
                while (!app.Cna.SendBlackMasterCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].BlackMaster.m_value, com, true))
                {
                    if (0 < com[0])
                    {
                        AddComsAndNewCom(coms, ref com);
                    }
                    else
                    {
                        break;
                    }
                }
            }

            if (app.Cna.CnaValueArray[cam_no].BlackR.m_valid)
            {
                while (!app.Cna.SendBlackRCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].BlackR.m_value, com, true))
                {
                    if (0 < com[0])
                    {
                        AddComsAndNewCom(coms, ref com);
                    }
                    else
                    {
                        break;
                    }
                }
            }

            if (app.Cna.CnaValueArray[cam_no].BlackG.m_valid)
            {
                while (!app.Cna.SendBlackGCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].BlackG.m_value, com, true))
                {
                    if (0 < com[0])
                    {
                        AddComsAndNewCom(coms, ref com);
                    }
                    else
                    {
                        break;
                    }
                }

            }

            if (app.Cna.CnaValueArray[cam_no].BlackB.m_valid)
            {
                while (!app.Cna.SendBlackBCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app.Cna.CnaValueArray[cam_no].BlackB.m_value, com, true))
                {
                    if (0 < com[0])
                    {
                        AddComsAndNewCom(coms, ref com);
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the caller's buffer itself in the list, then replaces the caller's reference with
        /// a new 61-byte array whose first byte is 0.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);

            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
        #endregion

    }
}
