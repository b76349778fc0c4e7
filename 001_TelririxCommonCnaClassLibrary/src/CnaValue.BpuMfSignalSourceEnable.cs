/*
 * Groups the CnaValue settings into three sets of properties. The first is one colour-space enable
 * format and thirty-three signal-source enable formats, all of type CnaMultiFormatArrayValue. The
 * second is twenty-one current formats of type CnaMultiFormatValue. Every getter returns its
 * backing field unchanged. Every setter writes into that field rather than reassigning it, in a
 * fixed order: m_valid first, then m_fource inverted, then m_value, and only after all three a
 * NotifyChanged call naming the property. No setter compares the incoming data with what is
 * stored, so every assignment counts as a change.
 */
#region Using Directives

using System.Xml.Serialization;
using System.ComponentModel;

using System.Windows;

#endregion

namespace Telririx.Common.CnaClassLibrary
{
	public partial class CnaValue : INotifyPropertyChanged
	{
		#region Public Properties

		/// <summary>
		/// This is the only colour-space entry here, numbered 33 and backed by
		/// m_bpu_mf_color_space33_enable_format. XmlIgnore means XmlSerializer neither writes nor
		/// reads it through this property.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfColorSpace33EnableFormat
		{
			get
			{
				// No check on m_valid happens here, so the field is handed back whether or not its
				// value is marked valid.
				return m_bpu_mf_color_space33_enable_format;
			}
			set
			{
				// Only m_valid and m_value are taken from the argument. The argument's own
				// m_fource is never read, and the field itself is never reassigned.
				m_bpu_mf_color_space33_enable_format.m_valid = value.m_valid;
				// Inverted rather than set, so its state tracks the number of assignments, not the
				// data. Starting from false, one assignment gives true and a second gives false
				// again, even if both carried identical values.
				m_bpu_mf_color_space33_enable_format.m_fource = !m_bpu_mf_color_space33_enable_format.m_fource;
				// Written after the toggle and before the notification, so a handler sees the new
				// m_valid, the new m_value and the flipped m_fource together.
				m_bpu_mf_color_space33_enable_format.m_value = value.m_value;
				// Raised on every assignment with no equality test. The string must stay identical
				// to the property name, or listeners filtering on this name miss the change.
				NotifyChanged("BpuMfColorSpace33EnableFormat");
			}
		}

		/// <summary>
		/// Signal-source enable formats run from 1 to 33. Each property, its
		/// m_bpu_mf_signal_sourceN_enable_format field and its NotifyChanged string carry the same
		/// N, so renumbering one means renumbering all three.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource1EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source1_enable_format;
			}
			set
			{
				// Where the type permits a null argument, this first read of it throws before any
				// field is touched, so no partial update or notification results.
				m_bpu_mf_signal_source1_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source1_enable_format.m_fource = !m_bpu_mf_signal_source1_enable_format.m_fource;
				m_bpu_mf_signal_source1_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource1EnableFormat");
			}
		}

		/// <summary>
		/// Assigning BpuMfSignalSource1EnableFormat here writes source 1's m_valid and m_value into
		/// source 2's field. Only source 2's m_fource flips, and only this name is announced.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource2EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source2_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source2_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source2_enable_format.m_fource = !m_bpu_mf_signal_source2_enable_format.m_fource;
				m_bpu_mf_signal_source2_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource2EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource3EnableFormat
		{
			get
			{
				// The getter performs no validity check, so reading m_value while m_valid is false
				// gives whatever was last stored.
				return m_bpu_mf_signal_source3_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source3_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source3_enable_format.m_fource = !m_bpu_mf_signal_source3_enable_format.m_fource;
				m_bpu_mf_signal_source3_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource3EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource4EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source4_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source4_enable_format.m_valid = value.m_valid;
				// After k assignments this flag equals its starting state when k is even and the
				// opposite when k is odd, so three assignments from false leave it true.
				m_bpu_mf_signal_source4_enable_format.m_fource = !m_bpu_mf_signal_source4_enable_format.m_fource;
				m_bpu_mf_signal_source4_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource4EnableFormat");
			}
		}

		/// <summary>
		/// Even an assignment that repeats the stored m_valid and m_value raises a notification, so
		/// listeners hear of every write, not only of real changes.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource5EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source5_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source5_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source5_enable_format.m_fource = !m_bpu_mf_signal_source5_enable_format.m_fource;
				m_bpu_mf_signal_source5_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource5EnableFormat");
			}
		}

		/// <summary>
		/// Passing an argument whose m_fource is true does not make this flag true. It only inverts
		/// whatever is stored.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource6EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source6_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source6_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source6_enable_format.m_fource = !m_bpu_mf_signal_source6_enable_format.m_fource;
				m_bpu_mf_signal_source6_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource6EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource7EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source7_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source7_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source7_enable_format.m_fource = !m_bpu_mf_signal_source7_enable_format.m_fource;
				m_bpu_mf_signal_source7_enable_format.m_value = value.m_value;
				// Only this property's name is announced. Sibling sources stay silent although
				// they share the same type and setter shape.
				NotifyChanged("BpuMfSignalSource7EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource8EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source8_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source8_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source8_enable_format.m_fource = !m_bpu_mf_signal_source8_enable_format.m_fource;
				m_bpu_mf_signal_source8_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource8EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource9EnableFormat
		{
			get
			{
				// Reading never alters m_fource or raises a notification. Only the setter has side
				// effects.
				return m_bpu_mf_signal_source9_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source9_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source9_enable_format.m_fource = !m_bpu_mf_signal_source9_enable_format.m_fource;
				m_bpu_mf_signal_source9_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource9EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource10EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source10_enable_format;
			}
			set
			{
				// m_valid is copied even when false, so one assignment can mark source 10 invalid
				// while still replacing its m_value.
				m_bpu_mf_signal_source10_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source10_enable_format.m_fource = !m_bpu_mf_signal_source10_enable_format.m_fource;
				m_bpu_mf_signal_source10_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource10EnableFormat");
			}
		}

		/// <summary>
		/// Two assignments in a row leave m_fource where it started, so a reader sampling the flag
		/// only before and after cannot tell that any writes happened.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource11EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source11_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source11_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source11_enable_format.m_fource = !m_bpu_mf_signal_source11_enable_format.m_fource;
				m_bpu_mf_signal_source11_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource11EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource12EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source12_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source12_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source12_enable_format.m_fource = !m_bpu_mf_signal_source12_enable_format.m_fource;
				m_bpu_mf_signal_source12_enable_format.m_value = value.m_value;
				// A misspelled string here still compiles, but the event then goes out under a
				// name that matches no property.
				NotifyChanged("BpuMfSignalSource12EnableFormat");
			}
		}

		/// <summary>
		/// Source 13's property, field and event string differ from their neighbours only in the
		/// number. Keep all three at 13 when editing.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource13EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source13_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source13_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source13_enable_format.m_fource = !m_bpu_mf_signal_source13_enable_format.m_fource;
				m_bpu_mf_signal_source13_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource13EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource14EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source14_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source14_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source14_enable_format.m_fource = !m_bpu_mf_signal_source14_enable_format.m_fource;
				// Whatever the argument holds in m_value replaces the stored content for source
				// 14, unchecked.
				m_bpu_mf_signal_source14_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource14EnableFormat");
			}
		}

		/// <summary>
		/// Traced for source 15: with stored m_valid false and m_fource false, an argument with
		/// m_valid true leaves m_valid true, m_fource true and the argument's m_value, followed by
		/// one notification.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource15EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source15_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source15_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source15_enable_format.m_fource = !m_bpu_mf_signal_source15_enable_format.m_fource;
				m_bpu_mf_signal_source15_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource15EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource16EnableFormat
		{
			get
			{
				// Returns source 16's field as last written, including an m_fource that reflects
				// the count of assignments.
				return m_bpu_mf_signal_source16_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source16_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source16_enable_format.m_fource = !m_bpu_mf_signal_source16_enable_format.m_fource;
				m_bpu_mf_signal_source16_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource16EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource17EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source17_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source17_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source17_enable_format.m_fource = !m_bpu_mf_signal_source17_enable_format.m_fource;
				m_bpu_mf_signal_source17_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource17EnableFormat");
			}
		}

		/// <summary>
		/// Handlers run after all three fields are written, so reading this property back inside
		/// one shows the completed update for source 18.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource18EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source18_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source18_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source18_enable_format.m_fource = !m_bpu_mf_signal_source18_enable_format.m_fource;
				m_bpu_mf_signal_source18_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource18EnableFormat");
			}
		}

		/// <summary>
		/// Writing source 19 touches only m_bpu_mf_signal_source19_enable_format. The sources share
		/// no state.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource19EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source19_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source19_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source19_enable_format.m_fource = !m_bpu_mf_signal_source19_enable_format.m_fource;
				m_bpu_mf_signal_source19_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource19EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource20EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source20_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source20_enable_format.m_valid = value.m_valid;
				// Because this uses an inversion, two writers each assigning once restore the
				// flag. m_fource therefore records only whether an odd number of assignments
				// occurred.
				m_bpu_mf_signal_source20_enable_format.m_fource = !m_bpu_mf_signal_source20_enable_format.m_fource;
				m_bpu_mf_signal_source20_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource20EnableFormat");
			}
		}

		/// <summary>
		/// Moving the notification ahead of either copy would let a handler observe a half-updated
		/// field for source 21.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource21EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source21_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source21_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source21_enable_format.m_fource = !m_bpu_mf_signal_source21_enable_format.m_fource;
				m_bpu_mf_signal_source21_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource21EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource22EnableFormat
		{
			get
			{
				// The getter and setter name the same field. Pointing them at different fields
				// would make a write invisible to a read.
				return m_bpu_mf_signal_source22_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source22_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source22_enable_format.m_fource = !m_bpu_mf_signal_source22_enable_format.m_fource;
				m_bpu_mf_signal_source22_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource22EnableFormat");
			}
		}

		/// <summary>
		/// Traced for source 23: with stored m_valid true, an argument with m_valid false leaves
		/// m_valid false, m_value taken from the argument and m_fource inverted.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource23EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source23_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source23_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source23_enable_format.m_fource = !m_bpu_mf_signal_source23_enable_format.m_fource;
				m_bpu_mf_signal_source23_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource23EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource24EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source24_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source24_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source24_enable_format.m_fource = !m_bpu_mf_signal_source24_enable_format.m_fource;
				m_bpu_mf_signal_source24_enable_format.m_value = value.m_value;
				// The event carries only the name BpuMfSignalSource24EnableFormat. No general
				// refresh of CnaValue is signalled.
				NotifyChanged("BpuMfSignalSource24EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource25EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source25_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source25_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source25_enable_format.m_fource = !m_bpu_mf_signal_source25_enable_format.m_fource;
				m_bpu_mf_signal_source25_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource25EnableFormat");
			}
		}

		/// <summary>
		/// Assigning this property its own getter result leaves m_valid and m_value as they were,
		/// yet it still flips m_fource and notifies.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource26EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source26_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source26_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source26_enable_format.m_fource = !m_bpu_mf_signal_source26_enable_format.m_fource;
				m_bpu_mf_signal_source26_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource26EnableFormat");
			}
		}

		/// <summary>
		/// Source 27 accepts any CnaMultiFormatArrayValue, including one read from another source,
		/// but only m_valid and m_value travel across.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource27EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source27_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source27_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source27_enable_format.m_fource = !m_bpu_mf_signal_source27_enable_format.m_fource;
				m_bpu_mf_signal_source27_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource27EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource28EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source28_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source28_enable_format.m_valid = value.m_valid;
				// Four assignments starting from true pass through false, true and false, and end
				// on true.
				m_bpu_mf_signal_source28_enable_format.m_fource = !m_bpu_mf_signal_source28_enable_format.m_fource;
				m_bpu_mf_signal_source28_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource28EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource29EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source29_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source29_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source29_enable_format.m_fource = !m_bpu_mf_signal_source29_enable_format.m_fource;
				m_bpu_mf_signal_source29_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource29EnableFormat");
			}
		}

		/// <summary>
		/// Renaming this property without changing the string leaves the event announcing a name
		/// that no longer matches any property.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource30EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source30_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source30_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source30_enable_format.m_fource = !m_bpu_mf_signal_source30_enable_format.m_fource;
				m_bpu_mf_signal_source30_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource30EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource31EnableFormat
		{
			get
			{
				// The getter creates nothing. It returns source 31's field as it stands, and the
				// setter writes into that same field.
				return m_bpu_mf_signal_source31_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source31_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source31_enable_format.m_fource = !m_bpu_mf_signal_source31_enable_format.m_fource;
				m_bpu_mf_signal_source31_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource31EnableFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource32EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source32_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source32_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source32_enable_format.m_fource = !m_bpu_mf_signal_source32_enable_format.m_fource;
				m_bpu_mf_signal_source32_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource32EnableFormat");
			}
		}

		/// <summary>
		/// This is the last signal source, so 33 is the top of the signal-source range and also the
		/// number of the single colour-space entry.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue BpuMfSignalSource33EnableFormat
		{
			get
			{
				return m_bpu_mf_signal_source33_enable_format;
			}
			set
			{
				m_bpu_mf_signal_source33_enable_format.m_valid = value.m_valid;
				m_bpu_mf_signal_source33_enable_format.m_fource = !m_bpu_mf_signal_source33_enable_format.m_fource;
				m_bpu_mf_signal_source33_enable_format.m_value = value.m_value;
				NotifyChanged("BpuMfSignalSource33EnableFormat");
			}
		}

		/// <summary>
		/// Current formats for slots 1 to 21 use CnaMultiFormatValue but keep the same setter
		/// order, inversion and name-matched notification. Each slot's field is spelled
		/// m_bpu_mf_oetfN_cur_format, while the property and event use CurrentFormat.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf1CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf1_cur_format;
			}
			set
			{
				m_bpu_mf_oetf1_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf1_cur_format.m_fource = !m_bpu_mf_oetf1_cur_format.m_fource;
				m_bpu_mf_oetf1_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf1CurrentFormat");
			}
		}

		/// <summary>
		/// Assigning BpuMfOetf1CurrentFormat here writes slot 1's m_valid and m_value into slot 2's
		/// field, and only slot 2's flag flips.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf2CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf2_cur_format;
			}
			set
			{
				m_bpu_mf_oetf2_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf2_cur_format.m_fource = !m_bpu_mf_oetf2_cur_format.m_fource;
				m_bpu_mf_oetf2_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf2CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf3CurrentFormat
		{
			get
			{
				// m_valid travels alongside m_value, and the getter does not consult it.
				return m_bpu_mf_oetf3_cur_format;
			}
			set
			{
				m_bpu_mf_oetf3_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf3_cur_format.m_fource = !m_bpu_mf_oetf3_cur_format.m_fource;
				m_bpu_mf_oetf3_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf3CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf4CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf4_cur_format;
			}
			set
			{
				m_bpu_mf_oetf4_cur_format.m_valid = value.m_valid;
				// Slot 4's flag inverts on each write: starting from false, writes one and two
				// give true, then false.
				m_bpu_mf_oetf4_cur_format.m_fource = !m_bpu_mf_oetf4_cur_format.m_fource;
				m_bpu_mf_oetf4_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf4CurrentFormat");
			}
		}

		/// <summary>
		/// Every write to slot 5 notifies, whether or not m_valid or m_value differ from what was
		/// stored.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf5CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf5_cur_format;
			}
			set
			{
				m_bpu_mf_oetf5_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf5_cur_format.m_fource = !m_bpu_mf_oetf5_cur_format.m_fource;
				m_bpu_mf_oetf5_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf5CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf6CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf6_cur_format;
			}
			set
			{
				m_bpu_mf_oetf6_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf6_cur_format.m_fource = !m_bpu_mf_oetf6_cur_format.m_fource;
				m_bpu_mf_oetf6_cur_format.m_value = value.m_value;
				// The string must read BpuMfOetf6CurrentFormat to match the property, not the
				// cur_format spelling of the field.
				NotifyChanged("BpuMfOetf6CurrentFormat");
			}
		}

		/// <summary>
		/// Writes to slot 7 leave the enable-format entries and their flags unchanged.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf7CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf7_cur_format;
			}
			set
			{
				m_bpu_mf_oetf7_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf7_cur_format.m_fource = !m_bpu_mf_oetf7_cur_format.m_fource;
				m_bpu_mf_oetf7_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf7CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf8CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf8_cur_format;
			}
			set
			{
				// Copying an m_valid of false marks slot 8 invalid while still storing the
				// argument's m_value.
				m_bpu_mf_oetf8_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf8_cur_format.m_fource = !m_bpu_mf_oetf8_cur_format.m_fource;
				m_bpu_mf_oetf8_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf8CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf9CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf9_cur_format;
			}
			set
			{
				m_bpu_mf_oetf9_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf9_cur_format.m_fource = !m_bpu_mf_oetf9_cur_format.m_fource;
				m_bpu_mf_oetf9_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf9CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf10CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf10_cur_format;
			}
			set
			{
				m_bpu_mf_oetf10_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf10_cur_format.m_fource = !m_bpu_mf_oetf10_cur_format.m_fource;
				m_bpu_mf_oetf10_cur_format.m_value = value.m_value;
				// Announced last, so a handler for slot 10 never sees a new m_valid paired with an
				// old m_value.
				NotifyChanged("BpuMfOetf10CurrentFormat");
			}
		}

		/// <summary>
		/// Traced for slot 11: with stored m_valid false and m_fource true, an argument with
		/// m_valid true leaves m_valid true, m_fource false and the argument's m_value, followed by
		/// one notification.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf11CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf11_cur_format;
			}
			set
			{
				m_bpu_mf_oetf11_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf11_cur_format.m_fource = !m_bpu_mf_oetf11_cur_format.m_fource;
				m_bpu_mf_oetf11_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf11CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf12CurrentFormat
		{
			get
			{
				// Reading slot 12 has no effect on m_fource or on listeners.
				return m_bpu_mf_oetf12_cur_format;
			}
			set
			{
				m_bpu_mf_oetf12_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf12_cur_format.m_fource = !m_bpu_mf_oetf12_cur_format.m_fource;
				m_bpu_mf_oetf12_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf12CurrentFormat");
			}
		}

		/// <summary>
		/// The getter, the three setter lines and the event string all name slot 13. Keep them in
		/// step.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf13CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf13_cur_format;
			}
			set
			{
				m_bpu_mf_oetf13_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf13_cur_format.m_fource = !m_bpu_mf_oetf13_cur_format.m_fource;
				m_bpu_mf_oetf13_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf13CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf14CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf14_cur_format;
			}
			set
			{
				m_bpu_mf_oetf14_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf14_cur_format.m_fource = !m_bpu_mf_oetf14_cur_format.m_fource;
				// Slot 14's m_value is replaced wholesale by the argument's, with no check on its
				// content.
				m_bpu_mf_oetf14_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf14CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf15CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf15_cur_format;
			}
			set
			{
				m_bpu_mf_oetf15_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf15_cur_format.m_fource = !m_bpu_mf_oetf15_cur_format.m_fource;
				m_bpu_mf_oetf15_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf15CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf16CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf16_cur_format;
			}
			set
			{
				m_bpu_mf_oetf16_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf16_cur_format.m_fource = !m_bpu_mf_oetf16_cur_format.m_fource;
				m_bpu_mf_oetf16_cur_format.m_value = value.m_value;
				// Listeners filtering on BpuMfOetf16CurrentFormat receive exactly one event per
				// assignment.
				NotifyChanged("BpuMfOetf16CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf17CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf17_cur_format;
			}
			set
			{
				m_bpu_mf_oetf17_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf17_cur_format.m_fource = !m_bpu_mf_oetf17_cur_format.m_fource;
				m_bpu_mf_oetf17_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf17CurrentFormat");
			}
		}

		/// <summary>
		/// Slot 18 can take its data from another slot's getter result, but only m_valid and
		/// m_value move.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf18CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf18_cur_format;
			}
			set
			{
				m_bpu_mf_oetf18_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf18_cur_format.m_fource = !m_bpu_mf_oetf18_cur_format.m_fource;
				m_bpu_mf_oetf18_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf18CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf19CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf19_cur_format;
			}
			set
			{
				// Slot 19's m_valid is written first, and by the time the event goes out m_value
				// has caught up.
				m_bpu_mf_oetf19_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf19_cur_format.m_fource = !m_bpu_mf_oetf19_cur_format.m_fource;
				m_bpu_mf_oetf19_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf19CurrentFormat");
			}
		}

		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf20CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf20_cur_format;
			}
			set
			{
				m_bpu_mf_oetf20_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf20_cur_format.m_fource = !m_bpu_mf_oetf20_cur_format.m_fource;
				m_bpu_mf_oetf20_cur_format.m_value = value.m_value;
				// A self-assignment of slot 20 still sends this event and flips m_fource, though
				// m_valid and m_value end as they began.
				NotifyChanged("BpuMfOetf20CurrentFormat");
			}
		}

		/// <summary>
		/// This is the last slot, so 21 is the top of the current-format range, with the same
		/// setter shape as slot 1.
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue BpuMfOetf21CurrentFormat
		{
			get
			{
				return m_bpu_mf_oetf21_cur_format;
			}
			set
			{
				m_bpu_mf_oetf21_cur_format.m_valid = value.m_valid;
				m_bpu_mf_oetf21_cur_format.m_fource = !m_bpu_mf_oetf21_cur_format.m_fource;
				m_bpu_mf_oetf21_cur_format.m_value = value.m_value;
				NotifyChanged("BpuMfOetf21CurrentFormat");
			}
		}

		#endregion
	}
}
