using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary {
    public partial class Cnalib : INotifyPropertyChanged {
        /// <summary>
        /// R/W:11
        /// Send VF DISP Zoom ON Command
        /// </summary>
        public bool SendVfDispZoomOnCom(bool all, bool on_off, byte[] com, bool gall = true)
        {
            var cam  = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_zoom_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:-
        /// Send VF DISP Zoom ON LR Command
        /// </summary>
        public bool SendVfDispZoomDispLRCom(AddressModifier amod, bool on_off, byte[] com = null)
        {
            return send_vfdisp_zoom_disp_LR_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:-
        /// Send VF DISP Zoom ON LR Command
        /// </summary>
        public bool SendVfDispZoomDispLRCom(bool all, bool on_off, byte[] com, bool gall = true)
        {
            var cam  = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_zoom_disp_LR_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp Focus ON Command
        /// </summary>
        public bool SendVfDispFocusOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_vfdisp_focus_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp Focus ON Command
        /// </summary>
        public bool SendVfDispFocusOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_focus_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp ND ON Command
        /// </summary>
        public bool SendVfDispNdOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_vfdisp_nd_on_com((byte)amod, on_off, com);
        }
        /// <summary>
        /// R/W:11
        /// Send VF Disp ND ON Command
        /// </summary>
        public bool SendVfDispNdOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_nd_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp CC ON Command
        /// </summary>
        public bool SendVfDispCcOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_vfdisp_cc_on_com((byte)amod, on_off, com);
        }
        /// <summary>
        /// R/W:11
        /// Send VF Disp CC ON Command
        /// </summary>
        public bool SendVfDispCcOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_cc_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp 5600k ON Command
        /// </summary>
        public bool SendVfDisp5600kOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_vfdisp_5600k_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp 5600k ON Command
        /// </summary>
        public bool SendVfDisp5600kOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_5600k_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp IRIS ON Command
        /// </summary>
        public bool SendVfDispIrisOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_vfdisp_iris_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp IRIS ON Command
        /// </summary>
        public bool SendVfDispIrisOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_iris_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp White ON Command
        /// </summary>
        public bool SendVfDispWhiteOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_vfdisp_white_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp White ON Command
        /// </summary>
        public bool SendVfDispWhiteOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_white_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp Digital Extender ON Command
        /// </summary>
        public bool SendVfDispDigitalExtenderOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_vfdisp_digital_extender_on_com((byte)amod, on_off, com);
        }
        /// <summary>
        /// R/W:11
        /// Send VF Disp Digital Extender ON Command
        /// </summary>
        public bool SendVfDispDigitalExtenderOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_digital_extender_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp GAIN ON Command
        /// </summary>
        public bool SendVfDispGainOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_vfdisp_gain_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp GAIN ON Command
        /// </summary>
        public bool SendVfDispGainOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_gain_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp SHUTTER ON Command
        /// </summary>
        public bool SendVfDispShutterOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_vfdisp_shutter_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp SHUTTER ON Command
        /// </summary>
        public bool SendVfDispShutterOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_shutter_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp Battery ON Command
        /// </summary>
        public bool SendVfDispBatteryOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_vfdisp_battery_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp Battery ON Command
        /// </summary>
        public bool SendVfDispBatteryOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_battery_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp Return ON Command
        /// </summary>
        public bool SendVfDispReturnOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_vfdisp_return_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp Return ON Command
        /// </summary>
        public bool SendVfDispReturnOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_return_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send VF Disp Talk ON Command
        /// </summary>
        public bool SendVfDispTalkOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_vfdisp_talk_on_com((byte)amod, on_off, com);
        }
        /// <summary>
        /// R/W:11
        /// Send VF Disp Talk ON Command
        /// </summary>
        public bool SendVfDispTalkOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_talk_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED ND ON Command
        /// </summary>
        public bool SendIndicatorNdOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_indicator_nd_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED ND ON Command
        /// </summary>
        public bool SendIndicatorNdOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_nd_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED CC ON Command
        /// </summary>
        public bool SendIndicatorCcOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_indicator_cc_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED CC ON Command
        /// </summary>
        public bool SendIndicatorCcOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_cc_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED White ON Command
        /// </summary>
        public bool SendIndicatorWhiteOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_indicator_white_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED White ON Command
        /// </summary>
        public bool SendIndicatorWhiteOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_white_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED 5600k ON Command
        /// </summary>
        public bool SendIndicator5600kOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_indicator_5600k_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED 5600k ON Command
        /// </summary>
        public bool SendIndicator5600kOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_5600k_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED Gain ON Command
        /// </summary>
        public bool SendIndicatorGainOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_indicator_gain_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED Gain ON Command
        /// </summary>
        public bool SendIndicatorGainOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_gain_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED Shutter ON Command
        /// </summary>
        public bool SendIndicatorShutterOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_indicator_shutter_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED Shutter ON Command
        /// </summary>
        public bool SendIndicatorShutterOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_shutter_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED FAN ON Command
        /// </summary>
        public bool SendIndicatorFanOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_indicator_fan_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED FAN ON Command
        /// </summary>
        public bool SendIndicatorFanOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_fan_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED Extender ON Command
        /// </summary>
        public bool SendIndicatorExtenderOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_indicator_extender_on_com((byte)amod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED Extender ON Command
        /// </summary>
        public bool SendIndicatorExtenderOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_extender_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED Format ON Command
        /// </summary>
        public bool SendIndicatorFormatOnCom(AddressModifier amod, bool on_off, byte[] com = null) {
            return send_indicator_format_on_com((byte)amod, on_off, com);
        }
        /// <summary>
        /// R/W:11
        /// Send Indicator 16chSegmentLED Format ON Command
        /// </summary>
        public bool SendIndicatorFormatOnCom(bool all, bool on_off, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_format_on_com((byte)cam, on_off, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send VF Disp Message Command 
        /// </summary>
        public bool SendVfDispMessageCom(AddressModifier amod, byte data, byte[] com = null) {
            return send_vfdisp_message_com((byte)amod, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send VF Disp Message Command 
        /// </summary>
        public bool SendVfDispMessageCom(bool all, byte data, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_vfdisp_message_com((byte)cam, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED ND Command
        /// </summary>
        public bool SendIndicatorNdCom(AddressModifier amod, byte data, byte[] com = null) {
            return send_indicator_nd_com((byte)amod, data, com);
        }
        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED ND Command
        /// </summary>
        public bool SendIndicatorNdCom(bool all, byte data, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_nd_com((byte)cam, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED CC Command
        /// </summary>
        public bool SendIndicatorCcCom(AddressModifier amod, byte data, byte[] com = null) {
            return send_indicator_cc_com((byte)amod, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED CC Command
        /// </summary>
        public bool SendIndicatorCcCom(bool all, byte data, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_cc_com((byte)cam, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED White Command
        /// </summary>
        public bool SendIndicatorWhiteCom(AddressModifier amod, byte data, byte[] com = null) {
            return send_indicator_white_com((byte)amod, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED White Command
        /// </summary>
        public bool SendIndicatorWhiteCom(bool all, byte data, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_white_com((byte)cam, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED 5600k Command
        /// </summary>
        public bool SendIndicator5600kCom(AddressModifier amod, byte data, byte[] com = null) {
            return send_indicator_5600k_com((byte)amod, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED 5600k Command
        /// </summary>
        public bool SendIndicator5600kCom(bool all, byte data, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_5600k_com((byte)cam, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED Gain Command
        /// </summary>
        public bool SendIndicatorGainCom(AddressModifier amod, byte data, byte[] com = null) {
            return send_indicator_gain_com((byte)amod, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED Gain Command
        /// </summary>
        public bool SendIndicatorGainCom(bool all, byte data, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_gain_com((byte)cam, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED Shutter Command
        /// </summary>
        public bool SendIndicatorShutterCom(AddressModifier amod, byte data, byte[] com = null) {
            return send_indicator_shutter_com((byte)amod, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED Shutter Command
        /// </summary>
        public bool SendIndicatorShutterCom(bool all, byte data, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_shutter_com((byte)cam, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED Fan Command
        /// </summary>
        public bool SendIndicatorFanCom(AddressModifier amod, byte data, byte[] com = null) {
            return send_indicator_fan_com((byte)amod, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED Fan Command
        /// </summary>
        public bool SendIndicatorFanCom(bool all, byte data, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_fan_com((byte)cam, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED Extender Command
        /// </summary>
        public bool SendIndicatorExtenderCom(AddressModifier amod, byte data, byte[] com = null) {
            return send_indicator_extender_com((byte)amod, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED Extender Command
        /// </summary>
        public bool SendIndicatorExtenderCom(bool all, byte data, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_extender_com((byte)cam, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED Format Command
        /// </summary>
        public bool SendIndicatorFormatCom(AddressModifier amod, byte data, byte[] com = null) {
            return send_indicator_format_com((byte)amod, data, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Indicator 16chSegmentLED Format Command
        /// </summary>
        public bool SendIndicatorFormatCom(bool all, byte data, byte[] com, bool gall = true) {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_indicator_format_com((byte)cam, data, com);
        }

        /// <summary>
        /// R/W:--
        /// SceneStore ON
        /// </summary>
        public bool SetSceneStoreOn() {
            if (0 <= CameraNo.m_value) {
                CnaValueArray[CameraNo.m_value].ScenefileStore = !CnaValueArray[CameraNo.m_value].ScenefileStore;
                return CnaValueArray[CameraNo.m_value].ScenefileStore;
            } else {
                return false;
            }
        }

        /// <summary>
        /// R/W:-1
        /// Send Scene Request Command
        /// </summary>
        public bool SendSceneRequestCom(AddressModifier amod, byte[] com = null)
        {
            return send_scene_request_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Scene Request Command
        /// </summary>
        public bool SendSceneRequestCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_scene_request_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Scene File No Command 
        /// </summary>
        public bool SendSceneFileNoCom(AddressModifier amod, byte[] com = null)
        {
            return send_scene_file_no_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Scene File No Command 
        /// </summary>
        public bool SendSceneFileNoCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_scene_file_no_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Scene Recall Command
        /// </summary>
        public bool SendSceneRecallCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_scene_recall_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Scene Recall Command
        /// </summary>
        public bool SendSceneRecallCom(bool all, byte file_no, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_scene_recall_com((byte)cam, file_no, null);
        }

        /// <summary>
        /// R/W:--
        /// Send Scene Recall Cancel Command
        /// </summary>
        public bool SendSceneRecallCancelCom(AddressModifier amod, byte[] com = null)
        {
            return send_scene_recall_cancel_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:--
        /// Send Scene Recall Cancel Command
        /// </summary>
        public bool SendSceneRecallCancelCom(bool all, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_scene_recall_cancel_com((byte)cam, null);
        }

        /// <summary>
        /// R/W:--
        /// Send Scene Store Command
        /// </summary>
        public bool SendSceneStoreCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_scene_store_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:--
        /// Send Scene Store Command
        /// </summary>
        public bool SendSceneStoreCom(bool all, byte file_no, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_scene_store_com((byte)cam, file_no, null);
        }

        /// <summary>
        /// R/W:--
        /// PresetMatrixStore ON
        /// </summary>
        public bool SetPresetMatrixStoreOn()
        {
            if (0 <= CameraNo.m_value) {
                CnaValueArray[CameraNo.m_value].PresetMatrixfileStore = !CnaValueArray[CameraNo.m_value].PresetMatrixfileStore;
                return CnaValueArray[CameraNo.m_value].PresetMatrixfileStore;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// R/W:-1
        /// Send Preset Matrix File No Command 
        /// </summary>
        public bool SendPresetMatrixFileNoCom(AddressModifier amod, byte[] com = null)
        {
            return send_preset_matrix_file_no_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Preset Matrix File No Command 
        /// </summary>
        public bool SendPresetMatrixFileNoCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_preset_matrix_file_no_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:--
        /// Send Preset Matrix Store
        /// </summary>
        public bool SendPresetMatrixStoreCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_preset_matrix_store_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:--
        /// Send Preset Matrix Store
        /// </summary>
        public bool SendPresetMatrixStoreCom(bool all, byte file_no, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_preset_matrix_store_com((byte)cam, file_no, null);
        }

        /// <summary>
        /// R/W:--
        /// Send Separate Camera Select Form Request Command
        /// </summary>
        public bool SendSeparateCameraFormReqCom(AddressModifier amod, byte[] com = null)
        {
            return send_separate_camera_form_req_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:--
        /// Send Separate Camera Select Form Request Command
        /// </summary>
        public bool SendSeparateCameraFormReqCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_separate_camera_form_req_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:--
        /// Send BPU Sent Optical Level Request Command
        /// </summary>
        public bool SendBpuSentOpticalLevelReqCom(AddressModifier amod, byte[] com = null)
        {
            return send_bpu_sent_optical_level_req_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:--
        /// Send BPU Sent Optical Level Request Command
        /// </summary>
        public bool SendBpuSentOpticalLevelReqCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_bpu_sent_optical_level_req_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:--
        /// Send BPU Rcv Optical Level Request Command
        /// </summary>
        public bool SendBpuRcvOpticalLevelReqCom(AddressModifier amod, byte[] com = null)
        {
            return send_bpu_rcv_optical_level_req_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:--
        /// Send BPU Rcv Optical Level Request Command
        /// </summary>
        public bool SendBpuRcvOpticalLevelReqCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_bpu_rcv_optical_level_req_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:--
        /// Send BPU-MF Version Request Command
        /// </summary>
        public bool SendBpuMfVersionReqCom(AddressModifier amod, byte[] com = null)
        {
            return send_BPU_MF_version_req_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:--
        /// Send BPU-MF Version Request Command
        /// </summary>
        public bool SendBpuMfVersionReqCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_BPU_MF_version_req_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Lens Request Command
        /// </summary>
        public bool SendLensRequestCom(AddressModifier amod, byte[] com = null)
        {
            return send_lens_request_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Lens Request Command
        /// </summary>
        public bool SendLensRequestCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_lens_request_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Lens File No Command 
        /// </summary>
        public bool SendLensFileNoCom(AddressModifier amod, byte[] com = null)
        {
            return send_lens_file_no_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Lens File No Command 
        /// </summary>
        public bool SendLensFileNoCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_lens_file_no_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Lens Recall Command
        /// </summary>
        public bool SendLensRecallCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_lens_recall_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Lens Recall Command
        /// </summary>
        public bool SendLensRecallCom(bool all, byte file_no, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_lens_recall_com((byte)cam, file_no, null);
        }

        /// <summary>
        /// R/W:--
        /// Send Lens Recall Cancel Command
        /// </summary>
        public bool SendLensRecallCancelCom(AddressModifier amod, byte[] com = null)
        {
            return send_lens_recall_cancel_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:--
        /// Send Lens Recall Cancel Command
        /// </summary>
        public bool SendLensRecallCancelCom(bool all, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_lens_recall_cancel_com((byte)cam, null);
        }

        /// <summary>
        /// R/W:--
        /// Send Lens Store Command
        /// </summary>
        public bool SendLensStoreCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_lens_store_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:--
        /// Send Lens Store Command
        /// </summary>
        public bool SendLensStoreCom(bool all, byte file_no, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_lens_store_com((byte)cam, file_no, null);
        }

        /// <summary>
        /// R/W:-1
        /// Send Lens File Name Request Command
        /// </summary>
        public bool SendLensNameReqCom(AddressModifier amod, byte file_no, byte[] com)
        {
            return send_lens_name_com((byte)amod, file_no, null, 0, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Lens File Name Command
        /// </summary>
        public bool SendLensNameCom(bool all, byte file_no, string file_name, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_lens_name_com((byte)cam, file_no, file_name.ToCharArray(), (byte)file_name.ToCharArray().Length, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Lens File Name Len Request Command
        /// </summary>
        public bool SendLensNameLenReqCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_lens_name_len_req_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Lens File Name Len Request Command
        /// </summary>
        public bool SendLensNameLenReqCom(bool all, byte file_no, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_lens_name_len_req_com((byte)cam, file_no, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send User Gamma File No Command 
        /// </summary>
        public bool SendUserGammaFileNoCom(AddressModifier amod, byte[] com = null)
        {
            return send_user_gamma_file_no_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send User Gamma File No Command 
        /// </summary>
        public bool SendUserGammaFileNoCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_user_gamma_file_no_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:---1
        /// Send User Gamma File Name Request Command
        /// </summary>
        public bool SendUserGammaFileNameReqCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_user_gamma_file_name_req_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:---1
        /// Send User Gamma File Name Request Command
        /// </summary>
        public bool SendUserGammaFileNameReqCom(bool all, byte file_no, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_user_gamma_file_name_req_com((byte)cam, file_no, com);
        }

        /// <summary>
        /// R/-1
        /// Send User Gamma File Name Len Request Command
        /// </summary>
        public bool SendUserGammaFileNameLenReqCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_user_gamma_file_name_len_req_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send User Gamma File Name Len Request Command
        /// </summary>
        public bool SendUserGammaFileNameLenReqCom(bool all, byte file_no, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_user_gamma_file_name_len_req_com((byte)cam, file_no, com);
        }

        /// <summary>
        /// R/-1
        /// Send Reference Store Command
        /// </summary>
        public bool SendReferenceStoreCom(AddressModifier amod, AutoSetupStatus stat, byte[] com = null)
        {
            return send_reference_store_com((byte)amod, (byte)stat, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Reference Store Command
        /// </summary>
        public bool SendReferenceStoreCom(bool all, AutoSetupStatus stat, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_reference_store_com((byte)cam, (byte)stat, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Ohb Store Command
        /// </summary>
        public bool SendOhbStoreCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_ohb_store_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Ohb Store Command
        /// </summary>
        public bool SendOhbStoreCom(bool all, byte file_no, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_ohb_store_com((byte)cam, file_no, null);
        }

        /// <summary>
        /// R/W:--
        /// Send All File Preset Command
        /// </summary>
        public bool SendAllPresetCom()
        {
            return send_all_preset_com();
        }

        /// <summary>
        /// R/W:-1
        /// Send Converter File Request Command
        /// </summary>
        public bool SendConverterFileRequestCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_converter_file_request_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Converter File Request Command
        /// </summary>
        public bool SendConverterFileRequestCom(bool all, byte file_no, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_converter_file_request_com((byte)cam, file_no, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Converter File No Command 
        /// </summary>
        public bool SendConverterFileNoCom(AddressModifier amod, byte[] com = null)
        {
            return send_converter_file_no_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send Converter File No Command 
        /// </summary>
        public bool SendConverterFileNoCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_converter_file_no_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Converter File Recall Command
        /// </summary>
        public bool SendConverterFileRecallCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_converter_file_recall_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Converter File Recall Command
        /// </summary>
        public bool SendConverterFileRecallCom(bool all, byte file_no, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_converter_file_recall_com((byte)cam, file_no, null);
        }

        /// <summary>
        /// R/W:--
        /// Send Converter File Recall Cancel Command
        /// </summary>
        public bool SendConverterFileRecallCancelCom(AddressModifier amod, byte[] com = null)
        {
            return send_converter_file_recall_cancel_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:--
        /// Send Converter File Recall Cancel Command
        /// </summary>
        public bool SendConverterFileRecallCancelCom(bool all, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_converter_file_recall_cancel_com((byte)cam, null);
        }

        /// <summary>
        /// R/W:--
        /// Send Converter File Store Command
        /// </summary>
        public bool SendConverterFileStoreCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_converter_file_store_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:--
        /// Send Converter File Store Command
        /// </summary>
        public bool SendConverterFileStoreCom(bool all, byte file_no, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_converter_file_store_com((byte)cam, file_no, null);
        }

        /// <summary>
        /// R/W:-1
        /// Send Converter File Name Request Command
        /// </summary>
        public bool SendConverterFileNameReqCom(AddressModifier amod, byte file_no, byte[] com)
        {
            return send_converter_file_name_com((byte)amod, file_no, null, 0, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Converter File Name Command
        /// </summary>
        public bool SendConverterFileNameCom(bool all, byte file_no, string file_name, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_converter_file_name_com((byte)cam, file_no, file_name.ToCharArray(), (byte)file_name.ToCharArray().Length, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Converter File Name Len Request Command
        /// </summary>
        public bool SendConverterFileNameLenReqCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_converter_file_name_len_req_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Converter File Name Len Request Command
        /// </summary>
        public bool SendConverterFileNameLenReqCom(bool all, byte file_no, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_converter_file_name_len_req_com((byte)cam, file_no, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send HDR User Gamma File No Command
        /// </summary>
        public bool SendHdrUserGammaFileNoCom(AddressModifier amod, byte[] com = null)
        {
            return send_hdr_user_gamma_file_no_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send HDR User Gamma File No Command
        /// </summary>
        public bool SendHdrUserGammaFileNoCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_hdr_user_gamma_file_no_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Live Metadata File Request Command
        /// </summary>
        public bool SendSrLiveMetadataFileRequestCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_sr_live_metadata_file_request_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send Live Metadata File Request Command
        /// </summary>
        public bool SendSrLiveMetadataFileRequestCom(bool all, byte file_no, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_sr_live_metadata_file_request_com((byte)cam, file_no, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send SR Live Metadata File No Command 
        /// </summary>
        public bool SendSrLiveMetadataFileNoCom(AddressModifier amod, byte[] com = null)
        {
            return send_sr_live_metadata_file_no_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:-11
        /// Send SR Live Metadata File No Command 
        /// </summary>
        public bool SendSrLiveMetadataFileNoCom(bool all, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_sr_live_metadata_file_no_com((byte)cam, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send SR Live Metadata File Recall Command
        /// </summary>
        public bool SendSrLiveMetadataFileRecallCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_sr_live_metadata_file_recall_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send SR Live Metadata File Recall Command
        /// </summary>
        public bool SendSrLiveMetadataFileRecallCom(bool all, byte file_no, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_sr_live_metadata_file_recall_com((byte)cam, file_no, null);
        }

        /// <summary>
        /// R/W:--
        /// Send SR Live Metadata File Recall Cancel Command
        /// </summary>
        public bool SendSrLiveMetadataFileRecallCancelCom(AddressModifier amod, byte[] com = null)
        {
            return send_sr_live_metadata_file_recall_cancel_com((byte)amod, com);
        }

        /// <summary>
        /// R/W:--
        /// Send SR Live Metadata File Recall Cancel Command
        /// </summary>
        public bool SendSrLiveMetadataFileRecallCancelCom(bool all, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_sr_live_metadata_file_recall_cancel_com((byte)cam, null);
        }

        /// <summary>
        /// R/W:--
        /// Send SR Live Metadata File Store Command
        /// </summary>
        public bool SendSrLiveMetadataFileStoreCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_sr_live_metadata_file_store_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:--
        /// Send SR Live Metadata File Store Command
        /// </summary>
        public bool SendSrLiveMetadataFileStoreCom(bool all, byte file_no, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_sr_live_metadata_file_store_com((byte)cam, file_no, null);
        }

        /// <summary>
        /// R/W:-1
        /// Send SR Live Metadata File Name Request Command
        /// </summary>
        public bool SendSrLiveMetadataFileNameReqCom(AddressModifier amod, byte file_no, byte[] com)
        {
            return send_sr_live_metadata_file_name_com((byte)amod, file_no, null, 0, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send SR Live Metadata File Name Command
        /// </summary>
        public bool SendSrLiveMetadataFileNameCom(bool all, byte file_no, string file_name, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_sr_live_metadata_file_name_com((byte)cam, file_no, file_name.ToCharArray(), (byte)file_name.ToCharArray().Length, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send SR Live Metadata File Name Len Request Command
        /// </summary>
        public bool SendSrLiveMetadataFileNameLenReqCom(AddressModifier amod, byte file_no, byte[] com = null)
        {
            return send_sr_live_metadata_file_name_len_req_com((byte)amod, file_no, com);
        }

        /// <summary>
        /// R/W:-1
        /// Send SR Live Metadata File Name Len Request Command
        /// </summary>
        public bool SendSrLiveMetadataFileNameLenReqCom(bool all, byte file_no, byte[] com, bool gall = true)
        {
            var cam = all & gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            return send_sr_live_metadata_file_name_len_req_com((byte)cam, file_no, com);
        }
        public bool CheckSrLiveMetadataFileFormat(string file_path)
        {
            return check_sr_live_metadata_file_format(string.IsNullOrEmpty(file_path) ? null : file_path.ToCharArray());
        }

        /// <summary>
        /// R/W:11
        /// Send Preview ON Command
        /// </summary>
        public bool SendPreviewOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_preview_on_com((byte)amod, (byte)cmod, on_off, com);
        }
        public bool SendPreviewOnCom(CommandModifier cmod, bool on_off, byte[] com)
        {
            return send_preview_on_com(0, (byte)cmod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Preview ON LED Command
        /// </summary>
        public bool SendPreviewOnLedCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_preview_on_led_com((byte)amod, (byte)cmod, on_off, com);
        }
        /// <summary>
        /// R/W:11
        /// Send Preview ON LED Command
        /// </summary>
        public bool SendPreviewOnLedCom(CommandModifier cmod, bool on_off, byte[] com)
        {
            return send_preview_on_led_com(0, (byte)cmod, on_off, com);
        }

        /// <summary>
        /// R/W:11
        /// Send Character ON Command
        /// </summary>
        public bool SendCharacterOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_character_on_com((byte)amod, (byte)cmod, on_off, com);
        }
    }
}
