/*
 * Holds the application's settings and lifetime: startup, exit, call sounds, the wait cursor and
 * scene-sync clearing across windows. The constructor fills in defaults. Application_Startup then
 * reads saved values from HKCU through ReadSettings, checks the install key, copies the Reserve*
 * connection values into the live CnsMode, CameraCount and PanelCount, creates and starts Cnalib,
 * and opens an MsuWindow with the saved layout. Application_Exit writes the settings back through
 * WriteSettings and calls TermCna, and it can relaunch the program. Most persisted values are
 * looked up by name through reflection from s_settingNames. The visibility lists go to their own
 * subkeys.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.OverviewIF;

namespace Telririx.Msupc1
{
    /// <summary>
    /// アプリケーションクラス
    /// </summary>
    public partial class App : Application, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>ボタンの動作タイミング (PropertyWindow で選択)</summary>
        public enum ButtonExecType
        {
            Click,  ///< ボタンを離した時に動作
            Down    ///< ボタンを押した時に動作
        }

        /// <summary>メインタブ</summary>
        public enum TabControlId
        {
            /// <summary>
            /// These values are used directly as msuTabControl.SelectedIndex, so member order must
            /// match the tab order: CONTROL_PANEL is 0, FILE_MANAGE is 1, SYSTEM_MANAGE is 2.
            /// </summary>
            CONTROL_PANEL,
            FILE_MANAGE,
            SYSTEM_MANAGE
        }

        /// <summary>
        /// Enum settings are saved under their member names and read back with Enum.Parse, so
        /// renaming a member makes a stored value fail to parse.
        /// </summary>
        public enum CableConditionNumberDisplayType
        {
            CAM,
            CAM_AND_CCU
        }

        public enum CableConditionNumberSortType
        {
            CAM,
            CCU
        }

        public enum PlaySoundTarget
        {
            unit = 1
        }

        /// <summary>
        /// Opened with CreateSubKey both at startup and at exit, so the key is created on the first
        /// run instead of failing.
        /// </summary>
        private const string RegistryPath = @"Software\Telririx\Msupc1";

        /// <summary>
        /// Remains null if the install key check fails during startup; Application_Exit uses that
        /// null to skip saving settings and terminating the network.
        /// </summary>
        public Cnalib Cna { get; private set; }
        public CnsConnectionSetting CnsMode { get; private set; }
        public int CameraCount { get; private set; }
        public int PanelCount { get; private set; }
        /// <summary>
        /// Set at the start of Application_Exit; ExpandCollapseAllDiagnosis checks it after pumping
        /// events so that it stops touching the UI during shutdown.
        /// </summary>
        public bool AppExiting { get; set; }
        /// <summary>
        /// When true, Application_Exit starts the entry assembly again after settings are saved and
        /// TermCna has run.
        /// </summary>
        public bool AppRestart { get; set; }
        /// <summary>
        /// Computed once in Application_Startup from the current Windows identity's membership in
        /// the built-in Administrators role.
        /// </summary>
        public bool RunAdmin { get; private set; }
        public ProductSettings Csm10ProductSettings { get; private set; }
        public CultureInfo SysCulture { get; private set; }
        public TabInfoData TabInfomation { get; set; }
        public List<IpValue> RegTargetIpAddr { get; set; }
        public List<IpValue> RegMasterIpAddr { get; set; }
        /// <summary>
        /// Fifteen embedded sound streams in resource order; PlaySound rewinds a stream before each
        /// use, so the same stream can be played again.
        /// </summary>
        public UnmanagedMemoryStream[] CallSoundList { get; private set; }
        /// <summary>
        /// Kept true by ShowWaitCursor and cleared by WaitCursorTimer_Tick; the cursor is restored
        /// only on a tick that finds it already false.
        /// </summary>
        public bool ContinueWaitCursorTimer { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Persisted as "ZoomSpeed" in s_settingNames; the setter raises PropertyChanged on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        private int m_zoomSpeed = 16384;
        /// <summary>ズームの速度 (表示にバインドされる)</summary>
        public int ZoomSpeed
        {
            get { return m_zoomSpeed; }
            set { m_zoomSpeed = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("ZoomSpeed")); }
        }

        // 保存する設定 (レジストリ)
        public string InstallKey { get; set; }
        /// <summary>
        /// The Reserve* values are persisted settings; Application_Startup copies them into the
        /// live connection properties and the Cnalib constructor.
        /// </summary>
        public CnsConnectionSetting ReserveCnsMode { get; set; }
        public CnsConnectionSetting ReserveCnsMasterClientMode { get; set; }
        public string ReserveCnsTargetIpAddr { get; set; }
        public string ReserveCnsMasterIpAddr { get; set; }
        public string CnsTargetIpCmt { get; set; }
        public string CnsMasterIpCmt { get; set; }
        /// <summary>
        /// Passed to InitCna twice, once cast to uint and once as int.
        /// </summary>
        public int ReserveCnsMsuNo { get; set; }
        public int ReserveCameraCount { get; set; }
        public int ReservePanelCount { get; set; }
        /// <summary>
        /// When true, InitCna gets an empty interface address and ReserveInterfaceAddressIp is
        /// ignored.
        /// </summary>
        public bool ReserveInterfaceAddressAll { get; set; }
        public string ReserveInterfaceAddressIp { get; set; }
        public bool SendActiveOff { get; set; }
        public ButtonExecType ButtonTrigger { get; set; }
        public bool RcpaAutoModeOn { get; set; }
        public int RcpaAutoModeRcpNo { get; set; }
        public bool CallSoundOn { get; set; }
        public int CallSoundSelect { get; set; }
        public bool AllDialogShowing { get; set; }
        public bool StandardDialogShowing { get; set; }
        public bool AutoSetupDialogShowing { get; set; }
        public int ScanInterval { get; set; }
        public bool EnablePermission { get; set; }
        public string StartPageSelect { get; set; }
        public CableConditionNumberDisplayType CableConditionNumberDisplay { get; set; }
        public CableConditionNumberSortType CableConditionNumberSort { get; set; }
        // 概略表示の選択・比較 (COMPARE/SELECT ボタンにバインドされる)
        private bool m_overviewSelect;
        /// <summary>
        /// The four overview flags are not in s_settingNames, so they are not persisted and start
        /// false on each run.
        /// </summary>
        public bool OverviewSelect
        {
            get { return m_overviewSelect; }
            set { m_overviewSelect = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("OverviewSelect")); }
        }
        private bool m_overviewCompare;
        public bool OverviewCompare
        {
            get { return m_overviewCompare; }
            set { m_overviewCompare = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("OverviewCompare")); }
        }
        private bool m_overviewAbsoluteSelect;
        public bool OverviewAbsoluteSelect
        {
            get { return m_overviewAbsoluteSelect; }
            set { m_overviewAbsoluteSelect = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("OverviewAbsoluteSelect")); }
        }
        private bool m_overviewAbsoluteCompare;
        public bool OverviewAbsoluteCompare
        {
            get { return m_overviewAbsoluteCompare; }
            set { m_overviewAbsoluteCompare = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("OverviewAbsoluteCompare")); }
        }
        public string SnapFileFolder { get; set; }
        public string ReferenceFileFolder { get; set; }
        public string PresetMatrixFileFolder { get; set; }
        public string ConverterFileFolder { get; set; }
        public string SrLiveMetadataFileFolder { get; set; }
        public string UserGammaFileFolder { get; set; }
        public string HdrUserGammaFileFolder { get; set; }
        /// <summary>
        /// The scales are written with the invariant culture and read back with it, so a value such
        /// as 1.5 is stored as "1.5" on any system locale.
        /// </summary>
        public double OperationScale { get; set; }
        public double PaintScale { get; set; }
        public double MaintenanceScale { get; set; }
        public double ConfigScale { get; set; }
        public double SceneFileScale { get; set; }
        public double SnapFileScale { get; set; }
        public double OtherFilesScale { get; set; }
        public double OverviewScale { get; set; }
        public double OverviewAbsoluteScale { get; set; }
        public double OpticalLevelScale { get; set; }
        public double RcpaScale { get; set; }
        public double CcuaScale { get; set; }
        public double DiagnosisScale { get; set; }
        public double SystemConfigScale { get; set; }
        public int ConfigWindowSizeW { get; set; }
        public int ConfigWindowSizeH { get; set; }
        /// <summary>
        /// Restored onto the main window in Application_Startup, together with the saved position,
        /// size and panel expansion states.
        /// </summary>
        public WindowState WindowState { get; set; }
        public int WindowPosX { get; set; }
        public int WindowPosY { get; set; }
        public int WindowSizeW { get; set; }
        public int WindowSizeH { get; set; }
        /// <summary>
        /// -1 means no camera; Application_Startup restores a selection only when the value is
        /// between 0 and CameraCount inclusive.
        /// </summary>
        public int CameraNo { get; set; }
        public bool PanelActive { get; set; }
        public bool IrisMbActive { get; set; }
        public bool CameraPanelExpandStatus { get; set; }
        public bool ScenePanelExpandStatus { get; set; }
        public int MainTabSelectIndex { get; set; }
        public int ControlPanelTabSelectIndex { get; set; }
        public int FileManageTabSelectIndex { get; set; }
        public int SystemManageTabSelectIndex { get; set; }
        /// <summary>
        /// The visibility arrays stay null until ReadSettings rebuilds them, and WriteSettings
        /// iterates over them, so ReadSettings must run before WriteSettings.
        /// </summary>
        public VisibleCommandlPanelData[] CommandPanelVisiblity { get; set; }
        public VisibleOverviewData[] OverviewVisiblity { get; set; }
        public VisibleConfigData[] SnapFileVisiblity { get; set; }
        public VisibleConfigData[] OverviewCameraVisiblity { get; set; }
        // 再代入で通知し、バインド先 (ALL ボタン等) を更新する
        private VisibleConfigData[] m_hdrSdrRelationItemsCameraVisiblity;
        public VisibleConfigData[] HdrSdrRelationItemsCameraVisiblity
        {
            get { return m_hdrSdrRelationItemsCameraVisiblity; }
            set { m_hdrSdrRelationItemsCameraVisiblity = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("HdrSdrRelationItemsCameraVisiblity")); }
        }
        private VisibleConfigData[] m_allTargetVisiblity;
        public VisibleConfigData[] AllTargetVisiblity
        {
            get { return m_allTargetVisiblity; }
            set { m_allTargetVisiblity = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("AllTargetVisiblity")); }
        }

        /// <summary>
        /// Holds one player per target key; PlaySound replaces the entry and StopSound removes it.
        /// </summary>
        private readonly Dictionary<int, SoundPlayer> m_soundPlayers = new Dictionary<int, SoundPlayer>();
        /// <summary>
        /// Created in Application_Startup, so ShowWaitCursor relies on startup having reached that
        /// point.
        /// </summary>
        private DispatcherTimer m_waitCursorTimer;

        /// <summary>
        /// These defaults remain in force for any setting that ReadSettings finds missing from the
        /// registry.
        /// </summary>
        public App()
        {
            SysCulture = CultureInfo.CurrentUICulture;
            ReserveCnsMode = CnsConnectionSetting.CNS_MCS;
            ReserveCnsMasterClientMode = CnsConnectionSetting.CNS_MASTER;
            ReserveCnsTargetIpAddr = ReserveCnsMasterIpAddr = ReserveInterfaceAddressIp = string.Empty;
            CnsTargetIpCmt = CnsMasterIpCmt = InstallKey = string.Empty;
            ReserveCnsMsuNo = 1;
            ReserveCameraCount = 12;
            ReservePanelCount = 12;
            ReserveInterfaceAddressAll = true;
            ButtonTrigger = ButtonExecType.Click;
            RcpaAutoModeRcpNo = 1;
            CallSoundSelect = 1;
            AllDialogShowing = StandardDialogShowing = AutoSetupDialogShowing = true;
            ScanInterval = 2;
            StartPageSelect = "tabDefault";
            // All file dialogs' starting folders default to the user's Documents folder.
            string docs = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            SnapFileFolder = ReferenceFileFolder = PresetMatrixFileFolder = ConverterFileFolder = docs;
            SrLiveMetadataFileFolder = UserGammaFileFolder = HdrUserGammaFileFolder = docs;
            OperationScale = PaintScale = MaintenanceScale = ConfigScale = SceneFileScale = SnapFileScale = 1.0;
            OtherFilesScale = OverviewScale = OverviewAbsoluteScale = OpticalLevelScale = 1.0;
            RcpaScale = CcuaScale = DiagnosisScale = SystemConfigScale = 1.0;
            ConfigWindowSizeW = 640;
            ConfigWindowSizeH = 480;
            WindowState = WindowState.Normal;
            WindowSizeW = 1280;
            WindowSizeH = 1024;
            CameraNo = -1;  // 保存されるまでは、ウィンドウと同じく未選択
            CameraPanelExpandStatus = ScenePanelExpandStatus = true;
            RegTargetIpAddr = new List<IpValue>();
            RegMasterIpAddr = new List<IpValue>();
            // The order of the array follows the resource numbering _01 to _15.
            CallSoundList = new UnmanagedMemoryStream[]
            {
                Msupc1.Properties.Resources._01, Msupc1.Properties.Resources._02, Msupc1.Properties.Resources._03, Msupc1.Properties.Resources._04,
                Msupc1.Properties.Resources._05, Msupc1.Properties.Resources._06, Msupc1.Properties.Resources._07, Msupc1.Properties.Resources._08,
                Msupc1.Properties.Resources._09, Msupc1.Properties.Resources._10, Msupc1.Properties.Resources._11, Msupc1.Properties.Resources._12,
                Msupc1.Properties.Resources._13, Msupc1.Properties.Resources._14, Msupc1.Properties.Resources._15,
            };
            // Tab tree persisted under the TabVisible subkey: the root names msuTabControl, and
            // each of its three children names a sub tab control with its own tabs. Only
            // tabOverview, tabOverviewAbsolute, tabRCPAssignment and tabCCUAssignment pass true as
            // the third argument.
            TabInfomation = new TabInfoData(null, true, false, "msuTabControl", new TabInfoData[]
            {
                new TabInfoData("tabControlPanel", true, false, "ControlPanelTabControl", new TabInfoData[]
                {
                    new TabInfoData("tabOperation", true, false, null, null),
                    new TabInfoData("tabPaint", true, false, null, null),
                    new TabInfoData("tabMaintenance", true, false, null, null),
                    new TabInfoData("tabConfig", true, false, null, null),
                }),
                new TabInfoData("tabFileManage", true, false, "FileManageTabControl", new TabInfoData[]
                {
                    new TabInfoData("tabSceneFile", true, false, null, null),
                    new TabInfoData("tabSnapFile", true, false, null, null),
                    new TabInfoData("tabOtherFiles", true, false, null, null),
                }),
                new TabInfoData("tabSystemManage", true, false, "SystemManageTabControl", new TabInfoData[]
                {
                    new TabInfoData("tabOverview", true, true, null, null),
                    new TabInfoData("tabOverviewAbsolute", true, true, null, null),
                    new TabInfoData("tabOpticalLevel", true, false, null, null),
                    new TabInfoData("tabRCPAssignment", true, true, null, null),
                    new TabInfoData("tabCCUAssignment", true, true, null, null),
                    new TabInfoData("tabDiagnosis", true, false, null, null),
                    new TabInfoData("tabSystemConfig", true, false, null, null),
                }),
            });
        }

        // 設定として保存するプロパティ
        private static readonly string[] s_settingNames =
        {
            "InstallKey", "ReserveCnsMode", "ReserveCnsMasterClientMode", "ReserveCnsTargetIpAddr", "ReserveCnsMasterIpAddr",
            "CnsTargetIpCmt", "CnsMasterIpCmt", "ReserveCnsMsuNo", "ReserveCameraCount", "ReservePanelCount",
            "ReserveInterfaceAddressAll", "ReserveInterfaceAddressIp", "SendActiveOff", "ButtonTrigger", "RcpaAutoModeOn",
            "RcpaAutoModeRcpNo", "CallSoundOn", "CallSoundSelect", "AllDialogShowing", "StandardDialogShowing",
            "AutoSetupDialogShowing", "ScanInterval", "EnablePermission", "StartPageSelect", "CableConditionNumberDisplay",
            "CableConditionNumberSort", "SnapFileFolder", "ReferenceFileFolder", "PresetMatrixFileFolder", "ConverterFileFolder",
            "SrLiveMetadataFileFolder", "UserGammaFileFolder", "HdrUserGammaFileFolder", "OperationScale", "PaintScale",
            "MaintenanceScale", "ConfigScale", "SceneFileScale", "SnapFileScale", "OtherFilesScale", "OverviewScale",
            "OverviewAbsoluteScale", "OpticalLevelScale", "RcpaScale", "CcuaScale", "DiagnosisScale", "SystemConfigScale",
            "ConfigWindowSizeW", "ConfigWindowSizeH", "WindowState", "WindowPosX", "WindowPosY", "WindowSizeW", "WindowSizeH",
            "CameraNo", "PanelActive", "IrisMbActive", "CameraPanelExpandStatus", "ScenePanelExpandStatus",
            "MainTabSelectIndex", "ControlPanelTabSelectIndex", "FileManageTabSelectIndex", "SystemManageTabSelectIndex", "ZoomSpeed",
        };

        /// <summary>
        /// 設定をレジストリから読み込む
        /// </summary>
        public void ReadSettings(RegistryKey key)
        {
            // Every name in s_settingNames must exactly match a public property of App, or
            // GetProperty returns null and the loop throws.
            foreach (string name in s_settingNames)
            {
                object value = key.GetValue(name);
                // A value missing from the registry is skipped, so the property keeps the value
                // set in the constructor.
                if (value == null)
                {
                    continue;
                }
                PropertyInfo pi = GetType().GetProperty(name);
                Type t = pi.PropertyType;
                // WriteSettings stores every value as a string. Enums are parsed back by name and
                // all other types are converted with the invariant culture. For example, "True"
                // becomes a bool and "12" becomes an int.
                pi.SetValue(this, t.IsEnum ? Enum.Parse(t, value.ToString()) : Convert.ChangeType(value, t, CultureInfo.InvariantCulture));
            }
            // The IP lists are stored as multi-string values; if a value is absent or of another
            // kind, the as-cast yields null and the list is empty.
            RegTargetIpAddr = ((key.GetValue("RegTargetIpAddr") as string[]) ?? new string[0]).Select(s => new IpValue(s)).ToList();
            RegMasterIpAddr = ((key.GetValue("RegMasterIpAddr") as string[]) ?? new string[0]).Select(s => new IpValue(s)).ToList();
            // CreateSubKey opens the TabVisible subkey, or creates it if it does not yet exist, so
            // ReadConfig always gets a key.
            using (RegistryKey tabs = key.CreateSubKey("TabVisible"))
            {
                TabInfomation.ReadConfig(tabs);
            }
            // Config ウィンドウの表示設定: 全て表示で作り、保存された選択を読み込む
            CommandPanelVisiblity = Enum.GetValues(typeof(PanelId)).Cast<PanelId>().Select(id => new VisibleCommandlPanelData(true, string.Empty, id)).ToArray();
            // The lists are first built with every item visible, and VisibleConfig then overwrites
            // the items that have a stored value; each PanelId, OverviewId and MiniSnapId member
            // gets one entry.
            OverviewVisiblity = Enum.GetValues(typeof(OverviewId)).Cast<OverviewId>().Select(id => new VisibleOverviewData(id, true, string.Empty)).ToArray();
            SnapFileVisiblity = Enum.GetValues(typeof(MiniSnapId)).Cast<MiniSnapId>().Select(id => new VisibleConfigData(true, string.Empty)).ToArray();
            // These lists are sized from ReserveCameraCount because CameraCount has not been
            // assigned yet when ReadSettings runs. With 12 cameras, each list gets 12 entries
            // labelled "1" to "12".
            OverviewCameraVisiblity = Enumerable.Range(1, ReserveCameraCount).Select(i => new VisibleConfigData(true, i.ToString())).ToArray();
            HdrSdrRelationItemsCameraVisiblity = Enumerable.Range(1, ReserveCameraCount).Select(i => new VisibleConfigData(true, i.ToString())).ToArray();
            AllTargetVisiblity = Enumerable.Range(1, ReserveCameraCount).Select(i => new VisibleConfigData(true, i.ToString())).ToArray();
            // Read mode: each item's stored 1 or 0 replaces its visibility, and a missing item
            // keeps true.
            VisibleConfig(key, false);
        }

        /// <summary>
        /// 設定をレジストリに書き込む
        /// </summary>
        public void WriteSettings(RegistryKey key)
        {
            // Every setting is written as a string. A null string becomes an empty one, and for
            // example ReserveCnsMsuNo 1 is written as "1".
            foreach (string name in s_settingNames)
            {
                object value = GetType().GetProperty(name).GetValue(this);
                key.SetValue(name, Convert.ToString(value ?? string.Empty, CultureInfo.InvariantCulture));
            }
            // The lists are written from each IpValue's Entry, and ReadSettings reconstructs them
            // with new IpValue(string).
            key.SetValue("RegTargetIpAddr", RegTargetIpAddr.Select(ip => ip.Entry).ToArray(), RegistryValueKind.MultiString);
            key.SetValue("RegMasterIpAddr", RegMasterIpAddr.Select(ip => ip.Entry).ToArray(), RegistryValueKind.MultiString);
            using (RegistryKey tabs = key.CreateSubKey("TabVisible"))
            {
                TabInfomation.WriteConfig(tabs);
            }
            // Write mode stores each list item's visibility as a DWORD of 1 or 0.
            VisibleConfig(key, true);
        }

        /// <summary>
        /// Config ウィンドウの表示設定を読み書きする (一覧ごとのサブキーに 項目名 = 1/0、TabVisible と同じ形)
        /// </summary>
        private void VisibleConfig(RegistryKey key, bool write)
        {
            // Panels and overviews are keyed by enum member name, so renaming a member loses its
            // stored visibility and it falls back to visible.
            using (RegistryKey sub = key.CreateSubKey("CommandPanelVisible"))
            {
                foreach (VisibleCommandlPanelData item in CommandPanelVisiblity)
                {
                    item.m_visible = VisibleValue(sub, item.m_panel_id.ToString(), item.m_visible, write);
                }
            }
            using (RegistryKey sub = key.CreateSubKey("OverviewVisible"))
            {
                foreach (VisibleOverviewData item in OverviewVisiblity)
                {
                    item.m_visible = VisibleValue(sub, item.m_overview_id.ToString(), item.m_visible, write);
                }
            }
            // スナップファイルは MiniSnapId の順、カメラは 1 からの番号
            VisibleList(key, "SnapFileVisible", SnapFileVisiblity, i => ((MiniSnapId)i).ToString(), write);
            // Camera lists use index plus one as the value name, which matches the labels built in
            // ReadSettings: index 0 is stored as "1".
            VisibleList(key, "OverviewCameraVisible", OverviewCameraVisiblity, i => (i + 1).ToString(), write);
            VisibleList(key, "HdrSdrRelationItemsCameraVisible", HdrSdrRelationItemsCameraVisiblity, i => (i + 1).ToString(), write);
            VisibleList(key, "AllTargetVisible", AllTargetVisiblity, i => (i + 1).ToString(), write);
        }

        /// <summary>
        /// Opens or creates the subKey, then reads or writes one value per item, named by the name
        /// function applied to the item's index.
        /// </summary>
        private static void VisibleList(RegistryKey key, string subName, VisibleConfigData[] items, Func<int, string> name, bool write)
        {
            using (RegistryKey sub = key.CreateSubKey(subName))
            {
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].m_visible = VisibleValue(sub, name(i), items[i].m_visible, write);
                }
            }
        }

        /// <summary>
        /// When writing, stores 1 or 0 and returns the input unchanged, so the caller's assignment
        /// has no effect. When reading, the current value is the default, so a missing name keeps
        /// it. The int cast expects the DWORD form that write mode produces.
        /// </summary>
        private static bool VisibleValue(RegistryKey sub, string name, bool visible, bool write)
        {
            if (write)
            {
                sub.SetValue(name, visible ? 1 : 0, RegistryValueKind.DWord);
                return visible;
            }
            return 0 != (int)sub.GetValue(name, visible ? 1 : 0);
        }

        /// <summary>
        /// The order is fixed: settings are read first, then the license is checked, then the
        /// network starts, and only then is the window created, because the window setup reads
        /// CameraCount and the restored values.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
            {
                ReadSettings(key);
            }
            RunAdmin = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent())
                .IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            // Csm10ProductSettings stays null when ProductSettings.xml is missing from the
            // executable's folder.
            string productSettings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductSettings.xml");
            if (File.Exists(productSettings))
            {
                Csm10ProductSettings = ProductSettings.Deserialize(productSettings);
            }

            // ライセンス(インストールキー)の確認
            if (!Cnalib.check_install_key(Environment.MachineName, InstallKey))
            {
                MessageBox.Show("The install key is not valid. The program cannot start.", "Telririx", MessageBoxButton.OK, MessageBoxImage.Error);
                // Exits with code 1 before Cna is created, so Application_Exit finds Cna null and
                // saves nothing.
                Shutdown(1);
                return;
            }

            // 予約された接続設定で通信を開始する
            CnsMode = ReserveCnsMode;
            CameraCount = ReserveCameraCount;
            PanelCount = ReservePanelCount;
            // Cnalib is sized from the camera and panel counts copied from the reserved settings
            // just above.
            Cna = new Cnalib(CameraCount, PanelCount);
            Cna.SendActiveOff = SendActiveOff;
            // ブリッジ接続: 接続先の指定があれば能動接続、なければ受動接続
            CnsConnectionSetting bridgeMode = string.IsNullOrEmpty(ReserveCnsTargetIpAddr) ? CnsConnectionSetting.CNS_PASSIVE : CnsConnectionSetting.CNS_ACTIVE;
            // A failed InitCna only shows a message; startup continues and the main window still
            // opens.
            if (!Cna.InitCna((uint)ReserveCnsMsuNo, CnsMode, bridgeMode, ReserveCnsMasterClientMode,
                ReserveCnsTargetIpAddr, ReserveCnsMasterIpAddr, ReserveCnsMsuNo, ReserveInterfaceAddressAll ? string.Empty : ReserveInterfaceAddressIp))
            {
                MessageBox.Show("The camera network could not be started.", "Telririx", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // A 500 ms interval: after the last ShowWaitCursor call, the cursor is restored on the
            // second tick, roughly 0.5 to 1 s later.
            m_waitCursorTimer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(500) };
            m_waitCursorTimer.Tick += WaitCursorTimer_Tick;

            MsuWindow window = new MsuWindow();
            // Setting MainWindow lets Quit close this window.
            MainWindow = window;
            // 終了時に保存したウィンドウの状態を戻す
            window.WindowPosX = WindowPosX;
            window.WindowPosY = WindowPosY;
            window.WindowSizeW = WindowSizeW;
            window.WindowSizeH = WindowSizeH;
            window.WindowState = WindowState;
            window.CameraPanelExpandStatus = CameraPanelExpandStatus;
            window.ScenePanelExpandStatus = ScenePanelExpandStatus;
            // 全カメラ対象リストを送る
            window.SetAllList();
            // 終了時のカメラを、その動作状態とともに選択する (カメラパネルの ACTIVE 付き選択と同じ順)
            if (0 <= CameraNo && CameraNo <= CameraCount)
            {
                // The panel's active state and the iris state are applied before CameraSelect. For
                // example, a saved CameraNo of 3 with 12 cameras passes the range check, while the
                // default -1 skips this block.
                window.SetPanelActive(CameraNo, PanelActive);
                window.SetIrisMbActive(CameraNo, IrisMbActive);
                window.CameraSelect(CameraNo);
            }
            window.Show();
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // Nothing is saved if startup ended before Cna was created, for example after an
            // invalid install key.
            if (Cna == null)
            {
                return;
            }
            AppExiting = true;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
            {
                WriteSettings(key);
            }
            // The network is terminated after the settings are written.
            Cna.TermCna();
            if (AppRestart)
            {
                // Relaunches from the entry assembly's file path after cleanup.
                Process.Start(Assembly.GetEntryAssembly().Location);
            }
        }

        /// <summary>
        /// アプリケーションを終了する
        /// </summary>
        public void Quit()
        {
            // Closing the main window runs its closing handlers; Shutdown is called directly only
            // when no main window exists.
            if (MainWindow != null)
            {
                MainWindow.Close();
            }
            else
            {
                Shutdown();
            }
        }

        public void PlaySound(int target, UnmanagedMemoryStream sound)
        {
            // Stopping first keeps at most one player per target, so a new sound cuts off the
            // previous one for that target.
            StopSound(target);
            // The stream is shared from CallSoundList and may have been read to its end by an
            // earlier play, so it is rewound first.
            sound.Position = 0;
            SoundPlayer player = new SoundPlayer(sound);
            m_soundPlayers[target] = player;
            player.Play();
        }

        public void StopSound(int target)
        {
            SoundPlayer player;
            if (m_soundPlayers.TryGetValue(target, out player))
            {
                player.Stop();
                m_soundPlayers.Remove(target);
            }
        }

        /// <summary>
        /// 処理が続く間、待ちカーソルを表示する
        /// </summary>
        public void ShowWaitCursor()
        {
            // Each call re-arms the flag, so repeated calls during a long operation keep the wait
            // cursor shown until two ticks pass without a call.
            Mouse.OverrideCursor = Cursors.Wait;
            ContinueWaitCursorTimer = true;
            m_waitCursorTimer.Start();
        }

        private void WaitCursorTimer_Tick(object sender, EventArgs e)
        {
            // The first tick after a ShowWaitCursor call only clears the flag; the next tick, if
            // no call arrived in between, stops the timer and restores the cursor.
            if (ContinueWaitCursorTimer)
            {
                ContinueWaitCursorTimer = false;
                return;
            }
            m_waitCursorTimer.Stop();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// 他のウインドウのシーン同期を解除する
        /// </summary>
        public void ClearSceneSync(MsuWindow sender, int cam_no)
        {
            // Every other MsuWindow synced to cam_no is reset to -1, so the sender becomes the
            // only window synced to that camera.
            foreach (Window w in Windows)
            {
                MsuWindow msu = w as MsuWindow;
                if (msu != null && msu != sender && msu.MsuSceneSyncCamNo == cam_no)
                {
                    msu.MsuSceneSyncCamNo = -1;
                }
            }
        }
    }
}
