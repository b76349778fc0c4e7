namespace Telririx.Common.CnaClassLibrary
{
    #region using句の定義
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    #endregion
    /// <summary>
    /// Cna構造体のラッパー
    /// UIスレッドから使うことを前提とする.
    /// </summary>
    public partial class Cnalib : INotifyPropertyChanged
    {
        #region 関数

        #region CcuaPowerStatus関連

        private CameraPowerStatus CheckCampw(byte data, bool is_chu_exist)
        {
            CameraPowerStatus ret = CameraPowerStatus.CCU_UNKNOWN;
            if (is_chu_exist)
            {
                ret = CameraPowerStatus.CAMPW_ON;
            }
            return ret;
        }

        private CameraPowerStatus CheckOriginCampw(byte data, bool is_chu_exist)
        {
            CameraPowerStatus ret = CameraPowerStatus.CCU_UNKNOWN;

            if ((data & 0x01) == 0x00)
            {
                ret = CameraPowerStatus.CAMPW_OFF;
            }
            else if ((data & 0x02) == 0x02)
            {
                ret = CameraPowerStatus.HARD_STAND_BY;
            }
            else if (is_chu_exist)
            {
                ret = CameraPowerStatus.CAMPW_ON;
            }
            else
            {
                ret = CameraPowerStatus.SOFT_STAND_BY;
            }
            return ret;
        }

        /// <summary>
        /// CMDID_CAMPWCTRL の応答: CHU の有無 (is_chu_exist_syscam) と合わせてカメラパワーの状態にする
        /// </summary>
        private void SetCameraPower(CnaValue cv, byte data)
        {
            bool chu = is_chu_exist_syscam(Array.IndexOf(m_cnaValueArray, cv));
            cv.ChuExist = chu;
            cv.CameraPower = new CnaCameraPowerStatusValue() { m_valid = true, m_value = CheckCampw(data, chu), m_data = data };
            cv.OriginCameraPower = new CnaCameraPowerStatusValue() { m_valid = true, m_value = CheckOriginCampw(data, chu), m_data = data };
        }

        #endregion

        #region CNA_Valid_Invalid
        /// <summary>
        /// RCPA更新に関するすべてのパラメータを無効化する
        /// </summary>
        public void InvalidateRcpaValues()
        {
            if (this.RcpaEnableCamera.m_valid)
            {
                this.RcpaEnableCamera = this.RcpaEnableCamera.Valid(false);
            }
            if (this.RcpaEnablePanel.m_valid)
            {
                this.RcpaEnablePanel = this.RcpaEnablePanel.Valid(false);
            }
            if (this.RcpaAssign.m_valid)
            {
                this.RcpaAssign = this.RcpaAssign.Valid(false);
            }
        }

        /// <summary>
        /// CCUA更新に関するすべてのパラメータを無効化する
        /// </summary>
        public void InvalidateCcuaValues()
        {
            if (this.RcpaEnableCamera.m_valid)
            {
                this.RcpaEnableCamera = this.RcpaEnableCamera.Valid(false);
            }
            if (this.CcuaEnableCcu.m_valid)
            {
                this.CcuaEnableCcu = this.CcuaEnableCcu.Valid(false);
            }
            if (this.CcuaAssign.m_valid)
            {
                this.CcuaAssign = this.CcuaAssign.Valid(false);
            }
        }
        #endregion

        #region Matrix関係
        private MultiFormatValue[] GetRssStatusNameByRssType(ReturnSettingStatusType type)
        {
            List<MultiFormatValue> list = new List<MultiFormatValue>();
            int status_num = GetNumOfRssStatus(type);
            for (int status = 0; status < status_num; status++)
            {
                string status_name = GetRssStatusName(type, status);
                list.Add(new MultiFormatValue()
                {
                    m_num = status,
                    m_name = GetRssStatusName(type, status),
                    m_permission = GetRssStatusPermission(type, status)
                });
            }
            if (list.Count <= 0)
            {
                return null;
            }
            return list.ToArray();
        }

        private void UpdateRssStat(int cam_no)
        {
            int rss_stat = -1;
            string rss_name = string.Empty;
            MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // H3-12G:RSS3-12G以降のRSSはコールバックで設定されるのでここでは何もしない
            if (this.CnaValueArray[cam_no].ReturnSettingVersion.m_valid == false)
            {
                rss_stat = GetRssStatus(ReturnSettingStatusType.RSS_RETURN1);
                rss_name = GetRssStatusName(ReturnSettingStatusType.RSS_RETURN1, rss_stat);
                permission = GetRssStatusPermission(ReturnSettingStatusType.RSS_RETURN1, rss_stat);
                if (string.IsNullOrEmpty(rss_name) == false)
                {
                    var tmp = this.CnaValueArray[cam_no].MatrixSelectStat1;
                    tmp.m_value.m_num = rss_stat;
                    tmp.m_value.m_name = rss_name;
                    tmp.m_value.m_permission = permission;
                    tmp.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat1 = tmp;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat1 = this.CnaValueArray[cam_no].MatrixSelectStat1.Valid(false);
                }

                rss_stat = GetRssStatus(ReturnSettingStatusType.RSS_RETURN2);
                rss_name = GetRssStatusName(ReturnSettingStatusType.RSS_RETURN2, rss_stat);
                permission = GetRssStatusPermission(ReturnSettingStatusType.RSS_RETURN2, rss_stat);
                if (string.IsNullOrEmpty(rss_name) == false)
                {
                    var tmp = this.CnaValueArray[cam_no].MatrixSelectStat2;
                    tmp.m_value.m_num = rss_stat;
                    tmp.m_value.m_name = rss_name;
                    tmp.m_value.m_permission = permission;
                    tmp.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat2 = tmp;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat2 = this.CnaValueArray[cam_no].MatrixSelectStat2.Valid(false);
                }

                rss_stat = GetRssStatus(ReturnSettingStatusType.RSS_RETURN3);
                rss_name = GetRssStatusName(ReturnSettingStatusType.RSS_RETURN3, rss_stat);
                permission = GetRssStatusPermission(ReturnSettingStatusType.RSS_RETURN3, rss_stat);
                if (string.IsNullOrEmpty(rss_name) == false)
                {
                    var tmp = this.CnaValueArray[cam_no].MatrixSelectStat3;
                    tmp.m_value.m_num = rss_stat;
                    tmp.m_value.m_name = rss_name;
                    tmp.m_value.m_permission = permission;
                    tmp.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat3 = tmp;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat3 = this.CnaValueArray[cam_no].MatrixSelectStat3.Valid(false);
                }

                rss_stat = GetRssStatus(ReturnSettingStatusType.RSS_RETURN4);
                rss_name = GetRssStatusName(ReturnSettingStatusType.RSS_RETURN4, rss_stat);
                permission = GetRssStatusPermission(ReturnSettingStatusType.RSS_RETURN4, rss_stat);
                if (string.IsNullOrEmpty(rss_name) == false)
                {
                    var tmp = this.CnaValueArray[cam_no].MatrixSelectStat4;
                    tmp.m_value.m_num = rss_stat;
                    tmp.m_value.m_name = rss_name;
                    tmp.m_value.m_permission = permission;
                    tmp.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat4 = tmp;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat4 = this.CnaValueArray[cam_no].MatrixSelectStat4.Valid(false);
                }
            }
        }

        private void UpdateRssSrc(int cam_no)
        {
            MultiFormatValue[] ym_list = null;
            // H3-12G:RSS3-12G以降のRSSはコールバックで設定されるのでここでは何もしない
            if (this.CnaValueArray[cam_no].ReturnSettingVersion.m_valid == false)
            {
                ym_list = this.GetRssStatusNameByRssType(ReturnSettingStatusType.RSS_RETURN1);
                if (ym_list != null)
                {
                    var tmp1 = this.CnaValueArray[cam_no].MatrixSelectSrc1;
                    tmp1.m_value = ym_list;
                    tmp1.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc1 = tmp1;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc1 = this.CnaValueArray[cam_no].MatrixSelectSrc1.Valid(false);
                }

                ym_list = this.GetRssStatusNameByRssType(ReturnSettingStatusType.RSS_RETURN2);
                if (ym_list != null)
                {
                    var tmp2 = this.CnaValueArray[cam_no].MatrixSelectSrc2;
                    tmp2.m_value = ym_list;
                    tmp2.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc2 = tmp2;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc2 = this.CnaValueArray[cam_no].MatrixSelectSrc2.Valid(false);
                }

                ym_list = this.GetRssStatusNameByRssType(ReturnSettingStatusType.RSS_RETURN3);
                if (ym_list != null)
                {
                    var tmp3 = this.CnaValueArray[cam_no].MatrixSelectSrc3;
                    tmp3.m_value = ym_list;
                    tmp3.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc3 = tmp3;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc3 = this.CnaValueArray[cam_no].MatrixSelectSrc3.Valid(false);
                }

                ym_list = this.GetRssStatusNameByRssType(ReturnSettingStatusType.RSS_RETURN4);
                if (ym_list != null)
                {
                    var tmp4 = this.CnaValueArray[cam_no].MatrixSelectSrc4;
                    tmp4.m_value = ym_list;
                    tmp4.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc4 = tmp4;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc4 = this.CnaValueArray[cam_no].MatrixSelectSrc4.Valid(false);
                }
            }
        }
        #endregion
        #endregion
    }
}
