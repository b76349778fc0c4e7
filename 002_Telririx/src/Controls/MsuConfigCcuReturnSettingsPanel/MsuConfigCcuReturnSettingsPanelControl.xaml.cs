/*
 * Hosts eight return-setting rows and supplies the return-related status queries for periodic scan
 * polling. Initialize hands each row the same Cnalib and msu objects along with its own zero-based
 * index, 0 for ReturnSetting1 up to 7 for ReturnSetting8. CreateScanCommand appends matrix source,
 * status, aspect, letter-box and extender version queries to the caller's buffers through the
 * application's Cnalib, so it does not need Initialize to have run first.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telririx.Msupc1;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuConfigCcuReturnSettingsPanel
{
    /// <summary>
    /// MsuConfigCcuReturnSettingsPanelControl : ConfigCCU ReturnSettingsのマルチパネルコントロール。
    /// </summary>
    public partial class MsuConfigCcuReturnSettingsPanelControl : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuConfigCcuReturnSettingsPanelControl()
        {
            this.InitializeComponent();
        }

        #region コントロール初期化
        /// <summary>
        /// Controlの初期化
        /// </summary>
        /// <param name="cna">Cnalibクラスのインスタンス</param>
        /// <param name="msu">Msuのインスタンス</param>
        public void Initialize(Cnalib cna, object msu)
        {
            // ReturnSetting の初期化処理
            this.ReturnSetting1.Initialize(cna, msu, 0);
            // The index passed to each row is one less than the number in its name; renaming or
            // reordering rows changes which index each one receives.
            this.ReturnSetting2.Initialize(cna, msu, 1);
            this.ReturnSetting3.Initialize(cna, msu, 2);
            this.ReturnSetting4.Initialize(cna, msu, 3);
            this.ReturnSetting5.Initialize(cna, msu, 4);
            this.ReturnSetting6.Initialize(cna, msu, 5);
            this.ReturnSetting7.Initialize(cna, msu, 6);
            this.ReturnSetting8.Initialize(cna, msu, 7);
        }
        #endregion

        #region スキャンコマンド処理
        /// <summary>
        /// スキャンコマンド送信情報作成処理
        /// </summary>
        /// <param name="coms">スキャンコマンド送信情報格納クラス</param>
        /// <param name="com">一時送信バッファ</param>
        public void CreateScanCommand(System.Collections.Generic.List<byte[]> coms, ref byte[] com)
        {
            // App にアクセスする
            App app = Application.Current as App;


            // マトリクス選択情報-OLD SRC選択要求コマンド0x9E
            while (!app.Cna.SendMatrixSelectOldSrcReqCom(false, com, true))
            {
                // Each query uses the same fill-and-retry loop as the mode panel's
                // CreateScanCommand. A false return with com[0] at 0 ends that query, while any
                // other com[0] moves the buffer into coms and repeats the call with a new one. All
                // queries share com in sequence, so the order of the loops here is the order in
                // which they are packed.
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            // マトリクス選択情報＿SRC選択要求コマンド0x9B
            while (!app.Cna.SendMatrixSelectSrcReqCom(false, com, true))
            {
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            // マトリクス選択情報-STATUS選択要求コマンド0x9C
            while (!app.Cna.SendMatrixSelectStatReqCom(false, com, true))
            {
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            // マトリクス選択情報－Aspect マーカー設定情報コマンド0x9F
            while (!app.Cna.SendMatrixAspectCom(false, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN1, 0, com, true))
            {
                // Aspect queries cover only Return1 through Return4, each sent with CM_REL and a
                // value of 0.
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            while (!app.Cna.SendMatrixAspectCom(false, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN2, 0, com, true))
            {
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            while (!app.Cna.SendMatrixAspectCom(false, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN3, 0, com, true))
            {
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            while (!app.Cna.SendMatrixAspectCom(false, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN4, 0, com, true))
            {
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            // マトリクス選択情報－Letter Box マーカー設定情報コマンド0xA0
            while (!app.Cna.SendMatrixLetterBoxCom(false, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN1, 192, com, true))
            {
                // Letter box is queried twice for each return. These four use CM_ABS with 192 for
                // Return1 to Return4, and the four below repeat the same returns with CM_REL and 0.
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            while (!app.Cna.SendMatrixLetterBoxCom(false, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN2, 192, com, true))
            {
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            while (!app.Cna.SendMatrixLetterBoxCom(false, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN3, 192, com, true))
            {
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            while (!app.Cna.SendMatrixLetterBoxCom(false, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN4, 192, com, true))
            {
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            // Second letter-box pass: the same four returns, now with CM_REL and 0.
            while (!app.Cna.SendMatrixLetterBoxCom(false, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN1, 0, com, true))
            {
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            while (!app.Cna.SendMatrixLetterBoxCom(false, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN2, 0, com, true))
            {
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            while (!app.Cna.SendMatrixLetterBoxCom(false, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN3, 0, com, true))
            {
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            while (!app.Cna.SendMatrixLetterBoxCom(false, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN4, 0, com, true))
            {
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            // Extender ソフトVer.要求コマンド0xC0
            while (!app.Cna.SendCcuFcExtVersionReqCom(false, com, true))
            {
                // The extender version request is the last query, so it is packed after all the
                // matrix queries, and whatever it leaves in com returns to the caller.
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }
        }

        /// <summary>
        /// 送信情報List追加と送信情報を新規作成する。
        /// </summary>
        /// <param name="coms">スキャンコマンド送信情報格納クラス</param>
        /// <param name="com">一時送信バッファ</param>
        private void AddComsAndNewCom(System.Collections.Generic.List<byte[]> coms, ref byte[] com)
        {
            // 送信情報を格納
            coms.Add(com);

            // 送信情報を改めて作成
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            // coms keeps the previous array itself, and the ref assignment gives the caller's
            // variable a fresh 61-byte buffer for the next Send call.
            com[0] = 0;  // 1バイト目には0(最大256を示す)を格納
        }
        #endregion
    }
}
