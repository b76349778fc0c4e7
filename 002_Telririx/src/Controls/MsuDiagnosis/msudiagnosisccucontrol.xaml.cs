/*
 * Lists a CCU's serial number, firmware version and operating hours, and shows one coloured line
 * per board with a problem. The constructor binds the three text labels and the BoardStatus
 * property one-way to the camera's entry in Cna.CnaValueArray. Each change of the diagnosis status
 * array runs OnBoardStatusChanged. That method writes labels in order through GetBoardStatusLabel,
 * which reuses or creates labels in spBoardStatus, and then collapses the leftovers with
 * HideBoardStatusLabels. The static m_diag table chooses special texts for some board positions
 * and detail bits.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuDiagnosis
{
    /// <summary>
    /// MsuDiagnosisCCUControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuDiagnosisCCUControl : UserControl
    {

        public Cnalib Cna
        {
            get;
            internal set;
        }

        public int PanelCameraNo
        {
            get;
            internal set;
        }

        /// <summary>
        /// These getters return the label text shown at the moment; each Content must not be null,
        /// as ToString is called on it.
        /// </summary>
        public string SerNoData
        {
            get
            {
                return SerNo.Content.ToString();
            }
        }
        public string FirmwareData
        {
            get
            {
                return Firmware.Content.ToString();
            }
        }
        public string OperationHoursData
        {
            get
            {
                return OperationHours.Content.ToString();
            }
        }

        public MsuDiagnosisCCUControl( Cnalib cna, int cameraNo )
            :base()
        {
            InitializeComponent();

            Cna = cna;
            PanelCameraNo = cameraNo;

            // Existing Content bindings are cleared so that only the bindings made below remain;
            // for a negative camera number the three labels stay unbound.
            if( BindingOperations.IsDataBound(SerNo, ContentProperty) == true )
            {
                BindingOperations.ClearBinding( SerNo, ContentProperty );
            }

            if( BindingOperations.IsDataBound(Firmware, ContentProperty) == true )
            {
                BindingOperations.ClearBinding( Firmware, ContentProperty );
            }

            if( BindingOperations.IsDataBound(OperationHours, ContentProperty) == true )
            {
                BindingOperations.ClearBinding( OperationHours, ContentProperty );
            }


            if( PanelCameraNo >= 0 )
            {
                Binding systemSerialNoBind = new Binding("CcuSystemSerialNo");
                systemSerialNoBind.Source = Cna.CnaValueArray[PanelCameraNo];
                systemSerialNoBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(SerNo, ContentControl.ContentProperty, systemSerialNoBind);
            
                Binding systemSoftVersionBind = new Binding("CcuSystemSoftVersion");
                systemSoftVersionBind.Source = Cna.CnaValueArray[PanelCameraNo];
                systemSoftVersionBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Firmware, ContentControl.ContentProperty, systemSoftVersionBind);

                // Operating hours pass through CnaIntValueToOperationHoursConverter before
                // display, while serial number and firmware are shown as bound.
                Binding ccuOperationHoursBind = new Binding("CcuOperaitonHours");
                ccuOperationHoursBind.Source = Cna.CnaValueArray[PanelCameraNo];
                ccuOperationHoursBind.Mode = BindingMode.OneWay;
                ccuOperationHoursBind.Converter = new CnaIntValueToOperationHoursConverter();
                BindingOperations.SetBinding(OperationHours, ContentControl.ContentProperty, ccuOperationHoursBind);

                // Binding CcuDiagnosisStatus to BoardStatus is what makes the board list update,
                // since the list is built only in the property's change callback.
                Binding bind = new Binding("CcuDiagnosisStatus");
                bind.Source = Cna.CnaValueArray[PanelCameraNo];
                bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BoardStatusProperty, bind);

            }

        }

        /// <summary>
        /// Holds the per-board diagnosis array; each change rebuilds the visible board status
        /// lines.
        /// </summary>
        public static readonly DependencyProperty BoardStatusProperty
                   = DependencyProperty.Register("BoardStatus", typeof(CnaDiagnosisStatusArrayValue), typeof(MsuDiagnosisCCUControl), new PropertyMetadata(new PropertyChangedCallback(OnBoardStatusChanged)));

        /// <summary>
        /// Each entry gives a board position (m_value), a detail bit mask (m_mask), the label text,
        /// and whether the status text is appended (m_status). The order matters, because matched
        /// bits are cleared as the table is walked. The array is static, so every instance shares
        /// it.
        /// </summary>
        public static SpecialBoardStatusData[] m_diag = {
            new SpecialBoardStatusData{ m_value = 12, m_status = true, m_mask = 0,  m_label = "RX Level:"},
            new SpecialBoardStatusData{ m_value = 12, m_status = true, m_mask = 1,  m_label = "RX Level:"},
            new SpecialBoardStatusData{ m_value = 12, m_status = true, m_mask = 40, m_label = "SDI:"},
            new SpecialBoardStatusData{ m_value = 47, m_status = true, m_mask = 16, m_label = "RX Reflection:\n"},
        };


        private static void OnBoardStatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuDiagnosisCCUControl obj_this = (MsuDiagnosisCCUControl)obj;

            CnaDiagnosisStatusArrayValue val = (CnaDiagnosisStatusArrayValue)obj.GetValue(BoardStatusProperty);

            int labelNo = 0;
            // An invalid, null or empty array leaves labelNo at 0, so the final call collapses
            // every line.
            if( val.m_valid && val.m_value != null && val.m_value.Count() > 0 )
            {
                ByteToCcuBoardNameConverter convB2B = new ByteToCcuBoardNameConverter();
                DiagnosisStatusToStringConverter convS = new DiagnosisStatusToStringConverter();
                if( val.m_value.Count() > 0 )
                {
                    // If the first entry is DIAG_OK, a single line with the name for board byte 0
                    // and the OK text is shown, and the other entries are not examined.
                    if( val.m_value[0].m_status == DiagnosisStatus.DIAG_OK )
                    {
                        Label l = obj_this.GetBoardStatusLabel(labelNo++);
                        l.Content = (string)convB2B.Convert((byte)0, null, null, null) + string.Format(" {0}", convS.Convert(DiagnosisStatus.DIAG_OK,null,null,null)); 
                        l.Foreground = obj_this.BoardStatusForeground(DiagnosisStatus.DIAG_OK);
                    }
                    else
                    {

                        for( int i = 0; i < val.m_value.Count(); i++ )
                        {
                            // Only NG, ALL_REQ and WARNING entries produce lines; any other status
                            // adds nothing.
                            if( val.m_value[i].m_status == DiagnosisStatus.DIAG_NG ||
                                val.m_value[i].m_status == DiagnosisStatus.DIAG_ALL_REQ ||
                                val.m_value[i].m_status == DiagnosisStatus.DIAG_WARNING )
                            {
                                // Position 15 with NG is treated as a cable fault. Bit 0x01 of
                                // m_detail means Open and bit 0x02 means Short, and Open is tested
                                // first, so a detail of 3 shows " Open". A WARNING at position 15
                                // goes to the general path below.
                                bool isCable = (i == 15) && (val.m_value[i].m_status == DiagnosisStatus.DIAG_NG);
                                bool isOpen = (i == 15) && (val.m_value[i].m_status == DiagnosisStatus.DIAG_NG) && ((val.m_value[i].m_detail & 0x01) != 0);
                                bool isShort = (i == 15) && (val.m_value[i].m_status == DiagnosisStatus.DIAG_NG) && ((val.m_value[i].m_detail & 0x02) != 0);

                                if(isCable)
                                {
                                    Label l = obj_this.GetBoardStatusLabel(labelNo++);
                                    l.Foreground = obj_this.BoardStatusForeground(val.m_value[i].m_status);

                                    l.Content = "Cable:";
                                    if( isOpen == true )
                                    {
                                        l.Content = l.Content.ToString() + " Open";
                                    }
                                    else if( isShort == true )
                                    {
                                        l.Content = l.Content.ToString() + " Short";
                                    }
                                    else
                                    {
                                        // With neither bit set, the cable line falls back to the
                                        // status text.
                                        l.Content = l.Content.ToString() + string.Format(" {0}", convS.Convert(val.m_value[i].m_status,null,null,null)); 
                                    }
                                }
                                else
                                {
                                    // st is a working copy of the detail byte; bits are cleared
                                    // from it as m_diag entries match, so later entries see only
                                    // the bits still set.
                                    bool isSpecial = false;
                                    byte st = val.m_value[i].m_detail;
                                    foreach( var item in m_diag )
                                    {
                                        if( item.m_value == i )
                                        {
                                            // An entry matches when it shares a bit with st, or
                                            // when st and the mask are both zero, so a zero-mask
                                            // entry matches only a zero detail. Position 12
                                            // traced: detail 0 matches the mask-0 entry only.
                                            // Detail 41 skips it, matches mask 1 ("RX Level:", st
                                            // becomes 40), then matches mask 40 ("SDI:", st
                                            // becomes 0), which gives two lines.
                                            if( ((st & item.m_mask) != 0) || ((st+item.m_mask) == 0) )
                                            {
                                                Label l = obj_this.GetBoardStatusLabel(labelNo++);
                                                l.Foreground = obj_this.BoardStatusForeground(val.m_value[i].m_status);
                                                l.Content = item.m_label;
                                                if( item.m_status == true )
                                                {
                                                    l.Content = l.Content.ToString() + string.Format(" {0}", convS.Convert(val.m_value[i].m_status,null,null,null)); 
                                                }
                                                // XOR clears the matched bits, since each of them
                                                // was set in st, so those bits are not counted again
                                                // by a later entry.
                                                st = (byte)(st ^ item.m_mask);
                                                isSpecial = true;
                                            }
                                        }
                                    }
                                    // When no table entry matched, the line uses the board name
                                    // for position i, converted as a byte, plus the status text.
                                    if( isSpecial == false )
                                    {
                                        Label l = obj_this.GetBoardStatusLabel(labelNo++);
                                        l.Foreground = obj_this.BoardStatusForeground(val.m_value[i].m_status);
                                        l.Content = (string)convB2B.Convert((byte)i, null, null, null);
                                        l.Content = l.Content.ToString() + string.Format(" {0}", convS.Convert(val.m_value[i].m_status,null,null,null)); 
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Runs on every path, so lines left from an earlier, longer list are collapsed.
            obj_this.HideBoardStatusLabels(labelNo);
        }

        //
        // Label (描画項目)を返します。
        // i にて指定したインデックスが無ければ生成し、表示を有効にして返します。
        Label GetBoardStatusLabel(int i)
        {
            Label retval = null;
            // Callers pass consecutive indices from 0, so i is at most Children.Count and adding
            // one label is enough for Children[i] to exist.
            if( i >= spBoardStatus.Children.Count )
            {
                //
                // 今まで作ってなかったので、新規で作る。
                //
                Label l = new Label();
                // New labels take the application resource style DiagnosisBoardStatusLabelStyle;
                // FindResource throws if that key is missing.
                l.Style = (Style)Application.Current.FindResource("DiagnosisBoardStatusLabelStyle");
                spBoardStatus.Children.Add(l);
            }

            // Labels are reused by position; a label collapsed earlier is made visible again here
            // before its content is overwritten.
            retval = (Label)spBoardStatus.Children[i];
            if( retval.Visibility != Visibility.Visible )
            {
                //
                // 無効になっていたら、ここを使用できるように
                // 設定しておく。
                //
                retval.Visibility = Visibility.Visible;
            }

            return retval;
        }

        //
        // 引数に指定したインデックスのラベルから
        // 最大値 (spBoardStatus.Children.Count-1)のラベルに
        // Visibility.Collapsedを設定する。
        void HideBoardStatusLabels(int over)
        {
            // Labels are collapsed, not removed, so later updates can reuse them through
            // GetBoardStatusLabel.
            for( int i = over; i < spBoardStatus.Children.Count; i++ )
            {
                Label l = (Label)spBoardStatus.Children[i];
                if( l.Visibility == Visibility.Visible )
                {
                    l.Visibility = Visibility.Collapsed;
                }
            }
        }

        //
        // DiagnosisStatus から色を決める。
        //
        Brush BoardStatusForeground(DiagnosisStatus stat)
        {
            Brush  retVal = null;

            // NG and ALL_REQ give red and WARNING gives yellow; every other status uses the
            // application's brushForeground resource.
            switch( stat )
            {
                case DiagnosisStatus.DIAG_NG:
                case DiagnosisStatus.DIAG_ALL_REQ:
                    retVal = Brushes.Red;
                    break;
                case DiagnosisStatus.DIAG_WARNING:
                    retVal = Brushes.Yellow;
                    break;
                default:
                    retVal = (Brush)Application.Current.FindResource("brushForeground");
                    break;
            }
            return retVal;
        }
    }
}
