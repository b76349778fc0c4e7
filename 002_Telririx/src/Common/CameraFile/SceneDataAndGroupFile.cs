/*
 * Reads and writes a scene group file: a 64-character comment, a CameraFileHeader, then one
 * big-endian 16-bit scene file number per SceneGroupData, with the count taken from the header's
 * data length. SceneData is a separate fixed four-byte command block that is read and written as
 * raw bytes. Unlike the RCPA types, these methods catch no exceptions, so stream errors reach the
 * caller. Every read and write method is virtual, so subclasses can override them.
 */
using System;
using System.Linq;
using System.IO;

using System.Reflection;			//Assemblyクラスを使用するのに必要

using System.Net;

namespace Telririx.Common.CameraFile
{
	public class SceneGroupData
	{
		public enum BuffSize
		{
			SceneGroupDataSize = 2,
		}

		public ushort m_sceneFileNo;						// シーンファイルNo

		public SceneGroupData()
		{
		}
		#region ファイル操作
        /// <summary>
        /// The Int16 cast keeps the bit pattern, so the swap round-trips every 16-bit value.
        /// </summary>
        public virtual Boolean ReadFromFile(BinaryReader br)
        {
			m_sceneFileNo = (ushort)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());
            return true;
        }
        public virtual Boolean WriteToFile(BinaryWriter bw)
        {
            bw.Write((ushort)IPAddress.HostToNetworkOrder((Int16)m_sceneFileNo));
            return true;
        }
		#endregion
	}
	[Serializable]
	public class SceneData
	{
		public enum BuffSize
		{
			SceneDataSize = 4,
			CommandLen = 4,
		}
		
		public Byte[] m_command = new Byte[(int)BuffSize.CommandLen];		// コマンド

		public SceneData()
		{
		}
		/// <summary>
		/// Copies the four command bytes into this instance's own array, so later changes to src do
		/// not show here.
		/// </summary>
		public SceneData(SceneData src)
		{
			Array.Copy(src.m_command, m_command, (int)BuffSize.CommandLen);
		}
		#region ファイル操作
        public virtual Boolean ReadFromFile(BinaryReader br)
        {
			// ReadBytes returns fewer bytes at end of stream instead of throwing, so the length
			// check is what reports a truncated command.
			m_command	= br.ReadBytes((Int32)BuffSize.CommandLen);
            return m_command.Length == (Int32)BuffSize.CommandLen;
        }
        public virtual Boolean WriteToFile(BinaryWriter bw)
        {
            // Writes whatever array m_command holds, with no length check.
            bw.Write(m_command);
            return true;
        }
		#endregion
	}
	public class SceneGroupFile
	{
		public enum BuffSize
		{
			CommentLen = 64,
		}
		
		public String				m_comment;
		public CameraFileHeader 	m_header;
		public SceneGroupData[]		m_data;
		public bool					IsDirty { get; set; }		// 変更フラグ

		public SceneGroupFile()
		{
			IsDirty = false;
		}
		/// <summary>
		/// Reuses an existing header object after clearing it, then sets file type 0xa3 with cam_no
		/// in both the camera and CCU fields; the comment is set only when shorter than 64
		/// characters.
		/// </summary>
		public virtual void	 InitHeader(Byte cam_no)
		{
			if (m_header == null)
			{
				m_header = new CameraFileHeader();
			}
			m_header.Clear();

			m_header.m_fileCode		= "CAM";
			m_header.m_fileVer		= "1.0";
			m_header.m_headerLen	= 128;
			m_header.m_fileType		= 0xa3;
			m_header.m_fileNo		= 0;
			m_header.m_fileAttr		= 1;
			m_header.m_fileCount	= 0;
			m_header.m_modelName	= 32;
			m_header.m_camNo		= cam_no;
			m_header.m_chuNo		= 0;
			m_header.m_ccuNo		= cam_no;
			m_header.SetUpdateDate(DateTime.Now);
			m_header.m_extModelCode = 0;

			//コメントを設定する
			String s = String.Format( "Windows\r\n{0}\r\n{1:D4}/{2:D2}/{3:D2} {4:D2}:{5:D2}\r\n", 
									m_header.GetCameraFileTypeName(),
									m_header.m_updataYear,
									m_header.m_updataMon,
									m_header.m_updataMDay,
									m_header.m_updataHour,
									m_header.m_updataMin);
			if (s.Length < (int)BuffSize.CommentLen)
			{
				m_comment = s;
			}
		}
        #region ファイル操作
        /// <summary>
        /// Reads m_dataLen / 2 entries, so an odd trailing byte is not read. On a bad header or
        /// entry it returns false, and the fields keep whatever was read so far.
        /// </summary>
        public virtual Boolean ReadFromFile(BinaryReader br)
        {
			m_comment = new String(br.ReadChars((int)BuffSize.CommentLen));
		
			m_header = new CameraFileHeader();
			if (!m_header.ReadFromFile(br))
			{
				return false;
			}

			int length = (int)m_header.m_dataLen/2;
			m_data = new SceneGroupData[length];
            for (int i = 0; i < length; i++)
            {
				m_data[i] = new SceneGroupData();

				if (!m_data[i].ReadFromFile(br))
				{
					return false;
				}
            }

			IsDirty = false;
			return true;
        }
        public virtual Boolean WriteToFile(BinaryWriter bw)
        {
            // Exactly 64 characters are written, padded with spaces or cut.
            bw.Write(m_comment.PadRight((int)BuffSize.CommentLen).ToCharArray(), 0, (int)BuffSize.CommentLen);
            if (m_header != null)
            {
                if (!m_header.WriteToFile(bw))
                {
                    return false;
                }
            }
			if (m_data != null)
			{
				for (int i=0; i<m_data.Count(); i++)
				{
					if (!m_data[i].WriteToFile(bw))
					{
						return false;
					}
				}
			}

			IsDirty = false;

            return true;
        }
        #endregion
	}
}
