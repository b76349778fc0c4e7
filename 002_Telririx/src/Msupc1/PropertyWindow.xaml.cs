/*
 * Edits the controller's connection, panel, sound, dialog, scan and network options in a modal
 * window. The property setters push values into the controls, and EnableControl, rerun by every
 * radio Checked event, decides from the Bridge/MCS and Master/Client radios which address groups
 * and the MSU No box can be used. The two pull-down buttons open menus built from ListTargetIp and
 * ListMasterIp, and Register and Delete edit those lists in place while keeping them sorted for
 * BinarySearch. OK parses and range-checks every entry and stops at the first failure with a
 * message box. Only when every check passes does it copy the radio choices and addresses into the
 * backing fields and set DialogResult.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Msupc1
{
    /// <summary>
    /// PropertyWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class PropertyWindow : System.Windows.Window
    {
        /// <summary>
        /// Holds the value last assigned through the setter; OK assigns it from the radios, so it
        /// does not follow the user's clicks until OK succeeds.
        /// </summary>
        private CnsConnectionSetting m_Mode;
        /// <summary>
        /// Setting CNS_BRIDGE or CNS_MCS checks the matching radio, whose Checked handler reruns
        /// EnableControl; any other value is stored but leaves both radios as they are.
        /// </summary>
        public CnsConnectionSetting Mode
        {
            get
            { return m_Mode; }
            set
            {
                m_Mode = value;
                if (m_Mode == CnsConnectionSetting.CNS_BRIDGE)
                {
                    radioBridge.IsChecked = true;
                }
                else if (m_Mode == CnsConnectionSetting.CNS_MCS)
                {
                    radioMCS.IsChecked = true;
                }
            }
        }

        private CnsConnectionSetting m_MasterClientMode;
        /// <summary>
        /// Same pattern as Mode for the role radios; when EnableControl disables those radios, this
        /// setter is the only way a role gets checked, and OK rejects MCS mode with neither
        /// checked.
        /// </summary>
        public CnsConnectionSetting MasterClientMode
        {
            get
            { return m_MasterClientMode; }
            set
            {
                m_MasterClientMode = value;
                if (m_MasterClientMode == CnsConnectionSetting.CNS_MASTER)
                {
                    radioMaster.IsChecked = true;
                }
                else if (m_MasterClientMode == CnsConnectionSetting.CNS_CLIENT)
                {
                    radioClient.IsChecked = true;
                }
            }
        }

        private string m_TargetIp = "";
        /// <summary>
        /// The getter returns the stored string, not the control's current text; edits in
        /// TargetIPControl reach it only when OK reassigns it, so until then the two can differ.
        /// </summary>
        public string TargetIp
        {
            get
            { return m_TargetIp; }
            set
            {
                m_TargetIp = value;
                this.TargetIPControl.Ip = TargetIp;
            }
        }

        /// <summary>
        /// Reads and writes the comment box directly, so unlike TargetIp it always matches the text
        /// on screen.
        /// </summary>
        public string TargetIpComment
        {
            get
            { return tbTargetComment.Text; }
            set
            { tbTargetComment.Text = value; }
        }

        /// <summary>
        /// Register, Delete and the pull-down edit this same list instance, so changes stay in it
        /// even if the window is cancelled; Register and Delete use it without a null check, so it
        /// must be assigned before those buttons are used.
        /// </summary>
        protected List<IpValue> m_listTargetIp = null;
        public List<IpValue> ListTargetIp
        {
            get { return m_listTargetIp; }
            set { m_listTargetIp = value; }
        }

        private string m_MasterIp = "";
        /// <summary>
        /// Works like TargetIp for the master address; OK copies MasterIPControl.Ip into it in
        /// every mode but validates it only for an MCS client.
        /// </summary>
        public string MasterIp
        {
            get
            {
                return m_MasterIp;
            }
            set
            {
                m_MasterIp = value;
                this.MasterIPControl.Ip = MasterIp;
            }
        }

        public string MasterIpComment
        {
            get
            { return tbMasterComment.Text; }
            set
            { tbMasterComment.Text = value; }
        }

        protected List<IpValue> m_listMasterIp = null;
        /// <summary>
        /// Same sharing and precondition as ListTargetIp, for the master addresses.
        /// </summary>
        public List<IpValue> ListMasterIp
        {
            get { return m_listMasterIp; }
            set { m_listMasterIp = value; }
        }

        /// <summary>
        /// Parses the box on every read and throws on empty or non-numeric text; OK checks this box
        /// only in MCS mode, so in Bridge mode a read can throw even after OK.
        /// </summary>
        public int MsuNo
        {
            get { return Int32.Parse(textBoxMsuNo.Text); }
            set { textBoxMsuNo.Text = value.ToString(); }
        }

        /// <summary>
        /// OK accepts only 1 to 96 here, so after a true dialog result this read does not throw.
        /// </summary>
        public int CamCnt
        {
            get { return Int32.Parse(textBoxCameraCount.Text); }
            set { textBoxCameraCount.Text = value.ToString(); }
        }

        /// <summary>
        /// Also 1 to 96 after OK, and it is the upper bound OK applies to RcpaAutoModeRcpNo.
        /// </summary>
        public int RcpCnt
        {
            get { return Int32.Parse(textBoxRcpCount.Text); }
            set { textBoxRcpCount.Text = value.ToString(); }
        }

        /// <summary>
        /// The setter writes cbActive, but the getter returns the stored flag, which changes only
        /// when OK copies cbActive back.
        /// </summary>
        private bool m_sendActiveOff = false;
        public bool SendActiveOff
        {
            get
            {
                return m_sendActiveOff;
            }
            set
            {
                m_sendActiveOff = value;
                if (m_sendActiveOff)
                {
                    this.cbActive.IsChecked = true;
                }
                else
                {
                    this.cbActive.IsChecked = false;
                }
            }
        }

        private App.ButtonExecType m_buttonTrigger = App.ButtonExecType.Click;
        /// <summary>
        /// Defaults to Click; the setter checks the matching radio and the getter returns the
        /// stored value, which OK refreshes from the radios.
        /// </summary>
        public App.ButtonExecType ButtonTrigger
        {
            get { return m_buttonTrigger; }
            set { 
			m_buttonTrigger = value;
                if (m_buttonTrigger == App.ButtonExecType.Click)
                {
                    rdoButtonClick.IsChecked = true;
                }
                else if (m_buttonTrigger == App.ButtonExecType.Down)
                {
                    rdoButtonDown.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Treats an indeterminate check box as off; the setter also enables the RCP No box and its
        /// label only while auto linking is on, the same rule cbAtuoRcpa_Click applies after a user
        /// click.
        /// </summary>
        public bool RcpaAutoModeOn
        {
            get { return cbAtuoRcpa.IsChecked ?? false; }
            set {
				cbAtuoRcpa.IsChecked = value;
                this.tbxRcpNo.IsEnabled = value;
                this.lblRcpNo.IsEnabled = value;
			}
        }
        /// <summary>
        /// OK validates this only when auto linking is on, as 1 to the RCP count; with auto off the
        /// box may hold any text and this getter can throw.
        /// </summary>
        public int RcpaAutoModeRcpNo
        {
            get { return Int32.Parse(this.tbxRcpNo.Text); }
            set { this.tbxRcpNo.Text = value.ToString(); }
        }

        public bool CallSoundOn
        {
            get { return cbCallSoundOn.IsChecked ?? false; }
            set
            {
                cbCallSoundOn.IsChecked = value;
            }
        }

        /// <summary>
        /// The selection lives as text in the step control's ButtonContent and is parsed back on
        /// every read, giving the 1-based number used by the labels built in the constructor.
        /// </summary>
        public int CallSoundSelect
        {
            get
            {
                return Int32.Parse(this.stepCallSound.ButtonContent.ToString());
            }
            set
            {  this.stepCallSound.ButtonContent = value.ToString(); 
            }
        }

        public bool AllDialogShowing
        {
            get { return this.cbAllDialogShow.IsChecked ?? false; }
            set
            { cbAllDialogShow.IsChecked = value; }
        }

        public bool StandardDialogShowing
        {
            get { return this.cbStandardDialogShow.IsChecked ?? false; }
            set
            { cbStandardDialogShow.IsChecked = value; }
        }

        public bool AutoSetupDialogShowing
        {
            get { return this.cbAutoSetupDialogShow.IsChecked ?? false; }
            set
            { cbAutoSetupDialogShow.IsChecked = value; }
        }

        /// <summary>
        /// Parsed on every read; OK accepts only 2 to 8, so after a true result the value lies in
        /// that range.
        /// </summary>
        public int ScanInterval
        {
            get { return Int32.Parse(textBoxScanInterval.Text); }
            set { textBoxScanInterval.Text = value.ToString(); }
        }

        /// <summary>
        /// While All is set, the specific address control and its label are disabled and OK skips
        /// validating InterfaceAddressIp.
        /// </summary>
        public bool InterfaceAddressAll
        {
            get { return this.cbInterfaceAddAll.IsChecked ?? false; }
            set
            {
                cbInterfaceAddAll.IsChecked = value;
                this.InterfaceAddIPControl.Enable = !value;
                this.lblInterfaceAddIp.IsEnabled = !value;
            }
        }

        /// <summary>
        /// Passes straight through to the control; OK validates it only when InterfaceAddressAll is
        /// off.
        /// </summary>
        public string InterfaceAddressIp
        {
            get { return InterfaceAddIPControl.Ip; }
            set { InterfaceAddIPControl.Ip = value; }
        }

        public PropertyWindow()
        {
            InitializeComponent();
			
            App app = (App)System.Windows.Application.Current;
            this.textBoxMsuNo.ContextMenu = null;
            this.textBoxCameraCount.ContextMenu = null;
            this.textBoxRcpCount.ContextMenu = null;
            this.tbxRcpNo.ContextMenu = null;
            this.textBoxScanInterval.ContextMenu = null;
            
            stepCallSound.Enable = true;
            // One step per entry in app.CallSoundList: with three sounds the labels are "1", "2",
            // "3" and the values 1, 2, 3, so selection k plays CallSoundList[k - 1] in the test
            // handler.
            stepCallSound.StepDataArray = new Common.MsuConverter.StepData[app.CallSoundList.Count()];
            for (int i = 0; i < app.CallSoundList.Count(); i++)
            {
                Common.MsuConverter.StepData data = new Common.MsuConverter.StepData();
                data.m_label = (i + 1).ToString();
                // The byte cast keeps only the low eight bits, so the values stay distinct only
                // for up to 255 sounds.
                data.m_value = (byte)(i + 1);
                stepCallSound.StepDataArray[i] = data;
            }

            // No mode radio is checked yet, so this first pass disables the target group, the
            // master group and the MSU No box until Mode is set.
            EnableControl();
        }

        /// <summary>
        /// Derives every enable flag from the radios alone, so the result depends only on their
        /// current states and not on which event called it; IsChecked is a nullable bool, hence the
        /// comparisons with true.
        /// </summary>
        protected void EnableControl()
        {
            App app = (App)System.Windows.Application.Current;

            // The target comment, address, pull-down and Register/Delete buttons are usable only
            // in Bridge mode.
            if (radioBridge.IsChecked == true)
            {
                Target.IsEnabled = true;
                lblTargetComment.IsEnabled = true;
                lblTargetAddress.IsEnabled = true;
                tbTargetComment.IsEnabled = true;
                TargetIPControl.Enable = true;
                btnPulldown.IsEnabled = true;
                btnRegist.IsEnabled = true;
                btnDelete.IsEnabled = true;
            }
            else
            {
                Target.IsEnabled = false;
                lblTargetComment.IsEnabled = false;
                lblTargetAddress.IsEnabled = false;
                tbTargetComment.IsEnabled = false;
                TargetIPControl.Enable = false;
                btnPulldown.IsEnabled = false;
                btnRegist.IsEnabled = false;
                btnDelete.IsEnabled = false;
            }

            if (radioMCS.IsChecked == true)
            {
                labelMC.IsEnabled = true;

                // The role radios can be changed only when the application runs as admin and the
                // product settings exist and permit it; otherwise the role stays whatever
                // MasterClientMode set.
                if ((app.RunAdmin) && (app.Csm10ProductSettings != null) && (app.Csm10ProductSettings.m_permitMasterClientModeSetting))
                {
                    radioMaster.IsEnabled = true;
                    radioClient.IsEnabled = true;
                }
                else
                {
                    radioMaster.IsEnabled = false;
                    radioClient.IsEnabled = false;
                }

                // The master address group is used only by a client, so it is enabled only for MCS
                // plus Client.
                if (radioClient.IsChecked == true)
                {
                    ClientTarget.IsEnabled = true;
                    lblMasterComment.IsEnabled = true;
                    lblMasterAddress.IsEnabled = true;
                    tbMasterComment.IsEnabled = true;
                    MasterIPControl.Enable = true;
                    btnMasterPulldown.IsEnabled = true;
                    btnMasterRegist.IsEnabled = true;
                    btnMasterDelete.IsEnabled = true;
                }
                else
                {
                    ClientTarget.IsEnabled = false;
                    lblMasterComment.IsEnabled = false;
                    lblMasterAddress.IsEnabled = false;
                    tbMasterComment.IsEnabled = false;
                    MasterIPControl.Enable = false;
                    btnMasterPulldown.IsEnabled = false;
                    btnMasterRegist.IsEnabled = false;
                    btnMasterDelete.IsEnabled = false;
                }
                
                labelMsuNo.IsEnabled = true;
                textBoxMsuNo.IsEnabled = true;
            }
            else
            {
                // Outside MCS the whole MCS group is disabled, including the MSU No box, which OK
                // likewise checks only in MCS mode.
                labelMC.IsEnabled = false;
                radioMaster.IsEnabled = false;
                radioClient.IsEnabled = false;
                ClientTarget.IsEnabled = false;
                lblMasterComment.IsEnabled = false;
                lblMasterAddress.IsEnabled = false;
                tbMasterComment.IsEnabled = false;
                MasterIPControl.Enable = false;
                btnMasterPulldown.IsEnabled = false;
                btnMasterRegist.IsEnabled = false;
                btnMasterDelete.IsEnabled = false;
                labelMsuNo.IsEnabled = false;
                textBoxMsuNo.IsEnabled = false;
            }
        }

        /// <summary>
        /// Validates the four octet boxes of an address control and, on success, writes the address
        /// back in normalised form; for example octets "010", "1", "2", "3" pass and the control's
        /// Ip becomes 10.1.2.3.
        /// </summary>
        private bool CheckIp(Telririx.Controls.MsuIPAddressControl.MsuIPAddressControl ctrl)
        {
            // -1 marks a part that failed to parse; it lies outside every accepted range, so the
            // range test below rejects it.
            int ip1 = -1;
            int ip2 = -1;
            int ip3 = -1;
            int ip4 = -1;

            // Each part is parsed in its own try, so letters or a number too large for Int32 in
            // one part become -1 instead of throwing.
            try
            {
                if (!string.IsNullOrEmpty(ctrl.Ip1))
                {
                    ip1 = Int32.Parse(ctrl.Ip1);
                }
            }
            catch
            {
                ip1 = -1;
            }
            try
            {
                if (!string.IsNullOrEmpty(ctrl.Ip2))
                {
                    ip2 = Int32.Parse(ctrl.Ip2);
                }
            }
            catch
            {
                ip2 = -1;
            }
            try
            {
                if (!string.IsNullOrEmpty(ctrl.Ip3))
                {
                    ip3 = Int32.Parse(ctrl.Ip3);
                }
            }
            catch
            {
                ip3 = -1;
            }
            try
            {
                if (!string.IsNullOrEmpty(ctrl.Ip4))
                {
                    ip4 = Int32.Parse(ctrl.Ip4);
                }
            }
            catch
            {
                ip4 = -1;
            }
            
            // Any empty part rejects the address before the ranges are checked, so a partly filled
            // address never passes.
            if (string.IsNullOrEmpty(ctrl.Ip1) || string.IsNullOrEmpty(ctrl.Ip2) || string.IsNullOrEmpty(ctrl.Ip3) || string.IsNullOrEmpty(ctrl.Ip4))
            {
                return false;
            }

            if ((ip1 < 1) || (ip1 > 223) ||
                (ip2 < 0) || (ip2 > 255) ||
                (ip3 < 0) || (ip3 > 255) ||
                (ip4 < 0) || (ip4 > 255))
            {
                return false;
            }
            // Rebuilding from the parsed ints drops leading zeros, so code that reads ctrl.Ip
            // afterwards, such as Register and OK, sees the normalised text.
            ctrl.Ip = ip1.ToString() + "." + ip2.ToString() + "." + ip3.ToString() + "." + ip4.ToString();

            return true;
        }

        /// <summary>
        /// All three Checked handlers only recompute the enable state.
        /// </summary>
        private void Mode_Checked(object sender, RoutedEventArgs e)
        {
            EnableControl();
        }
        private void Connection_Checked(object sender, RoutedEventArgs e)
        {
            EnableControl();
        }
        private void MasterClient_Checked(object sender, RoutedEventArgs e)
        {
            EnableControl();
        }

        /// <summary>
        /// Builds a new menu on every press from m_listTargetIp and opens it under the address
        /// control; with a null or empty list no menu is built.
        /// </summary>
        private void btnPulldown_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if ((m_listTargetIp != null) && (m_listTargetIp.Count > 0))
            {
                System.Windows.Controls.ContextMenu menu = new System.Windows.Controls.ContextMenu();
                menu.MinWidth         = 236;

                menu.Style = (Style)App.Current.FindResource("NonIconContextMenuStyle");

                foreach (IpValue selectip in m_listTargetIp)
                {
                    System.Windows.Controls.TextBlock addresscomment = new System.Windows.Controls.TextBlock();
                    addresscomment.Padding = new Thickness(2);
                    addresscomment.Text = selectip.m_comment;
                    System.Windows.Controls.TextBlock address = new System.Windows.Controls.TextBlock();
                    address.Padding = new Thickness(2);
                    address.Text = selectip.m_address;
                    // Each header keeps the comment at Children[0] and the address at Children[1];
                    // Click_ChangeListMenu reads them back by those positions, so the order must
                    // stay as it is.
                    System.Windows.Controls.StackPanel stackpanel = new System.Windows.Controls.StackPanel();
                    stackpanel.Children.Add(addresscomment);
                    stackpanel.Children.Add(address);

                    System.Windows.Controls.MenuItem menuitem = new System.Windows.Controls.MenuItem();
                    menuitem.Style = (Style)App.Current.FindResource("NonIconMenuItemStyle");
                    menuitem.Header = stackpanel;
                    menuitem.Click += new RoutedEventHandler(Click_ChangeListMenu);
                    menu.Items.Add(menuitem);
                }

                menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                menu.PlacementTarget = this.TargetIPControl;
                menu.IsOpen = true;

                // Marking the press handled keeps the toggle button from acting on it while the
                // menu opens.
                e.Handled = true;
            }
            else
            {
                base.OnPreviewMouseDown(e);
            }
        }

        /// <summary>
        /// Copies the picked entry into the comment box and the address control by the child
        /// positions the pull-down set; TargetIp itself is updated only by OK.
        /// </summary>
        private void Click_ChangeListMenu(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem item = e.Source as System.Windows.Controls.MenuItem;
            if (item != null)
            {
                System.Windows.Controls.StackPanel stackpanel = item.Header as System.Windows.Controls.StackPanel;
                if (stackpanel != null)
                {
                    // A child that is not a TextBlock clears the field instead of failing on the
                    // cast.
                    if (stackpanel.Children[0].GetType() == typeof(System.Windows.Controls.TextBlock))
                    {
                        this.tbTargetComment.Text = ((System.Windows.Controls.TextBlock)stackpanel.Children[0]).Text;
                    }
                    else
                    {
                        this.tbTargetComment.Text = string.Empty;
                    }
                    if (stackpanel.Children[1].GetType() == typeof(System.Windows.Controls.TextBlock))
                    {
                        this.TargetIPControl.Ip = ((System.Windows.Controls.TextBlock)stackpanel.Children[1]).Text;
                    }
                    else
                    {
                        this.TargetIPControl.Ip = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// Adds or replaces the typed entry in ListTargetIp once CheckIp accepts the address, so
        /// the stored address is the normalised text CheckIp wrote back.
        /// </summary>
        private void btnRegist_Click(object sender, RoutedEventArgs e)
        {
            string caption = (string)Application.Current.FindResource("ErrorCaption");
            string errorMessage = (string)Application.Current.FindResource("TargetIpErrorMessage");

            if (true == CheckIp(TargetIPControl))
            {
                IpValue newip = new IpValue()
                {
                    m_comment = this.tbTargetComment.Text,
                    m_address = this.TargetIPControl.Ip
                };

                // BinarySearch relies on the list being sorted by IpValue's default comparison; an
                // entry that compares equal is removed first, so registering the same entry twice
                // leaves one copy.
                int index = m_listTargetIp.BinarySearch(newip);
                if (0 <= index)
                {
                    m_listTargetIp.RemoveAt(index);
                }
                // Appending and then sorting restores the order the next BinarySearch depends on.
                m_listTargetIp.Add(newip);
                m_listTargetIp.Sort();
            }
            else
            {
                Telririx.CommonControls.MessageBoxBlackWindow.Show(errorMessage, caption, MessageBoxButton.OK);
            }
        }
        /// <summary>
        /// Removes the entry comparing equal to the typed comment and address without validating
        /// the address; when nothing matches, the list only gets sorted.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            IpValue delip = new IpValue()
            {
                m_comment = this.tbTargetComment.Text,
                m_address = this.TargetIPControl.Ip
            };

            int index = m_listTargetIp.BinarySearch(delip);
            if (0 <= index)
            {
                m_listTargetIp.RemoveAt(index);
            }
            m_listTargetIp.Sort();

            // The comment box and address control are reset after every Delete, whether or not an
            // entry was removed.
            tbTargetComment.Text = string.Empty;
            TargetIPControl.Ip = "...";
        }

        /// <summary>
        /// Same menu-building flow as the target pull-down, but over m_listMasterIp, placed under
        /// MasterIPControl and answered by Click_ChangeListMasterMenu.
        /// </summary>
        private void btnMasterPulldown_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if ((m_listMasterIp != null) && (m_listMasterIp.Count > 0))
            {
                System.Windows.Controls.ContextMenu menu = new System.Windows.Controls.ContextMenu();
                menu.MinWidth = 236;

                menu.Style = (Style)App.Current.FindResource("NonIconContextMenuStyle");

                foreach (IpValue selectip in m_listMasterIp)
                {
                    System.Windows.Controls.TextBlock addresscomment = new System.Windows.Controls.TextBlock();
                    addresscomment.Padding = new Thickness(2);
                    addresscomment.Text = selectip.m_comment;
                    System.Windows.Controls.TextBlock address = new System.Windows.Controls.TextBlock();
                    address.Padding = new Thickness(2);
                    address.Text = selectip.m_address;
                    System.Windows.Controls.StackPanel stackpanel = new System.Windows.Controls.StackPanel();
                    stackpanel.Children.Add(addresscomment);
                    stackpanel.Children.Add(address);

                    System.Windows.Controls.MenuItem menuitem = new System.Windows.Controls.MenuItem();
                    menuitem.Style = (Style)App.Current.FindResource("NonIconMenuItemStyle");
                    menuitem.Header = stackpanel;
                    menuitem.Click += new RoutedEventHandler(Click_ChangeListMasterMenu);
                    menu.Items.Add(menuitem);
                }

                menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                menu.PlacementTarget = this.MasterIPControl;
                menu.IsOpen = true;

                e.Handled = true;
            }
            else
            {
                base.OnPreviewMouseDown(e);
            }
        }

        /// <summary>
        /// Same position-based read-back as Click_ChangeListMenu, filling the master comment and
        /// address.
        /// </summary>
        private void Click_ChangeListMasterMenu(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem item = e.Source as System.Windows.Controls.MenuItem;
            if (item != null)
            {
                System.Windows.Controls.StackPanel stackpanel = item.Header as System.Windows.Controls.StackPanel;
                if (stackpanel != null)
                {
                    if (stackpanel.Children[0].GetType() == typeof(System.Windows.Controls.TextBlock))
                    {
                        this.tbMasterComment.Text = ((System.Windows.Controls.TextBlock)stackpanel.Children[0]).Text;
                    }
                    else
                    {
                        this.tbMasterComment.Text = string.Empty;
                    }
                    if (stackpanel.Children[1].GetType() == typeof(System.Windows.Controls.TextBlock))
                    {
                        this.MasterIPControl.Ip = ((System.Windows.Controls.TextBlock)stackpanel.Children[1]).Text;
                    }
                    else
                    {
                        this.MasterIPControl.Ip = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Master counterpart of btnRegist_Click, showing the master error message when CheckIp
        /// rejects the address.
        /// </summary>
        private void btnMasterRegist_Click(object sender, RoutedEventArgs e)
        {
            string caption = (string)Application.Current.FindResource("ErrorCaption");
            string errorMessage = (string)Application.Current.FindResource("MasterIpErrorMessage");

            if (true == CheckIp(MasterIPControl))
            {
                IpValue newip = new IpValue()
                {
                    m_comment = this.tbMasterComment.Text,
                    m_address = this.MasterIPControl.Ip
                };

                int index = m_listMasterIp.BinarySearch(newip);
                if (0 <= index)
                {
                    m_listMasterIp.RemoveAt(index);
                }
                m_listMasterIp.Add(newip);
                m_listMasterIp.Sort();
            }
            else
            {
                Telririx.CommonControls.MessageBoxBlackWindow.Show(errorMessage, caption, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Master counterpart of btnDelete_Click, with the same reset of the comment and address
        /// afterwards.
        /// </summary>
        private void btnMasterDelete_Click(object sender, RoutedEventArgs e)
        {
            IpValue delip = new IpValue()
            {
                m_comment = this.tbMasterComment.Text,
                m_address = this.MasterIPControl.Ip
            };

            int index = m_listMasterIp.BinarySearch(delip);
            if (0 <= index)
            {
                m_listMasterIp.RemoveAt(index);
            }
            m_listMasterIp.Sort();

            tbMasterComment.Text = string.Empty;
            MasterIPControl.Ip = "...";
        }

        /// <summary>
        /// Navigation and editing keys pass; top-row and numeric-pad digits pass only with no
        /// modifier held; every other key, including Tab, Enter and any Ctrl or Shift combination
        /// with a digit, is swallowed by setting Handled.
        /// </summary>
        private void tbxNumber_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Back:
                case Key.Escape:
                case Key.End:
                case Key.Home:
                case Key.Left:
                case Key.Right:
                case Key.Up:
                case Key.Down:
                case Key.Insert:
                case Key.Delete :
                    // 制御キーチェック
                    break;
                default:
                    // 数値キーチェック
                    if (((Key.D0 <= e.Key) && (e.Key <= Key.D9)) || ((Key.NumPad0 <= e.Key) && (e.Key <= Key.NumPad9)))
                    {
                        // Shiftキーチェック
                        if (Keyboard.Modifiers == ModifierKeys.None)
                        {
                            // 数値キーのため処理をしない
                        }
                        else
                        {
                            // Shiftキーが含まれる場合は処理しない
                            e.Handled = true;
                            break;
                        }
                    }
                    else
                    {
                        // 数値キー以外は処理しない
                        e.Handled = true;
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Like tbxNumber_PreviewKeyDown but also lets the letter keys A to F through; those
        /// letters pass with any modifier, so Shift+A is accepted while Shift+1 is swallowed.
        /// </summary>
        private void tbSerial_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Back:
                case Key.Escape:
                case Key.End:
                case Key.Home:
                case Key.Left:
                case Key.Right:
                case Key.Up:
                case Key.Down:
                case Key.Insert:
                case Key.Delete :
                    // 制御キーチェック
                    break;
                default:
                    // 数値キー(テンキー)チェック
                    if (((Key.D0 <= e.Key) && (e.Key <= Key.D9)) || ((Key.NumPad0 <= e.Key) && (e.Key <= Key.NumPad9)))
                    {
                        // Shiftキーチェック
                        if (Keyboard.Modifiers == ModifierKeys.None)
                        {
                            // 数値キーのため処理をしない
                        }
                        else
                        {
                            // Shiftキーが含まれる場合は処理しない
                            e.Handled = true;
                            break;
                        }
                    }
                    // アルファベットキー(A～F)チェック
                    else if ((Key.A <= e.Key) && (e.Key <= Key.F))
                    {
                        // 英字キーのため処理をしない
                    }
                    else
                    {
                        // 数値・アルファベット以外は処理しない
                        e.Handled = true;
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// A user click changes the box without going through the RcpaAutoModeOn setter, so this
        /// applies the same enable rule.
        /// </summary>
        private void cbAtuoRcpa_Click(object sender, RoutedEventArgs e)
        {
            this.tbxRcpNo.IsEnabled = RcpaAutoModeOn;
            this.lblRcpNo.IsEnabled = RcpaAutoModeOn;
        }

        /// <summary>
        /// Stores the picked step value as text in ButtonContent, where CallSoundSelect reads the
        /// selection from.
        /// </summary>
        private void stepCallSound_ChangeStep(Controls.MsuStepItem.MsuStepItemControl sender, byte value)
        {
            stepCallSound.ButtonContent = value.ToString();
        }

        /// <summary>
        /// Returns 0x03 for every step item and sets 0x10 as well on the item equal to the current
        /// selection, so with selection 2 item 2 gets 0x13 and the others 0x03.
        /// </summary>
        private byte stepCallSound_CheckItem(Controls.MsuStepItem.MsuStepItemControl sender, byte value)
        {
            byte state = 0x03;

            if (CallSoundSelect == value)
            {
                state |= 0x10;
            }

            return state;
        }

        /// <summary>
        /// Plays the selected sound while the Test button is held; selection k picks
        /// CallSoundList[k - 1], so selection 1 plays the first entry.
        /// </summary>
        private void CallSoundTest_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)System.Windows.Application.Current;

            app.PlaySound(1,app.CallSoundList[CallSoundSelect - 1]);
        }

        /// <summary>
        /// Stops what the press started, passing the same first argument 1 that PlaySound received.
        /// </summary>
        private void CallSoundTest_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            App app = (App)System.Windows.Application.Current;

            app.StopSound(1);
        }

        /// <summary>
        /// A user click bypasses the InterfaceAddressAll setter, so this applies the same enable
        /// rule.
        /// </summary>
        private void cbInterfaceAddAll_Click(object sender, RoutedEventArgs e)
        {
            this.InterfaceAddIPControl.Enable = (InterfaceAddressAll ? false : true);
            this.lblInterfaceAddIp.IsEnabled = (InterfaceAddressAll ? false : true);
        }

        /// <summary>
        /// Runs the checks in a fixed order and returns at the first failure after its message,
        /// leaving the window open; only when all pass are the choices stored and DialogResult set.
        /// </summary>
        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            // -1 marks empty or unparseable text; it falls outside every range accepted below, so
            // such a box always fails its check.
            int txtCameraCount = -1;
            int txtRcpCount = -1;
            int txtMsuNo = -1;
            int txtRcpNo = -1;
            int txtScanInterval = -1;

            try
            {
                if (string.IsNullOrEmpty(textBoxCameraCount.Text) == false)
                {
                    txtCameraCount = Int32.Parse(textBoxCameraCount.Text);
                }
            }
            catch
            {
                txtCameraCount = -1;
            }
            try
            {
                if (string.IsNullOrEmpty(textBoxRcpCount.Text) == false)
                {
                    txtRcpCount = Int32.Parse(textBoxRcpCount.Text);
                }
            }
            catch
            {
                txtRcpCount = -1;
            }
            try
            {
                if (string.IsNullOrEmpty(textBoxMsuNo.Text) == false)
                {
                    txtMsuNo = Int32.Parse(textBoxMsuNo.Text);
                }
            }
            catch
            {
                txtMsuNo = -1;
            }
            try
            {
                if (string.IsNullOrEmpty(this.tbxRcpNo.Text) == false)
                {
                    txtRcpNo = Int32.Parse(this.tbxRcpNo.Text);
                }
            }
            catch
            {
                txtRcpNo = -1;
            }
            try
            {
                if (string.IsNullOrEmpty(textBoxScanInterval.Text) == false)
                {
                    txtScanInterval = Int32.Parse(textBoxScanInterval.Text);
                }
            }
            catch
            {
                txtScanInterval = -1;
            }

            // Every message is looked up by resource key before any check runs, and FindResource
            // throws if a key cannot be found.
            string caption = (string)Application.Current.FindResource("ErrorCaption");
            string errorMessageMasterClientMode = (string)Application.Current.FindResource("MasterClientModeErrorMessage");
            string errorMessageMasterIp = (string)Application.Current.FindResource("MasterIpErrorMessage");
            string errorMessageTargetIp = (string)Application.Current.FindResource("TargetIpErrorMessage");
            string errorMessageMsuNo = (string)Application.Current.FindResource("MsuNoErrorMessage");
            string errorMessageCameraCount = (string)Application.Current.FindResource("CameraCountErrorMessage");
            string errorMessageRcpCount = (string)Application.Current.FindResource("RcpCountErrorMessage");
            string errorMessageSerialNo = (string)Application.Current.FindResource("SerialNoErrorMessage");
            string errorMessageRcpNo = (string)Application.Current.FindResource("RcpNoErrorMessage");
            string errorMessageInterfaceAddressIp = (string)Application.Current.FindResource("InterfaceIpErrorMessage");
            string errorMessageScanInterval = (string)Application.Current.FindResource("ScanIntervalErrorMessage");

            // In MCS mode a role must be checked, either by the user or earlier through
            // MasterClientMode.
            if (radioMCS.IsChecked == true)
            {
                if ((radioMaster.IsChecked == false) && (radioClient.IsChecked == false))
                {
                    Telririx.CommonControls.MessageBoxBlackWindow.Show(errorMessageMasterClientMode, caption, MessageBoxButton.OK);
                    return;
                }
            }

            // The master address is checked only for an MCS client, the same case in which
            // EnableControl enables its group; CheckIp also rewrites the control in normalised
            // form here.
            if (MasterIPControl.Enable == true)
            {
                if (radioMCS.IsChecked == true)
                {
                    if (radioClient.IsChecked == true)
                    {
                        if (true != CheckIp(MasterIPControl))
                        {
                            Telririx.CommonControls.MessageBoxBlackWindow.Show(errorMessageMasterIp, caption, MessageBoxButton.OK);
                            return;
                        }
                    }
                }
            }
            // The target address is checked only in Bridge mode.
            if (TargetIPControl.Enable == true)
            {
                if (radioBridge.IsChecked == true)
                {
                    if (true != CheckIp(TargetIPControl))
                    {
                        Telririx.CommonControls.MessageBoxBlackWindow.Show(errorMessageTargetIp, caption, MessageBoxButton.OK);
                        return;
                    }
                }
            }
            // MSU No must be 1 to 96, and is checked only in MCS mode.
            if ((radioMCS.IsChecked == true))
            { 
                if ((txtMsuNo < 1) || (txtMsuNo > 96))
                {
                    Telririx.CommonControls.MessageBoxBlackWindow.Show(errorMessageMsuNo, caption, MessageBoxButton.OK);
                    return;
                }
            }
            // Camera and RCP counts are checked in every mode, each 1 to 96.
            if ((txtCameraCount < 1) || (txtCameraCount > (int)SettingLimit.SL_MAX_CAMERA_COUNT))
            {
                Telririx.CommonControls.MessageBoxBlackWindow.Show(errorMessageCameraCount, caption, MessageBoxButton.OK);
                return;
            }
            if ((txtRcpCount < 1) || (txtRcpCount > 96))
            {
                Telririx.CommonControls.MessageBoxBlackWindow.Show(errorMessageRcpCount, caption, MessageBoxButton.OK);
                return;
            }

            // With auto linking on, the RCP number must lie between 1 and the RCP count validated
            // just above; with an RCP count of 4, 4 passes and 5 fails.
            if (RcpaAutoModeOn)
            {
                if ((txtRcpNo < 1) || (txtRcpNo > txtRcpCount))
                {
                    Telririx.CommonControls.MessageBoxBlackWindow.Show(errorMessageRcpNo, caption, MessageBoxButton.OK);
                    return;
                }
            }
            // Scan interval must be 2 to 8 inclusive, so 1 and 9 fail.
            if ((txtScanInterval < 2) || (txtScanInterval > 8))
            {
                Telririx.CommonControls.MessageBoxBlackWindow.Show(errorMessageScanInterval, caption, MessageBoxButton.OK);
                return;
            }
            // A specific interface address is validated only when All is off.
            if (InterfaceAddressAll == false)
            {
                if (true != CheckIp(InterfaceAddIPControl))
                {
                    Telririx.CommonControls.MessageBoxBlackWindow.Show(errorMessageInterfaceAddressIp, caption, MessageBoxButton.OK);
                    return;
                }
            }

            // Both addresses are copied in every mode, so the one the mode does not use is stored
            // without validation; the setters write the same text back into the controls.
            MasterIp = MasterIPControl.Ip;
            TargetIp = TargetIPControl.Ip;
            // The radio being copied is already checked, so the setters fire no Checked event and
            // the enable state stays as it is.
            if (radioBridge.IsChecked == true)
            {
                Mode = CnsConnectionSetting.CNS_BRIDGE;
            }
            else if (radioMCS.IsChecked == true)
            {
                Mode = CnsConnectionSetting.CNS_MCS;
            }
            // With neither role checked, as can happen in Bridge mode, MasterClientMode keeps its
            // previous value.
            if (radioMaster.IsChecked == true)
            {
                MasterClientMode = CnsConnectionSetting.CNS_MASTER;
            }
            else if (radioClient.IsChecked == true)
            {
                MasterClientMode = CnsConnectionSetting.CNS_CLIENT;
            }
            // SendActiveOff and ButtonTrigger are the only options with backing fields, so they
            // are refreshed here; the other options are read straight from their controls.
            SendActiveOff = cbActive.IsChecked.Value;
            if (rdoButtonClick.IsChecked == true)
            {
                ButtonTrigger = App.ButtonExecType.Click;
            }
            else if (rdoButtonDown.IsChecked == true)
            {
                ButtonTrigger = App.ButtonExecType.Down;
            }
            // For a window shown with ShowDialog this closes it and makes ShowDialog return true;
            // every failed check above returns before reaching it.
            DialogResult = true;
        }
    }
}
