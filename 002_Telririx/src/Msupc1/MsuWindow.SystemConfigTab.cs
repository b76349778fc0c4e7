/*
 * Runs the system configuration page of the main window. It checks whether that page is showing,
 * sets up the main camera number / head interlocking panel once, and handles the commands that
 * expand or collapse every section at once. Scroll events record the last vertical offset. When
 * one section is toggled, the handler restores that offset and, after a short timer delay, passes
 * the section to DoBringIntoView. A flag raised during expand/collapse all keeps that handler idle
 * for the sections the bulk command changes.
 */
using System;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using System.ComponentModel;                                    // for INotifyPropertyChanged

using Telririx.Common;
using Telririx.Common.MsuResources;                                  // for CustomExpander
using Telririx.Common.MsuDispatcher;                                 // for EventDispatcher
using Telririx.Controls.MsuCamHeadNumInterlockingPanel;              // for cam/head interlocking

namespace Telririx.Msupc1
{
    public partial class MsuWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets if System Config mode is supported
        /// </summary>
        private bool IsSystemConfigMode
        {
            get
            {
                App objApp = (App)Application.Current;
                // True only when the main tab control has the system manage tab selected and
                // visible, and its inner tab control is visible with the config tab selected and
                // visible. Each null check sits before its use, so the short-circuiting && never
                // reads a control that is null.
                if ((msuTabControl != null && tabSystemManage != null && msuTabControl.SelectedItem == tabSystemManage
                    && tabSystemManage.Visibility == Visibility.Visible)
                    && (SystemManageTabControl != null && tabSystemConfig != null && SystemManageTabControl.Visibility == Visibility.Visible
                    && SystemManageTabControl.SelectedItem == tabSystemConfig && tabSystemConfig.Visibility == Visibility.Visible))
                    return true;
                else
                    return false;
            }
        }


        /// <summary>
        /// Gets/sets boolean to indicate that system config panels are initialized
        /// </summary>
        private bool IsSystemConfigInitialized { get; set; }

        private void InitializeSystemConfig()
        {
            // Initialization runs once. The flag is set only after Initialize and DoEvents return,
            // so if either throws, the next call tries again.
            if (IsSystemConfigInitialized == false)
            {
                App objApp = (App)Application.Current;
                pnlMainCamNumHeadInterlocking.Initialize(objApp.Cna, this);

                // required for controls to updates itself
                EventDispatcher.DoEvents();

                IsSystemConfigInitialized = true;
            }
        }

        

        /// <summary>
        /// Process command to expand all system config modules
        /// </summary>
        private void ExpandAllSystemConfigCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled, whatever state the page is in.
            e.CanExecute = true;
        }
        private void ExpandAllSystemConfigCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllSystemConfig(true);
        }

        /// <summary>
        /// Process command to collapse all system config modules
        /// </summary>
        private void CollapseAllSystemConfigCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // As with expand all, collapse all is never disabled.
            e.CanExecute = true;
        }
        private void CollapseAllSystemConfigCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllSystemConfig(false);
        }

        /// <summary>
        /// Expands or collapses all system config modules
        /// </summary>
        /// <param name="expand"></param>
        private void ExpandCollapseAllSystemConfig(bool expand)
        {
            // Raised before the loop so SystemConfigExpander_IsExpandedChanged skips its scroll
            // restore and timer for each section changed here. It is cleared afterwards so
            // single-section toggles are handled again.
            IsSystemConfigExpandCollapseAllRunning = true;
            for (int i = 0; i < spSystemConfig.Children.Count; i++)
            {
                // The exact type comparison leaves other children, including classes derived from
                // CustomExpander, as they are.
                if (spSystemConfig.Children[i].GetType() == typeof(CustomExpander)) // not MsuCamHeadNumInterlockingPanelControl
                {
                    ((CustomExpander)spSystemConfig.Children[i]).IsExpanded = expand;
                }
            }
            IsSystemConfigExpandCollapseAllRunning = false;
        }

        /// <summary>
        /// Gets/sets boolean to indicate that system config mode expand/collapse all command is running
        /// </summary>
        private bool IsSystemConfigExpandCollapseAllRunning { get; set; }

        /// <summary>
        /// scrollview scrolled event to capture previous scroll position
        /// </summary>
        private void svSystemConfig_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer objScrollViewer = sender as ScrollViewer;
            SystemConfigPrevScrollPos = objScrollViewer.VerticalOffset;        // save current scroll view position
        }

        /// <summary>
        /// Gets/sets system config previous scroll position
        /// </summary>
        private double SystemConfigPrevScrollPos { get; set; }

        private void SystemConfigExpander_IsExpandedChanged(object sender, RoutedEventArgs e)
        {
            if (IsSystemConfigExpandCollapseAllRunning == false)
            {
                CustomExpander objExpander = sender as CustomExpander;
                if (objExpander != null)
                {
                    // Puts the viewer back at the offset last saved by
                    // svSystemConfig_ScrollChanged before the delayed call runs.
                    svSystemConfig.ScrollToVerticalOffset(SystemConfigPrevScrollPos);

                    // use dispatcher timer object to cal bring item into view as the other method may not scroll properly
                    if (m_dtSystemConfigBringIntoView == null)
                    {
                        // Created on first use and then reused. Each tick stops it, so it fires
                        // once per Start.
                        m_dtSystemConfigBringIntoView = new DispatcherTimer();
                        m_dtSystemConfigBringIntoView.Interval = TimeSpan.FromMilliseconds(20);                 // wait 20ms
                        m_dtSystemConfigBringIntoView.Tick += new EventHandler((obj, args) => {
                            DispatcherTimer objTimer = obj as DispatcherTimer;
                            objTimer.Stop();
                            CustomExpander customExpander = (CustomExpander)objTimer.Tag;
                            DoBringIntoView(customExpander);
                        });
                    }

                    // The timer is shared, so the Tag is overwritten on every toggle. The tick
                    // then passes only the most recently stored expander to DoBringIntoView.
                    m_dtSystemConfigBringIntoView.Tag = objExpander;
                    m_dtSystemConfigBringIntoView.Start();
                }
            }
        }
    }
}
