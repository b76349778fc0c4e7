/*
 * Shows diagnosis data for one camera's BPU board. The constructor binds the serial number,
 * firmware and operation-hours labels one-way to the camera's entry in Cna.CnaValueArray. It also
 * binds the control's own BoardStatus dependency property to the board's diagnosis status array,
 * so each change of that array runs OnBoardStatusChanged. That callback refills the spBoardStatus
 * panel from the top: GetBoardStatusLabel hands out labels in order, BoardStatusForeground picks
 * each colour, and HideBoardStatusLabels collapses every label past the last one used. Labels are
 * reused across updates and this class never removes them.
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
    /// MsuDiagnosisBPUControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuDiagnosisBPUControl : UserControl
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
        /// Returns the text the binding last pushed into SerNo, not a fresh read from the source.
        /// </summary>
        public string SerNoData
        {
            get { return SerNo.Content.ToString(); }
        }

        public string FirmwareData
        {
            get { return Firmware.Content.ToString(); }
        }

        /// <summary>
        /// Returns the text produced by the hours converter, not the raw integer behind it.
        /// </summary>
        public string OperationHoursData
        {
            get { return OperationHours.Content.ToString(); }
        }

        //---------------------
        // 基板状態
        //---------------------

        // (Object) 基板状態
        public static readonly DependencyProperty BoardStatusProperty =
        DependencyProperty.Register("BoardStatus", typeof(CnaDiagnosisStatusArrayValue), typeof(MsuDiagnosisBPUControl),
        new PropertyMetadata(OnBoardStatusChanged));

        // (Object) 状態検出ビット置換表
        public static SpecialBoardStatusData[] m_diag = 
        {   new SpecialBoardStatusData {m_value = 1, m_status = true, m_mask = 0x10, m_label = "RX Level(CAM):\n"},
            new SpecialBoardStatusData {m_value = 2, m_status = true, m_mask = 0x10, m_label = "RX Level(CCU):\n"},
            new SpecialBoardStatusData {m_value = 3, m_status = true, m_mask = 0x10, m_label = "RX Reflection\n(CAM):"},
            new SpecialBoardStatusData {m_value = 4, m_status = true, m_mask = 0x10, m_label = "RX Reflection\n(CCU):" }
        };
        

        public MsuDiagnosisBPUControl(Cnalib cna, int cameraNo)
        {
            InitializeComponent();

            Cna = cna;
            PanelCameraNo = cameraNo;

            // Any binding already on these labels is removed first, so the bindings below are the
            // only source of their content.
            if (BindingOperations.IsDataBound(SerNo, ContentControl.ContentProperty))
                BindingOperations.ClearBinding(SerNo, ContentControl.ContentProperty);
            if (BindingOperations.IsDataBound(Firmware, ContentControl.ContentProperty))
                BindingOperations.ClearBinding(Firmware, ContentControl.ContentProperty);
            if (BindingOperations.IsDataBound(OperationHours, ContentControl.ContentProperty))
                BindingOperations.ClearBinding(OperationHours, ContentControl.ContentProperty);




            // With a negative camera number nothing is bound, so BoardStatus never changes through
            // a binding and OnBoardStatusChanged does not run.
            if (PanelCameraNo >= 0)
            {
                Binding bnd_SerNo = new Binding("BpuSystemSerialNo");
                bnd_SerNo.Source = Cna.CnaValueArray[PanelCameraNo];
                bnd_SerNo.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(SerNo, ContentControl.ContentProperty, bnd_SerNo);

                Binding bnd_Firmware = new Binding("BpuSystemSoftVersion");
                bnd_Firmware.Source = Cna.CnaValueArray[PanelCameraNo];
                bnd_Firmware.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Firmware, ContentControl.ContentProperty, bnd_Firmware);

                Binding bnd_OperationHours = new Binding("BpuOperaitonHours");
                bnd_OperationHours.Source = Cna.CnaValueArray[PanelCameraNo];
                bnd_OperationHours.Mode = BindingMode.OneWay;
                // The raw integer hours pass through CnaIntValueToOperationHoursConverter before
                // display.
                bnd_OperationHours.Converter = new CnaIntValueToOperationHoursConverter();
                BindingOperations.SetBinding(OperationHours, ContentControl.ContentProperty, bnd_OperationHours);

                // Targets this control's own BoardStatusProperty rather than a label, which is
                // what routes each status update into OnBoardStatusChanged.
                Binding bnd_BoardStatus = new Binding("BpuDiagnosisStatus");
                bnd_BoardStatus.Source = Cna.CnaValueArray[PanelCameraNo];
                bnd_BoardStatus.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuDiagnosisBPUControl.BoardStatusProperty, bnd_BoardStatus);
            }
        }





        // (Object) 基板状態変更時
        private static void OnBoardStatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Static callback: obj is the control whose BoardStatus changed, and the new array is
            // read back through GetValue.
            MsuDiagnosisBPUControl me = (MsuDiagnosisBPUControl)obj;

            CnaDiagnosisStatusArrayValue diag = (CnaDiagnosisStatusArrayValue)obj.GetValue(MsuDiagnosisBPUControl.BoardStatusProperty);

            // Counts the labels filled in this pass; it is both the next label index and the
            // cut-off for hiding at the end.
            int stat_i = 0;
            if (diag.m_valid && diag.m_value != null && diag.m_value.Count() > 0)
            {
                ByteToBpuBoardNameConverter byte2board = new ByteToBpuBoardNameConverter();
                DiagnosisStatusToStringConverter conv = new DiagnosisStatusToStringConverter();
                // When entry 0 is DIAG_OK the whole array is shown as OK: one label with the name
                // for index 0 and the OK text, and no other entry is examined.
                if (diag.m_value.Count() > 0 && diag.m_value[0].m_status == DiagnosisStatus.DIAG_OK)
                {
                    Label lb = me.GetBoardStatusLabel(stat_i++);
                    lb.Content = (string)byte2board.Convert((byte)0, null, null, null) + string.Format(" {0}", conv.Convert(DiagnosisStatus.DIAG_OK, null, null, null));
                    lb.Foreground = me.BoardStatusForeground(DiagnosisStatus.DIAG_OK);
                }
                else
                {
                    // Only NG, ALL_REQ and WARNING entries produce labels; entries with any other
                    // status are skipped.
                    for (int stat = 0; stat < diag.m_value.Count(); stat++)
                    {
                        if (diag.m_value[stat].m_status == DiagnosisStatus.DIAG_NG ||
                            diag.m_value[stat].m_status == DiagnosisStatus.DIAG_ALL_REQ ||
                            diag.m_value[stat].m_status == DiagnosisStatus.DIAG_WARNING)
                        {
                            bool force_disp = false;
                            byte special = diag.m_value[stat].m_detail;

                            // A table row applies when its m_value equals the array index and any
                            // bit of its m_mask is set in the entry's m_detail; each matching row
                            // adds its own label, with the status text appended only when m_status
                            // is true. Example: index 2 with DIAG_WARNING and detail 0x10 matches
                            // the m_value 2 row and shows its label plus the warning text in
                            // yellow; with detail 0x00 nothing matches and the generic label below
                            // is used.
                            foreach (SpecialBoardStatusData db in MsuDiagnosisBPUControl.m_diag)
                            {
                                if (db.m_value == stat && (special & db.m_mask) != 0)
                                {
                                    Label lb = me.GetBoardStatusLabel(stat_i++);
                                    lb.Foreground = me.BoardStatusForeground(diag.m_value[stat].m_status);
                                    lb.Content = db.m_label;

                                    if (db.m_status)
                                        lb.Content += string.Format(" {0}", conv.Convert(diag.m_value[stat].m_status, null, null, null));
                                    // Flips the matched mask bits in the local copy before the
                                    // next row is checked; every row here has a different index,
                                    // so it does not change which rows match.
                                    special ^= db.m_mask;
                                    force_disp = true;
                                }
                            }
                            // Fallback when no row matched: the board name for the index from
                            // ByteToBpuBoardNameConverter, plus the status text.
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
            // Collapses labels left over from an earlier, longer update; it also runs when the
            // array is invalid or empty, which hides every label.
            me.HideBoardStatusLabels(stat_i);
        }

        // 基板状態表示ラベル要素返却
        private Label GetBoardStatusLabel(int i)
        {
            Label target = null;

            // At most one label is added per call, so i may exceed the current count by at most
            // one; the callback asks for indexes in order from 0, which keeps that true. New
            // labels take the DiagnosisBoardStatusLabelStyle resource.
            if (i >= spBoardStatus.Children.Count)
            {
                Label new_lb = new Label();
                new_lb.Style = (Style)Application.Current.FindResource("DiagnosisBoardStatusLabelStyle");
                spBoardStatus.Children.Add(new_lb);
            }
            target = (Label)spBoardStatus.Children[i];

            // A label collapsed by an earlier update is made visible again before it is reused.
            if (target.Visibility != Visibility.Visible)
                target.Visibility = Visibility.Visible;
            return target;
        }

        // 基板状態表示ラベル非表示化
        private void HideBoardStatusLabels(int over)
        {
            // Starts at over, the first unused index; labels are collapsed rather than removed so
            // that GetBoardStatusLabel can reuse them.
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
            // NG and ALL_REQ show red and WARNING shows yellow; any other status, including
            // DIAG_OK, uses the application's brushForeground resource.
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
