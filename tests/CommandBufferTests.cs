using System;
using System.Collections.Generic;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Xunit;

namespace Telririx.Tests
{
    /// <summary>
    /// コマンドバッファ (Send…Com(…, com) で作り SendCom で送る) のカメラ指定とコマンド長
    /// </summary>
    public class CommandBufferTests
    {
        [Fact]
        public void OverviewCopySetsTheTargetCamerasAndLeavesTheSource()
        {
            Cnalib cna = CnalibTests.StartCna();
            foreach (int cam in new[] { 1, 3, 2 })
            {
                Assert.True(cna.SendCamselCom(cam));
                Assert.True(cna.SendBlackMasterCom(AddressModifier.NONE, CommandModifier.CM_ABS, (short)(cam * 10)));
                Assert.True(cna.SendBlackRCom(AddressModifier.NONE, CommandModifier.CM_ABS, (short)-cam));
            }

            // コピー (MsuOverviewBlackParameterControl.CopyPanel): カメラ 2 の値でバッファを作り、
            // 3 バイト目に送り先のカメラを書いて送る
            int source = 2;
            CnaValue cv = cna.CnaValueArray[source];
            List<byte[]> coms = new List<byte[]>();
            byte[] com = new byte[61];
            while (!cna.SendBlackMasterCom((AddressModifier)source, CommandModifier.CM_ABS, cv.BlackMaster.m_value, com, false) && com[0] > 0)
            {
                coms.Add(com);
                com = new byte[61];
            }
            while (!cna.SendBlackRCom((AddressModifier)source, CommandModifier.CM_ABS, cv.BlackR.m_value, com, false) && com[0] > 0)
            {
                coms.Add(com);
                com = new byte[61];
            }
            if (com[0] > 0)
            {
                coms.Add(com);
            }
            foreach (int cam in new[] { 1, 3 })
            {
                foreach (byte[] c in coms)
                {
                    c[3] = (byte)cam;
                    Assert.True(cna.SendCom(c));
                }
            }

            foreach (int cam in new[] { 1, 2, 3 })
            {
                Assert.Equal(20, cna.CnaValueArray[cam].BlackMaster.m_value);
                Assert.Equal(-2, cna.CnaValueArray[cam].BlackR.m_value);
            }
            Assert.Equal(2, cna.CameraNo.m_value);   // 選択中のカメラは変わらない
        }

        [Fact]
        public void MixedSnapSendRestoresEveryValueOnTwoCameras()
        {
            Cnalib cna = CnalibTests.StartCna();
            List<SnapFile> snaps = new List<SnapFile>();
            foreach (int cam in new[] { 1, 2 })
            {
                Assert.True(cna.SendCamselCom(cam));
                Assert.True(cna.SendBlackMasterCom(AddressModifier.NONE, CommandModifier.CM_ABS, (short)(30 + cam)));
                Assert.True(cna.SendFilterNdCom(AddressModifier.NONE, CommandModifier.CM_ABS, (byte)cam));
                Assert.True(cna.SendIrisCom(AddressModifier.NONE, CommandModifier.CM_ABS, (short)(1200 + cam)));
                Assert.True(cna.SendMatrixHueCom(AddressModifier.NONE, CommandModifier.CM_ABS, 5, (short)(10 + cam)));
                SnapFile snf = new SnapFile();
                snf.InitHeader((byte)cam, 1);
                snf.ReadFromTable(cna.CnaValueArray[cam]);
                snaps.Add(snf);
                Assert.True(cna.SendBlackMasterCom(AddressModifier.NONE, CommandModifier.CM_ABS, 0));
                Assert.True(cna.SendFilterNdCom(AddressModifier.NONE, CommandModifier.CM_ABS, 0));
                Assert.True(cna.SendIrisCom(AddressModifier.NONE, CommandModifier.CM_ABS, 0));
                Assert.True(cna.SendMatrixHueCom(AddressModifier.NONE, CommandModifier.CM_ABS, 5, 0));
            }

            // PC TO CAMERA (MsuWindow.SendSnapFilesBt_DoWork): カメラを選び、GetSnapCommand の
            // 3 バイト (0x21) と 4 バイトのコマンドを ComCat で連結して送る
            foreach (SnapFile snf in snaps)
            {
                Assert.True(cna.SendCamselCom(snf.m_header.m_camNo));
                for (int jj = 0; jj < snf.m_data.Length;)
                {
                    byte[] buf = new byte[0x3D];
                    for (; jj < snf.m_data.Length; jj++)
                    {
                        if (Cnalib.ComCat(buf, GetSnapCommand(snf.m_data[jj].m_command)) == null)
                        {
                            break;
                        }
                    }
                    Assert.True(cna.SendCom(buf));
                }
            }

            foreach (int cam in new[] { 1, 2 })
            {
                Assert.Equal(30 + cam, cna.CnaValueArray[cam].BlackMaster.m_value);
                Assert.Equal(cam, cna.CnaValueArray[cam].FilterND.m_value);
                Assert.Equal(1200 + cam, cna.CnaValueArray[cam].Iris.m_value);
                Assert.Equal(10 + cam, cna.CnaValueArray[cam].Matrix6Hue.m_value);   // 位相ごとの 0x3D
            }
        }

        /// <summary>MsuWindow.GetSnapCommand (WPF のウィンドウの private メソッド) と同じ変換</summary>
        private static byte[] GetSnapCommand(byte[] command)
        {
            var snapCommand = new byte[0x3D];
            if ((command[0] == 0x29 && command[1] < 0x80)
                || (command[0] == 0x49 && !(0x10 <= command[1] && command[1] <= 0x3F || command[1] >= 0x80)))
            {
                snapCommand[0] = 0x03;
                snapCommand[1] = (byte)(command[0] - 0x08);
                snapCommand[2] = command[1];
                snapCommand[3] = command[2];
            }
            else
            {
                snapCommand[0] = 0x04;
                Array.Copy(command, 0, snapCommand, 1, 4);
            }
            return snapCommand;
        }
    }
}
