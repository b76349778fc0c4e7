/*
 * Implements a parameter spin item made of a name label, a value label and up/down buttons. The
 * buttons do not change a stored value; they report a signed step through ChangeRel. The Enable
 * dependency property drives the enabled state and colors through EnableControl, and the
 * constructor applies it once because the default value raises no change callback. Subscribing to
 * Clear, ClearPanel or CopyPanel runs SetMenuItem, which shows the matching items in the three
 * context menus and detaches the menus entirely while no handler exists. The menu items raise
 * static routed commands, and this control's command bindings check Enable and the handler before
 * firing the event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using Telririx.Common;

namespace Telririx.Controls.MsuGraphicItem
{
    /// <summary>
    ///  MSUグラフィクス表示器アイテム
    /// </summary>
    public partial class MsuGraphicItemControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Signed amount reported per button click; the click handlers narrow it to short.
        /// </summary>
        private int m_nStep = 1;
        /// <summary>
        /// Last alignment applied, kept so SpinboxWidth can reapply it; it starts as Left to match
        /// the margins set in the XAML.
        /// </summary>
        private Alignment m_lblAlign = Alignment.Left;
        /// <summary>
        /// Total width of the value label plus the step buttons; the default 100 matches the name
        /// label's right margin of 100 in the XAML.
        /// </summary>
        private double m_spinboxwidht = 100;
        private bool m_basis = false;

        /// <summary>
        /// Menus saved by SetMenuItem when it detaches them from their owners, so they can be
        /// reattached once a handler is subscribed; null until the first detach.
        /// </summary>
        ContextMenu m_cmValue = null;
        ContextMenu m_cmUp = null;
        ContextMenu m_cmDown = null;

        /// <summary>
        /// Static routed commands shared by every instance; the items of all three menus raise
        /// them, and each control's own CommandBindings decide whether they run.
        /// </summary>
        public static RoutedCommand ClearCommand = new RoutedCommand();
        public static RoutedCommand ClearPanelCommand = new RoutedCommand();
        public static RoutedCommand CopyPanelCommand = new RoutedCommand();

        public delegate void ChangeRelEventHandler(short value);
        public delegate void ClearEventHandler();
        public delegate void ClearPanelEventHandler();
        public delegate void CopyPanelEventHandler();

        /// <summary>
        /// Defaults to false, so a new control starts disabled and greyed until Enable is set to
        /// true.
        /// </summary>
        public static readonly DependencyProperty EnableProperty =
            DependencyProperty.Register("Enable", typeof(bool), typeof(MsuGraphicItemControl),
                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnEnableChanged)));

        public bool Enable
        {
            get { return (bool)GetValue(EnableProperty); }
            set { SetValue(EnableProperty, value); }
        }

        /// <summary>
        /// Runs only when the value actually changes, which is why the constructor calls
        /// EnableControl itself for the initial state.
        /// </summary>
        private static void OnEnableChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuGraphicItemControl mgic = (MsuGraphicItemControl)obj;

            mgic.EnableControl((bool)obj.GetValue(EnableProperty));
        }
        /// <summary>
        /// Enabled colors come from application resources, so FindResource throws if
        /// brushForeground or brushParameterBackground is absent; disabled colors are fixed greys.
        /// </summary>
        protected void EnableControl(bool onoff)
        {
            this.lblValue.IsEnabled = onoff;
            this.buttonUp.IsEnabled = onoff;
            this.buttonDown.IsEnabled = onoff;
            if (onoff)
            {
                this.labelName.Foreground = (System.Windows.Media.Brush)Application.Current.FindResource("brushForeground");
                this.lblValue.Foreground = (System.Windows.Media.Brush)Application.Current.FindResource("brushForeground");
                this.lblValue.Background = (System.Windows.Media.Brush)Application.Current.FindResource("brushParameterBackground");
            }
            else
            {
                this.labelName.Foreground = new SolidColorBrush(Color.FromRgb(104, 104, 104));
                this.lblValue.Foreground = new SolidColorBrush(Color.FromRgb(142, 142, 142));
                this.lblValue.Background = new SolidColorBrush(Color.FromRgb(65, 65, 65));

                // Closes any open menu so its commands cannot be picked after disabling; these are
                // the XAML menus, which stay reachable by name even while SetMenuItem has detached
                // them.
                this.cmValue.IsOpen = false;
                this.cmUp.IsOpen = false;
                this.cmDown.IsOpen = false;
            }
        }

        /// <summary>
        /// No range check is made here; the value is narrowed to short only when a button is
        /// clicked.
        /// </summary>
        public int Step
        {
            get { return (m_nStep); }
            set { m_nStep = value; }
        }
        /// <summary>
        /// When true the value label gets the brushSceneComp border; false removes the border
        /// brush.
        /// </summary>
        public bool IsBasis
        {
            get { return (m_basis); }
            set
            {
                m_basis = value;
                if (m_basis)
                {
                    this.lblValue.BorderBrush = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    this.lblValue.BorderBrush = null;
                }
            }
        }
        public System.Windows.Controls.Label LabelControl
        {
            get { return (labelName); }
        }
        public Object LabelContent
        {
            get { return (labelName.Content); }
            set { labelName.Content = value; }
        }
        public System.Windows.Controls.Label LblValueControl
        {
            get { return (lblValue); }
        }
        /// <summary>
        /// Setter only; values other than Top and Left leave the layout unchanged but are still
        /// stored for SpinboxWidth to reapply.
        /// </summary>
        public Alignment LabelAlignment
        {
            set
            {
                m_lblAlign = value;
                switch (m_lblAlign)
                {
                    // Top stacks the name above the value. A bottom margin equal to bdrValue's
                    // height (28 in XAML) keeps the label above the box. The buttons sit to its
                    // right by a left margin of bdrValue's width (80), with the up button raised
                    // by the down button's height (14).
                    case Alignment.Top:
                        this.labelName.Margin = new System.Windows.Thickness(0, 0, 0, this.bdrValue.Height);
                        this.labelName.Padding = new System.Windows.Thickness(0, 0, 0, 2);
                        this.labelName.VerticalContentAlignment = System.Windows.VerticalAlignment.Bottom;
                        this.labelName.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;

                        this.bdrValue.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                        this.buttonUp.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        this.buttonUp.Margin = new System.Windows.Thickness(this.bdrValue.Width, 0, 0, this.buttonDown.Height);
                        this.buttonDown.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        this.buttonDown.Margin = new System.Windows.Thickness(this.bdrValue.Width, 0, 0, 0);
                        break;

                    // Left puts the name beside the value: a right margin of SpinboxWidth keeps it
                    // clear of the box and buttons, which are right-aligned with the up button
                    // lifted by the down button's height.
                    case Alignment.Left:
                        this.labelName.Margin = new System.Windows.Thickness(0, 0, this.SpinboxWidth, 0);
                        this.labelName.Padding = new System.Windows.Thickness(0, 0, 4, 0);
                        this.labelName.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                        this.labelName.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;

                        this.bdrValue.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

                        this.buttonUp.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                        this.buttonUp.Margin = new System.Windows.Thickness(0, 0, 0, this.buttonDown.Height);
                        this.buttonDown.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                        this.buttonDown.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                        break;
                }
            }
        }
        /// <summary>
        /// Only lblValue's width is changed; bdrValue's width and margin keep their XAML values.
        /// </summary>
        public Double SpinboxWidth
        {
            get { return (m_spinboxwidht); }
            set
            {
                m_spinboxwidht = value;
                // Subtracts the step button width: with buttons 20 wide, a width of 120 gives a
                // value label of 100.
                Double lblW = m_spinboxwidht - this.buttonUp.Width;
                this.lblValue.Width = lblW;
                this.LabelAlignment = m_lblAlign; // セットし直さないとレイアウトが崩れる
            }
        }

        /// <summary>
        /// Receives only the signed delta of a click; nothing in this control stores or writes a
        /// resulting value.
        /// </summary>
        public event ChangeRelEventHandler ChangeRel;
        protected void FireChangeRelEvent(short value)
        {
            if (ChangeRel != null)
                ChangeRel(value);
        }

        /// <summary>
        /// Explicit accessors let each subscribe or unsubscribe refresh the menus, so the Clear
        /// items appear only while at least one handler is attached.
        /// </summary>
        public event ClearEventHandler Clear
        {
            add
            {
                this.m_clear += value;
                this.SetMenuItem();
            }
            remove
            {
                this.m_clear -= value;
                this.SetMenuItem();
            }
        }
        /// <summary>
        /// Backing delegate; a null value both hides the Clear items and makes ClearCommand
        /// unavailable.
        /// </summary>
        private event ClearEventHandler m_clear = null;
        private void FireClearEvent()
        {
            if (this.m_clear != null)
                this.m_clear();
        }

        public event ClearPanelEventHandler ClearPanel
        {
            add
            {
                this.m_clear_panel += value;
                this.SetMenuItem();
            }
            remove
            {
                this.m_clear_panel -= value;
                this.SetMenuItem();
            }
        }
        private event ClearPanelEventHandler m_clear_panel = null;
        private void FireClearPanelEvent()
        {
            if (this.m_clear_panel != null)
                this.m_clear_panel();
        }

        public event CopyPanelEventHandler CopyPanel
        {
            add
            {
                this.m_copy_panel += value;
                this.SetMenuItem();
            }
            remove
            {
                this.m_copy_panel -= value;
                this.SetMenuItem();
            }
        }
        private event CopyPanelEventHandler m_copy_panel = null;
        private void FireCopyPanelEvent()
        {
            if (this.m_copy_panel != null)
                this.m_copy_panel();
        }

        /// <summary>
        /// InitializeComponent must run first because EnableControl and SetMenuItem use the named
        /// XAML elements.
        /// </summary>
        public MsuGraphicItemControl()
        {
            InitializeComponent();

            // The default false raises no property-changed callback, so the disabled look is
            // applied here directly.
            this.EnableControl((bool)this.GetValue(EnableProperty));

            // With no handlers yet, this hides every item and detaches all three menus.
            this.SetMenuItem();
        }

        /// <summary>
        /// Reports +Step; the short cast is unchecked, so a Step of 70000 would report 4464.
        /// </summary>
        private void buttonUp_Click(object sender, RoutedEventArgs e)
        {
            short rel = 0;
            rel += (short)Step;
            FireChangeRelEvent(rel);
        }

        /// <summary>
        /// Reports -Step, e.g. a Step of 5 fires ChangeRel(-5).
        /// </summary>
        private void buttonDown_Click(object sender, RoutedEventArgs e)
        {
            short rel = 0;
            rel -= (short)Step;
            FireChangeRelEvent(rel);
        }

        #region ContextMenu
        /// <summary>
        /// A routed command from a context menu item starts at the element holding keyboard focus.
        /// A button inside this control is focused so the commands reach its CommandBindings; the
        /// value label itself is not focused here.
        /// </summary>
        private void lblValue_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            buttonUp.Focus();
        }

        private void buttonUp_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            buttonUp.Focus();
        }

        private void buttonDown_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            buttonDown.Focus();
        }

        private void ClearCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.FireClearEvent();
        }

        /// <summary>
        /// Disables the menu item unless the control is enabled and a Clear handler exists.
        /// </summary>
        private void ClearCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.Enable && this.m_clear != null;
        }

        private void ClearPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.FireClearPanelEvent();
        }

        private void ClearPanelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.Enable && this.m_clear_panel != null;
        }

        private void CopyPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.FireCopyPanelEvent();
        }

        private void CopyPanelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.Enable && this.m_copy_panel != null;
        }

        /// <summary>
        /// Gives the matching item in all three menus the same visibility and then attaches or
        /// detaches the menus; it is called from the constructor and from every event accessor.
        /// </summary>
        private void SetMenuItem()
        {
            if (this.m_clear == null)
            {
                this.miValue_Clear.Visibility = Visibility.Collapsed;
                this.miUp_Clear.Visibility = Visibility.Collapsed;
                this.miDown_Clear.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.miValue_Clear.Visibility = Visibility.Visible;
                this.miUp_Clear.Visibility = Visibility.Visible;
                this.miDown_Clear.Visibility = Visibility.Visible;
            }

            if (this.m_clear_panel == null)
            {
                this.miValue_ClearPanel.Visibility = Visibility.Collapsed;
                this.miUp_ClearPanel.Visibility = Visibility.Collapsed;
                this.miDown_ClearPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.miValue_ClearPanel.Visibility = Visibility.Visible;
                this.miUp_ClearPanel.Visibility = Visibility.Visible;
                this.miDown_ClearPanel.Visibility = Visibility.Visible;
            }

            // Parsed as (no Clear and no ClearPanel) or no CopyPanel, so the separator shows only
            // when CopyPanel and at least one of the clear events have handlers; CopyPanel alone
            // leaves it hidden.
            if (this.m_clear == null && this.m_clear_panel == null || this.m_copy_panel == null)
            {
                this.miValue_Separator.Visibility = Visibility.Collapsed;
                this.miUp_Separator.Visibility = Visibility.Collapsed;
                this.miDown_Separator.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.miValue_Separator.Visibility = Visibility.Visible;
                this.miUp_Separator.Visibility = Visibility.Visible;
                this.miDown_Separator.Visibility = Visibility.Visible;
            }

            if (this.m_copy_panel == null)
            {
                this.miValue_CopyPanel.Visibility = Visibility.Collapsed;
                this.miUp_CopyPanel.Visibility = Visibility.Collapsed;
                this.miDown_CopyPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.miValue_CopyPanel.Visibility = Visibility.Visible;
                this.miUp_CopyPanel.Visibility = Visibility.Visible;
                this.miDown_CopyPanel.Visibility = Visibility.Visible;
            }

            // With no handlers an empty menu would still open, so the menus are removed from their
            // owners.
            if (this.m_clear == null && this.m_clear_panel == null && this.m_copy_panel == null)
            {
                // The null checks keep the first saved menus; without them a later call would
                // overwrite them with the null already assigned below.
                if (this.m_cmValue == null )
                {
                    this.m_cmValue = this.lblValue.ContextMenu;
                }
                if (this.m_cmUp == null)
                {
                    this.m_cmUp = this.buttonUp.ContextMenu;
                }
                if (this.m_cmDown == null)
                {
                    this.m_cmDown = this.buttonDown.ContextMenu;
                }

                this.lblValue.ContextMenu = null;
                this.buttonUp.ContextMenu = null;
                this.buttonDown.ContextMenu = null;
            }
            else
            {
                // Reattaches only where a menu was detached, leaving a menu already in place
                // untouched.
                if (this.lblValue.ContextMenu == null)
                {
                    this.lblValue.ContextMenu = this.m_cmValue;
                }
                if (this.buttonUp.ContextMenu == null)
                {
                    this.buttonUp.ContextMenu = this.m_cmUp;
                }
                if (this.buttonDown.ContextMenu == null)
                {
                    this.buttonDown.ContextMenu = this.m_cmDown;
                }
            }
        }

        #endregion
    }
}
