using System.Xml.Serialization;
using System.ComponentModel;

//
// Camera API class library.
// Camera values class.
//
namespace Telririx.Common.CnaClassLibrary
{
    public partial class CnaValue : INotifyPropertyChanged
    {
        #region HDR-Live

        /// <summary>
        /// Gets and sets absolute HDR target white.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteHdrTargetWhite
        {
            get { return m_absolute_hdr_target_white; }
            set { m_absolute_hdr_target_white.m_valid = value.m_valid; m_absolute_hdr_target_white.m_fource = !m_absolute_hdr_target_white.m_fource; m_absolute_hdr_target_white.m_value = value.m_value;
                NotifyChanged("AbsoluteHdrTargetWhite"); }
        }

        /// <summary>
        /// Gets and sets absolute HDR white clip level.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteHdrWhiteClipLevel
        {
            get { return m_absolute_hdr_white_clip_level; }
            set { m_absolute_hdr_white_clip_level.m_valid = value.m_valid; m_absolute_hdr_white_clip_level.m_fource = !m_absolute_hdr_white_clip_level.m_fource; m_absolute_hdr_white_clip_level.m_value = value.m_value;
                NotifyChanged("AbsoluteHdrWhiteClipLevel"); }
        }

        /// <summary>
        /// Gets and sets absolute HDR knee point.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteHdrKneePoint
        {
            get { return m_absolute_hdr_knee_point; }
            set { m_absolute_hdr_knee_point.m_valid = value.m_valid; m_absolute_hdr_knee_point.m_fource = !m_absolute_hdr_knee_point.m_fource; m_absolute_hdr_knee_point.m_value = value.m_value;
                NotifyChanged("AbsoluteHdrKneePoint"); }
        }

        /// <summary>
        /// Gets and sets absolute HDR knee slope.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteHdrKneeSlope
        {
            get { return m_absolute_hdr_knee_slope; }
            set { m_absolute_hdr_knee_slope.m_valid = value.m_valid; m_absolute_hdr_knee_slope.m_fource = !m_absolute_hdr_knee_slope.m_fource; m_absolute_hdr_knee_slope.m_value = value.m_value;
                NotifyChanged("AbsoluteHdrKneeSlope"); }
        }

        #endregion // HDR-Live

        #region ntsVPro_black

        /// <summary>
        /// Gets and sets absolute black R.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteBlackR
        {
            get { return m_absolute_black_R; }
            set { m_absolute_black_R.m_valid = value.m_valid; m_absolute_black_R.m_fource = !m_absolute_black_R.m_fource; m_absolute_black_R.m_value = value.m_value;
                NotifyChanged("AbsoluteBlackR"); }
        }

        /// <summary>
        /// Gets and sets absolute black G.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteBlackG
        {
            get { return m_absolute_black_G; }
            set { m_absolute_black_G.m_valid = value.m_valid; m_absolute_black_G.m_fource = !m_absolute_black_G.m_fource; m_absolute_black_G.m_value = value.m_value;
                NotifyChanged("AbsoluteBlackG"); }
        }

        /// <summary>
        /// Gets and sets absolute black B.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteBlackB
        {
            get { return m_absolute_black_B; }
            set { m_absolute_black_B.m_valid = value.m_valid; m_absolute_black_B.m_fource = !m_absolute_black_B.m_fource; m_absolute_black_B.m_value = value.m_value;
                NotifyChanged("AbsoluteBlackB"); }
        }

        /// <summary>
        /// Gets and sets absolute black master.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteBlackMaster
        {
            get { return m_absolute_black_Master; }
            set { m_absolute_black_Master.m_valid = value.m_valid; m_absolute_black_Master.m_fource = !m_absolute_black_Master.m_fource; m_absolute_black_Master.m_value = value.m_value;
                NotifyChanged("AbsoluteBlackMaster"); }
        }

        #endregion // ntsVPro_black

        #region ntsVPro_gamma

        /// <summary>
        /// Gets and sets absolute gamma R.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteGammaR
        {
            get { return m_absolute_gamma_R; }
            set { m_absolute_gamma_R.m_valid = value.m_valid; m_absolute_gamma_R.m_fource = !m_absolute_gamma_R.m_fource; m_absolute_gamma_R.m_value = value.m_value;
                NotifyChanged("AbsoluteGammaR"); }
        }

        /// <summary>
        /// Gets and sets absolute gamma G.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteGammaG
        {
            get { return m_absolute_gamma_G; }
            set { m_absolute_gamma_G.m_valid = value.m_valid; m_absolute_gamma_G.m_fource = !m_absolute_gamma_G.m_fource; m_absolute_gamma_G.m_value = value.m_value;
                NotifyChanged("AbsoluteGammaG"); }
        }

        /// <summary>
        /// Gets and sets absolute gamma B.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteGammaB
        {
            get { return m_absolute_gamma_B; }
            set { m_absolute_gamma_B.m_valid = value.m_valid; m_absolute_gamma_B.m_fource = !m_absolute_gamma_B.m_fource; m_absolute_gamma_B.m_value = value.m_value;
                NotifyChanged("AbsoluteGammaB"); }
        }

        /// <summary>
        /// Gets and sets absolute gamma master.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteGammaMaster
        {
            get { return m_absolute_gamma_master; }
            set { m_absolute_gamma_master.m_valid = value.m_valid; m_absolute_gamma_master.m_fource = !m_absolute_gamma_master.m_fource; m_absolute_gamma_master.m_value = value.m_value;
                NotifyChanged("AbsoluteGammaMaster"); }
        }

        #endregion // ntsVPro_gamma

        #region ntsVPro_knee

        /// <summary>
        /// Gets and sets absolute kneepoint R.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteKneepointR
        {
            get { return m_absolute_kneepoint_R; }
            set { m_absolute_kneepoint_R.m_valid = value.m_valid; m_absolute_kneepoint_R.m_fource = !m_absolute_kneepoint_R.m_fource; m_absolute_kneepoint_R.m_value = value.m_value;
                NotifyChanged("AbsoluteKneepointR"); }
        }

        /// <summary>
        /// Gets and sets absolute kneepoint G.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteKneepointG
        {
            get { return m_absolute_kneepoint_G; }
            set { m_absolute_kneepoint_G.m_valid = value.m_valid; m_absolute_kneepoint_G.m_fource = !m_absolute_kneepoint_G.m_fource; m_absolute_kneepoint_G.m_value = value.m_value;
                NotifyChanged("AbsoluteKneepointG"); }
        }

        /// <summary>
        /// Gets and sets absolute kneepoint B.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteKneepointB
        {
            get { return m_absolute_kneepoint_B; }
            set { m_absolute_kneepoint_B.m_valid = value.m_valid; m_absolute_kneepoint_B.m_fource = !m_absolute_kneepoint_B.m_fource; m_absolute_kneepoint_B.m_value = value.m_value;
                NotifyChanged("AbsoluteKneepointB"); }
        }

        /// <summary>
        /// Gets and sets absolute kneepoint master.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteKneepointMaster
        {
            get { return m_absolute_kneepoint_Master; }
            set { m_absolute_kneepoint_Master.m_valid = value.m_valid; m_absolute_kneepoint_Master.m_fource = !m_absolute_kneepoint_Master.m_fource; m_absolute_kneepoint_Master.m_value = value.m_value;
                NotifyChanged("AbsoluteKneepointMaster"); }
        }

        /// <summary>
        /// Gets and sets absolute kneeslope R.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteKneeslopeR
        {
            get { return m_absolute_kneeslope_R; }
            set { m_absolute_kneeslope_R.m_valid = value.m_valid; m_absolute_kneeslope_R.m_fource = !m_absolute_kneeslope_R.m_fource; m_absolute_kneeslope_R.m_value = value.m_value;
                NotifyChanged("AbsoluteKneeslopeR"); }
        }

        /// <summary>
        /// Gets and sets absolute kneeslope G.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteKneeslopeG
        {
            get { return m_absolute_kneeslope_G; }
            set { m_absolute_kneeslope_G.m_valid = value.m_valid; m_absolute_kneeslope_G.m_fource = !m_absolute_kneeslope_G.m_fource; m_absolute_kneeslope_G.m_value = value.m_value;
                NotifyChanged("AbsoluteKneeslopeG"); }
        }

        /// <summary>
        /// Gets and sets absolute kneeslope B.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteKneeslopeB
        {
            get { return m_absolute_kneeslope_B; }
            set { m_absolute_kneeslope_B.m_valid = value.m_valid; m_absolute_kneeslope_B.m_fource = !m_absolute_kneeslope_B.m_fource; m_absolute_kneeslope_B.m_value = value.m_value;
                NotifyChanged("AbsoluteKneeslopeB"); }
        }

        /// <summary>
        /// Gets and sets absolute kneeslope master.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteKneeslopeMaster
        {
            get { return m_absolute_kneeslope_Master; }
            set { m_absolute_kneeslope_Master.m_valid = value.m_valid; m_absolute_kneeslope_Master.m_fource = !m_absolute_kneeslope_Master.m_fource; m_absolute_kneeslope_Master.m_value = value.m_value;
                NotifyChanged("AbsoluteKneeslopeMaster"); }
        }

        /// <summary>
        /// Gets and sets auto kneepoint limit.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteAutoKneePointLimit
        {
            get { return m_absolute_autoknee_point_limit; }
            set { m_absolute_autoknee_point_limit.m_valid = value.m_valid; m_absolute_autoknee_point_limit.m_fource = !m_absolute_autoknee_point_limit.m_fource; m_absolute_autoknee_point_limit.m_value = value.m_value;
                NotifyChanged("AbsoluteAutoKneePointLimit"); }
        }

        /// <summary>
        /// Gets and sets auto knee slope.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteAutoKneeSlope
        {
            get { return m_absolute_autoknee_slope; }
            set { m_absolute_autoknee_slope.m_valid = value.m_valid; m_absolute_autoknee_slope.m_fource = !m_absolute_autoknee_slope.m_fource; m_absolute_autoknee_slope.m_value = value.m_value;
                NotifyChanged("AbsoluteAutoKneeSlope"); }
        }

        /// <summary>
        /// Gets and sets soft knee radius.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteSoftKneeRadius
        {
            get { return m_absolute_soft_knee_radius; }
            set { m_absolute_soft_knee_radius.m_valid = value.m_valid; m_absolute_soft_knee_radius.m_fource = !m_absolute_soft_knee_radius.m_fource; m_absolute_soft_knee_radius.m_value = value.m_value;
                NotifyChanged("AbsoluteSoftKneeRadius"); }
        }

        /// <summary>
        /// Gets and sets knee saturation.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteKneeSat
        {
            get { return m_absolute_kneesat; }
            set { m_absolute_kneesat.m_valid = value.m_valid; m_absolute_kneesat.m_fource = !m_absolute_kneesat.m_fource; m_absolute_kneesat.m_value = value.m_value;
                NotifyChanged("AbsoluteKneeSat"); }
        }

        #endregion // ntsVPro_knee

        #region ntsVPro_whiteclip

        /// <summary>
        /// Gets and sets absolute whiteclip R.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteWhiteclipR
        {
            get { return m_absolute_whiteclip_R; }
            set { m_absolute_whiteclip_R.m_valid = value.m_valid; m_absolute_whiteclip_R.m_fource = !m_absolute_whiteclip_R.m_fource; m_absolute_whiteclip_R.m_value = value.m_value;
                NotifyChanged("AbsoluteWhiteclipR"); }
        }

        /// <summary>
        /// Gets and sets absolute whiteclip G.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteWhiteclipG
        {
            get { return m_absolute_whiteclip_G; }
            set { m_absolute_whiteclip_G.m_valid = value.m_valid; m_absolute_whiteclip_G.m_fource = !m_absolute_whiteclip_G.m_fource; m_absolute_whiteclip_G.m_value = value.m_value;
                NotifyChanged("AbsoluteWhiteclipG"); }
        }

        /// <summary>
        /// Gets and sets absolute whiteclip B.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteWhiteclipB
        {
            get { return m_absolute_whiteclip_B; }
            set { m_absolute_whiteclip_B.m_valid = value.m_valid; m_absolute_whiteclip_B.m_fource = !m_absolute_whiteclip_B.m_fource; m_absolute_whiteclip_B.m_value = value.m_value;
                NotifyChanged("AbsoluteWhiteclipB"); }
        }

        /// <summary>
        /// Gets and sets absolute whiteclip master.
        /// </summary>
        [XmlElement]
        public CnaShortValue AbsoluteWhiteclipMaster
        {
            get { return m_absolute_whiteclip_master; }
            set { m_absolute_whiteclip_master.m_valid = value.m_valid; m_absolute_whiteclip_master.m_fource = !m_absolute_whiteclip_master.m_fource; m_absolute_whiteclip_master.m_value = value.m_value;
                NotifyChanged("AbsoluteWhiteclipMaster"); }
        }

        #endregion // ntsVPro_whiteclip

        #region ntsVPro_ToneLive

        /// <summary>
        /// Gets and sets LiveTone Controller on.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue LiveToneControlOn
        {
            get { return m_live_tone_control_on; }
            set { m_live_tone_control_on.m_valid = value.m_valid; m_live_tone_control_on.m_fource = !m_live_tone_control_on.m_fource; m_live_tone_control_on.m_value = value.m_value;
                NotifyChanged("LiveToneControlOn"); }
        }

        /// <summary>
        /// Gets and sets full range on.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue FullRangeOn
        {
            get { return m_full_range_on; }
            set { m_full_range_on.m_valid = value.m_valid; m_full_range_on.m_fource = !m_full_range_on.m_fource; m_full_range_on.m_value = value.m_value;
                NotifyChanged("FullRangeOn"); }
        }

        /// <summary>
        /// Gets and sets full range curve.
        /// </summary>
        [XmlElement]
        public CnaShortValue FullRangeCurve
        {
            get { return m_full_range_curve; }
            set { m_full_range_curve.m_valid = value.m_valid; m_full_range_curve.m_fource = !m_full_range_curve.m_fource; m_full_range_curve.m_value = value.m_value;
                NotifyChanged("FullRangeCurve"); }
        }

        /// <summary>
        /// Gets and sets full range red.
        /// </summary>
        [XmlElement]
        public CnaShortValue FullRangeRed
        {
            get { return m_full_range_red; }
            set { m_full_range_red.m_valid = value.m_valid; m_full_range_red.m_fource = !m_full_range_red.m_fource; m_full_range_red.m_value = value.m_value;
                NotifyChanged("FullRangeRed"); }
        }

        /// <summary>
        /// Gets and sets full range green.
        /// </summary>
        [XmlElement]
        public CnaShortValue FullRangeGreen
        {
            get { return m_full_range_green; }
            set { m_full_range_green.m_valid = value.m_valid; m_full_range_green.m_fource = !m_full_range_green.m_fource; m_full_range_green.m_value = value.m_value;
                NotifyChanged("FullRangeGreen"); }
        }

        /// <summary>
        /// Gets and sets full range blue.
        /// </summary>
        [XmlElement]
        public CnaShortValue FullRangeBlue
        {
            get { return m_full_range_blue; }
            set { m_full_range_blue.m_valid = value.m_valid; m_full_range_blue.m_fource = !m_full_range_blue.m_fource; m_full_range_blue.m_value = value.m_value;
                NotifyChanged("FullRangeBlue"); }
        }

        /// <summary>
        /// Gets and sets full range master.
        /// </summary>
        [XmlElement]
        public CnaShortValue FullRangeMaster
        {
            get { return m_full_range_master; }
            set { m_full_range_master.m_valid = value.m_valid; m_full_range_master.m_fource = !m_full_range_master.m_fource; m_full_range_master.m_value = value.m_value;
                NotifyChanged("FullRangeMaster"); }
        }

        /// <summary>
        /// Gets and sets middle range on.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue MiddleRangeOn
        {
            get { return m_middle_range_on; }
            set { m_middle_range_on.m_valid = value.m_valid; m_middle_range_on.m_fource = !m_middle_range_on.m_fource; m_middle_range_on.m_value = value.m_value;
                NotifyChanged("MiddleRangeOn"); }
        }

        /// <summary>
        /// Gets and sets middle range width.
        /// </summary>
        [XmlElement]
        public CnaShortValue MiddleRangeWidth
        {
            get { return m_middle_range_width; }
            set { m_middle_range_width.m_valid = value.m_valid; m_middle_range_width.m_fource = !m_middle_range_width.m_fource; m_middle_range_width.m_value = value.m_value;
                NotifyChanged("MiddleRangeWidth"); }
        }

        /// <summary>
        /// Gets and sets middle range center.
        /// </summary>
        [XmlElement]
        public CnaShortValue MiddleRangeCenter
        {
            get { return m_middle_range_center; }
            set { m_middle_range_center.m_valid = value.m_valid; m_middle_range_center.m_fource = !m_middle_range_center.m_fource; m_middle_range_center.m_value = value.m_value;
                NotifyChanged("MiddleRangeCenter"); }
        }

        /// <summary>
        /// Gets and sets middle range red.
        /// </summary>
        [XmlElement]
        public CnaShortValue MiddleRangeRed
        {
            get { return m_middle_range_red; }
            set { m_middle_range_red.m_valid = value.m_valid; m_middle_range_red.m_fource = !m_middle_range_red.m_fource; m_middle_range_red.m_value = value.m_value;
                NotifyChanged("MiddleRangeRed"); }
        }

        /// <summary>
        /// Gets and sets middle range green.
        /// </summary>
        [XmlElement]
        public CnaShortValue MiddleRangeGreen
        {
            get { return m_middle_range_green; }
            set { m_middle_range_green.m_valid = value.m_valid; m_middle_range_green.m_fource = !m_middle_range_green.m_fource; m_middle_range_green.m_value = value.m_value;
                NotifyChanged("MiddleRangeGreen"); }
        }

        /// <summary>
        /// Gets and sets middle range blue.
        /// </summary>
        [XmlElement]
        public CnaShortValue MiddleRangeBlue
        {
            get { return m_middle_range_blue; }
            set { m_middle_range_blue.m_valid = value.m_valid; m_middle_range_blue.m_fource = !m_middle_range_blue.m_fource; m_middle_range_blue.m_value = value.m_value;
                NotifyChanged("MiddleRangeBlue"); }
        }

        /// <summary>
        /// Gets and sets middle range master.
        /// </summary>
        [XmlElement]
        public CnaShortValue MiddleRangeMaster
        {
            get { return m_middle_range_master; }
            set { m_middle_range_master.m_valid = value.m_valid; m_middle_range_master.m_fource = !m_middle_range_master.m_fource; m_middle_range_master.m_value = value.m_value;
                NotifyChanged("MiddleRangeMaster"); }
        }

        /// <summary>
        /// Gets and sets low range on.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue LowRangeOn
        {
            get { return m_low_range_on; }
            set { m_low_range_on.m_valid = value.m_valid; m_low_range_on.m_fource = !m_low_range_on.m_fource; m_low_range_on.m_value = value.m_value;
                NotifyChanged("LowRangeOn"); }
        }

        /// <summary>
        /// Gets and sets low range width.
        /// </summary>
        [XmlElement]
        public CnaShortValue LowRangeWidth
        {
            get { return m_low_range_width; }
            set { m_low_range_width.m_valid = value.m_valid; m_low_range_width.m_fource = !m_low_range_width.m_fource; m_low_range_width.m_value = value.m_value;
                NotifyChanged("LowRangeWidth"); }
        }

        /// <summary>
        /// Gets and sets low range red.
        /// </summary>
        [XmlElement]
        public CnaShortValue LowRangeRed
        {
            get { return m_low_range_red; }
            set { m_low_range_red.m_valid = value.m_valid; m_low_range_red.m_fource = !m_low_range_red.m_fource; m_low_range_red.m_value = value.m_value;
                NotifyChanged("LowRangeRed"); }
        }

        /// <summary>
        /// Gets and sets low range green.
        /// </summary>
        [XmlElement]
        public CnaShortValue LowRangeGreen
        {
            get { return m_low_range_green; }
            set { m_low_range_green.m_valid = value.m_valid; m_low_range_green.m_fource = !m_low_range_green.m_fource; m_low_range_green.m_value = value.m_value;
                NotifyChanged("LowRangeGreen"); }
        }

        /// <summary>
        /// Gets and sets low range blue.
        /// </summary>
        [XmlElement]
        public CnaShortValue LowRangeBlue
        {
            get { return m_low_range_blue; }
            set { m_low_range_blue.m_valid = value.m_valid; m_low_range_blue.m_fource = !m_low_range_blue.m_fource; m_low_range_blue.m_value = value.m_value;
                NotifyChanged("LowRangeBlue"); }
        }

        /// <summary>
        /// Gets and sets low range master.
        /// </summary>
        [XmlElement]
        public CnaShortValue LowRangeMaster
        {
            get { return m_low_range_master; }
            set { m_low_range_master.m_valid = value.m_valid; m_low_range_master.m_fource = !m_low_range_master.m_fource; m_low_range_master.m_value = value.m_value;
                NotifyChanged("LowRangeMaster"); }
        }

        /// <summary>
        /// Gets and sets F drop on.
        /// </summary>
        [XmlElement]
        public CnaBoolValue FDropOn
        {
            get { return m_f_drop_on; }
            set { m_f_drop_on.m_valid = value.m_valid; m_f_drop_on.m_fource = !m_f_drop_on.m_fource; m_f_drop_on.m_value = value.m_value;
                NotifyChanged("FDropOn"); }
        }

        /// <summary>
        /// Gets and sets F drop gain.
        /// </summary>
        [XmlElement]
        public CnaShortValue FDropGain
        {
            get { return m_f_drop_gain; }
            set { m_f_drop_gain.m_valid = value.m_valid; m_f_drop_gain.m_fource = !m_f_drop_gain.m_fource; m_f_drop_gain.m_value = value.m_value;
                NotifyChanged("FDropGain"); }
        }

        /// <summary>
        /// Gets and sets max gain.
        /// </summary>
        [XmlElement]
        public CnaShortValue MaxGain
        {
            get { return m_max_gain; }
            set { m_max_gain.m_valid = value.m_valid; m_max_gain.m_fource = !m_max_gain.m_fource; m_max_gain.m_value = value.m_value;
                NotifyChanged("MaxGain"); }
        }

        /// <summary>
        /// Gets and sets drop point.
        /// </summary>
        [XmlElement]
        public CnaShortValue DropPoint
        {
            get { return m_drop_point; }
            set { m_drop_point.m_valid = value.m_valid; m_drop_point.m_fource = !m_drop_point.m_fource; m_drop_point.m_value = value.m_value;
                NotifyChanged("DropPoint"); }
        }

        /// <summary>
        /// Gets and sets roundness.
        /// </summary>
        [XmlElement]
        public CnaShortValue Roundness
        {
            get { return m_roundness; }
            set { m_roundness.m_valid = value.m_valid; m_roundness.m_fource = !m_roundness.m_fource; m_roundness.m_value = value.m_value;
                NotifyChanged("Roundness"); }
        }

        #endregion // ntsVPro_ToneLive

        #region ntsVPro_aria2

        /// <summary>
        /// Gets and sets ARIA mode on.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ARIAModeOn
        {
            get { return m_aria_mode_on; }
            set { m_aria_mode_on.m_valid = value.m_valid; m_aria_mode_on.m_fource = !m_aria_mode_on.m_fource; m_aria_mode_on.m_value = value.m_value;
                NotifyChanged("ARIAModeOn"); }
        }

        /// <summary>
        /// Gets and sets status on.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ARIAStatusOn
        {
            get { return m_aria_status_on; }
            set { m_aria_status_on.m_valid = value.m_valid; m_aria_status_on.m_fource = !m_aria_status_on.m_fource; m_aria_status_on.m_value = value.m_value;
                NotifyChanged("ARIAStatusOn"); }
        }

        /// <summary>
        /// Gets and sets ARIA gain limit.
        /// </summary>
        [XmlElement]
        public CnaByteValue ARIAGainLimit
        {
            get { return m_aria_gain_limit; }
            set { m_aria_gain_limit.m_valid = value.m_valid; m_aria_gain_limit.m_fource = !m_aria_gain_limit.m_fource; m_aria_gain_limit.m_value = value.m_value;
                NotifyChanged("ARIAGainLimit"); }
        }

        /// <summary>
        /// Gets and sets virtual iris mode on.
        /// </summary>
        [XmlElement]
        public CnaBoolValue VirtualIrisOn
        {
            get { return m_virtual_iris_on; }
            set { m_virtual_iris_on.m_valid = value.m_valid; m_virtual_iris_on.m_fource = !m_virtual_iris_on.m_fource; m_virtual_iris_on.m_value = value.m_value;
                NotifyChanged("VirtualIrisOn"); }
        }

        /// <summary>
        /// Gets and sets virtual iris extender comp on.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ExtenderCompOn
        {
            get { return m_externder_comp_on; }
            set { m_externder_comp_on.m_valid = value.m_valid; m_externder_comp_on.m_fource = !m_externder_comp_on.m_fource; m_externder_comp_on.m_value = value.m_value;
                NotifyChanged("ExtenderCompOn"); }
        }

        /// <summary>
        /// Gets and sets virtual iris upper limit.
        /// </summary>
        [XmlElement]
        public CnaShortValue VirtualIrisUpperLimit
        {
            get { return m_virtual_iris_upper_limit; }
            set { m_virtual_iris_upper_limit.m_valid = value.m_valid; m_virtual_iris_upper_limit.m_fource = !m_virtual_iris_upper_limit.m_fource; m_virtual_iris_upper_limit.m_value = value.m_value;
                NotifyChanged("VirtualIrisUpperLimit"); }
        }

        /// <summary>
        /// Gets and sets virtual iris gain limit.
        /// </summary>
        [XmlElement]
        public CnaByteValue VirtualIrisGainLimit
        {
            get { return m_virtual_iris_gain_limit; }
            set { m_virtual_iris_gain_limit.m_valid = value.m_valid; m_virtual_iris_gain_limit.m_fource = !m_virtual_iris_gain_limit.m_fource; m_virtual_iris_gain_limit.m_value = value.m_value;
                NotifyChanged("VirtualIrisGainLimit"); }
        }

        #endregion // ntsVPro_aria2

        #region SR_LIVE

        /// <summary>
        /// Gets and sets sr live lock on.
        /// </summary>
        [XmlElement]
        public CnaBoolValue SrLiveLockOn
        {
            get { return m_sr_live_lock_on; }
            set { m_sr_live_lock_on.m_valid = value.m_valid; m_sr_live_lock_on.m_fource = !m_sr_live_lock_on.m_fource; m_sr_live_lock_on.m_value = value.m_value;
                NotifyChanged("SrLiveLockOn"); }
        }
        
        /// <summary>
        /// Gets and sets SR Live Metadata status on.
        /// </summary>
        [XmlElement]
        public CnaBoolValue SRLiveMetadataStatus
        {
            get { return m_sr_live_metadata_status; }
            set { m_sr_live_metadata_status.m_valid = value.m_valid; m_sr_live_metadata_status.m_fource = !m_sr_live_metadata_status.m_fource; m_sr_live_metadata_status.m_value = value.m_value;
                NotifyChanged("SRLiveMetadataStatus"); }
        }

        /// <summary>
        /// Gets and sets SR Live Metadata continuously on.
        /// </summary>
        [XmlElement]
        public CnaBoolValue SRLiveMetadataContinuouslyOn
        {
            get { return m_sr_live_metadata_continuously_on; }
            set { m_sr_live_metadata_continuously_on.m_valid = value.m_valid; m_sr_live_metadata_continuously_on.m_fource = !m_sr_live_metadata_continuously_on.m_fource; m_sr_live_metadata_continuously_on.m_value = value.m_value;
                NotifyChanged("SRLiveMetadataContinuouslyOn"); }
        }

        /// <summary>
        /// Gets and sets SR Live Metadata once on.
        /// </summary>
        [XmlElement]
        public CnaBoolValue SRLiveMetadataOnceOn
        {
            get { return m_sr_live_metadata_once_on; }
            set { m_sr_live_metadata_once_on.m_valid = value.m_valid; m_sr_live_metadata_once_on.m_fource = !m_sr_live_metadata_once_on.m_fource; m_sr_live_metadata_once_on.m_value = value.m_value;
                NotifyChanged("SRLiveMetadataOnceOn"); }
        }
        #endregion // SR_LIVE

        #region FocusMagnificationReflection

        /// <summary>
        /// Gets and sets back focus active.
        /// </summary>
        [XmlElement]
        public CnaBoolValue BackFocusActive
        {
            get { return m_back_focus_active; }
            set { m_back_focus_active.m_valid = value.m_valid; m_back_focus_active.m_fource = !m_back_focus_active.m_fource; m_back_focus_active.m_value = value.m_value;
                NotifyChanged("BackFocusActive"); }
        }

        /// <summary>
        /// Gets and sets back focus.
        /// </summary>
        [XmlElement]
        public CnaShortValue BackFocus
        {
            get { return m_back_focus; }
            set { m_back_focus.m_valid = value.m_valid; m_back_focus.m_fource = !m_back_focus.m_fource; m_back_focus.m_value = value.m_value;
                NotifyChanged("BackFocus"); }
        }

        #endregion // FocusMagnificationReflection

        #region ZoomSpeedControl

        /// <summary>
        /// Gets and sets zoom speed control.
        /// </summary>
        [XmlElement]
        public CnaShortValue ZoomSpeedControl
        {
            get { return m_zoom_speed_control; }
            set { m_zoom_speed_control.m_valid = value.m_valid; m_zoom_speed_control.m_fource = !m_zoom_speed_control.m_fource; m_zoom_speed_control.m_value = value.m_value;
                NotifyChanged("ZoomSpeedControl"); }
        }

        #endregion // ZoomSpeedControl

        #region ntsVPro_defret
        /// <summary>
        /// Gets and sets HFR detail ratio level.
        /// </summary>
        [XmlElement]
        public CnaShortValue HFRDetailRatioLevel
        {
            get { return m_hfr_detail_ratio_level; }
            set { m_hfr_detail_ratio_level.m_valid = value.m_valid; m_hfr_detail_ratio_level.m_fource = !m_hfr_detail_ratio_level.m_fource; m_hfr_detail_ratio_level.m_value = value.m_value;
                NotifyChanged("HFRDetailRatioLevel"); }
        }

        /// <summary>
        /// Gets and sets HFR detail ratio Crispening.
        /// </summary>
        [XmlElement]
        public CnaShortValue HFRDetailRatioCrispening
        {
            get { return m_hfr_detail_ratio_crispening; }
            set { m_hfr_detail_ratio_crispening.m_valid = value.m_valid; m_hfr_detail_ratio_crispening.m_fource = !m_hfr_detail_ratio_crispening.m_fource; m_hfr_detail_ratio_crispening.m_value = value.m_value;
                NotifyChanged("HFRDetailRatioCrispening"); }
        }

        #endregion // ntsVPro_defret

        #region NTS User Gamma

        /// <summary>
        /// Gets and sets HDR user gamma on.
        /// </summary>
        [XmlElement]
        public CnaBoolValue HdrUserGammaOn
        {
            get { return m_hdr_user_gamma_on; }
            set { m_hdr_user_gamma_on.m_valid = value.m_valid; m_hdr_user_gamma_on.m_fource = !m_hdr_user_gamma_on.m_fource; m_hdr_user_gamma_on.m_value = value.m_value;
                NotifyChanged("HdrUserGammaOn"); }
        }

        /// <summary>
        /// Gets and sets the HDR user gamma table number.
        /// </summary>
        [XmlElement]
        public CnaByteValue HdrUserGammaTable
        {
            get { return m_hdr_user_gamma_table; }
            set { m_hdr_user_gamma_table.m_valid = value.m_valid; m_hdr_user_gamma_table.m_fource = !m_hdr_user_gamma_table.m_fource; m_hdr_user_gamma_table.m_value = value.m_value;
                NotifyChanged("HdrUserGammaTable"); }
        }

        /// <summary>
        /// Gets and sets the HDR user gamma file name.
        /// </summary>
        [XmlElement]
        public CnaStringValue[] HdrUserGammaFileName
        {
            get { return m_hdr_user_gamma_file_name; }
            set { m_hdr_user_gamma_file_name = value;
                NotifyChanged("HdrUserGammaFileName"); }
        }

        /// <summary>
        /// Gets and sets the HDR user gamma Oetf name.
        /// </summary>
        [XmlElement]
        public CnaStringValue[] HdrUserGammaOetfName
        {
            get { return m_hdr_user_gamma_oetf_name; }
            set
            {
                m_hdr_user_gamma_oetf_name = value;
                NotifyChanged("HdrUserGammaOetfName");
            }
        }

        /// <summary>
        /// Gets and sets the HDR user gamma dRange name.
        /// </summary>
        [XmlElement]
        public CnaStringValue[] HdrUserGammaDRangeName
        {
            get { return m_hdr_user_gamma_d_range_name; }
            set
            {
                m_hdr_user_gamma_d_range_name = value;
                NotifyChanged("HdrUserGammaDRangeName");
            }
        }

        #endregion // NTS User Gamma
    }
}
