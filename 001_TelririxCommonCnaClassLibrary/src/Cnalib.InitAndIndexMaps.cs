/*
 * Maps list indexes to multi-format status enums and sends a format-select command for the chosen
 * layout version; it also starts and stops the library session. InitCna copies its arguments into
 * the m_ fields, initializes winsock, then thread management, then registers the update callback.
 * After that it sets serial number, host number, device type, server address and the bridge or MCS
 * network mode, starts two background threads plus a further task, and sets m_enable last. TermCna
 * undoes this in reverse: it clears m_enable, unregisters the callback, finalizes thread
 * management and releases winsock.
 */
using System;
using System.Threading;
using System.ComponentModel;


namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib : INotifyPropertyChanged
    {        
        #region define private member

        /// <summary>
        /// Index 0 always selects the system status, whatever the version. Other indexes go through
        /// the table for that version. An unmapped index or an unknown version returns false
        /// without calling a select method. Example: index 3 with MFN_OLD_VER maps to
        /// MF_OUTPUT2_STATUS and is passed to SelectMfItemFormat.
        /// </summary>
        bool SendMfSelectCommand(int index, MultiFormatVersionType ver, int data, byte[] com)
        {
            bool ret = false;
            if (index == 0) // sysytem status
            {
                ret = SelectMfItemFormat(MultiFormatStatusType.MF_SYSTEM_STATUS, data, com);
            }
            else if (ver == MultiFormatVersionType.MFN_OLD_VER) //!< 旧構成
            {
                MultiFormatStatusType type = IndexToMfType(index);
                if (type != MultiFormatStatusType.MF_NO_STATUS)
                {
                    ret = SelectMfItemFormat(type, data, com);
                }
            }
            else if (ver == MultiFormatVersionType.MFN_NEW_VER) //!< 新構成
            {
                MultiFormatNewStatusType type = IndexToMfnType(index);
                if (type != MultiFormatNewStatusType.MFN_NO_STATUS)
                {
                    ret = SelectMfnItemFormat(type, data, com);
                }
            }
            return ret;
        }

        #endregion

        #region Public Static Method
        /// <summary>
        /// Only indexes 0, 2, 3 and 4 have a mapping; 1, negatives and anything above 4 give
        /// MF_NO_STATUS.
        /// </summary>
        public static MultiFormatStatusType IndexToMfType(int index)
        {
            MultiFormatStatusType result = MultiFormatStatusType.MF_NO_STATUS;
            switch (index)
            {
                //!< システムステータス
                case 0:
                    result = MultiFormatStatusType.MF_SYSTEM_STATUS;
                    break;
                //!< アプコンアウトフォーマット(3G→4k)
                case 2:
                    result = MultiFormatStatusType.MF_OUTPUT1_STATUS;
                    break;
                //!< UC/DCアウトフォーマット(4k→SDI)
                case 3:
                    result = MultiFormatStatusType.MF_OUTPUT2_STATUS;
                    break;
                //!< SD_Dout1~8/HD_Dout1~4アウトフォーマット(SDI)
                case 4:
                    result = MultiFormatStatusType.MF_OUTPUT3_STATUS;
                    break;
            }
            return result;
        }

        /// <summary>
        /// The index is cast straight to the enum, so the enum's numeric order must match the list
        /// order. Values from 0 up to the numeric value of MFN_OUTPUT32_STATUS pass; anything
        /// outside gives MFN_NO_STATUS.
        /// </summary>
        public static MultiFormatNewStatusType IndexToMfnType(int index)
        {
            MultiFormatNewStatusType result = MultiFormatNewStatusType.MFN_NO_STATUS;
            
            //MultiFormatNewStatusTypeと構成Ⅱ対応頭出し制御メイン戻り先一覧の
            //順序が同じ前提、34入力目以降に追加された場合は考慮されていない点注意
            if (0 <= index && index <= (int)MultiFormatNewStatusType.MFN_OUTPUT32_STATUS)
            {
                result = (MultiFormatNewStatusType)index;
            }

            return result;
        }

        /// <summary>
        /// Accepts 33 indexes, 0 through 32 inclusive, cast directly. Index 33 or -1 returns
        /// MF2_NO_STATUS.
        /// </summary>
        public static MultiFormat2StatusType IndexToMfV2Type(int index)
        {
            MultiFormat2StatusType result = MultiFormat2StatusType.MF2_NO_STATUS;

            //MultiFormat2StatusTypeと頭出し制御メイン映像フォーマットのVマルチ出力フォーマット一覧
            //の順序が同じ前提、34入力目以降に追加された場合は考慮されていない点注意
            //IndexToReturnSettingTypeと異なり、UHD系が異なるため注意
            if (0 <= index && index <= 32)
            {
                result = (MultiFormat2StatusType)index;
            }

            return result;
        }

        /// <summary>
        /// Only 0 to 7 are cast; for example 8 returns RSS_NO_STATUS.
        /// </summary>
        public static ReturnSettingStatusType IndexToReturnSettingType(int index)
        {
            ReturnSettingStatusType result = ReturnSettingStatusType.RSS_NO_STATUS;
            
            //ReturnSettingStatusTypeと頭出し制御メイン戻り先設定の順序が同じ前提
            if (0 <= index && index <= 7)
            {
                result = (ReturnSettingStatusType)index;
            }

            return result;
        }
       
        #endregion
        #region Public Method

        /// <summary>
        /// Returns false only when winsock setup fails. In that case the fields are already
        /// overwritten, but no threads are started and m_enable is not set. Any other path returns
        /// true.
        /// </summary>
        public bool InitCna(UInt32 serial_no, CnsConnectionSetting cns_mode, CnsConnectionSetting con_mode, CnsConnectionSetting mc_mode, string target_ip, string master_ip, int msu_no, string server_ip)
        {
            //引数のコピー
            m_cns_mode = cns_mode;
            m_con_mode = con_mode;
            m_mc_mode = mc_mode;
            m_target_ip = target_ip;
            m_master_ip = master_ip;
            m_msu_no = msu_no;

            //winsockの初期化(１回行えばよい)
            //C#の場合はDLLにWinSockを動的ロードしていると全否定される模様
            if (init_winsock() != true)
            {
                // Leaving here skips thread management, callback registration and all parameter
                // setup.
                return false;
            }

            //CNALIBの初期化はwinsockの初期化後
            initialize_thread_management();

            //コールバック関数はパラメータ初期化の前に設定する
            //一部の環境でコールバック関数内でデバイスタイプの取得に失敗するため
            m_updateCallbackCnaProc = new UpdateCallBackCnaProc(this._UpdateCallBackCnaProc);
            SetUpdateCallback();
            m_captCallbackCnaProc = new CaptCallBackCnaProc(this._CaptCallBackCnaProc);

            //パラメータ初期化
            set_SerialNo(serial_no);//CNAのSerialNo,自局
            set_HostNumber(m_msu_no);//自局メインユニット番号
            set_DeviceType(DEFAULT_MSU);
            set_ServerIpAddr(server_ip);

            //ＩＰシステムの設定
            switch (m_cns_mode)
            {
                // In bridge mode, active and semi-auto also send m_target_ip; passive does not. An
                // unrecognised con_mode is handled as passive.
                case CnsConnectionSetting.CNS_BRIDGE:
                    switch (m_con_mode)
                    {
                        case CnsConnectionSetting.CNS_PASSIVE:
                        default:
                            set_NetworkSystemMode((int)CnsIpConnectMode.CNS_BRIDGE);
                            set_BridgeMode((int)CnsBridgeMode.CNS_BRIDGE_PASSIVE);
                            break;
                        case CnsConnectionSetting.CNS_ACTIVE:
                            set_NetworkSystemMode((int)CnsIpConnectMode.CNS_BRIDGE);
                            set_BridgeMode((int)CnsBridgeMode.CNS_BRIDGE_ACTIVE);
                            set_TargetIp(m_target_ip);
                            break;
                        case CnsConnectionSetting.CNS_SEMIAUTO:
                            set_NetworkSystemMode((int)CnsIpConnectMode.CNS_BRIDGE);
                            set_BridgeMode((int)CnsBridgeMode.CNS_BRIDGE_SEMI_AUTO);
                            set_TargetIp(m_target_ip);
                            break;
                    }
                    break;
                // Any cns_mode other than bridge takes the MCS path.
                case CnsConnectionSetting.CNS_MCS:
                default:
                    // An unrecognised mc_mode is handled as master; only client mode sends
                    // m_master_ip.
                    switch (m_mc_mode)
                    {
                        case CnsConnectionSetting.CNS_MASTER:
                        default:
                            set_NetworkSystemMode((int)CnsIpConnectMode.CNS_MCS);
                            set_McsMode((int)CnsMcsMode.CNS_MCS_MASTER);
                            break;
                        case CnsConnectionSetting.CNS_CLIENT:
                            set_NetworkSystemMode((int)CnsIpConnectMode.CNS_MCS);
                            set_McsMode((int)CnsMcsMode.CNS_MCS_CLIENT);
                            set_MasterIp(m_master_ip);
                            break;
                    }
                    break;
            }

            // Runs after the network mode so the text pattern is set on a fully configured
            // session.
            SetKindOfTextData(KindOfCharcterPattern.CP_KIND_CCU_CBARS);

            // Both workers are background threads, so they do not keep the process alive on exit.
            // They start before m_enable becomes true.
            t_sendTextData_task = new System.Threading.Thread(new ThreadStart(_t_sendTextData)) ;
            t_sendTextData_task.IsBackground = true;
            t_sendTextData_task.Start();

            t_file_trans_task = new System.Threading.Thread(new ThreadStart(_t_file_trans));
            t_file_trans_task.IsBackground = true;
            t_file_trans_task.Start();


            create_manage_s700p_apl_task();

            // Set only after every setup step and thread start has run.
            m_enable = true;
            return true;
        }

        public void TermCna()
        {
            // Cleared before the callback is removed and threads are finalized, the reverse of
            // InitCna setting it last.
            m_enable = false;
            UnsetUpdateCallback();
            finalize_thread_management();

            //winsockの動的リンクライブラリの解放
            //DLLにWinSockを動的ロードしていると全否定される模様
            term_winsock();
        }

        #endregion
    }

}
