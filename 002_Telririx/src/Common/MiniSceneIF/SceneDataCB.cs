/*
 * Holds a mini-scene's id, its array of scene data and a camera model code as a serializable
 * command object, along with a dirty flag that serialization leaves out.
 */
using System;
using Telririx.Common.CameraFile;

namespace Telririx.Common.MiniSceneIF
{
    [Serializable]
    public class SceneDataCB : SceneCommand
    {
        protected MiniSceneId m_id;

        protected UInt16 m_extModelCode;

        /// <summary>
        /// Left out of serialization, so a deserialized object starts with this flag false, the
        /// default for Boolean.
        /// </summary>
        [NonSerialized]
        protected Boolean m_dirty;
        
        /// <summary>
        /// Sets Id and Data through their properties; ExtModelCode stays 0 and IsDirty stays false
        /// until the caller sets them.
        /// </summary>
        public SceneDataCB(MiniSceneId id, SceneData[] data)
        {
            Id = id;
            Data = data;
        }

        public MiniSceneId Id
        {
            set { m_id = value; }
            get { return m_id; }
        }

        public SceneData[] Data
        {
            set { m_data = value; }
            get { return m_data; }
        }

        public UInt16 ExtModelCode
        {
            set { m_extModelCode = value; }
            get { return m_extModelCode; }
        }

        public Boolean IsDirty
        {
            set { m_dirty = value; }
            get { return m_dirty; }
        }

        [NonSerialized]
        public const string cCFName = "PC-MSU SceneData";
    }
}
