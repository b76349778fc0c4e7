/*
 * Steps shutter select and gamma table type with up and down codes after a clear and checks where
 * each value stops. It also checks that a first power scan reads CAMPW_ON for a connected camera.
 */
using Telririx.Common.CnaClassLibrary;
using Xunit;

namespace Telririx.Tests
{
    /// <summary>
    /// コントロールパネルが表示する値: ステップ項目の増減とカメラパワー
    /// </summary>
    public class ControlPanelTests
    {
        [Fact]
        public void StepCodesStepTheValueWithinItsSteps()
        {
            Cnalib cna = CnalibTests.StartCna(2);
            cna.SendCamselCom(1);
            CnaValue cv = cna.CnaValueArray[1];
            // シャッター選択の ChangeStep (0x80 = UP, 0x40 = DOWN を CM_ABS で送る)
            cna.SendShutterSelectCom(false, CommandModifier.CM_CLEAR, 0, null, false);
            // After the clear, two UPs and one DOWN give 0 → 1 → 2 → 1.
            cna.SendShutterSelectCom(false, CommandModifier.CM_ABS, 0x80, null, false);
            cna.SendShutterSelectCom(false, CommandModifier.CM_ABS, 0x80, null, false);
            cna.SendShutterSelectCom(false, CommandModifier.CM_ABS, 0x40, null, false);
            Assert.Equal(1, cv.Shutter.m_value);
            // Two more DOWNs give 1 → 0 → 0, so the value stops at 0.
            cna.SendShutterSelectCom(false, CommandModifier.CM_ABS, 0x40, null, false);
            cna.SendShutterSelectCom(false, CommandModifier.CM_ABS, 0x40, null, false);
            Assert.Equal(0, cv.Shutter.m_value);

            // ガンマテーブル種別は表の最後 (3) で止まる
            cna.SendGammatableTypeCom(false, CommandModifier.CM_CLEAR, 0, null, false);
            // Five UPs from the clear would reach 5, but the value stops at 3.
            for (int i = 0; i < 5; i++)
            {
                cna.SendGammatableTypeCom(false, CommandModifier.CM_ABS, 0x80, null, false);
            }
            Assert.Equal(3, cv.GammatableType.m_value);
        }

        [Fact]
        public void ConnectedCamerasAnswerPowerOnAtTheFirstScan()
        {
            Cnalib cna = CnalibTests.StartCna(3);
            cna.SendCamselCom(3);
            int index = 0;
            // A single call over CMDID_CAMPWCTRL completes the scan and sets camera 3's
            // OriginCameraPower to CAMPW_ON.
            Assert.True(cna.CameraScan(ref index, new CommandId[] { CommandId.CMDID_CAMPWCTRL }, null, true));
            Assert.Equal(CameraPowerStatus.CAMPW_ON, cna.CnaValueArray[3].OriginCameraPower.m_value);
        }
    }
}
