using System;
using System.Linq;

namespace Telririx.Msupc1
{
	/// <summary>
	/// IP Value 
	/// </summary>
	public struct IpValue : IComparable, IComparable<IpValue> {

		public string m_address;
		public string m_comment;

		/// <summary>
		/// Entryプロパティ
		/// </summary>
		public string Entry {
			get {
				return m_address + "\t" + m_comment;
			}
			set {
				if( string.IsNullOrEmpty( value ) ) {
					return; 
				}
				
				char[] sep = new char[] { '\t' };
				string[] args = value.Split( sep );
				if( args.Count() >= 1 ) {
					m_address = args[ 0 ];
				} else {
					m_address = string.Empty;
				}
				if( args.Count() >= 2 ) {
					m_comment = args[ 1 ];
				} else {
					m_comment = string.Empty;
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IpValue"/> struct.
		/// </summary>
		/// <param name="entry">The entry.</param>
		public IpValue( string entry ) {
			this.m_address = string.Empty;
			this.m_comment = string.Empty;

			this.Entry = entry;
		}

		/// <summary>
		/// Compares to.
		/// </summary>
		/// <param name="other">The other.</param>
		/// <returns></returns>
		public int CompareTo( IpValue other ) {
			return this.m_address.CompareTo( other.m_address );
		}

		/// <summary>
		/// Compares to.
		/// </summary>
		/// <param name="other">The other.</param>
		/// <returns></returns>
		public int CompareTo( object other ) {
			return this.CompareTo( ( IpValue )other );
		}
	}
}
