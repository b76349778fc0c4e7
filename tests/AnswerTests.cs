/*
 * Tests drive a Cnalib from CnalibTests.StartCna through camera selection and Send*Com calls, then
 * check that the answers land in CnaValueArray at the selected camera's index. Most tests also
 * check that another camera's values stay invalid or differ. They also show the orderings they
 * rely on: a converter file store finishes on the answer to the next send, and CameraScan is
 * called repeatedly until it returns true.
 */
using System.Linq;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Xunit;

namespace Telririx.Tests
{
    /// <summary>
    /// カメラの応答が応答の表を通って CnaValue のメンバーに入ること (スタンドインのカメラから)
    /// </summary>
    public class AnswerTests
    {
        [Fact]
        public void FlareOnToggledOnTheSelectedCameraArrivesAsItsSwitchByte()
        {
            Cnalib cna = CnalibTests.StartCna();
            // Selecting 1 and then 2 leaves 2 as the camera that later sends reach, as the checks
            // on index 2 but not 1 show.
            cna.SendCamselCom(1);
            cna.SendCamselCom(2);
            // Sets flare absolutely first, so the relative toggle below starts from a known value.
            cna.SendFlareOnCom(AddressModifier.NONE, CommandModifier.CM_ABS, false);

            // MsuHeaderFlarePanelControl: 選択中のカメラだけを反転する
            Assert.True(cna.SendFlareOnCom(false, CommandModifier.CM_REL, false));
            Assert.True(cna.CnaValueArray[2].FlareOn.m_valid);
            Assert.True(cna.CnaValueArray[2].FlareOn.m_value);
            Assert.True(cna.CnaValueArray[2].GammaOn.m_valid);     // 同じバイト (0x29/0x81) の他のビット
            // The answer also fills GammaOn, which reads false here.
            Assert.False(cna.CnaValueArray[2].GammaOn.m_value);
            // Camera 1 got no answer, so its flare value stays invalid.
            Assert.False(cna.CnaValueArray[1].FlareOn.m_valid);

            // A second relative toggle flips the value back.
            Assert.True(cna.SendFlareOnCom(false, CommandModifier.CM_REL, false));
            Assert.False(cna.CnaValueArray[2].FlareOn.m_value);
        }

        [Fact]
        public void ScanRereadsValuesIntoMembersOfOtherNames()
        {
            Cnalib cna = CnalibTests.StartCna();
            cna.SendCamselCom(3);
            // Sent under one set of names but read back under others, e.g. MatrixHue with index 4
            // lands in Matrix5Hue.
            cna.SendMatrixHueCom(AddressModifier.NONE, CommandModifier.CM_ABS, 4, 12);
            cna.SendSDMatrixRGCom(AddressModifier.NONE, CommandModifier.CM_ABS, -3);
            cna.SendAbsoluteBlackRCom(AddressModifier.NONE, CommandModifier.CM_ABS, 40);
            cna.CnaValueArray[3].Connect = false;   // 切断で値は無効になる

            int index = 0;
            CommandId[] commands = { CommandId.CMDID_MATRIXHUE4, CommandId.CMDID_SDMATRIXRG, CommandId.CMDID_ABS_BLACKR };
            // CameraScan is called with index by ref until it returns true; all three values are
            // then expected to be read back and valid again.
            while (!cna.CameraScan(ref index, commands, null, false)) { }
            Assert.True(cna.CnaValueArray[3].Matrix5Hue.m_valid);
            Assert.Equal(12, cna.CnaValueArray[3].Matrix5Hue.m_value);
            Assert.True(cna.CnaValueArray[3].SD_MatrixRG.m_valid);
            Assert.Equal(-3, cna.CnaValueArray[3].SD_MatrixRG.m_value);
            Assert.True(cna.CnaValueArray[3].AbsoluteBlackR.m_valid);
            Assert.Equal(40, cna.CnaValueArray[3].AbsoluteBlackR.m_value);
        }

        [Fact]
        public void AbbStartedOnTheSelectedCameraEndsOkThereOnly()
        {
            Cnalib cna = CnalibTests.StartCna();
            cna.SendCamselCom(1);
            cna.SendCamselCom(2);
            // msuWindow.ScanIndicator: オートセットアップの状態を照合する (ボタンは状態が有効になってから押せる)
            Assert.True(cna.SendChuAutoSetupReqCom(true, null));
            // The auto setup request fills status on camera 1 as well as on camera 2.
            Assert.True(cna.CnaValueArray[1].BlackABB.m_valid);
            Assert.True(cna.CnaValueArray[2].ReferenceStore.m_valid);

            // MsuBlackPanelControl.SendAbb (確認ダイアログなし): 開始、続けて YES
            cna.SendBlackABBCom(cna.AllOn, AutoSetupStatus.AUTO_START, null);
            // STANDBY after START is the YES step; only the selected camera 2 ends at AUTO_OK, and
            // its white setup is left as it was.
            cna.SendBlackABBCom(cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null);
            Assert.Equal(AutoSetupStatus.AUTO_OK, cna.CnaValueArray[2].BlackABB.m_value);
            Assert.NotEqual(AutoSetupStatus.AUTO_OK, cna.CnaValueArray[1].BlackABB.m_value);
            Assert.NotEqual(AutoSetupStatus.AUTO_OK, cna.CnaValueArray[2].WhiteAWB.m_value);

            cna.SendBlackABBCom(cna.AllOn, AutoSetupStatus.AUTO_BREAK, null);
            // The break status is stored as the camera's value.
            Assert.Equal(AutoSetupStatus.AUTO_BREAK, cna.CnaValueArray[2].BlackABB.m_value);
        }

        [Fact]
        public void ConverterFileStoreAnswersExecutingThenSuccess()
        {
            Cnalib cna = CnalibTests.StartCna();
            cna.SendCamselCom(1);
            cna.SendCamselCom(2);
            // MsuConverterAllSettingsPanelControl.StoreRecall: ストアを送る。カメラはそのファイルを実行中と答える
            Assert.True(cna.SendConverterFileStoreCom(cna.AllOn, 3, false));
            Assert.True(cna.CnaValueArray[2].ConverterFileStoreStatus.m_valid);
            // The status array is zero-based, so file 3 is at [3 - 1].
            Assert.Equal((byte)FileStoreRecallExecStatus.EXEC, cna.CnaValueArray[2].ConverterFileStoreStatus.m_value[3 - 1]);

            // カメラは終えたときに報告する: 次の送信 (表示器の走査) の応答とともに
            cna.SendCcuMode00Com(false, CommandModifier.CM_REL, 0, 0, null);
            // Any next send carries the finished status; here it is a relative CCU mode send.
            Assert.Equal((byte)FileStoreRecallExecStatus.SUCCESS, cna.CnaValueArray[2].ConverterFileStoreStatus.m_value[3 - 1]);
            Assert.False(cna.CnaValueArray[1].ConverterFileStoreStatus.m_valid);

            cna.SendConverterFileRecallCom(cna.AllOn, 3, false);
            // Recall records the file number, and cancel then sets it to 0 while it stays valid.
            Assert.Equal(3, cna.CnaValueArray[2].ConverterfileRecalledNo.m_value);
            cna.SendConverterFileRecallCancelCom(cna.AllOn, false);
            Assert.Equal(0, cna.CnaValueArray[2].ConverterfileRecalledNo.m_value);
            Assert.True(cna.CnaValueArray[2].ConverterfileRecalledNo.m_valid);
        }

        [Fact]
        public void ConverterFileStoredUnderANameIsThereWithItsNameOnThatCameraOnly()
        {
            Cnalib cna = CnalibTests.StartCna();
            cna.SendCamselCom(1);
            cna.SendCamselCom(2);
            // MsuConverterAllSettingsPanelControl.StoreRecall: ストアし、完了 (次の応答) でダイアログの名前を送る
            cna.SendConverterFileStoreCom(cna.AllOn, 9, false);
            // The store completes on this next answer, before the name is sent.
            cna.SendCcuMode00Com(false, CommandModifier.CM_REL, 0, 0, null);
            cna.SendConverterFileNameCom(false, 9, "NEWS 9", null);
            Assert.True(cna.CnaValueArray[2].ConverterFileStatus[9 - 1].m_value);
            Assert.Equal("NEWS 9", cna.CnaValueArray[2].ConverterfileName[9 - 1].m_value);

            // CreateScanCommand のカメラ 1: ファイルと名前の要求をバッファで送る
            cna.SendCamselCom(1);
            // One spare byte beyond MAX_COMMAND_LENGTH; both requests are placed in com and sent
            // together by SendCom.
            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            cna.SendConverterFileRequestCom(AddressModifier.NONE, 9, com);
            cna.SendConverterFileNameReqCom(AddressModifier.NONE, 9, com);
            Assert.True(cna.SendCom(com));
            // Camera 1 reports file 9 absent with an empty name, so the store on camera 2 did not
            // carry over.
            Assert.True(cna.CnaValueArray[1].ConverterFileStatus[9 - 1].m_valid);
            Assert.False(cna.CnaValueArray[1].ConverterFileStatus[9 - 1].m_value);
            Assert.Equal(string.Empty, cna.CnaValueArray[1].ConverterfileName[9 - 1].m_value);
        }
    }
}
