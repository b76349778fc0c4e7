/*
 * Exposes enable-format entries for color spaces 23 to 34 and signal sources 1 to 34, plus
 * current-format entries for OETF 1 to 8, as properties over backing objects of CnaValue. Every
 * setter runs one fixed sequence: copy m_valid, invert m_fource, copy m_value, then call
 * NotifyChanged with the property's own name. The getters only return the backing object and
 * change nothing. XmlSerializer skips every one of these properties, so their contents never come
 * from or go into an XML document; they change only through the setters or direct field access.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
	public partial class CnaValue : INotifyPropertyChanged
	{
		/// <summary>
		/// Enable format for color space 23. Every property below has this same shape and differs
		/// only in backing field, element type and the name passed to NotifyChanged, so a change to
		/// the update sequence has to be made in each of them.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfColorSpace23EnableFormat
		{
			// The setter updates the members of the existing backing object and never reassigns
			// the field. It has no equality check, so assigning an identical value still flips the
			// marker and still notifies.
			set
			{
				// Only m_valid and m_value are taken from the incoming object; its own m_fource
				// and any other members are ignored. Because value.m_valid is read first, a
				// failure on that read happens before anything has been written.
				m_ccu_mf_color_space23_enable_format.m_valid = value.m_valid;
				// The marker is inverted, not set, so it records the parity of assignments rather
				// than whether the value differs. Starting at false, one assignment gives true and
				// a second gives false again, even when both carried the same m_value.
				m_ccu_mf_color_space23_enable_format.m_fource = !m_ccu_mf_color_space23_enable_format.m_fource;
				// m_value is copied even when m_valid is false; the setter does not make the value
				// depend on validity.
				m_ccu_mf_color_space23_enable_format.m_value = value.m_value;
               // Notification comes last so that a handler reading the property back sees the new
               // m_valid, m_fource and m_value together. The string must match the property name
               // exactly; a mismatch still compiles, but listeners keyed on this name never
               // refresh.
               this.NotifyChanged("CcuMfColorSpace23EnableFormat");
            }
			// Reading has no side effects: it neither flips the marker nor notifies.
			get
			{
				// Changing members on what this returns does not flip the marker or notify; only
				// an assignment through the setter does both.
				return (m_ccu_mf_color_space23_enable_format);
			}
		}

		/// <summary>
		/// Color space 24 mirrors color space 23 field for field. The number in the backing field
		/// and in the notified string must agree, or the update lands in one slot while listeners
		/// of another name are told.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfColorSpace24EnableFormat
		{
			set
			{
				m_ccu_mf_color_space24_enable_format.m_valid = value.m_valid;
				m_ccu_mf_color_space24_enable_format.m_fource = !m_ccu_mf_color_space24_enable_format.m_fource;
				m_ccu_mf_color_space24_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfColorSpace24EnableFormat");
            }
			get
			{
				return (m_ccu_mf_color_space24_enable_format);
			}
		}

		/// <summary>
		/// Color space 25. Assigning a value whose m_valid is false still copies m_value, flips
		/// m_fource and notifies, so listeners hear about invalid states as well.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfColorSpace25EnableFormat
		{
			set
			{
				m_ccu_mf_color_space25_enable_format.m_valid = value.m_valid;
				m_ccu_mf_color_space25_enable_format.m_fource = !m_ccu_mf_color_space25_enable_format.m_fource;
				m_ccu_mf_color_space25_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfColorSpace25EnableFormat");
            }
			get
			{
				return (m_ccu_mf_color_space25_enable_format);
			}
		}

		/// <summary>
		/// Color space 26. Reading this property and assigning the result straight back leaves
		/// m_valid and m_value as they were but still flips m_fource and raises a notification.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfColorSpace26EnableFormat
		{
			set
			{
				m_ccu_mf_color_space26_enable_format.m_valid = value.m_valid;
				m_ccu_mf_color_space26_enable_format.m_fource = !m_ccu_mf_color_space26_enable_format.m_fource;
				m_ccu_mf_color_space26_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfColorSpace26EnableFormat");
            }
			get
			{
				return (m_ccu_mf_color_space26_enable_format);
			}
		}

		/// <summary>
		/// Color space 27. For example, with m_fource true, assigning an object with m_valid true
		/// and m_value v leaves m_valid true, m_value v, m_fource false, and one notification for
		/// this name.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfColorSpace27EnableFormat
		{
			set
			{
				m_ccu_mf_color_space27_enable_format.m_valid = value.m_valid;
				m_ccu_mf_color_space27_enable_format.m_fource = !m_ccu_mf_color_space27_enable_format.m_fource;
				m_ccu_mf_color_space27_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfColorSpace27EnableFormat");
            }
			get
			{
				return (m_ccu_mf_color_space27_enable_format);
			}
		}

		/// <summary>
		/// Color space 28. A consumer that keeps a copy of m_fource can detect an odd number of
		/// assignments since that copy by inequality; an even number leaves the marker equal and
		/// goes unseen by that check.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfColorSpace28EnableFormat
		{
			set
			{
				m_ccu_mf_color_space28_enable_format.m_valid = value.m_valid;
				m_ccu_mf_color_space28_enable_format.m_fource = !m_ccu_mf_color_space28_enable_format.m_fource;
				m_ccu_mf_color_space28_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfColorSpace28EnableFormat");
            }
			get
			{
				return (m_ccu_mf_color_space28_enable_format);
			}
		}

		/// <summary>
		/// Color space 29. Each assignment makes exactly one NotifyChanged call, so setting several
		/// entries in a row produces one call per property, each carrying its own name.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfColorSpace29EnableFormat
		{
			set
			{
				m_ccu_mf_color_space29_enable_format.m_valid = value.m_valid;
				m_ccu_mf_color_space29_enable_format.m_fource = !m_ccu_mf_color_space29_enable_format.m_fource;
				m_ccu_mf_color_space29_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfColorSpace29EnableFormat");
            }
			get
			{
				return (m_ccu_mf_color_space29_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfColorSpace30EnableFormat
		{
			set
			{
				m_ccu_mf_color_space30_enable_format.m_valid = value.m_valid;
				// Where the flip sits between the two copies does not matter to listeners; what
				// matters is that all three writes precede NotifyChanged.
				m_ccu_mf_color_space30_enable_format.m_fource = !m_ccu_mf_color_space30_enable_format.m_fource;
				m_ccu_mf_color_space30_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfColorSpace30EnableFormat");
            }
			get
			{
				return (m_ccu_mf_color_space30_enable_format);
			}
		}

		/// <summary>
		/// Color space 31. The notified name is a string literal, not derived from the property, so
		/// renaming the property requires editing the string as well.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfColorSpace31EnableFormat
		{
			set
			{
				m_ccu_mf_color_space31_enable_format.m_valid = value.m_valid;
				m_ccu_mf_color_space31_enable_format.m_fource = !m_ccu_mf_color_space31_enable_format.m_fource;
				m_ccu_mf_color_space31_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfColorSpace31EnableFormat");
            }
			get
			{
				return (m_ccu_mf_color_space31_enable_format);
			}
		}

		/// <summary>
		/// Color space 32. All color-space and signal-source entries use the array type; the OETF
		/// entries further down use the single-value type instead.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfColorSpace32EnableFormat
		{
			set
			{
				m_ccu_mf_color_space32_enable_format.m_valid = value.m_valid;
				m_ccu_mf_color_space32_enable_format.m_fource = !m_ccu_mf_color_space32_enable_format.m_fource;
				m_ccu_mf_color_space32_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfColorSpace32EnableFormat");
            }
			get
			{
				return (m_ccu_mf_color_space32_enable_format);
			}
		}

		/// <summary>
		/// Color space 33. No range or content check is applied to m_value; whatever the caller
		/// supplies is stored and announced.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfColorSpace33EnableFormat
		{
			set
			{
				m_ccu_mf_color_space33_enable_format.m_valid = value.m_valid;
				m_ccu_mf_color_space33_enable_format.m_fource = !m_ccu_mf_color_space33_enable_format.m_fource;
				m_ccu_mf_color_space33_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfColorSpace33EnableFormat");
            }
			get
			{
				return (m_ccu_mf_color_space33_enable_format);
			}
		}

		/// <summary>
		/// Color space 34 closes the color-space run, which here covers 23 through 34; the
		/// signal-source run that follows restarts at 1.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfColorSpace34EnableFormat
		{
			set
			{
				m_ccu_mf_color_space34_enable_format.m_valid = value.m_valid;
				m_ccu_mf_color_space34_enable_format.m_fource = !m_ccu_mf_color_space34_enable_format.m_fource;
				m_ccu_mf_color_space34_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfColorSpace34EnableFormat");
            }
			get
			{
				return (m_ccu_mf_color_space34_enable_format);
			}
		}
		
		/// <summary>
		/// Signal source 1 enable format. The signal-source setters repeat the color-space sequence
		/// exactly, each writing the signal-source field with the same number, from 1 to 34.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource1EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source1_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source1_enable_format.m_fource = !m_ccu_mf_signal_source1_enable_format.m_fource;
				m_ccu_mf_signal_source1_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource1EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source1_enable_format);
			}
		}

		/// <summary>
		/// Signal source 2. Fields use snake case with the number joined to the word, while
		/// properties use Pascal case, so search for both spellings when tracing a value.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource2EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source2_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source2_enable_format.m_fource = !m_ccu_mf_signal_source2_enable_format.m_fource;
				m_ccu_mf_signal_source2_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource2EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source2_enable_format);
			}
		}

		/// <summary>
		/// Signal source 3. Every assignment flips m_fource, so three assignments from a false
		/// start leave it true, the same as one.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource3EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source3_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source3_enable_format.m_fource = !m_ccu_mf_signal_source3_enable_format.m_fource;
				m_ccu_mf_signal_source3_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource3EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source3_enable_format);
			}
		}

		/// <summary>
		/// Signal source 4. The getter neither validates nor consults m_valid, so callers receive
		/// invalid entries as they are and must check the flag themselves.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource4EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source4_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source4_enable_format.m_fource = !m_ccu_mf_signal_source4_enable_format.m_fource;
				m_ccu_mf_signal_source4_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource4EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source4_enable_format);
			}
		}

		/// <summary>
		/// Signal source 5. Assigning it touches no other signal source or color space; each
		/// property owns exactly one backing field.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource5EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source5_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source5_enable_format.m_fource = !m_ccu_mf_signal_source5_enable_format.m_fource;
				m_ccu_mf_signal_source5_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource5EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source5_enable_format);
			}
		}

		/// <summary>
		/// Signal source 6. Because equality is never checked, a view that writes the same value
		/// back on every refresh flips m_fource each time.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource6EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source6_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source6_enable_format.m_fource = !m_ccu_mf_signal_source6_enable_format.m_fource;
				m_ccu_mf_signal_source6_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource6EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source6_enable_format);
			}
		}

		/// <summary>
		/// Signal source 7. m_valid is copied before m_value, but both are in place before the
		/// notification, so no listener sees one updated without the other.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource7EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source7_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source7_enable_format.m_fource = !m_ccu_mf_signal_source7_enable_format.m_fource;
				m_ccu_mf_signal_source7_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource7EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source7_enable_format);
			}
		}

		/// <summary>
		/// Signal source 8. The incoming object is not kept; the setter only reads its two members.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource8EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source8_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source8_enable_format.m_fource = !m_ccu_mf_signal_source8_enable_format.m_fource;
				m_ccu_mf_signal_source8_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource8EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source8_enable_format);
			}
		}

		/// <summary>
		/// Signal source 9. Before any assignment, the getter returns whatever state the backing
		/// field started with.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource9EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source9_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source9_enable_format.m_fource = !m_ccu_mf_signal_source9_enable_format.m_fource;
				m_ccu_mf_signal_source9_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource9EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source9_enable_format);
			}
		}
		/// <summary>
		/// Signal source 10. This attribute follows the previous closing brace with no blank line;
		/// layout has no effect, and the attribute applies to the declaration below.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource10EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source10_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source10_enable_format.m_fource = !m_ccu_mf_signal_source10_enable_format.m_fource;
				m_ccu_mf_signal_source10_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource10EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source10_enable_format);
			}
		}

		/// <summary>
		/// Signal source 11. Assigning one signal source and then another produces two separate
		/// notifications, in the order of the assignments.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource11EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source11_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source11_enable_format.m_fource = !m_ccu_mf_signal_source11_enable_format.m_fource;
				m_ccu_mf_signal_source11_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource11EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source11_enable_format);
			}
		}

		/// <summary>
		/// Signal source 12. If an exception is raised during NotifyChanged, the three writes are
		/// already in place, because they run first.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource12EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source12_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source12_enable_format.m_fource = !m_ccu_mf_signal_source12_enable_format.m_fource;
				m_ccu_mf_signal_source12_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource12EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source12_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource13EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source13_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source13_enable_format.m_fource = !m_ccu_mf_signal_source13_enable_format.m_fource;
				m_ccu_mf_signal_source13_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource13EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source13_enable_format);
			}
		}

		/// <summary>
		/// Signal source 14. Listeners are told only this property name; m_fource is not announced
		/// separately.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource14EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source14_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source14_enable_format.m_fource = !m_ccu_mf_signal_source14_enable_format.m_fource;
				m_ccu_mf_signal_source14_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource14EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source14_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource15EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source15_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source15_enable_format.m_fource = !m_ccu_mf_signal_source15_enable_format.m_fource;
				m_ccu_mf_signal_source15_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource15EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source15_enable_format);
			}
		}

		/// <summary>
		/// Signal source 16. There is no first-assignment branch; the first and every later
		/// assignment run the same four steps.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource16EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source16_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source16_enable_format.m_fource = !m_ccu_mf_signal_source16_enable_format.m_fource;
				m_ccu_mf_signal_source16_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource16EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source16_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource17EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source17_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source17_enable_format.m_fource = !m_ccu_mf_signal_source17_enable_format.m_fource;
				m_ccu_mf_signal_source17_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource17EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source17_enable_format);
			}
		}

		/// <summary>
		/// Signal source 18. m_valid travels beside the value as a separate flag, so reading only
		/// m_value from the getter ignores whether the entry is valid.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource18EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source18_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source18_enable_format.m_fource = !m_ccu_mf_signal_source18_enable_format.m_fource;
				m_ccu_mf_signal_source18_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource18EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source18_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource19EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source19_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source19_enable_format.m_fource = !m_ccu_mf_signal_source19_enable_format.m_fource;
				m_ccu_mf_signal_source19_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource19EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source19_enable_format);
			}
		}

		/// <summary>
		/// Signal source 20. For example, two assignments with values a then b leave m_value b,
		/// m_fource where it was before the first, and two notifications.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource20EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source20_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source20_enable_format.m_fource = !m_ccu_mf_signal_source20_enable_format.m_fource;
				m_ccu_mf_signal_source20_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource20EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source20_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource21EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source21_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source21_enable_format.m_fource = !m_ccu_mf_signal_source21_enable_format.m_fource;
				m_ccu_mf_signal_source21_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource21EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source21_enable_format);
			}
		}

		/// <summary>
		/// Signal source 22. Reading the getter does not affect the marker, so polling does not
		/// disturb change detection based on m_fource.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource22EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source22_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source22_enable_format.m_fource = !m_ccu_mf_signal_source22_enable_format.m_fource;
				m_ccu_mf_signal_source22_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource22EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source22_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource23EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source23_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source23_enable_format.m_fource = !m_ccu_mf_signal_source23_enable_format.m_fource;
				m_ccu_mf_signal_source23_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource23EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source23_enable_format);
			}
		}

		/// <summary>
		/// Signal source 24 is backed by the signal-source field of that number, not by color space
		/// 24 above; the two runs overlap in numbering from 23 to 34.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource24EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source24_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source24_enable_format.m_fource = !m_ccu_mf_signal_source24_enable_format.m_fource;
				m_ccu_mf_signal_source24_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource24EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source24_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource25EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source25_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source25_enable_format.m_fource = !m_ccu_mf_signal_source25_enable_format.m_fource;
				m_ccu_mf_signal_source25_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource25EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source25_enable_format);
			}
		}

		/// <summary>
		/// Signal source 26 has its own notification string, separate from color space 26, so
		/// listeners on one do not hear the other.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource26EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source26_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source26_enable_format.m_fource = !m_ccu_mf_signal_source26_enable_format.m_fource;
				m_ccu_mf_signal_source26_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource26EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source26_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource27EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source27_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source27_enable_format.m_fource = !m_ccu_mf_signal_source27_enable_format.m_fource;
				m_ccu_mf_signal_source27_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource27EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source27_enable_format);
			}
		}

		/// <summary>
		/// Signal source 28. The notification is synchronous: NotifyChanged is called before the
		/// setter returns.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource28EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source28_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source28_enable_format.m_fource = !m_ccu_mf_signal_source28_enable_format.m_fource;
				m_ccu_mf_signal_source28_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource28EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source28_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource29EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source29_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source29_enable_format.m_fource = !m_ccu_mf_signal_source29_enable_format.m_fource;
				m_ccu_mf_signal_source29_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource29EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source29_enable_format);
			}
		}
		/// <summary>
		/// Signal source 30. The blank line between this attribute and the property is harmless;
		/// the attribute still applies to the property below.
		/// </summary>
		[XmlIgnoreAttribute]

		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource30EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source30_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source30_enable_format.m_fource = !m_ccu_mf_signal_source30_enable_format.m_fource;
				m_ccu_mf_signal_source30_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource30EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source30_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource31EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source31_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source31_enable_format.m_fource = !m_ccu_mf_signal_source31_enable_format.m_fource;
				m_ccu_mf_signal_source31_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource31EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source31_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource32EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source32_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source32_enable_format.m_fource = !m_ccu_mf_signal_source32_enable_format.m_fource;
				m_ccu_mf_signal_source32_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource32EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source32_enable_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource33EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source33_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source33_enable_format.m_fource = !m_ccu_mf_signal_source33_enable_format.m_fource;
				m_ccu_mf_signal_source33_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource33EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source33_enable_format);
			}
		}

		/// <summary>
		/// Signal source 34 ends the signal-source run, so both enable-format runs end at index 34.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatArrayValue CcuMfSignalSource34EnableFormat
		{
			set
			{
				m_ccu_mf_signal_source34_enable_format.m_valid = value.m_valid;
				m_ccu_mf_signal_source34_enable_format.m_fource = !m_ccu_mf_signal_source34_enable_format.m_fource;
				m_ccu_mf_signal_source34_enable_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfSignalSource34EnableFormat");
            }
			get
			{
				return (m_ccu_mf_signal_source34_enable_format);
			}
		}

		/// <summary>
		/// Current format of OETF 1. These entries use CnaMultiFormatValue, the single-value
		/// counterpart of the array type above, but the setter reads and writes the same three
		/// members m_valid, m_fource and m_value.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatValue CcuMfOetf1CurrentFormat
		{
			set
			{
				// Field names abbreviate current as cur, so m_ccu_mf_oetf1_cur_format backs
				// CcuMfOetf1CurrentFormat; search for that spelling when tracing.
				m_ccu_mf_oetf1_cur_format.m_valid = value.m_valid;
				m_ccu_mf_oetf1_cur_format.m_fource = !m_ccu_mf_oetf1_cur_format.m_fource;
				m_ccu_mf_oetf1_cur_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfOetf1CurrentFormat");
            }
			get
			{
				return (m_ccu_mf_oetf1_cur_format);
			}
		}

		/// <summary>
		/// OETF 2. The notified name spells out Current, matching the property and not the field.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatValue CcuMfOetf2CurrentFormat
		{
			set
			{
				m_ccu_mf_oetf2_cur_format.m_valid = value.m_valid;
				m_ccu_mf_oetf2_cur_format.m_fource = !m_ccu_mf_oetf2_cur_format.m_fource;
				m_ccu_mf_oetf2_cur_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfOetf2CurrentFormat");
            }
			get
			{
				return (m_ccu_mf_oetf2_cur_format);
			}
		}

		/// <summary>
		/// OETF 3. For example, assigning an object with m_valid false and m_value x stores both,
		/// so the getter then returns x flagged invalid, and listeners are notified.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatValue CcuMfOetf3CurrentFormat
		{
			set
			{
				m_ccu_mf_oetf3_cur_format.m_valid = value.m_valid;
				m_ccu_mf_oetf3_cur_format.m_fource = !m_ccu_mf_oetf3_cur_format.m_fource;
				m_ccu_mf_oetf3_cur_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfOetf3CurrentFormat");
            }
			get
			{
				return (m_ccu_mf_oetf3_cur_format);
			}
		}
		/// <summary>
		/// OETF 4. The blank line after the attribute does not detach it; XmlSerializer still skips
		/// this property.
		/// </summary>
		[XmlIgnoreAttribute]

		public Telririx.Common.CnaClassLibrary.CnaMultiFormatValue CcuMfOetf4CurrentFormat
		{
			set
			{
				m_ccu_mf_oetf4_cur_format.m_valid = value.m_valid;
				m_ccu_mf_oetf4_cur_format.m_fource = !m_ccu_mf_oetf4_cur_format.m_fource;
				m_ccu_mf_oetf4_cur_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfOetf4CurrentFormat");
            }
			get
			{
				return (m_ccu_mf_oetf4_cur_format);
			}
		}

		/// <summary>
		/// OETF 5. The setters enforce no relation between an OETF current format and the enable
		/// formats above; each entry is stored independently.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatValue CcuMfOetf5CurrentFormat
		{
			set
			{
				m_ccu_mf_oetf5_cur_format.m_valid = value.m_valid;
				m_ccu_mf_oetf5_cur_format.m_fource = !m_ccu_mf_oetf5_cur_format.m_fource;
				m_ccu_mf_oetf5_cur_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfOetf5CurrentFormat");
            }
			get
			{
				return (m_ccu_mf_oetf5_cur_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatValue CcuMfOetf6CurrentFormat
		{
			set
			{
				m_ccu_mf_oetf6_cur_format.m_valid = value.m_valid;
				m_ccu_mf_oetf6_cur_format.m_fource = !m_ccu_mf_oetf6_cur_format.m_fource;
				m_ccu_mf_oetf6_cur_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfOetf6CurrentFormat");
            }
			get
			{
				return (m_ccu_mf_oetf6_cur_format);
			}
		}

		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatValue CcuMfOetf7CurrentFormat
		{
			set
			{
				m_ccu_mf_oetf7_cur_format.m_valid = value.m_valid;
				m_ccu_mf_oetf7_cur_format.m_fource = !m_ccu_mf_oetf7_cur_format.m_fource;
				m_ccu_mf_oetf7_cur_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfOetf7CurrentFormat");
            }
			get
			{
				return (m_ccu_mf_oetf7_cur_format);
			}
		}

		/// <summary>
		/// OETF 8 closes the set: eight current-format entries that follow the same sequence as the
		/// 46 enable-format entries before them.
		/// </summary>
		[XmlIgnoreAttribute]
		public Telririx.Common.CnaClassLibrary.CnaMultiFormatValue CcuMfOetf8CurrentFormat
		{
			set
			{
				m_ccu_mf_oetf8_cur_format.m_valid = value.m_valid;
				m_ccu_mf_oetf8_cur_format.m_fource = !m_ccu_mf_oetf8_cur_format.m_fource;
				m_ccu_mf_oetf8_cur_format.m_value = value.m_value;
               this.NotifyChanged("CcuMfOetf8CurrentFormat");
            }
			get
			{
				return (m_ccu_mf_oetf8_cur_format);
			}
		}
	}
}
