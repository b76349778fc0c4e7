/*
 * Holds a mini-snap's id, its array of snap data and a camera model code as a serializable command
 * object, along with a dirty flag that serialization leaves out.
 */
using System;
using Telririx.Common.CameraFile;

namespace Telririx.Common.MiniSnapIF
{
    [Serializable]
    public class SnapDataCB : SnapCommand
    {
        protected MiniSnapId m_id;

        protected UInt16 m_extModelCode;

        /// <summary>
        /// Left out of serialization, so after deserialization the flag reads false, the Boolean
        /// default, whatever it was before saving.
        /// </summary>
        [NonSerialized]
        protected Boolean m_dirty;

        public MiniSnapId Id
        {
            set { m_id = value; }
            get { return m_id; }
        }

        public SnapData[] Data
        {
            set
            {
                m_data = value;
            }
            get
            {
                return m_data;
            }
        }

        public UInt16 ExtModelCode
        {
            set { m_extModelCode = value; }
            get { return m_extModelCode; }
        }

        public Boolean IsDirty
        {
            set
            {
                m_dirty = value;
            }
            get
            {
                return m_dirty;
            }
        }

        [NonSerialized]
        public const string cCFName = "PC-MSU SnapData";

        /// <summary>
        /// Assigns Id and Data through their properties; ExtModelCode stays 0 and IsDirty stays
        /// false until set.
        /// </summary>
        public SnapDataCB(MiniSnapId id, SnapData[] data)
        {
            Id = id;
            Data = data;
        }
    }
}
