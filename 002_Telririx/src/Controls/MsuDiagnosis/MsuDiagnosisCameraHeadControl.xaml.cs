/*
 * Shows diagnosis data for one camera's head unit. The constructor binds the serial number,
 * firmware, operation-hours and two intercom-microphone labels one-way to the camera's entry in
 * Cna.CnaValueArray. It also binds the control's own BoardStatus dependency property to the head
 * unit's diagnosis status array. Each change of that array runs OnBoardStatusChanged, which turns
 * the array into a run of coloured labels in spBoardStatus, using the special-bit table m_diag to
 * replace or add lines for particular detail bits. GetBoardStatusLabel reuses or appends labels in
 * order, and HideBoardStatusLabels collapses the ones left over, so the panel never shrinks.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

using System.Windows.Data;
using System.Windows.Media;

namespace Telririx.Controls.MsuDiagnosis
{
    /// <summary>
    /// MsuDiagnosisCameraHeadControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuDiagnosisCameraHeadControl : UserControl
    {
        public Cnalib Cna
        {
            get;
            internal set;
        }

        /// <summary>
        /// Index into Cna.CnaValueArray; a negative value leaves every label unbound.
        /// </summary>
        public int PanelCameraNo
        {
            get;
            internal set;
        }

        /// <summary>
        /// Returns whatever the binding last pushed into SerNo, not a fresh read from the source.
        /// </summary>
        public string SerNoData
        {
            get { return SerNo.Content.ToString(); }
        }

        public string FirmwareData
        {
            get { return Firmware.Content.ToString(); }
        }

        public string OperationHoursData
        {
            get { return OperationHours.Content.ToString(); }
        }

        /// <summary>
        /// Returns the mic-1 text produced by CnaBoolValueToStringConverter, not the raw flag;
        /// IntercomMic2Data works the same way.
        /// </summary>
        public string IntercomMic1Data
        {
            get { return IntercomMic1.Content.ToString(); }
        }

        public string IntercomMic2Data
        {
            get { return IntercomMic2.Content.ToString(); }
        }

        //---------------------
        // 基板状態
        //---------------------

        // (Object) 基板状態
        public static readonly DependencyProperty BoardStatusProperty =
        DependencyProperty.Register("BoardStatus", typeof(CnaDiagnosisStatusArrayValue), typeof(MsuDiagnosisCameraHeadControl),
        new PropertyMetadata(OnBoardStatusChanged));

        // (Object) 状態検出ビット置換表
        public static SpecialBoardStatusData[] m_diag = 
        {   new SpecialBoardStatusData {m_value = 0x48, m_status = true, m_mask = 0x10, m_label = "RX Level:"},
            new SpecialBoardStatusData {m_value = 0x4C, m_status = true, m_mask = 0xFC, m_label = "Lens:"},
            new SpecialBoardStatusData {m_value = 0x4C, m_status = false, m_mask = 0x02, m_label = "Zoom/Focus\nControl Active"},
            new SpecialBoardStatusData {m_value = 0x4C, m_status = false, m_mask = 0x01, m_label = "Back Focus\nControl Active"},
            new SpecialBoardStatusData {m_value = 0x4D, m_status = true, m_mask = 0x10, m_label = "RX Reflection:\n"},
            new SpecialBoardStatusData {m_value = 0x4E, m_status = false, m_mask = 0x08, m_label = "OETF\nUnmatched"},
            new SpecialBoardStatusData {m_value = 0x4E, m_status = false, m_mask = 0x10, m_label = "D-Range\nUnmatched"},
            new SpecialBoardStatusData {m_value = 0x4F, m_status = false, m_mask = 0x10, m_label = "SR Live items\nare locked"}
        };


        public MsuDiagnosisCameraHeadControl(Cnalib cna, int cameraNo)
        {
            InitializeComponent();

            Cna = cna;
            PanelCameraNo = cameraNo;
            // Existing bindings on all five labels are cleared first, so the bindings below are
            // their only source of content.
            if (BindingOperations.IsDataBound(SerNo, ContentControl.ContentProperty))
                BindingOperations.ClearBinding(SerNo, ContentControl.ContentProperty);
            if (BindingOperations.IsDataBound(Firmware, ContentControl.ContentProperty))
                BindingOperations.ClearBinding(Firmware, ContentControl.ContentProperty);
            if (BindingOperations.IsDataBound(OperationHours, ContentControl.ContentProperty))
                BindingOperations.ClearBinding(OperationHours, ContentControl.ContentProperty);
            if (BindingOperations.IsDataBound(IntercomMic1, ContentControl.ContentProperty))
                BindingOperations.ClearBinding(IntercomMic1, ContentControl.ContentProperty);
            if (BindingOperations.IsDataBound(IntercomMic2, ContentControl.ContentProperty))
                BindingOperations.ClearBinding(IntercomMic2, ContentControl.ContentProperty);

            // Skipped for a negative camera number; BoardStatus then stays unbound and
            // OnBoardStatusChanged is not triggered by a binding.
            if (PanelCameraNo >= 0)
            {
                Binding bnd_SerNo = new Binding("ChuSystemSerialNo");
                bnd_SerNo.Source = Cna.CnaValueArray[PanelCameraNo];
                bnd_SerNo.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(SerNo, ContentControl.ContentProperty, bnd_SerNo);

                Binding bnd_Firmware = new Binding("ChuSystemSoftVersion");
                bnd_Firmware.Source = Cna.CnaValueArray[PanelCameraNo];
                bnd_Firmware.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Firmware, ContentControl.ContentProperty, bnd_Firmware);

                Binding bnd_OperationHours = new Binding("ChuOperaitonHours");
                bnd_OperationHours.Source = Cna.CnaValueArray[PanelCameraNo];
                bnd_OperationHours.Mode = BindingMode.OneWay;
                // The raw integer hours are formatted by CnaIntValueToOperationHoursConverter
                // before display.
                bnd_OperationHours.Converter = new CnaIntValueToOperationHoursConverter();
                BindingOperations.SetBinding(OperationHours, ContentControl.ContentProperty, bnd_OperationHours);

                // Binding onto this control's own BoardStatusProperty is what delivers each
                // ChuDiagnosisStatus update to OnBoardStatusChanged.
                Binding bnd_BoardStatus = new Binding("ChuDiagnosisStatus");
                bnd_BoardStatus.Source = Cna.CnaValueArray[PanelCameraNo];
                bnd_BoardStatus.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuDiagnosisCameraHeadControl.BoardStatusProperty, bnd_BoardStatus);

                // The microphone flags become display strings through
                // CnaBoolValueToStringConverter.
                Binding bnd_IntercomMic1 = new Binding("IncomMicrophone1On");
                bnd_IntercomMic1.Source = Cna.CnaValueArray[PanelCameraNo];
                bnd_IntercomMic1.Mode = BindingMode.OneWay;
                bnd_IntercomMic1.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(IntercomMic1, ContentControl.ContentProperty, bnd_IntercomMic1);

                Binding bnd_IntercomMic2 = new Binding("IncomMicrophone2On");
                bnd_IntercomMic2.Source = Cna.CnaValueArray[PanelCameraNo];
                bnd_IntercomMic2.Mode = BindingMode.OneWay;
                bnd_IntercomMic2.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(IntercomMic2, ContentControl.ContentProperty, bnd_IntercomMic2);
            }
        }


        // (Object) 基板状態変更時
        private static void OnBoardStatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Static callback: obj is the control whose BoardStatus changed, and the new array is
            // read back through GetValue.
            MsuDiagnosisCameraHeadControl me = (MsuDiagnosisCameraHeadControl)obj;

            CnaDiagnosisStatusArrayValue diag = (CnaDiagnosisStatusArrayValue)obj.GetValue(MsuDiagnosisCameraHeadControl.BoardStatusProperty);
            // Number of labels filled so far in this pass; it serves as the next label index and
            // as the hiding cut-off at the end.
            int stat_i = 0;
            if (diag.m_valid && diag.m_value != null && diag.m_value.Count() > 0)
            {
                ByteToChuBoardNameConverter byte2board = new ByteToChuBoardNameConverter();
                DiagnosisStatusToStringConverter conv = new DiagnosisStatusToStringConverter();
                // If entry 0 is DIAG_OK, a single OK line with the name for index 0 is shown and
                // the rest of the array is not looked at.
                if (diag.m_value.Count() > 0 && diag.m_value[0].m_status == DiagnosisStatus.DIAG_OK)
                {
                    Label lb = me.GetBoardStatusLabel(stat_i++);
                    lb.Content = (string)byte2board.Convert((byte)0, null, null, null) + string.Format(" {0}", conv.Convert(DiagnosisStatus.DIAG_OK, null, null, null));
                    lb.Foreground = me.BoardStatusForeground(DiagnosisStatus.DIAG_OK);
                }
                else
                {
                    // Entries whose status is not NG, ALL_REQ or WARNING produce no label.
                    for (int stat = 0; stat < diag.m_value.Count(); stat++)
                    {
                        if (diag.m_value[stat].m_status == DiagnosisStatus.DIAG_NG ||
                            diag.m_value[stat].m_status == DiagnosisStatus.DIAG_ALL_REQ ||
                            diag.m_value[stat].m_status == DiagnosisStatus.DIAG_WARNING)
                        {
                            bool force_disp = false;
                            byte special = diag.m_value[stat].m_detail;

                            // Rows are matched by array index (m_value) and by any of their m_mask
                            // bits set in m_detail; several rows can match one index, each adding
                            // a label. Example: index 0x4C, status NG, detail 0x06: 0x06 & 0xFC =
                            // 0x04, so "Lens:" plus the NG text is shown; special becomes 0x06 ^
                            // 0xFC = 0xFA, so bit 0x02 is still set and "Zoom/Focus Control
                            // Active" follows without status text; bit 0x01 is clear, so Back
                            // Focus is skipped. Two red labels result and no generic one.
                            foreach (SpecialBoardStatusData db in MsuDiagnosisCameraHeadControl.m_diag)
                            {
                                if (db.m_value == stat && (special & db.m_mask) != 0)
                                {
                                    Label lb = me.GetBoardStatusLabel(stat_i++);
                                    lb.Foreground = me.BoardStatusForeground(diag.m_value[stat].m_status);
                                    lb.Content = db.m_label;

                                    if (db.m_status)
                                        lb.Content += string.Format(" {0}", conv.Convert(diag.m_value[stat].m_status, null, null, null));
                                    // Flips the matched bits in the local copy before the next row
                                    // is checked. The masks that share an index here do not
                                    // overlap (0xFC, 0x02 and 0x01 for 0x4C; 0x08 and 0x10 for
                                    // 0x4E), so later rows still see their own bits as received.
                                    special ^= db.m_mask;
                                    force_disp = true;
                                }
                            }
                            // Fallback when no row matched: the board name for the index from
                            // ByteToChuBoardNameConverter, plus the status text.
                            if (!force_disp)
                            {
                                Label lb = me.GetBoardStatusLabel(stat_i++);
                                lb.Foreground = me.BoardStatusForeground(diag.m_value[stat].m_status);
                                lb.Content = (string)byte2board.Convert((byte)stat, null, null, null);
                                lb.Content += string.Format(" {0}", conv.Convert(diag.m_value[stat].m_status, null, null, null));
                            }
                        }
                    }
                }


            }
            // Collapses labels beyond those filled now; with an invalid or empty array stat_i is 0
            // and every label is hidden.
            me.HideBoardStatusLabels(stat_i);
        }


        // 基板状態表示ラベル要素返却
        private Label GetBoardStatusLabel(int i)
        {
            Label target = null;

            // Appends at most one label per call, which works because indexes are requested in
            // order from 0; new labels use the DiagnosisBoardStatusLabelStyle resource.
            if (i >= spBoardStatus.Children.Count)
            {
                Label new_lb = new Label();
                new_lb.Style = (Style)Application.Current.FindResource("DiagnosisBoardStatusLabelStyle");
                spBoardStatus.Children.Add(new_lb);
            }
            target = (Label)spBoardStatus.Children[i];

            // Labels collapsed by an earlier update are shown again when reused.
            if (target.Visibility != Visibility.Visible)
                target.Visibility = Visibility.Visible;
            return target;
        }

        // 基板状態表示ラベル非表示化
        private void HideBoardStatusLabels(int over)
        {
            // Collapses instead of removing, keeping the labels available for reuse by
            // GetBoardStatusLabel.
            for (int i = over; i < spBoardStatus.Children.Count; i++)
            {
                Label lb = (Label)spBoardStatus.Children[i];
                if (lb.Visibility == Visibility.Visible)
                    lb.Visibility = Visibility.Collapsed;
            }
        }

        // 基板状態表示色取得
        private Brush BoardStatusForeground(DiagnosisStatus stat)
        {
            Brush brs = null;
            // NG and ALL_REQ show red and WARNING shows yellow; any other status falls back to the
            // application's brushForeground resource.
            switch (stat)
            {
                case DiagnosisStatus.DIAG_NG:
                case DiagnosisStatus.DIAG_ALL_REQ:
                    brs = Brushes.Red;
                    break;
                case DiagnosisStatus.DIAG_WARNING:
                    brs = Brushes.Yellow;
                    break;
                default:
                    brs = ((Brush)Application.Current.FindResource("brushForeground"));
                    break;
            }
            return brs;
        }
    }
}
