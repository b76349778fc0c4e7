/*
 * Builds, loads and saves a snap file made of a 64-character comment, a CameraFileHeader, and a
 * list of 4-byte SnapData commands kept in the inherited m_data. The header's m_dataLen holds the
 * byte length of that list. InitHeader creates the header, ReadFromFile fills comment, header and
 * commands from a stream while merging repeated group/address pairs, and WriteToFile writes them
 * back in the same order. ReadFromTable rebuilds m_data from a CnaValue table: on/off and selector
 * settings become masked-switch commands, and level settings become 16-bit analog commands.
 * Because ReadFromTable writes m_header.m_dataLen, a header must exist before it is called.
 */
using Telririx.Common.CnaClassLibrary;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Telririx.Common.CameraFile
{
    /// <summary>
    /// クリエイティブファイル用クラス
    /// </summary>
    public class SnapFile : SnapCommand
    {
        #region 列挙子

        public enum BuffSize : int
        {
            /// <summary>
            /// Fixed comment width shared by read and write. InitHeader compares against a literal
            /// 64 that must stay equal to it.
            /// </summary>
            CommentLen              = 64,   
        }
        #endregion

            /// <summary>
            /// Null until InitHeader stores a comment or ReadFromFile runs. WriteToFile calls
            /// PadRight on it, so it must be set before writing.
            /// </summary>
            public string m_comment;     // ヘッダコメント
            /// <summary>
            /// Replaced on each InitHeader and ReadFromFile call. ReadFromFile and ReadFromTable
            /// both rewrite its m_dataLen to four bytes per command.
            /// </summary>
            public CameraFileHeader m_header;         // ヘッダ

            #region プロパティ
            public string FilePath { get; set; }

            /// <summary>
            /// ファイルが変更されたかどうか
            /// 書き込んだときにリセットされ、カメラファイルの変更にともなってセットされる。
            /// </summary>
            public bool IsDirty { get; set; }

            /// <summary>
            /// カメラファイル転送を中断したかどうか
            /// </summary>
            public bool IsInterrupt { get; set; }
            #endregion

        /// <summary>
        /// 生成時、プロパティの初期化
        /// </summary>
        public SnapFile()
        {
            // Both flags start false. IsDirty is cleared again after every successful read or
            // write.
            this.IsDirty = false;
            this.IsInterrupt = false;
        }

        /// <summary>
        /// カメラファイルクリエイトファイルのヘッダを初期化する
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <param name="file_no">ファイル番号</param>
        public virtual void InitHeader(byte cam_no, byte file_no)
        {
            // ファイルのヘッダを作る
            m_header = new CameraFileHeader();
            // Clear runs before the assignments so any header field not set below starts from its
            // reset state rather than from an earlier file's value.
            m_header.Clear();                     // ヘッダの初期化
            m_header.m_fileCode = "CAM";            // カメラファイル
            m_header.m_fileVer = "1.0";            // バージョン１．０
            m_header.m_headerLen = 128;            // ヘッダ長
            m_header.m_fileType = 185;            // カメラファイル
            m_header.m_fileNo = file_no;            // ファイル番号
            m_header.m_fileAttr = 0;            // 属性（ローカル）
            m_header.m_fileCount = 1;            // 1ファイル構成
            m_header.m_modelName = 32;            // モデル名

            // カメラ番号、チャンネル番号、CCU番号にはカメラ番号をセット
            m_header.m_camNo = cam_no;
            // The single cam_no argument fills the camera, CHU and CCU numbers alike, so cam_no 3
            // puts 3 in all three fields.
            m_header.m_chuNo = cam_no;
            m_header.m_ccuNo = cam_no;

            // 更新日時を設定
            m_header.SetUpdateDate(DateTime.Now);

            // 拡張モデルコード
            m_header.m_extModelCode = 0;

            // ヘッダコメントの作成
            //    Windows
            //    ファイル種別名
            //    yyyy/mm/dd hh:mm
            string comment = String.Format("Windows\r\n{0}\r\n{1:D4}/{2:D2}/{3:D2} {4:D2}:{5:D2}\r\n",
                                            m_header.GetCameraFileTypeName(),
                                            m_header.m_updataYear, m_header.m_updataMon, m_header.m_updataMDay,
                                            m_header.m_updataHour, m_header.m_updataMin);
            // The text is 29 characters plus the type name. With a 20-character name it is 49 long
            // and kept, while a name of 35 or more characters leaves m_comment unchanged.
            if (comment.Length < 64)
            {
                m_comment = comment;
            }
        }

        #region ファイルの読み書き(共通)
        /// <summary>
        /// カメラファイルの読み込み
        /// </summary>
        /// <param name="br">ストリーム</param>
        /// <returns></returns>
        public virtual bool ReadFromFile(BinaryReader br)
        {
            // Reads CommentLen characters. The trailing spaces that WriteToFile padded with stay
            // in the string.
            m_comment = new string(br.ReadChars((int)BuffSize.CommentLen));     // ヘッダコメントを読み込む

            m_header = new CameraFileHeader();
            // A bad header stops the read with m_comment already replaced but m_data still holding
            // the previous commands.
            if (!m_header.ReadFromFile(br))
                return false;

            var list = new List<SnapData>();

            // データ部を読み込む
            int cnt = (int)m_header.m_dataLen / 4;
            // The count is the data length divided by 4, rounding down. A length of 40 gives 10
            // records, and so does 42, whose two extra bytes are left unread.
            for (int i = 0; i < cnt; i++)
            {
                SnapData data = new SnapData();
                // Returning here discards the list, so m_data keeps its earlier contents after a
                // truncated record.
                if (!data.ReadFromFile(br))
                    return false;

                // Matches on group and address only. The two data bytes play no part in deciding a
                // duplicate.
                var f = list.FindIndex(scn => (scn.m_command[0] == data.m_command[0])
                                        && (scn.m_command[1] == data.m_command[1]));

                if (f >= 0)
                {
                    // A later record with the same key overwrites the earlier one in place.
                    // Records A, B, A' load as A', B, with A' at A's position.
                    list[f] = data;
                }
                else
                {
                    list.Add(data);
                }
            }

            m_data = list.ToArray();

            // Each element adds the length of its own array, which is 4 after a full read. In the
            // A, B, A' example m_dataLen drops from 12 to 8.
            int byteCnt = 0;
            foreach (SnapData elm in list)
            {
                byteCnt += elm.m_command.Length;
            }
            // 重複があった場合に変更された可能性
            m_header.m_dataLen = (uint)byteCnt;

            IsDirty = false;

            return true;
        }

        /// <summary>
        /// カメラファイルを指定したファイルに書き込む
        /// </summary>
        /// <param name="bw">ストリーム</param>
        /// <returns></returns>
        public virtual bool WriteToFile(BinaryWriter bw)
        {
            // ヘッダコメントを書き込む
            bw.Write(this.m_comment.PadRight((int)BuffSize.CommentLen).ToCharArray(),
                        0,
                        (int)BuffSize.CommentLen);

            // ヘッダを書き込む
            if (this.m_header != null)
            {
                // A missing header is skipped, so the output then holds the comment followed
                // directly by the commands.
                if (!this.m_header.WriteToFile(bw))
                    return false;
            }

            // データ部を書き込む
            if (m_data != null)
            {
                // Commands go out in m_data order. No count is written, so a reader relies on
                // m_header.m_dataLen to know how many follow.
                for (var i = 0; i < m_data.Count<SnapData>(); i++)
                {
                    if (!m_data[i].WriteToFile(bw))
                        return false;
                }
            }

            // Reached only when every part was written. An early false return leaves IsDirty as it
            // was.
            IsDirty = false;

            return true;
        }
        #endregion

        #region 変更される間值の読み書き
        /// <summary>
        /// テーブルからカメラファイルに書き出す
        /// </summary>
        /// <param name="cv">カメラ間値</param>
        public virtual void ReadFromTable(CnaValue cv)
        {
            // Collects commands in emission order. The finished list replaces m_data wholesale at
            // the end, so nothing from an earlier read or call survives.
            var list = new List<SnapData>();
            // buff carries the bit values and mask marks which bits this command sets. Each switch
            // section below resets both before use.
            byte buff = 0, mask = 0;

            #region 飽和度(FFS*IIDC)//0x49,0x12
                //int FFS_KnSatOn, int FFS_CcuSatOn, int FFS_ChuSatOn, int FFS_MonocolorOn,int FFS_UsrKnSatOn
                buff = mask = 0x00;

                // ニー飽和度連動
                if (cv.SaturationCcuSatOn.m_valid)
                {
                    // Bit 0 goes into buff only when the value is on, but into mask whenever the
                    // value is valid. A valid off is therefore still recorded as a cleared, masked
                    // bit.
                    if (cv.SaturationCcuSatOn.m_value) buff |= 0x01;      // ON
                    mask |= 0x01;
                }
                // モノカラー
                if (cv.MonocolorOn.m_valid)
                {
                    // Bit 2 follows the same pattern. With SaturationCcuSatOn valid and on and
                    // MonocolorOn valid and off, buff is 0x01 and mask 0x05.
                    if (cv.MonocolorOn.m_value) buff |= 0x04;      // ON
                    mask |= 0x04;
                }

                // When neither value is valid the mask stays zero and no command is added for this
                // address.
                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, buff, mask));
                }
            #endregion

            #region SDガンマ連動//0x49.0xc1
                //int SDGa_GammaOn, int SDGa_LumiChroOn, int SDGa_MasGamOn, int SDGa_ChrGamOn
                buff = mask = 0x00;

                // SDガンマ
                if (cv.SD_GammaOn.m_valid)
                {
                    // Only bit 4 is used here. Valid and on gives buff 0x10 with mask 0x10, while
                    // valid and off gives buff 0x00 with mask 0x10.
                    if (cv.SD_GammaOn.m_value) buff |= 0x10;      // ON
                    mask |= 0x10;
                }

                // An invalid SD_GammaOn leaves this address out of the file entirely.
                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, buff, mask));
                }
            #endregion

            #region SDマトリックス//0x49.0xc2
                //int SDMx_PresetMasterOn,   // SDマトリックスプリセット
                //    SDMx_UserMasterOn,     // SDマトリックスユーザー
                //    SDMx_DetailOn,     // ディテール連動
                buff = mask = 0x00;

                // Three independent flags share this byte, at bits 4, 5 and 6.
                if (cv.SD_PresetMatrixOn.m_valid)
                {
                    if (cv.SD_PresetMatrixOn.m_value) buff |= 0x10;    // ON
                    mask |= 0x10;
                }

                if (cv.SD_UserMatrixOn.m_valid)
                {
                    if (cv.SD_UserMatrixOn.m_value) buff |= 0x20;    // ON
                    mask |= 0x20;
                }

                if (cv.SD_DetailOn.m_valid)
                {
                    // With all three valid and only SD_DetailOn on, buff is 0x40 and mask 0x70.
                    if (cv.SD_DetailOn.m_value) buff |= 0x40;      // ON
                    mask |= 0x40;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, buff, mask));
                }
            #endregion

            #region SDマトリックス１(HD,SDの同時設定)0x49.0xc3
                //int SDMx_MasterOn,      // SDマトリックスマスター
                //    SDMx_DetailOn,     // ディテール連動

                buff = mask = 0x00;

                // Only bits 4 and 6 are used. Bit 5 is neither set nor masked, so it stays outside
                // this command.
                if (cv.SD_MatrixOn.m_valid)
                {
                    if (cv.SD_MatrixOn.m_value) buff |= 0x10;    // ON
                    mask |= 0x10;
                }

                if (cv.SD_MultiMatrixOn.m_valid)
                {
                    // SD_MultiMatrixOn valid and on with SD_MatrixOn invalid yields buff 0x40 and
                    // mask 0x40.
                    if (cv.SD_MultiMatrixOn.m_value) buff |= 0x40;      // ON
                    mask |= 0x40;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, buff, mask));
                }
            #endregion

            #region クロスカラー低減//0x49.0xcb
                // int CrosColorReduceOn
                buff = mask = 0x00;

                // A single flag on bit 5, sent under CCU_SW_SD_FUNCTION_07 only when
                // CrossColorReduceOn is valid.
                if (cv.CrossColorReduceOn.m_valid)
                {
                    if (cv.CrossColorReduceOn.m_value) buff |= 0x20;    // ON
                    mask |= 0x20;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, buff, mask));
                }
            #endregion

            #region 詳細設定//0x29.0x81
                // int SH_ShutterOn ,int SH_AECSOn ,int SH_SAEVSON,
                //     int GM_FlareOn ,int GM_GammaOn ,int GM_KneeOn ,int GM_AutoKneeOn,int GM_KneeSatOn
                buff = mask = 0x00;

                // シャッター
                if (cv.ShutterOn.m_valid)
                {
                    // This byte uses all eight bits, one flag each from ShutterOn at bit 0 up to
                    // KneeSatOn at bit 7. It is sent under the CHU group rather than the CCU one.
                    if (cv.ShutterOn.m_value) buff |= 0x01;        // ON
                    mask |= 0x01;
                }

                // AE連動シャッター
                if (cv.ShutterEcsOn.m_valid)
                {
                    // Bit 1. ShutterOn valid and on plus ShutterEcsOn valid and off gives buff
                    // 0x01 and mask 0x03.
                    if (cv.ShutterEcsOn.m_value) buff |= 0x02;       // ON
                    mask |= 0x02;
                }

                // S&EVS
                if (cv.ShutterSEvsOn.m_valid)
                {
                    if (cv.ShutterSEvsOn.m_value) buff |= 0x04;       // ON
                    mask |= 0x04;
                }

                // フレア
                if (cv.FlareOn.m_valid)
                {
                    if (cv.FlareOn.m_value) buff |= 0x08;            // ON
                    mask |= 0x08;
                }

                // ガンマ
                if (cv.GammaOn.m_valid)
                {
                    // Partial validity is allowed. With only GammaOn and KneeOn valid and both on,
                    // buff and mask are both 0x30 and the other six bits are left out.
                    if (cv.GammaOn.m_value) buff |= 0x10;            // ON
                    mask |= 0x10;
                }

                // ニーポイント
                if (cv.KneeOn.m_valid)
                {
                    if (cv.KneeOn.m_value) buff |= 0x20;             // ON
                    mask |= 0x20;
                }

                // オートニー
                if (cv.AutoKneeOn.m_valid)
                {
                    if (cv.AutoKneeOn.m_value) buff |= 0x40;             // ON
                    mask |= 0x40;
                }

                // ニー飽和度
                if (cv.KneeSatOn.m_valid)
                {
                    // KneeSatOn at 0x80 is the top bit. When every flag is valid the mask is 0xFF,
                    // and buff lists exactly the flags that are on.
                    if (cv.KneeSatOn.m_value) buff |= 0x80;             // ON
                    mask |= 0x80;
                }

                // Added once after all eight checks, so these flags travel together in one 4-byte
                // command.
                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, buff, mask));
                }
            #endregion

            #region 詳細設定２//0x29.0x82
                // int GM_KneeApOn, int GM_LimitOn, int GM_BlackOn, int GM_VsawOn,
                //     int MTX_PreMtrxOn ,int MTX_UsrMtrxOn ,int LV_LevelOn ,int LV_LevelDepOn

                buff = mask = 0x00;

                // ニーアパーチャ
                if (cv.DetailKneeApertureOn.m_valid)
                {
                    // A second full byte of flags under CHU_SW_FUNCTION_02, built the same way
                    // from bit 0 (DetailKneeApertureOn) to bit 7 (DetailLevelDepOn).
                    if(cv.DetailKneeApertureOn.m_value) buff |= 0x01;             // ON
                    mask |= 0x01;
                }

                // ホワイトクリップ
                if (cv.WhiteclipOn.m_valid)
                {
                    if (cv.WhiteclipOn.m_value) buff |= 0x02;             // ON
                    mask |= 0x02;
                }

                // ブラックガンマ
                if (cv.BlackgammaOn.m_valid)
                {
                    if (cv.BlackgammaOn.m_value) buff |= 0x04;             // ON
                    mask |= 0x04;
                }

                // VモードSAW
                if (cv.VModSawOn.m_valid)
                {
                    if (cv.VModSawOn.m_value) buff |= 0x08;             // ON
                    mask |= 0x08;
                }

                // マトリックスプリセットマトリックス
                if (cv.MatrixPresetMatrixOn.m_valid)
                {
                    // MatrixPresetMatrixOn and MatrixUserMatrixOn sit on adjacent bits 4 and 5.
                    // Both valid with only the user one on gives buff 0x20 and mask 0x30.
                    if (cv.MatrixPresetMatrixOn.m_value) buff |= 0x10;             // ON
                    mask |= 0x10;
                }

                // マトリックスユーザーマトリックス
                if (cv.MatrixUserMatrixOn.m_valid)
                {
                    if (cv.MatrixUserMatrixOn.m_value) buff |= 0x20;             // ON
                    mask |= 0x20;
                }

                // ディテール
                if (cv.DetailOn.m_valid)
                {
                    if (cv.DetailOn.m_value) buff |= 0x40;             // ON
                    mask |= 0x40;
                }

                // ディテールレベル係数
                if (cv.DetailLevelDepOn.m_valid)
                {
                    // Bit 7 as 0x80. Valid DetailOn and DetailLevelDepOn, both on, give buff 0xC0.
                    if (cv.DetailLevelDepOn.m_value) buff |= 0x80;            // ON
                    mask |= 0x80;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, buff, mask));
                }
            #endregion

            #region 詳細設定３//0x29.0x83
                //  int Mode_CloseOn,            // クローズモード
                //  int SkDi_SkinDetailOn,       // スキンディテール
                buff = mask = 0x00;

                // クローズモード
                if (cv.ModeCloseOn.m_valid)
                {
                    // Bits 2 and 5 are never set in this byte, so only bits 0, 1, 3, 4, 6 and 7
                    // can appear in buff or mask.
                    if (cv.ModeCloseOn.m_value) buff |= 0x01;            // ON
                    mask |= 0x01;
                }

                // スキンディテール
                if (cv.SkindetailSkinDetailOn.m_valid)
                {
                    if (cv.SkindetailSkinDetailOn.m_value) buff |= 0x02;            // ON
                    mask |= 0x02;
                }

                // オートアイリス
                if (cv.AutoIrisOn.m_valid)
                {
                    // AutoIrisOn uses bit 3 (0x08), skipping bit 2.
                    if (cv.AutoIrisOn.m_value) buff |= 0x08;            // ON
                    mask |= 0x08;
                }

                // マトリックスマトリックス
                if (cv.MatrixMatrixOn.m_valid)
                {
                    if (cv.MatrixMatrixOn.m_value) buff |= 0x10;            // ON
                    mask |= 0x10;
                }

                // マトリックスマルチマトリックス
                if (cv.MatrixMltMatrixOn.m_valid)
                {
                    // MatrixMltMatrixOn is bit 6. With MatrixMatrixOn also valid and on, buff
                    // reaches 0x50 and mask 0x50.
                    if (cv.MatrixMltMatrixOn.m_value) buff |= 0x40;            // ON
                    mask |= 0x40;
                }

                // ディテールファインディテール
                if (cv.DetailFineDetailOn.m_valid)
                {
                    if (cv.DetailFineDetailOn.m_value) buff |= 0x80;            // ON
                    mask |= 0x80;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, buff, mask));
                }
            #endregion

            #region 詳細設定４//0x29.0x84
                // int WB_ATWOn,        // ＡＷＢ
                // int CCS_SelOn,       // ＣＣセレクタ
                buff = mask = 0x00;

                // ＡＷＢ
                if (cv.WhiteATWOn.m_valid)
                {
                    // Only the two top bits are used, 0x40 here and 0x80 below.
                    if (cv.WhiteATWOn.m_value) buff |= 0x40;            // ON
                    mask |= 0x40;
                }

                // ＣＣセレクタ
                if (cv.CcsOn.m_valid)
                {
                    // With both flags valid and both on, buff and mask are both 0xC0. With only
                    // CcsOn valid and off, buff is 0x00 and mask 0x80.
                    if (cv.CcsOn.m_value) buff |= 0x80;            // ON
                    mask |= 0x80;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, buff, mask));
                }
            #endregion

            #region 詳細設定６//0x29.0x87
                //  int FLT_CtrlOn,      // ＭＤＦコントロール
                //  int Mode_VfpwOn,     // Ｖ－ＰＷ連動
                //  int FLT_5600kOn,     // ７０℃／５６００Ｋ絶対値
                //  int GM_UsrKneeMaxOn, // ユーザーニー最大値
                buff = mask = 0x00;

                // ＭＤＦコントロール
                if (cv.FilterCtrlOn.m_valid)
                {
                    // Bits 0, 1, 2 and 4 are used. Bit 3 is left out of both buff and mask.
                    if (cv.FilterCtrlOn.m_value) buff |= 0x01;           // ON
                    mask |= 0x01;
                }

                // Ｖ－ＰＷ連動
                if (cv.ModeVfpwOn.m_valid)
                {
                    if (cv.ModeVfpwOn.m_value) buff |= 0x02;            // ON
                    mask |= 0x02;
                }
                
                // ７０℃／５６００Ｋ絶対値
                if (cv.Filter5600KOn.m_valid)
                {
                    if (cv.Filter5600KOn.m_value) buff |= 0x04;            // ON
                    mask |= 0x04;
                }

                // ユーザーニー最大値
                if (cv.KneeMaxOn.m_valid)
                {
                    // KneeMaxOn valid and on with the other three invalid yields buff 0x10 and
                    // mask 0x10.
                    if (cv.KneeMaxOn.m_value) buff |= 0x10;            // ON
                    mask |= 0x10;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, buff, mask));
                }
            #endregion

            #region 詳細設定８//0x29.0x89 SLS
                //  int Shtr_AutoSlsOn,  // オート連動(SLS)
                buff = mask = 0x00;

                //  オート連動(SLS)
                if (cv.ShutterSlsOn.m_valid)
                {
                    // A single flag on bit 4 of CHU_SW_FUNCTION_06, added only when ShutterSlsOn
                    // is valid.
                    if (cv.ShutterSlsOn.m_value) buff |= 0x10;            // ON
                    mask |= 0x10;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, buff, mask));
                }
            #endregion

            #region 詳細設定９//0x29.0x8b
                // int BL_ActiveOn,     // アクティブブラック
                // int FLC_ColParOn     // カラーパレット補正
                buff = mask = 0x00;

                // アクティブブラック
                if (cv.LowkeysatOn.m_valid)
                {
                    // LowkeysatOn drives bit 0 and FlickerReductionOn drives bit 6 of the same
                    // byte.
                    if (cv.LowkeysatOn.m_value) buff |= 0x01;            // ON
                    mask |= 0x01;
                }

                // カラーパレット補正
                if (cv.FlickerReductionOn.m_valid)
                {
                    // Both valid with only the second on gives buff 0x40 and mask 0x41.
                    if (cv.FlickerReductionOn.m_value) buff |= 0x40;            // ON
                    mask |= 0x40;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, buff, mask));
                }
            #endregion

            #region 詳細設定１０//0x29.0x94
                // int SaCC_ChuSatOn    // ＣＣ単位飽和度連動
                buff = mask = 0x00;

                // ＣＣ単位飽和度連動
                if (cv.SaturationChuSatOn.m_valid)
                {
                    // Single-bit command. An invalid SaturationChuSatOn leaves CHU_SW_FUNCTION_08
                    // out.
                    if (cv.SaturationChuSatOn.m_value) buff |= 0x01;            // ON
                    mask |= 0x01;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, buff, mask));
                }
            #endregion

            #region 詳細設定１１:マトリックス適応 //0x29.0xa0
                // int IM_AdPmtrxOn,      // マトリックス適応
                buff = mask = 0x00;

                // マトリックス適応
                if (cv.MatrixAdaptiveMatrixOn.m_valid)
                {
                    // Only bit 7, sent under CHU_SW_MODE_SW_00.
                    if (cv.MatrixAdaptiveMatrixOn.m_value) buff |= 0x80;            // ON
                    mask |= 0x80;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_00, buff, mask));
                }
            #endregion

            #region 詳細設定１４//0x29.0xa3
                // int NS_Freq1000On  // 垂直方向のノイズサプレス
                buff = mask = 0x00;
                // 垂直方向のノイズサプレス
                if (cv.NsOn.m_valid)
                {
                    // Only bit 4, sent under CHU_SW_MODE_SW_03.
                    if (cv.NsOn.m_value) buff |= 0x10;            // ON
                    mask |= 0x10;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, buff, mask));
                }
            #endregion

            #region 詳細設定１５//0x29.0xa4
                // BC_1000On,           // 基準信号周波数１０００Ｈｚ
                buff = mask = 0x00;

                // [BC]基準信号周波数１０００Ｈｚ
                if (cv.BcfFreq1000)
                {
                    // BcfFreq1000 is a plain bool with no validity flag, so its value alone
                    // decides bit 0 of buff.
                    buff |= 0x01;            // ON
                }
                // The mask bit is set unconditionally, so the test below is always true and this
                // command is added on every call.
                mask |= 0x01;

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_04, buff, mask));
                }
            #endregion

            #region ニー補正ON/OFF//0x29.0x90
                // GM_SoftKneeOn,  // ニー補正
                buff = mask = 0x00;

                // ニー補正ON/OFF
                if (cv.SoftKneeOn.m_valid)
                {
                    // Bit 7 under CHU_SW_MODE_SW_05, added only when SoftKneeOn is valid.
                    if (cv.SoftKneeOn.m_value) buff |= 0x80;            // ON
                    mask |= 0x80;
                }

                if (mask != 0x00)
                {
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, buff, mask));
                }
            #endregion

            #region 基準信号PAL設定ON/OFF//0x29.0x85
                // BC_Pal,              // 基準信号ＰＡＬ
                // BC_HD,               // 基準信号ＨＤ
                // BC_EcsSEvsNew,
                // CC_ChuSatEna,        // ＣＣ単位飽和度有効
                buff = mask = 0x00;

                // 基準信号PAL設定ON/OFF
                if (cv.BcfPal)
                {
                    // BcfPal, BcfHd and BcfEcsSEvsNew are plain bools, so bits 0, 1 and 6 are
                    // masked on every call whatever their values.
                    buff |= 0x01;            // ON
                }
                mask |= 0x01;

                // [BC]基準信号ＨＤ
                if (cv.BcfHd)
                {
                    buff |= 0x02;            // ON
                }
                mask |= 0x02;

                if (cv.BcfEcsSEvsNew)
                {
                    buff |= 0x40;            // ON
                }
                mask |= 0x40;

                // Only bit 7 depends on a validity flag. With it invalid the mask is 0x43, and
                // with it valid the mask is 0xC3.
                if (cv.ChuSaturationEnable.m_valid)
                {
                    if(cv.ChuSaturationEnable.m_value) buff |= 0x80;            // ON
                    mask |= 0x80;
                }

                if (mask != 0x00)
                {
                    // Always emitted, since the unconditional bits keep the mask non-zero.
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SYSTEM_MODE_00, buff, mask));
                }
            #endregion
            #endregion

            #region 詳細設定での可変値
            #region SHT_AiAplRat1/0x23.0x40
            // Holder for analog values. It is reset before each analog section and only added to
            // the list when the value is valid.
            short s = 0;
            if (cv.AutoIrisAplRatio.m_valid)
            {
                s = cv.AutoIrisAplRatio.m_value;
                // The short constructor stores the value in network byte order. On a little-endian
                // host 300 (0x012C) becomes data bytes 0x01 then 0x2C.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS_MIX_RATIO, s));
            }
            #endregion

            #region SHT_AiGainP/0x23.0x4d
            s = 0;
            if (cv.AutoIrisGainP.m_valid)
            {
                s = cv.AutoIrisGainP.m_value;
                // An invalid value adds nothing, so there is no default command for this address.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_GAIN_P, s));
            }
            #endregion

            #region SHT_AiLvl/0x23.0x50
            s = 0;
            if (cv.AutoIrisLevel.m_valid)
            {
                s = cv.AutoIrisLevel.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_LEVEL, s));
            }
            #endregion

            #region SHT_AiWdwBnsSel/0x29.0x0a
            buff = mask = 0x00;
            if (cv.AutoIrisWindowPattern.m_valid)
            {
                // A whole value fills the data byte, not a single flag bit.
                buff = cv.AutoIrisWindowPattern.m_value;        // 値そのものをセット
                // Mask 0x3f covers bits 0 to 5. A value of 0x45 keeps its bit 6 in buff, but the
                // mask covers only the lower six bits.
                mask = 0x3f;
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, buff, mask));
            }
            #endregion

            #region GM_UsrKneePntLmtV01/0x23.0xc4
            s = 0;
            if (cv.AutoKneePointLimit.m_valid)
            {
                s = cv.AutoKneePointLimit.m_value;
                // Auto knee point limit and slope are two separate analog commands. Either may be
                // present without the other.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_POINT_LIMIT, s));
            }
            #endregion

            #region GM_UsrKneeSlpV01/0x23.0xc5
            s = 0;
            if (cv.AutoKneeSlope.m_valid)
            {
                s = cv.AutoKneeSlope.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_SLOPE, s));
            }
            #endregion

            #region SFTK_Rds/0x23.0xfb 
            s = 0;
            if (cv.SoftKneeRadius.m_valid)
            {
                s = cv.SoftKneeRadius.m_value;
                // A valid SoftKneeRadius is written as an analog value whether or not SoftKneeOn
                // was valid above.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SOFT_KNEE_RADIUS, s));
            }
            #endregion

            #region SA_R/0x23.0xaa
            s = 0;
            if (cv.BlackR.m_valid)
            {
                s = cv.BlackR.m_value;
                // Negative values keep their two's-complement bits, so -1 is stored as data bytes
                // 0xFF, 0xFF.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_R, s));
            }
            #endregion

            #region SA_G/0x23.0xab
            s = 0;
            if (cv.BlackG.m_valid)
            {
                s = cv.BlackG.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_G, s));
            }
            #endregion

            #region SA_B/0x23.0xac
            s = 0;
            if (cv.BlackB.m_valid)
            {
                s = cv.BlackB.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_B, s));
            }
            #endregion

            #region SA_BAll/0x23.0xa9
            s = 0;
            if (cv.BlackMaster.m_valid)
            {
                s = cv.BlackMaster.m_value;
                // The master black value is its own command and is not derived from the R, G and B
                // values above.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK, s));
            }
            #endregion

            #region BGA_R/0x23.0x11
            s = 0;
            if (cv.BlackgammaR.m_valid)
            {
                s = cv.BlackgammaR.m_value;
                // Black gamma R, G, B and master follow, each one command per valid value in this
                // order.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_R, s));
            }
            #endregion

            #region BGA_G/0x23.0x12
            s = 0;
            if (cv.BlackgammaG.m_valid)
            {
                s = cv.BlackgammaG.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_G, s));
            }
            #endregion

            #region BGA_B/0x23.0x13
            s = 0;
            if (cv.BlackgammaB.m_valid)
            {
                s = cv.BlackgammaB.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_B, s));
            }
            #endregion

            #region BGA_MA/0x23.0x10
            s = 0;
            if (cv.BlackgammaMaster.m_valid)
            {
                s = cv.BlackgammaMaster.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK_GAMMA, s));
            }
            #endregion

            #region BGA_RgbSet/0x29.0x18
            buff = mask = 0x00;
            if (cv.BlackgammaRgbRange.m_valid) 
            {
                // The black gamma RGB range is a selector sent with the same 0x3f mask as the
                // other value selects.
                buff = cv.BlackgammaRgbRange.m_value;        // 値そのものをセット
                mask = 0x3f;
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE, buff, mask));
            }
            #endregion

            #region DEL_CC_SPL_SAT/0x43 .0x09
            s = 0;
            if (cv.SaturationCcuSat.m_valid)
            {
                s = cv.SaturationCcuSat.m_value;
                // The CCU analog address is a literal byte rather than an enum member, and it is
                // written unchanged as command byte 1.
                list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0x09, s));
            }
            #endregion

            #region ChuSat(SaCC_ChuSatValue)/0x23.0xd2
            s = 0;
            if (cv.SaturationChuSat.m_valid)
            {
                s = cv.SaturationChuSat.m_value;
                // The CHU saturation value goes under CHU_ANALOG_ABS, separate from the CCU
                // saturation just above under CCU_ANALOG_ABS.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SATURATION, s));
            }
            #endregion

            #region BcFrame(BcFrmt.FrmRat,Progress,H540)/0x29 .0x91
            buff = mask = 0x00;
            // Only the low four bits of BcfFrameFreq are kept, so 0x13 contributes 0x03.
            buff |= (byte)(cv.BcfFrameFreq & 0x0f);
            mask |= 0x0f;
            // Progressive adds 0x10 and H540 adds 0x20. A frame value of 5 with progressive on and
            // H540 off gives buff 0x15 and mask 0x3f.
            if (cv.BcfProgressive)
            {
                buff |= 0x10;
            }
            mask |= 0x10;
            if (cv.BcfH540)
            {
                buff |= 0x20;
            }
            mask |= 0x20;

            // Always true, since all three mask parts are set unconditionally.
            if (mask != 0x00)
            {
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_BC_FORMAT_MODE, buff, mask));
            }
            #endregion

            #region FL_Dt_PwF/0x29 .0x99
            buff = mask = 0x00;
            if (cv.FlickerReductionPowerFrequency.m_valid)
            {
                // Sent as a flag on bit 0 with mask 0x01, unlike the value-style selects nearby
                // that use 0x3f.
                if (cv.FlickerReductionPowerFrequency.m_value)
                {
                    buff |= 0x01;
                }
                mask |= 0x01;
            }
            if (mask != 0x00)
            {
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_SW, buff, mask));
            }
            #endregion

            #region SDT_DT_CrsColCorng/0x43 .0xe3
            s = 0;
            if (cv.SD_DetailCrsColCoring.m_valid)
            {
                s = cv.SD_DetailCrsColCoring.m_value;
                // Another literal CCU analog address. The coring value is emitted before the level
                // value because the list follows code order.
                list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xe3, s));
            }
            #endregion

            #region SDT_DT_CrsColLvl/0x43 .0xe2
            s = 0;
            if (cv.SD_DetailCrsColLevel.m_valid)
            {
                s = cv.SD_DetailCrsColLevel.m_value;
                list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xe2, s));
            }
            #endregion

            #region DT_BLmt/0x23.0x0e
            s = 0;
            if (cv.DetailBLimiter.m_valid)
            {
                s = cv.DetailBLimiter.m_value;
                // The detail values below are independent. A missing one leaves only its own
                // address out.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_BLACK_LIMITER, s));
            }
            #endregion

            #region DT_Crspn/0x23.0x9c
            s = 0;
            if (cv.DetailCrispening.m_valid)
            {
                s = cv.DetailCrispening.m_value;
                // Crispening, frequency, H/V ratio and knee aperture each take the 16-bit analog
                // form with their own CHU address.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_CRISPENING, s));
            }
            #endregion

            #region DT_Freq/0x23.0x9f
            s = 0;
            if (cv.DetailFrequency.m_valid)
            {
                s = cv.DetailFrequency.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_H_DETAIL_FREQUENCY, s));
            }
            #endregion

            #region DT_HVRto/0x23.0x9e
            s = 0;
            if (cv.DetailHvRatio.m_valid)
            {
                s = cv.DetailHvRatio.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_HV_RATIO, s));
            }
            #endregion

            #region KneAp(GM_KneeApLvl&GM_KneeApSHT)/0x23.0xaf
            s = 0;
            if (cv.DetailKneeAperture.m_valid)
            {
                s = cv.DetailKneeAperture.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_APERTURE, s));
            }
            #endregion

            #region DT_Lvl/0x23.0x9b
            s = 0;
            if (cv.DetailLevel.m_valid)
            {
                s = cv.DetailLevel.m_value;
                // Detail level and level dependence follow as two more analog commands.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL, s));
            }
            #endregion

            #region DT_LvlDpdnc/0x23.0xa0
            s = 0;
            if (cv.DetailLevelDep.m_valid)
            {
                s = cv.DetailLevelDep.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL_DEPEND, s));
            }
            #endregion

            #region DT_Limit/0x23.0x0c
            s = 0;
            if (cv.DetailLimiter.m_valid)
            {
                s = cv.DetailLimiter.m_value;
                // Detail limiter, mix ratio and white limiter close this run. With all of them
                // valid this run adds nine commands.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LIMITER, s));
            }
            #endregion

            #region DT_MixRat/0x23.0x9d
            s = 0;
            if (cv.DetailMixRatio.m_valid)
            {
                s = cv.DetailMixRatio.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_MIX_RATIO, s));
            }
            #endregion

            #region DT_WLimt/0x23.0x0d
            s = 0;
            if (cv.DetailWLimiter.m_valid)
            {
                s = cv.DetailWLimiter.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_WHITE_LIMITER, s));
            }
            #endregion

            #region WhtBlend(CC)/0x29.0x04
            buff = mask = 0x00;
            if (cv.FilterCC.m_valid)
            {
                // FilterCC and FilterND are selects: the raw byte goes into data byte 2 and 0x3f
                // into byte 3.
                buff = cv.FilterCC.m_value;        // 値そのものをセット
                mask = 0x3f;
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, buff, mask));
            }
            #endregion

            #region CL_Blend(ND)/0x29 .0x03
            buff = mask = 0x00;
            if (cv.FilterND.m_valid)
            {
                buff = cv.FilterND.m_value;        // 値そのものをセット
                mask = 0x3f;
                // FilterND uses CHU_SW_FILTER_1_ND, a different address from FilterCC above, so
                // both can appear in one file.
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, buff, mask));
            }
            #endregion

            #region GM_FlrR/0x23.0x09
            s = 0;
            if (cv.FlareR.m_valid)
            {
                s = cv.FlareR.m_value;
                // Flare R, G, B and master are four separate analog commands, and any subset may
                // be valid.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_R, s));
            }
            #endregion

            #region GM_FlrG/0x23.0x0a
            s = 0;
            if (cv.FlareG.m_valid)
            {
                s = cv.FlareG.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_G, s));
            }
            #endregion

            #region GM_FlrB/0x23.0x0b
            s = 0;
            if (cv.FlareB.m_valid)
            {
                s = cv.FlareB.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_B, s));
            }
            #endregion

            #region GM_FlrMa/0x23.0x08
            s = 0;
            if (cv.FlareMaster.m_valid)
            {
                s = cv.FlareMaster.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_FLARE, s));
            }
            #endregion

            #region FL_Mode/0x29.0x33
            buff = mask = 0x00;
            if (cv.FlickerReductionMode.m_valid)
            {
                // The bool becomes the value 1 or 0 and is masked with 0x3f like a selector, not
                // treated as a single flag bit.
                buff = (byte)(cv.FlickerReductionMode.m_value ? 1 : 0);        // 値そのものをセット
                mask = 0x3f;
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCTION_MODE, buff, mask));
            }
            #endregion

            #region FL_Dt_Pwin/0x29.0x28
            buff = mask = 0x00;
            if (cv.FlickerReductionArea.m_valid)
            {
                buff = cv.FlickerReductionArea.m_value;        // 値そのものをセット
                mask = 0x3f;
                // The flicker reduction area, average mode, ACM type and light type below are all
                // selects with the same 0x3f mask.
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AREA, buff, mask));
            }
            #endregion

            #region FL_Mode_Average/0x29.0x2d
            buff = mask = 0x00;
            if (cv.FlickerReductionAverageMode.m_valid)
            {
                buff = cv.FlickerReductionAverageMode.m_value;        // 値そのものをセット
                mask = 0x3f;
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AVERAGE_MODE, buff, mask));
            }
            #endregion

            #region FL_Gain_M/0x23.0x24
            s = 0;
            if (cv.FlickerReductionGainMaster.m_valid)
            {
                s = cv.FlickerReductionGainMaster.m_value;
                // Flicker gain and offset master values use the 16-bit analog form.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLICKER_REDUCE_GAIN_MASTER, s));
            }
            #endregion

            #region FL_Off_M/0x23.0x28
            s = 0;
            if (cv.FlickerReductionOffsetMaster.m_valid)
            {
                s = cv.FlickerReductionOffsetMaster.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLICKER_REDUCE_OFFSET_MASTER, s));
            }
            #endregion

            #region FL_Color/0x29.0x36
            buff = mask = 0x00;
            if (cv.FlickerReductionACM.m_valid)
            {
                buff = cv.FlickerReductionACM.m_value;        // 値そのものをセット
                mask = 0x3f;
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_ACM_TYPE, buff, mask));
            }
            #endregion

            #region FL_Light/0x29.0x35
            buff = mask = 0x00;
            if (cv.FlickerReductionLight.m_valid)
            {
                buff = cv.FlickerReductionLight.m_value;        // 値そのものをセット
                mask = 0x3f;
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_LIGHT_TYPE, buff, mask));
            }
            #endregion

            #region GAIN_MA/0x29.0x01
            buff = mask = 0x00;
            if (cv.GainMaster.m_valid)
            {
                // GainMaster is a select under CHU_SW_MASTER_GAIN_SELECT, while GainMasterDb below
                // is a separate analog value.
                buff = cv.GainMaster.m_value;        // 値そのものをセット
                mask = 0x3f;
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, buff, mask));
            }
            #endregion

            #region GAIN_dB_MA/0x23.0xf2
            s = 0;
            if (cv.GainMasterDb.m_valid)
            {
                s = cv.GainMasterDb.m_value;
                // Sent to a literal CHU analog address. A value of -3 is stored as data bytes
                // 0xFF, 0xFD.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, 0xf2, s));
            }
            #endregion

            #region GM_GmR/0x23.0x1d
            s = 0;
            if (cv.GammaR.m_valid)
            {
                s = cv.GammaR.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_R, s));
            }
            #endregion

            #region GM_GmG/0x23.0x1e
            s = 0;
            if (cv.GammaG.m_valid)
            {
                s = cv.GammaG.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_G, s));
            }
            #endregion

            #region GM_GmB/0x23.0x1f
            s = 0;
            if (cv.GammaB.m_valid)
            {
                s = cv.GammaB.m_value;
                // Gamma R, G, B and master are four independent analog commands.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_B, s));
            }
            #endregion

            #region GM_GmMa/0x23.0x1c
            s = 0;
            if (cv.GammaMaster.m_valid)
            {
                s = cv.GammaMaster.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_GAMMA, s));
            }
            #endregion
            #region Gam_Stp/0x29.0x06
            {
                // The extra braces only scope the block. buff and mask are still the method-level
                // variables reset here.
                buff = mask = 0x00;
                if (cv.GammaStep.m_valid)
                {
                    buff = cv.GammaStep.m_value;        // 値そのものをセット
                    mask = 0x3f;
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, buff, mask));
                }
            }
            #endregion

            #region GM_GtHype/0x29.0x16
            {
                buff = mask = 0x00;
                if (cv.GammatableHyper.m_valid)
                {
                    buff = cv.GammatableHyper.m_value;        // 値そのものをセット
                    mask = 0x3f;
                    // The hyper, special, standard, type and user gamma table selects each send
                    // their raw byte under their own address.
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, buff, mask));
                }
            }
            #endregion

            #region GM_GtDefSP/0x29.0x15
            {
                buff = mask = 0x00;
                if (cv.GammatableSpecial.m_valid)
                {
                    buff = cv.GammatableSpecial.m_value;        // 値そのものをセット
                    mask = 0x3f;
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, buff, mask));
                }
            }
            #endregion
            #region GM_GtDef/0x29.0x14
            {
                buff = mask = 0x00;
                if (cv.GammatableStandard.m_valid)
                {
                    buff = cv.GammatableStandard.m_value;        // 値そのものをセット
                    mask = 0x3f;
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, buff, mask));
                }
            }
            #endregion

            #region GM_GtType/0x29.0x13
            {
                buff = mask = 0x00;
                if (cv.GammatableType.m_valid)
                {
                    buff = cv.GammatableType.m_value;        // 値そのものをセット
                    mask = 0x3f;
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, buff, mask));
                }
            }
            #endregion

            #region GM_UserGamma/0x29.0x17
            {
                buff = mask = 0x00;
                if (cv.GammatableUser.m_valid)
                {
                    buff = cv.GammatableUser.m_value;        // 値そのものをセット
                    mask = 0x3f;
                    // The user gamma table select is the last of the gamma selects. Five such
                    // commands are possible in this run.
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, buff, mask));
                }
            }
            #endregion

            #region GM_Ap/0x23.0x60
            s = 0;
            if (cv.Iris.m_valid)
            {
                s = cv.Iris.m_value;
                // Iris is stored as an absolute 16-bit analog value like the other levels.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS, s));
            }
            #endregion

            #region GM_KnePntR/0x23.0x15
            s = 0;
            if (cv.KneepointR.m_valid)
            {
                s = cv.KneepointR.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_R, s));
            }
            #endregion

            #region GM_KnePntG/0x23.0x16
            s = 0;
            if (cv.KneepointG.m_valid)
            {
                s = cv.KneepointG.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_G, s));
            }
            #endregion

            #region GM_KnePntB/0x23.0x17
            s = 0;
            if (cv.KneepointB.m_valid)
            {
                s = cv.KneepointB.m_value;
                // Knee point R, G, B and master are separate analog commands.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_B, s));
            }
            #endregion

            #region GM_KnePntMa/0x23.0x14
            s = 0;
            if (cv.KneepointMaster.m_valid)
            {
                s = cv.KneepointMaster.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_POINT, s));
            }
            #endregion

            #region GM_KneeSat/0x23.0xae
            s = 0;
            if (cv.KneeSat.m_valid)
            {
                s = cv.KneeSat.m_value;
                // Knee saturation is an analog value sent independently of the KneeSatOn flag bit
                // set earlier.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SATURATION, s));
            }
            #endregion

            #region GM_KneeSlpR/0x23.0x19
            s = 0;
            if (cv.KneeslopeR.m_valid)
            {
                s = cv.KneeslopeR.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_R, s));
            }
            #endregion

            #region GM_KneeSlpG/0x23.0x1a
            s = 0;
            if (cv.KneeslopeG.m_valid)
            {
                s = cv.KneeslopeG.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_G, s));
            }
            #endregion

            #region GM_KneeSlpB/0x23.0x1b
            s = 0;
            if (cv.KneeslopeB.m_valid)
            {
                s = cv.KneeslopeB.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_B, s));
            }
            #endregion

            #region GM_KneeSlpMa/0x23.0x18
            s = 0;
            if (cv.KneeslopeMaster.m_valid)
            {
                s = cv.KneeslopeMaster.m_value;
                // Knee slope R, G, B and master are the last of the knee values. On a
                // little-endian host a slope of 0x0080 is written as 0x00, 0x80.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_SLOPE, s));
            }
            #endregion

            #region LB_Blv/0x23.0xb7
            s = 0;
            if (cv.LowkeysatLevel.m_valid)
            {
                s = cv.LowkeysatLevel.m_value;
                // The low-key level is analog, while the low-key range below is a select.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_LOW_KEY_CLIP_LEVEL, s));
            }
            #endregion

            #region LB_Rng/0x29.0x1d
            {
                buff = mask = 0x00;
                if (cv.LowkeysatRange.m_valid)
                {
                    buff = cv.LowkeysatRange.m_value;        // 値そのものをセット
                    mask = 0x3f;
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, buff, mask));
                }
            }
            #endregion

            #region MC_Dt_MtrxDr/0x29.0x0d
            {
                buff = mask = 0x00;
                if (cv.MatrixPresetMatrix.m_valid)
                {
                    buff = cv.MatrixPresetMatrix.m_value;        // 値そのものをセット
                    mask = 0x3f;
                    // The preset matrix choice is a select, separate from the MatrixPresetMatrixOn
                    // flag bit set earlier.
                    list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, buff, mask));
                }
            }
            #endregion

            #region MAT_BG/0x23.0xa6
            s = 0;
            if (cv.MatrixBG.m_valid)
            {
                s = cv.MatrixBG.m_value;
                // The six linear matrix coefficients are separate commands. MatrixBG 0x0100 is
                // written as data bytes 0x01, 0x00 on a little-endian host.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BG_G, s));
            }
            #endregion

            #region MAT_BR/0x23.0xa4
            s = 0;
            if (cv.MatrixBR.m_valid)
            {
                s = cv.MatrixBR.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BR_R, s));
            }
            #endregion

            #region MAT_GB/0x23.0xa8
            s = 0;
            if (cv.MatrixGB.m_valid)
            {
                s = cv.MatrixGB.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GB_B, s));
            }
            #endregion

            #region MAT_GR/0x23.0xa3
            s = 0;
            if (cv.MatrixGR.m_valid)
            {
                s = cv.MatrixGR.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GR_R, s));
            }
            #endregion

            #region MAT_RB/0x23.0xa7
            s = 0;
            if (cv.MatrixRB.m_valid)
            {
                s = cv.MatrixRB.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RB_B, s));
            }
            #endregion

            #region MAT_RG/0x23.0xa5
            s = 0;
            if (cv.MatrixRG.m_valid)
            {
                s = cv.MatrixRG.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RG_G, s));
            }
            #endregion

            #region MT_Hu1/0x3d.0x00
            s = 0;
            if (cv.Matrix1Hue.m_valid)
            {
                s = cv.Matrix1Hue.m_value;
                // Multi-matrix hue and saturation for 16 axes use the extended CHU analog group,
                // one command per valid value. Up to 32 commands can come from this run.
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_HUE, s));
            }
            #endregion

            #region MT_Hu2/0x3d.0x01
            s = 0;
            if (cv.Matrix2Hue.m_valid)
            {
                s = cv.Matrix2Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_HUE, s));
            }
            #endregion

            #region MT_Hu3/0x3d.0x02
            s = 0;
            if (cv.Matrix3Hue.m_valid)
            {
                s = cv.Matrix3Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_HUE, s));
            }
            #endregion

            #region MT_Hu4/0x3d.0x03
            s = 0;
            if (cv.Matrix4Hue.m_valid)
            {
                s = cv.Matrix4Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_HUE, s));
            }
            #endregion

            #region MT_Hu5/0x3d.0x04
            s = 0;
            if (cv.Matrix5Hue.m_valid)
            {
                s = cv.Matrix5Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_HUE, s));
            }
            #endregion

            #region MT_Hu6/0x3d.0x05
            s = 0;
            if (cv.Matrix6Hue.m_valid)
            {
                s = cv.Matrix6Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_HUE, s));
            }
            #endregion

            #region MT_Hu7/0x3d.0x06
            s = 0;
            if (cv.Matrix7Hue.m_valid)
            {
                s = cv.Matrix7Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_HUE, s));
            }
            #endregion

            #region MT_Hu8/0x3d.0x07
            s = 0;
            if (cv.Matrix8Hue.m_valid)
            {
                s = cv.Matrix8Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_HUE, s));
            }
            #endregion

            #region MT_Hu9/0x3d.0x08
            s = 0;
            if (cv.Matrix9Hue.m_valid)
            {
                s = cv.Matrix9Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_HUE, s));
            }
            #endregion

            #region MT_Hu10/0x3d.0x09
            s = 0;
            if (cv.Matrix10Hue.m_valid)
            {
                s = cv.Matrix10Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_HUE, s));
            }
            #endregion

            #region MT_Hu11/0x3d.0x0a
            s = 0;
            if (cv.Matrix11Hue.m_valid)
            {
                s = cv.Matrix11Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_HUE, s));
            }
            #endregion

            #region MT_Hu12/0x3d.0x0b
            s = 0;
            if (cv.Matrix12Hue.m_valid)
            {
                s = cv.Matrix12Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_HUE, s));
            }
            #endregion

            #region MT_Hu13/0x3d.0x0c
            s = 0;
            if (cv.Matrix13Hue.m_valid)
            {
                s = cv.Matrix13Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_HUE, s));
            }
            #endregion

            #region MT_Hu14/0x3d.0x0d
            s = 0;
            if (cv.Matrix14Hue.m_valid)
            {
                s = cv.Matrix14Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_HUE, s));
            }
            #endregion

            #region MT_Hu15/0x3d.0x0e
            s = 0;
            if (cv.Matrix15Hue.m_valid)
            {
                s = cv.Matrix15Hue.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_HUE, s));
            }
            #endregion

            #region MT_Hu16/0x3d.0x0f
            s = 0;
            if (cv.Matrix16Hue.m_valid)
            {
                s = cv.Matrix16Hue.m_value;
                // Axis 16 is the last hue, and the saturation entries for axes 1 to 16 follow.
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_HUE, s));
            }
            #endregion

            #region MT_St1/0x3d.0x10
            s = 0;
            if (cv.Matrix1Saturation.m_valid)
            {
                s = cv.Matrix1Saturation.m_value;
                // The saturation run follows the same pattern as hue, with its own extended CHU
                // addresses.
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_SAT, s));
            }
            #endregion

            #region MT_St2/0x3d.0x11
            s = 0;
            if (cv.Matrix2Saturation.m_valid)
            {
                s = cv.Matrix2Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_SAT, s));
            }
            #endregion

            #region MT_St3/0x3d.0x12
            s = 0;
            if (cv.Matrix3Saturation.m_valid)
            {
                s = cv.Matrix3Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_SAT, s));
            }
            #endregion

            #region MT_St4/0x3d.0x13
            s = 0;
            if (cv.Matrix4Saturation.m_valid)
            {
                s = cv.Matrix4Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_SAT, s));
            }
            #endregion

            #region MT_St5/0x3d.0x14
            s = 0;
            if (cv.Matrix5Saturation.m_valid)
            {
                s = cv.Matrix5Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_SAT, s));
            }
            #endregion

            #region MT_St6/0x3d.0x15
            s = 0;
            if (cv.Matrix6Saturation.m_valid)
            {
                s = cv.Matrix6Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_SAT, s));
            }
            #endregion

            #region MT_St7/0x3d.0x16
            s = 0;
            if (cv.Matrix7Saturation.m_valid)
            {
                s = cv.Matrix7Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_SAT, s));
            }
            #endregion

            #region MT_St8/0x3d.0x17
            s = 0;
            if (cv.Matrix8Saturation.m_valid)
            {
                s = cv.Matrix8Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_SAT, s));
            }
            #endregion

            #region MT_St9/0x3d.0x18
            s = 0;
            if (cv.Matrix9Saturation.m_valid)
            {
                s = cv.Matrix9Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_SAT, s));
            }
            #endregion

            #region MT_St10/0x3d.0x19
            s = 0;
            if (cv.Matrix10Saturation.m_valid)
            {
                s = cv.Matrix10Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_SAT, s));
            }
            #endregion

            #region MT_St11/0x3d.0x1a
            s = 0;
            if (cv.Matrix11Saturation.m_valid)
            {
                s = cv.Matrix11Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_SAT, s));
            }
            #endregion

            #region MT_St12/0x3d.0x1b
            s = 0;
            if (cv.Matrix12Saturation.m_valid)
            {
                s = cv.Matrix12Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_SAT, s));
            }
            #endregion

            #region MT_St13/0x3d.0x1c
            s = 0;
            if (cv.Matrix13Saturation.m_valid)
            {
                s = cv.Matrix13Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_SAT, s));
            }
            #endregion

            #region MT_St14/0x3d.0x1d
            s = 0;
            if (cv.Matrix14Saturation.m_valid)
            {
                s = cv.Matrix14Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_SAT, s));
            }
            #endregion

            #region MT_St15/0x3d.0x1e
            s = 0;
            if (cv.Matrix15Saturation.m_valid)
            {
                s = cv.Matrix15Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_SAT, s));
            }
            #endregion

            #region MT_St16/0x3d.0x1f
            s = 0;
            if (cv.Matrix16Saturation.m_valid)
            {
                s = cv.Matrix16Saturation.m_value;
                // After the last axis saturation the method moves on to the microphone selects.
                list.Add(new SnapData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_SAT, s));
            }
            #endregion

            #region MIC_Gin1/0x29.0x08
            buff = mask = 0x00;
            if (cv.MicrophoneGainChannel1.m_valid)
            {
                // Microphone gain selects for channels 1 and 2 are separate commands under their
                // own addresses.
                buff = cv.MicrophoneGainChannel1.m_value;        // 値そのものをセット
                mask = 0x3f;
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MIC1_GAIN_SELECT, buff, mask));
            }
            #endregion
            #region MIC_Gin2/0x29.0x09
            buff = mask = 0x00;
            if (cv.MicrophoneGainChannel2.m_valid)
            {
                buff = cv.MicrophoneGainChannel2.m_value;        // 値そのものをセット
                mask = 0x3f;
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MIC2_GAIN_SELECT, buff, mask));
            }
            #endregion

            #region MOCL_HUE/0x43.0x08
            {
                s = 0;
                if (cv.MonocolorHue.m_valid)
                {
                    s = cv.MonocolorHue.m_value;
                    // Monocolor hue and saturation go to literal CCU analog addresses, hue first.
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0x08, s));
                }
            }
            #endregion

            #region MOCL_SAT/0x43.0x07
            {
                s = 0;
                if (cv.MonocolorSat.m_valid)
                {
                    s = cv.MonocolorSat.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0x07, s));
                }
            }
            #endregion

            #region NS_Level/0x29.0x2a
            buff = mask = 0x00;
            if (cv.NsLevel.m_valid)
            {
                // The noise suppression level is a select with mask 0x3f, separate from the NsOn
                // flag bit earlier.
                buff = cv.NsLevel.m_value;        // 値そのものをセット
                mask = 0x3f;
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, buff, mask));
            }
            #endregion

            #region SDT_DT_BLmt/0x43.0x8e
            {
                s = 0;
                if (cv.SD_DetailBlackLimiter.m_valid)
                {
                    s = cv.SD_DetailBlackLimiter.m_value;
                    // The SD detail values below use CCU_ANALOG_ABS with literal addresses,
                    // mirroring the CHU detail values earlier.
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8e, s));
                }
            }
            #endregion

            #region SDT_DT_WLmt/0x43.0x8d
            {
                s = 0;
                if (cv.SD_DetailWhiteLimiter.m_valid)
                {
                    s = cv.SD_DetailWhiteLimiter.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8d, s));
                }
            }
            #endregion

            #region SD_DT_Limit/0x43.0x8c
            {
                s = 0;
                if (cv.SD_DetailLimiter.m_valid)
                {
                    s = cv.SD_DetailLimiter.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8c, s));
                }
            }
            #endregion

            #region SDT_DT_Comb/0x43.0xb0
            {
                s = 0;
                if (cv.SD_DetailComb.m_valid)
                {
                    s = cv.SD_DetailComb.m_value;
                    // Comb, crispening, frequency, H/V ratio, level and level dependence follow,
                    // each a literal CCU address.
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xb0, s));
                }
            }
            #endregion

            #region SDT_DT_Crspn/0x43.0xdc
            {
                s = 0;
                if (cv.SD_DetailCrispening.m_valid)
                {
                    s = cv.SD_DetailCrispening.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xdc, s));
                }
            }
            #endregion

            #region SDT_DT_Freq/0x43.0xdf
            {
                s = 0;
                if (cv.SD_DetailFrequency.m_valid)
                {
                    s = cv.SD_DetailFrequency.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xdf, s));
                }
            }
            #endregion

            #region SDT_DT_HVRto/0x43.0xde
            {
                s = 0;
                if (cv.SD_DetailHvRatio.m_valid)
                {
                    s = cv.SD_DetailHvRatio.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xde, s));
                }
            }
            #endregion

            #region SDT_DT_Lvl/0x43.0xdb
            {
                s = 0;
                if (cv.SD_DetailLevel.m_valid)
                {
                    s = cv.SD_DetailLevel.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xdb, s));
                }
            }
            #endregion

            #region SDT_DT_LvlDpdnc/0x43.0xe0
            {
                s = 0;
                if (cv.SD_DetailLevelDepend.m_valid)
                {
                    s = cv.SD_DetailLevelDepend.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xe0, s));
                }
            }
            #endregion

            #region SDGA_MasGm/0x43.0x9c
            {
                s = 0;
                if (cv.SD_GammaMaster.m_valid)
                {
                    s = cv.SD_GammaMaster.m_value;
                    // The SD gamma master is one CCU analog value.
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0x9c, s));
                }
            }
            #endregion

            #region SDMX_MAT_BG/0x43.0xa6
            {
                s = 0;
                if (cv.SD_MatrixBG.m_valid)
                {
                    s = cv.SD_MatrixBG.m_value;
                    // The six SD linear matrix coefficients use literal CCU analog addresses,
                    // independent of the CHU matrix coefficients.
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xa6, s));
                }
            }
            #endregion

            #region SDMX_MAT_BR/0x43.0xa4
            {
                s = 0;
                if (cv.SD_MatrixBR.m_valid)
                {
                    s = cv.SD_MatrixBR.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xa4, s));
                }
            }
            #endregion

            #region SDMX_MAT_GB/0x43.0xa8
            {
                s = 0;
                if (cv.SD_MatrixGB.m_valid)
                {
                    s = cv.SD_MatrixGB.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xa8, s));
                }
            }
            #endregion

            #region SDMX_MAT_GR/0x43.0xa3
            {
                s = 0;
                if (cv.SD_MatrixGR.m_valid)
                {
                    s = cv.SD_MatrixGR.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xa3, s));
                }
            }
            #endregion

            #region SDMX_MAT_RB/0x43.0xa7
            {
                s = 0;
                if (cv.SD_MatrixRB.m_valid)
                {
                    s = cv.SD_MatrixRB.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xa7, s));
                }
            }
            #endregion

            #region SDMX_MAT_RG/0x43.0xa5 
            {
                s = 0;
                if (cv.SD_MatrixRG.m_valid)
                {
                    s = cv.SD_MatrixRG.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_ANALOG_ABS, 0xa5, s));
                }
            }
            #endregion

            #region SDTMX_Hu1/0x5d.0x00
            {
                s = 0;
                if (cv.SD_Matrix1Hue.m_valid)
                {
                    s = cv.SD_Matrix1Hue.m_value;
                    // SD multi-matrix values use the extended CCU group with enum addresses, 16
                    // hues then 16 saturations, for up to 32 commands.
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_1_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu2/0x5d.0x01
            {
                s = 0;
                if (cv.SD_Matrix2Hue.m_valid)
                {
                    s = cv.SD_Matrix2Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_2_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu3/0x5d.0x02
            {
                s = 0;
                if (cv.SD_Matrix3Hue.m_valid)
                {
                    s = cv.SD_Matrix3Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_3_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu4/0x5d.0x03
            {
                s = 0;
                if (cv.SD_Matrix4Hue.m_valid)
                {
                    s = cv.SD_Matrix4Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_4_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu5/0x5d.0x04   
            {
                s = 0;
                if (cv.SD_Matrix5Hue.m_valid)
                {
                    s = cv.SD_Matrix5Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_5_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu6/0x5d.0x05 
            {
                s = 0;
                if (cv.SD_Matrix6Hue.m_valid)
                {
                    s = cv.SD_Matrix6Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_6_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu7/0x5d.0x06 
            {
                s = 0;
                if (cv.SD_Matrix7Hue.m_valid)
                {
                    s = cv.SD_Matrix7Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_7_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu8/0x5d.0x07
            {
                s = 0;
                if (cv.SD_Matrix8Hue.m_valid)
                {
                    s = cv.SD_Matrix8Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_8_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu9/0x5d.0x08
            {
                s = 0;
                if (cv.SD_Matrix9Hue.m_valid)
                {
                    s = cv.SD_Matrix9Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_9_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu10/0x5d.0x09
            {
                s = 0;
                if (cv.SD_Matrix10Hue.m_valid)
                {
                    s = cv.SD_Matrix10Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_10_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu11/0x5d.0x0a
            {
                s = 0;
                if (cv.SD_Matrix11Hue.m_valid)
                {
                    s = cv.SD_Matrix11Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_11_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu12/0x5d.0x0b
            {
                s = 0;
                if (cv.SD_Matrix12Hue.m_valid)
                {
                    s = cv.SD_Matrix12Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_12_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu13/0x5d.0x0c
            {
                s = 0;
                if (cv.SD_Matrix13Hue.m_valid)
                {
                    s = cv.SD_Matrix13Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_13_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu14/0x5d.0x0d
            {
                s = 0;
                if (cv.SD_Matrix14Hue.m_valid)
                {
                    s = cv.SD_Matrix14Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_14_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu15/0x5d.0x0e
            {
                s = 0;
                if (cv.SD_Matrix15Hue.m_valid)
                {
                    s = cv.SD_Matrix15Hue.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_15_HUE, s));
                }
            }
            #endregion

            #region SDTMX_Hu16/0x5d.0x0f
            {
                s = 0;
                if (cv.SD_Matrix16Hue.m_valid)
                {
                    s = cv.SD_Matrix16Hue.m_value;
                    // The last SD hue axis. The SD saturation axes 1 to 16 follow.
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_16_HUE, s));
                }
            }
            #endregion

            #region SDTMX_St1/0x5d.0x10
            {
                s = 0;
                if (cv.SD_Matrix1Saturation.m_valid)
                {
                    s = cv.SD_Matrix1Saturation.m_value;
                    // SD saturation entries reuse s exactly like the hue entries.
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_1_SAT, s));
                }
            }
            #endregion

            #region SDTMX_St2/0x5d.0x11
            {
                s = 0;
                if (cv.SD_Matrix2Saturation.m_valid)
                {
                    s = cv.SD_Matrix2Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_2_SAT, s));
                }
            }
            #endregion

            #region SDTMX_St3/0x5d.0x12
            {
                s = 0;
                if (cv.SD_Matrix3Saturation.m_valid)
                {
                    s = cv.SD_Matrix3Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_3_SAT, s));
                }
            }
            #endregion

            #region SDTMX_St4/0x5d.0x13
            {
                s = 0;
                if (cv.SD_Matrix4Saturation.m_valid)
                {
                    s = cv.SD_Matrix4Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_4_SAT, s));
                }
            }
            #endregion

            #region SDTMX_St5/0x5d.0x14
            {
                s = 0;
                if (cv.SD_Matrix5Saturation.m_valid)
                {
                    s = cv.SD_Matrix5Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_5_SAT, s));
                }
            }
            #endregion
            #region SDTMX_St6/0x5d.0x15
            {
                s = 0;
                if (cv.SD_Matrix6Saturation.m_valid)
                {
                    s = cv.SD_Matrix6Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_6_SAT, s));
                }
            }
            #endregion
            #region SDTMX_St7/0x5d.0x16
            {
                s = 0;
                if (cv.SD_Matrix7Saturation.m_valid)
                {
                    s = cv.SD_Matrix7Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_7_SAT, s));
                }
            }
            #endregion

            #region SDTMX_St8/0x5d.0x17
            {
                s = 0;
                if (cv.SD_Matrix8Saturation.m_valid)
                {
                    s = cv.SD_Matrix8Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_8_SAT, s));
                }
            }
            #endregion
            #region SDTMX_St9/0x5d.0x18
            {
                s = 0;
                if (cv.SD_Matrix9Saturation.m_valid)
                {
                    s = cv.SD_Matrix9Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_9_SAT, s));
                }
            }
            #endregion
            #region SDTMX_St10/0x5d.0x19
            {
                s = 0;
                if (cv.SD_Matrix10Saturation.m_valid)
                {
                    s = cv.SD_Matrix10Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_10_SAT, s));
                }
            }
            #endregion
            #region SDTMX_St11/0x5d.0x1a
            {
                s = 0;
                if (cv.SD_Matrix11Saturation.m_valid)
                {
                    s = cv.SD_Matrix11Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_11_SAT, s));
                }
            }
            #endregion
            #region SDTMX_St12/0x5d.0x1b
            {
                s = 0;
                if (cv.SD_Matrix12Saturation.m_valid)
                {
                    s = cv.SD_Matrix12Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_12_SAT, s));
                }
            }
            #endregion
            #region SDTMX_St13/0x5d.0x1c
            {
                s = 0;
                if (cv.SD_Matrix13Saturation.m_valid)
                {
                    s = cv.SD_Matrix13Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_13_SAT, s));
                }
            }
            #endregion
            #region SDTMX_St14/0x5d.0x1d
            {
                s = 0;
                if (cv.SD_Matrix14Saturation.m_valid)
                {
                    s = cv.SD_Matrix14Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_14_SAT, s));
                }
            }
            #endregion
            #region SDTMX_St15/0x5d.0x1e
            {
                s = 0;
                if (cv.SD_Matrix15Saturation.m_valid)
                {
                    s = cv.SD_Matrix15Saturation.m_value;
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_15_SAT, s));
                }
            }
            #endregion

            #region SDTMX_St16/0x5d.0x1f
            {
                s = 0;
                if (cv.SD_Matrix16Saturation.m_valid)
                {
                    s = cv.SD_Matrix16Saturation.m_value;
                    // The last SD saturation axis closes the SD multi-matrix run.
                    list.Add(new SnapData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_16_SAT, s));
                }
            }
            #endregion

            #region AE_Value/0x23.0x41
            s = 0;
            if (cv.ShutterEcs.m_valid)
            {
                s = cv.ShutterEcs.m_value;
                // ShutterEcs is a 16-bit analog value, while Shutter and ShutterSls below are
                // selects.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_ECS_FREQUENCY, s));
            }
            #endregion

            #region Shtr_Stp/0x29.0x00
            buff = mask = 0x00;
            if (cv.Shutter.m_valid)
            {
                // The shutter select sends its raw byte with mask 0x3f.
                buff = cv.Shutter.m_value;        // 値そのものをセット
                mask = 0x3f;
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, buff, mask));
            }
            #endregion

            #region Shtr_Slw/0x29.0x20
            buff = mask = 0x00;
            if (cv.ShutterSls.m_valid)
            {
                buff = cv.ShutterSls.m_value;        // 値そのものをセット
                mask = 0x3f;
                // The slow shutter select uses its own address, so both shutter selects can be
                // present at once.
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, buff, mask));
            }
            #endregion

            #region SkinDetail_Level/0x23.0xa1
            s = 0;
            if (cv.Skindetail1Level.m_valid)
            {
                s = cv.Skindetail1Level.m_value;
                // Skin detail channels 1 to 3 each contribute level, phase, saturation and width,
                // so up to 12 analog commands come from this run.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_LEVEL, s));
            }
            #endregion

            #region SkinDetail_Phase/0x23.0x43
            s = 0;
            if (cv.Skindetail1Phase.m_valid)
            {
                s = cv.Skindetail1Phase.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_PHASE, s));
            }
            #endregion

            #region SkinDetail_Sat/0x23.0xa2
            s = 0;
            if (cv.Skindetail1Saturation.m_valid)
            {
                s = cv.Skindetail1Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_SATURATION, s));
            }
            #endregion

            #region SkinDetail_Wdt/0x23.0x44
            s = 0;
            if (cv.Skindetail1Width.m_valid)
            {
                s = cv.Skindetail1Width.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_WIDTH, s));
            }
            #endregion

            #region SkinDetail_Level2/0x23.0xc7
            s = 0;
            if (cv.Skindetail2Level.m_valid)
            {
                s = cv.Skindetail2Level.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_LEVEL, s));
            }
            #endregion

            #region SkinDetail_Phase2/0x23.0x54
            s = 0;
            if (cv.Skindetail2Phase.m_valid)
            {
                s = cv.Skindetail2Phase.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_PHASE, s));
            }
            #endregion

            #region SkinDetail_Sat2/0x23.0xc8
            s = 0;
            if (cv.Skindetail2Saturation.m_valid)
            {
                s = cv.Skindetail2Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_SATURATION, s));
            }
            #endregion

            #region SkinDetail_Wdt2/0x23.0x55
            s = 0;
            if (cv.Skindetail2Width.m_valid)
            {
                s = cv.Skindetail2Width.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_WIDTH, s));
            }
            #endregion

            #region SkinDetail_Level3/0x23.0xc9
            s = 0;
            if (cv.Skindetail3Level.m_valid)
            {
                s = cv.Skindetail3Level.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_LEVEL, s));
            }
            #endregion

            #region SkinDetail_Phase3/0x23.0x56
            s = 0;
            if (cv.Skindetail3Phase.m_valid)
            {
                s = cv.Skindetail3Phase.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_PHASE, s));
            }
            #endregion

            #region SkinDetail_Sat3/0x23.0xca
            s = 0;
            if (cv.Skindetail3Saturation.m_valid)
            {
                s = cv.Skindetail3Saturation.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_SATURATION, s));
            }
            #endregion

            #region SkinDetail_Wdt3/0x23.0x57
            s = 0;
            if (cv.Skindetail3Width.m_valid)
            {
                s = cv.Skindetail3Width.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_WIDTH, s));
            }
            #endregion

            #region SkDi_Select/0x29.0x8d
            buff = mask = 0x00;
            if (cv.Skindetail1SkinDetailChOn.m_valid)
            {
                if (cv.Skindetail1SkinDetailChOn.m_value)
                {
                    // The four channel flags use bits 0 to 3. Channels 1 and 3 valid and on gives
                    // buff 0x05 and mask 0x05.
                    buff |= 1;
                }
                mask |= 1;
            }
            if (cv.Skindetail2SkinDetailChOn.m_valid)
            {
                if (cv.Skindetail2SkinDetailChOn.m_value)
                {
                    buff |= 2;
                }
                mask |= 2;
            }
            if (cv.Skindetail3SkinDetailChOn.m_valid)
            {
                if (cv.Skindetail3SkinDetailChOn.m_value)
                {
                    buff |= 4;
                }
                // With all four valid and only the natural flag on, buff is 0x08 and mask 0x0F.
                mask |= 4;
            }
            if (cv.SkindetailNaturalSkinDetailOn.m_valid)
            {
                if (cv.SkindetailNaturalSkinDetailOn.m_value)
                {
                    buff |= 8;
                }
                mask |= 8;
            }
            // No command is added when none of the four flags is valid.
            if (mask != 0)
            {
                list.Add(new SnapData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, buff, mask));
            }
            #endregion

            #region WhtBlck(WA_R)/0x23.0x01
            s = 0;
            if (cv.WhiteR.m_valid)
            {
                s = cv.WhiteR.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_R, s));
            }
            #endregion

            #region WhtBlck(WA_G)/0x23.0x02
            s = 0;
            if (cv.WhiteG.m_valid)
            {
                s = cv.WhiteG.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_G, s));
            }
            #endregion

            #region WhtBlack(WA_B)/0x23.0x03
            s = 0;
            if (cv.WhiteB.m_valid)
            {
                s = cv.WhiteB.m_value;
                // White R, G and B are three analog commands. There is no white master here.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_B, s));
            }
            #endregion

            #region CC_WCL_R/0x23.0x21
            s = 0;
            if (cv.WhiteclipR.m_valid)
            {
                s = cv.WhiteclipR.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_R, s));
            }
            #endregion

            #region CC_WCL_G/0x23.0x22
            s = 0;
            if (cv.WhiteclipG.m_valid)
            {
                s = cv.WhiteclipG.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_G, s));
            }
            #endregion
            #region CC_WCL_B/0x23.0x23
            s = 0;
            if (cv.WhiteclipB.m_valid)
            {
                s = cv.WhiteclipB.m_value;
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_B, s));
            }
            #endregion
            #region CC_WCL_Ma/0x23.0x20
            s = 0;
            if (cv.WhiteclipMaster.m_valid)
            {
                s = cv.WhiteclipMaster.m_value;
                // The white clip master closes the list, so it is the last command when valid.
                list.Add(new SnapData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_WHITE_CLIP, s));
            }
            #endregion

            // The list becomes the command array in the order built above, with no merging of
            // repeated addresses.
            m_data = list.ToArray();
            // Four bytes per command, so 25 commands set m_dataLen to 100. m_header must already
            // exist, or this line throws NullReferenceException.
            m_header.m_dataLen = (uint)(m_data.Count<SnapData>() * 4);

        }
        #endregion


    }
}
