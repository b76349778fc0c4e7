using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;

namespace Telririx.Common.CameraFile
{
	public class CameraFileTypeName
	{
		public CameraFileHeader.KindOfFile m_value;
		public string m_name;
	}


	public class CameraFileHeader
	{
		public  const string FILE_COMMENT
			= "Windows\r\n{0}\r\n{1:D4}/{2:D2}/{3:D2} {4:D2}:{5:D2}\r\n";

		public  const string FILE_CODE = "CAM";
		public  const string FILE_VERSION = "1.0";

		//File Header
		public string			m_fileCode;			// File Code
		public string			m_fileVer;			// File Version
		public UInt16			m_headerLen;		// Header Length (Normal 128bytes)

		public Byte				m_fileType;			// File Type
		public Byte				m_fileNo;			// File No
		public Byte				m_fileAttr;			// File Attribute
		public Byte				m_fileCount;		// File Count

		public Byte				m_modelName;		// Model Name (Unused)
		public Byte				m_camNo;			// Camera No
		public Byte				m_chuNo;			// CHU No (unused)
		public Byte				m_ccuNo;			// CCU No (unused)

		public Byte[]			m_encryptFlag = new Byte[3];		// Data Encryption Status (unused)
		public Byte[]			m_reserve1 = new Byte[1];			// Reserved
		public UInt32			m_dataLen;									// Data Byte Length

		public UInt16			m_updataYear;		// Update Year Information
		public Byte				m_updataMon;		// Update Month Information
		public Byte				m_updataMDay;		// Update Day of Month
		public Byte				m_updataWDay;		// Update Day of Week
		public Byte				m_updataHour;		// Update Hour Information
		public Byte				m_updataMin;		// Update Minute Information
		public Byte				m_updataSec;		// Update Second Information

		public string			m_comment;			// Updated Device Information (32 bytes not including final addition of NULL)

		public UInt32			m_refChecksum;		// XOR checksum of data section
		public UInt16			m_extModelCode;		// Camera Model Code

		public Byte				m_headerExtFlag;	// 0:Normal Header, 1:New style (unused)
		public Byte				m_signalFormat;		// Signal format (unused)

		public Byte[]			m_reserve2 = new Byte[8];							/* Reserved */

		public UInt16			m_romModelCode;		// Camera Model Code for ROM

		public Byte				m_binDataCount;		// Binary Data *Sub Header Count      (0 to 255)
		public Byte				m_binDataType;		// Binary Data *Sub Header type       (unused)

		public Byte[]			m_reserve3 = new Byte[4];							// Reserved

		public string			m_softVer;			// SoftWare version information RanBun ASCII
		public string			m_softName;			// SoftWare name RanBun ASCII


		public Byte[]			m_reserve4 = new Byte[16];							// Reserved

		public static CameraFileTypeName[] m_cameraFileTypeNames = new CameraFileTypeName[]
		{
			new CameraFileTypeName(){m_value=KindOfFile.ALL_FILES,							m_name="ALL FILES"},
			new CameraFileTypeName(){m_value=KindOfFile.STANDARD_FILE,						m_name="STANDARD FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.SETUP_FILE,							m_name="SETUP FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.SCENE_FILE,							m_name="SCENE FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.REFERENCE_FILE,						m_name="REFERENCE FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.MASTER_SETUP_FILE,					m_name="MASTER SETUP FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.AWB_FILE,							m_name="AWB FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.LENS_FILE,							m_name="LENS FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.IRIS_FILE,							m_name="IRIS FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.OHB_FILE,							m_name="OHB FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.OFFSET_FILE,						m_name="OFFSET FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.COLOR_REFERENCE_FILE,				m_name="COLOR REFERENCE FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.TRIMMING_FILE,						m_name="TRIMMING FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.MASTER_BLACK_FILE,					m_name="MASTER BLACK FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.PRESET_SCENE_FILE,					m_name="PRESET SCENE FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.OPERATER_FILE,						m_name="OPERATER FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.PRESET_OPERATER_FILE,				m_name="PRESET OPERATER FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.GAMMA_FILE,							m_name="USER GAMMA FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.EXTENDER_FILE,						m_name="EXTENDER FILE"},

			new CameraFileTypeName(){m_value=KindOfFile.USER_FILE,							m_name="USER FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.USER_ALL_FILE,						m_name="USER ALL FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.BACKUP_FILE,						m_name="BACKUP FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.SERVICE_FILE,						m_name="SERVICE FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.FACTORY_FILE,						m_name="FACTORY FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.LOG_FILE,							m_name="LOG FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.SNAP_FILE,							m_name="SNAP FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.PRESET_MATRIX_FILE,					m_name="CUSTOM PRESET MATRIX FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.HDRC_CONFIG_FILE,					m_name="CONVERTER ALL-SETTINGS FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.HDR_USER_GAMMA_FILE,				m_name="HDR USER GAMMA FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.EXTEND_FILE,						m_name="EXTEND FILE"},
			new CameraFileTypeName(){m_value=KindOfFile.ROM_DATA_FILE,						m_name="ROM DATA FILE"},
		};

		public enum BuffSize: int
		{
			Size				= 128,					// Header Buffer Size.
			FileCodeLen			= 3,					// File Code Length
			FileVerLen			= 3,					// FIle Version Rength
			EncryptFlagLen		= 3,					// Encryption Flag Length
			Reserve1Len			= 1,					// For Test File Identification 1bte
			CommentLen			= 32,					// Compnent Buffer Length
			Reserve2Len			= 8,					// Reserved 2 (8 bytes)
			Reserve3Len			= 4,					// Reserved 3 (4 bytes)
			SoftVerLen			= 8,					// File Detail Information Byte Length "RanBun ASCII"
			SoftNameLen			= 16,					// File Detail Information Byte Length "RanBun ASCII"
			Reserve4Len			= 16					// Reserved 4 (16 bytes)
		}

		public enum FileAttr: int
		{
			NORMAL_FILE			= 0,
			GROUP_FILE			= 1
		}

		public enum KindOfFile: int
		{
			//Conventional File Type (MS300A)
			ALL_FILES				= 0,
			STANDARD_FILE			= 1,
			SETUP_FILE				= 2,
			SCENE_FILE				= 3,
			REFERENCE_FILE			= 4,
			MASTER_SETUP_FILE		= 5,
			AWB_FILE				= 6,
			LENS_FILE				= 7,
			IRIS_FILE				= 8,
			OHB_FILE				= 9,
			OFFSET_FILE				= 10,
			COLOR_REFERENCE_FILE	= 11,
			TRIMMING_FILE			= 12,
			MASTER_BLACK_FILE		= 13,
			PRESET_SCENE_FILE		= 14,
			OPERATER_FILE			= 15,
			PRESET_OPERATER_FILE	= 16,
			GAMMA_FILE				= 17,
			EXTENDER_FILE			= 18,

			//New File Type (MS320)
			USER_FILE				= 19,
			USER_ALL_FILE			= 20,
			BACKUP_FILE				= 21,
			SERVICE_FILE			= 22,
			FACTORY_FILE			= 23,
			LOG_FILE				= 24,
			SNAP_FILE				= 25,

			//MS7600
			PRESET_MATRIX_FILE		= 26,
			HDRC_CONFIG_FILE		= 27,
			HDR_USER_GAMMA_FILE		= 28,

			//HDR
			EXTEND_FILE				= 30,
			ROM_DATA_FILE			= 31,

			//EDI
			SRLIVE_METADATA_FILE	= 32,
		}

		public enum KindOfTarget
		{
			OLD_STYLE_FILE		= 0,
			BVP500_FILE			= 32,
			CCU700_FILE			= 64,
			HDC700_FILE			= 96,
			BVP700_FILE			= 128,
			EXT_UNIT_FILE		= 160,
			BINARY_FILE			= 224
		}


		public void Clear()
		{
			m_fileCode		= string.Empty;			// File Code
			m_fileVer		= string.Empty;			// File Version
			m_headerLen		= 0;					// Header Length (Normal 128bytes)

			m_fileType		= 0;					// File Type
			m_fileNo		= 0;					// File No
			m_fileAttr		= 0;					// File Attribute
			m_fileCount		= 0;					// File Count

			m_modelName		= 0;					// Model Name (Unused)
			m_camNo			= 0;					// Camera No
			m_chuNo			= 0;					// CHU No (unused)
			m_ccuNo			= 0;					// CCU No (unused)

			Array.Clear(m_encryptFlag, 0, 3);		// Data Encryption Status (unused)

			m_dataLen		= 0;					// Data Byte Length

			m_updataYear	= 0;					// Year Information 
			m_updataMon		= 0;					// Month information
			m_updataMDay	= 0;					// Day of Month information
			m_updataWDay	= 0;					// Day of Week information
			m_updataHour	= 0;					// Hour information
			m_updataMin		= 0;					// Minute information
			m_updataSec		= 0;					// Second information

			m_comment		= string.Empty;			// Updated Device Information (32bytes)

			m_refChecksum	= 0;					// Data Check Sum Value
			m_extModelCode	= 0;					// Camera Model 

			m_headerExtFlag	= 0;					// 0:Normal Header 1:Ext Header (unused)
			m_signalFormat	= 0;					// Signal Format (unused)

			m_romModelCode	= 0;					// Camera Model Code for ROM	

			m_binDataCount	= 0;					// Binary Data Sub Header count (0 to 255)
			m_binDataType	= 0;					// Binary Data Type (unused)

			m_softVer		= string.Empty;			// Software Version Information 
			m_softName		= string.Empty;			// Software Name
		}

		public void SetUpdateDate(DateTime t)
		{
			m_updataYear	= (UInt16)t.Year;
			m_updataMon		= (Byte)t.Month;
			m_updataMDay	= (Byte)t.Day;
			m_updataWDay	= (Byte)t.DayOfWeek;
			m_updataHour	= (Byte)t.Hour;
			m_updataMin		= (Byte)t.Minute;
			m_updataSec		= (Byte)t.Second;
		}

		public virtual Boolean ReadFromFile(BinaryReader br)
		{
			m_fileCode		= new string(br.ReadChars(3)).Trim('\0');
			m_fileVer		= new string(br.ReadChars(3)).Trim('\0');
			m_headerLen		= (UInt16)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());

			m_fileType		= br.ReadByte();
			m_fileNo		= br.ReadByte();
			m_fileAttr		= br.ReadByte();
			m_fileCount		= br.ReadByte();

			m_modelName		= br.ReadByte();
			m_camNo			= br.ReadByte();
			m_chuNo			= br.ReadByte();
			m_ccuNo			= br.ReadByte();

			m_encryptFlag	= br.ReadBytes(3);
			m_reserve1		= br.ReadBytes(1);
			m_dataLen		= (UInt32)IPAddress.NetworkToHostOrder((Int32)br.ReadUInt32());

			m_updataYear	= (UInt16)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());
			m_updataMon		= br.ReadByte();
			m_updataMDay	= br.ReadByte();
			m_updataWDay	= br.ReadByte();
			m_updataHour	= br.ReadByte();
			m_updataMin		= br.ReadByte();
			m_updataSec		= br.ReadByte();

			m_comment		= new string(br.ReadChars(32)).Trim('\0');
	
			m_refChecksum	= (UInt32)IPAddress.NetworkToHostOrder((Int32)br.ReadUInt32());
			m_extModelCode	= (UInt16)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());

			m_headerExtFlag	= br.ReadByte();
			m_signalFormat	= br.ReadByte();
			m_reserve2		= br.ReadBytes(8);
			m_romModelCode	= (UInt16)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());

			m_binDataCount	= br.ReadByte();
			m_binDataType	= br.ReadByte();
			m_reserve3		= br.ReadBytes(4);

			m_softVer		= new string(br.ReadChars(8)).Trim('\0');
			m_softName		= new string(br.ReadChars(16)).Trim('\0');
			m_reserve4		= br.ReadBytes(16);

			return true;
		}

		/**
		 *	Reads data from the CAM file and checks the consistency.
		 *	@param	br	BinaryReader object.
		 *	@return		If the function succeeds, the return value is true. Otherwise, the return value is false.
		 */
		public Boolean ReadFromFileWithCheck(BinaryReader br)
		{
			if( !ReadFromFile(br) )
			{
				return false;
			}

			//If the header size is larger than the current version used size, the size is adjusted to the header size read from the file.
			if( m_headerLen > (UInt16)BuffSize.Size )
			{
				//Reserve4 Additional (Version-up Compatible)
				for( int n = 0; n < m_headerLen - (UInt16)BuffSize.Size ; n++ )
				{
					br.ReadByte();
				}
			}
			else if( m_headerLen < (UInt16)BuffSize.Size )
			{
				//File size is too small.
				return false;
			}

			if( m_dataLen > UInt16.MaxValue )
			{
				//File size is too large.
				return false;
			}

			return true;
		}

		/**
		 *	Reads data from the CAM file.
		 *	@param	br	BinaryReader object.
		 *	@return		Instance of CameraFileHeader class. If the function fails, the return value is null.
		 */
		public static CameraFileHeader ReadFromFile2(BinaryReader br)
		{
			CameraFileHeader hdr = null;
			try
			{
				String				fileCode		= new string(br.ReadChars((int)CameraFileHeader.BuffSize.FileCodeLen)).Trim('\0');
				String				fileVer			= new string(br.ReadChars((int)CameraFileHeader.BuffSize.FileVerLen)).Trim('\0');
				UInt16				headerLen		= (UInt16)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());

				Byte				fileType		= br.ReadByte();
				Byte				fileNo			= br.ReadByte();
				Byte				fileAttr		= br.ReadByte();
				Byte				fileCount		= br.ReadByte();

				Byte				modelName		= br.ReadByte();
				Byte				camNo			= br.ReadByte();
				Byte				chuNo			= br.ReadByte();
				Byte				ccuNo			= br.ReadByte();

				Byte[]				encryptFlag		= br.ReadBytes((int)CameraFileHeader.BuffSize.EncryptFlagLen);
				Byte[]				reserve1		= br.ReadBytes((int)CameraFileHeader.BuffSize.Reserve1Len);
				UInt32				dataLen			= (UInt32)IPAddress.NetworkToHostOrder((Int32)br.ReadUInt32());

				UInt16				updataYear		= (UInt16)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());
				Byte				updataMon		= br.ReadByte();
				Byte				updataMDay		= br.ReadByte();
				Byte				updataWDay		= br.ReadByte();
				Byte				updataHour		= br.ReadByte();
				Byte				updataMin		= br.ReadByte();
				Byte				updataSec		= br.ReadByte();
				String				comment			= new string(br.ReadChars((int)CameraFileHeader.BuffSize.CommentLen)).Trim('\0');

				UInt32				refChecksum		= (UInt32)IPAddress.NetworkToHostOrder((Int32)br.ReadUInt32());
				UInt16				extModelCode	= (UInt16)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());

				Byte				headerExtFlag	= br.ReadByte();
				Byte				signalFormat	= br.ReadByte();

				Byte[]				reserve2		= br.ReadBytes((int)CameraFileHeader.BuffSize.Reserve2Len);

				UInt16				romModelCode	= (UInt16)IPAddress.NetworkToHostOrder((Int16)br.ReadUInt16());

				Byte				binDataCount	= br.ReadByte();
				Byte				binDataType		= br.ReadByte();
				Byte[]				reserve3		= br.ReadBytes((int)CameraFileHeader.BuffSize.Reserve3Len);
				String				softVer			= new string(br.ReadChars((int)CameraFileHeader.BuffSize.SoftVerLen)).Trim('\0');
				String				softName		= new string(br.ReadChars((int)CameraFileHeader.BuffSize.SoftNameLen)).Trim('\0');
				Byte[]				reserve4		= br.ReadBytes((int)CameraFileHeader.BuffSize.Reserve4Len);

				hdr = new CameraFileHeader();
				hdr.m_fileCode		= fileCode;
				hdr.m_fileVer		= fileVer;
				hdr.m_headerLen		= headerLen;

				hdr.m_fileType		= fileType;
				hdr.m_fileNo		= fileNo;
				hdr.m_fileAttr		= fileAttr;
				hdr.m_fileCount		= fileCount;

				hdr.m_modelName		= modelName;
				hdr.m_camNo			= camNo;
				hdr.m_chuNo			= chuNo;
				hdr.m_ccuNo			= ccuNo;

				hdr.m_encryptFlag	= encryptFlag;
				hdr.m_reserve1		= reserve1;
				hdr.m_dataLen		= dataLen;

				hdr.m_updataYear	= updataYear;
				hdr.m_updataMon		= updataMon;
				hdr.m_updataMDay	= updataMDay;
				hdr.m_updataWDay	= updataWDay;
				hdr.m_updataHour	= updataHour;
				hdr.m_updataMin		= updataMin;
				hdr.m_updataSec		= updataSec;

				hdr.m_comment		= comment;

				hdr.m_refChecksum	= refChecksum;
				hdr.m_extModelCode	= extModelCode;

				hdr.m_headerExtFlag	= headerExtFlag;
				hdr.m_signalFormat	= signalFormat;

				hdr.m_reserve2		= reserve2;

				hdr.m_romModelCode	= romModelCode;

				hdr.m_binDataCount	= binDataCount;
				hdr.m_binDataType	= binDataType;
				hdr.m_reserve3		= reserve3;

				hdr.m_softVer		= softVer;
				hdr.m_softName		= softName;
				hdr.m_reserve4		= reserve4;
			}
			catch
			{
				return null;
			}

			return hdr;
		}

		public virtual Boolean WriteToFile(BinaryWriter bw)
		{
			bw.Write(m_fileCode.PadRight(3, '\0').ToCharArray(), 0, 3);
			bw.Write(m_fileVer.PadRight(3, '\0').ToCharArray(), 0, 3);
			bw.Write((UInt16)IPAddress.HostToNetworkOrder((Int16)m_headerLen));

			bw.Write(m_fileType);
			bw.Write(m_fileNo);
			bw.Write(m_fileAttr);
			bw.Write(m_fileCount);

			bw.Write(m_modelName);
			bw.Write(m_camNo);
			bw.Write(m_chuNo);
			bw.Write(m_ccuNo);

			bw.Write(m_encryptFlag);
			bw.Write(m_reserve1);
			bw.Write((UInt32)IPAddress.HostToNetworkOrder((Int32)m_dataLen));

			bw.Write((UInt16)IPAddress.HostToNetworkOrder((Int16)m_updataYear));
			bw.Write(m_updataMon);
			bw.Write(m_updataMDay);
			bw.Write(m_updataWDay);
			bw.Write(m_updataHour);
			bw.Write(m_updataMin);
			bw.Write(m_updataSec);

			bw.Write(m_comment.PadRight(32, '\0').ToCharArray(), 0, 32);

			bw.Write((UInt32)IPAddress.HostToNetworkOrder((Int32)m_refChecksum));
			bw.Write((UInt16)IPAddress.HostToNetworkOrder((Int16)m_extModelCode));

			bw.Write(m_headerExtFlag);
			bw.Write(m_signalFormat);

			bw.Write(m_reserve2);

			bw.Write((UInt16)IPAddress.HostToNetworkOrder((Int16)m_romModelCode));

			bw.Write(m_binDataCount);
			bw.Write(m_binDataType);

			bw.Write(m_reserve3);

			bw.Write(m_softVer.PadRight(8, '\0').ToCharArray(), 0, 8);
			bw.Write(m_softName.PadRight(16, '\0').ToCharArray(), 0, 16);

			bw.Write(m_reserve4);

			return true;
		}

		public string GetCameraFileTypeName()
		{
			string name = string.Empty;
			foreach (var record in m_cameraFileTypeNames)
			{
				if ((record != null) && ((Byte)record.m_value == (m_fileType & 0x1F)))
				{
					name = record.m_name;
					break;
				}
			}
			return name;
		}

		/**
		 *	Gets the file number which does not exist in the directory.
		 *	@param	dir		Directory name.
		 *	@param	fmt		File name format ({0:0000}.cam)
		 *	@param	count	Number of files to be picked up.
		 */
		public static int[] GetNewCamFileNo(string dir, string fmt, int count)
		{
			List<int> lstNo = new List<int>();

			for (int i = 1; i <= 9999; i++)
			{
				if (lstNo.Count() >= count)
				{
					break;
				}

				if (!File.Exists(dir + string.Format(fmt, i)))
				{
					lstNo.Add(i);
				}
			}

			if (lstNo.Count() < count)
			{
				return null;
			}

			return lstNo.ToArray();
		}
	}

	[Serializable]
	public class ConverterFileData
	{

		public Byte[] m_command;

		/**
		 *	Constructor.
		 */
		public ConverterFileData()
		{
		}

		/**
		 *	Copy constructor.
		 *	@param	src		Source object.
		 */
		public ConverterFileData(ConverterFileData src)
		{
			m_command = null;
			if (src.m_command != null && src.m_command.Length != 0)
			{
				m_command = new byte[src.m_command.Length];
				System.Array.Copy(src.m_command, m_command, m_command.Length);
			}
		}

		/**
		 *	Reads data from the file.
		 *	@param	br			BinaryReader object.
		 *	@param	data_len	The length of the data (byte).
		 *	@return				If the function succeeds, the return value is true. Otherwise, the return value is false.
		 */
		public virtual Boolean ReadFromFile(BinaryReader br, int data_len)
		{
			try
			{
				m_command = br.ReadBytes(data_len);
			}
			catch
			{
				return false;
			}

			return true;
		}

		/**
		 *	Writes data to the file.
		 *	@param	bw		BinaryWriter object.
		 *	@return			If the function succeeds, the return value is true. Otherwise, the return value is false.
		 */
		public virtual Boolean WriteToFile(BinaryWriter bw)
		{
			try
			{
				bw.Write(m_command);
			}
			catch
			{
				return false;
			}

			return true;
		}
	}

}
