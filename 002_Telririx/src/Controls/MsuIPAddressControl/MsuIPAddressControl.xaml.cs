/*
 * A WPF user control that edits a dotted address as four text boxes separated by three labels. The
 * Ip property joins the boxes with dots only when all four hold text, and its setter splits a
 * dotted string back into them; Ip1 to Ip4 return each box's raw text without validation. The
 * PreviewKeyDown handlers let through only digits and a few editing keys and move focus between
 * boxes on Tab, arrows and Backspace, while the TextChanged handlers of boxes 1 to 3 jump ahead
 * once the caret reaches MaxLength. EnableControl (driven by Enable) and IsFocuse (driven by the
 * focus handlers) both write the same brushes, so whichever ran last decides the look; mouse hover
 * changes only the background, and only when enabled and not focused.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Telririx.Controls.MsuIPAddressControl
{
    /// <summary>
    /// MsuIPAddressControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuIPAddressControl : UserControl
    {
        /// <summary>
        /// Defaults to false, so a new control starts with the disabled look and read-only boxes
        /// until Enable is set to true; each later change goes through OnEnableChanged.
        /// </summary>
        public static readonly DependencyProperty EnableProperty = DependencyProperty.Register(
            "Enable", typeof(bool), typeof(MsuIPAddressControl), new FrameworkPropertyMetadata(false, OnEnableChanged));

        /// <summary>
        /// XAML and bindings call SetValue directly and skip this wrapper, so any reaction to a
        /// change belongs in OnEnableChanged, not in this setter.
        /// </summary>
        public bool Enable
        {
            get
            {
                return (bool)GetValue(EnableProperty);
            }

            set
            {
                SetValue(EnableProperty, value);
            }
        }

        public string Ip1
        {
            get
            {
                return textBoxAddress1.Text;
            }
        }

        public string Ip2
        {
            get
            {
                return textBoxAddress2.Text;
            }
        }

        public string Ip3
        {
            get
            {
                return textBoxAddress3.Text;
            }
        }

        public string Ip4
        {
            get
            {
                return textBoxAddress4.Text;
            }
        }

        /// <summary>
        /// The getter rebuilds m_Ip only when every box is non-empty; otherwise it returns the last
        /// stored value, which may not match what the boxes show now.
        /// </summary>
        public string Ip
        {
            get
            {
                if (!string.IsNullOrEmpty(textBoxAddress1.Text) && !string.IsNullOrEmpty(textBoxAddress2.Text) && !string.IsNullOrEmpty(textBoxAddress3.Text) && !string.IsNullOrEmpty(textBoxAddress4.Text))
                {
                    m_Ip = string.Join(".", new string[] { textBoxAddress1.Text, textBoxAddress2.Text, textBoxAddress3.Text, textBoxAddress4.Text});
                }
                // With any box empty this returns m_Ip, which starts as "" and afterwards holds
                // the last assigned string or the last full join.
                return m_Ip;
            }
            set
            {
                // The raw string is kept as given, even when it does not have exactly four parts,
                // and the getter returns it as-is until all boxes are filled.
                m_Ip = value;
                if (!string.IsNullOrEmpty(value))
                {
                    string[] ips = m_Ip.Split('.');
                    // Parts are assigned in order. Extra parts fall to the default case and are
                    // dropped ("1.2.3.4.5" loses "5"). Fewer parts leave the remaining boxes
                    // unchanged ("10.0.5" sets boxes 1 to 3 and keeps box 4's old text).
                    for(int i = 0; i < ips.Length; i++)
                    {
                        switch(i)
                        {
                            case 0:
                                this.textBoxAddress1.Text = ips[i];
                                continue;

                            case 1:
                                this.textBoxAddress2.Text = ips[i];
                                continue;

                            case 2:
                                this.textBoxAddress3.Text = ips[i];
                                continue;

                            case 3:
                                this.textBoxAddress4.Text = ips[i];
                                continue;

                            default:
                                continue;
                        }
                    }
                }
                else
                {
                    // A null or empty value clears all four boxes; m_Ip has already been set to
                    // that value.
                    this.textBoxAddress1.Text = "";
                    this.textBoxAddress2.Text = "";
                    this.textBoxAddress3.Text = "";
                    this.textBoxAddress4.Text = "";
                }
            }
        }

        /// <summary>
        /// Setting true gives a light grey background, a dark border and black text. Setting false
        /// gives the same dark background and white text that EnableControl(true) uses, whatever
        /// Enable is, although the boxes' IsEnabled stays as EnableControl left it.
        /// </summary>
        public bool IsFocuse
        {
            get
            {
                return m_IsFocuse;
            }
            set
            {
                m_IsFocuse = value;
                if (m_IsFocuse)
                {
                    grdMain.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                    bdrShadow.BorderBrush = new SolidColorBrush(Color.FromRgb(100, 100, 100));
                    textBoxAddress1.Foreground = Brushes.Black;
                    textBoxAddress2.Foreground = Brushes.Black;
                    textBoxAddress3.Foreground = Brushes.Black;
                    textBoxAddress4.Foreground = Brushes.Black;
                    label1.Foreground = Brushes.Black;
                    label2.Foreground = Brushes.Black;
                    label3.Foreground = Brushes.Black;
                }
                else
                {
                    grdMain.Background = new SolidColorBrush(Color.FromRgb(78, 78, 78));
                    bdrShadow.BorderBrush = new SolidColorBrush(Color.FromRgb(57, 57, 57));
                    textBoxAddress1.Foreground = Brushes.White;
                    textBoxAddress2.Foreground = Brushes.White;
                    textBoxAddress3.Foreground = Brushes.White;
                    textBoxAddress4.Foreground = Brushes.White;
                    label1.Foreground = Brushes.White;
                    label2.Foreground = Brushes.White;
                    label3.Foreground = Brushes.White;
                }
            }
        }

        /// <summary>
        /// Set only through the IsFocuse setter, which the focus handlers call; the hover handlers
        /// read it to avoid overriding the focused background.
        /// </summary>
        bool m_IsFocuse = false;

        /// <summary>
        /// Backing value for Ip; it is returned while any box is empty.
        /// </summary>
        string m_Ip = "";

        /// <summary>
        /// The boxes' ContextMenu values are overwritten with null after InitializeComponent, so
        /// whatever the markup gave them is replaced.
        /// </summary>
        public MsuIPAddressControl()
        {
            this.InitializeComponent();
            this.textBoxAddress1.ContextMenu = null;
            this.textBoxAddress2.ContextMenu = null;
            this.textBoxAddress3.ContextMenu = null;
            this.textBoxAddress4.ContextMenu = null;

            // WPF does not invoke the property-changed callback for a default value, so the look
            // for the initial Enable (false unless already set) is applied explicitly here.
            EnableControl((bool)GetValue(EnableProperty));
        }

        /// <summary>
        /// Reads the value back from the object rather than args.NewValue; both give the new value,
        /// which is then applied to the boxes and labels.
        /// </summary>
        static void OnEnableChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuIPAddressControl ctrl = (MsuIPAddressControl)obj;
            ctrl.EnableControl((bool)obj.GetValue(EnableProperty));

        }

        /// <summary>
        /// True gives a dark grey background, a visible shadow border, white text and editable
        /// boxes; false gives a slightly darker background, a hidden shadow, grey text and disabled
        /// boxes. The labels follow the same text colour.
        /// </summary>
        void EnableControl(bool onoff)
        {
            if (onoff)
            {
                grdMain.Background = new SolidColorBrush(Color.FromRgb(78, 78, 78));

                bdrShadow.Visibility = System.Windows.Visibility.Visible;
                textBoxAddress1.Foreground = Brushes.White;
                textBoxAddress2.Foreground = Brushes.White;
                textBoxAddress3.Foreground = Brushes.White;
                textBoxAddress4.Foreground = Brushes.White;
                textBoxAddress1.IsEnabled = true;
                textBoxAddress2.IsEnabled = true;
                textBoxAddress3.IsEnabled = true;
                textBoxAddress4.IsEnabled = true;
                label1.Foreground = Brushes.White;
                label2.Foreground = Brushes.White;
                label3.Foreground = Brushes.White;
            }
            else
            {
                grdMain.Background = new SolidColorBrush(Color.FromRgb(65, 65, 65));

                // Hidden rather than Collapsed keeps the border's layout space, so the control
                // does not change size when disabled.
                bdrShadow.Visibility = System.Windows.Visibility.Hidden;
                textBoxAddress1.Foreground = new SolidColorBrush(Color.FromRgb(142, 142, 142));
                textBoxAddress2.Foreground = new SolidColorBrush(Color.FromRgb(142, 142, 142));
                textBoxAddress3.Foreground = new SolidColorBrush(Color.FromRgb(142, 142, 142));
                textBoxAddress4.Foreground = new SolidColorBrush(Color.FromRgb(142, 142, 142));
                textBoxAddress1.IsEnabled = false;
                textBoxAddress2.IsEnabled = false;
                textBoxAddress3.IsEnabled = false;
                textBoxAddress4.IsEnabled = false;
                label1.Foreground = new SolidColorBrush(Color.FromRgb(142, 142, 142));
                label2.Foreground = new SolidColorBrush(Color.FromRgb(142, 142, 142));
                label3.Foreground = new SolidColorBrush(Color.FromRgb(142, 142, 142));
            }
        }

        /// <summary>
        /// Tab wraps inside the control: Shift+Tab goes to box 4 and Tab to box 2, each with all
        /// text selected, and marking it handled stops normal Tab navigation. Digits pass only
        /// without modifiers; Delete, Back and Left pass through; every other key is swallowed,
        /// including Home, End, Enter and letter keys such as V, so Ctrl+V cannot paste from the
        /// keyboard.
        /// </summary>
        private void textBoxAddress1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Tab:
                    // Only Shift alone counts as backward; Ctrl+Shift+Tab takes the forward
                    // branch.
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        Keyboard.Focus(textBoxAddress4);
                        textBoxAddress4.SelectAll();
                    }
                    else
                    {
                        Keyboard.Focus(textBoxAddress2);
                        textBoxAddress2.SelectAll();
                    }
                    e.Handled = true;
                    break;

                case Key.Right:
                    // Right moves on only with the caret at the end of the text; elsewhere it
                    // moves the caret normally inside this box.
                    if (textBoxAddress1.SelectionStart == textBoxAddress1.Text.Length)
                    {
                        Keyboard.Focus(textBoxAddress2);
                        textBoxAddress2.Select(0, 0);
                        e.Handled = true;
                    }
                    break;

                // 数字キーが押された
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    // シフトキーを伴う場合は無視
                    if (Keyboard.Modifiers != ModifierKeys.None)
                        e.Handled = true;
                    break;

                case Key.Delete:
                case Key.Back:
                case Key.Left:
                    break;

                default:
                    e.Handled = true;
                    break;

            }
        }

        /// <summary>
        /// With MaxLength 3, typing the third digit leaves SelectionStart at 3, so focus moves to
        /// box 2 with the caret at its start and typing continues there.
        /// </summary>
        private void textBoxAddress1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (textBoxAddress1.SelectionStart == textBoxAddress1.MaxLength)
            {
                Keyboard.Focus(textBoxAddress2);
                textBoxAddress2.Select(0, 0);
            }
        }

        /// <summary>
        /// Same rules as box 1, plus Left and Backspace at the start of the text jump back to box
        /// 1, and Delete passes through.
        /// </summary>
        private void textBoxAddress2_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Tab:
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        Keyboard.Focus(textBoxAddress1);
                        textBoxAddress1.SelectAll();
                    }
                    else
                    {
                        Keyboard.Focus(textBoxAddress3);
                        textBoxAddress3.SelectAll();
                    }
                    e.Handled = true;
                    break;

                case Key.Left:
                    if (textBoxAddress2.SelectionStart == 0)
                    {
                        Keyboard.Focus(textBoxAddress1);
                        // Select(3, 0) puts the caret at index 3, the end of a three-digit part,
                        // so further Backspace or typing acts at the end of box 1.
                        textBoxAddress1.Select(3, 0);
                        e.Handled = true;
                    }
                    break;

                case Key.Right:
                    if (textBoxAddress2.SelectionStart == textBoxAddress2.Text.Length)
                    {
                        Keyboard.Focus(textBoxAddress3);
                        textBoxAddress3.Select(0, 0);
                        e.Handled = true;
                    }
                    break;

                // 数字キーが押された
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    // シフトキーを伴う場合は無視
                    if (Keyboard.Modifiers != ModifierKeys.None)
                        e.Handled = true;
                    break;

                case Key.Delete:
                    break;

                case Key.Back:
                    // Unlike Left, this branch leaves e.Handled false after moving focus to box 1.
                    if (textBoxAddress2.SelectionStart == 0)
                    {
                        Keyboard.Focus(textBoxAddress1);
                        textBoxAddress1.Select(3, 0);
                    }
                    break;

                default:
                    e.Handled = true;
                    break;

            }
        }

        /// <summary>
        /// Same auto-advance as box 1, moving from box 2 to box 3 when the caret reaches MaxLength.
        /// </summary>
        private void textBoxAddress2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (textBoxAddress2.SelectionStart == textBoxAddress2.MaxLength)
            {
                Keyboard.Focus(textBoxAddress3);
                textBoxAddress3.Select(0, 0);
            }
        }

        /// <summary>
        /// Mirrors box 2 one place further along: Tab and Right lead to box 4, while Shift+Tab,
        /// Left and Backspace at the start lead to box 2.
        /// </summary>
        private void textBoxAddress3_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Tab:
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        Keyboard.Focus(textBoxAddress2);
                        textBoxAddress2.SelectAll();
                    }
                    else
                    {
                        Keyboard.Focus(textBoxAddress4);
                        textBoxAddress4.SelectAll();
                    }
                    e.Handled = true;
                    break;

                case Key.Left:
                    if (textBoxAddress3.SelectionStart == 0)
                    {
                        Keyboard.Focus(textBoxAddress2);
                        textBoxAddress2.Select(3, 0);
                        e.Handled = true;
                    }
                    break;

                case Key.Right:
                    if (textBoxAddress3.SelectionStart == textBoxAddress3.Text.Length)
                    {
                        Keyboard.Focus(textBoxAddress4);
                        textBoxAddress4.Select(0, 0);
                        e.Handled = true;
                    }
                    break;

                // 数字キーが押された
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    // シフトキーを伴う場合は無視
                    if (Keyboard.Modifiers != ModifierKeys.None)
                        e.Handled = true;
                    break;

                case Key.Delete:
                    break;

                case Key.Back:
                    if (textBoxAddress3.SelectionStart == 0)
                    {
                        Keyboard.Focus(textBoxAddress2);
                        textBoxAddress2.Select(3, 0);
                    }
                    break;

                default:
                    e.Handled = true;
                    break;

            }
        }

        /// <summary>
        /// Same auto-advance, moving from box 3 to box 4. Only boxes 1 to 3 have TextChanged
        /// handlers in this class, so filling box 4 keeps focus there.
        /// </summary>
        private void textBoxAddress3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (textBoxAddress3.SelectionStart == textBoxAddress3.MaxLength)
            {
                Keyboard.Focus(textBoxAddress4);
                textBoxAddress4.Select(0, 0);
            }
        }

        /// <summary>
        /// Last box: Tab wraps to box 1 and Shift+Tab goes to box 3. Right always passes through
        /// because no box follows, and Left or Backspace at the start return to box 3.
        /// </summary>
        private void textBoxAddress4_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Tab:
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        Keyboard.Focus(textBoxAddress3);
                        textBoxAddress3.SelectAll();
                    }
                    else
                    {
                        Keyboard.Focus(textBoxAddress1);
                        textBoxAddress1.SelectAll();
                    }
                    e.Handled = true;
                    break;

                case Key.Left:
                    if (textBoxAddress4.SelectionStart == 0)
                    {
                        Keyboard.Focus(textBoxAddress3);
                        // Unlike the other backward moves, this passes Text.Length as the
                        // selection length instead of 0, starting at index 3.
                        textBoxAddress3.Select(3, textBoxAddress3.Text.Length);
                        e.Handled = true;
                    }
                    break;

                // 数字キーが押された
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    // シフトキーを伴う場合は無視
                    if (Keyboard.Modifiers != ModifierKeys.None)
                        e.Handled = true;
                    break;

                case Key.Right:
                case Key.Delete:
                    break;

                case Key.Back:
                    if (textBoxAddress4.SelectionStart == 0)
                    {
                        Keyboard.Focus(textBoxAddress3);
                        textBoxAddress3.Select(3, 0);
                    }
                    break;

                default:
                    e.Handled = true;
                    break;

            }
        }

        private void TextBox_IsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Hover lightens the background only when enabled and not focused, so it does not override
        /// the disabled or focused look.
        /// </summary>
        private void grdMain_MouseEnter(object sender, MouseEventArgs e)
        {
            if (Enable && !IsFocuse)
                grdMain.Background = new SolidColorBrush(Color.FromRgb(110, 110, 110));
        }

        private void grdMain_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the same dark grey used by EnableControl(true) and IsFocuse = false, which
            // is the current look whenever this condition holds.
            if (Enable && !IsFocuse)
                grdMain.Background = new SolidColorBrush(Color.FromRgb(78, 78, 78));
        }

        /// <summary>
        /// Runs for whichever box is about to receive focus and switches the whole control to the
        /// focused look.
        /// </summary>
        private void TextBox_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            IsFocuse = true;
        }

        private void TextBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The look is kept while focus moves between the four boxes, including the jumps made
            // by the key handlers. It is cleared when focus goes anywhere else, including when
            // NewFocus is null.
            if (e.NewFocus != textBoxAddress1 && e.NewFocus != textBoxAddress2 && e.NewFocus != textBoxAddress3 && e.NewFocus != textBoxAddress4)
            {
                IsFocuse = false;
            }
        }
    }
}
