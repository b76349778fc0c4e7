/*
 * Reads and writes two kinds of camera files with BinaryReader and BinaryWriter, storing every
 * multi-byte integer big-endian through IPAddress byte-order swaps. RcpaGroupFile is a
 * 64-character comment, a CameraFileHeader, then a run of two-byte file numbers whose count comes
 * from the header's data length. RcpaFile is the comment and header, two padding bytes, an
 * extended model code, then tagged records made of a function byte, a length byte and a payload.
 * Tag 140 carries one RcpaRangeData, and tag 142 carries RcpaActListData entries split across
 * records. Each read and write method catches exceptions and reports failure as null or false
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Reflection;			//Assemblyクラスを使用するのに必要

using System.Net;

namespace Telririx.Common.CameraFile
{
	/// <summary>
	/// One entry of an RCPA group file, stored as two big-endian bytes.
	/// </summary>
	public class RcpaGroupData
	{
		public enum BuffSize
		{
			RcpaGroupDataSize = 2,
		}

		public UInt16 m_rcpaFileNo;						// RCPAファイルNo

		public RcpaGroupData()
		{
		}

		#region ファイル操作
		public static RcpaGroupData ReadFromFile(BinaryReader br)
		{
			try
			{
				// The Int16 casts keep the bit pattern, so values above 32767 survive the swap;
				// e.g. on a little-endian host the stored bytes 0x01 0x02 give 0x0102.
				return new RcpaGroupData
						{
							m_rcpaFileNo = (ushort)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16()),					
						};
			}
			catch
			{
			}
			// Null means the stream ended or failed inside the value; RcpaGroupFile.ReadFromFile
			// then treats the whole file as unreadable.
			return null;
		}
		public Boolean WriteToFile(BinaryWriter bw)
		{
			try
			{
				bw.Write((UInt16)IPAddress.HostToNetworkOrder((Int16)m_rcpaFileNo));
				return true;
			}
			catch
			{
			}
			return false;
		}
		#endregion
	}

	/// <summary>
	/// Payload of a tag-140 record: a system number, one byte held in m_gl_gp, and a min/max number
	/// pair.
	/// </summary>
	public class RcpaRangeData
	{
		public enum BuffSize
		{
			DtLen = 6,
		}

		public Byte m_system_no;
		public Byte m_gl_gp;
		public UInt16 m_gl_gp_no_min;			// GLGP番号(min)
		public UInt16 m_gl_gp_no_max;			// GLGP番号(max)

		public RcpaRangeData()
		{
		}

		#region ファイル操作
		/// <summary>
		/// The caller has already consumed the tag byte and passes it in as func; this reads the
		/// length byte and the payload. A length other than 6 skips that many bytes and returns
		/// false, leaving the stream at the next record. Null data consumes a valid record without
		/// storing it, and any func other than 140 reads nothing and returns false.
		/// </summary>
		public static Boolean ReadFromFile(Byte func, BinaryReader br, RcpaRangeData data)
		{
			try
			{
				if (func == 140)
				{
					Byte len = br.ReadByte();
					if (len != (Byte)BuffSize.DtLen)
					{
						br.ReadBytes(len);
						return false;
					}
					else
					{
						//6byte
						Byte system_no = br.ReadByte();
						Byte gl_gp = br.ReadByte();
						UInt16 gl_gp_no_min = (UInt16)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());
						UInt16 gl_gp_no_max = (UInt16)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());

						if (data != null) 
						{
							data.m_system_no		= system_no;
							data.m_gl_gp			= gl_gp;
							data.m_gl_gp_no_min		= gl_gp_no_min;
							data.m_gl_gp_no_max		= gl_gp_no_max;
						}

						return true;
					}
				}
			}
			catch
			{
			}
			return false;
		}
		/// <summary>
		/// Writes the tag, the length 6, then the six payload bytes, mirroring ReadFromFile; null
		/// data writes nothing and returns false.
		/// </summary>
		public static Boolean WriteToFile(BinaryWriter bw, RcpaRangeData data)
		{
			try
			{
				if (data != null)
				{
					bw.Write((byte)140);
					bw.Write((byte)BuffSize.DtLen);
					
					bw.Write(data.m_system_no);
					bw.Write(data.m_gl_gp);
					bw.Write((UInt16)IPAddress.HostToNetworkOrder((Int16)data.m_gl_gp_no_min));
					bw.Write((UInt16)IPAddress.HostToNetworkOrder((Int16)data.m_gl_gp_no_max));
			
					return true;
				}
			}
			catch
			{
			}
			return false;
		}
		#endregion
	}

	/// <summary>
	/// One entry of a tag-142 record: a number, system and camera numbers, and a variable-length
	/// sequence of status bytes.
	/// </summary>
	public class RcpaActListData
	{
		public enum BuffSize
		{
			MaxNum		= 6,			// 最大件数
		}

		public UInt16 m_gl_gp_no;	//GLGP番号
		public Byte m_system_no;	//システム番号
		public Byte m_syscam_no;	//システムカメラ番号
		public List<Byte> m_gl_gp_stat;	//GLGP状態	

		public RcpaActListData()
		{
		}

		#region ファイル操作
		/// <summary>
		/// Appends to data rather than replacing it, so RcpaFile can gather entries from several
		/// split records into one list. len counts the bytes after the length byte, including the
		/// 7-byte sub-hardware block skipped here.
		/// </summary>
		public static Boolean ReadFromFile(Byte func, BinaryReader br, List<RcpaActListData> data)
		{
			try
			{
				if (func == 142)
				{
					Byte len = br.ReadByte();
					Int32 read_len = 0;

					// サブハードウェア情報 7バイト
					br.ReadBytes(7);
					read_len += 7;

					// Each entry takes at least five bytes: two for the number, one each for
					// system and camera number, and one or more status bytes; the loop stops once
					// read_len reaches len.
					while (read_len < len)
					{
						UInt16 gl_gp_no = (UInt16)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());
						read_len += 2;

						Byte system_no	= br.ReadByte();
						read_len += 1;

						Byte syscam_no = br.ReadByte();
						read_len += 1;

						List<Byte> stat = null;
						if (data != null)
						{
							stat = new List<byte>();
						}
						Byte d;
						// A status byte with bit 0x80 set is followed by another, e.g. 0x81 then
						// 0x02 gives a two-byte list, while a lone 0x05 ends it at once; the final
						// byte is kept as well.
						do
						{
							d = br.ReadByte();
							read_len += 1;

							if (stat != null)
							{
								stat.Add(d);
							}
						}while((d & 0x80) != 0);		// 継続チェック

						if (data != null)
						{
							RcpaActListData v = new RcpaActListData();
	
							v.m_gl_gp_no	= gl_gp_no;
							v.m_system_no   = system_no;
							v.m_syscam_no   = syscam_no;
							v.m_gl_gp_stat  = stat;
		
							data.Add(v);
						}
					}

					return true;
				}
			}
			catch
			{
			}
			return false;
		}
		/// <summary>
		/// Splits the list into records of at most six entries and writes one tag-142 record per
		/// chunk; a null or empty list writes nothing and returns false.
		/// </summary>
		public static Boolean WriteToFile(BinaryWriter bw, List<RcpaActListData> data)
		{
			try
			{
				if (data != null && data.Count() > 0)
				{
					UInt16 len = (UInt16)data.Count();
					// Ceiling division, e.g. 14 entries give (14 + 5) / 6 = 3 records.
					Byte	num = (Byte)((data.Count() + (Byte)BuffSize.MaxNum - 1) / (Byte)BuffSize.MaxNum);

					for (Byte snd_index=1; snd_index <= num; snd_index++)
					{
						// Every record except the last carries six entries, and the last carries
						// the remainder, e.g. 14 - 2 * 6 = 2.
						Byte cur_num = (Byte)((snd_index < num) ? (Byte)BuffSize.MaxNum : (len - (num - 1) * (Byte)BuffSize.MaxNum));	

						// buff[0] is never written; the record sits at buff[1] (tag), buff[2]
						// (length) and the payload from buff[3] on, so the write starts at offset
						// 1.
						Byte[] buff = new Byte[60];

						//RCPA実装状態(8E) 
						buff[1] = 142;

						//サブハードウエア情報 7バイト 
						Byte		index = 0;

						//システム番号
						buff[3 + index] = data[0].m_system_no;
						index++;
						// The seven-byte block built here is what ReadFromFile skips: the first
						// entry's system number, a fixed 18, the total entry count, the record
						// count, the record number and the number of entries in this record.
						buff[3 + index] = 18;
						index++;
						// 全アドレス数 (2バイト)
						Byte[] bytes = BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)len));
						buff[3 + index] = bytes[0];
						index++;
						buff[3 + index] = bytes[1];
						index++;
						//分割数 (1バイト)
						buff[3 + index] = num;
						index++;
						//分割番号 (1バイト)
						buff[3 + index] = snd_index;
						index++;
						//今回送信するアドレス数 (1バイト)
						buff[3 + index] = cur_num;
						index++;
						// 送信データ 1～6件
						int send_no = 0;
						for (int no = 1; no <= cur_num; no++)
						{
							// Index into the whole list, e.g. record 3, entry 1 maps to (3 - 1) *
							// 6 + 1 - 1 = 12.
							send_no = ((snd_index-1) * 6) + no - 1;

							bytes = BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)data[send_no].m_gl_gp_no));
							buff[3 + index] = bytes[0];
							index++;
							buff[3 + index] = bytes[1];
							index++;
							buff[3 + index] = data[send_no].m_system_no;
							index++;
							buff[3 + index] = data[send_no].m_syscam_no;
							index++;

							// Status bytes are copied as stored, so their 0x80 continuation bits
							// must already be correct for ReadFromFile to find where each entry
							// ends.
							for (int count=0; count < data[send_no].m_gl_gp_stat.Count(); count++)
							{
								buff[3 + index] = data[send_no].m_gl_gp_stat[count];
								index++;
							}
						}

						// データ長
						buff[2] = index;

						// Writes the tag, the length byte and the payload, 2 + index bytes
						// starting at buff[1].
						bw.Write(buff, 1, 2 + index);
					}
	
					return true;
				}
			}
			catch
			{
			}
			return false;
		}
		#endregion
	}

	/// <summary>
	/// In-memory form of a group file; IsDirty is cleared after a successful read or write.
	/// </summary>
	public class RcpaGroupFile
	{
		public enum BuffSize
		{
			CommentLen = 64,
		}

		public String				m_comment;
		public CameraFileHeader 	m_header;
		public String				FilePath { get; set; }	// filepath
		public bool					IsDirty { get; set; }	// 変更フラグ
		public List<RcpaGroupData>	m_data;

		public RcpaGroupFile()
		{
			IsDirty = false;
		}
		/// <summary>
		/// Builds a fresh header with fixed values (file type 190, attribute 1, camera numbers 0)
		/// and the current time, then formats the comment from that header. If the formatted text
		/// is 64 characters or longer, m_comment keeps its previous value.
		/// </summary>
		public void	InitHeader()
		{
			m_header = new CameraFileHeader();
			m_header.Clear();

			m_header.m_fileCode		= "CAM";
			m_header.m_fileVer		= "1.0";
			m_header.m_headerLen	= 128;
			m_header.m_fileType		= 190;
			m_header.m_fileNo		= 0;
			m_header.m_fileAttr		= 1;
			m_header.m_fileCount	= (Byte)(0);
			m_header.m_modelName	= 32;
			m_header.m_camNo		= 0;
			m_header.m_chuNo		= 0;
			m_header.m_ccuNo		= 0;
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
			if (s.Length < (Int32)BuffSize.CommentLen)
			{
				m_comment = s;
			}
		}
		#region ファイル操作
		/// <summary>
		/// Layout is 64 comment characters, the header, then m_dataLen / 2 entries of two bytes
		/// each; e.g. a data length of 10 gives 5 entries. A failed header or entry read returns
		/// null rather than a partly filled file.
		/// </summary>
		public static RcpaGroupFile ReadFromFile(BinaryReader br)
		{
			RcpaGroupFile v = null;
			try
			{
				v = new RcpaGroupFile();

				v.m_comment = new String(br.ReadChars((int)BuffSize.CommentLen));
		
				v.m_header = new CameraFileHeader();
				if (!v.m_header.ReadFromFile(br))
				{
					return null;
				}

				Int32 length = (Int32)v.m_header.m_dataLen/2;
				v.m_data = new List<RcpaGroupData>();
				for (Int32 i = 0; i < length; i++)
				{
					RcpaGroupData data = RcpaGroupData.ReadFromFile(br);
					if(data == null)
					{
						return null;
					}

					v.m_data.Add(data);
				}

				v.IsDirty = false;
			}
			catch
			{
				return null;
			}
			return v;
		}
		public Boolean WriteToFile(BinaryWriter bw)
		{
			try
			{
				// PadRight plus the fixed count write exactly 64 characters, padding short
				// comments with spaces and cutting long ones.
				bw.Write(m_comment.PadRight((Int32)BuffSize.CommentLen).ToCharArray(), 0, (Int32)BuffSize.CommentLen);
				// A null header or a null data list is skipped, so the output then lacks that
				// section.
				if (m_header != null)
				{
					if (!m_header.WriteToFile(bw))
					{
						return false;
					}
				}
				if (m_data != null)
				{
					for (Int32 i=0; i<m_data.Count(); i++)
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
			catch
			{
			}
			return false;
		}
		#endregion
	}

	/// <summary>
	/// In-memory form of an RCPA file: optional range data plus one list of entries gathered from
	/// all tag-142 records.
	/// </summary>
	public class RcpaFile
	{
		public enum BuffSize
		{
			CommentLen = 64,
		}

		public String				m_comment;
		public CameraFileHeader 	m_header;
		
		public String			FilePath {get; set;}				// filepath
		public bool				IsDirty { get; set; }				// 変更フラグ
		
		public UInt16				m_extModelCode;						// 拡張型式コード
		
		public RcpaRangeData		m_range;
		public List<RcpaActListData>m_data;

		public RcpaFile()
		{
			IsDirty = false;
		}
		/// <summary>
		/// Same header setup as RcpaGroupFile.InitHeader except attribute 0, count 1, and the given
		/// camera and file numbers.
		/// </summary>
		public void	InitHeader(Byte cam_no, Byte file_no)
		{
			m_header = new CameraFileHeader();
	
			m_header.Clear();

			m_header.m_fileCode		= "CAM";
			m_header.m_fileVer		= "1.0";
			m_header.m_headerLen	= 128;
			m_header.m_fileType		= 190;
			m_header.m_fileNo		= file_no;
			m_header.m_fileAttr		= 0;
			m_header.m_fileCount	= 1;
			m_header.m_modelName	= 32;  
			m_header.m_camNo		= cam_no;
			m_header.m_chuNo		= cam_no;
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
			if (s.Length < (Int32)BuffSize.CommentLen)
			{
				m_comment = s;
			}
		}
		#region ファイル操作
		public static RcpaFile ReadFromFile(BinaryReader br)
		{
			RcpaFile v = null;
			try
			{
				v = new RcpaFile();

				v.m_comment = new String(br.ReadChars((int)BuffSize.CommentLen));
		
				v.m_header = new CameraFileHeader();
				if (!v.m_header.ReadFromFile(br))
				{
					return null;
				}

				// The two bytes after the header are skipped on read and written back as zeros.
				br.ReadByte();
				br.ReadByte();

				v.m_extModelCode = (UInt16)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());

				// Reads records until the stream ends exactly at a tag byte; that
				// EndOfStreamException is the normal exit. The record readers' return values are
				// ignored, so a bad record is passed over without failing the file.
				while (true)
				{
					Byte func;
					try
					{
						func = br.ReadByte();
					}
					catch(EndOfStreamException)
					{
						break;
					}

					// Only the first tag-140 record is kept; later ones are read with null so
					// their bytes are still consumed.
					if (func == 140)
					{
						// マッチしなければその場ではエラーを返さない
						if (v.m_range == null)
						{
							v.m_range = new RcpaRangeData();
							RcpaRangeData.ReadFromFile(func, br, v.m_range);
						}
						else
						{
							RcpaRangeData.ReadFromFile(func, br, null);
						}
					}
					else if (func == 142)
					{
						if (v.m_data == null)
						{
							v.m_data = new List<RcpaActListData>();
						}

						RcpaActListData.ReadFromFile(func, br, v.m_data);
					}
					else
					{
						// Unknown tags are skipped by their length byte, which keeps the stream
						// aligned on the next record.
						Byte len = br.ReadByte();
						br.ReadBytes(len);
					}
				}

				v.IsDirty = false;
			}
			catch
			{
				return null;
			}

			return v;
		}
		/// <summary>
		/// Writes in the order ReadFromFile expects: comment, header, two zero bytes, extended
		/// model code, the range record, then the tag-142 records.
		/// </summary>
		public Boolean WriteToFile(BinaryWriter bw)
		{
			try
			{
				bw.Write(m_comment.PadRight((Int32)BuffSize.CommentLen).ToCharArray(), 0, (Int32)BuffSize.CommentLen);
				if (m_header != null)
				{
					if (!m_header.WriteToFile(bw))
					{
						return false;
					}
				}

				bw.Write((Byte)0);
				bw.Write((Byte)0);

				bw.Write((UInt16)IPAddress.HostToNetworkOrder((Int16)m_extModelCode));

				if (m_range != null)
				{
					if (!RcpaRangeData.WriteToFile(bw, m_range))
					{
						return false;
					}
				}
				// An empty m_data list makes RcpaActListData.WriteToFile return false, so the
				// whole write fails.
				if (m_data != null)
				{
					// 変換エラー出力はチェックする
					if (RcpaActListData.WriteToFile(bw, m_data) == false)
					{
						return false;
					}
				}

				IsDirty = false;

				return true;
			}
			catch
			{
			}
			return false;
		}
		#endregion
	}
}
