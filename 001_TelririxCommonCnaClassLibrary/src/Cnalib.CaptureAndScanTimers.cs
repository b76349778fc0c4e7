/*
 * Extends Cnalib with three kinds of work that share its state. Received command data is stored by
 * command group and address in ten CaptData tables: _CaptCallBackCnaProc feeds SetCaptData,
 * GetCaptData reads back only entries flagged as present, and ClearAllCaptData drops every flag.
 * Two System.Timers.Timer loops, one calling SendCcuMultiFormatSlotStatusReqCom and one calling
 * SendBpuMultiFormatSlotStatusReqCom, send one slot status request per 22 ms tick until the last
 * slot is done. The judge methods scan CnaValueArray to decide whether diagnosis or auto-setup
 * requests are still needed, and three counters cap the CCU, Chu and auto-setup answers at three
 * true results each. InvalidateAllOpticalLevels and two static thread wrappers complete the set.
 */
using System;
using System.Linq;
using System.Threading;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib:System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Same signature as _CaptCallBackCnaProc, so that method can be held in this delegate
        /// type.
        /// </summary>
        private delegate void CaptCallBackCnaProc(byte group, byte address, byte data0, byte data1, int cam_no);

        /// <summary>
        /// Forwards a received item to SetCaptData; cam_no is dropped, so data from any camera
        /// lands in the same tables, and the false returned for an unknown group is ignored, which
        /// discards that item.
        /// </summary>
        private void _CaptCallBackCnaProc(byte group, byte address, byte data0, byte data1, int cam_no)
        {
            //受信データをオブジェクト変数に更新する
            SetCaptData(group, address, data0, data1);
        }
      
        /// <summary>
        /// Marks every entry of all ten tables as absent without touching the stored bytes;
        /// GetCaptData checks only the flag, so old bytes are no longer returned.
        /// </summary>
        private void ClearAllCaptData()
        {
            ClearCaptData(m_chu_sw_data);
            ClearCaptData(m_chu_an_data);
            ClearCaptData(m_chu_an_ext_data);
            ClearCaptData(m_chu_an_trim_data);
            ClearCaptData(m_ccu_sw_data);
            ClearCaptData(m_ccu_an_data);
            ClearCaptData(m_ccu_an_ext_data);
            ClearCaptData(m_ccu_an_trim_data);
            ClearCaptData(m_cnu_sw_data);
            ClearCaptData(m_cnu_an_data);
        }

        /// <summary>
        /// Count() is the LINQ extension, which on an array gives its length; a null table throws
        /// ArgumentNullException.
        /// </summary>
        private void ClearCaptData(CaptData[] data)
        {
            for (int i = 0; i < data.Count(); i++)
            {
                data[i].m_exist = false;
            }
        }
      
        /// <summary>
        /// Stores one received item in the table chosen by group, at index address. The three
        /// switch groups keep only data0 and ignore data1; the other seven groups keep both. For
        /// example group CHU_ANALOG_ABS, address 5, data0 18, data1 52 marks m_chu_an_data[5]
        /// present and holding 18 and 52. An address at or beyond the table's length throws
        /// IndexOutOfRangeException, and an unknown group returns false with nothing stored. A
        /// later item for the same group and address overwrites the earlier one.
        /// </summary>
        private bool SetCaptData(byte group, byte address, byte data0, byte data1)
        {
            switch (group)
            {
                case (byte)CommandGroups.CHU_SWITCH_ABS:
                    {
                        m_chu_sw_data[address].m_exist = true;
                        m_chu_sw_data[address].m_data0 = data0;
                        return true;
                    }
                case (byte)CommandGroups.CHU_ANALOG_ABS:
                    {
                        m_chu_an_data[address].m_exist = true;
                        m_chu_an_data[address].m_data0 = data0;
                        m_chu_an_data[address].m_data1 = data1;
                        return true;
                    }
                case (byte)CommandGroups.CHU_ANALOG_TRIMMING_ABS:
                    {
                        m_chu_an_trim_data[address].m_exist = true;
                        m_chu_an_trim_data[address].m_data0 = data0;
                        m_chu_an_trim_data[address].m_data1 = data1;
                        return true;
                    }
                case (byte)CommandGroups.CHU_EXT_ANALOG_ABS:
                    {
                        m_chu_an_ext_data[address].m_exist = true;
                        m_chu_an_ext_data[address].m_data0 = data0;
                        m_chu_an_ext_data[address].m_data1 = data1;
                        return true;
                    }
                case (byte)CommandGroups.CCU_SWITCH_ABS:
                    {
                        m_ccu_sw_data[address].m_exist = true;
                        m_ccu_sw_data[address].m_data0 = data0;
                        return true;
                    }
                case (byte)CommandGroups.CCU_ANALOG_ABS:
                    {
                        m_ccu_an_data[address].m_exist = true;
                        m_ccu_an_data[address].m_data0 = data0;
                        m_ccu_an_data[address].m_data1 = data1;
                        return true;
                    }
                case (byte)CommandGroups.CCU_ANALOG_TRIMMING_ABS:
                    {
                        m_ccu_an_trim_data[address].m_exist = true;
                        m_ccu_an_trim_data[address].m_data0 = data0;
                        m_ccu_an_trim_data[address].m_data1 = data1;
                        return true;
                    }
                case (byte)CommandGroups.CCU_EXT_ANALOG_ABS:
                    {
                        m_ccu_an_ext_data[address].m_exist = true;
                        m_ccu_an_ext_data[address].m_data0 = data0;
                        m_ccu_an_ext_data[address].m_data1 = data1;
                        return true;
                    }
                case (byte)CommandGroups.CNU_SWITCH_ABS:
                    {
                        m_cnu_sw_data[address].m_exist = true;
                        m_cnu_sw_data[address].m_data0 = data0;
                        return true;
                    }
                case (byte)CommandGroups.CNU_ANALOG_ABS:
                    {
                        m_cnu_an_data[address].m_exist = true;
                        m_cnu_an_data[address].m_data0 = data0;
                        m_cnu_an_data[address].m_data1 = data1;
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Reads back what SetCaptData stored for the same group and address. The return value is
        /// the entry's present flag; only when it is true are data0 and, outside the three switch
        /// groups, data1 overwritten, so on false the caller's variables keep whatever they held.
        /// Switch groups never write data1. An unknown group returns false and writes nothing, and
        /// an out-of-range address throws IndexOutOfRangeException as in SetCaptData.
        /// </summary>
        public bool GetCaptData(byte group, byte address, ref byte data0, ref byte data1)
        {
            switch (group)
            {
                case (byte)CommandGroups.CHU_SWITCH_ABS:
                    {
                        if (m_chu_sw_data[address].m_exist)
                        {
                            data0 = m_chu_sw_data[address].m_data0;
                        }
                        return m_chu_sw_data[address].m_exist;
                    }
                case (byte)CommandGroups.CHU_ANALOG_ABS:
                    {
                        if (m_chu_an_data[address].m_exist)
                        {
                            data0 = m_chu_an_data[address].m_data0;
                            data1 = m_chu_an_data[address].m_data1;
                        }
                        return m_chu_an_data[address].m_exist;
                    }
                case (byte)CommandGroups.CHU_ANALOG_TRIMMING_ABS:
                    {
                        if (m_chu_an_trim_data[address].m_exist)
                        {
                            data0 = m_chu_an_trim_data[address].m_data0;
                            data1 = m_chu_an_trim_data[address].m_data1;
                        }
                        return m_chu_an_trim_data[address].m_exist;
                    }
                case (byte)CommandGroups.CHU_EXT_ANALOG_ABS:
                    {
                        if (m_chu_an_ext_data[address].m_exist)
                        {
                            data0 = m_chu_an_ext_data[address].m_data0;
                            data1 = m_chu_an_ext_data[address].m_data1;
                        }
                        return m_chu_an_ext_data[address].m_exist;
                    }
                case (byte)CommandGroups.CCU_SWITCH_ABS:
                    {
                        if (m_ccu_sw_data[address].m_exist)
                        {
                            data0 = m_ccu_sw_data[address].m_data0;
                        }
                        return m_ccu_sw_data[address].m_exist;
                    }
                case (byte)CommandGroups.CCU_ANALOG_ABS:
                    {
                        if (m_ccu_an_data[address].m_exist)
                        {
                            data0 = m_ccu_an_data[address].m_data0;
                            data1 = m_ccu_an_data[address].m_data1;
                        }
                        return m_ccu_an_data[address].m_exist;
                    }
                case (byte)CommandGroups.CCU_ANALOG_TRIMMING_ABS:
                    {
                        if (m_ccu_an_trim_data[address].m_exist)
                        {
                            data0 = m_ccu_an_trim_data[address].m_data0;
                            data1 = m_ccu_an_trim_data[address].m_data1;
                        }
                        return m_ccu_an_trim_data[address].m_exist;
                    }
                case (byte)CommandGroups.CCU_EXT_ANALOG_ABS:
                    {
                        if (m_ccu_an_ext_data[address].m_exist)
                        {
                            data0 = m_ccu_an_ext_data[address].m_data0;
                            data1 = m_ccu_an_ext_data[address].m_data1;
                        }
                        return m_ccu_an_ext_data[address].m_exist;
                    }
                case (byte)CommandGroups.CNU_SWITCH_ABS:
                    {
                        if (m_cnu_sw_data[address].m_exist)
                        {
                            data0 = m_cnu_sw_data[address].m_data0;
                        }
                        return m_cnu_sw_data[address].m_exist;
                    }
                case (byte)CommandGroups.CNU_ANALOG_ABS:
                    {
                        if (m_cnu_an_data[address].m_exist)
                        {
                            data0 = m_cnu_an_data[address].m_data0;
                            data1 = m_cnu_an_data[address].m_data1;
                        }
                        return m_cnu_an_data[address].m_exist;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// ファイル転送ステータスの列挙型
        /// </summary>
        public enum FileTransStatus : int
        {
            /// <summary>
            /// 通常状態
            /// </summary>
            FTS_IDLE = 0,

            /// <summary>
            /// リクエスト発行
            /// </summary>
            FTS_REQUEST_SEND = 1,

            /// <summary>
            /// 送信開始
            /// </summary>
            FTS_SENDING = 2,

            /// <summary>
            /// データ送信完了
            /// </summary>
            FTS_SENT = 3,

            /// <summary>
            /// 送信応答待ち
            /// </summary>
            FTS_WAIT_ANSWER = 4,

            /// <summary>
            /// 送信成功
            /// </summary>
            FTS_SUCCEEDED_SEND = 5,

            /// <summary>
            /// 送信失敗
            /// </summary>
            FTS_FAILED_SEND = 6,

            /// <summary>
            /// リクエスト発行
            /// </summary>
            FTS_REQUEST_RECEIVE = 7,

            /// <summary>
            /// 受信待ち
            /// </summary>
            FTS_WAIT_RECEIVE = 8,

            /// <summary>
            /// 受信開始
            /// </summary>
            FTS_RECEIVING = 9,

            /// <summary>
            /// 再受信要求
            /// </summary>
            FTS_WAIT_RE_RECEIVE = 10,

            /// <summary>
            /// 受信完了
            /// </summary>
            FTS_RECEIVED = 11,

            /// <summary>
            /// 受信失敗
            /// </summary>
            FTS_FAILED_RECEIVE = 12,

            /// <summary>
            /// 受信データ取得完了
            /// </summary>
            FTS_DATA_RED = 13,

            /// <summary>
            /// リクエスト発行
            /// </summary>
            FTS_REQUEST_CNU_SEND = 14,

            /// <summary>
            /// リクエスト発行
            /// </summary>
            FTS_REQUEST_CNU_RECEIVE = 15,

            /// <summary>
            /// 待ち状態
            /// </summary>
            FTS_WAIT_CNU = 16,

            /// <summary>
            /// 成功
            /// </summary>
            FTS_SUCCEEDED_CNU = 17,

            /// <summary>
            /// 失敗
            /// </summary>
            FTS_FAILED_CNU = 18
        }
        private delegate void UpdateCallBackCnaProc(int hint, int wparam, int lparam);

        //
        //----------------------------------------------
        // 全光量データを無効にする（初期表示時）
        //----------------------------------------------
        public void InvalidateAllOpticalLevels()
        {
            // Marks eight optical and reflection level values invalid on each non-null CnaValue,
            // leaving their stored numbers in place, so wrappers whose ToString checks the flag
            // then print an empty string. Each Valid result is assigned back: for the struct
            // wrappers such as CnaIntValue, Valid changes the instance it is called on and returns
            // a copy, and a value read through a property is itself a copy.
            foreach (CnaValue cnaValue in m_cnaValueArray)
            {
                if (cnaValue != null)
                {
                    cnaValue.CcuOpticalLevel = cnaValue.CcuOpticalLevel.Valid(false);
                    cnaValue.ChuOpticalLevel = cnaValue.ChuOpticalLevel.Valid(false);
                    cnaValue.BpuSentOpticalLevel = cnaValue.BpuSentOpticalLevel.Valid(false);
                    cnaValue.BpuRcvOpticalLevel = cnaValue.BpuRcvOpticalLevel.Valid(false);
                    cnaValue.CcuReflectionLevel = cnaValue.CcuReflectionLevel.Valid(false);
                    cnaValue.ChuReflectionLevel = cnaValue.ChuReflectionLevel.Valid(false);
                    cnaValue.BpuCcuReflectionLevel = cnaValue.BpuCcuReflectionLevel.Valid(false);
                    cnaValue.BpuChuReflectionLevel = cnaValue.BpuChuReflectionLevel.Valid(false);
                }
            }
        }
        //
        //---------------------------------------
        // ファイル転送を行う
        //---------------------------------------
        
        static void _t_file_trans()
        {
            // Parameterless static wrapper that calls t_file_trans with IntPtr.Zero; its void,
            // no-argument form matches ThreadStart.
            t_file_trans(IntPtr.Zero);
        }

        //---------------------------------------
        // テキストデータ送信を行う
        //---------------------------------------
        
        static void _t_sendTextData()
        {
            // Parameterless static wrapper that calls t_sendTextData with IntPtr.Zero, in the same
            // ThreadStart-compatible form.
            t_sendTextData(IntPtr.Zero);
        }//'_t_sendTextData

        //
        //----------------------------------------------
        // UIデータ用タイマー(22ms)
        // やり取りに連動するのでTimerは一定となる
        //----------------------------------------------
        public void StopMultiFormatSlotScanTimer()
        {
            // Does nothing if StartMultiFormatSlotScanTimer has never created the timer.
            if (m_multiFormatSlotScanTimer != null)
            {
                m_multiFormatSlotScanTimer.Stop();
            }
        }

        /// <summary>
        /// Restarts the slot scan from MFN_OUTPUT1_STATUS. The timer is created and the handler
        /// attached only once, so repeated starts do not add a second Elapsed handler. Stopping
        /// first cancels any scan in progress; if CameraNo is invalid or negative, the timer is
        /// left stopped and no scan runs.
        /// </summary>
        public void StartMultiFormatSlotScanTimer()
        {
            if (m_multiFormatSlotScanTimer == null)
            {
                m_multiFormatSlotScanTimer = new System.Timers.Timer();
                m_multiFormatSlotScanTimer.Elapsed += MultiFormatSlotScanTimer_Elapsed;
                // イベントの間隔。単位はミリ秒。１秒の場合、１０００を設定する。
                m_multiFormatSlotScanTimer.Interval = 22.0;
            }
            StopMultiFormatSlotScanTimer();
            // 有効値で且つ０以上を通知する
            if ((CameraNo.m_valid) && (CameraNo.m_value >= 0))
            {
                // Reset before Start so the first tick requests the first slot even after an
                // earlier scan ended at its last slot.
                m_multiFormatSlotScanType = MultiFormatNewStatusType.MFN_OUTPUT1_STATUS;
                m_multiFormatSlotScanTimer.Start();
            }
        }

        // 経過処理
        private void MultiFormatSlotScanTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Sends the request for the current slot and schedules the next tick. The slot
            // advances by one only when SendCcuMultiFormatSlotStatusReqCom returns true; on false
            // the same slot is retried 22 ms later. For example, from MFN_OUTPUT1_STATUS a
            // successful send moves to the next value, stores it and restarts the timer. When the
            // advance reaches NUM_OF_MFN_STATUS the timer stays stopped and
            // m_multiFormatSlotScanType keeps the last slot sent. Each integer value in between is
            // requested in turn, whether the enum names it or not.
            System.Timers.Timer timer = sender as System.Timers.Timer;
            // Stopping here keeps ticks from overlapping while the request is sent; with the
            // default AutoReset the timer would otherwise keep firing every 22 ms on thread-pool
            // threads.
            timer.Stop();
            MultiFormatNewStatusType lastTrans = m_multiFormatSlotScanType;
            if (SendCcuMultiFormatSlotStatusReqCom(lastTrans))
            {
                lastTrans = lastTrans + 1;
            }
            // 通信未なら何も行わない
            if (lastTrans == MultiFormatNewStatusType.NUM_OF_MFN_STATUS)
            {
                // 最終スロットだ
            }
            else
            {
                // Stored only when the scan continues, so the next tick resends a failed slot or
                // sends the following one.
                m_multiFormatSlotScanType = lastTrans;
                timer.Start();
            }
        }

        /// <summary>
        /// Does nothing if StartBpuMultiFormatSlotScanTimer has never created the timer.
        /// </summary>
        public void StopBpuMultiFormatSlotScanTimer()
        {
            if (m_bpuMultiFormatSlotScanTimer != null)
            {
                m_bpuMultiFormatSlotScanTimer.Stop();
            }
        }

        /// <summary>
        /// Same pattern as StartMultiFormatSlotScanTimer with its own timer and scan state,
        /// starting from MF2_OUTPUT1_STATUS; the two scans run independently and can be active at
        /// the same time.
        /// </summary>
        public void StartBpuMultiFormatSlotScanTimer()
        {
            if (m_bpuMultiFormatSlotScanTimer == null)
            {
                m_bpuMultiFormatSlotScanTimer = new System.Timers.Timer();
                m_bpuMultiFormatSlotScanTimer.Elapsed += BpuMultiFormatSlotScanTimer_Elapsed;
                // イベントの間隔。単位はミリ秒。１秒の場合、１０００を設定する。
                m_bpuMultiFormatSlotScanTimer.Interval = 22.0;
            }
            StopBpuMultiFormatSlotScanTimer();
            // 有効値で且つ０以上を通知する
            if ((CameraNo.m_valid) && (CameraNo.m_value >= 0))
            {
                m_bpuMultiFormatSlotScanType = MultiFormat2StatusType.MF2_OUTPUT1_STATUS;
                m_bpuMultiFormatSlotScanTimer.Start();
            }
        }

        // 経過処理
        private void BpuMultiFormatSlotScanTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Same stepping as MultiFormatSlotScanTimer_Elapsed but with
            // SendBpuMultiFormatSlotStatusReqCom: advance one slot on success, retry the same slot
            // on failure, and stop once NUM_OF_MF2_STATUS is reached.
            System.Timers.Timer timer = sender as System.Timers.Timer;
            timer.Stop();
            MultiFormat2StatusType lastTrans = m_bpuMultiFormatSlotScanType;
            if (SendBpuMultiFormatSlotStatusReqCom(lastTrans))
            {
                lastTrans = lastTrans + 1;
            }
            // 通信未なら何も行わない
            if (lastTrans == MultiFormat2StatusType.NUM_OF_MF2_STATUS)
            {
                // 最終スロットだ
            }
            else
            {
                m_bpuMultiFormatSlotScanType = lastTrans;
                timer.Start();
            }
        }
        #region "診断要求判定"
        /// <summary>
        /// Ccu診断要求を行うかどうか判断する
        /// </summary>
        /// <returns>True 診断要求有り / False 診断要求無し</returns>
        public bool CcuDiagRequestJudge()
        {
            // Returns true when some connected camera still lacks a valid value it needs, within
            // three retries. The loop runs from 0 to CameraCount inclusive without null checks, so
            // CnaValueArray must hold CameraCount + 1 non-null entries.
            bool diagRequest = false;
            for (int i = 0; i <= CameraCount; i++)
            {
                // For a connected camera: when CcuFiber is valid and true, CcuCableLedStatusSdi
                // must be valid; when valid and false, CcuCableLedStatusRx must be valid; when
                // CcuFiber is invalid, CcuDiagnosisStatus must be valid. The first camera failing
                // its test sets the request and ends the scan, and disconnected cameras never
                // trigger one.
                if (!CnaValueArray[i].Connect)
                {
                    continue;
                }

                // 光回線時
                if ((CnaValueArray[i].CcuFiber.m_valid))
                {
                    // 光回線時
                    if ((CnaValueArray[i].CcuFiber.m_value == true))
                    {
                        // CCU診断のステータス要求に対する応答があるなら次の処理へ
                        if ((CnaValueArray[i].CcuCableLedStatusSdi.m_valid))
                        {
                            // CCU診断通信チェック
                            continue;
                        }

                        // 処理を中断
                        diagRequest = true;
                        break;
                    }
                    else
                    {
                        // 2芯光回線＆光C光回線
                        if ((CnaValueArray[i].CcuCableLedStatusRx.m_valid))
                        {
                            // CCU診断通信チェック
                            continue;
                        }

                        // 処理を中断
                        diagRequest = true;
                        break;
                    }
                }

                // 光回線でないなら即CCU診断上限確認を行う
                if (!(CnaValueArray[i].CcuDiagnosisStatus.m_valid))
                {
                    // Reached only when CcuFiber is invalid, since both branches above end in
                    // continue or break.
                    diagRequest = true;
                    break;
                }
            }

            // CCU診断要求必要か？
            if (diagRequest)
            {
                //　リトライ回数の確認
                if (m_ccu_diag_retry_count < 3)
                {
                    // 3回以内なら再度要求
                    m_ccu_diag_retry_count += 1;
                }
                else
                {
                    // 3回超えたので、診断要求止め通常通信を行う
                    diagRequest = false;
                }
            }
            // A needed request is granted only while m_ccu_diag_retry_count is below 3, and each
            // grant adds one: from 0, the first three calls needing a request return true and
            // leave the counter at 3, and every later one returns false. These methods only ever
            // raise the counter.
            return diagRequest;
        }//'CcuDiagRequest
        
        /// <summary>
        /// Chu診断要求を行うかどうか判断する
        /// </summary>
        /// <returns>True 診断要求有り / False 診断要求無し</returns>
        public bool ChuDiagRequestJudge()
        {
            // Returns true when some camera with ChuExist has neither ChuCableDiagnosisStatus nor
            // ChuCableLedStatusCamLevel valid; either one being valid is enough. Unlike the CCU
            // judge it does not look at Connect. The loop again covers indices 0 to CameraCount
            // inclusive, and m_chu_diag_retry_count limits true results to three in the same way.
            bool diagRequest = false;
            for (int i = 0; i <= CameraCount; i++)
            {
                if (CnaValueArray[i].ChuExist)
                {
                    if ((!CnaValueArray[i].ChuCableDiagnosisStatus.m_valid) && (!CnaValueArray[i].ChuCableLedStatusCamLevel.m_valid))
                    {
                        diagRequest = true;
                        break;
                    }
                }
            }
            // Chu診断要求必要か？
            if (diagRequest)
            {
                //　リトライ回数の確認
                if (m_chu_diag_retry_count < 3)
                {
                    // 3回以内なら再度要求
                    m_chu_diag_retry_count += 1;
                }
                else
                {
                    // 3回超えたので、診断要求止め通常通信を行う
                    diagRequest = false;
                }
            }
            return diagRequest;
        }//'ChuDiagRequest

        /// <summary>
        /// Bpu診断要求を行うかどうか判断する
        /// </summary>
        /// <returns>True 診断要求有り / False 診断要求無し</returns>
        public bool BpuDiagRequestJudge()
        {
            // Returns true as soon as any camera from 0 to CameraCount has BPUConnect set; it
            // keeps no retry counter and checks no received status, so it answers true on every
            // call while that holds.
            bool diagRequest = false;
            for (int i = 0; i <= CameraCount; i++)
            {
                if (CnaValueArray[i].BPUConnect)
                {
                    diagRequest = true;
                    break;
                }
            }
            return diagRequest;
        }//'BpuDiagRequest
        #endregion
        #region "オートセットアップ"
        /// <summary>
        /// オートセットアップ要求を行うかどうか判断する
        /// </summary>
        /// <returns>True オートセットアップ要求有り / False オートセットアップ要求無し</returns>
        public bool AutoSetupRequestJudge()
        {
            // Chuが存在するカメラが１つでもあるならば
            //   かつ
            // リファレンスファイルが仮想メモリに格納されていない場合には
            //   リファレンスファイルを要求する
            //
            bool autoSetupRequest = false;
            // Requests when a camera with ChuExist has no valid ReferenceStore, stopping at the
            // first such camera; m_auto_setup_retry_count caps the true results at three exactly
            // as in the diagnosis judges. Example: with CameraCount 1, camera 1 lacking a valid
            // ReferenceStore and the counter at 2, the call returns true and the counter becomes
            // 3; the next such call returns false.
            for (int i = 0; i <= CameraCount; i++)
            {
                if (CnaValueArray[i].ChuExist)
                {
                    if (!CnaValueArray[i].ReferenceStore.m_valid)
                    {
                        autoSetupRequest = true;
                        break;
                    }
                }
            }
            // AutoSetup要求必要か？
            if (autoSetupRequest)
            {
                //　リトライ回数の確認
                if (m_auto_setup_retry_count < 3)
                {
                    // 3回以内なら再度要求
                    m_auto_setup_retry_count += 1;
                }
                else
                {
                    // 3回超えたので、要求止め
                    autoSetupRequest = false;
                }
            }
            return autoSetupRequest;
        }//'AutoSetupRequest
        #endregion
    }
}
