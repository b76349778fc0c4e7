/*
 * Fills one command buffer with two commands for camera 3 while camera 2 is selected, sends it
 * with a single SendCom, and checks that both values land on camera 3 only with the selection
 * unchanged.
 */
using Telririx.Common.CnaClassLibrary;
using Xunit;

namespace Telririx.Tests
{
    /// <summary>
    /// コマンドバッファ (Send…Com(…, com) で作り SendCom で送る) のカメラ指定
    /// </summary>
    public class CommandBufferTests
    {
        [Fact]
        public void BufferFilledForACameraReachesThatCameraWhenSent()
        {
            Cnalib cna = CnalibTests.StartCna();
            Assert.True(cna.SendCamselCom(2));

            // オーバービューのコピー (CopyPanel) のように、カメラ番号を指定してバッファを作り SendCom で送る
            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            // The camera number 3 is cast to AddressModifier to address that camera instead of the
            // selected one, and both commands go into the same buffer.
            Assert.True(cna.SendBlackMasterCom((AddressModifier)3, CommandModifier.CM_ABS, 37, com, false));
            Assert.True(cna.SendFlareOnCom((AddressModifier)3, CommandModifier.CM_ABS, true, com));
            Assert.True(cna.SendCom(com));

            Assert.Equal(37, cna.CnaValueArray[3].BlackMaster.m_value);
            Assert.True(cna.CnaValueArray[3].FlareOn.m_valid);
            Assert.True(cna.CnaValueArray[3].FlareOn.m_value);
            Assert.False(cna.CnaValueArray[2].BlackMaster.m_valid);
            Assert.Equal(2, cna.CameraNo.m_value);   // 選択中のカメラは変わらない
        }
    }
}
