/*
 * Asks the user to confirm storing or recalling a numbered lens file. The message is a resource
 * string followed by the file number and name. In Store mode an extra button opens
 * LensFileChangeNameWindow, which lets the user change the name first. Show loads the window's
 * properties and builds the message. The edit handler replaces FileName and rebuilds the message.
 * The OK handler compares FileName with the untouched FileNameBackup to tell Ok apart from
 * OkEditName. Show then writes the new name back through its ref parameter only in the OkEditName
 * case.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telririx.CommonControls
{
    /// <summary>
    /// Message box Store / Recall window
    /// </summary>
    public partial class MessageBoxFileStoreRecallWindow
    {
        //--------------------------------------------------------------
        // Constant
        //--------------------------------------------------------------
        #region
        /// <summary>
        /// Process result
        /// </summary>
        public enum Result
        {
            /// <summary>
            /// Ok means confirmed with the name unchanged, and OkEditName means confirmed after a
            /// rename. Cancel comes from the Cancel button or from any other way of closing the
            /// window.
            /// </summary>
            Ok,
            OkEditName,
            Cancel,
        }

        /// <summary>
        /// Type of Store / Recall
        /// </summary>
        public enum StoreRecallType
        {
            /// <summary>
            /// Chooses the message resource, and whether the rename button is shown (Store only).
            /// Undefined values get the RecallCancel message.
            /// </summary>
            Store,
            Recall,
            RecallCancel
        }
        #endregion

        //--------------------------------------------------------------
        // Propaty
        //--------------------------------------------------------------
        #region
        /// <summary>
        /// MessageBlock set
        /// </summary>
        private string MessageText
        {
            set
            {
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
                Title = value;
                // The value is kept in m_caption so the getter can return it; the edit handler
                // reuses it as the rename window's title.
                m_caption = value;
            }
            get
            {
                return m_caption;
            }
        }

        /// <summary>
        /// Starts as Ok (zero) but is read only after a click handler has set it and returned
        /// DialogResult true.
        /// </summary>
        private Result MbResult { get; set; }
        private int FileNo { get; set; }
        private string FileName { get; set; }
        /// <summary>
        /// Holds the name as passed in; btnOk_Click compares against it to detect a rename.
        /// </summary>
        private string FileNameBackup { get; set; }
        private StoreRecallType Type { get; set; }
        /// <summary>
        /// Zero or less means no limit is passed on, so the rename window keeps its own NameLen.
        /// </summary>
        private int FileNameLen { get; set; }
        #endregion

        //--------------------------------------------------------------
        // Private field
        //--------------------------------------------------------------
        #region
        // Caption
        private string m_caption = string.Empty;
        #endregion

        //--------------------------------------------------------------
        // Constructor
        //--------------------------------------------------------------
        #region
        /// <summary>
        /// Constructor
        /// </summary>
        public MessageBoxFileStoreRecallWindow()
        {
            InitializeComponent();
        }
        #endregion

        //--------------------------------------------------------------
        // Get event of controls
        //--------------------------------------------------------------
        #region
        /// <summary>
        /// Edit name button event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void btnEditName_Click(object sender, RoutedEventArgs e)
        {
            // The rename window gets the same owner and taskbar handling as this box. Its LensName
            // property carries the current name in and the edited name out.
            LensFileChangeNameWindow winFileChangeName 
                = new LensFileChangeNameWindow();

            // Sets owner
            try
            {
                winFileChangeName.Owner = Application.Current.MainWindow;

                // Sets not ShowInTaskbar
                winFileChangeName.ShowInTaskbar = false;
            }
            catch
            {
                // Sets ShowInTaskbar
                winFileChangeName.ShowInTaskbar = true;
            }

            // Sets StartupLocation to center of owner window
            winFileChangeName.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            winFileChangeName.LensName = FileName;
            winFileChangeName.Title = Caption;
            // Example: with a file_name_len of 0, NameLen is left untouched. If the rename window
            // returns true, the edited name replaces FileName and SetMassage rebuilds the text;
            // otherwise nothing changes.
            if (FileNameLen > 0)
            {
                winFileChangeName.NameLen = FileNameLen;
            }

            // Change name dialog
            if (winFileChangeName.ShowDialog() == true)
            {
                // Resets file name
                FileName = winFileChangeName.LensName;

                // Changes display message.
                SetMassage();
            }
        }

        /// <summary>
        /// OK button event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Sets result
            if (FileName == FileNameBackup)
            {
                // This is a value comparison of strings and it is case-sensitive. Renaming "A" to
                // "B" and back to "A" yields Ok, while changing "lens" to "Lens" yields
                // OkEditName.
                MbResult = Result.Ok;
            }
            else
            {
                MbResult = Result.OkEditName;
            }

            DialogResult = true;
        }

        /// <summary>
        /// Cancel button event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is true even here, so Show returns the Cancel stored in MbResult and
            // not its own default.
            MbResult = Result.Cancel;
            DialogResult = true;
        }
        #endregion

        //--------------------------------------------------------------
        // Function
        //--------------------------------------------------------------
        #region
        /// <summary>
        /// Text (massage) set
        /// </summary>
        private void SetMassage()
        {
            string text;

            switch (Type)
            {
                case StoreRecallType.Store:
                    // FindResource throws if the key is missing, and the cast throws if the
                    // resource is not a string.
                    text = (string)Application.Current.FindResource("StoreFileDialogMassage");
                    break;
                case StoreRecallType.Recall:
                    text = (string)Application.Current.FindResource("RecallFileDialogMassage");
                    break;
                case StoreRecallType.RecallCancel:
                default:
                    text = (string)Application.Current.FindResource("RecallCancelDialogMassage");
                    break;
            }

            // Example: FileNo 3 and FileName "ABC" append a new line reading "No.3 ABC". A null
            // name adds nothing after "No.3 ".
            text += ("\nNo." + FileNo.ToString() + " " + FileName);

            MessageText = text;
        }

        /// <summary>
        /// Message box show
        /// </summary>
        /// <param name="caption">caption</param>
        /// <param name="file_no">Lens file number</param>
        /// <param name="file_name">Lens file name</param>
        /// <param name="type">Message type</param>
        /// <param name="file_name_len">File name length max</param>
        /// <param name="edit_name_btn_context">Edit name button context</param>
        /// <returns>selected button</returns>
        public static Result Show(
              string caption
            , int file_no
            , ref string file_name
            , StoreRecallType type
            , int file_name_len
            , object edit_name_btn_context
            )
        {
            // Stays Cancel when the window closes without a button setting DialogResult to true.
            Result res = Result.Cancel;

            // Create message box
            MessageBoxFileStoreRecallWindow winMessageBox = new MessageBoxFileStoreRecallWindow();

            // Sets message and caption
            winMessageBox.FileNo = file_no;
            winMessageBox.FileName = file_name;
            // Both start from the same value, so pressing OK without renaming gives Ok.
            winMessageBox.FileNameBackup = file_name;
            winMessageBox.Type = type;
            winMessageBox.FileNameLen = file_name_len;
            // Must run after FileNo, FileName and Type are set, because it reads all three.
            winMessageBox.SetMassage();
            winMessageBox.Caption = caption;

            // Renaming is offered only when storing; recall modes hide the button.
            winMessageBox.btnEditName.Visibility = (type == StoreRecallType.Store) ? Visibility.Visible : Visibility.Collapsed ;

            // Content accepts any object, so the caller may pass text or other WPF content.
            winMessageBox.btnEditName.Content = edit_name_btn_context;

            // Sets owner
            try
            {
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

            // Shows dialog.
            if (winMessageBox.ShowDialog() == true)
            {
                res = winMessageBox.MbResult;
                if (res == Result.OkEditName)
                {
                    // The caller's string is replaced only after a confirmed rename. Ok and Cancel
                    // leave it untouched.
                    file_name = winMessageBox.FileName;
                }
            }

            winMessageBox = null;

            return res;
        }
        #endregion
    }
}
