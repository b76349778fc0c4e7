/*
 * Exposes per-output state of the CnaValue model as wrapper objects, each holding an m_valid flag,
 * an m_fource flag and an m_value payload. Every setter follows the same sequence: copy the
 * incoming validity into the stored wrapper, invert the stored m_fource, copy the incoming
 * m_value, and only then call NotifyChanged with the property's own name. The setters write into
 * the members of the stored field and never reassign the field itself. Three groups share this
 * pattern: module names for outputs 21 to 32, enable-format arrays for camera transmit and outputs
 * 1 to 32, and current formats for camera transmit and outputs 1 to 13.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime;
using System.Security.Cryptography;

namespace Telririx.Common.CnaClassLibrary
{
    // ***************************************************************
    //                      CnaValue
    // ***************************************************************
    public partial class CnaValue : INotifyPropertyChanged
    {  
        /// <summary>
        /// Module name for output 21. XmlIgnore makes XmlSerializer skip this property, so it never
        /// becomes an element or attribute in XML that serializer writes. The getter returns the
        /// stored field and does no validation.
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuMfOutput21ModuleName
        {
            get { return m_bpu_mf_output21_module_name; }
            set 
            { 
                // Validity is copied first so that all three members are updated before
                // NotifyChanged runs. Moving the notification above these assignments would let a
                // listener read a wrapper whose flags and value disagree.
                m_bpu_mf_output21_module_name.m_valid = value.m_valid;
                // Only the stored m_fource is inverted, and the caller's m_fource is ignored.
                // Because it flips on every set, each call leaves the wrapper different from the
                // state just before it, even when the same string is set again. Starting from
                // false, the first set makes it true and a second identical set makes it false.
                m_bpu_mf_output21_module_name.m_fource = !m_bpu_mf_output21_module_name.m_fource;
                 // The text is stored after both flags, and NotifyChanged comes last on this line.
                 // The name passed must match the property name exactly, because
                 // INotifyPropertyChanged listeners identify the changed property by that string.
                 m_bpu_mf_output21_module_name.m_value = value.m_value; NotifyChanged("BpuMfOutput21ModuleName"); }
        }

        /// <summary>
        /// Output 22 module name, with the same sequence as output 21. Its field and its
        /// notification string both name output 22, so a copied block has to change both together.
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuMfOutput22ModuleName
        {
            get { return m_bpu_mf_output22_module_name; }
            set 
            { 
                m_bpu_mf_output22_module_name.m_valid = value.m_valid;
                // m_fource is read before it is written, so the flag alternates per call instead
                // of being set to a fixed value. Setting this property three times in a row leaves
                // it opposite to where it started.
                m_bpu_mf_output22_module_name.m_fource = !m_bpu_mf_output22_module_name.m_fource;
                 m_bpu_mf_output22_module_name.m_value = value.m_value; NotifyChanged("BpuMfOutput22ModuleName"); }
        }

        /// <summary>
        /// Output 23 module name. Validity and text are taken independently from the incoming
        /// wrapper, so a wrapper marked invalid still overwrites the stored text with whatever
        /// m_value it carries.
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuMfOutput23ModuleName
        {
            get { return m_bpu_mf_output23_module_name; }
            set 
            { 
                m_bpu_mf_output23_module_name.m_valid = value.m_valid;
                m_bpu_mf_output23_module_name.m_fource = !m_bpu_mf_output23_module_name.m_fource;
                 // NotifyChanged runs on every set, even when the text and validity equal what was
                 // already stored. This matches the unconditional m_fource flip above.
                 m_bpu_mf_output23_module_name.m_value = value.m_value; NotifyChanged("BpuMfOutput23ModuleName"); }
        }

        /// <summary>
        /// Output 24 module name. It follows the same valid, flip, value, notify order as the
        /// neighbouring outputs.
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuMfOutput24ModuleName
        {
            get { return m_bpu_mf_output24_module_name; }
            set 
            { 
                m_bpu_mf_output24_module_name.m_valid = value.m_valid;
                // For example, if the stored wrapper has m_fource true and the caller passes a
                // wrapper with m_fource true, the stored flag becomes false. The incoming flag
                // plays no part.
                m_bpu_mf_output24_module_name.m_fource = !m_bpu_mf_output24_module_name.m_fource;
                 m_bpu_mf_output24_module_name.m_value = value.m_value; NotifyChanged("BpuMfOutput24ModuleName"); }
        }

        /// <summary>
        /// Output 25 module name. Its notification string is the literal property name, so renaming
        /// this property also means editing that literal.
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuMfOutput25ModuleName
        {
            get { return m_bpu_mf_output25_module_name; }
            set 
            { 
                m_bpu_mf_output25_module_name.m_valid = value.m_valid;
                m_bpu_mf_output25_module_name.m_fource = !m_bpu_mf_output25_module_name.m_fource;
                 m_bpu_mf_output25_module_name.m_value = value.m_value; NotifyChanged("BpuMfOutput25ModuleName"); }
        }

        /// <summary>
        /// Output 26 module name. The getter and setter both act on the output 26 field, and no
        /// other output's state is touched.
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuMfOutput26ModuleName
        {
            get { return m_bpu_mf_output26_module_name; }
            set 
            { 
                m_bpu_mf_output26_module_name.m_valid = value.m_valid;
                m_bpu_mf_output26_module_name.m_fource = !m_bpu_mf_output26_module_name.m_fource;
                 m_bpu_mf_output26_module_name.m_value = value.m_value; NotifyChanged("BpuMfOutput26ModuleName"); }
        }

        /// <summary>
        /// Output 27 module name. Like the other setters in this group, it does no length or
        /// content check on the string.
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuMfOutput27ModuleName
        {
            get { return m_bpu_mf_output27_module_name; }
            set 
            { 
                m_bpu_mf_output27_module_name.m_valid = value.m_valid;
                m_bpu_mf_output27_module_name.m_fource = !m_bpu_mf_output27_module_name.m_fource;
                 m_bpu_mf_output27_module_name.m_value = value.m_value; NotifyChanged("BpuMfOutput27ModuleName"); }
        }

        /// <summary>
        /// Output 28 module name. The setter copies exactly two members from the incoming wrapper,
        /// m_valid and m_value.
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuMfOutput28ModuleName
        {
            get { return m_bpu_mf_output28_module_name; }
            set 
            { 
                m_bpu_mf_output28_module_name.m_valid = value.m_valid;
                m_bpu_mf_output28_module_name.m_fource = !m_bpu_mf_output28_module_name.m_fource;
                 m_bpu_mf_output28_module_name.m_value = value.m_value; NotifyChanged("BpuMfOutput28ModuleName"); }
        }

        /// <summary>
        /// Output 29 module name. Each numbered output owns its own field, so setting this one
        /// leaves output 28 and output 30 unchanged.
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuMfOutput29ModuleName
        {
            get { return m_bpu_mf_output29_module_name; }
            set 
            { 
                m_bpu_mf_output29_module_name.m_valid = value.m_valid;
                m_bpu_mf_output29_module_name.m_fource = !m_bpu_mf_output29_module_name.m_fource;
                 m_bpu_mf_output29_module_name.m_value = value.m_value; NotifyChanged("BpuMfOutput29ModuleName"); }
        }

        /// <summary>
        /// Output 30 module name. Notifications are raised per property, so one listener can watch
        /// a single output by filtering on "BpuMfOutput30ModuleName".
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuMfOutput30ModuleName
        {
            get { return m_bpu_mf_output30_module_name; }
            set 
            { 
                m_bpu_mf_output30_module_name.m_valid = value.m_valid;
                m_bpu_mf_output30_module_name.m_fource = !m_bpu_mf_output30_module_name.m_fource;
                 m_bpu_mf_output30_module_name.m_value = value.m_value; NotifyChanged("BpuMfOutput30ModuleName"); }
        }

        /// <summary>
        /// Output 31 module name. It uses the same ordering rule, with the notification issued only
        /// after all three members are written.
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuMfOutput31ModuleName
        {
            get { return m_bpu_mf_output31_module_name; }
            set 
            { 
                m_bpu_mf_output31_module_name.m_valid = value.m_valid;
                m_bpu_mf_output31_module_name.m_fource = !m_bpu_mf_output31_module_name.m_fource;
                 m_bpu_mf_output31_module_name.m_value = value.m_value; NotifyChanged("BpuMfOutput31ModuleName"); }
        }

        /// <summary>
        /// Output 32 module name, the highest output in this group.
        /// </summary>
        [XmlIgnore]
        public CnaStringValue BpuMfOutput32ModuleName
        {
            get { return m_bpu_mf_output32_module_name; }
            set 
            { 
                m_bpu_mf_output32_module_name.m_valid = value.m_valid;
                m_bpu_mf_output32_module_name.m_fource = !m_bpu_mf_output32_module_name.m_fource;
                 // The notification string must stay "BpuMfOutput32ModuleName" to match the
                 // property, even though the field is spelled in lower case with underscores.
                 m_bpu_mf_output32_module_name.m_value = value.m_value; NotifyChanged("BpuMfOutput32ModuleName"); }
        }

        /// <summary>
        /// Enable-format array for the camera transmit path, typed CnaMultiFormatArrayValue. It
        /// uses the same three-member update as the string wrappers, with the notification call on
        /// its own line.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfCameraTransmitEnableFormat
        {
            get { return m_bpu_mf_camtm_enable_format; }
            set 
            { 
                m_bpu_mf_camtm_enable_format.m_valid = value.m_valid;
                // Inverting m_fource here signals a change even when the same array content is
                // written again, because the format content is not compared.
                m_bpu_mf_camtm_enable_format.m_fource = !m_bpu_mf_camtm_enable_format.m_fource;
                 // m_value is assigned in one step, with no per-element comparison against the
                 // previous content. The notification therefore fires whether or not any format
                 // actually differs.
                 m_bpu_mf_camtm_enable_format.m_value = value.m_value; 
                   // The field is named with camtm, but the notification uses
                   // "BpuMfCameraTransmitEnableFormat". The string follows the property name, not
                   // the field name.
                   NotifyChanged("BpuMfCameraTransmitEnableFormat"); }
        }

        /// <summary>
        /// Enable formats for output 1. This group runs from output 1 to output 32, while the
        /// module-name group above covers only outputs 21 to 32.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput1EnableFormat
        {
            get { return m_bpu_mf_output1_enable_format; }
            set 
            { 
                // The incoming validity flag replaces the stored one outright. An invalid wrapper
                // turns the stored entry invalid even if it was valid before.
                m_bpu_mf_output1_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output1_enable_format.m_fource = !m_bpu_mf_output1_enable_format.m_fource;
                 m_bpu_mf_output1_enable_format.m_value = value.m_value; 
                   // The notification runs only after m_value is stored, so a handler that reads
                   // BpuMfOutput1EnableFormat sees the new array.
                   NotifyChanged("BpuMfOutput1EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput2EnableFormat
        {
            get { return m_bpu_mf_output2_enable_format; }
            set 
            { 
                m_bpu_mf_output2_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output2_enable_format.m_fource = !m_bpu_mf_output2_enable_format.m_fource;
                 m_bpu_mf_output2_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput2EnableFormat"); }
        }

        /// <summary>
        /// Output 3 enable formats, with the same valid, flip, value, notify order.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput3EnableFormat
        {
            get { return m_bpu_mf_output3_enable_format; }
            set 
            { 
                m_bpu_mf_output3_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output3_enable_format.m_fource = !m_bpu_mf_output3_enable_format.m_fource;
                 m_bpu_mf_output3_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput3EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput4EnableFormat
        {
            get { return m_bpu_mf_output4_enable_format; }
            set 
            { 
                // Output 4 takes validity from the incoming wrapper before the flip, so the flip
                // never depends on the incoming data.
                m_bpu_mf_output4_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output4_enable_format.m_fource = !m_bpu_mf_output4_enable_format.m_fource;
                 m_bpu_mf_output4_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput4EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput5EnableFormat
        {
            get { return m_bpu_mf_output5_enable_format; }
            set 
            { 
                m_bpu_mf_output5_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output5_enable_format.m_fource = !m_bpu_mf_output5_enable_format.m_fource;
                 m_bpu_mf_output5_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput5EnableFormat"); }
        }

        /// <summary>
        /// Output 6 enable formats. Each output keeps its own flag, so flipping this m_fource does
        /// not affect any other output's flag.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput6EnableFormat
        {
            get { return m_bpu_mf_output6_enable_format; }
            set 
            { 
                m_bpu_mf_output6_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output6_enable_format.m_fource = !m_bpu_mf_output6_enable_format.m_fource;
                 m_bpu_mf_output6_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput6EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput7EnableFormat
        {
            get { return m_bpu_mf_output7_enable_format; }
            set 
            { 
                m_bpu_mf_output7_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output7_enable_format.m_fource = !m_bpu_mf_output7_enable_format.m_fource;
                 m_bpu_mf_output7_enable_format.m_value = value.m_value; 
                   // This string must read "BpuMfOutput7EnableFormat". A mismatched digit here
                   // would notify listeners about a different output.
                   NotifyChanged("BpuMfOutput7EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput8EnableFormat
        {
            get { return m_bpu_mf_output8_enable_format; }
            set 
            { 
                m_bpu_mf_output8_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output8_enable_format.m_fource = !m_bpu_mf_output8_enable_format.m_fource;
                 m_bpu_mf_output8_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput8EnableFormat"); }
        }

        /// <summary>
        /// Output 9 enable formats. No range or count check is applied to the incoming array.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput9EnableFormat
        {
            get { return m_bpu_mf_output9_enable_format; }
            set 
            { 
                m_bpu_mf_output9_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output9_enable_format.m_fource = !m_bpu_mf_output9_enable_format.m_fource;
                 m_bpu_mf_output9_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput9EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput10EnableFormat
        {
            get { return m_bpu_mf_output10_enable_format; }
            set 
            { 
                // Validity for output 10 is copied as is. The setter has no fallback when the
                // incoming wrapper is marked invalid.
                m_bpu_mf_output10_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output10_enable_format.m_fource = !m_bpu_mf_output10_enable_format.m_fource;
                 m_bpu_mf_output10_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput10EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput11EnableFormat
        {
            get { return m_bpu_mf_output11_enable_format; }
            set 
            { 
                m_bpu_mf_output11_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output11_enable_format.m_fource = !m_bpu_mf_output11_enable_format.m_fource;
                 m_bpu_mf_output11_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput11EnableFormat"); }
        }

        /// <summary>
        /// Output 12 enable formats. Two consecutive identical sets still yield two notifications
        /// and two flips of m_fource.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput12EnableFormat
        {
            get { return m_bpu_mf_output12_enable_format; }
            set 
            { 
                m_bpu_mf_output12_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output12_enable_format.m_fource = !m_bpu_mf_output12_enable_format.m_fource;
                 m_bpu_mf_output12_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput12EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput13EnableFormat
        {
            get { return m_bpu_mf_output13_enable_format; }
            set 
            { 
                m_bpu_mf_output13_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output13_enable_format.m_fource = !m_bpu_mf_output13_enable_format.m_fource;
                 m_bpu_mf_output13_enable_format.m_value = value.m_value; 
                   // The notification for output 13 comes after the value assignment, keeping the
                   // same order as every other setter.
                   NotifyChanged("BpuMfOutput13EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput14EnableFormat
        {
            get { return m_bpu_mf_output14_enable_format; }
            set 
            { 
                m_bpu_mf_output14_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output14_enable_format.m_fource = !m_bpu_mf_output14_enable_format.m_fource;
                 m_bpu_mf_output14_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput14EnableFormat"); }
        }

        /// <summary>
        /// Output 15 enable formats. The getter returns the stored field without touching m_fource,
        /// so reading never signals a change.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput15EnableFormat
        {
            get { return m_bpu_mf_output15_enable_format; }
            set 
            { 
                m_bpu_mf_output15_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output15_enable_format.m_fource = !m_bpu_mf_output15_enable_format.m_fource;
                 m_bpu_mf_output15_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput15EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput16EnableFormat
        {
            get { return m_bpu_mf_output16_enable_format; }
            set 
            { 
                // Inverting output 16's flag relies on its current stored value, so the result
                // depends on how many sets came before.
                m_bpu_mf_output16_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output16_enable_format.m_fource = !m_bpu_mf_output16_enable_format.m_fource;
                 m_bpu_mf_output16_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput16EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput17EnableFormat
        {
            get { return m_bpu_mf_output17_enable_format; }
            set 
            { 
                m_bpu_mf_output17_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output17_enable_format.m_fource = !m_bpu_mf_output17_enable_format.m_fource;
                 m_bpu_mf_output17_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput17EnableFormat"); }
        }

        /// <summary>
        /// Output 18 enable formats. It follows the same pattern, with XmlIgnore keeping it out of
        /// XmlSerializer output.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput18EnableFormat
        {
            get { return m_bpu_mf_output18_enable_format; }
            set 
            { 
                m_bpu_mf_output18_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output18_enable_format.m_fource = !m_bpu_mf_output18_enable_format.m_fource;
                 m_bpu_mf_output18_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput18EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput19EnableFormat
        {
            get { return m_bpu_mf_output19_enable_format; }
            set 
            { 
                m_bpu_mf_output19_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output19_enable_format.m_fource = !m_bpu_mf_output19_enable_format.m_fource;
                 m_bpu_mf_output19_enable_format.m_value = value.m_value; 
                   // This string names output 19 and must match the property declared above.
                   NotifyChanged("BpuMfOutput19EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput20EnableFormat
        {
            get { return m_bpu_mf_output20_enable_format; }
            set 
            { 
                m_bpu_mf_output20_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output20_enable_format.m_fource = !m_bpu_mf_output20_enable_format.m_fource;
                 m_bpu_mf_output20_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput20EnableFormat"); }
        }

        /// <summary>
        /// Output 21 enable formats. It is separate from BpuMfOutput21ModuleName, and setting one
        /// leaves the other untouched.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput21EnableFormat
        {
            get { return m_bpu_mf_output21_enable_format; }
            set 
            { 
                m_bpu_mf_output21_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output21_enable_format.m_fource = !m_bpu_mf_output21_enable_format.m_fource;
                 m_bpu_mf_output21_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput21EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput22EnableFormat
        {
            get { return m_bpu_mf_output22_enable_format; }
            set 
            { 
                // Output 22 copies validity first, keeping the invariant that all members are set
                // before the notification below.
                m_bpu_mf_output22_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output22_enable_format.m_fource = !m_bpu_mf_output22_enable_format.m_fource;
                 m_bpu_mf_output22_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput22EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput23EnableFormat
        {
            get { return m_bpu_mf_output23_enable_format; }
            set 
            { 
                m_bpu_mf_output23_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output23_enable_format.m_fource = !m_bpu_mf_output23_enable_format.m_fource;
                 m_bpu_mf_output23_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput23EnableFormat"); }
        }

        /// <summary>
        /// Output 24 enable formats. Every set raises a notification, whatever the content of the
        /// incoming array.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput24EnableFormat
        {
            get { return m_bpu_mf_output24_enable_format; }
            set 
            { 
                m_bpu_mf_output24_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output24_enable_format.m_fource = !m_bpu_mf_output24_enable_format.m_fource;
                 m_bpu_mf_output24_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput24EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput25EnableFormat
        {
            get { return m_bpu_mf_output25_enable_format; }
            set 
            { 
                m_bpu_mf_output25_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output25_enable_format.m_fource = !m_bpu_mf_output25_enable_format.m_fource;
                 m_bpu_mf_output25_enable_format.m_value = value.m_value; 
                   // This notification uses the output 25 name, so handlers that filter by
                   // property name see only output 25 here.
                   NotifyChanged("BpuMfOutput25EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput26EnableFormat
        {
            get { return m_bpu_mf_output26_enable_format; }
            set 
            { 
                m_bpu_mf_output26_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output26_enable_format.m_fource = !m_bpu_mf_output26_enable_format.m_fource;
                 m_bpu_mf_output26_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput26EnableFormat"); }
        }

        /// <summary>
        /// Output 27 enable formats, with the same sequence as the other outputs in this group.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput27EnableFormat
        {
            get { return m_bpu_mf_output27_enable_format; }
            set 
            { 
                m_bpu_mf_output27_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output27_enable_format.m_fource = !m_bpu_mf_output27_enable_format.m_fource;
                 m_bpu_mf_output27_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput27EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput28EnableFormat
        {
            get { return m_bpu_mf_output28_enable_format; }
            set 
            { 
                // m_fource for output 28 flips on every call. After an even number of sets it
                // returns to its earlier value, and after an odd number it is inverted.
                m_bpu_mf_output28_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output28_enable_format.m_fource = !m_bpu_mf_output28_enable_format.m_fource;
                 m_bpu_mf_output28_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput28EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput29EnableFormat
        {
            get { return m_bpu_mf_output29_enable_format; }
            set 
            { 
                m_bpu_mf_output29_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output29_enable_format.m_fource = !m_bpu_mf_output29_enable_format.m_fource;
                 m_bpu_mf_output29_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput29EnableFormat"); }
        }

        /// <summary>
        /// Output 30 enable formats. Its validity and value come only from the caller's wrapper.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput30EnableFormat
        {
            get { return m_bpu_mf_output30_enable_format; }
            set 
            { 
                m_bpu_mf_output30_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output30_enable_format.m_fource = !m_bpu_mf_output30_enable_format.m_fource;
                 m_bpu_mf_output30_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput30EnableFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput31EnableFormat
        {
            get { return m_bpu_mf_output31_enable_format; }
            set 
            { 
                m_bpu_mf_output31_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output31_enable_format.m_fource = !m_bpu_mf_output31_enable_format.m_fource;
                 m_bpu_mf_output31_enable_format.m_value = value.m_value; 
                   NotifyChanged("BpuMfOutput31EnableFormat"); }
        }

        /// <summary>
        /// Output 32 enable formats, the last entry in the enable-format group.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfOutput32EnableFormat
        {
            get { return m_bpu_mf_output32_enable_format; }
            set 
            { 
                m_bpu_mf_output32_enable_format.m_valid = value.m_valid;
                m_bpu_mf_output32_enable_format.m_fource = !m_bpu_mf_output32_enable_format.m_fource;
                 m_bpu_mf_output32_enable_format.m_value = value.m_value; 
                   // Keep this string matched to the property name "BpuMfOutput32EnableFormat".
                   NotifyChanged("BpuMfOutput32EnableFormat"); }
        }

        /// <summary>
        /// Current format for the camera transmit path, typed CnaMultiFormatValue, a single format
        /// rather than the arrays above. It uses the same update order.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfCameraTransmitCurrentFormat
        {
            get { return m_bpu_mf_camtm_cur_format; }
            set 
            { 
                // Validity is written first here as well, so the current format, its validity and
                // its flag all change before anyone is notified.
                m_bpu_mf_camtm_cur_format.m_valid = value.m_valid;
                m_bpu_mf_camtm_cur_format.m_fource = !m_bpu_mf_camtm_cur_format.m_fource;
                 m_bpu_mf_camtm_cur_format.m_value = value.m_value;
                   // The field uses cur and camtm, but the notification uses the property name
                   // "BpuMfCameraTransmitCurrentFormat".
                   NotifyChanged("BpuMfCameraTransmitCurrentFormat"); }
        }

        /// <summary>
        /// Current format for output 1. This group runs from output 1 to output 13.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput1CurrentFormat
        {
            get { return m_bpu_mf_output1_cur_format; }
            set 
            { 
                m_bpu_mf_output1_cur_format.m_valid = value.m_valid;
                m_bpu_mf_output1_cur_format.m_fource = !m_bpu_mf_output1_cur_format.m_fource;
                 m_bpu_mf_output1_cur_format.m_value = value.m_value;
                   NotifyChanged("BpuMfOutput1CurrentFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput2CurrentFormat
        {
            get { return m_bpu_mf_output2_cur_format; }
            set 
            { 
                // Output 2 copies validity before the flip. Reordering these two lines changes
                // nothing, but the notification must stay last.
                m_bpu_mf_output2_cur_format.m_valid = value.m_valid;
                m_bpu_mf_output2_cur_format.m_fource = !m_bpu_mf_output2_cur_format.m_fource;
                 m_bpu_mf_output2_cur_format.m_value = value.m_value;
                   NotifyChanged("BpuMfOutput2CurrentFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput3CurrentFormat
        {
            get { return m_bpu_mf_output3_cur_format; }
            set 
            { 
                m_bpu_mf_output3_cur_format.m_valid = value.m_valid;
                m_bpu_mf_output3_cur_format.m_fource = !m_bpu_mf_output3_cur_format.m_fource;
                 m_bpu_mf_output3_cur_format.m_value = value.m_value;
                   NotifyChanged("BpuMfOutput3CurrentFormat"); }
        }

        /// <summary>
        /// Output 4 current format. No check ties the current format to the output's enable-format
        /// list.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput4CurrentFormat
        {
            get { return m_bpu_mf_output4_cur_format; }
            set 
            { 
                m_bpu_mf_output4_cur_format.m_valid = value.m_valid;
                m_bpu_mf_output4_cur_format.m_fource = !m_bpu_mf_output4_cur_format.m_fource;
                 m_bpu_mf_output4_cur_format.m_value = value.m_value;
                   NotifyChanged("BpuMfOutput4CurrentFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput5CurrentFormat
        {
            get { return m_bpu_mf_output5_cur_format; }
            set 
            { 
                m_bpu_mf_output5_cur_format.m_valid = value.m_valid;
                m_bpu_mf_output5_cur_format.m_fource = !m_bpu_mf_output5_cur_format.m_fource;
                 m_bpu_mf_output5_cur_format.m_value = value.m_value;
                   // The notification names output 5, and it fires after the format value has been
                   // stored.
                   NotifyChanged("BpuMfOutput5CurrentFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput6CurrentFormat
        {
            get { return m_bpu_mf_output6_cur_format; }
            set 
            { 
                m_bpu_mf_output6_cur_format.m_valid = value.m_valid;
                m_bpu_mf_output6_cur_format.m_fource = !m_bpu_mf_output6_cur_format.m_fource;
                 m_bpu_mf_output6_cur_format.m_value = value.m_value;
                   NotifyChanged("BpuMfOutput6CurrentFormat"); }
        }

        /// <summary>
        /// Output 7 current format. The same m_fource inversion lets an identical format still
        /// register as a new set.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput7CurrentFormat
        {
            get { return m_bpu_mf_output7_cur_format; }
            set 
            { 
                m_bpu_mf_output7_cur_format.m_valid = value.m_valid;
                m_bpu_mf_output7_cur_format.m_fource = !m_bpu_mf_output7_cur_format.m_fource;
                 m_bpu_mf_output7_cur_format.m_value = value.m_value;
                   NotifyChanged("BpuMfOutput7CurrentFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput8CurrentFormat
        {
            get { return m_bpu_mf_output8_cur_format; }
            set 
            { 
                // Output 8 takes the incoming validity as is, so an invalid current format can
                // overwrite a valid one.
                m_bpu_mf_output8_cur_format.m_valid = value.m_valid;
                m_bpu_mf_output8_cur_format.m_fource = !m_bpu_mf_output8_cur_format.m_fource;
                 m_bpu_mf_output8_cur_format.m_value = value.m_value;
                   NotifyChanged("BpuMfOutput8CurrentFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput9CurrentFormat
        {
            get { return m_bpu_mf_output9_cur_format; }
            set 
            { 
                m_bpu_mf_output9_cur_format.m_valid = value.m_valid;
                m_bpu_mf_output9_cur_format.m_fource = !m_bpu_mf_output9_cur_format.m_fource;
                 m_bpu_mf_output9_cur_format.m_value = value.m_value;
                   NotifyChanged("BpuMfOutput9CurrentFormat"); }
        }

        /// <summary>
        /// Output 10 current format, with the same valid, flip, value, notify order.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput10CurrentFormat
        {
            get { return m_bpu_mf_output10_cur_format; }
            set 
            { 
                m_bpu_mf_output10_cur_format.m_valid = value.m_valid;
                m_bpu_mf_output10_cur_format.m_fource = !m_bpu_mf_output10_cur_format.m_fource;
                 m_bpu_mf_output10_cur_format.m_value = value.m_value;
                   NotifyChanged("BpuMfOutput10CurrentFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput11CurrentFormat
        {
            get { return m_bpu_mf_output11_cur_format; }
            set 
            { 
                m_bpu_mf_output11_cur_format.m_valid = value.m_valid;
                m_bpu_mf_output11_cur_format.m_fource = !m_bpu_mf_output11_cur_format.m_fource;
                 m_bpu_mf_output11_cur_format.m_value = value.m_value;
                   // This string must match "BpuMfOutput11CurrentFormat" exactly, or listeners
                   // bound to the property by name will miss the change.
                   NotifyChanged("BpuMfOutput11CurrentFormat"); }
        }

        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput12CurrentFormat
        {
            get { return m_bpu_mf_output12_cur_format; }
            set 
            { 
                m_bpu_mf_output12_cur_format.m_valid = value.m_valid;
                m_bpu_mf_output12_cur_format.m_fource = !m_bpu_mf_output12_cur_format.m_fource;
                 m_bpu_mf_output12_cur_format.m_value = value.m_value;
                   NotifyChanged("BpuMfOutput12CurrentFormat"); }
        }

        /// <summary>
        /// Output 13 current format, the last property in this group.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOutput13CurrentFormat
        {
            get { return m_bpu_mf_output13_cur_format; }
            set 
            { 
                m_bpu_mf_output13_cur_format.m_valid = value.m_valid;
                // With m_fource at false, one set of output 13 makes it true and a second set
                // makes it false. Each call still differs from the state just before it.
                m_bpu_mf_output13_cur_format.m_fource = !m_bpu_mf_output13_cur_format.m_fource;
                 m_bpu_mf_output13_cur_format.m_value = value.m_value;
                   // As in every setter here, the notification for output 13 is the final step,
                   // after m_valid, m_fource and m_value are all in place.
                   NotifyChanged("BpuMfOutput13CurrentFormat"); }
        }
    }
}
