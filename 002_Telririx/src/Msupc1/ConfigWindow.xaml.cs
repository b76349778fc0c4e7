/*
 * Builds a settings dialog whose contents come from data the caller assigns to its properties, and
 * writes the operator's choices back into those same objects when OK is pressed. Assigning
 * TabInfomation walks a tree of TabInfoData to create one permission check box per tab and a list
 * of start-page entries. Assigning each visibility array creates one check box per element and
 * remembers it in a list whose index matches the array. Unchecking a page permission marks the
 * matching start-page entries as not enabled through RefreshStartPageListEnableStatus. btnOk_Click
 * copies every check box and radio button state back into the arrays, the tab tree and the
 * cable-condition properties, then sets DialogResult.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace Telririx.Msupc1
{
    /// <summary>
    /// ConfigWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ConfigWindow : Window
    {
        /// <summary>
        /// Root of the tab tree, kept so the caller can read back the Visible flags that
        /// btnOk_Click writes into its nodes.
        /// </summary>
        private TabInfoData m_TabInfomation = null;
        private VisibleCommandlPanelData[] m_CommandPanelVisiblity = null;
        private VisibleOverviewData[] m_OverviewVisiblity = null;
        private VisibleConfigData[] m_SnapFileVisiblity = null;
        private VisibleConfigData[] m_OverviewCameraVisiblity = null;
        private VisibleConfigData[] m_HdrSdrRelationItemsCameraVisiblity = null;
        private VisibleConfigData[] m_AllTargetVisiblity = null;
        /// <summary>
        /// Each list holds the check boxes of one tab in the order of its source array, so element
        /// i of a list belongs to element i of the matching visibility array.
        /// </summary>
        private List<System.Windows.Controls.CheckBox> m_listOverviewCheckBox = new List<System.Windows.Controls.CheckBox>();
        private List<System.Windows.Controls.CheckBox> m_listSnapFileCheckBox = new List<System.Windows.Controls.CheckBox>();
        private List<System.Windows.Controls.CheckBox> m_listOverviewCameraCheckBox = new List<System.Windows.Controls.CheckBox>();
        private List<System.Windows.Controls.CheckBox> m_listHdrSdrRelationItemsCameraCheckBox = new List<System.Windows.Controls.CheckBox>();
        private List<System.Windows.Controls.CheckBox> m_listAllTargetCheckBox = new List<System.Windows.Controls.CheckBox>();
        /// <summary>
        /// Starts true, so page and item permissions stay editable until the caller assigns
        /// EnablePermission.
        /// </summary>
        private bool m_EnablePermission = true;
        private App.CableConditionNumberDisplayType m_cableConditionNumberDisplay;
        private App.CableConditionNumberSortType m_cableConditionNumberSort;
        /// <summary>
        /// Matches the name of the first entry InitStartPageList always adds, so the dialog opens
        /// on that entry unless the caller picks another.
        /// </summary>
        private string m_startPageSelect = "tabDefault";

        /// <summary>
        /// 許可デフォルト設定
        /// </summary>
        public bool EnablePermission
        {
            get
            {
                return m_EnablePermission;
            }
            set
            {
                m_EnablePermission = value;
                // Setting IsChecked in code does not raise Click, so the panel states are set here
                // directly instead of through cbEnablePermission_Click.
                this.cbEnablePermission.IsChecked = m_EnablePermission;
                App app = (App)Application.Current;
                // Hidden rather than collapsed, so the layout below the box keeps its place for
                // non-admin users.
                this.cbEnablePermission.Visibility = app.RunAdmin ? Visibility.Visible : Visibility.Hidden;
                // Admin users can always edit permissions; others only when permission is enabled.
                this.spPagePermission.IsEnabled = app.RunAdmin || m_EnablePermission;
                this.spItemPermission.IsEnabled = app.RunAdmin || m_EnablePermission;
            }
        }

        /// <summary>
        /// タブ情報
        /// </summary>
        public TabInfoData TabInfomation
        {
            get
            {
                return m_TabInfomation;
            }
            set
            {
                m_TabInfomation = value;
                if (m_TabInfomation != null)
                {
                    // Must run before InitStartPageList, because RefreshStartPageListEnableStatus
                    // reads the check boxes WritePermissionTab adds to spPagePermission.
                    WritePermissionTab(m_TabInfomation, 0);
                    InitStartPageList(m_TabInfomation);
                }
            }
        }

        /// <summary>
        /// オープン時のページ選択
        /// </summary>
        public string StartPageSelect
        {
            get
            {
                return m_startPageSelect;
            }
            set
            {
                m_startPageSelect = value;
                // The step control shows the label of the matching start-page entry, or an empty
                // label when the name is not in m_startPageList.
                stepStartPageSetting.ButtonContent = GetStartPageLabel(value);
            }
        }

        /// <summary>
        /// Static, so all ConfigWindow instances share one list; InitStartPageList replaces it each
        /// time TabInfomation is assigned with a non-null value.
        /// </summary>
        public static List<StartPageItem> m_startPageList = new List<StartPageItem>();
        /// <summary>
        /// One start-page choice: m_name is the tab name stored in StartPageSelect, m_label the
        /// text shown, and m_enable whether stepStartPageSetting_CheckItem reports it as
        /// selectable.
        /// </summary>
        public class StartPageItem
        {
            public string m_name;
            public string m_label;
            public bool m_enable;

            public StartPageItem(string n, string l, bool c)
            {
                m_name = n;
                m_label = l;
                m_enable = c;
            }
        }

        /// <summary>
        /// Turns the start-page list into step data where each entry's value is its position, so
        /// the value the step control passes back indexes m_startPageList directly.
        /// </summary>
        private StepData[] ToStepDataArray(List<StartPageItem> list)
        {
            var _list = new List<StepData>();
            // A byte counter, so after 255 it wraps to 0 and later entries would share values with
            // earlier ones.
            byte value = 0;
            foreach (var item in list)
            {
                _list.Add(new StepData() { m_value = value, m_label = item.m_label });
                value++;
            }
            return _list.ToArray();
        }

        /// <summary>
        /// Linear search by tab name; on duplicate names the first entry's label wins.
        /// </summary>
        private string GetStartPageLabel(string tabName)
        {
            foreach (var item in m_startPageList)
            {
                if (item.m_name == tabName)
                {
                    return item.m_label;
                }
            }
            return "";
        }

        /// <summary>
        /// Rebuilds the start-page list from the tab tree, hands it to the step control and
        /// recomputes which entries are enabled.
        /// </summary>
        private void InitStartPageList(TabInfoData item)
        {
            m_startPageList = new List<StartPageItem>
            {
                new StartPageItem("tabDefault", "Default (last opened page)", true)
            };
            // The tree root is passed with indent 0, so its direct children are depth 1
            // (separators) and their children depth 2 (selectable pages).
            MakeStartPageList(item, 0, m_startPageList);
            stepStartPageSetting.StepDataArray = ToStepDataArray(m_startPageList);
            // Applies the current page-permission check boxes, so pages already unchecked start as
            // disabled choices.
            RefreshStartPageListEnableStatus();
        }

        /// <summary>
        /// コマンドパネル表示状態
        /// </summary>
        public VisibleCommandlPanelData[] CommandPanelVisiblity
        {
            get
            {
                return m_CommandPanelVisiblity;
            }
            set
            {
                m_CommandPanelVisiblity = value;
                if (m_CommandPanelVisiblity != null)
                {
                    // Each check box keeps its VisibleCommandlPanelData in Tag; btnOk_Click casts
                    // the Tag back to write m_visible.
                    foreach (var item in m_CommandPanelVisiblity)
                    {
                        var cb = new CheckBox();
                        cb.Margin = new Thickness(0, 12, 5, 0);
                        cb.Style = (Style)Application.Current.FindResource("BlackCheckBoxStyle");
                        cb.HorizontalContentAlignment = HorizontalAlignment.Left;
                        cb.Content = item.m_label;
                        cb.IsChecked = item.m_visible;
                        cb.Tag = item;
                        this.spItemPermission.Children.Add(cb);
                    }
                }
            }
        }

        /// <summary>
        /// サムネイル表示状態
        /// </summary>
        public VisibleOverviewData[] OverviewVisiblity
        {
            get
            {
                return m_OverviewVisiblity;
            }
            set
            {
                m_OverviewVisiblity = value;
                if (m_OverviewVisiblity != null)
                {
                    // Alternates the background between two greys on each row, so rows read as
                    // stripes: the first row gets 59,59,59, the second 52,52,52, and so on.
                    bool back = false;
                    foreach (var item in m_OverviewVisiblity)
                    {
                        var cb = new System.Windows.Controls.CheckBox();
                        cb.Style = (Style)Application.Current.FindResource("BlackCheckBoxStyle");
                        cb.Background = new SolidColorBrush(back ? Color.FromRgb(52, 52, 52) : Color.FromRgb(59, 59, 59));
                        cb.BorderBrush = new SolidColorBrush(back ? Color.FromRgb(52, 52, 52) : Color.FromRgb(59, 59, 59));
                        cb.BorderThickness = new Thickness(2);
                        cb.HorizontalContentAlignment = HorizontalAlignment.Left;
                        cb.Content = item.m_label;
                        cb.IsChecked = item.m_visible;
                        // Appended in array order; btnOk_Click writes the state of
                        // m_listOverviewCheckBox[i] back into OverviewVisiblity[i].
                        m_listOverviewCheckBox.Add(cb);
                        this.spOverviewItems.Children.Add(cb);
                        back = !back;
                    }
                }
            }
        }

        /// <summary>
        /// スナップファイル表示状態
        /// </summary>
        public VisibleConfigData[] SnapFileVisiblity
        {
            get
            {
                return m_SnapFileVisiblity;
            }
            set
            {
                // Check boxes are added, never removed, so each assignment appends a further set
                // to spSnapFileItems and m_listSnapFileCheckBox.
                m_SnapFileVisiblity = value;
                if (m_SnapFileVisiblity != null)
                {
                    bool back = false;
                    foreach (var item in m_SnapFileVisiblity)
                    {
                        var cb = new System.Windows.Controls.CheckBox();
                        cb.Style = (Style)Application.Current.FindResource("BlackCheckBoxStyle");
                        cb.Background = new SolidColorBrush(back ? Color.FromRgb(52, 52, 52) : Color.FromRgb(59, 59, 59));
                        cb.BorderBrush = new SolidColorBrush(back ? Color.FromRgb(52, 52, 52) : Color.FromRgb(59, 59, 59));
                        cb.BorderThickness = new Thickness(2);
                        cb.HorizontalContentAlignment = HorizontalAlignment.Left;
                        cb.Content = item.m_label;
                        cb.IsChecked = item.m_visible;
                        m_listSnapFileCheckBox.Add(cb);
                        this.spSnapFileItems.Children.Add(cb);
                        back = !back;
                    }
                }
            }
        }   // SnapFileVisiblity

        /// <summary>
        /// ODa-SWカメラサムネイル表示状態
        /// </summary>
        public VisibleConfigData[] OverviewCameraVisiblity
        {
            get
            {
                return m_OverviewCameraVisiblity;
            }
            set
            {
                // Only the first app.CameraCount entries get a check box; later array elements
                // keep their m_visible value because btnOk_Click only loops over the list.
                m_OverviewCameraVisiblity = value;
                if (m_OverviewCameraVisiblity != null)
                {
                    bool back = false;
                    App app = (App)Application.Current;
                    int count = 0;
                    foreach (var item in m_OverviewCameraVisiblity)
                    {
                        var cb = new System.Windows.Controls.CheckBox();
                        cb.Style = (Style)Application.Current.FindResource("BlackCheckBoxStyle");
                        cb.Background = new SolidColorBrush(back ? Color.FromRgb(52, 52, 52) : Color.FromRgb(59, 59, 59));
                        cb.BorderBrush = new SolidColorBrush(back ? Color.FromRgb(52, 52, 52) : Color.FromRgb(59, 59, 59));
                        cb.BorderThickness = new Thickness(2);
                        cb.HorizontalContentAlignment = HorizontalAlignment.Left;
                        cb.Content = item.m_label;
                        cb.IsChecked = item.m_visible;
                        m_listOverviewCameraCheckBox.Add(cb);
                        this.spOverviewCameraItems.Children.Add(cb);
                        back = !back;
                        ++count;
                        // The test comes after the add, so a non-empty array always yields at
                        // least one check box; with CameraCount 4 and 8 entries, the loop stops
                        // after the fourth.
                        if (count >= app.CameraCount)
                        {
                            break;
                        }
                    }
                }
            }
        }   // OverviewCameraVisiblity

        /// <summary>
        /// Same pattern as OverviewCameraVisiblity: one striped check box per entry, limited to
        /// app.CameraCount, read back by index in btnOk_Click.
        /// </summary>
        public VisibleConfigData[] HdrSdrRelationItemsCameraVisiblity
        {
            get
            {
                return m_HdrSdrRelationItemsCameraVisiblity;
            }
            set
            {
                m_HdrSdrRelationItemsCameraVisiblity = value;
                if (m_HdrSdrRelationItemsCameraVisiblity != null)
                {
                    bool back = false;
                    App app = (App)Application.Current;
                    int count = 0;
                    foreach (var item in m_HdrSdrRelationItemsCameraVisiblity)
                    {
                        var cb = new System.Windows.Controls.CheckBox();
                        cb.Style = (Style)Application.Current.FindResource("BlackCheckBoxStyle");
                        cb.Background = new SolidColorBrush(back ? Color.FromRgb(52, 52, 52) : Color.FromRgb(59, 59, 59));
                        cb.BorderBrush = new SolidColorBrush(back ? Color.FromRgb(52, 52, 52) : Color.FromRgb(59, 59, 59));
                        cb.BorderThickness = new Thickness(2);
                        cb.HorizontalContentAlignment = HorizontalAlignment.Left;
                        cb.Content = item.m_label;
                        cb.IsChecked = item.m_visible;
                        m_listHdrSdrRelationItemsCameraCheckBox.Add(cb);
                        this.spHdrSdrRelationItemsCameraItems.Children.Add(cb);
                        back = !back;
                        ++count;
                        if (count >= app.CameraCount)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// オールターゲットカメラサムネイル表示状態
        /// </summary>
        public VisibleConfigData[] AllTargetVisiblity
        {
            get
            {
                return m_AllTargetVisiblity;
            }
            set
            {
                // Same pattern as OverviewCameraVisiblity, filling spAllTargetItems and
                // m_listAllTargetCheckBox, limited to app.CameraCount.
                m_AllTargetVisiblity = value;
                if (m_AllTargetVisiblity != null)
                {
                    bool back = false;
                    App app = (App)Application.Current;
                    int count = 0;
                    foreach (var item in m_AllTargetVisiblity)
                    {
                        var cb = new System.Windows.Controls.CheckBox();
                        cb.Style = (Style)Application.Current.FindResource("BlackCheckBoxStyle");
                        cb.Background = new SolidColorBrush(back ? Color.FromRgb(52, 52, 52) : Color.FromRgb(59, 59, 59));
                        cb.BorderBrush = new SolidColorBrush(back ? Color.FromRgb(52, 52, 52) : Color.FromRgb(59, 59, 59));
                        cb.BorderThickness = new Thickness(2);
                        cb.HorizontalContentAlignment = HorizontalAlignment.Left;
                        cb.Content = item.m_label;
                        cb.IsChecked = item.m_visible;
                        m_listAllTargetCheckBox.Add(cb);
                        this.spAllTargetItems.Children.Add(cb);
                        back = !back;
                        ++count;
                        if (count >= app.CameraCount)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ケーブルコンディション画面のナンバー種別
        /// </summary>
        public App.CableConditionNumberDisplayType CableConditionNumberDisplay
        {
            get
            {
                return m_cableConditionNumberDisplay;
            }
            set
            {
                // Checking a radio button raises NumberDisplay_Checked, so this setter also sets
                // whether the sort radios are enabled.
                m_cableConditionNumberDisplay = value;
                switch (m_cableConditionNumberDisplay)
                {
                    case App.CableConditionNumberDisplayType.CAM:
                        rdoButtonCam.IsChecked = true;
                        break;
                    case App.CableConditionNumberDisplayType.CAM_AND_CCU:
                        rdoButtonCamCcu.IsChecked = true;
                        break;
                    // Any other enum value only trips a debug assertion; the radios keep their
                    // previous state and the field still holds the new value.
                    default:
                        System.Diagnostics.Debug.Assert(false);
                        break;
                }
            }
        }

        /// <summary>
        /// ケーブルコンディション画面のソート対象
        /// </summary>
        public App.CableConditionNumberSortType CableConditionNumberSort
        {
            get
            {
                return m_cableConditionNumberSort;
            }
            set
            {
                // Unknown values trip a debug assertion and leave both sort radios unchanged.
                m_cableConditionNumberSort = value;
                switch (m_cableConditionNumberSort)
                {
                    case App.CableConditionNumberSortType.CAM:
                        rdoButtonSortCam.IsChecked = true;
                        break;
                    case App.CableConditionNumberSortType.CCU:
                        rdoButtonSortCcu.IsChecked = true;
                        break;
                    default:
                        System.Diagnostics.Debug.Assert(false);
                        break;
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfigWindow()
        {
            InitializeComponent();
            App app = (App)Application.Current;
            // Only admin users can toggle the permission master switch; EnablePermission later
            // also hides it for others.
            cbEnablePermission.IsEnabled = app.RunAdmin;
            // In bridge connection mode (the overview tabs are MCS-only) the thumbnail, camera, HDR/SDR, all-target and
            // cable-condition tabs are collapsed, leaving Snap File and Permission visible.
            if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
            {
                this.tabOverview.Visibility = Visibility.Collapsed;
                this.tabOverviewCamera.Visibility = Visibility.Collapsed;
                this.tabHdrSdrRelationItemsCamera.Visibility = Visibility.Collapsed;
                this.tabAllTarget.Visibility = Visibility.Collapsed;
                this.tabCableCondition.Visibility = Visibility.Collapsed;
            }
            stepStartPageSetting.Enable = true;
        }   // ConfigWindow

        /// <summary>
        /// Mirrors the rule in the EnablePermission setter while the dialog is open, without
        /// storing anything; the field is only updated in btnOk_Click.
        /// </summary>
        private void cbEnablePermission_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)Application.Current;
            // A null IsChecked, possible only for a three-state box, counts as checked.
            this.spPagePermission.IsEnabled = app.RunAdmin ? true : (cbEnablePermission.IsChecked ?? true);
            this.spItemPermission.IsEnabled = app.RunAdmin ? true : (cbEnablePermission.IsChecked ?? true);
        }   // cbEnablePermission_Click

        /// <summary>
        /// Walks the tab tree depth first and appends start-page entries in tree order: each
        /// depth-1 node with a control adds a disabled separator, each depth-2 node adds a page
        /// entry named after the node.
        /// </summary>
        private void MakeStartPageList(TabInfoData item, int indent, List<StartPageItem> list)
        {
            if (item.Ctrl != null)
            {
                var text = "";
                // An exact type test, so a control derived from TabItem takes its text from Tag
                // instead of Header.
                if (item.Ctrl.GetType() == typeof(TabItem))
                {
                    text = item.Ctrl.Header as string;
                }
                else
                {
                    text = item.Ctrl.Tag as string;
                }
                
                // Nodes at depth 0 or deeper than 2 add nothing, but their children are still
                // visited.
                if (indent == 1)
                {
                    list.Add(new StartPageItem("separator", "-------------------------------------------------", false));
                }
                if (indent == 2)
                {
                    // The entry starts enabled according to the node's Visible flag;
                    // RefreshStartPageListEnableStatus later recomputes this from the check boxes.
                    list.Add(new StartPageItem(item.Name, text, item.Visible));
                }
            }
            // Null children are skipped, so a gap in SubItems does not stop the walk.
            if (item.SubItems != null)    // サブメニューあり
            {
                foreach (TabInfoData subitem in item.SubItems)
                {
                    if (subitem != null)
                    {
                        MakeStartPageList(subitem, indent + 1, list);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one permission check box per node that has a control, depth first, so
        /// spPagePermission lists parents directly above their children.
        /// </summary>
        private void WritePermissionTab(TabInfoData item, int indent)
        {
            if (item.Ctrl != null)
            {
                CheckBox permissionCheckBox = new CheckBox();
                // Indents 30 pixels per level below depth 1: a depth-1 node gets left margin 0,
                // depth 2 gets 30, and a root with a control at depth 0 gets -30.
                permissionCheckBox.Margin = new Thickness(30 * (indent - 1), 12, 5, 0);
                permissionCheckBox.Style = (Style)Application.Current.FindResource("BlackCheckBoxStyle");
                permissionCheckBox.HorizontalContentAlignment = HorizontalAlignment.Left;
                string text = string.Empty;
                if (item.Ctrl.GetType() == typeof(TabItem))
                {
                    text = item.Ctrl.Header as string;
                }
                else
                {
                    text = item.Ctrl.Tag as string;
                }
                // A header or tag that is not a string gives null from the cast and ends up as
                // empty content.
                permissionCheckBox.Content = string.IsNullOrEmpty(text) ? string.Empty : text;
                if (item.McsOnly)
                {
                    permissionCheckBox.Content += "  (MCS mode only)";
                }
                permissionCheckBox.IsChecked = item.Visible;
                // The node is kept in Tag so GetDisablePageList and btnOk_Click can read its Name
                // and write its Visible flag.
                permissionCheckBox.Tag = item;
                // Every toggle re-runs RefreshStartPageListEnableStatus, so start-page choices
                // follow the permission boxes immediately.
                permissionCheckBox.Click += this.CheckBoxClick;
                this.spPagePermission.Children.Add(permissionCheckBox);
            }
            if (item.SubItems != null)    // サブメニューあり
            {
                foreach (TabInfoData subitem in item.SubItems)
                {
                    if (subitem != null)
                    {
                        WritePermissionTab(subitem, indent + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Sets m_enable on every entry with the given name, so duplicate names all change
        /// together.
        /// </summary>
        private void SetStartPageItemEnableStatus(string name, bool check)
        {
            foreach(var item in m_startPageList)
            {
                if(item.m_name == name)
                {
                    item.m_enable = check;
                }
            }
        }

        /// <summary>
        /// Collects the tab names made unavailable by unchecked permission boxes; for three parent
        /// tabs it returns the fixed names of their child pages instead of the parent itself.
        /// </summary>
        private System.Collections.Generic.List<string> GetDisablePageList(UIElementCollection children)
        {
            var list = new System.Collections.Generic.List<string>();
            // The foreach casts every child to CheckBox and reads IsChecked.Value, so the panel
            // must hold only two-state check boxes such as WritePermissionTab creates.
            foreach (CheckBox child in children)
            {
                if (!child.IsChecked.Value)
                {
                    var tab = (TabInfoData)child.Tag;
                    var name = tab.Name;
                    // Example: unchecking "tabFileManage" yields tabSceneFile, tabSnapFile and
                    // tabOtherFiles, while unchecking any other tab yields just its own name.
                    switch (name)
                    {
                        // 子要素が無効なので、それも無効化する
                        case "tabControlPanel":
                            list.Add("tabOperation");
                            list.Add("tabPaint");
                            list.Add("tabMaintenance");
                            list.Add("tabConfig");
                            break;
                        case "tabFileManage":
                            list.Add("tabSceneFile");
                            list.Add("tabSnapFile");
                            list.Add("tabOtherFiles");
                            break;
                        case "tabSystemManage":
                            list.Add("tabOverview");
                            list.Add("tabOverviewAbsolute");
                            list.Add("tabOpticalLevel");
                            list.Add("tabRCPAssignment");
                            list.Add("tabCCUAssignment");
                            list.Add("tabDiagnosis");
                            list.Add("tabSystemConfig");
                            break;
                        // A name may appear twice if both a parent and a child are unchecked;
                        // callers only test membership, so duplicates are harmless.
                        default:
                            list.Add(name);
                            break;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Recomputes every start-page entry from scratch: all non-separator entries are enabled
        /// first, then each disabled name is switched off.
        /// </summary>
        private void RefreshStartPageListEnableStatus()
        {
            if (this.spPagePermission.Children == null)
            {
                return;
            }
            var disable_list = GetDisablePageList(this.spPagePermission.Children);
            // Separators are never re-enabled, so they stay unselectable.
            foreach (var item in m_startPageList)
            {
                if (item.m_name != "separator")
                {
                    item.m_enable = true;
                }
            }
            foreach (var disable_item in disable_list)
            {
                SetStartPageItemEnableStatus(disable_item, false);
            }
        }

        /// <summary>
        /// Click handler attached to each page-permission check box by WritePermissionTab.
        /// </summary>
        private void CheckBoxClick(object sender, EventArgs e)
        {
            RefreshStartPageListEnableStatus();
        }

        /// <summary>
        /// The bulk select and unselect handlers only change check box states; nothing reaches the
        /// data arrays until btnOk_Click copies them.
        /// </summary>
        private void btnOverviewAllSelect_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_listOverviewCheckBox != null)
            {
                for (int i = 0; i < this.m_listOverviewCheckBox.Count; ++i)
                {
                    this.m_listOverviewCheckBox[i].IsChecked = true;
                }
            }
        }   // btnOverviewAllSelect_Click

        private void btnOverviewAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_listOverviewCheckBox != null)
            {
                for (int i = 0; i < this.m_listOverviewCheckBox.Count; ++i)
                {
                    this.m_listOverviewCheckBox[i].IsChecked = false;
                }
            }
        }   // btnOverviewAllUnselect_Click

        private void btnSnapFileAllSelect_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_listSnapFileCheckBox != null)
            {
                for (int i = 0; i < this.m_listSnapFileCheckBox.Count; ++i)
                {
                    this.m_listSnapFileCheckBox[i].IsChecked = true;
                }
            }
        }   // btnSnapFileAllSelect_Click

        private void btnSnapFileAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_listSnapFileCheckBox != null)
            {
                for (int i = 0; i < this.m_listSnapFileCheckBox.Count; ++i)
                {
                    this.m_listSnapFileCheckBox[i].IsChecked = false;
                }
            }
        }   // btnSnapFileAllUnselect_Click

        private void btnOverviewCameraAllSelect_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_listOverviewCameraCheckBox != null)
            {
                for (int i = 0; i < this.m_listOverviewCameraCheckBox.Count; ++i)
                {
                    this.m_listOverviewCameraCheckBox[i].IsChecked = true;
                }
            }
        }   // btnOverviewCameraAllSelect_Click

        private void btnOverviewCameraAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_listOverviewCameraCheckBox != null)
            {
                for (int i = 0; i < this.m_listOverviewCameraCheckBox.Count; ++i)
                {
                    this.m_listOverviewCameraCheckBox[i].IsChecked = false;
                }
            }
        }   // btnOverviewCameraAllUnselect_Click

        private void btnHdrSdrRelationItemsCameraAllSelect_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_listHdrSdrRelationItemsCameraCheckBox != null)
            {
                for (int i = 0; i < this.m_listHdrSdrRelationItemsCameraCheckBox.Count; ++i)
                {
                    this.m_listHdrSdrRelationItemsCameraCheckBox[i].IsChecked = true;
                }
            }
        }

        private void btnHdrSdrRelationItemsCameraAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_listHdrSdrRelationItemsCameraCheckBox != null)
            {
                for (int i = 0; i < this.m_listHdrSdrRelationItemsCameraCheckBox.Count; ++i)
                {
                    this.m_listHdrSdrRelationItemsCameraCheckBox[i].IsChecked = false;
                }
            }
        }

        private void btnAllTargetAllSelect_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_listAllTargetCheckBox != null)
            {
                for (int i = 0; i < this.m_listAllTargetCheckBox.Count; ++i)
                {
                    this.m_listAllTargetCheckBox[i].IsChecked = true;
                }
            }
        }   // btnAllTargetAllSelect_Click

        private void btnAllTargetAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_listAllTargetCheckBox != null)
            {
                for (int i = 0; i < this.m_listAllTargetCheckBox.Count; ++i)
                {
                    this.m_listAllTargetCheckBox[i].IsChecked = false;
                }
            }
        }   // btnAllTargetAllUnselect_Click

        /// <summary>
        /// Runs whenever either display radio becomes checked, including when the
        /// CableConditionNumberDisplay setter checks one.
        /// </summary>
        private void NumberDisplay_Checked(object sender, RoutedEventArgs e)
        {
            // Sorting only matters when CCU numbers are shown, so "CAM" alone disables both sort
            // choices; the chosen sort radio keeps its check and is still saved in btnOk_Click.
            if (rdoButtonCam.IsChecked.Value)
            {
                rdoButtonSortCam.IsEnabled = false;
                rdoButtonSortCcu.IsEnabled = false;
            }
            else
            {
                rdoButtonSortCam.IsEnabled = true;
                rdoButtonSortCcu.IsEnabled = true;
            }
        }

        private void NumberSort_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The byte is the step value ToStepDataArray gave the entry, which equals its index in
        /// m_startPageList.
        /// </summary>
        private void stepStartPageSetting_ChangeStep(Telririx.Controls.MsuStepItem.MsuStepItemControl sender, byte value)
        {
            StartPageSelect = m_startPageList[value].m_name;
        }

        /// <summary>
        /// Returns a flag byte for one start-page entry, built from its enable state and whether it
        /// is the current choice.
        /// </summary>
        private byte stepStartPageSetting_CheckItem(Telririx.Controls.MsuStepItem.MsuStepItemControl sender, byte value)
        {
            byte ret = 0x01;
            
            // 0x02 is added only when the entry is enabled, so separators and entries for
            // unchecked pages never get it.
            if (m_startPageList[value].m_enable)
            {
                ret |= 0x02;
            }
            // Example: an enabled entry that is the current StartPageSelect yields 0x01 | 0x02 |
            // 0x10 = 0x13; a separator yields 0x01.
            if (StartPageSelect == m_startPageList[value].m_name)
            {
                ret |= 0x10;
            }

            return ret;
        }

        /// <summary>
        /// Commits every setting in a fixed order: permission switch, page permissions and start
        /// page, item permissions, the five visibility arrays, then the cable-condition options,
        /// before closing.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Going through the property setter also reapplies the enabled state of both
            // permission panels.
            if (this.cbEnablePermission.IsChecked != null)
            {
                EnablePermission = cbEnablePermission.IsChecked.Value;            // 許可デフォルト設定
            }
            if (this.spPagePermission.Children != null)
            {
                foreach (var child in this.spPagePermission.Children)
                {
                    var permCheckbox = child as CheckBox;
                    if (permCheckbox != null)
                    {
                        var tab = (TabInfoData)permCheckbox.Tag;
                        if (permCheckbox.IsChecked != null)
                        {
                            // Writes straight into the caller's TabInfoData nodes that were stored
                            // in Tag.
                            tab.Visible = permCheckbox.IsChecked.Value;
                        }
                    }
                }

                // A start page whose tab has just been disabled falls back to "tabDefault", so the
                // saved start page always names an allowed page or the default.
                var disable_list = GetDisablePageList(this.spPagePermission.Children);
                foreach (var name in disable_list)
                {
                    if (StartPageSelect == name)
                    {
                        StartPageSelect = "tabDefault";
                        break;
                    }
                }
            }
            // Writes each command item's checked state into the VisibleCommandlPanelData held in
            // its Tag.
            if (this.spItemPermission.Children != null)
            {
                foreach (var item in this.spItemPermission.Children)
                {
                    var cb = item as CheckBox;
                    if (cb != null)
                    {
                        var tag = (VisibleCommandlPanelData)cb.Tag;
                        if (cb.IsChecked != null)
                        {
                            tag.m_visible = cb.IsChecked.Value;
                        }
                    }
                }
            }
            // Each list is never longer than its array, because the setters add at most one check
            // box per element, so index i is always within the array.
            if (this.m_listSnapFileCheckBox != null)
            {
                for (int i = 0; i < this.m_listSnapFileCheckBox.Count; ++i)
                {
                    if (this.m_listSnapFileCheckBox[i].IsChecked != null)
                    {
                        this.SnapFileVisiblity[i].m_visible = this.m_listSnapFileCheckBox[i].IsChecked.Value;
                    }
                }
            }
            if (this.m_listOverviewCheckBox != null)
            {
                for (int i = 0; i < this.m_listOverviewCheckBox.Count; ++i)
                {
                    if (this.m_listOverviewCheckBox[i].IsChecked != null)
                    {
                        this.OverviewVisiblity[i].m_visible = this.m_listOverviewCheckBox[i].IsChecked.Value;
                    }
                }
            }
            if (this.m_listOverviewCameraCheckBox != null)
            {
                for (int i = 0; i < this.m_listOverviewCameraCheckBox.Count; ++i)
                {
                    if (this.m_listOverviewCameraCheckBox[i].IsChecked != null)
                    {
                        this.OverviewCameraVisiblity[i].m_visible = this.m_listOverviewCameraCheckBox[i].IsChecked.Value;
                    }
                }
            }
            if (this.m_listHdrSdrRelationItemsCameraCheckBox != null)
            {
                for (int i = 0; i < this.m_listHdrSdrRelationItemsCameraCheckBox.Count; ++i)
                {
                    if (this.m_listHdrSdrRelationItemsCameraCheckBox[i].IsChecked != null)
                    {
                        this.HdrSdrRelationItemsCameraVisiblity[i].m_visible = this.m_listHdrSdrRelationItemsCameraCheckBox[i].IsChecked.Value;
                    }
                }
            }
            if (this.m_listAllTargetCheckBox != null)
            {
                for (int i = 0; i < this.m_listAllTargetCheckBox.Count; ++i)
                {
                    if (this.m_listAllTargetCheckBox[i].IsChecked != null)
                    {
                        this.AllTargetVisiblity[i].m_visible = this.m_listAllTargetCheckBox[i].IsChecked.Value;
                    }
                }
            }
            // If neither display radio is checked, CableConditionNumberDisplay keeps its earlier
            // value.
            if (rdoButtonCam.IsChecked.Value)
            {
                CableConditionNumberDisplay = App.CableConditionNumberDisplayType.CAM;
            }
            else if (rdoButtonCamCcu.IsChecked.Value)
			{
                CableConditionNumberDisplay = App.CableConditionNumberDisplayType.CAM_AND_CCU;
            }
            // The sort choice is saved even when the sort radios are disabled by the "CAM" display
            // option.
            if (rdoButtonSortCam.IsChecked.Value)
            {
                CableConditionNumberSort = App.CableConditionNumberSortType.CAM;
            }
            else if (rdoButtonSortCcu.IsChecked.Value)
            {
                CableConditionNumberSort = App.CableConditionNumberSortType.CCU;
            }

            // Setting DialogResult closes a window shown with ShowDialog and returns true to the
            // caller, who then reads the properties.
            this.DialogResult = true;
        }
    }
}
