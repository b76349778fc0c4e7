/*
 * Holds connection and camera-power status for a partial class that implements
 * INotifyPropertyChanged. Each setter stores the new value, and all but ChuExist raise
 * NotifyChanged with the property's name. An Invalidate* method runs only when a derived on/off
 * state actually flips, and it receives the new state.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class CnaValue : INotifyPropertyChanged
    {
        /// <summary>
        /// XmlIgnore keeps these runtime status properties out of XmlSerializer output.
        /// </summary>
        [XmlIgnore]
        public bool Connect
        {
            get { return m_connect; }
            set
            {
                // Notification fires on every assignment, even when the value is unchanged. Going
                // from false to true calls InvalidateDisconnect(true), while true to true calls
                // nothing.
                bool orig = m_connect;
                bool change = value;
                m_connect = value;
                NotifyChanged("Connect");
                if (orig != change)
                {
                    InvalidateDisconnect(change);
                }
            }
        }
        [XmlIgnore]
        public bool ChuExist
        {
            get { return m_chuExist; }
            set
            {
                // Unlike the other setters, this one raises no change notification.
                m_chuExist = value;
            }
        }
        [XmlIgnore]
        public CnaCameraPowerStatusValue CameraPower
        {
            get { return m_camera_power; }
            set
            {
                // The state counts as on only if the status is valid and equals CAMPW_ON.
                // Replacing a valid CAMPW_ON with an invalid CAMPW_ON therefore flips it to off
                // and calls InvalidateCamPwOff(false).
                bool orig = m_camera_power.m_valid && m_camera_power.m_value == CameraPowerStatus.CAMPW_ON;
                bool change = value.m_valid && value.m_value == CameraPowerStatus.CAMPW_ON;
                m_camera_power.m_valid = value.m_valid;
                // m_fource is inverted on every assignment, so two sets in a row return it to its
                // starting value.
                m_camera_power.m_fource = !m_camera_power.m_fource;
                m_camera_power.m_value = value.m_value;
                m_camera_power.m_data = value.m_data;
                NotifyChanged("CameraPower");
                if (orig != change)
                {
                    InvalidateCamPwOff(change);
                }
            }
        }
        [XmlIgnore]
        public CnaCameraPowerStatusValue OriginCameraPower
        {
            get { return m_origin_camera_power; }
            set
            {
                // Uses the same on rule as CameraPower and calls the same InvalidateCamPwOff.
                bool orig = m_origin_camera_power.m_valid && m_origin_camera_power.m_value == CameraPowerStatus.CAMPW_ON;
                bool change = value.m_valid && value.m_value == CameraPowerStatus.CAMPW_ON;
                m_origin_camera_power.m_valid = value.m_valid;
                m_origin_camera_power.m_fource = !m_origin_camera_power.m_fource;
                m_origin_camera_power.m_value = value.m_value;
                m_origin_camera_power.m_data = value.m_data;
                NotifyChanged("OriginCameraPower");
                if(orig != change)
                {
                    InvalidateCamPwOff(change);
                }
            }
        }
        [XmlIgnore]
        public bool BPUConnect
        {
            get { return m_bpu_connect; }
            set
            {
                // Follows the same pattern as Connect, but calls InvalidateBPUDisconnect.
                bool orig = m_bpu_connect;
                bool change = value;
                m_bpu_connect = value;
                NotifyChanged("BPUConnect");
                if (orig != change)
                {
                    InvalidateBPUDisconnect(change);
                }
            }
        }
    }
}
