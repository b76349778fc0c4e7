using System.Xml;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telririx.Msupc1
{
	/// <summary>
	/// Product-specific settings class
	/// </summary>
	public class ProductSettings {

		/// <summary>
		/// Flag indicating whether the settings for master client mode can be edited (Config-Dialog)
		/// </summary>
		[XmlElement( "PermitMasterClientModeSetting" )]
		public bool m_permitMasterClientModeSetting;

		/// <summary>
		/// Application settings deserialization
		/// </summary>
		/// <param name="path">XML file path of application settings</param>
		public static ProductSettings Deserialize( string path ) {
			ProductSettings ps = null;
			FileStream st = null;

			try {
				XmlSerializer xser = new XmlSerializer( typeof( ProductSettings ) );
				st = new FileStream( path, FileMode.Open, FileAccess.Read, FileShare.Read );
				ps = xser.Deserialize( st ) as ProductSettings;
			} catch {
				// Do not report exception.
			} finally {
				if( st != null ) {
					st.Close();
				}
			}

			if( ps == null ) {
				ps = new ProductSettings();
			}

			return ps;
		}

		[XmlAttribute( "FileVersion" )]
		public string m_version = "1.0";
	}
}
