/*
 * Keeps per-camera call and tally indicators and other values on one dispatcher thread. It builds
 * one DispatcherTimer per indicator plus one more on that dispatcher, sizes the per-file name and
 * status arrays, and routes the four indicator setters through one helper. That helper stores the
 * flag, restarts or cancels the indicator's timer and raises a change notification. The timers are
 * created stopped and run only after a true has been set. A BPU disconnect is handled by writing
 * each BPU reading back through its own property setter, so listeners see it through the same
 * notification path as an ordinary update.
 */
using System;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class CnaValue
    {
        /// <summary>XML保存時の拡張機種コード</summary>
        [XmlElement]
        public short m_extModelCode;
        /// <summary>XML保存時のカメラ番号</summary>
        [XmlElement]
        public int m_cameraNumber;

        private bool m_call;
        private bool m_tallyR;
        private bool m_tallyG;
        private bool m_tallyY;
        private DispatcherTimer m_callTimer;
        private DispatcherTimer m_tallyRTimer;
        private DispatcherTimer m_tallyGTimer;
        private DispatcherTimer m_tallyYTimer;

        public CnaValue(Dispatcher dispatcher)
        {
            // A null argument falls back to the dispatcher of the constructing thread. The timers
            // are then tied to whatever thread built this object, and their ticks fire only while
            // that thread processes its dispatcher queue.
            dispatcher = dispatcher ?? Dispatcher.CurrentDispatcher;
            m_callTimer = NewTimer(dispatcher, Cnalib.CALL_INTERVAL_TIME, Call_Tick);
            m_tallyRTimer = NewTimer(dispatcher, Cnalib.TALLY_INTERVAL_TIME, TallyR_Tick);
            m_tallyGTimer = NewTimer(dispatcher, Cnalib.TALLY_INTERVAL_TIME, TallyG_Tick);
            m_tallyYTimer = NewTimer(dispatcher, Cnalib.TALLY_INTERVAL_TIME, TallyY_Tick);
            m_standardTimer = NewTimer(dispatcher, Cnalib.CALL_INTERVAL_TIME, StandardfileRecalledNo_Tick);
            // Each array is sized to its Cnalib maximum. Its elements start at their default
            // values until something assigns them.
            m_bars_character = new CnaStringValue[Cnalib.BARS_CHAR_MAX_ROW];
            m_converter_file_name = new CnaStringValue[Cnalib.CONVERTER_FILE_MAX_COUNT];
            m_converter_file_status = new CnaBoolValue[Cnalib.CONVERTER_FILE_MAX_COUNT];
            m_converter_file_store_status.m_value = new byte[Cnalib.CONVERTER_FILE_MAX_COUNT];
            m_hdr_user_gamma_d_range_name = new CnaStringValue[Cnalib.HDR_UESR_GAMMA_FILE_MAX_COUNT];
            m_hdr_user_gamma_file_name = new CnaStringValue[Cnalib.HDR_UESR_GAMMA_FILE_MAX_COUNT];
            m_hdr_user_gamma_oetf_name = new CnaStringValue[Cnalib.HDR_UESR_GAMMA_FILE_MAX_COUNT];
            m_lens_file_name = new CnaStringValue[Cnalib.LENS_FILE_MAX_COUNT];
            m_sr_live_metadata_file_name = new CnaStringValue[Cnalib.SR_LIVE_METADATA_FILE_MAX_COUNT];
            m_sr_live_metadata_file_status = new CnaBoolValue[Cnalib.SR_LIVE_METADATA_FILE_MAX_COUNT];
            m_sr_live_metadata_file_store_exec_status.m_value = new byte[Cnalib.SR_LIVE_METADATA_FILE_MAX_COUNT];
            m_sr_live_metadata_file_recall_exec_status.m_value = new byte[Cnalib.SR_LIVE_METADATA_FILE_MAX_COUNT];
            m_user_gamma_file_name = new CnaStringValue[Cnalib.UESR_GAMMA_FILE_MAX_COUNT];
        }

        private static DispatcherTimer NewTimer(Dispatcher dispatcher, int msec, EventHandler tick)
        {
            // The timer is returned with its interval and handler set but not started. Nothing
            // here starts it except SetIndicator, and only for the four indicator timers.
            DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Normal, dispatcher);
            timer.Interval = TimeSpan.FromMilliseconds(msec);
            timer.Tick += tick;
            return timer;
        }

        // コール・タリーは受信のたびに表示し、一定時間受信がなければ消す
        private bool SetIndicator(ref bool field, bool value, DispatcherTimer timer, string name)
        {
            field = value;
            // Stopping before the possible Start resets the countdown. If the interval were 1000
            // ms and a true arrived every 500 ms, the timer would never elapse and no tick would
            // fire. A false cancels any pending tick outright.
            timer.Stop();
            if (value)
            {
                timer.Start();
            }
            NotifyChanged(name);
            return value;
        }

        [XmlIgnore]
        public bool Call { get { return m_call; } set { SetIndicator(ref m_call, value, m_callTimer, "Call"); } }
        [XmlIgnore]
        public bool TallyR { get { return m_tallyR; } set { SetIndicator(ref m_tallyR, value, m_tallyRTimer, "TallyR"); } }
        [XmlIgnore]
        public bool TallyG { get { return m_tallyG; } set { SetIndicator(ref m_tallyG, value, m_tallyGTimer, "TallyG"); } }
        [XmlIgnore]
        public bool TallyY { get { return m_tallyY; } set { SetIndicator(ref m_tallyY, value, m_tallyYTimer, "TallyY"); } }

        //--- BPU切断で無効化する項目を一括で実施する ---
        protected void InvalidateBPUDisconnect(bool on_off)
        {
            // Only the disconnect case (false) does anything. Each reading is replaced by
            // Valid(false) of its current value through its setter, so each one also gets its
            // m_fource flag flipped and its own change notification.
            if (!on_off)
            {
                this.BpuSentOpticalLevel = BpuSentOpticalLevel.Valid(false);
                this.BpuRcvOpticalLevel = BpuRcvOpticalLevel.Valid(false);
                this.BpuCcuReflectionLevel = BpuCcuReflectionLevel.Valid(false);
                this.BpuChuReflectionLevel = BpuChuReflectionLevel.Valid(false);
                this.BpuCableDiagnosisStatus = BpuCableDiagnosisStatus.Valid(false);
                this.BpuDiagnosisStatus = BpuDiagnosisStatus.Valid(false);
                this.BpuSystemSerialNo = BpuSystemSerialNo.Valid(false);
                this.BpuSystemSoftVersion = BpuSystemSoftVersion.Valid(false);
                this.BpuOperaitonHours = BpuOperaitonHours.Valid(false);
                this.BpuName = BpuName.Valid(false);
            }
        }
    }
}
