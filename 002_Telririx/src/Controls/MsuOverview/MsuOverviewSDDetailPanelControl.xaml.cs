/*
 * Keeps a vertical stack of SD detail tiles, one for each connected camera, and one shared
 * adjustment panel placed right after the selected camera's tile. Initialize must run first. It
 * stores the camera library and click callback, sizes the tile array to the camera count and
 * prepares the adjustment panel. SetupControl is then called again and again: it adds tiles for
 * cameras that have connected, removes tiles of cameras that have disconnected and moves the
 * adjustment panel. Uninitialize tears all of this down. A tile's array slot is its camera number
 * minus one, while the stack keeps tiles in ascending camera order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewSDDetailPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewSDDetailPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// 子ウィンドウの配列
        /// </summary>
        IOverviewCtrl[] m_controls = null;

        /// <summary>
        /// カメラのライブラリ
        /// </summary>
        Cnalib m_cna = null;

        /// <summary>
        /// [IOverviewPanel]
        /// 個別クリック時のコールバック関数
        /// </summary>
        ClickDelegate m_clicked = null;

        /// <summary>
        /// SD Detail制御
        /// </summary>
        MsuOverviewSDDetailParameterControl m_ctrl = null;

        /// <summary>
        /// Raised by each public property setter below, with the property's own name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Invokes subscribers only when at least one is attached; with none, the setters below
        /// just store their value.
        /// </summary>
        private void NotifyChanged(String property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }



        /// <summary>
        /// 【IOverviewPanel実装】
        /// パネル識別を取得します。
        /// </summary>
        public OverviewId PanelId
        {
            // Fixed identifier of this panel; always the SD detail overview.
            get { return OverviewId.PI_OVERVIEW_SD_DETAIL; }
        }

        /// <summary>
        /// Returns the same array instance on every read, so a caller that changes an element
        /// changes it for all later readers.
        /// </summary>
        public CommandId[] ScanCommands
        {
             get { return m_scan_commands; }
        }

        /// <summary>
        /// Ten SD detail commands, in the same order as the ten rows built by
        /// GetExportOverviewData.
        /// </summary>
        CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_SDDETAILLEVEL,
            CommandId.CMDID_SDDETAILLIMITER,
            CommandId.CMDID_SDDETAILWLIMITER,
            CommandId.CMDID_SDDETAILBLIMITER,
            CommandId.CMDID_SDDETAILCRISPENING,
            CommandId.CMDID_SDDETAILLEVELDEPEND,
            CommandId.CMDID_SDDETAILHVRATIO,
            CommandId.CMDID_SDDETAILHFREQUENCY,
            CommandId.CMDID_SDDETAILCOMB,
            CommandId.CMDID_CCUSDFUNC02,
        };

        /// <summary>
        /// 基準植え込みカメラ番号を格納する変数
        /// </summary>
        public int BasisCameraNo { get { return m_basisCameraNo; } set { m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); } }
        /// <summary>
        /// -1 means no basis camera; the setter raises a change notification even when the value is
        /// unchanged.
        /// </summary>
        int m_basisCameraNo = -1;

        /// <summary>
        /// 選択植え込みカメラ番号を格納する変数
        /// </summary>
        public int SelectCameraNo { get { return m_selectCameraNo; } set { m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); } }
        /// <summary>
        /// -1 means no selection: camera numbers start at 1, so SetupControl never matches it and
        /// no adjustment panel is placed.
        /// </summary>
        int m_selectCameraNo = -1;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewSDDetailPanelControl()
        {
            // Builds the StackPanel spOvw declared in the XAML; its children are added later by
            // SetupControl.
            InitializeComponent();
        }


        /// <summary>
        /// 初期化済みフラグを取得します。
        /// </summary>
        public Boolean IsInitializedPanel { get; internal set; }


        /// <summary>
        /// 【IOverviewPanel実装】
        /// 初期化を行います。
        /// </summary>
        /// <param name="cna">カメラのライブラリ</param>
        /// <param name="clicked">個別クリック時のコールバック関数</param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // A second call is ignored, so the first library and callback stay in effect until
            // Uninitialize runs.
            if (IsInitializedPanel == true)
                return;

            m_cna = cna;
            m_clicked = clicked;

            //子ウィンドウの配列を初期化
            m_controls = new IOverviewCtrl[m_cna.CameraCount];

            // The single adjustment panel is created once here and reused; SetupControl moves this
            // instance between positions instead of creating new ones.
            m_ctrl = new MsuOverviewSDDetailParameterControl();
            m_ctrl.Initialize(cna);

            // Set last, so the flag is true only once the array and the adjustment panel exist.
            IsInitializedPanel = true;
        }

        /// <summary>
        /// 【IOverviewPanel実装】
        /// 後始末を行います。
        /// </summary>
        public void Uninitialize()
        {
            // Makes repeated calls harmless and avoids touching null fields when Initialize never
            // ran.
            if (IsInitializedPanel == false)
                return;

            m_cna = null;
            m_clicked = null;

            //子ウィンドウの配置を解除
            spOvw.Children.Clear();

            //SD Detail制御の後始末
            if (m_ctrl != null)
            {
                // The adjustment panel is torn down only if its own flag says it was set up.
                if (m_ctrl.IsInitializedPrmCtrl == true)
                    m_ctrl.Uninitialize();

                m_ctrl = null;
            }

            //子ウィンドウの配列
            if (m_controls != null)
            {
                // Tiles already taken off the stack above are still uninitialized here; slots of
                // disconnected cameras are null and skipped.
                foreach (var ctrl in m_controls)
                {
                    if (ctrl != null)
                        ctrl.Uninitialize();
                }

                m_controls = null;
            }

            // Cleared last so that Initialize can run again and rebuild from a fresh array.
            IsInitializedPanel = false;
        }

        /// <summary>
        /// 【IOverviewPanel実装】
        /// 表示データを更新します。
        /// </summary>
        public void SetupControl()
        {
            // Before Initialize, m_cna and m_controls are null, so this check keeps the loop below
            // from dereferencing them.
            if (IsInitializedPanel == false)
                return;

            // The application object supplies the display filter: OverviewSelect turns per-camera
            // visibility on, and OverviewCameraVisiblity holds one entry per array index.
            Msupc1.App app = (Msupc1.App)Application.Current;

            //カメラのパラメータを画面に反映
            for (int i = 0; i < m_cna.CameraCount; i++)
            {
                //カメラ番号を格納(1オリジン)
                int cam_no = i + 1;

                //カメラが接続時
                if (m_cna.CnaValueArray[cam_no].Connect == true)
                {
                    //ディスプレイ条件
                    if (app.OverviewSelect == false)
                    {
                        //子ウィンドウがない場合は、新たに子ウィンドウを作成して表示
                        if (m_controls[i] == null)
                        {
                            // A tile is created the first time a connected camera is seen; later
                            // calls find the slot filled, so a camera never gets two tiles.
                            var ctrl = new MsuOverviewSDDetailControl();
                            m_controls[i] = ctrl;

                            // The camera number is set before insertion because InsertControl
                            // orders the stack by it.
                            m_controls[i].CameraNo = cam_no;
                            m_controls[i].SetClickCallback(m_clicked);

                            // For example, with tiles for cameras 1 and 4 in the stack, camera 3
                            // is inserted at position 1, before camera 4.
                            InsertControl(ctrl);
                        }
                    }
                    else
                    {
                        // With filtering on, a connected camera gets a new tile only if its
                        // visibility entry (index i, camera number minus one) is true; an existing
                        // tile is kept even if its entry has turned false.
                        var vsbl = app.OverviewCameraVisiblity;

                        //子ウィンドウがなかった場合は、新たに窓を作成して表示します。
                        if (m_controls[i] == null && vsbl[i].m_visible == true)
                        {
                            var ctrl = new MsuOverviewSDDetailControl();
                            m_controls[i] = ctrl;

                            m_controls[i].CameraNo = cam_no;
                            m_controls[i].SetClickCallback(m_clicked);

                            InsertControl(ctrl);
                        }
                    }

                    //カメラ番号が、選択カメラの場合
                    if (cam_no == SelectCameraNo)
                    {
                        //パラ操作パネルを配置
                        SetOverviewParameterControl(cam_no);
                    }
                }
                //カメラが未接続の場合
                else
                {
                    //カメラ番号が、選択カメラの場合
                    if (cam_no == SelectCameraNo)
                    {
                        //SD Detail制御が表示されている場合
                        if (m_ctrl.GetCameraNo() > 0)
                        {
                            //SD Detail制御を非表示にします
                            spOvw.Children.Remove(m_ctrl);
                            // Camera number 0 marks the adjustment panel as not shown; the > 0
                            // test above relies on this.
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

                    //子ウィンドウがある場合
                    if (m_controls[i] != null)
                    {
                        //子ウィンドウを配列から除外
                        spOvw.Children.Remove((UIElement)m_controls[i]);
                        // The slot is cleared so that a reconnection makes SetupControl create a
                        // fresh tile.
                        m_controls[i].Uninitialize();
                        m_controls[i] = null;
                    }
                }//if
            }//for

            // Runs on every SetupControl call, so each remaining tile receives Initialize with the
            // library and this panel as owner every time, not only when it is created.
            foreach (var ctrl in m_controls)
            {
                if (ctrl != null)
                    ctrl.Initialize(m_cna, this);
            }
        }


        /// <summary>
        /// 子ウィンドウの配列にコントロールを挿入します
        /// </summary>
        /// <param name="ctrl">子ウィンドウのコントロール</param>
        void InsertControl(IOverviewCtrl ctrl)
        {
            // Inserts before the first tile with a larger camera number. Non-tile children such as
            // the adjustment panel are skipped, and if no larger number is found the tile is
            // appended at the end.
            bool flag = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                var ctrl_item = spOvw.Children[i] as IOverviewCtrl;
                if ((ctrl_item != null) && (ctrl_item.CameraNo > ctrl.CameraNo))
                {
                    spOvw.Children.Insert(i, (UIElement)ctrl);
                    flag = true;
                    break;
                }
            }

            if (flag == false)
                spOvw.Children.Add((UIElement)ctrl);
        }


        /// <summary>
        /// 子ウィンドウの配列から指定されたカメラ番号の子ウィンドウのコントロールを取得します。
        /// </summary>
        /// <param name="cam_no">植え込みカメラ番号(1オリジン)</param>
        /// <returns></returns>
        public IOverviewCtrl GetControl(int cam_no)
        {
            //範囲内の場合
            if ((1 <= cam_no) && (cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT) && ((cam_no - 1) < m_controls.Count()))
                return m_controls[cam_no - 1];

            // Reached for numbers below 1, above 96 or beyond the array; an in-range camera
            // without a tile also yields null, from its empty slot.
            return null;
        }

        /// <summary>
        /// 表示データをCSVフォーマットで取得
        /// </summary>
        /// <returns>string配列</returns>
        public string[] GetExportOverviewData()
        {
            // Row labels: each row starts with its quoted label and gets one quoted value per tile
            // appended after it.
            string[] datas = new string[10];
            datas[0] = "\"SD Detail\"";
            datas[1] = "\"SD Detail Level\"";
            datas[2] = "\"SD Detail Limiter\"";
            datas[3] = "\"SD Detail White Limiter\"";
            datas[4] = "\"SD Detail Black Limiter\"";
            datas[5] = "\"SD Detail Crispening\"";
            datas[6] = "\"SD Detail Level Depend\"";
            datas[7] = "\"SD Detail H/V Ratio\"";
            datas[8] = "\"SD Detail Frequency\"";
            datas[9] = "\"SD Detail Detail Comb\"";

            // Tiles are visited by array index, so columns follow camera order and cameras without
            // a tile add no column. For example, tiles for cameras 2 and 5 make row 0 the "SD
            // Detail" label followed by camera 2's value, then camera 5's.
            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    // The cast holds because SetupControl only ever creates
                    // MsuOverviewSDDetailControl tiles.
                    var ctrl = (MsuOverviewSDDetailControl)m_controls[i];
                    datas[0] += String.Format(",\"{0}\"", ctrl.SdDetailOnOff.Content);
                    datas[1] += String.Format(",\"{0}\"", ctrl.Level.Content);
                    datas[2] += String.Format(",\"{0}\"", ctrl.Limiter.Content);
                    datas[3] += String.Format(",\"{0}\"", ctrl.WLimiter.Content);
                    datas[4] += String.Format(",\"{0}\"", ctrl.BLimiter.Content);
                    datas[5] += String.Format(",\"{0}\"", ctrl.Crispening.Content);
                    datas[6] += String.Format(",\"{0}\"", ctrl.LevelDep.Content);
                    datas[7] += String.Format(",\"{0}\"", ctrl.HvRatio.Content);
                    datas[8] += String.Format(",\"{0}\"", ctrl.Frequency.Content);
                    datas[9] += String.Format(",\"{0}\"", ctrl.DetailComb.Content);
                }
            }

            // With no tiles, each of the ten rows holds only its label.
            return datas;
        }




        /// <summary>
        /// エクスポート用「SD Detail」格納変数
        /// </summary>
        public string BasisValueSdDetailOnOff { get { return m_basisValueSdDetailOnOff; } set { m_basisValueSdDetailOnOff = value; NotifyChanged("BasisValueSdDetailOnOff"); } }
        /// <summary>
        /// Like the other basis-value properties here, this stores a string and raises a change
        /// notification named after the property; nothing in this file reads or writes these
        /// values.
        /// </summary>
        string m_basisValueSdDetailOnOff = null;

        /// <summary>
        /// エクスポート用「SD Detail Level」格納変数
        /// </summary>
        public string BasisValueLevel { get { return m_basisValueLevel; } set { m_basisValueLevel = value; NotifyChanged("BasisValueLevel"); } }
        string m_basisValueLevel = null;

        /// <summary>
        /// エクスポート用「SD Detail Limiter」格納変数
        /// </summary>
        public string BasisValueLimiter { get { return m_basisValueLimiter; } set { m_basisValueLimiter = value; NotifyChanged("BasisValueLimiter"); } }
        string m_basisValueLimiter = null;

        /// <summary>
        /// エクスポート用「SD Detail White Limiter」格納変数
        /// </summary>
        public string BasisValueWLimiter { get { return m_basisValueWLimiter; } set { m_basisValueWLimiter = value; NotifyChanged("BasisValueWLimiter"); } }
        string m_basisValueWLimiter = null;

        /// <summary>
        /// エクスポート用「SD Detail Black Limiter」格納変数
        /// </summary>
        public string BasisValueBLimiter { get { return m_basisValueBLimiter; } set { m_basisValueBLimiter = value; NotifyChanged("BasisValueBLimiter"); } }
        string m_basisValueBLimiter = null;

        /// <summary>
        /// エクスポート用「SD Detail Crispening」格納変数
        /// </summary>
        public string BasisValueCrispening { get { return m_basisValueCrispening; } set { m_basisValueCrispening = value; NotifyChanged("BasisValueCrispening"); } }
        string m_basisValueCrispening = null;

        /// <summary>
        /// エクスポート用「SD Detail Level Depend」格納変数
        /// </summary>
        public string BasisValueLevelDep { get { return m_basisValueLevelDep; } set { m_basisValueLevelDep = value; NotifyChanged("BasisValueLevelDep"); } }
        string m_basisValueLevelDep = null;

        /// <summary>
        /// エクスポート用「SD Detail H/V Ratio」格納変数
        /// </summary>
        public string BasisValueHvRatio { get { return m_basisValueHvRatio; } set { m_basisValueHvRatio = value; NotifyChanged("BasisValueHvRatio"); } }
        string m_basisValueHvRatio = null;

        /// <summary>
        /// エクスポート用「SD Detail Frequency」格納変数
        /// </summary>
        public string BasisValueFrequency { get { return m_basisValueFrequency; } set { m_basisValueFrequency = value; NotifyChanged("BasisValueFrequency"); } }
        string m_basisValueFrequency = null;

        /// <summary>
        /// エクスポート用「SD Detail Detail Comb」格納変数
        /// </summary>
        public string BasisValueDetailComb { get { return m_basisValueDetailComb; } set { m_basisValueDetailComb = value; NotifyChanged("BasisValueDetailComb"); } }
        string m_basisValueDetailComb = null;





        /// <summary>
        /// オーバービューパネルのパラメータ操作部を配置
        /// </summary>
        void SetOverviewParameterControl(int cam_no)
        {
            //パラ操作パネルを表示する直前の位置(-1、未表示)
            int index = -1;

            // First pass: hides the selected camera's tile, shows again any tile hidden for an
            // earlier selection, and records the slot just after the selected tile.
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                var ctrl_item = spOvw.Children[i] as IOverviewCtrl;
                if (ctrl_item != null)
                {
                    //植え込みカメラ番号が一致した場合
                    if (ctrl_item.CameraNo == cam_no)
                    {
                        //表示状態の場合
                        if (ctrl_item.Visible == true)
                        {
                            ctrl_item.Visible = false;  //子ウィンドウの表示を消す
                            // The adjustment panel goes into the slot after the hidden tile, so it
                            // appears where the selected camera's tile was.
                            index = i + 1;              //パラ操作パネルを表示する直前に設定
                        }
                    }
                    //植え込みカメラ番号が一致しない場合
                    else
                    {
                        //非表示状態の場合
                        if (ctrl_item.Visible == false)
                            ctrl_item.Visible = true;   //子ウィンドウの表示を復活
                    }
                }
            }

            // Stays -1 when the selected tile was already hidden (the panel is already placed for
            // this camera) or when the camera has no tile, so nothing moves. For example, with the
            // panel at position 1 and the selected tile at 3, index is 4; removing the panel
            // shifts the tile to 2, so index drops to 3, right after it.
            if (index >= 0)
            {
                //現在の配置位置を取得
                int pos = spOvw.Children.IndexOf(m_ctrl);

                //パラ操作パネルが配置済みの場合
                if (pos >= 0)
                {
                    //現在の配置位置が、新しい配置位置より前の場合
                    //（index直前で、非表示の子ウィンドウを一つ繰り上げたが、これを補正）
                    if (pos < index)
                        index--;

                    //現在の配置を、スタックパネルから除外
                    spOvw.Children.RemoveAt(pos);
                }

                //パラ操作パネルを表示
                m_ctrl.SetCameraNo(cam_no);

                //新しい位置に配置
                spOvw.Children.Insert(index, m_ctrl);
            }
        }
    }
}
