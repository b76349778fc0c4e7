/*
 * Holds fiber reflection, optical level, diagnosis and cable LED status entries for the CHU, CCU
 * and BPU units, plus one camera head number interlocking flag. Every setter takes the same path:
 * it copies the incoming valid flag and value into the stored entry, inverts that entry's force
 * flag, and then raises PropertyChanged with the property's own name. Getters return the stored
 * entry. Because the force flag flips on every write, the stored entry differs from its previous
 * state even when the valid flag and value repeat, so listeners that compare old and new state see
 * every update.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Windows;
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class CnaValue : INotifyPropertyChanged
    {
        /// <summary>
        /// XmlIgnore keeps this status out of XmlSerializer output and input, so it lives only in
        /// memory. Of the properties in this part of the class, only CamHeadNumInterlockingOn is
        /// written as an XML element.
        /// </summary>
        [XmlIgnore]
        public CnaDiagnosisStatusValue CcuFiberReflectionStatus
        {
            // The setter never reassigns the backing field. It writes the three members of the
            // stored entry one at a time, so only m_valid, m_fource and m_value are touched here.
            set
            {
                m_ccu_fiber_reflection_status.m_valid = value.m_valid;
                // The incoming value's own m_fource is ignored, and the stored flag is inverted on
                // each call. For example, writing the same valid value three times moves the flag
                // from false to true to false, so every write still yields a changed entry.
                m_ccu_fiber_reflection_status.m_fource = !m_ccu_fiber_reflection_status.m_fource;
                m_ccu_fiber_reflection_status.m_value = value.m_value;
                // The notification comes last, after all three members are written, so a handler
                // that reads the getter sees the complete new state.
                NotifyChanged("CcuFiberReflectionStatus");
            }
            get
            {
                // Returns the stored entry itself, the same one the setter updates.
                return m_ccu_fiber_reflection_status;
            }
        }

        /// <summary>
        /// Uses the same copy, toggle and notify sequence as CcuFiberReflectionStatus, applied to
        /// the CHU fiber reflection entry.
        /// </summary>
        [XmlIgnore]
        public CnaDiagnosisStatusValue ChuFiberReflectionStatus
        {
            set
            {
                m_chu_fiber_reflection_status.m_valid = value.m_valid;
                m_chu_fiber_reflection_status.m_fource = !m_chu_fiber_reflection_status.m_fource;
                m_chu_fiber_reflection_status.m_value = value.m_value;
                NotifyChanged("ChuFiberReflectionStatus");
            }
            get
            {
                return m_chu_fiber_reflection_status;
            }
        }

        /// <summary>
        /// The BPU fiber reflection entry is kept apart from the BPU reflection diagnosis entries
        /// below. Each has its own force flag and notification name.
        /// </summary>
        [XmlIgnore]
        public CnaDiagnosisStatusValue BpuFiberReflectionStatus
        {
            set
            {
                m_bpu_fiber_reflection_status.m_valid = value.m_valid;
                m_bpu_fiber_reflection_status.m_fource = !m_bpu_fiber_reflection_status.m_fource;
                m_bpu_fiber_reflection_status.m_value = value.m_value;
                NotifyChanged("BpuFiberReflectionStatus");
            }
            get
            {
                return m_bpu_fiber_reflection_status;
            }
        }

        /// <summary>
        /// This is the only entry here that uses the array status type. Its setter follows the same
        /// three-step sequence as the single status properties.
        /// </summary>
        [XmlIgnore]
        public CnaDiagnosisStatusArrayValue BpuDiagnosisStatus
        {
            set
            {
                m_bpu_diagnosis_status.m_valid = value.m_valid;
                m_bpu_diagnosis_status.m_fource = !m_bpu_diagnosis_status.m_fource;
                // m_value is assigned directly from the incoming entry, with no per-element
                // copying in this setter.
                m_bpu_diagnosis_status.m_value = value.m_value;
                NotifyChanged("BpuDiagnosisStatus");
            }
            get
            {
                return m_bpu_diagnosis_status;
            }
        }

        /// <summary>
        /// The four BpuDiag properties split optical level and reflection results by cam and ccu
        /// side. Each raises a notification under its own name, so a listener can tell which of the
        /// four changed.
        /// </summary>
        [XmlIgnore]
        public CnaDiagnosisStatusValue BpuDiagOpticalLevelCamStatus
        {
            set
            {
                m_bpu_diag_optical_level_cam_status.m_valid = value.m_valid;
                m_bpu_diag_optical_level_cam_status.m_fource = !m_bpu_diag_optical_level_cam_status.m_fource;
                m_bpu_diag_optical_level_cam_status.m_value = value.m_value;
                NotifyChanged("BpuDiagOpticalLevelCamStatus");
            }
            get
            {
                return m_bpu_diag_optical_level_cam_status;
            }
        }

        [XmlIgnore]
        public CnaDiagnosisStatusValue BpuDiagOpticalLevelCcuStatus
        {
            set
            {
                m_bpu_diag_optical_level_ccu_status.m_valid = value.m_valid;
                m_bpu_diag_optical_level_ccu_status.m_fource = !m_bpu_diag_optical_level_ccu_status.m_fource;
                m_bpu_diag_optical_level_ccu_status.m_value = value.m_value;
                NotifyChanged("BpuDiagOpticalLevelCcuStatus");
            }
            get
            {
                return m_bpu_diag_optical_level_ccu_status;
            }
        }

        [XmlIgnore]
        public CnaDiagnosisStatusValue BpuDiagReflectionCamStatus
        {
            set
            {
                m_bpu_diag_reflection_cam_status.m_valid = value.m_valid;
                m_bpu_diag_reflection_cam_status.m_fource = !m_bpu_diag_reflection_cam_status.m_fource;
                m_bpu_diag_reflection_cam_status.m_value = value.m_value;
                NotifyChanged("BpuDiagReflectionCamStatus");
            }
            get
            {
                return m_bpu_diag_reflection_cam_status;
            }
        }

        [XmlIgnore]
        public CnaDiagnosisStatusValue BpuDiagReflectionCcuStatus
        {
            set
            {
                m_bpu_diag_reflection_ccu_status.m_valid = value.m_valid;
                m_bpu_diag_reflection_ccu_status.m_fource = !m_bpu_diag_reflection_ccu_status.m_fource;
                m_bpu_diag_reflection_ccu_status.m_value = value.m_value;
                NotifyChanged("BpuDiagReflectionCcuStatus");
            }
            get
            {
                return m_bpu_diag_reflection_ccu_status;
            }
        }

        /// <summary>
        /// The cable LED status entries follow, one property per unit and LED. Each has its own
        /// stored entry and force flag, so writing one never touches another.
        /// </summary>
        [XmlIgnore]
        public CnaDiagnosisStatusValue ChuCableLedStatusCamLevel
        {
            set
            {
                m_chu_cable_led_status_cam_level.m_valid = value.m_valid;
                m_chu_cable_led_status_cam_level.m_fource = !m_chu_cable_led_status_cam_level.m_fource;
                m_chu_cable_led_status_cam_level.m_value = value.m_value;
                NotifyChanged("ChuCableLedStatusCamLevel");
            }
            get
            {
                return m_chu_cable_led_status_cam_level;
            }
        }

        [XmlIgnore]
        public CnaDiagnosisStatusValue ChuCableLedStatusCamReflection
        {
            set
            {
                m_chu_cable_led_status_cam_reflection.m_valid = value.m_valid;
                m_chu_cable_led_status_cam_reflection.m_fource = !m_chu_cable_led_status_cam_reflection.m_fource;
                m_chu_cable_led_status_cam_reflection.m_value = value.m_value;
                NotifyChanged("ChuCableLedStatusCamReflection");
            }
            get
            {
                return m_chu_cable_led_status_cam_reflection;
            }
        }

        /// <summary>
        /// BPU has LED entries for cam and ccu, for both level and reflection. CHU has only the cam
        /// pair, and CCU has ccu reflection, Rx and Sdi.
        /// </summary>
        [XmlIgnore]
        public CnaDiagnosisStatusValue BpuCableLedStatusCamLevel
        {
            set
            {
                m_bpu_cable_led_status_cam_level.m_valid = value.m_valid;
                m_bpu_cable_led_status_cam_level.m_fource = !m_bpu_cable_led_status_cam_level.m_fource;
                m_bpu_cable_led_status_cam_level.m_value = value.m_value;
                NotifyChanged("BpuCableLedStatusCamLevel");
            }
            get
            {
                return m_bpu_cable_led_status_cam_level;
            }
        }

        [XmlIgnore]
        public CnaDiagnosisStatusValue BpuCableLedStatusCcuLevel
        {
            set
            {
                m_bpu_cable_led_status_ccu_level.m_valid = value.m_valid;
                m_bpu_cable_led_status_ccu_level.m_fource = !m_bpu_cable_led_status_ccu_level.m_fource;
                m_bpu_cable_led_status_ccu_level.m_value = value.m_value;
                NotifyChanged("BpuCableLedStatusCcuLevel");
            }
            get
            {
                return m_bpu_cable_led_status_ccu_level;
            }
        }

        [XmlIgnore]
        public CnaDiagnosisStatusValue BpuCableLedStatusCamReflection
        {
            set
            {
                m_bpu_cable_led_status_cam_reflection.m_valid = value.m_valid;
                m_bpu_cable_led_status_cam_reflection.m_fource = !m_bpu_cable_led_status_cam_reflection.m_fource;
                m_bpu_cable_led_status_cam_reflection.m_value = value.m_value;
                NotifyChanged("BpuCableLedStatusCamReflection");
            }
            get
            {
                return m_bpu_cable_led_status_cam_reflection;
            }
        }

        [XmlIgnore]
        public CnaDiagnosisStatusValue BpuCableLedStatusCcuReflection
        {
            set
            {
                m_bpu_cable_led_status_ccu_reflection.m_valid = value.m_valid;
                m_bpu_cable_led_status_ccu_reflection.m_fource = !m_bpu_cable_led_status_ccu_reflection.m_fource;
                m_bpu_cable_led_status_ccu_reflection.m_value = value.m_value;
                NotifyChanged("BpuCableLedStatusCcuReflection");
            }
            get
            {
                return m_bpu_cable_led_status_ccu_reflection;
            }
        }

        [XmlIgnore]
        public CnaDiagnosisStatusValue CcuCableLedStatusCcuReflection
        {
            set
            {
                m_ccu_cable_led_status_ccu_reflection.m_valid = value.m_valid;
                m_ccu_cable_led_status_ccu_reflection.m_fource = !m_ccu_cable_led_status_ccu_reflection.m_fource;
                m_ccu_cable_led_status_ccu_reflection.m_value = value.m_value;
                // The string passed must match the property name exactly, because
                // PropertyChangedEventArgs carries it to listeners as the name of the changed
                // property. A listener that filters by name would miss this update if the two
                // differed.
                NotifyChanged("CcuCableLedStatusCcuReflection");
            }
            get
            {
                return m_ccu_cable_led_status_ccu_reflection;
            }
        }

        [XmlIgnore]
        public CnaDiagnosisStatusValue CcuCableLedStatusRx
        {
            set
            {
                m_ccu_cable_led_status_rx.m_valid = value.m_valid;
                m_ccu_cable_led_status_rx.m_fource = !m_ccu_cable_led_status_rx.m_fource;
                m_ccu_cable_led_status_rx.m_value = value.m_value;
                NotifyChanged("CcuCableLedStatusRx");
            }
            get
            {
                return m_ccu_cable_led_status_rx;
            }
        }

        [XmlIgnore]
        public CnaDiagnosisStatusValue CcuCableLedStatusSdi
        {
            set
            {
                m_ccu_cable_led_status_sdi.m_valid = value.m_valid;
                m_ccu_cable_led_status_sdi.m_fource = !m_ccu_cable_led_status_sdi.m_fource;
                m_ccu_cable_led_status_sdi.m_value = value.m_value;
                NotifyChanged("CcuCableLedStatusSdi");
            }
            get
            {
                return m_ccu_cable_led_status_sdi;
            }
        }

        /// <summary>
        /// Unlike the XmlIgnore on the status properties above, XmlElement makes XmlSerializer read
        /// and write this flag, so the interlocking setting is saved and restored. A load goes
        /// through this same setter, so it also toggles the force flag and raises a notification.
        /// </summary>
        [XmlElement]
        public CnaBoolValue CamHeadNumInterlockingOn
        {
            set
            {
                // Follows the same order as the status setters: valid, then the force toggle, then
                // value, then the notification.
                m_cam_head_num_interlocking_on.m_valid = value.m_valid;
                m_cam_head_num_interlocking_on.m_fource = !m_cam_head_num_interlocking_on.m_fource;
                m_cam_head_num_interlocking_on.m_value = value.m_value;
                NotifyChanged("CamHeadNumInterlockingOn");
            }
            get
            {
                return m_cam_head_num_interlocking_on;
            }
        }
        //Notification処理
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with this object as sender and the given property name. When no
        /// handler is subscribed, the call does nothing.
        /// </summary>
        private void NotifyChanged(string property)
        {
            // The null check is needed because invoking an event with no subscribers would throw
            // NullReferenceException.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
