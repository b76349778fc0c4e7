/*
 * Converts panel-to-camera assignments from a byte array into XML-serializable entries and saves
 * or loads them as a backup file. The constructor hands a non-null value to SetRcpaValue, which
 * keeps only panels whose camera differs from the panel number. Serialize and Deserialize use
 * XmlSerializer, close the stream in every case and pass any error on to the caller. CcuaValue
 * pairs a CCU number with a camera number in the same element layout.
 */
using Telririx.Common.CnaClassLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Telririx.Msupc1
{
	[XmlRoot( "RcpAssignBackup" )]
	public class RcpaBackupFile {

		[ XmlAttribute( "FileVersion" )]
		public string m_version = "1.0";

		[XmlElement( "RcpAssignValue" )]
		public RcpaValue[] m_rcpa_value;

		public RcpaBackupFile( CnaByteArrayValue? val ) {
			if ( val != null ) {
				SetRcpaValue( (CnaByteArrayValue)val );
			}
		}
		/// <summary>
		/// The parameterless form is needed by XmlSerializer and leaves m_rcpa_value null.
		/// </summary>
		public RcpaBackupFile() : this( null ) {
		}

		public void Serialize( string file_name ) {
			System.IO.FileStream st = null;
			try {
				XmlSerializer xser = new XmlSerializer( typeof( RcpaBackupFile ) );
				st = new System.IO.FileStream( file_name, System.IO.FileMode.Create );

				xser.Serialize( st, this );
			} catch {
				throw;
			} finally {
				if( st != null ) {
					st.Close();
				}
			}
		}

		public static RcpaBackupFile Deserialize( string file_name ) {
			RcpaBackupFile val = null;
			System.IO.FileStream st = null;

			try {
				XmlSerializer xser = new XmlSerializer( typeof( RcpaBackupFile ) );
				st = new System.IO.FileStream( file_name, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read );
				val = xser.Deserialize( st ) as RcpaBackupFile;

			} catch {
				throw;
			} finally {
				if( st != null ) {
					st.Close();
				}
			}
			return val;
		}

		/// <summary>
		/// Array index i stands for panel i+1. For m_value {1, 5, 3}, panels 1 and 3 match their
		/// cameras and are skipped, and only (2, 5) is stored, so the method returns 1. When the
		/// value is invalid or every panel matches its camera, m_rcpa_value keeps its earlier
		/// contents and 0 is returned.
		/// </summary>
		public int SetRcpaValue( CnaByteArrayValue rcpa_val ) {
			if ( rcpa_val.m_valid == true ) {
				List<RcpaValue> l_val = null;
				for ( int i = 0; i < rcpa_val.m_value.Count(); i++ ) {
					byte panel = (byte)( i + 1 );
					byte camera = rcpa_val.m_value[ i ];
					// The byte cast wraps index 255 to panel 0, so the panel > 0 test drops that
					// entry.
					if ( panel > 0 && panel != camera ) {
						if ( l_val == null ) {
							l_val = new List<RcpaValue>();
						}
						l_val.Add( new RcpaValue( panel, camera ) );
					}
				}
				if ( l_val != null ) {
					m_rcpa_value = l_val.ToArray();
					return m_rcpa_value.Count();
				}
			}
			return 0;
		}
	}
	public class RcpaValue {
		[XmlElement( "PanelNo" )]
		public int m_panel_no;
		[XmlElement( "CameraNo" )]
		public int m_camera_no;
		public RcpaValue( int pnl_no, int cam_no ) {
			m_panel_no = pnl_no;
			m_camera_no = cam_no;
		}
		/// <summary>
		/// Parameterless constructor for XmlSerializer.
		/// </summary>
		public RcpaValue() : this( 0, 0 ) {
		}
	}
	public class CcuaValue {
		[XmlElement( "CcuNo" )]
		public int m_ccu_no;
		[XmlElement( "CameraNo" )]
		public int m_camera_no;
		public CcuaValue( int ccu_no, int cam_no ) {
			m_ccu_no = ccu_no;
			m_camera_no = cam_no;
		}
		public CcuaValue() : this( 0, 0 ) {
		}
	}
}
