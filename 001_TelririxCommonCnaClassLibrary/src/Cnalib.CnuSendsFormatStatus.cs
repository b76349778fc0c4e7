using System;
using System.Runtime.InteropServices;

namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>
    /// B/P制御系インターフェイスライブラリメインクラス
    /// </summary>
    /// <remarks>
    /// B/P制御系の初期化／制御を行う
    /// </remarks>
    public partial class Cnalib : System.ComponentModel.INotifyPropertyChanged
    {
        #region  // CNU(Media Converter) - コマンド送信メソッド //
        //=== 組合せカメラ1 ---------------------------------------------------

        /// <summary>
        /// 組合せカメラ1モード切替・ON/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendIncomMic1OnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_incom_mic1_on_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// 組合せカメラ1モード切替・ON/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendIncomMic1OnCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_incom_mic1_on_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }

        /// <summary>
        /// 組合せカメラ1モード切替指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendIncomMic1Com(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_incom_mic1_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// 組合せカメラ1モード切替指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendIncomMic1Com(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_incom_mic1_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }


        //=== 組合せカメラ2 ---------------------------------------------------

        /// <summary>
        /// 組合せカメラ2モード切替・ON/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendIncomMic2OnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_incom_mic2_on_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// 組合せカメラ2モード切替・ON/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendIncomMic2OnCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_incom_mic2_on_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }

        /// <summary>
        /// 組合せカメラ2モード切替指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendIncomMic2Com(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_incom_mic2_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// 組合せカメラ2モード切替指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendIncomMic2Com(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_incom_mic2_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }


        //=== アラック機能 ---------------------------------------------------

            //--- モード共有

        /// <summary>
        /// モード共有ON/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendAlacModeCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_alac_mode_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// モード共有ON/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendAlacModeCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_alac_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }


            //--- カメラ番号連動

        /// <summary>
        /// カメラ番号連動キャンセルON/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendCamHeadNumInterlockCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_cam_head_num_interlock_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// カメラ番号連動キャンセルON/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendCamHeadNumInterlockCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_cam_head_num_interlock_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }


            //--- アラック機能

        /// <summary>
        /// アラック機能ON/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendAlacStatusCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_alac_status_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// アラック機能ON/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendAlacStatusCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_alac_status_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }



    //=== Sub-Pixel Phase Adjust ---------------------------------------------------

        /// <summary>
        /// Sub-Pixel Phase H STEP指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">シフト量（-7～7）</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendPhaseHStepCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_phase_H_step_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// Sub-Pixel Phase H STEP指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">シフト量（-7～7）</param>
        public bool SendPhaseHStepCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall=true)
        {
            return send_phase_H_step_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }


        /// <summary>
        /// Sub-Pixel Phase H COARSE指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">シフト量（-63～63）</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendPhaseHCoarseCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_phase_H_coarse_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// Sub-Pixel Phase H COARSE指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">シフト量（-63～63）</param>
        public bool SendPhaseHCoarseCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall=true)
        {
            return send_phase_H_coarse_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }


        /// <summary>
        /// Sub-Pixel Phase H FINE指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">シフト量（-127～127）</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendPhaseHFineCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_phase_H_fine_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// Sub-Pixel Phase H FINE指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">シフト量（-127～127）</param>
        public bool SendPhaseHFineCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall=true)
        {
            return send_phase_H_fine_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }


        /// <summary>
        /// Sub-Pixel Phase SC指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">シフト量（-313～313）</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendPhaseSCCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_phase_SC_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// Sub-Pixel Phase SC指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">シフト量（-313～313）</param>
        public bool SendPhaseSCCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall=true)
        {
            return send_phase_SC_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }

        /// <summary>
        /// Sub-Pixel Phase バーストフラグ指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">位相位置（45～0,0～45度）</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendPhaseBurstFlagCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_phase_burst_flag_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// Sub-Pixel Phase バーストフラグ指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">位相位置（45～0,0～45度）</param>
        public bool SendPhaseBurstFlagCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall=true)
        {
            return send_phase_burst_flag_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }


        /// <summary>
        /// Sub-Pixel Phase パネルクリア指定したCNUにコマンド送信します
        /// </summary>
        public bool SendPhasePanelClearCom()
        {
            return send_phase_panel_clear_com();
        }


        //=== Monitor Output ---------------------------------------------------

        /// <summary>
        /// 4:3マーカーON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendMonitorOutput43MarkerOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_monitor_4_3_marker_on_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// 4:3マーカーON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendMonitorOutput43MarkerOnCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_monitor_4_3_marker_on_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }


        /// <summary>
        /// 4:3マーカー変調ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendMonitorOutput43ModOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_monitor_4_3_mod_on_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// 4:3マーカー変調ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendMonitorOutput43ModOnCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_monitor_4_3_mod_on_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }


        /// <summary>
        /// ゲートマーカー指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">開始ライン番号（-256～255）</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendMonitorOutputGateMarkerCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_monitor_gate_marker_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// ゲートマーカー指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">開始ライン番号（-256～255）</param>
        public bool SendMonitorOutputGateMarkerCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall=true)
        {
            return send_monitor_gate_marker_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }


        /// <summary>
        /// 4:3マーカー変調指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">モノクロ変調量（0～128）</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendMonitorOutput43ModLevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_monitor_4_3_mod_level_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// 4:3マーカー変調指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">モノクロ変調量（0～128）</param>
        public bool SendMonitorOutput43ModLevelCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall=true)
        {
            return send_monitor_4_3_mod_level_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }


        /// <summary>
        /// Monitor Output パネルクリア指定したCNUにコマンド送信します
        /// </summary>
        public bool SendMonitorOutputPanelClearCom()
        {
            return send_monitor_panel_clear_com();
        }


        //=== Interpolation Phase ---------------------------------------------------

        /// <summary>
        /// Interpolation Phase H Cofficient指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">ピークシフト量（0～15）</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendInterpolationHCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_interp_coeff_H_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// Interpolation Phase H Cofficient指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">ピークシフト量（0～15）</param>
        public bool SendInterpolationHCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall=true)
        {
            return send_interp_coeff_H_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }


        /// <summary>
        /// Interpolation Phase V Cofficient指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">ピークシフト量（0～15）</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendInterpolationVCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_interp_coeff_V_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// Interpolation Phase V Cofficient指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">ピークシフト量（0～15）</param>
        public bool SendInterpolationVCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall=true)
        {
            return send_interp_coeff_V_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }


        //==========  Aspect Ratio  =====================================================

        /// <summary>
        /// Aspect RatioのCrop Center Lock状態を変更するコマンドを送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="mod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendAspectRatioCropCenterLockCom(bool all, CommandModifier mod, bool on_off, bool gall = true)
        {
            return SendCcuCropControlCom(all, mod, (on_off ? (Byte)1 : (Byte)0), (Byte)1, null, gall);
        }


        /// <summary>
        /// Aspect Ratio（16:9、15:9、14:9、4:3同時クロップ）を変更するコマンドを送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="mod">動作モード</param>
        /// <param name="step">STEP</param>
        public bool SendAspectRatioAspectCom(bool all, CommandModifier mod, byte step, bool gall=true)
        {
            Byte data = 0x00;
            Byte enb = 0x00;

            switch (step)
            {
            case 1:
                data |= 0x02;
                break;
            case 2:
                data |= 0x04;
                break;
            case 3:
                data |= 0x08;
                break;
            default:
                break;
            }

            enb |= 0x0E;

            return SendCcuCropControlCom( all, mod, data, enb, null, gall);
        }

        /// <summary>
        /// Aspect Ratio features、レターボックスモードを変更するコマンドを送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">レターボックスモード</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendAspectRatioLetterBoxModeCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_aspect_letter_box_mode_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// Aspect Ratio features、レターボックスモードを変更するコマンドを送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">レターボックスモード</param>
        public bool SendAspectRatioLetterBoxModeCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall=true)
        {
            return send_aspect_letter_box_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }



        /// <summary>
        /// Aspect Ratio features、クロップポジションを変更するコマンドを送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">クロップポジション(-720～720)</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendAspectRatioCropPositionCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_aspect_crop_position_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// Aspect Ratio features、クロップポジションを変更するコマンドを送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">クロップポジション(-720～720)</param>
        public bool SendAspectRatioCropPositionCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall=true)
        {
            return send_aspect_crop_position_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }



        //==========  White Setup  =====================================================

        /// <summary>
        /// White Setup （WHITE DESIGNATE） ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendWhiteSetupModeCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_white_setup_mode_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// White Setup （WHITE DESIGNATE） ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendWhiteSetupModeCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_white_setup_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }



        //============ OPはWAを含んでいるので統合する

        //==========  Gamma On/Off On/Off  =====================================================

        /// <summary>
        /// Gamma ON／OFF On/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendGammaRgbModeCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_gamma_rgb_mode_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// Gamma ON／OFF On/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendGammaRgbModeCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_gamma_rgb_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }

        /// <summary>
        /// White ON／OFF On/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendWhiteRgbModeCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_white_rgb_mode_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// White ON／OFF On/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendWhiteRgbModeCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_white_rgb_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }

        /// <summary>
        /// White/Gamma ON／OFF On/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendWhiteGammaRgbModeCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_white_gamma_rgb_mode_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// White/Gamma ON／OFF On/OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendWhiteGammaRgbModeCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_white_gamma_rgb_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }



        //==========  AWS  =====================================================

        /// <summary>
        /// AWS機能ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendAwsModeCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_aws_mode_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// AWS機能ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendAwsModeCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_aws_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }


        //==========  Camera System fan  =====================================================

        /// <summary>
        /// Camera System fan Modeを変更するコマンドを送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">ファンモード(0～2)</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendCameraFanModeCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_camera_fan_mode_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// Camera System fan Modeを変更するコマンドを送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">ファンモード(0～2)</param>
        public bool SendCameraFanModeCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall=true)
        {
            return send_camera_fan_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }



        //==========  V-Detail  =====================================================
        /// <summary>
        /// V-Detail Creation Modeを変更するコマンドを送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">V-Detailモード(0～2)</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendVDetailCreationModeCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_v_detail_creation_mode_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// V-Detail Creation Modeを変更するコマンドを送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">V-Detailモード(0～2)</param>
        public bool SendVDetailCreationModeCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall=true)
        {
            return send_v_detail_creation_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }



        /// <summary>
        /// RGBの際に、ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendVDetailCtrlModeCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_v_detail_ctrl_mode_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// RGBの際に、ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendVDetailCtrlModeCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_v_detail_ctrl_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }


        //==========  Test2  =====================================================

        /// <summary>
        /// Test2 Mode ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendTest2ModeCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_test2_mode_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// Test2 Mode ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendTest2ModeCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_test2_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }


        //==========  CHROMA.BW_MNG  =====================================================

        /// <summary>
        /// CHROMA.BW_MNGを変更します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">CHROMA.BW_MNG(0～4)</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendChromaBwMngCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_chroma_bw_mng_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// CHROMA.BW_MNGを変更します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">CHROMA.BW_MNG(0～4)</param>
        public bool SendChromaBwMngCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall=true)
        {
            return send_chroma_bw_mng_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }


        //==========  VSO_720p  =====================================================
        /// <summary>
        /// VSO_720pを変更します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendVso720pModeCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_vso_720p_mode_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// VSO_720pを変更します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendVso720pModeCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_vso_720p_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }


        //==========  GEN_LOCK  =====================================================
        /// <summary>
        /// GEN_LOCKを変更します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">GEN_LOCK(0～2)</param>
        /// <param name="com">送信した電文を格納する変数</param>
        public bool SendGenLockModeCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_gen_lock_mode_com((Byte)amod, (Byte)cmod, data, com);
        }

        /// <summary>
        /// GEN_LOCKを変更します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="data">GEN_LOCK(0～2)</param>
        public bool SendGenLockModeCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall=true)
        {
            return send_gen_lock_mode_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, data, com);
        }



        //==========  CHROMA  =====================================================
        /// <summary>
        /// CHROMAを変更します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendChromaOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_chroma_on_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// CHROMAを変更します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendChromaOnCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_chroma_on_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }


        //==========  BARS_CHARACTER  =====================================================

    			//--- ON/OFF
        /// <summary>
        /// 設置台数分のカメラ状態のON/OFFを送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">カメラON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendBarsCharacterOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_bars_character_on_com((Byte)amod, (Byte)cmod, on_off, com);
        }

        /// <summary>
        /// 設置台数分のカメラ状態のON/OFFを送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="cmod">動作モード</param>
        /// <param name="on_off">カメラON/OFF</param>
        public bool SendBarsCharacterOnCom(bool all, CommandModifier cmod, bool on_off, bool gall=true)
        {
            return send_bars_character_on_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (Byte)cmod, on_off, null);
        }


    			//--- 文字状態の取得
        /// <summary>
        /// 文字情報取得コマンド（CNUからSCCに送信）を送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="row">行番号（0～30）</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendBarsCharacterReqCom(AddressModifier amod, byte row, byte[] com = null)
        {
            return send_bars_character_req_com((Byte)amod, row, com);
        }

        /// <summary>
        /// 文字情報取得コマンド（CNUからSCCに送信）を送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="row">行番号（0～30）</param>
        public bool SendBarsCharacterReqCom(bool all, byte row, byte[] com, bool gall=true)
        {
            return send_bars_character_req_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), row, com);
        }


        /// <summary>
        /// 文字表示システムのサイズ取得コマンド（CNUからSCCに送信）を送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendBarsCharacterSizeReqCom(AddressModifier amod, byte[] com = null)
        {
            return send_bars_character_size_req_com((Byte)amod, com);
        }

        /// <summary>
        /// 文字表示システムのサイズ取得コマンド（CNUからSCCに送信）を送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        public bool SendBarsCharacterSizeReqCom(bool all, byte[] com, bool gall=true)
        {
            return send_bars_character_size_req_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com);
        }
        #endregion


        #region  // Return-Setting Status Access Area //
        //==========  取得サンプル  ==================================================

        /// <summary>
        /// Return-Settingバイト数分を返却します
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
		/// <returns>system area数</returns>
        public int GetNumOfRssStatus(ReturnSettingStatusType type)
        {
            return get_num_of_RSS_status((int)type);
        }


        /// <summary>
        /// Return-Setting状態（8bit）を取得します
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
		/// <returns>ステータス値（1bitのみ使用）</returns>
        public int GetRssStatus(ReturnSettingStatusType type)
        {
            return get_RSS_status((int)type);
        }


        /// <summary>
        /// Return-Setting状態を取得します
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
        /// <param name="num">設定番号</param>
		/// <returns>名称</returns>
        public String GetRssStatusName(ReturnSettingStatusType type, int num)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_RSS_status_name((int)type, num);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }


        /// <summary>
        /// Return-Setting状態制限情報を取得します
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
        /// <param name="num">設定番号</param>
		/// <returns>ステータス値（1bitのみ使用）</returns>
        public MultiFormatPermissionLevel GetRssStatusPermission(ReturnSettingStatusType type, int num)
        {
            return (MultiFormatPermissionLevel)get_RSS_status_permission((int)type, num);
        }

        /// <summary>
        /// Return-Setting状態制限情報を取得します
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
        /// <param name="num">設定番号</param>
		/// <returns>ステータス値（1bitのみ使用）</returns>
        public MultiFormatPermissionLevel GetRssAspectPermission(ReturnSettingStatusType type, int num)
        {
            return (MultiFormatPermissionLevel)get_RSS_aspect_permission((int)type, num, true);
        }


        //==========  拡張機能サンプル  ==============================================

        #region  // Camera Control Extension Feature Format Controlの状態更新と取得
        /// <summary>
        /// Return-Setting状態を取得します
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
		/// <returns>Return-Setting状態種別（enum）</returns>
        public FormatControlExtVersionType GetCcuFcVersion(ReturnSettingStatusType type)
        {
                return get_CCU_FC_version((int)type);        
        }

        public int GetCcuFcExtNumOfEnbSlot()
        {
            return get_CCU_FC_Ext_num_of_enb_slot();
        }

        public int GetNumOfRsExtStatus(ReturnSettingStatusType type)
        {
            return get_num_of_RS_Ext_status((int)type);
        }

        public int GetRsExtStatus(ReturnSettingStatusType type)
        {
             return get_RS_Ext_status((int)type);
        }

        public String GetRsExtStatusName(ReturnSettingStatusType type, int num)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_RS_Ext_status_name((int)type, num);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;

        }

        public MultiFormatPermissionLevel GetRsExtStatusPermission(ReturnSettingStatusType type, int num)
        {
            return (MultiFormatPermissionLevel)get_RS_Ext_status_permission((int)type, num);
        }

        public String GetRsExtModuleName(ReturnSettingStatusType type)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_RS_Ext_module_name((int)type);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }

        #endregion
        #region  // CC Ext Ver2.0 の状態更新と取得
        public int GetCcuRsExtSlotOetfStatus(ReturnSettingStatusType type)
        {
            return get_CCU_rs_ext_slot_OETF_status((int)type);
        }

        public int GetCcuRsExtSlotColorSpaceStatus(ReturnSettingStatusType type)
        {
            return get_CCU_rs_ext_slot_ColorSpace_status((int)type);
        }
        
        public int GetCcuRsExtSlotSignalSourceStatus(ReturnSettingStatusType type)
        {
            return get_CCU_rs_ext_slot_SignalSource_status((int)type);
        }

        
        public int GetCcuRsExtSlotLookStatus(ReturnSettingStatusType type)
        {
            return get_CCU_rs_ext_slot_Look_status((int)type);
        }

        public String GetCcuRsExtSlotOetfStatusName(ReturnSettingStatusType type, int num)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_CCU_rs_ext_slot_OETF_status_name((int)type, num);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }

        public String GetCcuRsExtSlotColorSpaceStatusName(ReturnSettingStatusType type, int num)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_CCU_rs_ext_slot_ColorSpace_status_name((int)type, num);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }

        public String GetCcuRsExtSlotSignalSourceStatusName(ReturnSettingStatusType type, int num)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_CCU_rs_ext_slot_SignalSource_status_name((int)type, num);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }

        public String GetCcuRsExtSlotLookStatusName(ReturnSettingStatusType type, int num)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_CCU_rs_ext_slot_Look_status_name((int)type, num);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }

        public int GetNumOfCcuRsExtSlotOetfStatus(ReturnSettingStatusType type)
        {
            return get_num_of_CCU_rs_ext_slot_OETF_status((int)type);
        }

        public int GetNumOfCcuRsExtSlotColorSpaceStatus(ReturnSettingStatusType type)
        {
            return get_num_of_CCU_rs_ext_slot_ColorSpace_status((int)type);
        }
        
        public int GetNumOfCcuRsExtSlotSignalSourceStatus(ReturnSettingStatusType type)
        {
            return get_num_of_CCU_rs_ext_slot_SignalSource_status((int)type);
        }

        
        public int GetNumOfCcuRsExtSlotLookStatus(ReturnSettingStatusType type)
        {
            return get_num_of_CCU_rs_ext_slot_Look_status((int)type);
        }
        #endregion

        //==========  拡張機能サンプル  ==============================================
        //        ・・・CCU 経由BARICON ではなく　直接版BARICON を前提にした実装！

        #region  // Camera Control Extension Feature Format Controlの状態更新と取得2
        /// <summary>
        /// Return-Setting 状態の permissionを取得します
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
        /// <param name="num">現在ステータス番号</param>
		/// <returns>Return-Setting状態種別（enum）</returns>
        public MultiFormatPermissionLevel GetRsExtStatusPermissionLevel(ReturnSettingStatusType type, int num)
        {
            return (MultiFormatPermissionLevel)get_RS_Ext_status_permission_level((int)type, num);
        }

        /// <summary>
        /// Return-Setting 状態の　controlを行います
        /// </summary>
        /// <param name="type">AddressModifier_All or AddressModifier_RS_Auto</param>
        /// <param name="num">ステータス番号 ＝　ターゲットとなるフォーマット番号</param>
		/// <returns>Return-Setting状態種別（enum）</returns>
        public bool SelectCcuRsExtItemFormat(ReturnSettingStatusType type, int num, byte[] com)
        {
            return select_CCU_rs_ext_item_format((int)type, num, com);
        }

        public bool SelectCcuReExtSlotOetfItem(ReturnSettingStatusType type, int num, byte[] com)
        {
            return select_CCU_re_ext_slot_OETF_item((int)type, num, com);
        }

        public bool SelectCcuReExtSlotColorSpaceItem(ReturnSettingStatusType type, int num, byte[] com)
        {
            return select_CCU_re_ext_slot_ColorSpace_item((int)type, num, com);
        }

        public bool SelectCcuReExtSlotSignalSourceItem(ReturnSettingStatusType type, int num, byte[] com)
        {
            return select_CCU_re_ext_slot_SignalSource_item((int)type, num, com);
        }

        public bool SelectCcuReExtSlotLookItem(ReturnSettingStatusType type, int num, byte[] com)
        {
            return select_CCU_re_ext_slot_Look_item((int)type, num, com);
        }


        public bool SendCcuFcExtVersionReqCom(AddressModifier amod, byte[] com = null)
        {
            return send_CCU_FC_Ext_version_req_com((Byte)amod, com);
        }

        public bool SendCcuFcExtVersionReqCom(bool all, byte[] com, bool gall = true)
        {
            return send_CCU_FC_Ext_version_req_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com);
        }


        /// <summary>
        /// MF version access コマンドをCCUに送信する
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendCcuMfVersionReqCom(AddressModifier amod, byte[] com = null)
        {
            return send_CCU_MF_version_req_com((Byte)amod, com);
        }

        public bool SendCcuMfVersionReqCom(bool all, byte[] com, bool gall = true)
        {
            return send_CCU_MF_version_req_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com);
        }
        
        /// <summary>
        /// MultiFormat モジュール名称を取得する
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
        public String GetMfModuleName(MultiFormatStatusType type)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_MF_module_name((int)type);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }

        /// <summary>
        /// MultiFormat モジュール名称を取得する
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
        public String GetMfnModuleName(MultiFormatNewStatusType type)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_MFN_module_name((int)type);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }


        /// <summary>
        /// Multi Format状態のパターン数を取得する
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
        /// <returns>サポートする　パターン数</returns>
        public int GetNumOfMfStatus(MultiFormatStatusType type)
        {
            return get_num_of_MF_status((int)type, 0);
        }

        /// <summary>
        /// Multi Format状態のパターン数を取得する
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
        /// <returns>サポートする　パターン数</returns>
        public int GetNumOfMfnStatus(MultiFormatNewStatusType type)
        {
            return get_num_of_MFN_status((int)type, 0);
        }

        /// <summary>
        /// MultiFormat状態値を取得する
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
		/// <param name="sys_stat">system</param>
        /// <returns>現在値</returns>
        public int GetMfStatus(MultiFormatStatusType type, OnOffStat sys_stat)
        {
            return get_MF_status((int)type, (int)sys_stat);
        }

        /// <summary>
        /// MultiFormat状態値を取得する
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
		/// <param name="sys_stat">system</param>
        /// <returns>現在値</returns>
        public int GetMfnStatus(MultiFormatNewStatusType type, OnOffStat sys_stat)
        {
            return get_MFN_status((int)type, (int)sys_stat);
        }

        /// <summary>
        /// MultiFormat状態表示名称を取得する
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
        /// <returns>名称</returns>
        public string GetMfStatusName(MultiFormatStatusType type, int num, OnOffStat sys_stat)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_MF_status_name((int)type, num, (int)sys_stat);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }


        /// <summary>
        /// MultiFormat状態表示名称を取得する
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
        /// <returns>名称</returns>
        public string GetMfnStatusName(MultiFormatNewStatusType type, int num, OnOffStat sys_stat)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_MFN_status_name((int)type, num, (int)sys_stat);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }


        /// <summary>
        /// MultiFormat状態 制限情報を取得する
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
		/// <param name="sys_stat">system</param>
        /// <returns>制限情報</returns>
        public MultiFormatPermissionLevel GetMfStatusPermission(MultiFormatStatusType type, int num, OnOffStat sys_stat)
        {
            return (MultiFormatPermissionLevel)get_MF_status_permission((int)type, num, (int)sys_stat);
        }


        /// <summary>
        /// MultiFormat状態 制限情報を取得する
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
		/// <param name="sys_stat">system</param>
        /// <returns>制限情報</returns>
        public MultiFormatPermissionLevel GetMfnStatusPermission(MultiFormatNewStatusType type, int num, OnOffStat sys_stat)
        {
            return (MultiFormatPermissionLevel)get_MFN_status_permission((int)type, num, (int)sys_stat);
        }


        /// <summary>
        /// TargetをControl する
        /// </summary>
        /// <param name="type">取得ステータスのタイプ</param>
        public bool SelectMfItemFormat(MultiFormatStatusType type, int num, byte[] com)
        {
            return select_mfm_item_format((int)type, num, com);
        }

        public bool SelectMfnItemFormat(MultiFormatNewStatusType type, int num, byte[] com)
        {
            return select_mfmn_item_format((int)type, num, com);
        }

        #endregion


        #region  // BPU Extension Feature Ver 2 の状態更新と取得
        public MultiFormatVersionType GetBpuMfVersion()
        {
            return get_BPU_MF_version();
        }

        public int GetBpuMfNumOfEnbSlot()
        {
            return get_BPU_MF_num_of_enb_slot();
        }
        
        public int GetBpuMfStatus(MultiFormat2StatusType type)
        {
            return get_BPU_MF_status((int)type);
        }

        public int GetNumOfBpuMfStatus(MultiFormat2StatusType type)
        {
            return get_num_of_BPU_MF_status((int)type);
        }

        public MultiFormatPermissionLevel GetBpuMfStatusPermission(MultiFormat2StatusType type, int num)
        {
            return get_BPU_MF_status_permission((int)type, num);
        }

        public String GetBpuMfStatusName(MultiFormat2StatusType type, int num)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_BPU_MF_status_name((int)type, num);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }
        
        public String GetBpuMfModuleName(MultiFormat2StatusType type)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_BPU_MF_module_name((int)type);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }

        public bool SelectBpuMfItemFormat(MultiFormat2StatusType type, int num, byte[] com)
        {
            return select_BPU_MF_item_format((int)type, num, com);
        }
        #endregion

        #region  // BPU Extension Feature Ver 1 の状態更新と取得
        public int GetMf2Status(MultiFormatNewStatusType type, OnOffStat sys_stat)
        {
            return get_MF2_status((int)type, (int)sys_stat);
        }

        public int GetNumOfMf2Status(MultiFormatNewStatusType type)
        {
            return get_num_of_MF2_status((int)type, 0);
        }

        public MultiFormatPermissionLevel GetMf2StatusPermission(MultiFormatNewStatusType type, int num, OnOffStat sys_stat)
        {
            return (MultiFormatPermissionLevel)get_MF2_status_permission((int)type, num, (int)sys_stat);
        }

        public String GetMf2StatusName(MultiFormatNewStatusType type, int num, OnOffStat sys_stat)
        {

            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_MF2_status_name((int)type, num, (int)sys_stat);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }

        public String GetMf2ModuleName(MultiFormatNewStatusType type)
        {
            String ret = String.Empty;        // 初期化

            IntPtr ptr = get_MF2_module_name((int)type);        // ネイティブメソッド呼び出し

            ret = Marshal.PtrToStringAnsi(ptr);                        // string型に変換

            return ret;
        }


        public bool SelectMf2ItemFormat(MultiFormatNewStatusType type, int num, byte[] com)
        {
            return select_MF2_item_format((int)type, num, com);
        }
        #endregion
        #endregion

        #region  // VicFdisp-polex UnicaControl //
        /// <summary>
        /// Extender ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendVfDispExtenderOnCom(AddressModifier amod, bool on_off, byte[] com = null)
        {
            return send_vfdisp_extender_on_com((Byte)amod, on_off, com);
        }

        /// <summary>
        /// Extender ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="all">全カメラに対する設定 or 個別設定</param>
        /// <param name="on_off">ON/OFF</param>
        public bool SendVfDispExtenderOnCom(bool all, bool on_off, byte[] com, bool gall=true)
        {
            return send_vfdisp_extender_on_com((Byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), on_off, com);
        }



        /// <summary>
        /// Zoom ON／OFF指定したCNUにコマンド送信します
        /// </summary>
        /// <param name="amod">対象カメラ指定モード</param>
        /// <param name="on_off">ON/OFF</param>
        /// <param name="com">送信した電文を格納する変数（オプション）</param>
        public bool SendVfDispZoomOnCom(AddressModifier amod, bool on_off, byte[] com = null)
        {
            return send_vfdisp_zoom_on_com((Byte)amod, on_off, com);

        }
        #endregion
    }
}
