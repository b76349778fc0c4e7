/*
 * Holds a slice of the CnaValue state as change-notifying properties: BPU multi-format output
 * results 14 to 32, VF display and indicator flags, BPU identity and running data, optical and
 * reflection level meters, and focus readings. Every setter runs the same steps: it copies m_valid
 * from the incoming value, inverts the stored m_fource flag, copies m_value, and only then calls
 * NotifyChanged with the property's name. The backing field is updated in place and is never
 * replaced by the incoming object. XmlIgnore keeps every property here out of XmlSerializer output
 * except BpuName, which is written as an element.
 */
using System.ComponentModel;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>
    /// CNA値の格納クラス
    /// </summary>
    public partial class CnaValue: INotifyPropertyChanged
    {
        /// <summary>
        /// 出力14_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput14CurrentFormat
        {
            // The getter does not look at m_valid, so a reader gets whatever m_value was last
            // copied in even when the entry is marked invalid; checking validity is up to the
            // caller.
            get { return this.m_bpu_mf_output14_cur_format; }
            set
            {
                // Only m_valid, m_fource and m_value are touched, so any other state the backing
                // object carries survives the assignment unchanged.
                this.m_bpu_mf_output14_cur_format.m_valid = value.m_valid;
                // m_fource is inverted from its own previous state and never taken from value.
                // Starting from false it becomes true after this set and false after the next, so
                // two sets carrying identical m_valid and m_value still leave the field differing
                // in this flag.
                this.m_bpu_mf_output14_cur_format.m_fource = !(this.m_bpu_mf_output14_cur_format.m_fource);
                this.m_bpu_mf_output14_cur_format.m_value = value.m_value;
                // The notification comes after all three fields are written, so a handler that
                // reads the property back sees the new validity, flag and value together. The
                // literal must stay equal to the property name, or listeners keyed on the name
                // will not match it.
                NotifyChanged("BpuMfOutput14CurrentFormat");
            }
        }
        /// <summary>
        /// 出力15_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput15CurrentFormat
        {
            // Reads back the last state copied in by the setter, with no validity test.
            get { return this.m_bpu_mf_output15_cur_format; }
            set
            {
                this.m_bpu_mf_output15_cur_format.m_valid = value.m_valid;
                // Each of outputs 14 to 32 keeps its own m_fource, so toggling output 15 leaves
                // the flags of the other outputs as they were.
                this.m_bpu_mf_output15_cur_format.m_fource = !(this.m_bpu_mf_output15_cur_format.m_fource);
                this.m_bpu_mf_output15_cur_format.m_value = value.m_value;
                // No equality check comes before this call, so assigning the same m_valid and
                // m_value again still raises the notification for BpuMfOutput15CurrentFormat.
                NotifyChanged("BpuMfOutput15CurrentFormat");
            }
        }
        /// <summary>
        /// 出力16_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput16CurrentFormat
        {
            // Same read path as the other output results; the getter has no side effects.
            get { return this.m_bpu_mf_output16_cur_format; }
            set
            {
                // value.m_fource is never read. Whatever flag the caller sets on the incoming
                // object has no effect on the stored one.
                this.m_bpu_mf_output16_cur_format.m_valid = value.m_valid;
                this.m_bpu_mf_output16_cur_format.m_fource = !(this.m_bpu_mf_output16_cur_format.m_fource);
                this.m_bpu_mf_output16_cur_format.m_value = value.m_value;
                // The name passed here has to change together with the property name if the
                // property is renamed; nothing ties the two together at compile time.
                NotifyChanged("BpuMfOutput16CurrentFormat");
            }
        }
        /// <summary>
        /// 出力17_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput17CurrentFormat
        {
            // Returns the backing field for output 17 directly.
            get { return this.m_bpu_mf_output17_cur_format; }
            set
            {
                this.m_bpu_mf_output17_cur_format.m_valid = value.m_valid;
                // Assigning the property its own getter result (P = P) still inverts m_fource and
                // notifies, because the copies of m_valid and m_value are self-assignments but the
                // flag step is not.
                this.m_bpu_mf_output17_cur_format.m_fource = !(this.m_bpu_mf_output17_cur_format.m_fource);
                this.m_bpu_mf_output17_cur_format.m_value = value.m_value;
                // Raised once per set, after the flag has flipped.
                NotifyChanged("BpuMfOutput17CurrentFormat");
            }
        }
        /// <summary>
        /// 出力18_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput18CurrentFormat
        {
            // Read path for output 18, identical to the other results.
            get { return this.m_bpu_mf_output18_cur_format; }
            set
            {
                this.m_bpu_mf_output18_cur_format.m_valid = value.m_valid;
                // After an even number of sets m_fource is back at its starting value; after an
                // odd number it is inverted. For example, three sets starting from false leave it
                // true.
                this.m_bpu_mf_output18_cur_format.m_fource = !(this.m_bpu_mf_output18_cur_format.m_fource);
                this.m_bpu_mf_output18_cur_format.m_value = value.m_value;
                // The three writes above are separate statements with no lock, so a reader on
                // another thread could observe them half done before this notification.
                NotifyChanged("BpuMfOutput18CurrentFormat");
            }
        }
        /// <summary>
        /// 出力19_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput19CurrentFormat
        {
            // Returns the stored state for output 19.
            get { return this.m_bpu_mf_output19_cur_format; }
            set
            {
                // The order here is validity, flag, value; handlers only run afterwards, so the
                // intermediate order is not visible to them.
                this.m_bpu_mf_output19_cur_format.m_valid = value.m_valid;
                this.m_bpu_mf_output19_cur_format.m_fource = !(this.m_bpu_mf_output19_cur_format.m_fource);
                this.m_bpu_mf_output19_cur_format.m_value = value.m_value;
                // Notifies under the output-19 name only; no other output property is announced.
                NotifyChanged("BpuMfOutput19CurrentFormat");
            }
        }
        /// <summary>
        /// 出力20_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput20CurrentFormat
        {
            // Read path for output 20.
            get { return this.m_bpu_mf_output20_cur_format; }
            set
            {
                this.m_bpu_mf_output20_cur_format.m_valid = value.m_valid;
                // The flag flip happens whether or not m_valid or m_value change, so it changes on
                // every assignment.
                this.m_bpu_mf_output20_cur_format.m_fource = !(this.m_bpu_mf_output20_cur_format.m_fource);
                this.m_bpu_mf_output20_cur_format.m_value = value.m_value;
                // The output-20 listeners are told after the write completes.
                NotifyChanged("BpuMfOutput20CurrentFormat");
            }
        }
        /// <summary>
        /// 出力21_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput21CurrentFormat
        {
            // Returns the output-21 backing field.
            get { return this.m_bpu_mf_output21_cur_format; }
            set
            {
                this.m_bpu_mf_output21_cur_format.m_valid = value.m_valid;
                // Output 21 flips only its own m_fource; the flags of outputs 14 to 32 are
                // independent of each other.
                this.m_bpu_mf_output21_cur_format.m_fource = !(this.m_bpu_mf_output21_cur_format.m_fource);
                this.m_bpu_mf_output21_cur_format.m_value = value.m_value;
                // Raised unconditionally at the end of the setter.
                NotifyChanged("BpuMfOutput21CurrentFormat");
            }
        }
        /// <summary>
        /// 出力22_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput22CurrentFormat
        {
            // Output-22 read path; no validity test.
            get { return this.m_bpu_mf_output22_cur_format; }
            set
            {
                this.m_bpu_mf_output22_cur_format.m_valid = value.m_valid;
                // The caller's value.m_fource is ignored here as in every setter of this file.
                this.m_bpu_mf_output22_cur_format.m_fource = !(this.m_bpu_mf_output22_cur_format.m_fource);
                this.m_bpu_mf_output22_cur_format.m_value = value.m_value;
                // The literal matches the property name BpuMfOutput22CurrentFormat exactly.
                NotifyChanged("BpuMfOutput22CurrentFormat");
            }
        }
        /// <summary>
        /// 出力23_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput23CurrentFormat
        {
            // Returns the output-23 field.
            get { return this.m_bpu_mf_output23_cur_format; }
            set
            {
                this.m_bpu_mf_output23_cur_format.m_valid = value.m_valid;
                // Same toggle as the other results: false becomes true, true becomes false.
                this.m_bpu_mf_output23_cur_format.m_fource = !(this.m_bpu_mf_output23_cur_format.m_fource);
                this.m_bpu_mf_output23_cur_format.m_value = value.m_value;
                // Called after m_value is copied, so handlers see the new result.
                NotifyChanged("BpuMfOutput23CurrentFormat");
            }
        }
        /// <summary>
        /// 出力24_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput24CurrentFormat
        {
            // Read path for output 24.
            get { return this.m_bpu_mf_output24_cur_format; }
            set
            {
                this.m_bpu_mf_output24_cur_format.m_valid = value.m_valid;
                // The stored flag is inverted independently of what value holds.
                this.m_bpu_mf_output24_cur_format.m_fource = !(this.m_bpu_mf_output24_cur_format.m_fource);
                this.m_bpu_mf_output24_cur_format.m_value = value.m_value;
                // Output-24 listeners are told once per assignment.
                NotifyChanged("BpuMfOutput24CurrentFormat");
            }
        }
        /// <summary>
        /// 出力25_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput25CurrentFormat
        {
            // Returns the output-25 backing field.
            get { return this.m_bpu_mf_output25_cur_format; }
            set
            {
                // m_valid is copied as given; a value marked invalid still has its m_value copied
                // on the following lines.
                this.m_bpu_mf_output25_cur_format.m_valid = value.m_valid;
                this.m_bpu_mf_output25_cur_format.m_fource = !(this.m_bpu_mf_output25_cur_format.m_fource);
                this.m_bpu_mf_output25_cur_format.m_value = value.m_value;
                // Notification follows the three writes.
                NotifyChanged("BpuMfOutput25CurrentFormat");
            }
        }
        /// <summary>
        /// 出力26_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput26CurrentFormat
        {
            // Output-26 read path.
            get { return this.m_bpu_mf_output26_cur_format; }
            set
            {
                this.m_bpu_mf_output26_cur_format.m_valid = value.m_valid;
                // Repeated identical sets keep alternating this flag.
                this.m_bpu_mf_output26_cur_format.m_fource = !(this.m_bpu_mf_output26_cur_format.m_fource);
                this.m_bpu_mf_output26_cur_format.m_value = value.m_value;
                // Raised even when nothing but the flag changed.
                NotifyChanged("BpuMfOutput26CurrentFormat");
            }
        }
        /// <summary>
        /// 出力27_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput27CurrentFormat
        {
            // Returns the output-27 field.
            get { return this.m_bpu_mf_output27_cur_format; }
            set
            {
                this.m_bpu_mf_output27_cur_format.m_valid = value.m_valid;
                // Flag flip for output 27 only.
                this.m_bpu_mf_output27_cur_format.m_fource = !(this.m_bpu_mf_output27_cur_format.m_fource);
                this.m_bpu_mf_output27_cur_format.m_value = value.m_value;
                // Must stay in step with the property name.
                NotifyChanged("BpuMfOutput27CurrentFormat");
            }
        }
        /// <summary>
        /// 出力28_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput28CurrentFormat
        {
            // Output-28 read path.
            get { return this.m_bpu_mf_output28_cur_format; }
            set
            {
                this.m_bpu_mf_output28_cur_format.m_valid = value.m_valid;
                // Inverted on every set, regardless of the incoming data.
                this.m_bpu_mf_output28_cur_format.m_fource = !(this.m_bpu_mf_output28_cur_format.m_fource);
                this.m_bpu_mf_output28_cur_format.m_value = value.m_value;
                // Listeners of output 28 are told after the copy.
                NotifyChanged("BpuMfOutput28CurrentFormat");
            }
        }
        /// <summary>
        /// 出力29_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput29CurrentFormat
        {
            // Returns the output-29 field without a validity test.
            get { return this.m_bpu_mf_output29_cur_format; }
            set
            {
                this.m_bpu_mf_output29_cur_format.m_valid = value.m_valid;
                // The flag is taken from the stored field, not from value.
                this.m_bpu_mf_output29_cur_format.m_fource = !(this.m_bpu_mf_output29_cur_format.m_fource);
                this.m_bpu_mf_output29_cur_format.m_value = value.m_value;
                // Notification for output 29 only.
                NotifyChanged("BpuMfOutput29CurrentFormat");
            }
        }
        /// <summary>
        /// 出力30_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput30CurrentFormat
        {
            // Output-30 read path.
            get { return this.m_bpu_mf_output30_cur_format; }
            set
            {
                this.m_bpu_mf_output30_cur_format.m_valid = value.m_valid;
                // Two sets return m_fource to where it started.
                this.m_bpu_mf_output30_cur_format.m_fource = !(this.m_bpu_mf_output30_cur_format.m_fource);
                this.m_bpu_mf_output30_cur_format.m_value = value.m_value;
                // Raised after all fields are written.
                NotifyChanged("BpuMfOutput30CurrentFormat");
            }
        }
        /// <summary>
        /// 出力31_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput31CurrentFormat
        {
            // Returns the output-31 field.
            get { return this.m_bpu_mf_output31_cur_format; }
            set
            {
                this.m_bpu_mf_output31_cur_format.m_valid = value.m_valid;
                // Same toggle as the neighbouring outputs.
                this.m_bpu_mf_output31_cur_format.m_fource = !(this.m_bpu_mf_output31_cur_format.m_fource);
                this.m_bpu_mf_output31_cur_format.m_value = value.m_value;
                // Name literal matches BpuMfOutput31CurrentFormat.
                NotifyChanged("BpuMfOutput31CurrentFormat");
            }
        }
        /// <summary>
        /// 出力32_結果
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput32CurrentFormat
        {
            // Output 32 is the last of the result properties in this file; its getter works like
            // the others.
            get { return this.m_bpu_mf_output32_cur_format; }
            set
            {
                this.m_bpu_mf_output32_cur_format.m_valid = value.m_valid;
                // Toggle for output 32, independent of outputs 14 to 31.
                this.m_bpu_mf_output32_cur_format.m_fource = !(this.m_bpu_mf_output32_cur_format.m_fource);
                this.m_bpu_mf_output32_cur_format.m_value = value.m_value;
                // Notification after the copy, as in every setter here.
                NotifyChanged("BpuMfOutput32CurrentFormat");
            }
        }
        /// <summary>
        /// エクステンダ状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispExtender
        {
            // The VF display group from here on uses CnaBoolValue backing fields; the getter and
            // setter steps are the same as for the output results.
            get { return this.m_op_vfdisp_extender; }
            set
            {
                this.m_op_vfdisp_extender.m_valid = value.m_valid;
                // The extender display flag flips its m_fource on each set, whatever the incoming
                // boolean is.
                this.m_op_vfdisp_extender.m_fource = !(this.m_op_vfdisp_extender.m_fource);
                this.m_op_vfdisp_extender.m_value = value.m_value;
                // Raised even when the on/off state did not change.
                NotifyChanged("OpVfDispExtender");
            }
        }
        /// <summary>
        /// ズーム状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispZoom
        {
            // Returns the zoom display state as last copied in.
            get { return this.m_op_vfdisp_zoom; }
            set
            {
                this.m_op_vfdisp_zoom.m_valid = value.m_valid;
                // Stored flag toggled; value.m_fource ignored.
                this.m_op_vfdisp_zoom.m_fource = !(this.m_op_vfdisp_zoom.m_fource);
                this.m_op_vfdisp_zoom.m_value = value.m_value;
                // Notification follows the copy of m_value.
                NotifyChanged("OpVfDispZoom");
            }
        }
        /// <summary>
        /// ズームディスプレイ表示
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispZoomDisp
        {
            // The zoom display indication has its own field, separate from OpVfDispZoom; setting
            // one does not touch the other.
            get { return this.m_op_vfdisp_zoom_disp; }
            set
            {
                this.m_op_vfdisp_zoom_disp.m_valid = value.m_valid;
                // Toggle for m_op_vfdisp_zoom_disp only.
                this.m_op_vfdisp_zoom_disp.m_fource = !(this.m_op_vfdisp_zoom_disp.m_fource);
                this.m_op_vfdisp_zoom_disp.m_value = value.m_value;
                // Listeners keyed on "OpVfDispZoomDisp" are told; "OpVfDispZoom" listeners are
                // not.
                NotifyChanged("OpVfDispZoomDisp");
            }
        }
        /// <summary>
        /// フォーカス状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispFocus
        {
            // Returns the focus display state.
            get { return this.m_op_vfdisp_focus; }
            set
            {
                this.m_op_vfdisp_focus.m_valid = value.m_valid;
                // Flips on every assignment.
                this.m_op_vfdisp_focus.m_fource = !(this.m_op_vfdisp_focus.m_fource);
                this.m_op_vfdisp_focus.m_value = value.m_value;
                // Raised after the three writes.
                NotifyChanged("OpVfDispFocus");
            }
        }
        /// <summary>
        /// ND表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispND
        {
            // The VF-display ND flag has its own backing field, separate from m_op_ind_nd behind
            // OpIndNd, even though both carry the same summary; the two are not synchronised here.
            get { return this.m_op_vfdisp_nd; }
            set
            {
                this.m_op_vfdisp_nd.m_valid = value.m_valid;
                // Toggle for the VF-display ND field only.
                this.m_op_vfdisp_nd.m_fource = !(this.m_op_vfdisp_nd.m_fource);
                this.m_op_vfdisp_nd.m_value = value.m_value;
                // Notifies "OpVfDispND" only, not "OpIndNd".
                NotifyChanged("OpVfDispND");
            }
        }
        /// <summary>
        /// CC表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispCC
        {
            // The VF-display CC flag is separate from OpIndCc and its m_op_ind_cc field.
            get { return this.m_op_vfdisp_cc; }
            set
            {
                this.m_op_vfdisp_cc.m_valid = value.m_valid;
                // Stored flag inverted on each set.
                this.m_op_vfdisp_cc.m_fource = !(this.m_op_vfdisp_cc.m_fource);
                this.m_op_vfdisp_cc.m_value = value.m_value;
                // Only this property's name is announced.
                NotifyChanged("OpVfDispCC");
            }
        }
        /// <summary>
        /// 5600K表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDisp5600K
        {
            // Separate from OpInd5600K; both exist with their own fields.
            get { return this.m_op_vfdisp_5600k; }
            set
            {
                this.m_op_vfdisp_5600k.m_valid = value.m_valid;
                // Toggle independent of the incoming flag.
                this.m_op_vfdisp_5600k.m_fource = !(this.m_op_vfdisp_5600k.m_fource);
                this.m_op_vfdisp_5600k.m_value = value.m_value;
                // Raised after the copy.
                NotifyChanged("OpVfDisp5600K");
            }
        }
        /// <summary>
        /// IRIS表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispIris
        {
            // Returns the iris display flag as last copied in.
            get { return this.m_op_vfdisp_iris; }
            set
            {
                this.m_op_vfdisp_iris.m_valid = value.m_valid;
                // Flips on every set.
                this.m_op_vfdisp_iris.m_fource = !(this.m_op_vfdisp_iris.m_fource);
                this.m_op_vfdisp_iris.m_value = value.m_value;
                // Notification for the iris display flag.
                NotifyChanged("OpVfDispIris");
            }
        }
        /// <summary>
        /// WHITE表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispWhite
        {
            // The VF-display white flag is distinct from OpIndWhite and m_op_ind_white.
            get { return this.m_op_vfdisp_white; }
            set
            {
                this.m_op_vfdisp_white.m_valid = value.m_valid;
                // Toggle for m_op_vfdisp_white only.
                this.m_op_vfdisp_white.m_fource = !(this.m_op_vfdisp_white.m_fource);
                this.m_op_vfdisp_white.m_value = value.m_value;
                // Only "OpVfDispWhite" is announced.
                NotifyChanged("OpVfDispWhite");
            }
        }
        /// <summary>
        /// デジタルエクステンダ表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispDigitalExtender
        {
            // The digital extender display has its own field, separate from OpVfDispExtender and
            // OpIndExtender.
            get { return this.m_op_vfdisp_digital_extender; }
            set
            {
                this.m_op_vfdisp_digital_extender.m_valid = value.m_valid;
                // Inverted on each assignment.
                this.m_op_vfdisp_digital_extender.m_fource = !(this.m_op_vfdisp_digital_extender.m_fource);
                this.m_op_vfdisp_digital_extender.m_value = value.m_value;
                // Notification after the three writes.
                NotifyChanged("OpVfDispDigitalExtender");
            }
        }
        /// <summary>
        /// ゲイン表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispGain
        {
            // Separate from OpIndGain; neither property updates the other.
            get { return this.m_op_vfdisp_gain; }
            set
            {
                this.m_op_vfdisp_gain.m_valid = value.m_valid;
                // Stored flag toggled.
                this.m_op_vfdisp_gain.m_fource = !(this.m_op_vfdisp_gain.m_fource);
                this.m_op_vfdisp_gain.m_value = value.m_value;
                // Raised even if the gain flag is unchanged.
                NotifyChanged("OpVfDispGain");
            }
        }
        /// <summary>
        /// シャッター表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispShutter
        {
            // Returns the shutter display flag; OpIndShutter is a separate field.
            get { return this.m_op_vfdisp_shutter; }
            set
            {
                this.m_op_vfdisp_shutter.m_valid = value.m_valid;
                // Toggle on every set.
                this.m_op_vfdisp_shutter.m_fource = !(this.m_op_vfdisp_shutter.m_fource);
                this.m_op_vfdisp_shutter.m_value = value.m_value;
                // Notifies under the VF-display shutter name only.
                NotifyChanged("OpVfDispShutter");
            }
        }
        /// <summary>
        /// バッテリ表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispBattery
        {
            // Returns the battery display flag.
            get { return this.m_op_vfdisp_battery; }
            set
            {
                this.m_op_vfdisp_battery.m_valid = value.m_valid;
                // Flips regardless of the incoming data.
                this.m_op_vfdisp_battery.m_fource = !(this.m_op_vfdisp_battery.m_fource);
                this.m_op_vfdisp_battery.m_value = value.m_value;
                // Raised after all three fields are written.
                NotifyChanged("OpVfDispBattery");
            }
        }
        /// <summary>
        /// リターン表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispReturn
        {
            // Returns the return display flag.
            get { return this.m_op_vfdisp_return; }
            set
            {
                this.m_op_vfdisp_return.m_valid = value.m_valid;
                // Stored flag inverted.
                this.m_op_vfdisp_return.m_fource = !(this.m_op_vfdisp_return.m_fource);
                this.m_op_vfdisp_return.m_value = value.m_value;
                // Notification for "OpVfDispReturn".
                NotifyChanged("OpVfDispReturn");
            }
        }
        /// <summary>
        /// TALK表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpVfDispTalk
        {
            // Returns the TALK display flag.
            get { return this.m_op_vfdisp_talk; }
            set
            {
                this.m_op_vfdisp_talk.m_valid = value.m_valid;
                // Toggle independent of value.m_fource.
                this.m_op_vfdisp_talk.m_fource = !(this.m_op_vfdisp_talk.m_fource);
                this.m_op_vfdisp_talk.m_value = value.m_value;
                // Raised once per assignment.
                NotifyChanged("OpVfDispTalk");
            }
        }
        /// <summary>
        /// CAM/MSGメッセージ番号
        /// </summary>
        [XmlIgnore]
        public CnaByteValue OpVfDispMessage
        {
            // Unlike the boolean display flags around it, this is a CnaByteValue; the setter
            // follows the same three-step copy.
            get { return this.m_op_vfdisp_message; }
            set
            {
                this.m_op_vfdisp_message.m_valid = value.m_valid;
                // Inverted on each set even when the same number is written again.
                this.m_op_vfdisp_message.m_fource = !(this.m_op_vfdisp_message.m_fource);
                this.m_op_vfdisp_message.m_value = value.m_value;
                // Notification after m_value holds the new number.
                NotifyChanged("OpVfDispMessage");
            }
        }
        /// <summary>
        /// ND表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpIndNd
        {
            // The indicator ND flag starts the OpInd group, where each CnaBoolValue flag is
            // followed by an OpIndNorm CnaByteValue with the same suffix; the pair share nothing,
            // and setting one leaves the other unchanged.
            get { return this.m_op_ind_nd; }
            set
            {
                this.m_op_ind_nd.m_valid = value.m_valid;
                // Toggle for m_op_ind_nd only.
                this.m_op_ind_nd.m_fource = !(this.m_op_ind_nd.m_fource);
                this.m_op_ind_nd.m_value = value.m_value;
                // Does not notify "OpIndNormNd".
                NotifyChanged("OpIndNd");
            }
        }
        /// <summary>
        /// Byte-valued partner of OpIndNd with its own backing field m_op_indnorm_nd and its own
        /// notification name.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue OpIndNormNd
        {
            get { return this.m_op_indnorm_nd; }
            set
            {
                this.m_op_indnorm_nd.m_valid = value.m_valid;
                // Flag flips for this byte entry alone.
                this.m_op_indnorm_nd.m_fource = !(this.m_op_indnorm_nd.m_fource);
                this.m_op_indnorm_nd.m_value = value.m_value;
                // Announced under "OpIndNormNd" only.
                NotifyChanged("OpIndNormNd");
            }
        }
        /// <summary>
        /// CC表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpIndCc
        {
            // Indicator CC flag, separate from OpVfDispCC.
            get { return this.m_op_ind_cc; }
            set
            {
                this.m_op_ind_cc.m_valid = value.m_valid;
                // Inverted on every set.
                this.m_op_ind_cc.m_fource = !(this.m_op_ind_cc.m_fource);
                this.m_op_ind_cc.m_value = value.m_value;
                // Notification for the boolean CC indicator only.
                NotifyChanged("OpIndCc");
            }
        }
        /// <summary>
        /// Byte-valued partner of OpIndCc; stored in m_op_indnorm_cc.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue OpIndNormCc
        {
            get { return this.m_op_indnorm_cc; }
            set
            {
                this.m_op_indnorm_cc.m_valid = value.m_valid;
                // Toggle independent of OpIndCc's flag.
                this.m_op_indnorm_cc.m_fource = !(this.m_op_indnorm_cc.m_fource);
                this.m_op_indnorm_cc.m_value = value.m_value;
                // Raised after the copy.
                NotifyChanged("OpIndNormCc");
            }
        }
        /// <summary>
        /// WHITE表示ON/OFF状態/WHITE表示ON/OFF状態（大画面）
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpIndWhite
        {
            // Indicator white flag; the summary names two states but the code keeps a single
            // boolean field.
            get { return this.m_op_ind_white; }
            set
            {
                this.m_op_ind_white.m_valid = value.m_valid;
                // Flag inverted on each set.
                this.m_op_ind_white.m_fource = !(this.m_op_ind_white.m_fource);
                this.m_op_ind_white.m_value = value.m_value;
                // Notifies "OpIndWhite" only.
                NotifyChanged("OpIndWhite");
            }
        }
        /// <summary>
        /// Byte-valued partner of OpIndWhite in m_op_indnorm_white.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue OpIndNormWhite
        {
            get { return this.m_op_indnorm_white; }
            set
            {
                this.m_op_indnorm_white.m_valid = value.m_valid;
                // Flips independently of OpIndWhite.
                this.m_op_indnorm_white.m_fource = !(this.m_op_indnorm_white.m_fource);
                this.m_op_indnorm_white.m_value = value.m_value;
                // Raised after all three writes.
                NotifyChanged("OpIndNormWhite");
            }
        }
        /// <summary>
        /// 5600K表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpInd5600K
        {
            // Indicator 5600K flag, separate from OpVfDisp5600K.
            get { return this.m_op_ind_5600k; }
            set
            {
                this.m_op_ind_5600k.m_valid = value.m_valid;
                // Toggled on every assignment.
                this.m_op_ind_5600k.m_fource = !(this.m_op_ind_5600k.m_fource);
                this.m_op_ind_5600k.m_value = value.m_value;
                // Only this name is announced.
                NotifyChanged("OpInd5600K");
            }
        }
        /// <summary>
        /// Byte-valued partner of OpInd5600K.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue OpIndNorm5600K
        {
            get { return this.m_op_indnorm_5600k; }
            set
            {
                this.m_op_indnorm_5600k.m_valid = value.m_valid;
                // Flag flip for m_op_indnorm_5600k.
                this.m_op_indnorm_5600k.m_fource = !(this.m_op_indnorm_5600k.m_fource);
                this.m_op_indnorm_5600k.m_value = value.m_value;
                // Notification after the copy.
                NotifyChanged("OpIndNorm5600K");
            }
        }
        /// <summary>
        /// ゲイン表示ON/OFF状態/ゲイン表示ON/OFF状態（大画面）
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpIndGain
        {
            // Indicator gain flag; again one boolean field despite a summary naming two states.
            get { return this.m_op_ind_gain; }
            set
            {
                this.m_op_ind_gain.m_valid = value.m_valid;
                // Inverted each set.
                this.m_op_ind_gain.m_fource = !(this.m_op_ind_gain.m_fource);
                this.m_op_ind_gain.m_value = value.m_value;
                // Notifies "OpIndGain".
                NotifyChanged("OpIndGain");
            }
        }
        /// <summary>
        /// Byte-valued partner of OpIndGain.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue OpIndNormGain
        {
            get { return this.m_op_indnorm_gain; }
            set
            {
                this.m_op_indnorm_gain.m_valid = value.m_valid;
                // Toggle for this byte entry only.
                this.m_op_indnorm_gain.m_fource = !(this.m_op_indnorm_gain.m_fource);
                this.m_op_indnorm_gain.m_value = value.m_value;
                // Raised unconditionally.
                NotifyChanged("OpIndNormGain");
            }
        }
        /// <summary>
        /// シャッター表示ON/OFF状態/シャッター表示ON/OFF状態（大画面）
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpIndShutter
        {
            // Indicator shutter flag, separate from OpVfDispShutter.
            get { return this.m_op_ind_shutter; }
            set
            {
                this.m_op_ind_shutter.m_valid = value.m_valid;
                // Flag flips every set.
                this.m_op_ind_shutter.m_fource = !(this.m_op_ind_shutter.m_fource);
                this.m_op_ind_shutter.m_value = value.m_value;
                // Only "OpIndShutter" listeners are told.
                NotifyChanged("OpIndShutter");
            }
        }
        /// <summary>
        /// Byte-valued partner of OpIndShutter.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue OpIndNormShutter
        {
            get { return this.m_op_indnorm_shutter; }
            set
            {
                this.m_op_indnorm_shutter.m_valid = value.m_valid;
                // Independent toggle.
                this.m_op_indnorm_shutter.m_fource = !(this.m_op_indnorm_shutter.m_fource);
                this.m_op_indnorm_shutter.m_value = value.m_value;
                // Notification after the copy.
                NotifyChanged("OpIndNormShutter");
            }
        }
        /// <summary>
        /// ファン表示ON/OFF状態/状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpIndFan
        {
            // Indicator fan flag; no VF-display counterpart appears in this file.
            get { return this.m_op_ind_fan; }
            set
            {
                this.m_op_ind_fan.m_valid = value.m_valid;
                // Inverted on each set.
                this.m_op_ind_fan.m_fource = !(this.m_op_ind_fan.m_fource);
                this.m_op_ind_fan.m_value = value.m_value;
                // Notifies "OpIndFan".
                NotifyChanged("OpIndFan");
            }
        }
        /// <summary>
        /// Byte-valued partner of OpIndFan.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue OpIndNormFan
        {
            get { return this.m_op_indnorm_fan; }
            set
            {
                this.m_op_indnorm_fan.m_valid = value.m_valid;
                // Toggle for m_op_indnorm_fan.
                this.m_op_indnorm_fan.m_fource = !(this.m_op_indnorm_fan.m_fource);
                this.m_op_indnorm_fan.m_value = value.m_value;
                // Raised after the writes.
                NotifyChanged("OpIndNormFan");
            }
        }
        /// <summary>
        /// エクステンダ表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpIndExtender
        {
            // Indicator extender flag, separate from both OpVfDispExtender and
            // OpVfDispDigitalExtender.
            get { return this.m_op_ind_extender; }
            set
            {
                this.m_op_ind_extender.m_valid = value.m_valid;
                // Flips every set.
                this.m_op_ind_extender.m_fource = !(this.m_op_ind_extender.m_fource);
                this.m_op_ind_extender.m_value = value.m_value;
                // Only this name is announced.
                NotifyChanged("OpIndExtender");
            }
        }
        /// <summary>
        /// Byte-valued partner of OpIndExtender.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue OpIndNormExtender
        {
            get { return this.m_op_indnorm_extender; }
            set
            {
                this.m_op_indnorm_extender.m_valid = value.m_valid;
                // Independent toggle.
                this.m_op_indnorm_extender.m_fource = !(this.m_op_indnorm_extender.m_fource);
                this.m_op_indnorm_extender.m_value = value.m_value;
                // Notification after the copy.
                NotifyChanged("OpIndNormExtender");
            }
        }
        /// <summary>
        /// 3.3/4:3表示ON/OFF状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue OpIndFormat
        {
            // Indicator format flag; the last boolean/byte pair in the OpInd group.
            get { return this.m_op_ind_format; }
            set
            {
                this.m_op_ind_format.m_valid = value.m_valid;
                // Inverted on each set.
                this.m_op_ind_format.m_fource = !(this.m_op_ind_format.m_fource);
                this.m_op_ind_format.m_value = value.m_value;
                // Notifies "OpIndFormat".
                NotifyChanged("OpIndFormat");
            }
        }
        /// <summary>
        /// Byte-valued partner of OpIndFormat.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue OpIndNormFormat
        {
            get { return this.m_op_indnorm_format; }
            set
            {
                this.m_op_indnorm_format.m_valid = value.m_valid;
                // Toggle for m_op_indnorm_format.
                this.m_op_indnorm_format.m_fource = !(this.m_op_indnorm_format.m_fource);
                this.m_op_indnorm_format.m_value = value.m_value;
                // Raised after the writes.
                NotifyChanged("OpIndNormFormat");
            }
        }

        /// <summary>
        /// 選択したカメラ名称(UMT側管理)
        /// </summary>
        [XmlElement]
        public CnaUShortValue BpuName
        {
            // This is the only property in this file marked XmlElement, so XmlSerializer writes it
            // out as a BpuName element and, when reading, assigns the read object through this
            // setter; deserialising therefore also flips m_fource and notifies.
            get { return this.m_bpu_name; }
            set
            {
                this.m_bpu_name.m_valid = value.m_valid;
                // A load from XML counts as one set, so the stored flag is inverted relative to
                // its state before the load.
                this.m_bpu_name.m_fource = !(this.m_bpu_name.m_fource);
                this.m_bpu_name.m_value = value.m_value;
                // Raised on every set, including sets made during deserialisation.
                NotifyChanged("BpuName");
            }
        }

        /// <summary>
        /// システムシリアルNo.
        /// </summary>
        [XmlIgnore]
        public CnaUIntValue BpuSystemSerialNo
        {
            // The system serial number is held in a CnaUIntValue and, unlike BpuName, is excluded
            // from XML.
            get { return this.m_bpuSystemSerialNo; }
            set
            {
                this.m_bpuSystemSerialNo.m_valid = value.m_valid;
                // Flag inverted on each set.
                this.m_bpuSystemSerialNo.m_fource = !(this.m_bpuSystemSerialNo.m_fource);
                this.m_bpuSystemSerialNo.m_value = value.m_value;
                // Notification after the number is copied.
                NotifyChanged("BpuSystemSerialNo");
            }
        }

        /// <summary>
        /// システムソフトバージョン
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuSystemSoftVersion
        {
            // Software version string, excluded from XML.
            get { return this.m_bpuSystemSoftVersion; }
            set
            {
                this.m_bpuSystemSoftVersion.m_valid = value.m_valid;
                // Toggle applied even if the same version is set again.
                this.m_bpuSystemSoftVersion.m_fource = !(this.m_bpuSystemSoftVersion.m_fource);
                this.m_bpuSystemSoftVersion.m_value = value.m_value;
                // Raised after m_value is copied.
                NotifyChanged("BpuSystemSoftVersion");
            }
        }

        /// <summary>
        /// 累積稼働時間
        /// </summary>
        [XmlIgnore]
        public CnaIntValue BpuOperaitonHours
        {
            // Accumulated running hours; the property and field names are used as spelled, and the
            // notification literal matches that spelling.
            get { return this.m_bpuOperaitonHours; }
            set
            {
                this.m_bpuOperaitonHours.m_valid = value.m_valid;
                // Flips on each assignment.
                this.m_bpuOperaitonHours.m_fource = !(this.m_bpuOperaitonHours.m_fource);
                this.m_bpuOperaitonHours.m_value = value.m_value;
                // Renaming the property requires changing this literal too.
                NotifyChanged("BpuOperaitonHours");
            }
        }

        /// <summary>
        /// 光回線診断結果
        /// </summary>
        [XmlIgnore]
        public CnaDiagnosisStatusValue BpuCableDiagnosisStatus
        {
            // Cable diagnosis result held in a CnaDiagnosisStatusValue; the setter copies it like
            // the other wrapper types.
            get { return this.m_bpuCableDiagnosisStatus; }
            set
            {
                this.m_bpuCableDiagnosisStatus.m_valid = value.m_valid;
                // Stored flag toggled.
                this.m_bpuCableDiagnosisStatus.m_fource = !(this.m_bpuCableDiagnosisStatus.m_fource);
                this.m_bpuCableDiagnosisStatus.m_value = value.m_value;
                // Notification after the copy.
                NotifyChanged("BpuCableDiagnosisStatus");
            }
        }

        /// <summary>
        /// セパレート・カメラフォーム状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue SeparateCameraForm
        {
            // Separate-camera form state, a boolean entry.
            get { return this.m_separate_camera_form; }
            set
            {
                this.m_separate_camera_form.m_valid = value.m_valid;
                // Inverted each set.
                this.m_separate_camera_form.m_fource = !(this.m_separate_camera_form.m_fource);
                this.m_separate_camera_form.m_value = value.m_value;
                // Raised unconditionally.
                NotifyChanged("SeparateCameraForm");
            }
        }

        /// <summary>
        /// CCU送信光レベルメータ
        /// </summary>
        [XmlIgnore]
        public CnaShortValue BpuSentOpticalLevel
        {
            // Sent optical level; the receive level is kept in a separate field.
            get { return this.m_bpu_sent_optical_level; }
            set
            {
                this.m_bpu_sent_optical_level.m_valid = value.m_valid;
                // Toggle independent of value.
                this.m_bpu_sent_optical_level.m_fource = !(this.m_bpu_sent_optical_level.m_fource);
                this.m_bpu_sent_optical_level.m_value = value.m_value;
                // Only "BpuSentOpticalLevel" is announced.
                NotifyChanged("BpuSentOpticalLevel");
            }
        }

        /// <summary>
        /// CCU受信光レベルメータ
        /// </summary>
        [XmlIgnore]
        public CnaShortValue BpuRcvOpticalLevel
        {
            // Received optical level, independent of BpuSentOpticalLevel.
            get { return this.m_bpu_rcv_optical_level; }
            set
            {
                this.m_bpu_rcv_optical_level.m_valid = value.m_valid;
                // Flips each set.
                this.m_bpu_rcv_optical_level.m_fource = !(this.m_bpu_rcv_optical_level.m_fource);
                this.m_bpu_rcv_optical_level.m_value = value.m_value;
                // Notification after the copy.
                NotifyChanged("BpuRcvOpticalLevel");
            }
        }

        /// <summary>
        /// CCUの受信波形メータ
        /// </summary>
        [XmlIgnore]
        public CnaShortValue CcuReflectionLevel
        {
            // CCU reflection level; BpuCcuReflectionLevel holds a separate copy, and this setter
            // does not update it.
            get { return this.m_ccu_reflection_level; }
            set
            {
                this.m_ccu_reflection_level.m_valid = value.m_valid;
                // Stored flag inverted.
                this.m_ccu_reflection_level.m_fource = !(this.m_ccu_reflection_level.m_fource);
                this.m_ccu_reflection_level.m_value = value.m_value;
                // Notifies "CcuReflectionLevel" only.
                NotifyChanged("CcuReflectionLevel");
            }
        }

        /// <summary>
        /// CHUの受信波形メータ
        /// </summary>
        [XmlIgnore]
        public CnaShortValue ChuReflectionLevel
        {
            // CHU reflection level, separate from BpuChuReflectionLevel.
            get { return this.m_chu_reflection_level; }
            set
            {
                this.m_chu_reflection_level.m_valid = value.m_valid;
                // Toggle on every set.
                this.m_chu_reflection_level.m_fource = !(this.m_chu_reflection_level.m_fource);
                this.m_chu_reflection_level.m_value = value.m_value;
                // Raised after the copy.
                NotifyChanged("ChuReflectionLevel");
            }
        }

        /// <summary>
        /// BPUに格納されているCCUの受信波形メータ
        /// </summary>
        [XmlIgnore]
        public CnaShortValue BpuCcuReflectionLevel
        {
            // The BPU-held CCU level is stored independently of CcuReflectionLevel; each must be
            // set on its own.
            get { return this.m_bpu_ccu_reflection_level; }
            set
            {
                this.m_bpu_ccu_reflection_level.m_valid = value.m_valid;
                // Flag flips for this field only.
                this.m_bpu_ccu_reflection_level.m_fource = !(this.m_bpu_ccu_reflection_level.m_fource);
                this.m_bpu_ccu_reflection_level.m_value = value.m_value;
                // Notification after the three writes.
                NotifyChanged("BpuCcuReflectionLevel");
            }
        }

        /// <summary>
        /// BPUに格納されているCHUの受信波形メータ
        /// </summary>
        [XmlIgnore]
        public CnaShortValue BpuChuReflectionLevel
        {
            // The BPU-held CHU level is independent of ChuReflectionLevel.
            get { return this.m_bpu_chu_reflection_level; }
            set
            {
                this.m_bpu_chu_reflection_level.m_valid = value.m_valid;
                // Inverted each set.
                this.m_bpu_chu_reflection_level.m_fource = !(this.m_bpu_chu_reflection_level.m_fource);
                this.m_bpu_chu_reflection_level.m_value = value.m_value;
                // Raised unconditionally.
                NotifyChanged("BpuChuReflectionLevel");
            }
        }

        /// <summary>
        /// ズーム系統制御の状態
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue ZoomFocusActive
        {
            // Zoom system control state, a boolean entry.
            get { return this.m_zoom_focus_active; }
            set
            {
                this.m_zoom_focus_active.m_valid = value.m_valid;
                // Toggle regardless of the incoming state.
                this.m_zoom_focus_active.m_fource = !(this.m_zoom_focus_active.m_fource);
                this.m_zoom_focus_active.m_value = value.m_value;
                // Notification after the copy.
                NotifyChanged("ZoomFocusActive");
            }
        }

        /// <summary>
        /// フォーカスレベルメータ(百分率)
        /// </summary>
        [XmlIgnore]
        public CnaShortValue FocusValuePercent
        {
            // Focus level as a percentage; FocusValueMeter is kept separately and is not
            // recomputed from this value.
            get { return this.m_focus_value_percent; }
            set
            {
                this.m_focus_value_percent.m_valid = value.m_valid;
                // Flips on each set.
                this.m_focus_value_percent.m_fource = !(this.m_focus_value_percent.m_fource);
                this.m_focus_value_percent.m_value = value.m_value;
                // Only "FocusValuePercent" is announced.
                NotifyChanged("FocusValuePercent");
            }
        }

        /// <summary>
        /// フォーカスレベルメータ(メートル)
        /// </summary>
        [XmlIgnore]
        public CnaShortValue FocusValueMeter
        {
            // Focus level in metres; setting it leaves FocusValuePercent unchanged.
            get { return this.m_focus_value_meter; }
            set
            {
                this.m_focus_value_meter.m_valid = value.m_valid;
                // Stored flag inverted, as in every setter of this file.
                this.m_focus_value_meter.m_fource = !(this.m_focus_value_meter.m_fource);
                this.m_focus_value_meter.m_value = value.m_value;
                // Last notification in this file, raised after m_value is copied.
                NotifyChanged("FocusValueMeter");
            }
        }
    }

}
