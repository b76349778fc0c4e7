/*
 * Drives the snap file tab of the main window. It builds the camera header row and the mini snap
 * panels, loads and saves a group file together with the .SNF snap files it lists, and handles
 * snap selection, comment editing, scroll syncing and expander state. Assigning MsuSnapGroupFile
 * is the hub: it hands the open group to every registered panel and routes each snap control's
 * click, drag and drop back into this window. InitializeSnapFile has to run first, since the
 * setter only reaches panels already stored in m_aryMiniSnapPanel. Two background workers,
 * controlled by StartSnapFileBt and StopSnapFileBt, repeatedly recompute basis and variant data in
 * the visible panels against SnapBasisIndex. They use the UI dispatcher only to list the panels.
 */
using System;
using System.IO;
using System.Threading;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Input;
using System.ComponentModel;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using Telririx.Common;
using Telririx.Common.CameraFile;
using Telririx.Common.MsuResources;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.MsuDispatcher;
using Telririx.CommonControls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Controls.MsuSnapFile;

namespace Telririx.Msupc1
{
    /// <summary>
    /// MsuWindow スナップファイル表示クラス
    /// </summary>
    public partial class MsuWindow : Window, INotifyPropertyChanged
    {
        #region スナップファイル状態
        /// <summary>
        /// SnapFile選択されているか
        /// </summary>
        private bool IsSnapFileMode
        {
            get
            {
                // True only when the outer tab control shows the file-manage tab and the inner
                // file tab control shows the snap file tab, with all four elements created and
                // visible; the null checks let the property be read before the XAML elements
                // exist.
                return (msuTabControl != null && tabFileManage != null
                    && msuTabControl.SelectedItem == tabFileManage && tabFileManage.Visibility == Visibility.Visible
                    && FileManageTabControl != null && tabSnapFile != null
                    && FileManageTabControl.Visibility == Visibility.Visible
                    && FileManageTabControl.SelectedItem == tabSnapFile
                    && tabSnapFile.Visibility == Visibility.Visible);
            }
        }

        /// <summary>
        /// Set at the end of InitializeSnapFile, after the panels are registered and their
        /// visibility applied.
        /// </summary>
        private bool IsSnapFileInitialized { get; set; }

        /// <summary>
        /// スナップファイルパネル初期化
        /// </summary>
        private void InitializeSnapFile()
        {
            App app = (App)Application.Current;

            // カメラ番号パネル（ブリッジ接続はカメラ0のみ）
            int count = (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE) ? 1 : app.CameraCount;
            // In bridge mode a single panel is built and numbered camera 0; otherwise one panel
            // per camera is numbered 1 to CameraCount, e.g. CameraCount 4 gives cameras 1, 2, 3
            // and 4 in array slots 0 to 3.
            m_arySnapCameraPanel = new MsuSnapCameraNoControl[count];
            for (int i = 0; i < count; i++)
            {
                m_arySnapCameraPanel[i] = new MsuSnapCameraNoControl();
                m_arySnapCameraPanel[i].CameraNumber = (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE) ? 0 : i + 1;
                m_arySnapCameraPanel[i].Cna = app.Cna;
                // The Connect display follows the connection value for the same camera number
                // one-way, so CnaValueArray is indexed by camera number, not by array slot.
                BindingOperations.SetBinding(m_arySnapCameraPanel[i], MsuSnapCameraNoControl.ConnectProperty,
                    new Binding("Connect") { Source = app.Cna.CnaValueArray[m_arySnapCameraPanel[i].CameraNumber], Mode = BindingMode.OneWay });
                spSnapFileTop.Children.Add(m_arySnapCameraPanel[i]);
            }

            // スナップパネル
            foreach (var child in spSnapFileCenter.Children)
            {
                CustomExpander expander = child as CustomExpander;
                // Only center-column expanders whose content implements IMiniSnapPanel are
                // registered; every other child is skipped.
                IMiniSnapPanel panel = (expander != null) ? expander.Content as IMiniSnapPanel : null;
                if (panel != null)
                {
                    panel.Initialize(app.CameraCount, app.CnsMode);
                    // Panels are stored by their PanelId, so each id must be a valid index into
                    // m_aryMiniSnapPanel; a duplicate id would replace the panel stored before it.
                    m_aryMiniSnapPanel[(int)panel.PanelId] = panel;
                }
            }

            UpdateSnapFilePanelVisiblity();
            // Lets the dispatcher process pending work before the initialized flag is raised.
            EventDispatcher.DoEvents();

            IsSnapFileInitialized = true;
        }

        /// <summary>
        /// 開いているスナップグループファイル（各スナップパネルに渡す）
        /// </summary>
        private SnapGroupFile MsuSnapGroupFile
        {
            get
            {
                return m_sni;
            }
            set
            {
                // Every assignment, including null, is pushed to each registered panel, and the
                // click, drag and drop callbacks are set again on every snap control the panel
                // returns for indices 0 up to SL_MAX_CAMERA_COUNT - 1.
                m_sni = value;
                foreach (IMiniSnapPanel panel in m_aryMiniSnapPanel)
                {
                    if (panel != null)
                    {
                        panel.SniValue = value;
                        for (int t = 0; t < (int)SettingLimit.SL_MAX_CAMERA_COUNT; t++)
                        {
                            IMiniSnap snap = panel.GetControl(t);
                            if (snap != null)
                            {
                                snap.SetClickCallback(SelectSnap);
                                snap.SetDragCallback(OnSnapDataDraged);
                                snap.SetDropCallback(OnSnapDataDroped);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the panel array itself, indexed by PanelId; callers should expect null slots, as
        /// the loops in this class do.
        /// </summary>
        public IMiniSnapPanel[] MiniSnapPanel
        {
            get
            {
                return m_aryMiniSnapPanel;
            }
        }

        /// <summary>
        /// Anchor for shift-range selection; -1 means no anchor, the value ClearSnapSelect
        /// restores.
        /// </summary>
        private int SnapAncherIndex { get; set; } = -1;
        private MiniSnapId SnapAncherId { get; set; }
        /// <summary>
        /// Basis index read by both background workers at the start of each pass; -1 is the cleared
        /// state set by ClearSnapBasis.
        /// </summary>
        private int SnapBasisIndex { get; set; } = -1;
        private List<SnapDataCB> SnapUndoBuffer { get; set; }
        private int SnapUndoIndex { get; set; } = -1;
        private bool SnapUndoDirty { get; set; }

        /// <summary>
        /// スナップ送信前に選択していたカメラ番号
        /// </summary>
        private int PrevSnapCameraNumber { get; set; } = -1;

        /// <summary>
        /// スナップの選択（shift：アンカーからの範囲、ctrl：追加選択）
        /// </summary>
        private void SelectSnap(IMiniSnap snap, bool shift, bool ctrl)
        {
            // The range start is read before ClearSnapSelect runs, because clearing resets
            // SnapAncherIndex to -1. With shift held and anchor 2, clicking index 5 selects 2
            // through 5; without shift or without an anchor only the clicked snap is selected.
            int from = (shift && SnapAncherIndex >= 0) ? SnapAncherIndex : snap.Index;
            // Without ctrl the previous selection in every panel is dropped; with ctrl it is kept
            // and the new range is added to it.
            if (!ctrl)
            {
                ClearSnapSelect();
            }
            foreach (IMiniSnapPanel panel in m_aryMiniSnapPanel)
            {
                // The range is applied only in the panel of the clicked snap, even if the anchor
                // index was set in another panel.
                if (panel != null && panel.PanelId == snap.PanelId)
                {
                    for (int i = Math.Min(from, snap.Index); i <= Math.Max(from, snap.Index); i++)
                    {
                        IMiniSnap s = panel.GetControl(i);
                        // Hidden snaps inside the range stay unselected.
                        if (s != null && s.Visible)
                        {
                            s.Select = true;
                        }
                    }
                }
            }
            // The clicked snap becomes the next anchor, so a later shift-click extends the range
            // from here.
            SetSnapAncher(snap.Index, snap.PanelId);
        }

        private void ClearSnapSelect()
        {
            foreach (IMiniSnapPanel panel in m_aryMiniSnapPanel)
            {
                // The null check sits in the loop condition, so a null panel slot runs zero
                // iterations.
                for (int t = 0; panel != null && t < (int)SettingLimit.SL_MAX_CAMERA_COUNT; t++)
                {
                    IMiniSnap snap = panel.GetControl(t);
                    if (snap != null && snap.Select)
                    {
                        snap.Select = false;
                    }
                }
            }
            // With the anchor reset, the next shift-click behaves like a plain click until a snap
            // has been clicked.
            SnapAncherIndex = -1;
        }

        private void ClearSnapDirty()
        {
            foreach (IMiniSnapPanel panel in m_aryMiniSnapPanel)
            {
                for (int t = 0; panel != null && t < (int)SettingLimit.SL_MAX_CAMERA_COUNT; t++)
                {
                    IMiniSnap snap = panel.GetControl(t);
                    if (snap != null)
                    {
                        // Clears the modified mark on every snap control in every panel, selected
                        // or not.
                        snap.IsDirty = false;
                    }
                }
            }
        }

        private void ClearSnapBasis()
        {
            SnapBasisIndex = -1;
            foreach (IMiniSnapPanel panel in m_aryMiniSnapPanel)
            {
                if (panel != null)
                {
                    // Each panel's own basis index is reset as well, so the panels and
                    // SnapBasisIndex agree on "none".
                    panel.BasisIndex = -1;
                }
            }
        }
        #endregion

        #region イベント処理
        private void SnapFileCenterExpander_IsExpandedChanged(object sender, RoutedEventArgs e)
        {
            // Ignored while an expand-all or collapse-all run is changing many expanders at once.
            if (!IsSnapFileExpandCollapseAllRunning)
            {
                CustomExpander ce = sender as CustomExpander;
                if (ce != null)
                {
                    // 表示位置を戻す
                    svSnapFileCenter.ScrollToVerticalOffset(SnapFilePrevScrollPos);

                    // The scroll offset saved by svSnapFileCenter_ScrollChanged is restored first.
                    // The bring-into-view step is deferred 20 ms by one shared timer, so it runs
                    // on a later dispatcher turn than the expand change itself.
                    if (m_dtSnapFileBringIntoView == null)
                    {
                        m_dtSnapFileBringIntoView = new DispatcherTimer();
                        m_dtSnapFileBringIntoView.Interval = TimeSpan.FromMilliseconds(20);
                        // The timer is created once. Each tick stops it and brings the expander
                        // held in Tag into view, so it acts once per Start.
                        m_dtSnapFileBringIntoView.Tick += (obj, args) =>
                        {
                            DispatcherTimer timer = obj as DispatcherTimer;
                            timer.Stop();
                            CustomExpander expander = (CustomExpander)timer.Tag;
                            DoBringIntoView(expander);
                        };
                    }
                    // Tag is overwritten on each change, so after quick successive toggles the
                    // tick uses the most recently changed expander.
                    m_dtSnapFileBringIntoView.Tag = ce;
                    m_dtSnapFileBringIntoView.Start();
                }
            }
        }
        private void tbSnapFileComment_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The comment editor opens only while a group file is loaded.
            if (MsuSnapGroupFile != null)
            {
                SnapCommentShowInput();
            }
        }
        private void tbSnapCommentInput_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Losing focus commits the edit. After Enter or Escape the box is already hidden, so
            // this call does not write a second time.
            SnapCommentEnterInput();
        }
        private void tbSnapCommentInput_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the text and Escape discards it; both end with the input box hidden.
            if (e.Key == Key.Return)
            {
                SnapCommentEnterInput();
            }
            else if (e.Key == Key.Escape)
            {
                SnapCommentHideInput();
            }
        }
        private void tbSnapCommentInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The pattern matches any character outside the printable ASCII range from space to
            // tilde. Such characters are stripped and the caret moved to the end, e.g. pasting
            // "café" leaves "caf".
            Regex rg = new Regex(@"[^ -~]");
            if (rg.Match(tbSnapFileCommentInput.Text).Success)
            {
                // Assigning Text raises TextChanged again, but the cleaned text has no match, so
                // the handler does not go further.
                tbSnapFileCommentInput.Text = rg.Replace(tbSnapFileCommentInput.Text, string.Empty);
                int inx = tbSnapFileCommentInput.Text.Length;
                tbSnapFileCommentInput.Select(inx, 0);
            }
        }
        private void SnapCommentShowInput()
        {
            // Acts only when the box is not already open: it starts from the shown comment with
            // all text selected, so typing replaces it.
            if (tbSnapFileCommentInput.Visibility != Visibility.Visible)
            {
                tbSnapFileCommentInput.Text = tbSnapFileComment.Text;
                tbSnapFileCommentInput.Visibility = System.Windows.Visibility.Visible;
                tbSnapFileCommentInput.Focus();
                tbSnapFileCommentInput.SelectAll();
            }
        }
        private void SnapCommentHideInput()
        {
            // Text is cleared on hide, so the next show always reloads it from the displayed
            // comment.
            if (tbSnapFileCommentInput.Visibility != System.Windows.Visibility.Hidden)
            {
                tbSnapFileCommentInput.Visibility = System.Windows.Visibility.Hidden;
                tbSnapFileCommentInput.Text = "";
            }
        }
        private void SnapCommentEnterInput()
        {
            // The Hidden check keeps a repeat call from writing the text again, such as the focus
            // loss that follows Enter or Escape.
            if (MsuSnapGroupFile != null && tbSnapFileCommentInput.Visibility != System.Windows.Visibility.Hidden)
            {
                // The header comment holds the stored value, and the displayed text is read back
                // from it.
                MsuSnapGroupFile.m_header.m_comment = tbSnapFileCommentInput.Text;
                tbSnapFileComment.Text = MsuSnapGroupFile.m_header.m_comment;
                // The border switches to the brushSceneComp resource and the group's IsDirty flag
                // is set.
                tbSnapFileComment.BorderBrush = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneComp");
                MsuSnapGroupFile.IsDirty = true;
            }
            SnapCommentHideInput();
        }
        private void svSnapFileCenter_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer sv = sender as ScrollViewer;
            // The center offset is saved so SnapFileCenterExpander_IsExpandedChanged can restore
            // it.
            SnapFilePrevScrollPos = sv.VerticalOffset;

            // The center viewer drives the left column vertically and the top row horizontally.
            // When the left or top handler then sets the center to the offset it already has, no
            // further change follows, so the three handlers do not loop.
            svSnapFileLeft.ScrollToVerticalOffset(svSnapFileCenter.VerticalOffset);
            svSnapFileTop.ScrollToHorizontalOffset(svSnapFileCenter.HorizontalOffset);
        }
        private double SnapFilePrevScrollPos
        {
            get;
            set;
        }
        private void svSnapFileLeft_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Scrolling the left column moves the center vertically, and the center handler in
            // turn syncs the top row.
            svSnapFileCenter.ScrollToVerticalOffset(svSnapFileLeft.VerticalOffset);
        }
        private void svSnapFileTop_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Scrolling the top row moves the center horizontally, and the center handler then
            // re-syncs the left column.
            svSnapFileCenter.ScrollToHorizontalOffset(svSnapFileTop.HorizontalOffset);
        }
        private void SnapFileExpander_IsExpandedChanged(object sender, RoutedEventArgs e)
        {
            // e.Source names the left-column expander that changed, because the event is routed.
            // The matching right-column expander is set to the same expanded state, and sources
            // with no match are ignored.
            CustomExpander ce = e.Source as CustomExpander;
            if (ce == expSnapIrisLeft)
            {
                expSnapIrisRight.IsExpanded = expSnapIrisLeft.IsExpanded;
            }
            else if (ce == expSnapOptFilterLeft)
            {
                expSnapOptFilterRight.IsExpanded = expSnapOptFilterLeft.IsExpanded;
            }
            else if (ce == expSnapGainLeft)
            {
                expSnapGainRight.IsExpanded = expSnapGainLeft.IsExpanded;
            }
            else if (ce == expSnapShutterLeft)
            {
                expSnapShutterRight.IsExpanded = expSnapShutterLeft.IsExpanded;
            }
            else if (ce == expSnapWhiteLeft)
            {
                expSnapWhiteRight.IsExpanded = expSnapWhiteLeft.IsExpanded;
            }
            else if (ce == expSnapBlackLeft)
            {
                expSnapBlackRight.IsExpanded = expSnapBlackLeft.IsExpanded;
            }
            else if (ce == expSnapFlareLeft)
            {
                expSnapFlareRight.IsExpanded = expSnapFlareLeft.IsExpanded;
            }
            else if (ce == expSnapGammaLeft)
            {
                expSnapGammaRight.IsExpanded = expSnapGammaLeft.IsExpanded;
            }
            else if (ce == expSnapBlkGammaLeft)
            {
                expSnapBlkGammaRight.IsExpanded = expSnapBlkGammaLeft.IsExpanded;
            }
            else if (ce == expSnapGammaTblLeft)
            {
                expSnapGammaTblRight.IsExpanded = expSnapGammaTblLeft.IsExpanded;
            }
            else if (ce == expSnapKneeLeft)
            {
                expSnapKneeRight.IsExpanded = expSnapKneeLeft.IsExpanded;
            }
            else if (ce == expSnapDetailLeft)
            {
                expSnapDetailRight.IsExpanded = expSnapDetailLeft.IsExpanded;
            }
            else if (ce == expSnapSkinDtlLeft)
            {
                expSnapSkinDtlRight.IsExpanded = expSnapSkinDtlLeft.IsExpanded;
            }
            else if (ce == expSnapMatrixLeft)
            {
                expSnapMatrixRight.IsExpanded = expSnapMatrixLeft.IsExpanded;
            }
            else if (ce == expSnapSatLeft)
            {
                expSnapSatRight.IsExpanded = expSnapSatLeft.IsExpanded;
            }
            else if (ce == expSnapKneeSatLeft)
            {
                expSnapKneeSatRight.IsExpanded = expSnapKneeSatLeft.IsExpanded;
            }
            else if (ce == expSnapLowKeySatLeft)
            {
                expSnapLowKeySatRight.IsExpanded = expSnapLowKeySatLeft.IsExpanded;
            }
            else if (ce == expSnapWhiteClipLeft)
            {
                expSnapWhiteClipRight.IsExpanded = expSnapWhiteClipLeft.IsExpanded;
            }
            else if (ce == expSnapAutoIrisLeft)
            {
                expSnapAutoIrisRight.IsExpanded = expSnapAutoIrisLeft.IsExpanded;
            }
            else if (ce == expSnapMonoColorLeft)
            {
                expSnapMonoColorRight.IsExpanded = expSnapMonoColorLeft.IsExpanded;
            }
            else if (ce == expSnapNoiseSupLeft)
            {
                expSnapNoiseSupRight.IsExpanded = expSnapNoiseSupLeft.IsExpanded;
            }
            else if (ce == expSnapFlickerReductionLeft)
            {
                expSnapFlickerReductionRight.IsExpanded = expSnapFlickerReductionLeft.IsExpanded;
            }
            else if (ce == expSnapSdDetailLeft)
            {
                expSnapSdDetailRight.IsExpanded = expSnapSdDetailLeft.IsExpanded;
            }
            else if (ce == expSnapSdGammaLeft)
            {
                expSnapSdGammaRight.IsExpanded = expSnapSdGammaLeft.IsExpanded;
            }
            else if (ce == expSnapSdMatrixLeft)
            {
                expSnapSdMatrixRight.IsExpanded = expSnapSdMatrixLeft.IsExpanded;
            }
            else if (ce == expSnapCcrLeft)
            {
                expSnapCcrRight.IsExpanded = expSnapCcrLeft.IsExpanded;
            }
            else if (ce == expSnapMicrophoneGainLeft)
            {
                expSnapMicrophoneGainRight.IsExpanded = expSnapMicrophoneGainLeft.IsExpanded;
            }
        }
        private void spSnapFileTop_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the center column sized to the top camera row each time that row's size
            // changes.
            SetSnapFileStackPanelSize();
        }
        #endregion

        #region 状態設定
        /// <summary>
        /// スナップファイルグループの幅を設定
        /// </summary>
        private void SetSnapFileStackPanelSize()
        {
            // Uses ActualWidth, so the width reflects the laid-out size of the top row.
            spSnapFileCenter.Width = spSnapFileTop.ActualWidth - 1;
        }
        private void spSnapFileCenter_MouseDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            // A mouse down reaching the center panel clears all snap selection, but only while a
            // group is loaded.
            if (MsuSnapGroupFile != null)
            {
                ClearSnapSelect();
            }
        }
        /// <summary>
        /// スナップファイル表示パネルの表示状態を設定する
        /// </summary>
        private void UpdateSnapFilePanelVisiblity()
        {
            App app = (App)Application.Current;
            // bEven flips only on visible groups, so hidden groups do not break the alternating
            // shading.
            bool bEven = false;
            int inx = 0;
            // Each left-column expander is paired with the center child at the running index inx.
            // The center column must therefore list its expanders in the same order as the left
            // column lists its own.
            for (int i = 0; i < spSnapFileLeft.Children.Count; i++)
            {
                CustomExpander ceLeft = spSnapFileLeft.Children[i] as CustomExpander;
                if (ceLeft != null)
                {
                    // The Border children directly before and after a left expander count as its
                    // separators and are shown or hidden with it.
                    Border pre = (i > 0 ? spSnapFileLeft.Children[i - 1] : null) as Border;
                    Border next = (i + 1 < spSnapFileLeft.Children.Count ? spSnapFileLeft.Children[i + 1] : null) as Border;
                    CustomExpander ceCenter = spSnapFileCenter.Children[inx++] as CustomExpander;
                    if (ceCenter != null)
                    {
                        IMiniSnapPanel panel = ceCenter.Content as IMiniSnapPanel;
                        // A group with no entry in App.SnapFileVisiblity is left exactly as it is.
                        if (panel != null && app.SnapFileVisiblity[(int)panel.PanelId] != null)
                        {
                            if (app.SnapFileVisiblity[(int)panel.PanelId].m_visible == true)
                            {
                                ceLeft.Visibility = System.Windows.Visibility.Visible;
                                if (pre != null)
                                {
                                    pre.Visibility = System.Windows.Visibility.Visible;
                                }
                                if (next != null)
                                {
                                    next.Visibility = System.Windows.Visibility.Visible;
                                }
                                ceCenter.Visibility = System.Windows.Visibility.Visible;
                                // The first visible group gets gray 52 and the next gray 59,
                                // alternating down the list.
                                System.Windows.Media.SolidColorBrush gl = new System.Windows.Media.SolidColorBrush(bEven ? System.Windows.Media.Color.FromArgb(255, 59, 59, 59) : System.Windows.Media.Color.FromArgb(255, 52, 52, 52));
                                ceCenter.Background = gl;
                                ceCenter.BorderBrush = gl;
                                bEven = !bEven;
                            }
                            else
                            {
                                // Hidden groups are also collapsed, so they come back closed when
                                // shown again.
                                ceLeft.Visibility = System.Windows.Visibility.Collapsed;
                                ceLeft.IsExpanded = false;
                                if (pre != null)
                                {
                                    pre.Visibility = System.Windows.Visibility.Collapsed;
                                }
                                if (next != null)
                                {
                                    next.Visibility = System.Windows.Visibility.Collapsed;
                                }
                                ceCenter.Visibility = System.Windows.Visibility.Collapsed;
                                ceCenter.IsExpanded = false;
                            }
                        }
                    }
                }
            }

            {
                // Second pass: the first visible center group gets no top border, and each later
                // visible group gets a full 1-pixel border.
                bool first = false;
                for (int i = 0; i < spSnapFileCenter.Children.Count; i++)
                {
                    CustomExpander ceCenter = spSnapFileCenter.Children[i] as CustomExpander;
                    if (ceCenter != null && ceCenter.Visibility == System.Windows.Visibility.Visible)
                    {
                        if (first == false)
                        {
                            ceCenter.BorderThickness = new Thickness(1, 0, 1, 1);
                            first = true;
                        }
                        else
                        {
                            ceCenter.BorderThickness = new Thickness(1);
                        }
                    }
                }
            }
        }
        #endregion

        #region ファイル操作
        /// <summary>
        /// スナップファイルグループファイルを保存する。
        /// </summary>
        /// <param name="sniPath"></param>
        /// <returns></returns>
        public bool Serialize(string sniPath)
        {
            // Nothing is written unless a group and its snap file list are loaded.
            if (MsuSnapGroupFile == null || MsuSnapGroupFile.SnapFiles == null)
            {
                return false;
            }

            // An empty path re-saves to the current FilePath and keeps the existing file numbers.
            // A given path becomes the new FilePath and gets freshly allocated numbers.
            bool isNew = false;
            if (String.IsNullOrEmpty(sniPath))
            {
                if (String.IsNullOrEmpty(MsuSnapGroupFile.FilePath))
                {
                    return false;
                }
            }
            else
            {
                isNew = true;
                MsuSnapGroupFile.FilePath = sniPath;
            }

            string dir = System.IO.Path.GetDirectoryName(MsuSnapGroupFile.FilePath);

            if (isNew)
            {
                // Requests one new file number per snap file in the target directory. A null
                // result is reported with SnfFileFullErrorMessage and the save fails.
                int[] newNo = CameraFileHeader.GetNewCamFileNo(dir,"\\{0:D8}.SNF", MsuSnapGroupFile.SnapFiles.Count());
                if (newNo == null)
                {
                    string caption = (String)Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show((String)Application.Current.FindResource("SnfFileFullErrorMessage"), caption, System.Windows.MessageBoxButton.OK);
                    return false;
                }

                // New Snap File No 割り当て
                if (MsuSnapGroupFile.m_data == null)
                {
                    // With no entry table yet, one entry per snap file is created and the data
                    // length is set to 8 bytes per entry, e.g. 3 files give m_fileCount 3 and
                    // m_dataLen 24.
                    MsuSnapGroupFile.m_header.m_fileCount = (byte)MsuSnapGroupFile.SnapFiles.Count();
                    MsuSnapGroupFile.m_header.m_dataLen = MsuSnapGroupFile.m_header.m_fileCount * 8u;
                    MsuSnapGroupFile.m_data = new SnapGroupData[MsuSnapGroupFile.m_header.m_fileCount];
                }
                // Each entry takes the camera number from its snap file's header and the newly
                // allocated number, in the same order as SnapFiles.
                for (int i = 0; i < MsuSnapGroupFile.m_header.m_fileCount; i++)
                {
                    if (MsuSnapGroupFile.m_data[i] == null)
                    {
                        MsuSnapGroupFile.m_data[i] = new SnapGroupData();
                    }
                    MsuSnapGroupFile.m_data[i].m_cameraNo = MsuSnapGroupFile.SnapFiles[i].m_header.m_camNo;
                    MsuSnapGroupFile.m_data[i].m_snapFileNo = (UInt16)newNo[i];
                }
            }
            // Any group file already at the target path is deleted, along with the .SNF files it
            // lists, before anything is written. When re-saving, the same numbers are then written
            // again.
            DeleteSni(MsuSnapGroupFile.FilePath);
            try
            {
                // The group file is created or truncated and written before any snap file.
                using (BinaryWriter bw = new BinaryWriter(System.IO.File.Create(MsuSnapGroupFile.FilePath), Encoding.ASCII))
                {
                    MsuSnapGroupFile.WriteToFile(bw);
                }
            }
            catch
            {
                // A failed group file write shows the path and ends the save with false.
                string caption = (String)Application.Current.FindResource("ErrorCaption");
                MessageBoxBlackWindow.Show(string.Format((String)Application.Current.FindResource("WriteSniErrorMessage"), MsuSnapGroupFile.FilePath), caption, System.Windows.MessageBoxButton.OK);
                return false;
            }
            // Snap files are named from their entry's number, e.g. 42 becomes 00000042.SNF in the
            // group's directory; DoEvents between files keeps the UI responsive.
            for (int i = 0; i < MsuSnapGroupFile.m_data.Count(); i++)
            {
                EventDispatcher.DoEvents();
                string snfPath = dir + string.Format("\\{0:D8}.SNF", MsuSnapGroupFile.m_data[i].m_snapFileNo);
                // A null snap file slot is skipped, but its number stays listed in the group file.
                if (MsuSnapGroupFile.SnapFiles[i] != null)
                {
                    // Each snap file's FilePath is updated to its location before it is written.
                    MsuSnapGroupFile.SnapFiles[i].FilePath = snfPath;
                    try
                    {
                        using (BinaryWriter bw = new BinaryWriter(System.IO.File.Create(MsuSnapGroupFile.SnapFiles[i].FilePath), Encoding.ASCII))
                        {
                            MsuSnapGroupFile.SnapFiles[i].WriteToFile(bw);
                        }
                    }
                    catch
                    {
                        string caption = (String)Application.Current.FindResource("ErrorCaption");
                        MessageBoxBlackWindow.Show(string.Format((String)Application.Current.FindResource("WriteSnfErrorMessage"), MsuSnapGroupFile.SnapFiles[i].FilePath), caption, System.Windows.MessageBoxButton.OK);
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// スナップファイルグループファイルを読み込む。
        /// </summary>
        /// <returns>SnapGroupFile　スナップファイルグループファイルクラス</returns>
        public static SnapGroupFile Deserialize(string sniPath)
        {
            // Static: it builds a fresh group object and does not touch the group currently open.
            if (String.IsNullOrEmpty(sniPath))
            {
                return null;
            }
            SnapGroupFile snapGroupFile = null;
            try
            {
                // The group file is read first, because its entry table supplies the .SNF numbers
                // to load.
                snapGroupFile = new SnapGroupFile();
                snapGroupFile.FilePath = sniPath;
                using (BinaryReader br = new BinaryReader(System.IO.File.OpenRead(snapGroupFile.FilePath), System.Text.Encoding.ASCII))
                {
                    snapGroupFile.ReadFromFile(br);
                    br.Close();
                }
            }
            catch
            {
                // Any read failure on the group file shows the path and returns null.
                string caption = (String)Application.Current.FindResource("ErrorCaption");
                MessageBoxBlackWindow.Show(string.Format((String)Application.Current.FindResource("ReadSniErrorMessage"), snapGroupFile.FilePath), caption, System.Windows.MessageBoxButton.OK);
                return null;
            }
            string dir = System.IO.Path.GetDirectoryName(snapGroupFile.FilePath);
            // SnapFiles is sized to the entry table and filled in the same order, so SnapFiles[i]
            // pairs with m_data[i], matching how Serialize writes them.
            snapGroupFile.SnapFiles = new SnapFile[snapGroupFile.m_data.Count()];
            for (int i = 0; i < snapGroupFile.m_data.Count(); i++)
            {
                EventDispatcher.DoEvents();
                string snfPath = dir + string.Format("\\{0:D8}.SNF", snapGroupFile.m_data[i].m_snapFileNo);

                try
                {
                    snapGroupFile.SnapFiles[i] = new SnapFile();
                    snapGroupFile.SnapFiles[i].FilePath = snfPath;
                    using (BinaryReader br = new BinaryReader(System.IO.File.OpenRead(snapGroupFile.SnapFiles[i].FilePath), System.Text.Encoding.ASCII))
                    {
                        snapGroupFile.SnapFiles[i].ReadFromFile(br);
                        br.Close();
                    }
                }
                catch
                {
                    // A single unreadable snap file discards the whole group: null is returned,
                    // never a partial result.
                    string caption = (String)Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(string.Format((String)Application.Current.FindResource("ReadSnfErrorMessage"), snfPath), caption, System.Windows.MessageBoxButton.OK);
                    return null;
                }
            }
            return snapGroupFile;
        }

        /// <summary>
        /// sniファイルとリストされているファイルを削除
        /// </summary>
        /// <param name="sniPath"></param>
        private bool DeleteSni(string sniPath)
        {
            if (String.IsNullOrEmpty(sniPath))
            {
                return false;
            }

            // Reads just enough of an existing group file to find the .SNF numbers it lists, then
            // deletes those files and the group file. Any failure, including a missing file,
            // returns false and stops without deleting the rest.
            BinaryReader br = null;
            try
            {
                br = new BinaryReader(File.OpenRead(sniPath), Encoding.ASCII);
                // A 64-character block comes before the header and is read and discarded.
                new string(br.ReadChars(64));
                CameraFileHeader fileHeader = new CameraFileHeader();
                // If the header fails to read, every file is left in place.
                if (!fileHeader.ReadFromFile(br))
                {
                    br.Close();
                    return false;
                }

                // The data area is read as dataLen / 4 big-endian 32-bit values.
                int num = (int)(fileHeader.m_dataLen / 4);
                UInt32[] data = new UInt32[num];

                for (int i = 0; i < num; i++)
                {
                    data[i] = (UInt32)(IPAddress.NetworkToHostOrder((Int32)br.ReadUInt32()));
                }
                br.Close();
                string dir = System.IO.Path.GetDirectoryName(sniPath);
                // Values at odd positions are taken as file numbers. With 8 bytes per entry, as
                // Serialize sets m_dataLen, dataLen 24 gives six values, and the files named by
                // indices 1, 3 and 5 are deleted.
                for (int i = 1; i < data.Count(); i += 2)
                {
                    File.Delete(dir + string.Format("\\{0:D8}.SNF", data[i]));
                }
                File.Delete(sniPath);
            }
            catch
            {
                // The reader is closed on failure too, since it is not in a using block.
                if (br != null)
                {
                    br.Close();
                }
                return false;
            }
            return true;
        }
        #endregion

        #region バックグランド処理
        /// <summary>
        /// 表示中のスナップファイル表示パネルを各列挙する。
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="isInView"></param>
        /// <returns></returns>
        private VisibleSnapPanel[] GetVisibleSnapPanel(PanelType pt, bool isInView)
        {
            // Stays null until a panel is found, so the method returns null, not an empty array,
            // when there are no panels.
            List<VisibleSnapPanel> panel = null;
            foreach (UIElement element in spSnapFileCenter.Children)
            {
                // An expander can hold a mini snap panel as its content, its header, or both; each
                // panel found is added as its own entry.
                CustomExpander ce = element as CustomExpander;
                if (ce == null)
                {
                    continue;
                }
                // ここに来るのはスナップファイル表示パネル群のみなので、UIElementの型のみしかチェックしない。
                {
                    UserControl uc = ce.Content as UserControl;
                    if (uc != null)
                    {
                        // 本体物
                        IMiniSnapPanel ip = uc as IMiniSnapPanel;
                        if (ip != null)
                        {
                            VisibleSnapPanel vp = new VisibleSnapPanel();
                            vp.m_panel = ip;
                            // m_visible is set only for a visible expander whose part matches pt,
                            // where PT_AUTO picks the content when expanded. With isInView true,
                            // the control must also lie inside the center scroll viewer.
                            if (ce.Visibility == Visibility.Visible)
                            {
                                if ((pt == PanelType.PT_CONTENT
                                    || pt == PanelType.PT_BOTH
                                    || (pt == PanelType.PT_AUTO && ce.IsExpanded == true)))
                                {
                                    if (!isInView || IsInView(uc, svSnapFileCenter))
                                    {
                                        // 見えてるパネル
                                        vp.m_visible = true;
                                    }
                                }
                            }
                            // Panels that fail the check are still listed with m_visible false, so
                            // callers receive every panel.
                            if (panel == null)
                            {
                                panel = new List<VisibleSnapPanel>();
                            }
                            panel.Add(vp);
                        }
                    }
                }
                {
                    // Header panels follow the same rule, except that PT_AUTO picks them when the
                    // expander is collapsed.
                    UserControl uc = ce.Header as UserControl;
                    if (uc != null)
                    {
                        // ヘッダー物
                        IMiniSnapPanel ip = uc as IMiniSnapPanel;
                        if (ip != null)
                        {
                            VisibleSnapPanel vp = new VisibleSnapPanel();
                            vp.m_panel = ip;
                            if (ce.Visibility == Visibility.Visible)
                            {
                                if (pt == PanelType.PT_HEADER
                                    || pt == PanelType.PT_BOTH
                                    || (pt == PanelType.PT_AUTO && ce.IsExpanded == false))
                                {
                                    if (!isInView || IsInView(uc, svSnapFileCenter))
                                    {
                                        // 見えてるパネル
                                        vp.m_visible = true;
                                    }
                                }
                            }
                            if (panel == null)
                            {
                                panel = new List<VisibleSnapPanel>();
                            }
                            panel.Add(vp);
                        }
                    }
                }
            }
            if (panel != null && panel.Count() > 0)
            {
                return panel.ToArray();
            }
            return null;
        }
        /// <summary>
        /// 基準値設定のバックグランドワーカーが動作中か
        /// </summary>
        public bool IsEnableSnapFileSetBasisBt
        {
            // Raised just before the worker starts and cleared only in its completion handler, so
            // it also stays true while a cancel is pending.
            get
            {
                return m_isEnableSnapFileSetBasisBt;
            }
        }
        /// <summary>
        /// 情報更新のバックグランドワーカーが動作中か
        /// </summary>
        public bool IsEnableSnapFileCheckVariantBt
        {
            get
            {
                return m_isEnableSnapFileCheckVariantBt;
            }
        }
        /// <summary>
        /// スナップショットのバックグランドワーカーのどちらかが動作中か
        /// </summary>
        public bool IsEnableSnapFileBt
        {
            get
            {
                // True while either worker is running.
                return IsEnableSnapFileSetBasisBt || IsEnableSnapFileCheckVariantBt;
            }
        }
        /// <summary>
        /// スナップショットのバックグランドワーカーの処理を一時的に飛ばす
        /// </summary>
        public bool SkipSnapFileBt
        {
            // While true, both workers skip their work and only poll every 100 ms.
            get;
            set;
        }

        /// <summary>
        /// スナップショットのバックグランドワーカーを停止します
        /// </summary>
        /// <returns></returns>
        public bool StopSnapFileBt()
        {
            // CancelAsync only asks the loop to exit. The method then pumps events and sleeps up
            // to ten times 30 ms, about 300 ms, waiting for the completion handler to clear the
            // flag; that handler needs the UI dispatcher to run.
            if (m_bwSnapFileSetBasisBt != null && IsEnableSnapFileSetBasisBt)
            {
                m_bwSnapFileSetBasisBt.CancelAsync();
                for (int i = 0; i < 10 && IsEnableSnapFileSetBasisBt; i++)
                {
                    EventDispatcher.DoEvents();
                    Thread.Sleep(30);
                }
                // If the worker is still running after the wait, false is returned and the second
                // worker is not stopped.
                if (IsEnableSnapFileSetBasisBt)
                {
                    return false;
                }
            }
            if (m_bwSnapFileCheckVariantBt != null && IsEnableSnapFileCheckVariantBt)
            {
                m_bwSnapFileCheckVariantBt.CancelAsync();
                for (int i = 0; i < 10 && IsEnableSnapFileCheckVariantBt; i++)
                {
                    EventDispatcher.DoEvents();
                    Thread.Sleep(30);
                }
                if (IsEnableSnapFileCheckVariantBt)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// スナップショットのバックグランドワーカーを開始します
        /// </summary>
        /// <returns></returns>
        public bool StartSnapFileBt()
        {
            // Each worker is created and wired once, then reused across every stop and start.
            if (m_bwSnapFileSetBasisBt == null)
            {
                m_bwSnapFileSetBasisBt = new BackgroundWorker();
                m_bwSnapFileSetBasisBt.DoWork += SnapFileSetBasisBt_DoWork;
                m_bwSnapFileSetBasisBt.RunWorkerCompleted += SnapFileSetBasisBt_RunWorkerCompleted;
                m_bwSnapFileSetBasisBt.WorkerSupportsCancellation = true;
            }
            if (m_bwSnapFileCheckVariantBt == null)
            {
                m_bwSnapFileCheckVariantBt = new BackgroundWorker();
                m_bwSnapFileCheckVariantBt.DoWork += SnapFileCheckVariantBt_DoWork;
                m_bwSnapFileCheckVariantBt.RunWorkerCompleted += SnapFileCheckVariantBt_RunWorkerCompleted;
                m_bwSnapFileCheckVariantBt.WorkerSupportsCancellation = true;
            }

            // A worker still winding down from a cancel cannot be restarted, so the same wait of
            // up to about 300 ms applies. If it is still running, false is returned and the other
            // worker is not started.
            if(IsEnableSnapFileSetBasisBt && m_bwSnapFileSetBasisBt.CancellationPending)
            {
                for (int i = 0; i < 10 && IsEnableSnapFileSetBasisBt; i++)
                {
                    EventDispatcher.DoEvents();
                    Thread.Sleep(30);
                }
                if (IsEnableSnapFileSetBasisBt)
                {
                    return false;
                }
            }
            // The flag is raised before RunWorkerAsync, so an immediate second call sees the
            // worker running and does not start it twice. A worker already running with no pending
            // cancel is left as is.
            if (!IsEnableSnapFileSetBasisBt)
            {
                m_isEnableSnapFileSetBasisBt = true;
                m_bwSnapFileSetBasisBt.RunWorkerAsync();
            }

            if(IsEnableSnapFileCheckVariantBt && m_bwSnapFileCheckVariantBt.CancellationPending)
            {
                for (int i = 0; i < 10 && IsEnableSnapFileCheckVariantBt; i++)
                {
                    EventDispatcher.DoEvents();
                    Thread.Sleep(30);
                }
                if (IsEnableSnapFileCheckVariantBt)
                {
                    return false;
                }
            }
            if (!IsEnableSnapFileCheckVariantBt)
            {
                m_isEnableSnapFileCheckVariantBt = true;
                m_bwSnapFileCheckVariantBt.RunWorkerAsync();
            }
            
            return true;
        }


        /// <summary>
        /// スナップショットバックグランドワーカー 基準値の設定
        /// </summary>
        private void SnapFileSetBasisBt_DoWork(object sender, DoWorkEventArgs e)
        {
            App app = (App)Application.Current;
            BackgroundWorker worker = (BackgroundWorker)sender;

            // Runs until cancelled. Each pass takes the visible panels and the basis index, calls
            // SetBasis on each visible panel, then sleeps 20 ms; with no group loaded or with
            // SkipSnapFileBt set, it only sleeps 100 ms.
            while (true)
            {
                if (worker != null && worker.CancellationPending)
                {
                    // キャンセル
                    return;
                }

                int ws = 100;
                // 本処理
                if (MsuSnapGroupFile != null && SkipSnapFileBt == false)
                {
                    VisibleSnapPanel[] vps = null;
                    // GetVisibleSnapPanel reads WPF element state, so it runs synchronously on the
                    // UI thread through the dispatcher.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        // UI触るから
                        vps = GetVisibleSnapPanel(PanelType.PT_AUTO, true);
                    }));

                    // The basis index is read once per pass. If SnapBasisIndex changes mid-pass,
                    // the remaining panels are skipped and the next pass uses the new value.
                    int ini = SnapBasisIndex;
                    for (int i = 0; i < vps.Count(); i++)
                    {
                        if (worker != null && worker.CancellationPending)
                        {
                            // キャンセル
                            return;
                        }

                        if (ini != SnapBasisIndex)
                        {
                            // 選択インデックスが変わってたら中断
                            break;
                        }
                        if (vps[i].m_visible)
                        {
                            IMiniSnapPanel isp = vps[i].m_panel;
                            if (isp != null)
                            {
                                isp.SetBasis(ini, worker, 10);
                            }
                        }
                    }
                    ws = 20;
                }
                System.Threading.Thread.Sleep(ws);
            }
        }

        /// <summary>
        /// スナップショットバックグランドワーカー 基準値の設定終了時
        /// </summary>
        private void SnapFileSetBasisBt_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // ここでBGW開始フラグの解除
            m_isEnableSnapFileSetBasisBt = false;
        }
        /// <summary>
        /// スナップショットバックグランドワーカー 情報の更新
        /// </summary>
        private void SnapFileCheckVariantBt_DoWork(object sender, DoWorkEventArgs e)
        {
            App app = (App)Application.Current;
            BackgroundWorker worker = (BackgroundWorker)sender;

            // Same loop as the basis worker, except that it calls CheckVariant on each visible
            // panel and waits 50 ms between working passes.
            while (true)
            {
                if (worker != null && worker.CancellationPending)
                {
                    // キャンセル
                    return;
                }

                int ws = 100;
                if (MsuSnapGroupFile != null && SkipSnapFileBt == false)
                {
                    VisibleSnapPanel[] vps = null;
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        // UI触るから
                        vps = GetVisibleSnapPanel(PanelType.PT_AUTO, true);
                    }));

                    // Breaks off the pass on a basis index change, just as the basis worker does.
                    int ini = SnapBasisIndex;
                    for (int i = 0; i < vps.Count(); i++)
                    {
                        if (worker != null && worker.CancellationPending)
                        {
                            // キャンセル
                            return;
                        }

                        if (ini != SnapBasisIndex)
                        {
                            // 選択インデックスが変わってたら中断
                            break;
                        }
                        if (vps[i].m_visible)
                        {
                            IMiniSnapPanel isp = vps[i].m_panel;
                            if (isp != null)
                            {
                                isp.CheckVariant(ini, worker, 3);
                            }
                        }
                    }
                    ws = 50;
                }
                System.Threading.Thread.Sleep(ws);
            }
        }

        /// <summary>
        /// スナップショットバックグランドワーカー 情報の更新終了時
        /// </summary>
        private void SnapFileCheckVariantBt_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // ここでBGW開始フラグの解除
            m_isEnableSnapFileCheckVariantBt = false;
        }
        #endregion
    }
}
