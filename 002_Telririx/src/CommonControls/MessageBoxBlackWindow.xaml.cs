/*
 * Shows a modal message box over the application's main window and returns which choice the user
 * made as a MessageBoxResult. Show forwards to ShowV with no custom captions. ShowV builds the
 * window, sets the text, owner and buttons from the MessageBoxButton mode, and then shows it. Each
 * click handler stores the clicked button's position in MbResult and closes the dialog. After
 * ShowDialog returns, ShowV reads that position and translates it back into a result for the mode
 * it used.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telririx.CommonControls
{
    /// <summary>
    /// Message box window
    /// </summary>
    public partial class MessageBoxBlackWindow
    {
        //--------------------------------------------------------------
        // Constant
        //--------------------------------------------------------------
        #region
        /// <summary>
        /// Button number
        /// </summary>
        private enum ButtonId : int
        {
            /// <summary>
            /// Values name screen positions, not meanings. ShowV decides what each position means
            /// for each MessageBoxButton mode. ButtonLeft is the enum's zero value, so it is also
            /// MbResult's starting value.
            /// </summary>
            ButtonLeft,
            ButtonCenter,
            ButtonRight,
        }
        #endregion

        //--------------------------------------------------------------
        // Set property of controls
        //--------------------------------------------------------------
        #region
        /// <summary>
        /// MessageBlock set
        /// </summary>
        private string MessageText
        {
            set
            {
                // Needs InitializeComponent to have run first, because tbkMessage is created
                // there.
                tbkMessage.Text = value;
            }
        }

        /// <summary>
        /// Captio set
        /// </summary>
        private string Caption
        {
            set
            {
                // Write-only; the value goes straight into the window's Title.
                Title = value;
            }
        }

        /// <summary>
        /// Left button contents
        /// </summary>
        public string LeftButtonContent
        {
            set
            {
                // Setting Content replaces whatever the markup gave the button. ShowV always
                // assigns the left caption, so a caption set here before ShowV would be
                // overwritten.
                btnLeft.Content = value;
            }
        }

        /// <summary>
        /// Center button contents
        /// </summary>
        public string CenterButtonContent
        {
            set
            {
                btnCenter.Content = value;
            }
        }

        /// <summary>
        /// Right button contents
        /// </summary>
        public string RightButtonContent
        {
            set
            {
                btnRight.Content = value;
            }
        }

        /// <summary>
        /// Message box result
        /// </summary>
        private ButtonId MbResult { get; set; }
        #endregion

        //--------------------------------------------------------------
        // Constructor
        //--------------------------------------------------------------
        #region
        /// <summary>
        /// Constructor
        /// </summary>
        public MessageBoxBlackWindow()
        {
            // Must come before any property setter in this class, since every setter touches a
            // control that this call creates.
            InitializeComponent();
        }
        #endregion

        //--------------------------------------------------------------
        // Get event of controls
        //--------------------------------------------------------------
        #region
        /// <summary>
        /// Left button event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void btnLeft_Click(object sender, RoutedEventArgs e)
        {
            // The position is stored before the dialog closes so that ShowV can read it after
            // ShowDialog returns.
            MbResult = ButtonId.ButtonLeft;
            // Setting DialogResult on a window shown with ShowDialog closes it and makes
            // ShowDialog return true. That is the only way ShowV reads MbResult.
            DialogResult = true;
        }

        /// <summary>
        /// Center button event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void btnCenter_Click(object sender, RoutedEventArgs e)
        {
            MbResult = ButtonId.ButtonCenter;
            DialogResult = true;
        }

        /// <summary>
        /// Right button event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void btnRight_Click(object sender, RoutedEventArgs e)
        {
            MbResult = ButtonId.ButtonRight;
            DialogResult = true;
        }
        #endregion

        //--------------------------------------------------------------
        // Function
        //--------------------------------------------------------------
        #region
        /// <summary>
        /// Message box show
        /// </summary>
        /// <param name="message">massage</param>
        /// <param name="caption">caption</param>
        /// <param name="button">button type</param>
        /// <returns>selected button</returns>
        public static MessageBoxResult Show(
              string message
            , string caption = ""
            , MessageBoxButton button = MessageBoxButton.OK)
        {
            // Passing null for all three captions works like passing empty strings, because ShowV
            // tests them with IsNullOrEmpty and then falls back to the standard English captions.
            return ShowV(message, caption, null, null, null, button);
        }

        /// <summary>
        /// Message box show
        /// </summary>
        /// <param name="message">massage</param>
        /// <param name="caption">caption</param>
        /// <param name="leftButtonContent">left button text</param>
        /// <param name="centerButtonContent">center button text</param>
        /// <param name="rightButtonContent">right button text</param>
        /// <param name="button">button type</param>
        /// <returns>selected button</returns>
        public static MessageBoxResult ShowV(
              string message
            , string caption = ""
            , string leftButtonContent = ""
            , string centerButtonContent = ""
            , string rightButtonContent = ""
            , MessageBoxButton button = MessageBoxButton.OK)
        {
            // message must not be null, because the Replace call below would throw. Replace turns
            // the two characters backslash and n into a real line break, so text such as
            // "Line1\nLine2" taken from a resource shows on two lines. None is only a placeholder;
            // every path below overwrites it.
            MessageBoxResult res = MessageBoxResult.None;

            // Create message box
            MessageBoxBlackWindow winMessageBox = new MessageBoxBlackWindow();
            
            // Sets message and caption
            winMessageBox.MessageText = message.Replace(@"\n", "\n");
            winMessageBox.Caption = caption;

            // Sets owner
            try
            {
                // If the main window cannot become the owner, the catch leaves the box without an
                // owner and shows it in the taskbar so the user can still reach it. This happens,
                // for example, when Application.Current is null, or when the owner cannot be
                // assigned.
                winMessageBox.Owner = Application.Current.MainWindow;

                // Sets not ShowInTaskbar
                winMessageBox.ShowInTaskbar = false;
            }
            catch
            {
                // Sets ShowInTaskbar
                winMessageBox.ShowInTaskbar = true;
            }

            // Sets StartupLocation to center of owner window
            winMessageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // According to a button,
            // button setting is done,and fixes the default focus
            switch (button)
            {
                // Unknown mode values share the OK layout. For example, an undefined value such as
                // (MessageBoxButton)99 shows one button, but clicking it returns None, because the
                // result mapping below has no case for that value.
                case MessageBoxButton.OK:
                default:
                    if (!string.IsNullOrEmpty(leftButtonContent))
                    {
                        winMessageBox.LeftButtonContent = leftButtonContent;
                    }
                    else
                    {
                        winMessageBox.LeftButtonContent = "OK";
                    }
                    // IsDefault lets Enter press the left button. No button is marked IsCancel in
                    // this layout, so Esc is not tied to any button here.
                    winMessageBox.btnLeft.IsDefault = true;
                    winMessageBox.btnCenter.Visibility = Visibility.Collapsed;
                    winMessageBox.btnRight.Visibility = Visibility.Collapsed;
                    break;
                // In two-button layouts the center button is the second choice and the right
                // button is collapsed.
                case MessageBoxButton.OKCancel:
                    if (!string.IsNullOrEmpty(leftButtonContent))
                    {
                        winMessageBox.LeftButtonContent = leftButtonContent;
                    }
                    else
                    {
                        winMessageBox.LeftButtonContent = "OK";
                    }
                    if (!string.IsNullOrEmpty(centerButtonContent))
                    {
                        winMessageBox.CenterButtonContent = centerButtonContent;
                    }
                    else
                    {
                        winMessageBox.CenterButtonContent = "Cancel";
                    }
                    winMessageBox.btnLeft.IsDefault = true;
                    // IsCancel ties Esc to the center button, which means Cancel in this mode.
                    winMessageBox.btnCenter.IsCancel = true;
                    winMessageBox.btnRight.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNo:
                    if (!string.IsNullOrEmpty(leftButtonContent))
                    {
                        winMessageBox.LeftButtonContent = leftButtonContent;
                    }
                    else
                    {
                        winMessageBox.LeftButtonContent = "Yes";
                    }
                    if (!string.IsNullOrEmpty(centerButtonContent))
                    {
                        winMessageBox.CenterButtonContent = centerButtonContent;
                    }
                    else
                    {
                        winMessageBox.CenterButtonContent = "No";
                    }
                    winMessageBox.btnLeft.IsDefault = true;
                    // Esc is tied to No here, because this mode has no Cancel button.
                    winMessageBox.btnCenter.IsCancel = true;
                    winMessageBox.btnRight.Visibility = Visibility.Collapsed;
                    break;
                // Only this mode shows all three buttons. Cancel moves to the right position, so
                // the center button means No.
                case MessageBoxButton.YesNoCancel:
                    if (!string.IsNullOrEmpty(leftButtonContent))
                    {
                        winMessageBox.LeftButtonContent = leftButtonContent;
                    }
                    else
                    {
                        winMessageBox.LeftButtonContent = "Yes";
                    }
                    if (!string.IsNullOrEmpty(centerButtonContent))
                    {
                        winMessageBox.CenterButtonContent = centerButtonContent;
                    }
                    else
                    {
                        winMessageBox.CenterButtonContent = "No";
                    }
                    if (!string.IsNullOrEmpty(rightButtonContent))
                    {
                        winMessageBox.RightButtonContent = rightButtonContent;
                    }
                    else
                    {
                        winMessageBox.RightButtonContent = "Cancel";
                    }
                    winMessageBox.btnLeft.IsDefault = true;
                    // Esc goes to the right button here, not the center one as in the two-button
                    // modes.
                    winMessageBox.btnRight.IsCancel = true;
                    break;
            }

            // Shows dialog.
            if (winMessageBox.ShowDialog() == true)
            {
                // The same position means different things per mode. For example, the center
                // button gives Cancel under OKCancel but No under YesNo and YesNoCancel.
                switch (winMessageBox.MbResult)
                {
                    case ButtonId.ButtonLeft:
                    switch (button)
                    {
                        case MessageBoxButton.OK:
                            res = MessageBoxResult.OK;
                            break;
                        case MessageBoxButton.OKCancel:
                            res = MessageBoxResult.OK;
                            break;
                        case MessageBoxButton.YesNo:
                            res = MessageBoxResult.Yes;
                            break;
                        case MessageBoxButton.YesNoCancel:
                            res = MessageBoxResult.Yes;
                            break;
                        default:
                            res = MessageBoxResult.None;
                            break;
                    }
                    break;
                case ButtonId.ButtonCenter:
                    switch (button)
                    {
                        // The center button is collapsed in OK mode, so this is a fallback and not
                        // a normal choice.
                        case MessageBoxButton.OK:
                            res = MessageBoxResult.None;
                            break;
                        case MessageBoxButton.OKCancel:
                            res = MessageBoxResult.Cancel;
                            break;
                        case MessageBoxButton.YesNo:
                            res = MessageBoxResult.No;
                            break;
                        case MessageBoxButton.YesNoCancel:
                            res = MessageBoxResult.No;
                            break;
                        default:
                            res = MessageBoxResult.None;
                            break;
                    }
                    break;
                case ButtonId.ButtonRight:
                    switch (button)
                    {
                        // The right button is visible only in YesNoCancel, so every other mode
                        // maps it to None.
                        case MessageBoxButton.OK:
                            res = MessageBoxResult.None;
                            break;
                        case MessageBoxButton.OKCancel:
                            res = MessageBoxResult.None;
                            break;
                        case MessageBoxButton.YesNo:
                            res = MessageBoxResult.None;
                            break;
                        case MessageBoxButton.YesNoCancel:
                            res = MessageBoxResult.Cancel;
                            break;
                        default:
                            res = MessageBoxResult.None;
                            break;
                    }
                    break;
                }
            }
            else
            {
                // Any close that leaves DialogResult false or unset, such as the title-bar close,
                // returns Cancel. This happens in every mode, including OK and YesNo, which have
                // no Cancel button.
                res = MessageBoxResult.Cancel;
            }

            winMessageBox = null;

            return res;
        }
        #endregion
    }
}
