/*
 * Starts a Cnalib with a given number of cameras and checks how sent commands come back into the
 * CnaValue entries of CnaValueArray, indexed by camera number. StartCna is the shared entry point
 * for the other test classes. Each test calls it for a fresh Cnalib and usually selects a camera
 * with SendCamselCom, since commands sent with AddressModifier.NONE land on the selected camera.
 * The tests cover absolute and relative values, broadcasts, CameraScan refreshing values after a
 * disconnect, shutter mode changes, the broadcast format derived from three answers, and command
 * buffers that apply only when sent.
 */
using System.Threading;
using Telririx.Common.CnaClassLibrary;
using Xunit;

namespace Telririx.Tests
{
    public class CnalibTests
    {
        /// <summary>
        /// Creates a Cnalib for the given number of cameras (4 by default) and asserts that InitCna
        /// succeeds, so a test fails at once if the library does not start.
        /// </summary>
        internal static Cnalib StartCna(int cameras = 4)
        {
            Cnalib cna = new Cnalib(cameras);
            Assert.True(cna.InitCna(1, CnsConnectionSetting.CNS_MCS, CnsConnectionSetting.CNS_PASSIVE,
                CnsConnectionSetting.CNS_MASTER, string.Empty, string.Empty, 1, string.Empty));
            return cna;
        }

        [Fact]
        public void SentValueReturnsToTheSelectedCamerasCnaValue()
        {
            Cnalib cna = StartCna();
            Assert.True(cna.SendCamselCom(2));
            // Selection sets CameraNo to 2 and marks it valid.
            Assert.Equal(2, cna.CameraNo.m_value);
            Assert.True(cna.CameraNo.m_valid);

            Assert.True(cna.SendBlackMasterCom(AddressModifier.NONE, CommandModifier.CM_ABS, 25));
            Assert.True(cna.CnaValueArray[2].BlackMaster.m_valid);
            Assert.Equal(25, cna.CnaValueArray[2].BlackMaster.m_value);
            // Camera 1 was never addressed, so its value stays invalid.
            Assert.False(cna.CnaValueArray[1].BlackMaster.m_valid);

            // 増減指定は保持値に加算される
            Assert.True(cna.SendBlackMasterCom(AddressModifier.NONE, CommandModifier.CM_REL, -5));
            // 25 plus -5 gives 20.
            Assert.Equal(20, cna.CnaValueArray[2].BlackMaster.m_value);
        }

        [Fact]
        public void BroadcastReachesEveryConnectedCamera()
        {
            Cnalib cna = StartCna();
            // Cameras 1 and 3 are selected in turn and camera 4 never is, yet all three take the
            // broadcast.
            cna.SendCamselCom(1);
            cna.SendCamselCom(3);
            Assert.True(cna.SendWhiteRCom(AddressModifier.ADR_BROADCAST, CommandModifier.CM_ABS, 40));
            Assert.Equal(40, cna.CnaValueArray[1].WhiteR.m_value);
            Assert.Equal(40, cna.CnaValueArray[3].WhiteR.m_value);
            Assert.Equal(40, cna.CnaValueArray[4].WhiteR.m_value);   // 一度も選択されていない接続中のカメラにも届く
        }

        [Fact]
        public void CameraScanRefreshesInvalidatedValuesAndEnds()
        {
            Cnalib cna = StartCna();
            cna.SendCamselCom(1);
            cna.SendBlackMasterCom(AddressModifier.NONE, CommandModifier.CM_ABS, 12);
            cna.CnaValueArray[1].Connect = false;   // 切断で値は無効になる
            Assert.False(cna.CnaValueArray[1].BlackMaster.m_valid);

            // index is passed by ref so that CameraScan can carry its position across calls.
            int index = 0;
            CommandId[] commands = { CommandId.CMDID_BLACKMASTER, CommandId.CMDID_WHITER };
            // The first call refreshes camera 1's BlackMaster to its held 12 and returns false;
            // the calls after it return true.
            Assert.False(cna.CameraScan(ref index, commands, null, true));
            Assert.True(cna.CnaValueArray[1].BlackMaster.m_valid);
            Assert.Equal(12, cna.CnaValueArray[1].BlackMaster.m_value);
            Assert.True(cna.CameraScan(ref index, commands, null, true));
            Assert.True(cna.CameraScan(ref index, commands, null, true));
        }

        [Fact]
        public void SlsPressedAgainIsSentOnceTheCameraAnswered()
        {
            Cnalib cna = StartCna(2);
            cna.SendCamselCom(2);
            int index = 0;
            CommandId[] commands = { CommandId.CMDID_SHUTTERSLSSELECT, CommandId.CMDID_CHUFUNC06 };
            // Scans until the call returns true, so the shutter values are known before the
            // presses.
            while (!cna.CameraScan(ref index, commands, null, false)) { }
            // シャッターパネルの SLS を 2 度: 1 度目の応答 (CMDID_CHUFUNC06) の後は 2 度目も送る
            Assert.True(cna.SendShutterModeCom(false, ShutterModeType.SLS, true));
            Assert.True(cna.SendShutterModeCom(false, ShutterModeType.SLS, true));
        }

        [Fact]
        public void SlsPressedInEcsOrWithTheShutterOffShowsSls()
        {
            Cnalib cna = StartCna(2);
            cna.SendCamselCom(2);
            CnaValue cv = cna.CnaValueArray[2];
            int index = 0;
            CommandId[] commands = { CommandId.CMDID_SHUTTERSLSSELECT, CommandId.CMDID_SHUTTERECSFREQUENCY, CommandId.CMDID_CHUFUNC01, CommandId.CMDID_CHUFUNC06 };
            // Scanning all four items first gives the SLS, ECS and CHU function states a value to
            // change from.
            while (!cna.CameraScan(ref index, commands, null, false)) { }
            // シャッターパネルの ECS、続いて SLS: カメラは ECS を離れる
            Assert.True(cna.SendShutterModeCom(false, ShutterModeType.ECS, true));
            Assert.True(cna.SendShutterModeCom(false, ShutterModeType.SLS, true));
            Assert.True(cv.ShutterSlsOn.m_value);
            Assert.False(cv.ShutterEcsOn.m_value);
            // シャッターを切ってから SLS: カメラはシャッターを入れる
            Assert.True(cna.SendShutterModeCom(false, ShutterModeType.OFF, true));
            Assert.True(cna.SendShutterModeCom(false, ShutterModeType.SLS, true));
            // From shutter off, SLS turns the shutter on and the mode reads SLS.
            Assert.True(cv.ShutterOn.m_value);
            Assert.Equal(ShutterModeType.SLS, cv.ShutterMode);
        }

        [Fact]
        public void EachCameraTakesTheBroadcastFormatItsBitsAnswer()
        {
            Cnalib cna = StartCna(2);
            // カメラ 1: 1080/24P (0x85: HD 0x02, 新しい形式 0x40; 0x91: プログレッシブ 0x10, BCFF_F24; 0xa4: 1000/1001 なし)
            cna.SendCamselCom(1);
            cna.SendChuSystemMode00Com(AddressModifier.NONE, CommandModifier.CM_ABS, 0x42, 0x43);
            cna.SendChuBcFormatModeCom(AddressModifier.NONE, CommandModifier.CM_ABS, 0x12, 0x3F);
            cna.SendChuMode04Com(AddressModifier.NONE, CommandModifier.CM_ABS, 0x00, 0x01);
            // カメラ 2: 1080/59.94i (インターレース, BCFF_F30, 1000/1001)
            cna.SendCamselCom(2);
            cna.SendChuSystemMode00Com(AddressModifier.NONE, CommandModifier.CM_ABS, 0x42, 0x43);
            cna.SendChuBcFormatModeCom(AddressModifier.NONE, CommandModifier.CM_ABS, 0x00, 0x3F);
            cna.SendChuMode04Com(AddressModifier.NONE, CommandModifier.CM_ABS, 0x01, 0x01);
            // ShutterMultiValueConverter (角度表示、ステップ 17) は BCF_1080_24P で "72"、BCF_1080_59I で "180" (Mono では読めない WPF の型)
            Assert.Equal(CHU_BloadCastFormatType.BCF_1080_24P, cna.CnaValueArray[1].BroadcastFormat);
            Assert.Equal(CHU_BloadCastFormatType.BCF_1080_59I, cna.CnaValueArray[2].BroadcastFormat);

            cna.CnaValueArray[1].Connect = false;   // 基準信号のビットと共に応答の前に戻る
            Assert.Equal(CHU_BloadCastFormatType.BCF_UNDEFINITION, cna.CnaValueArray[1].BroadcastFormat);
        }

        [Fact]
        public void OverviewScanAsksEveryCameraForASwitchByteWithoutASend()
        {
            Cnalib cna = StartCna(2);
            cna.SendCamselCom(2);
            // The broadcast gives both cameras SoftKneeOn true, and camera 1 then loses the value
            // through the disconnect.
            Assert.True(cna.SendSoftKneeOnCom(AddressModifier.ADR_BROADCAST, CommandModifier.CM_ABS, true));
            cna.CnaValueArray[1].Connect = false;   // 切断で値は無効になる
            // Overview の走査 (MsuWindow.OverviewTabAndExport.cs: CameraScan(..., true)) は選択していないカメラにも照合する
            int index = 0;
            // A single call over CHUMODE05 returns true and revalidates camera 1, even though
            // camera 2 is selected.
            Assert.True(cna.CameraScan(ref index, new[] { CommandId.CMDID_CHUMODE05 }, null, true));
            Assert.True(cna.CnaValueArray[1].SoftKneeOn.m_valid);
            Assert.True(cna.CnaValueArray[1].SoftKneeOn.m_value);
        }

        [Fact]
        public void CommandBufferIsAppliedOnlyWhenItIsSent()
        {
            Cnalib cna = StartCna();
            cna.SendCamselCom(2);
            // The buffer is one byte larger than MAX_COMMAND_LENGTH; SendGammaRCom writes into it
            // and leaves a nonzero first byte.
            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            Assert.True(cna.SendGammaRCom(AddressModifier.NONE, CommandModifier.CM_ABS, 7, com));
            Assert.True(com[0] > 0);
            Assert.NotEqual(7, cna.CnaValueArray[2].GammaR.m_value);   // バッファに書くだけで送信しない

            // SendCom sends the buffer to camera 2, and only then does GammaR become 7.
            Assert.True(cna.SendCom(com));
            Assert.True(cna.CnaValueArray[2].GammaR.m_valid);
            Assert.Equal(7, cna.CnaValueArray[2].GammaR.m_value);
        }
    }
}
