/*
 * A WPF control that shows a value in a label and gives it an optional context menu with Clear,
 * Clear Panel and Copy Panel actions. Subscribing or unsubscribing any of the three events
 * recalculates which menu items are shown, and the whole menu is detached while none has a
 * subscriber. The Enable property switches the label's enabled state and its background brush.
 * Each routed command raises its matching event and can run only while the control is enabled and
 * that event has a subscriber.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Telririx.Controls.MsuLabelItem {
    /// <summary>
    /// MsuLabelItemControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuLabelItemControl : UserControl {
        /// <summary>
        /// Holds the label's original context menu while it is detached, so it can be put back once
        /// a handler is added; it is captured only the first time the menu is removed.
        /// </summary>
        private System.Windows.Controls.ContextMenu m_cmValue;

        public static readonly DependencyProperty
        EnableProperty = DependencyProperty.Register("Enable",
                typeof(bool),
                typeof(MsuLabelItemControl),
                new FrameworkPropertyMetadata(
                        false,
                        new PropertyChangedCallback(OnEnableChanged)));
        public bool Enable {
            get { return (bool)GetValue(EnableProperty); }
            set { SetValue(EnableProperty, value); }
        }
        private static void OnEnableChanged(DependencyObject obj,
            DependencyPropertyChangedEventArgs args) {
            MsuLabelItemControl mliControl = (MsuLabelItemControl)obj;
            // Reads the new value back from the control rather than from args; after a change the
            // two are the same.
            mliControl.EnableControl((bool)obj.GetValue(EnableProperty));
        }
        /// <summary>
        /// Both brushes come from application resources and are cast to SolidColorBrush, so each
        /// key must exist and hold that brush type. Disabling also closes an open menu so its
        /// actions cannot be used on a disabled value.
        /// </summary>
        protected void EnableControl(bool onoff) {
            this.labelValue.IsEnabled = onoff;
            if (onoff) {
                this.labelValue.Background = (System.Windows.Media.SolidColorBrush)
                        Application.Current.FindResource("brushSceneSelectCellBg");
            } else {
                this.labelValue.Background = (System.Windows.Media.SolidColorBrush)
                        Application.Current.FindResource("brushTextBoxBgDisable");
                this.cmValue.IsOpen = false;
            }
        }

        public System.Windows.Controls.Label ValueControl {
            get { return this.labelValue; }
        }
        public double LabelFontSize {
            set { this.labelValue.FontSize = value; }
        }

        public delegate void ClearEventHandler();
        public event ClearEventHandler Clear {
            // Recalculating the menu on every add or remove keeps item visibility in step with
            // whether anyone is listening.
            add { m_clear += value; SetMenuItem(); }
            remove { m_clear -= value; SetMenuItem(); }
        }
        private event ClearEventHandler m_clear;
        private void FireClearEvent() {
            if (m_clear != null) m_clear();
        }
        /// <summary>
        /// Static, so one command object is shared by every instance of the control.
        /// </summary>
        public static RoutedCommand ClearCommand = new RoutedCommand();

        public delegate void ClearPanelEventHandler();
        public event ClearPanelEventHandler ClearPanel {
            add { m_clear_panel += value; SetMenuItem(); }
            remove { m_clear_panel -= value; SetMenuItem(); }
        }
        private event ClearPanelEventHandler m_clear_panel;
        private void FireClearPanelEvent() {
            if (m_clear_panel != null) m_clear_panel();
        }
        public static RoutedCommand ClearPanelCommand = new RoutedCommand();

        public delegate void CopyPanelEventHandler();
        public event CopyPanelEventHandler CopyPanel {
            add { m_copy_panel += value; SetMenuItem(); }
            remove { m_copy_panel -= value; SetMenuItem(); }
        }
        private event CopyPanelEventHandler m_copy_panel;
        private void FireCopyPanelEvent() {
            if (m_copy_panel != null) m_copy_panel();
        }
        public static RoutedCommand CopyPanelCommand = new RoutedCommand();

        private void SetMenuItem() {
            miValue_Clear.Visibility = (m_clear == null) ? Visibility.Collapsed : Visibility.Visible;
            miValue_ClearPanel.Visibility = (m_clear_panel == null) ? Visibility.Collapsed : Visibility.Visible;
            // The separator shows only when a clear item and the copy item are both visible. For
            // example, with only Clear subscribed, Clear shows but the separator and Copy Panel
            // stay collapsed.
            miValue_Separator.Visibility = ((m_clear == null && m_clear_panel == null) || m_copy_panel == null) ?
                        Visibility.Collapsed : Visibility.Visible;
            miValue_CopyPanel.Visibility = (m_copy_panel == null) ? Visibility.Collapsed : Visibility.Visible;
            // With no subscribers at all the menu is removed entirely, so right-clicking does
            // nothing rather than opening an empty menu.
            if (m_clear == null && m_clear_panel == null && m_copy_panel == null) {
                if (m_cmValue == null) m_cmValue = labelValue.ContextMenu;
                labelValue.ContextMenu = null;
            } else {
                if (labelValue.ContextMenu == null) labelValue.ContextMenu = m_cmValue;
            }
        }

        public MsuLabelItemControl() {
            InitializeComponent();
            // The change callback does not run for the default value, so the default of false is
            // applied here by hand. The label therefore starts disabled with the disabled brush.
            this.EnableControl((bool)this.GetValue(EnableProperty));
            // At this point no handlers exist yet, so the menu is detached and kept in m_cmValue.
            this.SetMenuItem();
        }

        private void lblValue_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
            this.labelValue.Focus();
        }

        private void ClearCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
            FireClearEvent();
        }
        private void ClearCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // Also greys out the menu item while the control is disabled, even if a Clear handler
            // is attached.
            e.CanExecute = Enable && (((m_clear != null)) ? true : false);
        }
        private void ClearPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
            FireClearPanelEvent();
        }
        private void ClearPanelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = Enable && (((m_clear_panel != null)) ? true : false);
        }
        private void CopyPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
            FireCopyPanelEvent();
        }
        private void CopyPanelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = Enable && (((m_copy_panel != null)) ? true : false);
        }
    }
}
