/*
 * Handles two parts of the main window: the main tab buttons, and the Diagnosis tab of System
 * Manage. The tab buttons change msuTabControl's selection on click or on press, depending on
 * App.ButtonTrigger. For diagnosis, InitializeDiagnosis builds the per-camera controls once, and a
 * DispatcherTimer periodically sends a fixed series of status requests through app.Cna. The export
 * command writes the controls' values and the Cna board diagnosis as a CSV in which each camera is
 * a column. The remaining handlers keep the split diagnosis panes aligned, and a click on the
 * diagnosis alarm switches the window to the Diagnosis tab.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows;
using Telririx.Common.CnaClassLibrary;
using Telririx.Controls;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Threading;
using System.Windows.Interop;
using System.Security.Principal;
using Telririx.Controls.MsuDiagnosis;
using Telririx.CommonControls;
using System.IO;

namespace Telririx.Msupc1
{
    public partial class MsuWindow : Window
    {
        /// <summary>
        /// Checks entries 0 through CameraCount inclusive, because entry 0 is the one used in
        /// bridge mode and entries 1 to CameraCount hold the numbered cameras. It returns true if
        /// any entry is connected; the loop does not stop early.
        /// </summary>
        private bool GetConnect()
        {
            App app = App.Current as App;
            bool ret = false;
            for (int i = 0; i <= app.Cna.CameraCount; i++)
            {
                if (app.Cna.CnaValueArray[i].Connect)
                {
                    ret = true;
                }
            }
            return ret;
        }
        #region tabselect
        /// <summary>
        /// Acts only when ButtonTrigger is Click; the PreviewMouseLeftButtonDown handler below
        /// covers Down, so exactly one of the two reacts to a press.
        /// </summary>
        private void btnTabSelect_Click(object sender, RoutedEventArgs e)
        {
            if ((App.Current as App).ButtonTrigger == App.ButtonExecType.Click)
            {
                Telririx.Common.MsuResources.CustomButton btn = sender as Telririx.Common.MsuResources.CustomButton;
                if (btn != null)
                {
                    try
                    {
                        // The button's Tag holds the TabControlId number as text, for example "2"
                        // for SYSTEM_MANAGE. A missing or non-numeric Tag throws, the catch
                        // swallows the error, and the click does nothing.
                        App.TabControlId selecttabindex = (App.TabControlId)(int.Parse(btn.Tag.ToString()));
                        if (msuTabControl.SelectedIndex != (int)selecttabindex)
                        {
                            msuTabControl.SelectedIndex = (int)selecttabindex;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Same tab switch as btnTabSelect_Click, but it runs on press when ButtonTrigger is Down.
        /// </summary>
        private void btnTabSelect_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if ((App.Current as App).ButtonTrigger == App.ButtonExecType.Down)
            {
                Telririx.Common.MsuResources.CustomButton btn = sender as Telririx.Common.MsuResources.CustomButton;
                if (btn != null)
                {
                    try
                    {
                        App.TabControlId selecttabindex = (App.TabControlId)(int.Parse(btn.Tag.ToString()));
                        if (msuTabControl.SelectedIndex != (int)selecttabindex)
                        {
                            msuTabControl.SelectedIndex = (int)selecttabindex;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Gives the selected-style button and image to the tab passed in and the unselected ones
        /// to the other two; any value outside the three members changes nothing.
        /// </summary>
        private void SelectMainTabSelectButton(App.TabControlId tab)
        {
            switch (tab)
            {
                case App.TabControlId.CONTROL_PANEL:
                    btnControlPanel.Style = Application.Current.FindResource("BlueCustomButtonSelectedStyle") as Style;
                    btnFileManage.Style = Application.Current.FindResource("BlueCustomButtonStrongUnselectedStyle") as Style;
                    btnSystemManage.Style = Application.Current.FindResource("BlueCustomButtonStrongUnselectedStyle") as Style;
                    imgControlPanel.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Image/ControlPanel_selected.png", UriKind.Relative));
                    imgFileManage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Image/FileManege_unselected.png", UriKind.Relative));
                    imgSystemManage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Image/SystemManege_unselected.png", UriKind.Relative));
                    break;
                case App.TabControlId.FILE_MANAGE:
                    btnControlPanel.Style = Application.Current.FindResource("BlueCustomButtonStrongUnselectedStyle") as Style;
                    btnFileManage.Style = Application.Current.FindResource("BlueCustomButtonSelectedStyle") as Style;
                    btnSystemManage.Style = Application.Current.FindResource("BlueCustomButtonStrongUnselectedStyle") as Style;
                    imgControlPanel.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Image/ControlPanel_unselected.png", UriKind.Relative));
                    imgFileManage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Image/FileManege_selected.png", UriKind.Relative));
                    imgSystemManage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Image/SystemManege_unselected.png", UriKind.Relative));
                    break;
                case App.TabControlId.SYSTEM_MANAGE:
                    btnControlPanel.Style = Application.Current.FindResource("BlueCustomButtonStrongUnselectedStyle") as Style;
                    btnFileManage.Style = Application.Current.FindResource("BlueCustomButtonStrongUnselectedStyle") as Style;
                    btnSystemManage.Style = Application.Current.FindResource("BlueCustomButtonSelectedStyle") as Style;
                    imgControlPanel.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Image/ControlPanel_unselected.png", UriKind.Relative));
                    imgFileManage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Image/FileManege_unselected.png", UriKind.Relative));
                    imgSystemManage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Image/SystemManege_selected.png", UriKind.Relative));
                    break;
                default:
                    break;
            }
        }
        #endregion tabselect        
        #region diagnosis
        /// <summary>
        /// Read by DiagnosisScanTimer_Tick before and after it sends requests; clearing it stops
        /// further scans even if a tick is already queued.
        /// </summary>
        private bool DiagnosisScanning { get; set; }
        /// <summary>
        /// True only when System Manage is the selected main tab, Diagnosis is the selected sub
        /// tab, and the tabs and the sub tab control are visible. The null checks let it be
        /// evaluated before the XAML elements exist.
        /// </summary>
        private bool IsDiagnosisMode
        {
            get
            {
                App app = App.Current as App;

                if (msuTabControl != null && tabSystemManage != null
                    && msuTabControl.SelectedItem == tabSystemManage
                    && tabSystemManage.Visibility == Visibility.Visible
                    && SystemManageTabControl != null && tabDiagnosis != null
                    && SystemManageTabControl.Visibility == Visibility.Visible
                    && SystemManageTabControl.SelectedItem == tabDiagnosis
                    && tabDiagnosis.Visibility == Visibility.Visible)
                {
                    return true;
                }

                return false;
            }
        }
        private bool IsDiagnosisInitialized { get; set; }
        /// <summary>
        /// Runs once per window: the flag at the end prevents the controls from being created and
        /// added a second time.
        /// </summary>
        private void InitializeDiagnosis()
        {
            if (IsDiagnosisInitialized == false)
            {
                App app = App.Current as App;
                // Bridge mode builds one set of controls for entry 0. Every other mode builds one
                // set per camera, numbered 1 to CameraCount, for example 1 to 12 for 12 cameras.
                if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
                {
                    //カメラ番号
                    m_listDiagnosisCameraNoControl.Add(new MsuDiagnosisCameraNoControl(app.Cna, 0));
                    //カメラヘッド
                    m_listDiagnosisCameraHeadHeaderControl.Add(new MsuDiagnosisCameraHeadHeaderControl(app.Cna, 0));
                    m_listDiagnosisCameraHeadControl.Add(new MsuDiagnosisCameraHeadControl(app.Cna, 0));
                    //BPU
                    m_listDiagnosisBpuHeaderControl.Add(new MsuDiagnosisBPUHeaderControl(app.Cna, 0));
                    m_listDiagnosisBpuControl.Add(new MsuDiagnosisBPUControl(app.Cna, 0));
                    //CCU
                    m_listDiagnosisCcuHeaderControl.Add(new MsuDiagnosisCCUHeaderControl(app.Cna, 0));
                    m_listDiagnosisCcuControl.Add(new MsuDiagnosisCCUControl(app.Cna, 0));
                }
                else
                {
                    for (int i = 0; i < app.Cna.CameraCount; i++)
                    {

                        // Pumps pending UI messages between cameras so that building many controls
                        // does not freeze the window.
                        Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();

                        //カメラ番号
                        m_listDiagnosisCameraNoControl.Add(new MsuDiagnosisCameraNoControl(app.Cna, i + 1));

                        //カメラヘッド
                        m_listDiagnosisCameraHeadHeaderControl.Add(new MsuDiagnosisCameraHeadHeaderControl(app.Cna, i + 1));
                        m_listDiagnosisCameraHeadControl.Add(new MsuDiagnosisCameraHeadControl(app.Cna, i + 1));

                        //BPU
                        m_listDiagnosisBpuHeaderControl.Add(new MsuDiagnosisBPUHeaderControl(app.Cna, i + 1));
                        m_listDiagnosisBpuControl.Add(new MsuDiagnosisBPUControl(app.Cna, i + 1));

                        //CCU
                        m_listDiagnosisCcuHeaderControl.Add(new MsuDiagnosisCCUHeaderControl(app.Cna, i + 1));
                        m_listDiagnosisCcuControl.Add(new MsuDiagnosisCCUControl(app.Cna, i + 1));
                    }
                }

                //カメラ番号
                foreach (MsuDiagnosisCameraNoControl control in m_listDiagnosisCameraNoControl)
                {
                    spDiagnosisTopRight.Children.Add(control);
                }

                // Pumps messages again between panels so the window stays responsive while the
                // controls are laid out.
                Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();

                //カメラヘッド
                foreach (MsuDiagnosisCameraHeadHeaderControl control in m_listDiagnosisCameraHeadHeaderControl)
                {
                    spDiagnosisCameraHeadHeader.Children.Add(control);
                }

                Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();

                foreach (MsuDiagnosisCameraHeadControl control in m_listDiagnosisCameraHeadControl)
                {
                    spDiagnosisCameraHead.Children.Add(control);
                }

                Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();

                //BPU
                foreach (MsuDiagnosisBPUHeaderControl control in m_listDiagnosisBpuHeaderControl)
                {
                    spDiagnosisBpuHeader.Children.Add(control);
                }

                Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();

                foreach (MsuDiagnosisBPUControl control in m_listDiagnosisBpuControl)
                {
                    spDiagnosisBpu.Children.Add(control);
                }

                Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();

                //CCU
                foreach (MsuDiagnosisCCUHeaderControl control in m_listDiagnosisCcuHeaderControl)
                {
                    spDiagnosisCcuHeader.Children.Add(control);
                }

                Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();

                foreach (MsuDiagnosisCCUControl control in m_listDiagnosisCcuControl)
                {
                    spDiagnosisCcu.Children.Add(control);
                }

                Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();

                IsDiagnosisInitialized = true;
            }
        }



        /// <summary>
        /// Export is enabled only while the Diagnosis tab is showing and at least one camera entry
        /// is connected.
        /// </summary>
        private void ExportDiagnosisCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsDiagnosisMode && GetConnect();
        }
        private void ExportDiagnosisCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            App app = App.Current as App;
            // A Windows Forms save dialog is used. Every exit path disposes it, either directly or
            // through the finally block.
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "CSV file (*.csv)|*.csv";
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.AddExtension = true;
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.FileName = "Untitled.csv";

            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filename = saveFileDialog.FileName;
                // An OK result with an empty file name writes nothing.
                if (string.IsNullOrEmpty(filename))
                {
                    saveFileDialog.Dispose();
                    return;
                }

                StreamWriter sw = null;

                try
                {
                    sw = new StreamWriter(filename);
                    DiagnosisCsvSerialize(app.Cna, sw);
                    return;
                }
                catch (System.InvalidOperationException ex)
                {
                    string title = Application.Current.FindResource("ErrorCaption").ToString();
                    Telririx.CommonControls.MessageBoxBlackWindow.Show(ex.Message, title, MessageBoxButton.OK);
                    return;
                }
                catch (Exception ex)
                {
                    string title = (string)Application.Current.TryFindResource("ErrorCaption");
                    if (title != null)
                    {
                        Telririx.CommonControls.MessageBoxBlackWindow.Show(ex.Message, title, MessageBoxButton.OK);
                    }
                    return;
                }
                finally
                {
                    saveFileDialog.Dispose();
                    if (sw != null)
                    {
                        sw.Close();
                    }
                }
            }
            saveFileDialog.Dispose();
        }

        /// <summary>
        /// Writes 18 rows. Each row starts with a quoted label and adds one quoted cell per camera,
        /// so cameras form columns. For example, with 3 cameras row 0 is "Camera No","1","2","3".
        /// The name, serial, firmware, hours and intercom rows come from the diagnosis controls, so
        /// before InitializeDiagnosis has run those rows hold only their labels. The board status
        /// rows read Cna directly.
        /// </summary>
        private void DiagnosisCsvSerialize(Cnalib cna, System.IO.StreamWriter sw)
        {
            App app = App.Current as App;

            // Writes nothing, leaving the file empty, when no entry is connected.
            if (cna == null || sw == null || !GetConnect())
            {
                return;
            }

            // Rows 0 to 7 cover the camera number and camera head, rows 8 to 12 the BPU, and rows
            // 13 to 17 the CCU. Each group ends with its board status row.
            string[] csvlines = new string[18];

            csvlines[0] = string.Format("\"{0}\"", "Camera No");

            if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
            {
                Telririx.Common.MsuConverter.BridgeCameraNoStringMultiValueConverter c = new Telririx.Common.MsuConverter.BridgeCameraNoStringMultiValueConverter();
                // In bridge mode the single camera column is made from the CCU and CHU camera
                // numbers of entry 0 by the bridge converter.
                string camerano = c.Convert(new object[] { cna.CnaValueArray[0].CcuCameraNo, cna.CnaValueArray[0].ChuCameraNo }, null, null, null) as string;
                csvlines[0] += string.Format(",\"{0}\"", camerano);
            }
            else
            {
                for (int i = 0; i < cna.CameraCount; i++)
                {
                    csvlines[0] += string.Format(",\"{0}\"", (i + 1).ToString());
                }
            }

            //カメラヘッド
            csvlines[1] = string.Format("\"{0}\"", "Camera Head Name");
            csvlines[2] = string.Format("\"{0}\"", "Camera Head Serial Number");
            csvlines[3] = string.Format("\"{0}\"", "Camera Head Firmware");
            csvlines[4] = string.Format("\"{0}\"", "Camera Head Operation Hours");
            csvlines[5] = string.Format("\"{0}\"", "Camera Head Intercom Mic Eng");
            csvlines[6] = string.Format("\"{0}\"", "Camera Head Intercom Mic Prod");
            foreach (var item in m_listDiagnosisCameraHeadHeaderControl)
            {
                csvlines[1] += string.Format(",\"{0}\"", item.CameraNameData);
            }
            foreach (var item in m_listDiagnosisCameraHeadControl)
            {
                csvlines[2] += string.Format(",\"{0}\"", item.SerNoData);
                csvlines[3] += string.Format(",\"{0}\"", item.FirmwareData);
                csvlines[4] += string.Format(",\"{0}\"", item.OperationHoursData);
                csvlines[5] += string.Format(",\"{0}\"", item.IntercomMic1Data);
                csvlines[6] += string.Format(",\"{0}\"", item.IntercomMic2Data);
            }

            //基板
            csvlines[7] = string.Format("\"{0}\"", "Camera Head Board Status");
            if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
            {
                // Bridge mode reads the status of entry 0; the other modes below read entries 1 to
                // CameraCount, matching the numbering used by GetConnect and InitializeDiagnosis.
                csvlines[7] += GetBoardStatusString(DiagType.Chu_Diag, cna.CnaValueArray[0].ChuDiagnosisStatus);
            }
            else
            {
                for (int i = 0; i < cna.CameraCount; i++)
                {
                    csvlines[7] += GetBoardStatusString(DiagType.Chu_Diag, cna.CnaValueArray[i + 1].ChuDiagnosisStatus);
                }
            }


            //BPU
            csvlines[8] = string.Format("\"{0}\"", "BPU Name");
            csvlines[9] = string.Format("\"{0}\"", "BPU Serial Number");
            csvlines[10] = string.Format("\"{0}\"", "BPU Firmware");
            csvlines[11] = string.Format("\"{0}\"", "BPU Operation Hours");
            foreach (var item in m_listDiagnosisBpuHeaderControl)
            {
                csvlines[8] += string.Format(",\"{0}\"", item.BpuNameData);
            }
            foreach (var item in m_listDiagnosisBpuControl)
            {
                csvlines[9] += string.Format(",\"{0}\"", item.SerNoData);
                csvlines[10] += string.Format(",\"{0}\"", item.FirmwareData);
                csvlines[11] += string.Format(",\"{0}\"", item.OperationHoursData);
            }
            //基板
            csvlines[12] = string.Format("\"{0}\"", "BPU Board Status");
            if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
            {
                csvlines[12] += GetBoardStatusString(DiagType.Bpu_Diag, cna.CnaValueArray[0].BpuDiagnosisStatus);
            }
            else
            {
                for (int i = 0; i < cna.CameraCount; i++)
                {
                    csvlines[12] += GetBoardStatusString(DiagType.Bpu_Diag, cna.CnaValueArray[i + 1].BpuDiagnosisStatus);
                }
            }
            //CCU
            csvlines[13] = string.Format("\"{0}\"", "CCU Name");
            csvlines[14] = string.Format("\"{0}\"", "CCU Serial Number");
            csvlines[15] = string.Format("\"{0}\"", "CCU Firmware");
            csvlines[16] = string.Format("\"{0}\"", "CCU Operation Hours");
            foreach (var item in m_listDiagnosisCcuHeaderControl)
            {
                csvlines[13] += string.Format(",\"{0}\"", item.CcuNameData);
            }
            foreach (var item in m_listDiagnosisCcuControl)
            {
                csvlines[14] += string.Format(",\"{0}\"", item.SerNoData);
                csvlines[15] += string.Format(",\"{0}\"", item.FirmwareData);
                csvlines[16] += string.Format(",\"{0}\"", item.OperationHoursData);
            }
            //基板
            csvlines[17] = string.Format("\"{0}\"", "CCU Board Status");
            if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
            {
                csvlines[17] += GetBoardStatusString(DiagType.Ccu_Diag, cna.CnaValueArray[0].CcuDiagnosisStatus);
            }
            else
            {
                for (int i = 0; i < cna.CameraCount; i++)
                {
                    csvlines[17] += GetBoardStatusString(DiagType.Ccu_Diag, cna.CnaValueArray[i + 1].CcuDiagnosisStatus);
                }
            }

            foreach (var item in csvlines)
            {
                sw.WriteLine(item);
            }
        }

        /// <summary>
        /// Builds one CSV cell, written as a comma and a quoted text. The text lists the board
        /// slots with reportable statuses, separated by ';'. An invalid value produces an empty
        /// quoted cell.
        /// </summary>
        private String GetBoardStatusString(DiagType type, CnaDiagnosisStatusArrayValue val)
        {
            String ret = string.Empty;
            if (val.m_valid == true)
            {
                for (int j = 0; j < val.m_value.Length; j++)
                {
                    bool bOK = false;
                    bool bCableStat = false;
                    bool bCableOpen = false;
                    bool bCableShort = false;
                    if (type == DiagType.Chu_Diag)
                    {
                        // An OK status counts only at slot 0; DIAG_OK at any other slot is not
                        // reported.
                        bOK = (j == 0 && val.m_value[j].m_status == DiagnosisStatus.DIAG_OK);
                    }
                    else
                    {
                        bOK = (j == 0 && val.m_value[j].m_status == DiagnosisStatus.DIAG_OK);
                        // For BPU and CCU, NG at slot 15 is reported as a cable fault. Detail bit
                        // 0x01 gives "Cable Open" and bit 0x02 gives "Cable Short"; Open wins when
                        // both bits are set, and with neither bit the status text follows "Cable
                        // ".
                        bCableStat = (j == 15 && val.m_value[j].m_status == DiagnosisStatus.DIAG_NG);
                        bCableOpen = (j == 15 && val.m_value[j].m_status == DiagnosisStatus.DIAG_NG && (val.m_value[j].m_detail & 0x01) != 0);
                        bCableShort = (j == 15 && val.m_value[j].m_status == DiagnosisStatus.DIAG_NG && (val.m_value[j].m_detail & 0x02) != 0);
                    }

                    // Only OK at slot 0, NG, ALL_REQ and WARNING are reported; any other status at
                    // a slot adds nothing.
                    if (bOK
                        || val.m_value[j].m_status == DiagnosisStatus.DIAG_NG
                        || val.m_value[j].m_status == DiagnosisStatus.DIAG_ALL_REQ
                        || val.m_value[j].m_status == DiagnosisStatus.DIAG_WARNING)
                    {
                        if (!string.IsNullOrEmpty(ret))
                        {
                            ret += ";";
                        }
                        if (bCableStat)
                        {
                            ret += "Cable ";
                            if (bCableOpen)
                            {
                                ret += "Open";
                            }
                            else if (bCableShort)
                            {
                                ret += "Short";
                            }
                            else
                            {
                                Telririx.Common.MsuConverter.DiagnosisStatusToStringConverter converter = new Telririx.Common.MsuConverter.DiagnosisStatusToStringConverter();
                                String temp = converter.Convert(val.m_value[j].m_status, null, null, null) as String;
                                ret += temp;
                            }
                        }
                        else
                        {
                            // Chooses the special label table for the board type: m_chu_diag for
                            // the camera head, m_bpu_diag for BPU and m_ccu_diag for anything
                            // else.
                            Telririx.Common.MsuConverter.SpecialBoardStatusData[] specialdata;
                            if (type == DiagType.Chu_Diag)
                            {
                                specialdata = m_chu_diag;
                            }
                            else if (type == DiagType.Bpu_Diag)
                            {
                                specialdata = m_bpu_diag;
                            }
                            else
                            {
                                specialdata = m_ccu_diag;
                            }

                            bool bSpecial = false;
                            byte detail = val.m_value[j].m_detail;
                            Telririx.Common.MsuConverter.DiagnosisStatusToStringConverter converter = new Telririx.Common.MsuConverter.DiagnosisStatusToStringConverter();
                            string s = string.Empty;
                            foreach (var item in specialdata)
                            {
                                // An entry applies to this slot when its m_value equals j.
                                if (item.m_value == j)
                                {
                                    // An entry matches when the detail shares any bit with its
                                    // mask, or when both the detail and the mask are zero. After a
                                    // match, the XOR clears those bits if all of them were set.
                                    // For example, with detail 0x03, an entry with mask 0x01
                                    // leaves 0x02, one with 0x02 leaves 0, and a later entry with
                                    // mask 0x01 no longer matches.
                                    if ((detail & item.m_mask) != 0 || ((detail | item.m_mask) == 0))
                                    {
                                        if (!string.IsNullOrEmpty(s))
                                        {
                                            s += ";";
                                        }

                                        s += item.m_label;
                                        // Entries flagged with m_status get the converted status
                                        // text appended directly after their label.
                                        if (item.m_status)
                                        {
                                            s += converter.Convert(val.m_value[j].m_status, null, null, null) as String;
                                        }

                                        detail ^= item.m_mask;
                                        bSpecial = true;
                                    }
                                }
                            }
                            if (bSpecial)
                            {
                                ret += s;
                            }
                            else
                            {
                                // With no special entry matched, the slot is shown as its board
                                // name followed by the status text. A trailing ':' in the name is
                                // replaced by a space, so a name such as "NAME:" becomes "NAME "
                                // before the status.
                                if (type == DiagType.Chu_Diag)
                                {
                                    Telririx.Common.MsuConverter.ByteToChuBoardNameConverter converter2 = new Telririx.Common.MsuConverter.ByteToChuBoardNameConverter();
                                    s = converter2.Convert((byte)j, null, null, null) as String;
                                }
                                else if (type == DiagType.Bpu_Diag)
                                {
                                    Telririx.Common.MsuConverter.ByteToBpuBoardNameConverter converter2 = new Telririx.Common.MsuConverter.ByteToBpuBoardNameConverter();
                                    s = converter2.Convert((byte)j, null, null, null) as String;
                                }
                                else
                                {
                                    Telririx.Common.MsuConverter.ByteToCcuBoardNameConverter converter2 = new Telririx.Common.MsuConverter.ByteToCcuBoardNameConverter();
                                    s = converter2.Convert((byte)j, null, null, null) as String;
                                }

                                if (!string.IsNullOrEmpty(s))
                                {
                                    if (s.EndsWith(":"))
                                    {
                                        s = s.Remove(s.Length - 1);
                                    }
                                    s += " ";
                                }
                                ret += s;
                                s = converter.Convert(val.m_value[j].m_status, null, null, null) as String;
                                ret += s;
                            }
                        }

                        // Slot 0 being OK ends the list, so later slots are not examined once the
                        // first slot reports OK.
                        if (bOK)
                        {
                            break;
                        }
                    }
                }
            }

            ret = string.Format(",\"{0}\"", ret);
            return ret;
        }


        /// <summary>
        /// Expand all and collapse all are always enabled, whatever tab is showing.
        /// </summary>
        private void ExpandAllDiagnosisCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void ExpandAllDiagnosisCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllDiagnosis(true);
        }
        private void CollapseAllDiagnosisCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void CollapseAllDiagnosisCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllDiagnosis(false);
        }

        /// <summary>
        /// Only direct children of spDiagnosisLeft whose exact type is CustomExpander are affected.
        /// Subclasses and nested expanders are skipped, and the right-hand expanders follow through
        /// DiagnosisExpander_IsExpandedChanged.
        /// </summary>
        private void ExpandCollapseAllDiagnosis(bool expand)
        {
            for (int i = 0; i < spDiagnosisLeft.Children.Count; i++)
            {
                if (spDiagnosisLeft.Children[i].GetType() == typeof(Telririx.Common.MsuResources.CustomExpander))
                {
                    //ここで処理するとUIスレッドが塞がる
                    if (expand == true)
                    {
                        // Before each expand, pending UI work is pumped so the window stays
                        // responsive. Because that pumping can run application shutdown, the loop
                        // then checks AppExiting and stops.
                        Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();

                        App app = App.Current as App;
                        if (app == null || app.AppExiting == true)
                        {
                            break;
                        }
                    }
                    (spDiagnosisLeft.Children[i] as Telririx.Common.MsuResources.CustomExpander).IsExpanded = expand;
                }
            }
        }

        /// <summary>
        /// True only after the timer has been created and while it is running.
        /// </summary>
        public bool IsEnableDiagnosisScanTimer
        {
            get { return m_diagnosisScanTimer != null && m_diagnosisScanTimer.IsEnabled; }
        }

        /// <summary>
        /// Returns true only if a running timer was stopped; it also clears DiagnosisScanning so
        /// that a tick already in progress does not restart the timer.
        /// </summary>
        public bool StopDiagnosisScanTimer()
        {
            bool result = false;

            if (m_diagnosisScanTimer != null && IsEnableDiagnosisScanTimer == true)
            {
                m_diagnosisScanTimer.Stop();
                DiagnosisScanning = false;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Creates the timer and attaches the tick handler only once, so repeated starts do not add
        /// extra handlers.
        /// </summary>
        public void StartDiagnosisScanTimer()
        {
            App app = App.Current as App;

            if (m_diagnosisScanTimer == null)
            {
                m_diagnosisScanTimer = new DispatcherTimer();
                m_diagnosisScanTimer.Tick += DiagnosisScanTimer_Tick;
            }
            else if (IsEnableDiagnosisScanTimer == true)
            {
                m_diagnosisScanTimer.Stop();
                DiagnosisScanning = false;
            }

            DiagnosisScanning = true;

            // The first tick comes after 10 ms, so a scan begins almost at once; the tick itself
            // then sets 10 s for later scans.
            m_diagnosisScanTimer.Interval = TimeSpan.FromMilliseconds(10);
            m_diagnosisScanTimer.Start();
        }


        /// <summary>
        /// Runs on the UI thread. It stops the timer first so the long series of sends and sleeps
        /// cannot trigger overlapping ticks, and it starts the timer again only at the end.
        /// </summary>
        private void DiagnosisScanTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();

            if (DiagnosisScanning == false)
            {
                return;
            }

            App app = App.Current as App;
            // Legacy mode passes true as the first argument of the calls below that take bUse0xFF.
            bool bUse0xFF = (app.CnsMode == CnsConnectionSetting.CNS_LEGACY) ? true : false;

            app.Cna.SendCamPwCtrlCom(bUse0xFF, CommandModifier.CM_REL, 0x00, 0x00, null, true);
            // After the first command the code waits CAMPW_REPLY_WAIT_TIME, and every later
            // request is followed by SEND_COMMAND_WAIT_TIME. The UI thread is blocked for the sum
            // of these waits on each scan.
            System.Threading.Thread.Sleep(Cnalib.CAMPW_REPLY_WAIT_TIME);

            if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
            {
                // Bridge mode asks for the CCU and camera head camera numbers, which the CSV
                // export turns into the bridge camera number column, and then for the model name.
                app.Cna.SendCcuCameraNumberReqCom(false, null, true);
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                app.Cna.SendChuCameraNumberReqCom(false, null, true);
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                app.Cna.SendModelNameReqComBridge(null);
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            }
            else
            {
                app.Cna.SendModelNameReqCom(bUse0xFF, null, true);
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                // The CCU list is requested on each scan until SysaCcuAllListRecved reports that
                // it has been received.
                if (app.Cna.SysaCcuAllListRecved == false)
                {
                    app.Cna.SendCcuListRequestCom();
                    System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                }
            }

            app.Cna.SendCcuMode00Com(true, CommandModifier.CM_REL, (byte)0, (byte)0, null, true);
            System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            app.Cna.SendSystemSerNoReqCom(true, (byte)0, null, true);
            System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            app.Cna.SendSystemSoftVerReqCom(true, (byte)0, null, true);
            System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            app.Cna.SendOperationHoursReqCom(true, (byte)0, null, true);
            System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            // Each board diagnosis request is sent only when its Cnalib judge method returns true
            // for this scan.
            if (app.Cna.CcuDiagRequestJudge() == true)
            {
                app.Cna.SendCcuDiagnosisPlusReqCom(bUse0xFF, null, true);
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            }
            if (app.Cna.ChuDiagRequestJudge() == true)
            {
                app.Cna.SendChuDiagnosisPlusReqCom(bUse0xFF, null, true);
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            }
            if (app.Cna.BpuDiagRequestJudge() == true)
            {
                app.Cna.SendBpuDiagnosisReqCom(bUse0xFF, null, true);
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            }

            app.Cna.SendCcuIncomCtrlCom(bUse0xFF, CommandModifier.CM_REL, 0x00, 0x00, null, true);
            System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            // If scanning was stopped while the requests were being sent, the timer is left
            // stopped.
            if (DiagnosisScanning == false)
            {
                return;
            }

            // Later scans repeat every 10 s, measured from the end of this scan because the timer
            // was stopped during it.
            timer.Interval = TimeSpan.FromMilliseconds(10000);
            timer.Start();
        }


        /// <summary>
        /// The centre pane drives the other two: the left pane follows its vertical offset and the
        /// top-right header follows its horizontal offset.
        /// </summary>
        private void svDiagnosisCenter_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            svDiagnosisLeft.ScrollToVerticalOffset(svDiagnosisCenter.VerticalOffset);
            svDiagnosisTopRight.ScrollToHorizontalOffset(svDiagnosisCenter.HorizontalOffset);
        }

        /// <summary>
        /// Scrolling the left pane moves the centre pane vertically, which in turn keeps the
        /// top-right header in step.
        /// </summary>
        private void svDiagnosisLeft_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            svDiagnosisCenter.ScrollToVerticalOffset(svDiagnosisLeft.VerticalOffset);
        }

        private void svDiagnosisTopRight_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            svDiagnosisCenter.ScrollToHorizontalOffset(svDiagnosisTopRight.HorizontalOffset);
        }

        /// <summary>
        /// Each left expander controls its matching right expander, so the labels and the
        /// per-camera data open and close together.
        /// </summary>
        private void DiagnosisExpander_IsExpandedChanged(object sender, RoutedEventArgs e)
        {
            Telririx.Common.MsuResources.CustomExpander expDiagnosis = e.Source as Telririx.Common.MsuResources.CustomExpander;

            if (expDiagnosis == expDiagnosisCameraHeadLeft)
            {
                expDiagnosisCameraHeadRight.IsExpanded = expDiagnosisCameraHeadLeft.IsExpanded;
            }
            else if (expDiagnosis == expDiagnosisBpuLeft)
            {
                expDiagnosisBpuRight.IsExpanded = expDiagnosisBpuLeft.IsExpanded;
            }
            else if (expDiagnosis == expDiagnosisCcuLeft)
            {
                expDiagnosisCcuRight.IsExpanded = expDiagnosisCcuLeft.IsExpanded;
            }
        }

        /// <summary>
        /// Each left expander takes the actual height of its right-hand expander, so the rows of
        /// labels line up with the per-camera data.
        /// </summary>
        private void DiagnosisCenterExpander_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Telririx.Common.MsuResources.CustomExpander expDiagnosis = e.Source as Telririx.Common.MsuResources.CustomExpander;

            if (expDiagnosis == expDiagnosisCameraHeadRight)
            {
                expDiagnosisCameraHeadLeft.Height = expDiagnosisCameraHeadRight.ActualHeight;
            }
            if (expDiagnosis == expDiagnosisBpuRight)
            {
                expDiagnosisBpuLeft.Height = expDiagnosisBpuRight.ActualHeight;
            }
            if (expDiagnosis == expDiagnosisCcuRight)
            {
                expDiagnosisCcuLeft.Height = expDiagnosisCcuRight.ActualHeight;
            }
        }

        private void spDiagnosisTopRight_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }
        #endregion diagnosis

        /// <summary>
        /// Switches to System Manage and then to Diagnosis, changing only the selections that
        /// differ. Nothing happens if those tabs are hidden or the Diagnosis tab is already
        /// showing.
        /// </summary>
        private void DiagAlarm_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = App.Current as App;

            //診断モードでないなら、診断モードに切り替える
            if (msuTabControl.Visibility == Visibility.Visible
                && tabSystemManage.Visibility == Visibility.Visible
                && tabDiagnosis.Visibility == Visibility.Visible
                && !IsDiagnosisMode)
            {
                if (msuTabControl.SelectedItem != tabSystemManage)
                {
                    msuTabControl.SelectedItem = tabSystemManage;
                }
                if (SystemManageTabControl.SelectedItem != tabDiagnosis)
                {
                    SystemManageTabControl.SelectedItem = tabDiagnosis;
                }
            }
        }
    }//end class
}//end namespace
