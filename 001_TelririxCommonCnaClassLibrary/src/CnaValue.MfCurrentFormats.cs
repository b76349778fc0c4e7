/*
 * Exposes multi-format state as change-notifying properties over backing holder fields: enable
 * formats for outputs 24 to 32, current formats for the system, the camera transmitter and outputs
 * 1 to 32, a version, and module names for the camera transmitter and outputs 1 to 20. Each getter
 * returns its backing field and does nothing else. Each setter writes into the existing holder
 * instead of replacing the field. It copies m_valid, flips the holder's own m_fource, copies
 * m_value, and calls NotifyChanged with the property's name last. Because m_fource flips on every
 * assignment and nothing checks for equality, assigning an identical value still alters the holder
 * and still notifies. XmlIgnore keeps XmlSerializer from reading or writing any of these
 * properties.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
	/// <summary>
	/// 現状値クラス
	/// </summary>
	public partial class CnaValue : INotifyPropertyChanged
	{
		#region プロパティの追加
		/// <summary>
		/// OUTPUT 24のイネーブルフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue MfOutput24EnableFormat
		{
			// Reads never flip m_fource and never call NotifyChanged; only the setter below
			// changes the holder's state.
			get { return m_mf_output24_enable_format; }
			// The incoming object is only read from. Its own m_fource is ignored, and the stored
			// holder receives the new state one member at a time.
			set
			{
				// value.m_valid is the first member read. If the holder type is a class and value
				// is null, the exception comes here, before m_fource or m_value change, so the
				// stored state stays as it was.
				m_mf_output24_enable_format.m_valid = value.m_valid;
				// This flips the flag rather than copying it. Starting from false, the first
				// assignment makes it true and the second makes it false again, so the flag
				// changes on every set even when m_valid and m_value are unchanged.
				m_mf_output24_enable_format.m_fource = !m_mf_output24_enable_format.m_fource;
				// Written after validity and the flag, so once these three lines run the holder
				// carries the incoming state plus exactly one toggle.
				m_mf_output24_enable_format.m_value = value.m_value;
				// Called last, so whatever NotifyChanged triggers sees the completed update. The
				// name is a string literal rather than nameof, so renaming the property without
				// editing this string would raise a name nobody listens for.
				NotifyChanged("MfOutput24EnableFormat");
			}
		}

		/// <summary>
		/// OUTPUT 25のイネーブルフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue MfOutput25EnableFormat
		{
			// Same contract as output 24: the getter returns the backing field and triggers
			// nothing.
			get { return m_mf_output25_enable_format; }
			set
			{
				m_mf_output25_enable_format.m_valid = value.m_valid;
				// Two back-to-back sets of the same value leave output 25's m_fource where it
				// started, while each set still reaches NotifyChanged.
				m_mf_output25_enable_format.m_fource = !m_mf_output25_enable_format.m_fource;
				m_mf_output25_enable_format.m_value = value.m_value;
				// The literal must stay "MfOutput25EnableFormat". Copying a neighbouring setter
				// without editing this string would notify under the wrong property.
				NotifyChanged("MfOutput25EnableFormat");
			}
		}

		/// <summary>
		/// OUTPUT 26のイネーブルフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue MfOutput26EnableFormat
		{
			get { return m_mf_output26_enable_format; }
			set
			{
				m_mf_output26_enable_format.m_valid = value.m_valid;
				m_mf_output26_enable_format.m_fource = !m_mf_output26_enable_format.m_fource;
				// m_value is assigned as a whole from the incoming object. No merging with output
				// 26's previous contents happens in this setter.
				m_mf_output26_enable_format.m_value = value.m_value;
				NotifyChanged("MfOutput26EnableFormat");
			}
		}

		/// <summary>
		/// OUTPUT 27のイネーブルフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue MfOutput27EnableFormat
		{
			get { return m_mf_output27_enable_format; }
			set
			{
				// Validity is taken from the caller as-is. An object whose m_valid is false marks
				// output 27's enable format invalid while its m_value is still stored.
				m_mf_output27_enable_format.m_valid = value.m_valid;
				m_mf_output27_enable_format.m_fource = !m_mf_output27_enable_format.m_fource;
				m_mf_output27_enable_format.m_value = value.m_value;
				NotifyChanged("MfOutput27EnableFormat");
			}
		}

		/// <summary>
		/// OUTPUT 28のイネーブルフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue MfOutput28EnableFormat
		{
			get { return m_mf_output28_enable_format; }
			set
			{
				m_mf_output28_enable_format.m_valid = value.m_valid;
				m_mf_output28_enable_format.m_fource = !m_mf_output28_enable_format.m_fource;
				m_mf_output28_enable_format.m_value = value.m_value;
				// No equality check comes before this call, so it runs on every assignment,
				// including ones that repeat output 28's current state.
				NotifyChanged("MfOutput28EnableFormat");
			}
		}

		/// <summary>
		/// OUTPUT 29のイネーブルフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue MfOutput29EnableFormat
		{
			get { return m_mf_output29_enable_format; }
			set
			{
				m_mf_output29_enable_format.m_valid = value.m_valid;
				// Each property owns its own m_fource. Flipping output 29's flag leaves the flags
				// for outputs 28 and 30 untouched.
				m_mf_output29_enable_format.m_fource = !m_mf_output29_enable_format.m_fource;
				m_mf_output29_enable_format.m_value = value.m_value;
				NotifyChanged("MfOutput29EnableFormat");
			}
		}

		/// <summary>
		/// OUTPUT 30のイネーブルフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue MfOutput30EnableFormat
		{
			get { return m_mf_output30_enable_format; }
			set
			{
				m_mf_output30_enable_format.m_valid = value.m_valid;
				m_mf_output30_enable_format.m_fource = !m_mf_output30_enable_format.m_fource;
				m_mf_output30_enable_format.m_value = value.m_value;
				// Whatever NotifyChanged triggers for output 30 sees m_valid, m_fource and m_value
				// already updated, since all three writes come first.
				NotifyChanged("MfOutput30EnableFormat");
			}
		}

		/// <summary>
		/// OUTPUT 31のイネーブルフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue MfOutput31EnableFormat
		{
			get { return m_mf_output31_enable_format; }
			set
			{
				// Because the incoming m_fource is never read, a caller cannot set output 31's
				// stored flag directly. The only way to change it through this property is to
				// assign again.
				m_mf_output31_enable_format.m_valid = value.m_valid;
				m_mf_output31_enable_format.m_fource = !m_mf_output31_enable_format.m_fource;
				m_mf_output31_enable_format.m_value = value.m_value;
				NotifyChanged("MfOutput31EnableFormat");
			}
		}

		/// <summary>
		/// OUTPUT 32のイネーブルフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatArrayValue MfOutput32EnableFormat
		{
			get { return m_mf_output32_enable_format; }
			set
			{
				m_mf_output32_enable_format.m_valid = value.m_valid;
				m_mf_output32_enable_format.m_fource = !m_mf_output32_enable_format.m_fource;
				m_mf_output32_enable_format.m_value = value.m_value;
				// Last of the enable formats. A new output would need its own backing field,
				// property and matching literal, all with the same three-writes-then-notify order.
				NotifyChanged("MfOutput32EnableFormat");
			}
		}

		/// <summary>
		/// SYSTEMのカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfSystemCurrentFormat
		{
			// The current-format holders use CnaMultiFormatValue instead of the array type used
			// for the enable formats, but the getter and setter contract is the same.
			get { return m_mf_system_cur_format; }
			set
			{
				// The system holder's validity comes straight from the caller. Nothing here
				// derives it from m_value.
				m_mf_system_cur_format.m_valid = value.m_valid;
				m_mf_system_cur_format.m_fource = !m_mf_system_cur_format.m_fource;
				m_mf_system_cur_format.m_value = value.m_value;
				// One call per assignment of the system format, made after the holder is fully
				// written.
				NotifyChanged("MfSystemCurrentFormat");
			}
		}

		/// <summary>
		/// CAMERA TRANSMITIERのカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfCameraTransmitCurrentFormat
		{
			// The field is m_mf_camtm_cur_format while the notified name is
			// MfCameraTransmitCurrentFormat. Listeners go by the property name, not the field
			// name.
			get { return m_mf_camtm_cur_format; }
			set
			{
				m_mf_camtm_cur_format.m_valid = value.m_valid;
				m_mf_camtm_cur_format.m_fource = !m_mf_camtm_cur_format.m_fource;
				m_mf_camtm_cur_format.m_value = value.m_value;
				// If this literal did not match the property name, the camera transmitter's change
				// would be reported under another name.
				NotifyChanged("MfCameraTransmitCurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 1のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput1CurrentFormat
		{
			// Outputs 1 to 32 follow, each pairing a backing field with a literal built from its
			// number. For example, output 1 writes m_mf_output1_cur_format and raises
			// "MfOutput1CurrentFormat".
			get { return m_mf_output1_cur_format; }
			set
			{
				m_mf_output1_cur_format.m_valid = value.m_valid;
				// Three assignments starting from false leave the flag true (false, true, false,
				// true). An odd number of sets always leaves it the opposite of where it began.
				m_mf_output1_cur_format.m_fource = !m_mf_output1_cur_format.m_fource;
				m_mf_output1_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput1CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 2のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput2CurrentFormat
		{
			get { return m_mf_output2_cur_format; }
			set
			{
				m_mf_output2_cur_format.m_valid = value.m_valid;
				m_mf_output2_cur_format.m_fource = !m_mf_output2_cur_format.m_fource;
				// Assigned after the toggle and before NotifyChanged, so nothing this setter
				// triggers can run between the flag change and the value change for output 2.
				m_mf_output2_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput2CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 3のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput3CurrentFormat
		{
			get { return m_mf_output3_cur_format; }
			set
			{
				// Validity is the first thing copied, so a failure reading the incoming object
				// leaves output 3's holder untouched.
				m_mf_output3_cur_format.m_valid = value.m_valid;
				m_mf_output3_cur_format.m_fource = !m_mf_output3_cur_format.m_fource;
				m_mf_output3_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput3CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 4のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput4CurrentFormat
		{
			get { return m_mf_output4_cur_format; }
			set
			{
				m_mf_output4_cur_format.m_valid = value.m_valid;
				m_mf_output4_cur_format.m_fource = !m_mf_output4_cur_format.m_fource;
				m_mf_output4_cur_format.m_value = value.m_value;
				// A wrong literal here would leave output 4's listeners without the update while
				// another property's listeners got a spurious one.
				NotifyChanged("MfOutput4CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 5のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput5CurrentFormat
		{
			get { return m_mf_output5_cur_format; }
			set
			{
				m_mf_output5_cur_format.m_valid = value.m_valid;
				// Same toggle as the other outputs: one set inverts output 5's m_fource, and two
				// sets restore it.
				m_mf_output5_cur_format.m_fource = !m_mf_output5_cur_format.m_fource;
				m_mf_output5_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput5CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 6のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput6CurrentFormat
		{
			// The getter applies no validation. Whatever the last assignment stored, including
			// m_valid set to false, is what callers read for output 6.
			get { return m_mf_output6_cur_format; }
			set
			{
				m_mf_output6_cur_format.m_valid = value.m_valid;
				m_mf_output6_cur_format.m_fource = !m_mf_output6_cur_format.m_fource;
				m_mf_output6_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput6CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 7のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput7CurrentFormat
		{
			get { return m_mf_output7_cur_format; }
			set
			{
				m_mf_output7_cur_format.m_valid = value.m_valid;
				m_mf_output7_cur_format.m_fource = !m_mf_output7_cur_format.m_fource;
				m_mf_output7_cur_format.m_value = value.m_value;
				// Exactly one call is made per assignment of output 7, no matter how many of its
				// members actually differ.
				NotifyChanged("MfOutput7CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 8のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput8CurrentFormat
		{
			get { return m_mf_output8_cur_format; }
			set
			{
				// The incoming validity overwrites the stored one unconditionally. A previously
				// valid state for output 8 is not kept.
				m_mf_output8_cur_format.m_valid = value.m_valid;
				m_mf_output8_cur_format.m_fource = !m_mf_output8_cur_format.m_fource;
				m_mf_output8_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput8CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 9のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput9CurrentFormat
		{
			get { return m_mf_output9_cur_format; }
			set
			{
				m_mf_output9_cur_format.m_valid = value.m_valid;
				m_mf_output9_cur_format.m_fource = !m_mf_output9_cur_format.m_fource;
				m_mf_output9_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput9CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 10のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput10CurrentFormat
		{
			get { return m_mf_output10_cur_format; }
			set
			{
				m_mf_output10_cur_format.m_valid = value.m_valid;
				// Output 10's m_fource changes even when this assignment carries identical m_valid
				// and m_value. The flag is what separates a repeated set from no set at all.
				m_mf_output10_cur_format.m_fource = !m_mf_output10_cur_format.m_fource;
				m_mf_output10_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput10CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 11のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput11CurrentFormat
		{
			get { return m_mf_output11_cur_format; }
			set
			{
				m_mf_output11_cur_format.m_valid = value.m_valid;
				m_mf_output11_cur_format.m_fource = !m_mf_output11_cur_format.m_fource;
				m_mf_output11_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput11CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 12のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput12CurrentFormat
		{
			// Reading MfOutput12CurrentFormat never touches m_fource; only assignments flip it.
			get { return m_mf_output12_cur_format; }
			set
			{
				m_mf_output12_cur_format.m_valid = value.m_valid;
				m_mf_output12_cur_format.m_fource = !m_mf_output12_cur_format.m_fource;
				m_mf_output12_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput12CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 13のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput13CurrentFormat
		{
			get { return m_mf_output13_cur_format; }
			set
			{
				m_mf_output13_cur_format.m_valid = value.m_valid;
				m_mf_output13_cur_format.m_fource = !m_mf_output13_cur_format.m_fource;
				m_mf_output13_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput13CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 14のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput14CurrentFormat
		{
			get { return m_mf_output14_cur_format; }
			set
			{
				m_mf_output14_cur_format.m_valid = value.m_valid;
				m_mf_output14_cur_format.m_fource = !m_mf_output14_cur_format.m_fource;
				m_mf_output14_cur_format.m_value = value.m_value;
				// The field index and the literal must agree: output 14's setter writes
				// m_mf_output14_cur_format and raises MfOutput14CurrentFormat.
				NotifyChanged("MfOutput14CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 15のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput15CurrentFormat
		{
			get { return m_mf_output15_cur_format; }
			set
			{
				m_mf_output15_cur_format.m_valid = value.m_valid;
				m_mf_output15_cur_format.m_fource = !m_mf_output15_cur_format.m_fource;
				m_mf_output15_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput15CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 16のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput16CurrentFormat
		{
			get { return m_mf_output16_cur_format; }
			set
			{
				// The backing field is written member by member and never reassigned, so output
				// 16's m_fource history carries over from one set to the next.
				m_mf_output16_cur_format.m_valid = value.m_valid;
				m_mf_output16_cur_format.m_fource = !m_mf_output16_cur_format.m_fource;
				m_mf_output16_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput16CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 17のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput17CurrentFormat
		{
			get { return m_mf_output17_cur_format; }
			set
			{
				m_mf_output17_cur_format.m_valid = value.m_valid;
				m_mf_output17_cur_format.m_fource = !m_mf_output17_cur_format.m_fource;
				m_mf_output17_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput17CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 18のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput18CurrentFormat
		{
			get { return m_mf_output18_cur_format; }
			set
			{
				m_mf_output18_cur_format.m_valid = value.m_valid;
				m_mf_output18_cur_format.m_fource = !m_mf_output18_cur_format.m_fource;
				m_mf_output18_cur_format.m_value = value.m_value;
				// Setting output 18 three times in a row makes three calls here and leaves
				// m_fource inverted.
				NotifyChanged("MfOutput18CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 19のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput19CurrentFormat
		{
			get { return m_mf_output19_cur_format; }
			set
			{
				m_mf_output19_cur_format.m_valid = value.m_valid;
				m_mf_output19_cur_format.m_fource = !m_mf_output19_cur_format.m_fource;
				m_mf_output19_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput19CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 20のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput20CurrentFormat
		{
			get { return m_mf_output20_cur_format; }
			set
			{
				// Copying m_valid from the caller lets an assignment mark output 20's current
				// format as not valid while still storing its m_value.
				m_mf_output20_cur_format.m_valid = value.m_valid;
				m_mf_output20_cur_format.m_fource = !m_mf_output20_cur_format.m_fource;
				m_mf_output20_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput20CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 21のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput21CurrentFormat
		{
			get { return m_mf_output21_cur_format; }
			set
			{
				m_mf_output21_cur_format.m_valid = value.m_valid;
				m_mf_output21_cur_format.m_fource = !m_mf_output21_cur_format.m_fource;
				m_mf_output21_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput21CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 22のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput22CurrentFormat
		{
			get { return m_mf_output22_cur_format; }
			set
			{
				m_mf_output22_cur_format.m_valid = value.m_valid;
				// Assigning the getter's own result back to output 22 still flips m_fource and
				// still reaches NotifyChanged.
				m_mf_output22_cur_format.m_fource = !m_mf_output22_cur_format.m_fource;
				m_mf_output22_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput22CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 23のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput23CurrentFormat
		{
			get { return m_mf_output23_cur_format; }
			set
			{
				m_mf_output23_cur_format.m_valid = value.m_valid;
				m_mf_output23_cur_format.m_fource = !m_mf_output23_cur_format.m_fource;
				m_mf_output23_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput23CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 24のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput24CurrentFormat
		{
			get { return m_mf_output24_cur_format; }
			set
			{
				m_mf_output24_cur_format.m_valid = value.m_valid;
				m_mf_output24_cur_format.m_fource = !m_mf_output24_cur_format.m_fource;
				m_mf_output24_cur_format.m_value = value.m_value;
				// This literal keeps output 24's current format apart from MfOutput24EnableFormat
				// above. The two are reported as separate property changes.
				NotifyChanged("MfOutput24CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 25のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput25CurrentFormat
		{
			get { return m_mf_output25_cur_format; }
			set
			{
				m_mf_output25_cur_format.m_valid = value.m_valid;
				m_mf_output25_cur_format.m_fource = !m_mf_output25_cur_format.m_fource;
				m_mf_output25_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput25CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 26のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput26CurrentFormat
		{
			get { return m_mf_output26_cur_format; }
			set
			{
				// Validity goes first here as in every setter. The order m_valid, m_fource,
				// m_value, notify means nothing triggered by this setter sees a half-written
				// holder.
				m_mf_output26_cur_format.m_valid = value.m_valid;
				m_mf_output26_cur_format.m_fource = !m_mf_output26_cur_format.m_fource;
				m_mf_output26_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput26CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 27のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput27CurrentFormat
		{
			get { return m_mf_output27_cur_format; }
			set
			{
				m_mf_output27_cur_format.m_valid = value.m_valid;
				m_mf_output27_cur_format.m_fource = !m_mf_output27_cur_format.m_fource;
				m_mf_output27_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput27CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 28のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput28CurrentFormat
		{
			get { return m_mf_output28_cur_format; }
			set
			{
				m_mf_output28_cur_format.m_valid = value.m_valid;
				m_mf_output28_cur_format.m_fource = !m_mf_output28_cur_format.m_fource;
				m_mf_output28_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput28CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 29のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput29CurrentFormat
		{
			get { return m_mf_output29_cur_format; }
			set
			{
				m_mf_output29_cur_format.m_valid = value.m_valid;
				m_mf_output29_cur_format.m_fource = !m_mf_output29_cur_format.m_fource;
				m_mf_output29_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput29CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 30のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput30CurrentFormat
		{
			get { return m_mf_output30_cur_format; }
			set
			{
				m_mf_output30_cur_format.m_valid = value.m_valid;
				// The toggle counts assignments, not changes. Setting output 30 to its current
				// state four times leaves m_fource as it was.
				m_mf_output30_cur_format.m_fource = !m_mf_output30_cur_format.m_fource;
				m_mf_output30_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput30CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 31のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput31CurrentFormat
		{
			get { return m_mf_output31_cur_format; }
			set
			{
				m_mf_output31_cur_format.m_valid = value.m_valid;
				m_mf_output31_cur_format.m_fource = !m_mf_output31_cur_format.m_fource;
				m_mf_output31_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput31CurrentFormat");
			}
		}

		/// <summary>
		/// OUTPUT 32のカレントフォーマット
		/// </summary>
		[XmlIgnore]
		public CnaMultiFormatValue MfOutput32CurrentFormat
		{
			get { return m_mf_output32_cur_format; }
			set
			{
				m_mf_output32_cur_format.m_valid = value.m_valid;
				// Output 32 ends the current formats. The enable formats above cover only outputs
				// 24 to 32, so outputs 1 to 23 have a current-format property here but no
				// enable-format one.
				m_mf_output32_cur_format.m_fource = !m_mf_output32_cur_format.m_fource;
				m_mf_output32_cur_format.m_value = value.m_value;
				NotifyChanged("MfOutput32CurrentFormat");
			}
		}

		/// <summary>
		/// バージョン
		/// </summary>
		[XmlIgnore]
		public CnaMFormatVersionValue BpuMfVersion
		{
			// The version holder is a CnaMFormatVersionValue, yet it follows the same copy, toggle
			// and notify contract as the format properties.
			get { return m_bpu_mf_version; }
			set
			{
				m_bpu_mf_version.m_valid = value.m_valid;
				// Version assignments flip m_fource too. Reporting an unchanged version again
				// still alters the holder and makes one NotifyChanged call.
				m_bpu_mf_version.m_fource = !m_bpu_mf_version.m_fource;
				m_bpu_mf_version.m_value = value.m_value;
				NotifyChanged("BpuMfVersion");
			}
		}

		/// <summary>
		/// CAMERA TRANSMITERのモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfCameraTransmitModuleName
		{
			// Module names are held as CnaStringValue: the camera transmitter's first, then
			// outputs 1 to 20 only, whereas the current formats run to output 32.
			get { return m_bpu_mf_camtm_module_name; }
			set
			{
				m_bpu_mf_camtm_module_name.m_valid = value.m_valid;
				m_bpu_mf_camtm_module_name.m_fource = !m_bpu_mf_camtm_module_name.m_fource;
				// The name is assigned as given. The setter does no trimming, no length check and
				// no comparison with the previous name.
				m_bpu_mf_camtm_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfCameraTransmitModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 1のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput1ModuleName
		{
			// Output 1's module-name getter returns the backing field; reading it does not flip
			// m_fource.
			get { return m_bpu_mf_output1_module_name; }
			set
			{
				m_bpu_mf_output1_module_name.m_valid = value.m_valid;
				// As with the formats, flipping here lets a repeated identical name still register
				// as an assignment on output 1's holder.
				m_bpu_mf_output1_module_name.m_fource = !m_bpu_mf_output1_module_name.m_fource;
				m_bpu_mf_output1_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput1ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 2のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput2ModuleName
		{
			get { return m_bpu_mf_output2_module_name; }
			set
			{
				m_bpu_mf_output2_module_name.m_valid = value.m_valid;
				m_bpu_mf_output2_module_name.m_fource = !m_bpu_mf_output2_module_name.m_fource;
				m_bpu_mf_output2_module_name.m_value = value.m_value;
				// Renaming this property means changing the literal too, because NotifyChanged
				// gets a hard-coded name rather than one taken from the caller.
				NotifyChanged("BpuMfOutput2ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 3のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput3ModuleName
		{
			get { return m_bpu_mf_output3_module_name; }
			set
			{
				// Validity of output 3's name is copied first, whether or not the m_value that
				// follows is the same text as before.
				m_bpu_mf_output3_module_name.m_valid = value.m_valid;
				m_bpu_mf_output3_module_name.m_fource = !m_bpu_mf_output3_module_name.m_fource;
				m_bpu_mf_output3_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput3ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 4のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput4ModuleName
		{
			get { return m_bpu_mf_output4_module_name; }
			set
			{
				m_bpu_mf_output4_module_name.m_valid = value.m_valid;
				m_bpu_mf_output4_module_name.m_fource = !m_bpu_mf_output4_module_name.m_fource;
				m_bpu_mf_output4_module_name.m_value = value.m_value;
				// One call per set of output 4's name, made after the backing holder is fully
				// updated.
				NotifyChanged("BpuMfOutput4ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 5のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput5ModuleName
		{
			get { return m_bpu_mf_output5_module_name; }
			set
			{
				m_bpu_mf_output5_module_name.m_valid = value.m_valid;
				m_bpu_mf_output5_module_name.m_fource = !m_bpu_mf_output5_module_name.m_fource;
				m_bpu_mf_output5_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput5ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 6のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput6ModuleName
		{
			get { return m_bpu_mf_output6_module_name; }
			set
			{
				// Output 6's stored flag depends only on how many times this setter ran, since the
				// incoming m_fource plays no part.
				m_bpu_mf_output6_module_name.m_valid = value.m_valid;
				m_bpu_mf_output6_module_name.m_fource = !m_bpu_mf_output6_module_name.m_fource;
				m_bpu_mf_output6_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput6ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 7のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput7ModuleName
		{
			get { return m_bpu_mf_output7_module_name; }
			set
			{
				m_bpu_mf_output7_module_name.m_valid = value.m_valid;
				m_bpu_mf_output7_module_name.m_fource = !m_bpu_mf_output7_module_name.m_fource;
				m_bpu_mf_output7_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput7ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 8のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput8ModuleName
		{
			get { return m_bpu_mf_output8_module_name; }
			set
			{
				m_bpu_mf_output8_module_name.m_valid = value.m_valid;
				m_bpu_mf_output8_module_name.m_fource = !m_bpu_mf_output8_module_name.m_fource;
				// Order matters for output 8. If this line ran after NotifyChanged, whatever it
				// triggers would read the old name.
				m_bpu_mf_output8_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput8ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 9のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput9ModuleName
		{
			get { return m_bpu_mf_output9_module_name; }
			set
			{
				m_bpu_mf_output9_module_name.m_valid = value.m_valid;
				// Two consecutive sets of output 9's name leave m_fource where it began but make
				// two NotifyChanged calls.
				m_bpu_mf_output9_module_name.m_fource = !m_bpu_mf_output9_module_name.m_fource;
				m_bpu_mf_output9_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput9ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 10のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput10ModuleName
		{
			get { return m_bpu_mf_output10_module_name; }
			set
			{
				m_bpu_mf_output10_module_name.m_valid = value.m_valid;
				m_bpu_mf_output10_module_name.m_fource = !m_bpu_mf_output10_module_name.m_fource;
				m_bpu_mf_output10_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput10ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 11のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput11ModuleName
		{
			get { return m_bpu_mf_output11_module_name; }
			set
			{
				m_bpu_mf_output11_module_name.m_valid = value.m_valid;
				m_bpu_mf_output11_module_name.m_fource = !m_bpu_mf_output11_module_name.m_fource;
				m_bpu_mf_output11_module_name.m_value = value.m_value;
				// Each name has its own holder and literal, so setting output 11's name leaves the
				// flags and notifications for outputs 10 and 12 untouched.
				NotifyChanged("BpuMfOutput11ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 12のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput12ModuleName
		{
			get { return m_bpu_mf_output12_module_name; }
			set
			{
				m_bpu_mf_output12_module_name.m_valid = value.m_valid;
				m_bpu_mf_output12_module_name.m_fource = !m_bpu_mf_output12_module_name.m_fource;
				m_bpu_mf_output12_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput12ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 13のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput13ModuleName
		{
			get { return m_bpu_mf_output13_module_name; }
			set
			{
				m_bpu_mf_output13_module_name.m_valid = value.m_valid;
				m_bpu_mf_output13_module_name.m_fource = !m_bpu_mf_output13_module_name.m_fource;
				m_bpu_mf_output13_module_name.m_value = value.m_value;
				// The literal matches the property exactly. Any mismatch would send output 13's
				// change under another name.
				NotifyChanged("BpuMfOutput13ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 14のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput14ModuleName
		{
			get { return m_bpu_mf_output14_module_name; }
			set
			{
				m_bpu_mf_output14_module_name.m_valid = value.m_valid;
				m_bpu_mf_output14_module_name.m_fource = !m_bpu_mf_output14_module_name.m_fource;
				m_bpu_mf_output14_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput14ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 15のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput15ModuleName
		{
			get { return m_bpu_mf_output15_module_name; }
			set
			{
				// Copying validity from the caller means an invalid name for output 15 is stored
				// as invalid rather than rejected.
				m_bpu_mf_output15_module_name.m_valid = value.m_valid;
				m_bpu_mf_output15_module_name.m_fource = !m_bpu_mf_output15_module_name.m_fource;
				m_bpu_mf_output15_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput15ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 16のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput16ModuleName
		{
			get { return m_bpu_mf_output16_module_name; }
			set
			{
				m_bpu_mf_output16_module_name.m_valid = value.m_valid;
				m_bpu_mf_output16_module_name.m_fource = !m_bpu_mf_output16_module_name.m_fource;
				m_bpu_mf_output16_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput16ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 17のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput17ModuleName
		{
			get { return m_bpu_mf_output17_module_name; }
			set
			{
				m_bpu_mf_output17_module_name.m_valid = value.m_valid;
				// Starting from false, three sets of output 17's name leave m_fource true, because
				// the odd or even count of assignments decides the flag.
				m_bpu_mf_output17_module_name.m_fource = !m_bpu_mf_output17_module_name.m_fource;
				m_bpu_mf_output17_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput17ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 18のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput18ModuleName
		{
			get { return m_bpu_mf_output18_module_name; }
			set
			{
				m_bpu_mf_output18_module_name.m_valid = value.m_valid;
				m_bpu_mf_output18_module_name.m_fource = !m_bpu_mf_output18_module_name.m_fource;
				m_bpu_mf_output18_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput18ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 19のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput19ModuleName
		{
			get { return m_bpu_mf_output19_module_name; }
			set
			{
				m_bpu_mf_output19_module_name.m_valid = value.m_valid;
				m_bpu_mf_output19_module_name.m_fource = !m_bpu_mf_output19_module_name.m_fource;
				m_bpu_mf_output19_module_name.m_value = value.m_value;
				NotifyChanged("BpuMfOutput19ModuleName");
			}
		}

		/// <summary>
		/// OUTPUT 20のモジュール名
		/// </summary>
		[XmlIgnore]
		public CnaStringValue BpuMfOutput20ModuleName
		{
			get { return m_bpu_mf_output20_module_name; }
			set
			{
				// Output 20 ends the module names. Another output would need its own backing
				// field, property and matching NotifyChanged literal.
				m_bpu_mf_output20_module_name.m_valid = value.m_valid;
				m_bpu_mf_output20_module_name.m_fource = !m_bpu_mf_output20_module_name.m_fource;
				m_bpu_mf_output20_module_name.m_value = value.m_value;
				// Made after all writes, as in every setter here, so the latest name assigned to
				// output 20 is what anything NotifyChanged triggers reads.
				NotifyChanged("BpuMfOutput20ModuleName");
			}
		}
		#endregion
	}
}
