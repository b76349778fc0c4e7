/*
 * Holds a tree of tab descriptions, each naming a TabItem and an optional nested TabControl, with
 * a visibility flag and child nodes. SetupControl must run first: it resolves those names to
 * controls found from a parent element, and children are searched from their own node's TabItem.
 * ReadConfig and WriteConfig load and store every named node's flag in a registry key as a DWORD
 * of 1 or 0. SetVisibility then shows or collapses the controls according to CheckVisibility.
 * FindControl maps a control back to its node.
 */
using Telririx.Common.CnaClassLibrary;
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Msupc1
{
	/// <summary>
	/// タブアイテム情報
	/// </summary>
	public class TabInfoData {

		/// <summary>
		/// Nameプロパティ
		/// </summary>
		public string Name { get; private set; }
		
		/// <summary>
		/// Ctrlプロパティ
		/// </summary>
		public TabItem Ctrl { get; private set; }

		/// <summary>
		/// Visibleプロパティ
		/// </summary>
		public bool Visible { get; set; }

		/// <summary>
		/// McsOnlyプロパティ
		/// </summary>
		public bool McsOnly { get; private set; }

		/// <summary>
		/// SubNameプロパティ
		/// </summary>
		public string SubName { get; private set; }

		/// <summary>
		/// SubCtrlプロパティ
		/// </summary>
		public TabControl SubCtrl { get; private set; }

		/// <summary>
		/// SubItemsプロパティ
		/// </summary>
		public TabInfoData[] SubItems { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="TabInfoData"/> class.
		/// </summary>
		/// <param name="name">コントロール名.</param>
		/// <param name="visible">表示状態.</param>
		/// <param name="mcsOnly">シミュレータ動作時使用不可機能であるかどうか.</param>
		public TabInfoData( string name, bool visible, bool mcsOnly, string subName, TabInfoData[] subItems ) {
			this.Name = name;
			this.Ctrl = null;
			this.Visible = visible;
			this.McsOnly = mcsOnly;
			this.SubName = subName;
			this.SubCtrl = null;
			// A null subItems leaves SubItems null, which marks the node as a leaf for every
			// recursive method.
			if ( subItems != null ) {
				this.SubItems = subItems;
			}
		}

		public void SetupControl( FrameworkElement parent ) {
			// Controls that are already resolved are not looked up again, so repeated calls keep
			// the first match.
			if( Ctrl == null && !( string.IsNullOrEmpty( Name ) ) ) {
				Ctrl = parent.FindName( Name ) as TabItem;
			}
			if( SubCtrl == null && !( string.IsNullOrEmpty( SubName ) ) ) {
				SubCtrl = parent.FindName( SubName ) as TabControl;
			}

			if ( SubItems != null ) {
				if( Ctrl != null ) {
					// If this node's TabItem was not found, children are searched from the same
					// parent instead.
					parent = Ctrl;
				}

				foreach( TabInfoData ti in SubItems ) {
					if( ti != null ) {
						ti.SetupControl( parent );
					}
				}
			}
		}

		/// <summary>
		/// コンフィグ情報からタブ表示状態を読み込み.
		/// </summary>
		/// <param name="subkey">表示状態レジストリキー.</param>
		public void ReadConfig( Microsoft.Win32.RegistryKey subkey ) {
			if( !string.IsNullOrEmpty( Name ) ) {
				// The current flag is the default, so a missing registry value keeps the
				// constructor's setting.
				Visible = ( 0 != ( int )subkey.GetValue( Name, ( this.Visible ? 1 : 0 ) ) );
			}

			if ( SubItems != null ) {
				foreach( TabInfoData ti in SubItems ) {
					if( ti != null ) {
						ti.ReadConfig( subkey );
					}
				}
			}
		}

		/// <summary>
		/// コンフィグ情報にタブ表示状態を書き込み.
		/// </summary>
		/// <param name="subkey">表示状態レジストリキー.</param>
		public void WriteConfig( Microsoft.Win32.RegistryKey subkey ) {
			if( !string.IsNullOrEmpty( Name ) ) {
				try {
					subkey.SetValue( Name, ( Visible ? 1 : 0 ), Microsoft.Win32.RegistryValueKind.DWord );
				} catch {
					// Do not report exceptions.
				}
			}

			if ( SubItems != null ) {
				foreach( TabInfoData ti in SubItems ) {
					if( ti != null ) {
						ti.WriteConfig( subkey );
					}
				}
			}
		}

		public Visibility SetVisibility() {
			App app = ( App )Application.Current;
			Visibility vs = Visibility.Collapsed;

			// Children are updated only when this node is shown. Collapsing a node leaves its
			// children's Visibility as it was.
			if( Visible && CheckVisibility() ) {
				vs = Visibility.Visible;
				if( Ctrl != null ) {
					Ctrl.Visibility = vs;
				}

				if( SubCtrl != null ) {
					SubCtrl.Visibility = vs;
				}

				if( SubItems != null ) {
					foreach( TabInfoData ti in SubItems ) {
						if( ti != null ) {
							ti.SetVisibility();
						}
					}
				}
			} else {
				vs = Visibility.Collapsed;
				if( Ctrl != null ) {
					Ctrl.Visibility = vs;
				}

				if( SubCtrl != null ) {
					SubCtrl.Visibility = vs;
				}
			}

			return vs;
		}

		public bool CheckVisibility() {
			App app = ( App )Application.Current;

			if ( Visible == false ) {
				return false;
			}

			// In CNS_BRIDGE mode, nodes marked McsOnly are always hidden.
			if( ( app.CnsMode == CnsConnectionSetting.CNS_BRIDGE ) && McsOnly ) {
				return false;
			}

			// A node with children is shown only if at least one child is shown. If every child
			// has Visible false, or the array is empty, the parent is hidden too.
			if ( SubItems == null ) {
				return true;
			}
			bool found = false;
			foreach( TabInfoData ti in SubItems ) {
				if( ti != null && ti.CheckVisibility() ) {
					found = true;
					break;
				}
			}
			return found;
		}

		public TabInfoData FindControl( FrameworkElement ctrl ) {
			TabInfoData ti = null;
			// Controls are compared by reference. The search is depth-first, returns the first
			// match and gives null when nothing matches.
			if ( Ctrl == ctrl ) {
				ti = this;
			} else {
				if ( SubItems != null ) {
					foreach( TabInfoData ti_item in SubItems ) {
						if ( ti_item != null ) {
							ti = ti_item.FindControl( ctrl );
							if ( ti != null ) {
								break;
							}
						}
					}
				}
			}
			return ti;
		}
	}
}
