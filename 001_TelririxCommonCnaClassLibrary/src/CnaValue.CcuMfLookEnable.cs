/*
 * Holds bindable enable entries for Oetf34, for Look1 to Look34 and for ColorSpace1 to
 * ColorSpace22, each a CnaMultiFormatArrayValue kept in its own numbered field. Every property
 * works the same way. The getter hands back the stored field. The setter copies m_valid, inverts
 * m_fource, copies m_value, and only then calls NotifyChanged with the property's own name.
 * Because the notification comes last, anything it triggers sees all three members already
 * updated. XmlIgnore on every property keeps XmlSerializer from writing or reading these entries
 * through CnaValue.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
  public partial class CnaValue : INotifyPropertyChanged
  {
    /// <summary>
    /// XmlIgnore makes XmlSerializer skip this property in both directions, so XML produced or
    /// consumed for CnaValue carries no Oetf34 entry through it.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfOetf34EnableFormat
    {
      // Returns the stored field with no check, so callers get whatever m_valid and m_value hold,
      // including an entry last marked invalid.
      get { return m_ccu_mf_oetf34_enable_format; }
      set
      {
        // Validity is copied first, but NotifyChanged runs only after m_value is also written, so
        // a triggered handler reads the new validity and value together.
        m_ccu_mf_oetf34_enable_format.m_valid = value.m_valid;
        // m_fource is inverted, not set, so every assignment changes it even when the content is
        // identical. Starting from false, one write leaves true, two leave false and three leave
        // true. Watchers must look for a change, not for a particular value.
        m_ccu_mf_oetf34_enable_format.m_fource = !m_ccu_mf_oetf34_enable_format.m_fource;
        m_ccu_mf_oetf34_enable_format.m_value = value.m_value;
        // The string must match the property name exactly, because NotifyChanged gets no other
        // link to this property. A rename that misses the string announces a name that no longer
        // exists.
        NotifyChanged("CcuMfOetf34EnableFormat");
      }
    }
    /// <summary>
    /// Look1 to Look34 are a numbered series. The number in the property name, all four field
    /// references and the NotifyChanged string must agree, as with Look1 and
    /// m_ccu_mf_look1_enable_format.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook1EnableFormat
    {
      get { return m_ccu_mf_look1_enable_format; }
      set
      {
        m_ccu_mf_look1_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look1_enable_format.m_fource = !m_ccu_mf_look1_enable_format.m_fource;
        m_ccu_mf_look1_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook1EnableFormat");
      }
    }
    /// <summary>
    /// There is no equality test, so assigning an entry identical to the stored one still flips
    /// m_fource and still announces CcuMfLook2EnableFormat.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook2EnableFormat
    {
      get { return m_ccu_mf_look2_enable_format; }
      set
      {
        m_ccu_mf_look2_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look2_enable_format.m_fource = !m_ccu_mf_look2_enable_format.m_fource;
        m_ccu_mf_look2_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook2EnableFormat");
      }
    }
    /// <summary>
    /// Only m_valid, m_fource and m_value are written, so any other member of the stored entry
    /// keeps its previous contents across an assignment.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook3EnableFormat
    {
      get { return m_ccu_mf_look3_enable_format; }
      set
      {
        m_ccu_mf_look3_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look3_enable_format.m_fource = !m_ccu_mf_look3_enable_format.m_fource;
        m_ccu_mf_look3_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook3EnableFormat");
      }
    }
    /// <summary>
    /// The flag alone cannot show how many writes happened: four writes from false end at false,
    /// and five end at true.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook4EnableFormat
    {
      get { return m_ccu_mf_look4_enable_format; }
      set
      {
        m_ccu_mf_look4_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look4_enable_format.m_fource = !m_ccu_mf_look4_enable_format.m_fource;
        m_ccu_mf_look4_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook4EnableFormat");
      }
    }
    /// <summary>
    /// The getter raises no notification and leaves m_fource alone, so reading this property has no
    /// side effects.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook5EnableFormat
    {
      get { return m_ccu_mf_look5_enable_format; }
      set
      {
        m_ccu_mf_look5_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look5_enable_format.m_fource = !m_ccu_mf_look5_enable_format.m_fource;
        m_ccu_mf_look5_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook5EnableFormat");
      }
    }
    /// <summary>
    /// An incoming m_valid of false is stored as is and still announced, so an ordinary assignment
    /// can turn this entry invalid.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook6EnableFormat
    {
      get { return m_ccu_mf_look6_enable_format; }
      set
      {
        m_ccu_mf_look6_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look6_enable_format.m_fource = !m_ccu_mf_look6_enable_format.m_fource;
        m_ccu_mf_look6_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook6EnableFormat");
      }
    }
    /// <summary>
    /// The m_fource of value is never read, so a caller cannot choose the stored flag's state, only
    /// make it invert.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook7EnableFormat
    {
      get { return m_ccu_mf_look7_enable_format; }
      set
      {
        m_ccu_mf_look7_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look7_enable_format.m_fource = !m_ccu_mf_look7_enable_format.m_fource;
        m_ccu_mf_look7_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook7EnableFormat");
      }
    }
    /// <summary>
    /// Because m_value is written last and the notification follows it, a handler that reads this
    /// property back sees the new value.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook8EnableFormat
    {
      get { return m_ccu_mf_look8_enable_format; }
      set
      {
        m_ccu_mf_look8_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look8_enable_format.m_fource = !m_ccu_mf_look8_enable_format.m_fource;
        m_ccu_mf_look8_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook8EnableFormat");
      }
    }
    /// <summary>
    /// NotifyChanged gets a literal rather than a derived name, so the text must stay
    /// CcuMfLook9EnableFormat character for character.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook9EnableFormat
    {
      get { return m_ccu_mf_look9_enable_format; }
      set
      {
        m_ccu_mf_look9_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look9_enable_format.m_fource = !m_ccu_mf_look9_enable_format.m_fource;
        m_ccu_mf_look9_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook9EnableFormat");
      }
    }
    /// <summary>
    /// Two-digit numbers follow the same pairing. Using m_ccu_mf_look1_enable_format here would
    /// write into Look1 while announcing Look10.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook10EnableFormat
    {
      get { return m_ccu_mf_look10_enable_format; }
      set
      {
        m_ccu_mf_look10_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look10_enable_format.m_fource = !m_ccu_mf_look10_enable_format.m_fource;
        m_ccu_mf_look10_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook10EnableFormat");
      }
    }
    /// <summary>
    /// Each assignment raises exactly one notification, for this property only. Neighbouring looks
    /// and colour spaces are not announced.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook11EnableFormat
    {
      get { return m_ccu_mf_look11_enable_format; }
      set
      {
        m_ccu_mf_look11_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look11_enable_format.m_fource = !m_ccu_mf_look11_enable_format.m_fource;
        m_ccu_mf_look11_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook11EnableFormat");
      }
    }
    /// <summary>
    /// The setter creates nothing. It overwrites members of the entry the field already holds.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook12EnableFormat
    {
      get { return m_ccu_mf_look12_enable_format; }
      set
      {
        m_ccu_mf_look12_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look12_enable_format.m_fource = !m_ccu_mf_look12_enable_format.m_fource;
        m_ccu_mf_look12_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook12EnableFormat");
      }
    }
    /// <summary>
    /// m_value is stored exactly as passed, with no range or length check in this setter.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook13EnableFormat
    {
      get { return m_ccu_mf_look13_enable_format; }
      set
      {
        m_ccu_mf_look13_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look13_enable_format.m_fource = !m_ccu_mf_look13_enable_format.m_fource;
        m_ccu_mf_look13_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook13EnableFormat");
      }
    }
    /// <summary>
    /// Assigning the same entry twice leaves validity and value unchanged after the second write.
    /// It returns m_fource to its state before the first write and produces two notifications.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook14EnableFormat
    {
      get { return m_ccu_mf_look14_enable_format; }
      set
      {
        m_ccu_mf_look14_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look14_enable_format.m_fource = !m_ccu_mf_look14_enable_format.m_fource;
        m_ccu_mf_look14_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook14EnableFormat");
      }
    }
    /// <summary>
    /// The getter and setter reach the same field, so a read straight after an assignment shows the
    /// m_valid and m_value just copied.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook15EnableFormat
    {
      get { return m_ccu_mf_look15_enable_format; }
      set
      {
        m_ccu_mf_look15_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look15_enable_format.m_fource = !m_ccu_mf_look15_enable_format.m_fource;
        m_ccu_mf_look15_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook15EnableFormat");
      }
    }
    /// <summary>
    /// If value cannot be dereferenced, the failure comes at value.m_valid, before m_fource is
    /// toggled or anything is announced.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook16EnableFormat
    {
      get { return m_ccu_mf_look16_enable_format; }
      set
      {
        m_ccu_mf_look16_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look16_enable_format.m_fource = !m_ccu_mf_look16_enable_format.m_fource;
        m_ccu_mf_look16_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook16EnableFormat");
      }
    }
    /// <summary>
    /// Every setter in this group writes validity, then the force flag, then the value, so
    /// listeners see one sequence whichever entry changed.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook17EnableFormat
    {
      get { return m_ccu_mf_look17_enable_format; }
      set
      {
        m_ccu_mf_look17_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look17_enable_format.m_fource = !m_ccu_mf_look17_enable_format.m_fource;
        m_ccu_mf_look17_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook17EnableFormat");
      }
    }
    /// <summary>
    /// Changing the entry obtained from the getter, instead of assigning this property, bypasses
    /// both the m_fource toggle and NotifyChanged.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook18EnableFormat
    {
      get { return m_ccu_mf_look18_enable_format; }
      set
      {
        m_ccu_mf_look18_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look18_enable_format.m_fource = !m_ccu_mf_look18_enable_format.m_fource;
        m_ccu_mf_look18_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook18EnableFormat");
      }
    }
    /// <summary>
    /// Assigning the current content again is enough to flip m_fource and notify once more, with no
    /// change to validity or value.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook19EnableFormat
    {
      get { return m_ccu_mf_look19_enable_format; }
      set
      {
        m_ccu_mf_look19_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look19_enable_format.m_fource = !m_ccu_mf_look19_enable_format.m_fource;
        m_ccu_mf_look19_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook19EnableFormat");
      }
    }
    /// <summary>
    /// A prefix filter on CcuMfLook2 would also match Look20 to Look29. Only the full string
    /// CcuMfLook20EnableFormat identifies this entry.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook20EnableFormat
    {
      get { return m_ccu_mf_look20_enable_format; }
      set
      {
        m_ccu_mf_look20_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look20_enable_format.m_fource = !m_ccu_mf_look20_enable_format.m_fource;
        m_ccu_mf_look20_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook20EnableFormat");
      }
    }
    /// <summary>
    /// There is no early return, so every assignment toggles m_fource and notifies exactly once.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook21EnableFormat
    {
      get { return m_ccu_mf_look21_enable_format; }
      set
      {
        m_ccu_mf_look21_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look21_enable_format.m_fource = !m_ccu_mf_look21_enable_format.m_fource;
        m_ccu_mf_look21_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook21EnableFormat");
      }
    }
    /// <summary>
    /// Validity comes from value even when the stored entry was valid and the incoming one is not.
    /// Nothing here keeps the earlier state.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook22EnableFormat
    {
      get { return m_ccu_mf_look22_enable_format; }
      set
      {
        m_ccu_mf_look22_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look22_enable_format.m_fource = !m_ccu_mf_look22_enable_format.m_fource;
        m_ccu_mf_look22_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook22EnableFormat");
      }
    }
    /// <summary>
    /// An entry built only for assignment needs just m_valid and m_value filled in, since nothing
    /// else of value is read.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook23EnableFormat
    {
      get { return m_ccu_mf_look23_enable_format; }
      set
      {
        m_ccu_mf_look23_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look23_enable_format.m_fource = !m_ccu_mf_look23_enable_format.m_fource;
        m_ccu_mf_look23_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook23EnableFormat");
      }
    }
    /// <summary>
    /// With m_fource starting false, writes one, two and three leave it true, false and true. A
    /// listener caching the last flag sees a difference on every write.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook24EnableFormat
    {
      get { return m_ccu_mf_look24_enable_format; }
      set
      {
        m_ccu_mf_look24_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look24_enable_format.m_fource = !m_ccu_mf_look24_enable_format.m_fource;
        m_ccu_mf_look24_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook24EnableFormat");
      }
    }
    /// <summary>
    /// The notification names the public property, not the field m_ccu_mf_look25_enable_format,
    /// because bindings refer to properties.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook25EnableFormat
    {
      get { return m_ccu_mf_look25_enable_format; }
      set
      {
        m_ccu_mf_look25_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look25_enable_format.m_fource = !m_ccu_mf_look25_enable_format.m_fource;
        m_ccu_mf_look25_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook25EnableFormat");
      }
    }
    /// <summary>
    /// Nothing checks that the incoming m_value has the stored one's size or shape. The member is
    /// replaced wholesale.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook26EnableFormat
    {
      get { return m_ccu_mf_look26_enable_format; }
      set
      {
        m_ccu_mf_look26_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look26_enable_format.m_fource = !m_ccu_mf_look26_enable_format.m_fource;
        m_ccu_mf_look26_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook26EnableFormat");
      }
    }
    /// <summary>
    /// The getter may be called before any assignment. It returns whatever the field holds at that
    /// moment.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook27EnableFormat
    {
      get { return m_ccu_mf_look27_enable_format; }
      set
      {
        m_ccu_mf_look27_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look27_enable_format.m_fource = !m_ccu_mf_look27_enable_format.m_fource;
        m_ccu_mf_look27_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook27EnableFormat");
      }
    }
    /// <summary>
    /// Each look has its own field, so assigning Look28 leaves Look27 and Look29 unchanged,
    /// including their force flags.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook28EnableFormat
    {
      get { return m_ccu_mf_look28_enable_format; }
      set
      {
        m_ccu_mf_look28_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look28_enable_format.m_fource = !m_ccu_mf_look28_enable_format.m_fource;
        m_ccu_mf_look28_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook28EnableFormat");
      }
    }
    /// <summary>
    /// If Look29 and Look30 are each assigned once from false, both flags end true. A second Look29
    /// write brings only its own flag back to false.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook29EnableFormat
    {
      get { return m_ccu_mf_look29_enable_format; }
      set
      {
        m_ccu_mf_look29_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look29_enable_format.m_fource = !m_ccu_mf_look29_enable_format.m_fource;
        m_ccu_mf_look29_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook29EnableFormat");
      }
    }
    /// <summary>
    /// m_valid and m_value always travel together from one value argument, so once the setter
    /// completes the stored pair comes from a single assignment.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook30EnableFormat
    {
      get { return m_ccu_mf_look30_enable_format; }
      set
      {
        m_ccu_mf_look30_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look30_enable_format.m_fource = !m_ccu_mf_look30_enable_format.m_fource;
        m_ccu_mf_look30_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook30EnableFormat");
      }
    }
    /// <summary>
    /// Comparing m_fource before and after an assignment always finds it different. That is the
    /// only thing this setter guarantees about the flag.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook31EnableFormat
    {
      get { return m_ccu_mf_look31_enable_format; }
      set
      {
        m_ccu_mf_look31_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look31_enable_format.m_fource = !m_ccu_mf_look31_enable_format.m_fource;
        m_ccu_mf_look31_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook31EnableFormat");
      }
    }
    /// <summary>
    /// The string must not be shortened to CcuMfLook3EnableFormat, which is a separate property and
    /// would be announced instead.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook32EnableFormat
    {
      get { return m_ccu_mf_look32_enable_format; }
      set
      {
        m_ccu_mf_look32_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look32_enable_format.m_fource = !m_ccu_mf_look32_enable_format.m_fource;
        m_ccu_mf_look32_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook32EnableFormat");
      }
    }
    /// <summary>
    /// A get followed by a set with nothing changed still toggles m_fource and raises a
    /// notification.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook33EnableFormat
    {
      get { return m_ccu_mf_look33_enable_format; }
      set
      {
        m_ccu_mf_look33_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look33_enable_format.m_fource = !m_ccu_mf_look33_enable_format.m_fource;
        m_ccu_mf_look33_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook33EnableFormat");
      }
    }
    /// <summary>
    /// Look34 ends the look series, which runs from 1 to 34 without gaps, each number backed by its
    /// own field.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfLook34EnableFormat
    {
      get { return m_ccu_mf_look34_enable_format; }
      set
      {
        m_ccu_mf_look34_enable_format.m_valid = value.m_valid;
        m_ccu_mf_look34_enable_format.m_fource = !m_ccu_mf_look34_enable_format.m_fource;
        m_ccu_mf_look34_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfLook34EnableFormat");
      }
    }
    /// <summary>
    /// The colour space series restarts numbering at 1. Fields are spelled
    /// m_ccu_mf_color_spaceN_enable_format with an underscore, while property names run together as
    /// ColorSpaceN.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace1EnableFormat
    {
      get { return m_ccu_mf_color_space1_enable_format; }
      set
      {
        m_ccu_mf_color_space1_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space1_enable_format.m_fource = !m_ccu_mf_color_space1_enable_format.m_fource;
        m_ccu_mf_color_space1_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace1EnableFormat");
      }
    }
    /// <summary>
    /// No equality check guards the write, so an identical entry still flips m_fource and announces
    /// CcuMfColorSpace2EnableFormat.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace2EnableFormat
    {
      get { return m_ccu_mf_color_space2_enable_format; }
      set
      {
        m_ccu_mf_color_space2_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space2_enable_format.m_fource = !m_ccu_mf_color_space2_enable_format.m_fource;
        m_ccu_mf_color_space2_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace2EnableFormat");
      }
    }
    /// <summary>
    /// m_fource changes independently of content, so two entries with equal validity and value may
    /// hold opposite force flags.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace3EnableFormat
    {
      get { return m_ccu_mf_color_space3_enable_format; }
      set
      {
        m_ccu_mf_color_space3_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space3_enable_format.m_fource = !m_ccu_mf_color_space3_enable_format.m_fource;
        m_ccu_mf_color_space3_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace3EnableFormat");
      }
    }
    /// <summary>
    /// A value that cannot be dereferenced fails at value.m_valid, before anything in the stored
    /// entry changes or is announced.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace4EnableFormat
    {
      get { return m_ccu_mf_color_space4_enable_format; }
      set
      {
        m_ccu_mf_color_space4_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space4_enable_format.m_fource = !m_ccu_mf_color_space4_enable_format.m_fource;
        m_ccu_mf_color_space4_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace4EnableFormat");
      }
    }
    /// <summary>
    /// The setter only overwrites members of the existing field and never puts a new entry in its
    /// place.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace5EnableFormat
    {
      get { return m_ccu_mf_color_space5_enable_format; }
      set
      {
        m_ccu_mf_color_space5_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space5_enable_format.m_fource = !m_ccu_mf_color_space5_enable_format.m_fource;
        m_ccu_mf_color_space5_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace5EnableFormat");
      }
    }
    /// <summary>
    /// Handlers keyed on the name receive CcuMfColorSpace6EnableFormat and nothing for the other
    /// twenty-one colour space entries.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace6EnableFormat
    {
      get { return m_ccu_mf_color_space6_enable_format; }
      set
      {
        m_ccu_mf_color_space6_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space6_enable_format.m_fource = !m_ccu_mf_color_space6_enable_format.m_fource;
        m_ccu_mf_color_space6_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace6EnableFormat");
      }
    }
    /// <summary>
    /// Starting from false, five assignments leave m_fource true, since each inverts it and five is
    /// odd.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace7EnableFormat
    {
      get { return m_ccu_mf_color_space7_enable_format; }
      set
      {
        m_ccu_mf_color_space7_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space7_enable_format.m_fource = !m_ccu_mf_color_space7_enable_format.m_fource;
        m_ccu_mf_color_space7_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace7EnableFormat");
      }
    }
    /// <summary>
    /// Reading ColorSpace8 neither toggles m_fource nor calls NotifyChanged, so views may read it
    /// freely.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace8EnableFormat
    {
      get { return m_ccu_mf_color_space8_enable_format; }
      set
      {
        m_ccu_mf_color_space8_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space8_enable_format.m_fource = !m_ccu_mf_color_space8_enable_format.m_fource;
        m_ccu_mf_color_space8_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace8EnableFormat");
      }
    }
    /// <summary>
    /// An incoming m_valid of false is stored and announced, so an ordinary assignment can move
    /// this entry from valid to invalid.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace9EnableFormat
    {
      get { return m_ccu_mf_color_space9_enable_format; }
      set
      {
        m_ccu_mf_color_space9_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space9_enable_format.m_fource = !m_ccu_mf_color_space9_enable_format.m_fource;
        m_ccu_mf_color_space9_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace9EnableFormat");
      }
    }
    /// <summary>
    /// ColorSpace10 must pair with m_ccu_mf_color_space10_enable_format and its own string. Writing
    /// ColorSpace1's field here would change the wrong entry.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace10EnableFormat
    {
      get { return m_ccu_mf_color_space10_enable_format; }
      set
      {
        m_ccu_mf_color_space10_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space10_enable_format.m_fource = !m_ccu_mf_color_space10_enable_format.m_fource;
        m_ccu_mf_color_space10_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace10EnableFormat");
      }
    }
    /// <summary>
    /// Members other than m_valid, m_fource and m_value keep whatever the stored entry held before.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace11EnableFormat
    {
      get { return m_ccu_mf_color_space11_enable_format; }
      set
      {
        m_ccu_mf_color_space11_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space11_enable_format.m_fource = !m_ccu_mf_color_space11_enable_format.m_fource;
        m_ccu_mf_color_space11_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace11EnableFormat");
      }
    }
    /// <summary>
    /// m_value is replaced as given, and no limit on its contents is applied at this point.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace12EnableFormat
    {
      get { return m_ccu_mf_color_space12_enable_format; }
      set
      {
        m_ccu_mf_color_space12_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space12_enable_format.m_fource = !m_ccu_mf_color_space12_enable_format.m_fource;
        m_ccu_mf_color_space12_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace12EnableFormat");
      }
    }
    /// <summary>
    /// m_value is written last, so when CcuMfColorSpace13EnableFormat is announced, validity and
    /// value both reflect the same assignment.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace13EnableFormat
    {
      get { return m_ccu_mf_color_space13_enable_format; }
      set
      {
        m_ccu_mf_color_space13_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space13_enable_format.m_fource = !m_ccu_mf_color_space13_enable_format.m_fource;
        m_ccu_mf_color_space13_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace13EnableFormat");
      }
    }
    /// <summary>
    /// Edits made to the entry obtained from the getter skip the m_fource toggle and the
    /// notification. Only assignment triggers them.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace14EnableFormat
    {
      get { return m_ccu_mf_color_space14_enable_format; }
      set
      {
        m_ccu_mf_color_space14_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space14_enable_format.m_fource = !m_ccu_mf_color_space14_enable_format.m_fource;
        m_ccu_mf_color_space14_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace14EnableFormat");
      }
    }
    /// <summary>
    /// Two identical assignments leave content as after the first but restore m_fource, with one
    /// notification per write.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace15EnableFormat
    {
      get { return m_ccu_mf_color_space15_enable_format; }
      set
      {
        m_ccu_mf_color_space15_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space15_enable_format.m_fource = !m_ccu_mf_color_space15_enable_format.m_fource;
        m_ccu_mf_color_space15_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace15EnableFormat");
      }
    }
    /// <summary>
    /// Assigning ColorSpace16 leaves ColorSpace15 and ColorSpace17 untouched, including their force
    /// flags.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace16EnableFormat
    {
      get { return m_ccu_mf_color_space16_enable_format; }
      set
      {
        m_ccu_mf_color_space16_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space16_enable_format.m_fource = !m_ccu_mf_color_space16_enable_format.m_fource;
        m_ccu_mf_color_space16_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace16EnableFormat");
      }
    }
    /// <summary>
    /// The caller's m_fource plays no part. The stored flag only inverts.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace17EnableFormat
    {
      get { return m_ccu_mf_color_space17_enable_format; }
      set
      {
        m_ccu_mf_color_space17_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space17_enable_format.m_fource = !m_ccu_mf_color_space17_enable_format.m_fource;
        m_ccu_mf_color_space17_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace17EnableFormat");
      }
    }
    /// <summary>
    /// A filter on the prefix CcuMfColorSpace1 would also match ColorSpace10 to ColorSpace19, so
    /// only the full string identifies this entry.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace18EnableFormat
    {
      get { return m_ccu_mf_color_space18_enable_format; }
      set
      {
        m_ccu_mf_color_space18_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space18_enable_format.m_fource = !m_ccu_mf_color_space18_enable_format.m_fource;
        m_ccu_mf_color_space18_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace18EnableFormat");
      }
    }
    /// <summary>
    /// Every assignment runs all four steps in order: copy validity, invert the force flag, copy
    /// the value, notify.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace19EnableFormat
    {
      get { return m_ccu_mf_color_space19_enable_format; }
      set
      {
        m_ccu_mf_color_space19_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space19_enable_format.m_fource = !m_ccu_mf_color_space19_enable_format.m_fource;
        m_ccu_mf_color_space19_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace19EnableFormat");
      }
    }
    /// <summary>
    /// Once the setter completes, m_valid and m_value come from the same value argument. No path
    /// writes one and skips the other.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace20EnableFormat
    {
      get { return m_ccu_mf_color_space20_enable_format; }
      set
      {
        m_ccu_mf_color_space20_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space20_enable_format.m_fource = !m_ccu_mf_color_space20_enable_format.m_fource;
        m_ccu_mf_color_space20_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace20EnableFormat");
      }
    }
    /// <summary>
    /// XmlIgnore keeps this entry out of XML that XmlSerializer produces or reads for CnaValue,
    /// like the rest of the group.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace21EnableFormat
    {
      get { return m_ccu_mf_color_space21_enable_format; }
      set
      {
        m_ccu_mf_color_space21_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space21_enable_format.m_fource = !m_ccu_mf_color_space21_enable_format.m_fource;
        m_ccu_mf_color_space21_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace21EnableFormat");
      }
    }
    /// <summary>
    /// ColorSpace22 closes the series. A further entry would need its own field and the same four
    /// steps, with a matching number in every place.
    /// </summary>
    [XmlIgnore]
    public CnaMultiFormatArrayValue CcuMfColorSpace22EnableFormat
    {
      get { return m_ccu_mf_color_space22_enable_format; }
      set
      {
        m_ccu_mf_color_space22_enable_format.m_valid = value.m_valid;
        m_ccu_mf_color_space22_enable_format.m_fource = !m_ccu_mf_color_space22_enable_format.m_fource;
        m_ccu_mf_color_space22_enable_format.m_value = value.m_value;
        NotifyChanged("CcuMfColorSpace22EnableFormat");
      }
    }
  }

}
