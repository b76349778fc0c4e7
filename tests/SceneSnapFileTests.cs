/*
 * Integration tests that store scene, snap and preset-matrix files from a camera reached through a
 * Cnalib from CnalibTests.StartCna, then recall them into the camera's CnaValue. The
 * store-and-recall tests set a value with a Send...Com call, read it into a file object, change
 * the camera value, and write the file back. Seeing the old value return proves the file carried
 * it. Camera reads go through a transfer handle. Those tests request a receive and release it
 * first so LoadFromCamera finds a free transfer, then check the handle is idle after the load. The
 * snap tests show ReadFromTable copies only valid values, and the last test checks that WritePmf
 * leaves no tail of an older, longer file.
 */
using System;
using System.IO;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;
using Xunit;

namespace Telririx.Tests
{
    /// <summary>
    /// シーンファイル・スナップファイル・プリセットマトリクスファイルのストアとリコール
    /// (カメラファイルのクラスと Cnalib を通し、スタンドインのカメラへ)
    /// </summary>
    public class SceneSnapFileTests
    {
        [Fact]
        public void SceneFileStoredFromCameraIsRecalledIntoItsCnaValue()
        {
            // Send...Com calls act on the camera chosen by SendCamselCom, which is why the value
            // set next lands in CnaValueArray[1].
            Cnalib cna = CnalibTests.StartCna();
            Assert.True(cna.SendCamselCom(1));
            Assert.True(cna.SendBlackMasterCom(AddressModifier.NONE, CommandModifier.CM_ABS, 25));

            // Requesting a receive of scene 3 for camera 1 and releasing it at once gives a handle
            // whose status can be checked after the load.
            int handle = cna.RequestFileReceive((byte)CameraFileHeader.KindOfFile.SCENE_FILE, 3, 0x20, 1, 0, 0, 0, null, false);
            Assert.True(cna.ReleaseFileTrans(handle));   // 読み込みはこの空いた転送を取る

            // ストア (MsuScene.LoadFromCameraScn): カメラのシーン 3 を読む
            SceneFile scn = new SceneFile();
            // Reading scene 3 takes the camera's current values, including the black level of 25
            // set above.
            Assert.True(scn.LoadFromCamera(cna, 1, 3));
            Assert.Equal(Cnalib.FileTransStatus.FTS_IDLE, cna.CheckFileTrans(handle));   // 読み込んだ転送は解放される
            short black = 0;
            // GetAnCommandData returns a negative result when the file lacks the entry, so >= 0 is
            // the found check; the value comes back through the ref argument.
            Assert.True(scn.GetAnCommandData(0x23, 0xA9, ref black) >= 0);
            Assert.Equal(25, black);

            // Moving the black level to -7 before the recall makes the recall visible, since only
            // the file still holds 25.
            Assert.True(cna.SendBlackMasterCom(AddressModifier.NONE, CommandModifier.CM_ABS, -7));
            Assert.Equal(-7, cna.CnaValueArray[1].BlackMaster.m_value);

            // リコール (MsuScene.SaveToCameraScn)
            Assert.True(scn.SaveToCamera(cna, 1));
            // SaveToCamera sends the file's values to camera 1, bringing the black level back to
            // 25.
            Assert.Equal(25, cna.CnaValueArray[1].BlackMaster.m_value);
        }

        [Fact]
        public void SnapFileTakenFromTheCameraHoldsItsLevel()
        {
            Cnalib cna = CnalibTests.StartCna();
            Assert.True(cna.SendCamselCom(2));
            // The iris value 1234 is set on camera 2, the camera whose table the snap file reads
            // below.
            Assert.True(cna.SendIrisCom(AddressModifier.NONE, CommandModifier.CM_ABS, 1234));

            // CAMERA TO PC (CopyToSnapData): カメラの値からスナップデータを作る
            SnapFile snf = new SnapFile();
            // A snap file is filled straight from the CnaValue table after InitHeader; no file
            // transfer or handle is used.
            snf.InitHeader(2, 1);
            snf.ReadFromTable(cna.CnaValueArray[2]);
            short iris = 0;
            Assert.True(snf.GetAnCommandData(0x23, 0x60, ref iris) >= 0);
            Assert.Equal(1234, iris);
        }

        [Fact]
        public void SnapFileTakenAfterAScanHoldsTheSwitchBytesTheScanAsked()
        {
            Cnalib cna = CnalibTests.StartCna();
            Assert.True(cna.SendCamselCom(2));
            Assert.True(cna.SendKneeOnCom(AddressModifier.NONE, CommandModifier.CM_ABS, true));
            Assert.True(cna.SendKneeMaxOnCom(AddressModifier.NONE, CommandModifier.CM_ABS, true));
            Assert.True(cna.SendSoftKneeOnCom(AddressModifier.NONE, CommandModifier.CM_ABS, true));
            // Clearing Connect invalidates the three knee switches just sent, so only what a later
            // scan asks for becomes valid again.
            cna.CnaValueArray[2].Connect = false;   // 切断で値は無効になる

            // CAMERA TO PC (MsuWindow.ScanSnapFilesBt_DoWork → CopyToSnapData): Knee パネルの一覧を走査してから
            // スナップデータを作る。無効な値は ReadFromTable が置かないので、一覧にないスイッチバイトはファイルにない
            bool on = false;
            int index = 0;
            CommandId[] values = { CommandId.CMDID_KNEEPOINTMASTER };
            // CameraScan is called until it returns true, with index carrying the position in the
            // list between calls.
            while (!cna.CameraScan(ref index, values, null, true)) { }
            SnapFile snf = new SnapFile();
            snf.InitHeader(2, 1);
            snf.ReadFromTable(cna.CnaValueArray[2]);
            // Scanning only the knee point master leaves the switch bytes invalid, so the
            // KneeMaxOn bit is absent and the lookup is negative.
            Assert.True(snf.GetBitCommandData(0x29, 0x87, 4, ref on) < 0);

            index = 0;
            // Scanning these three items brings back the bytes that hold the three knee switches;
            // ReadFromTable on the same SnapFile then adds them.
            CommandId[] switches = { CommandId.CMDID_CHUFUNC01, CommandId.CMDID_CHUFUNC05, CommandId.CMDID_CHUMODE05 };
            while (!cna.CameraScan(ref index, switches, null, true)) { }
            snf.ReadFromTable(cna.CnaValueArray[2]);
            Assert.True(snf.GetBitCommandData(0x29, 0x81, 5, ref on) >= 0 && on);   // KneeOn
            Assert.True(snf.GetBitCommandData(0x29, 0x87, 4, ref on) >= 0 && on);   // KneeMaxOn
            Assert.True(snf.GetBitCommandData(0x29, 0x90, 7, ref on) >= 0 && on);   // SoftKneeOn (送信のない CHUMODE05)
        }

        [Fact]
        public void PresetMatrixFileStoredFromCameraIsRecalledIntoItsCnaValue()
        {
            Cnalib cna = CnalibTests.StartCna();
            Assert.True(cna.SendCamselCom(3));
            Assert.True(cna.SendMatrixRGCom(AddressModifier.NONE, CommandModifier.CM_ABS, 50));

            // A free transfer handle is prepared the same way as for the scene file, this time for
            // camera 3.
            int handle = cna.RequestFileReceive(26, 1, 0x20, 3, 0, 0, 0, null, false);
            Assert.True(cna.ReleaseFileTrans(handle));   // 読み込みはこの空いた転送を取る

            // ストア (MsuPresetMatrix.LoadFromCameraPmf)
            PresetMatrixFile pmf = new PresetMatrixFile();
            // LoadFromCamera(cna, 3, 1) reads preset matrix file 1 from camera 3, where MatrixRG
            // is 50.
            Assert.True(pmf.LoadFromCamera(cna, 3, 1));
            Assert.Equal(Cnalib.FileTransStatus.FTS_IDLE, cna.CheckFileTrans(handle));   // 読み込んだ転送は解放される

            Assert.True(cna.SendMatrixRGCom(AddressModifier.NONE, CommandModifier.CM_ABS, 0));
            Assert.Equal(0, cna.CnaValueArray[3].MatrixRG.m_value);

            // リコール (MsuPresetMatrix.Loadpmf)
            Assert.True(pmf.SaveToCamera(cna, 3));
            // SaveToCamera writes the stored 50 back over the 0 set just before.
            Assert.Equal(50, cna.CnaValueArray[3].MatrixRG.m_value);
        }

        [Fact]
        public void PresetMatrixFileSavedOverALongerFileKeepsOnlyItsOwnBytes()
        {
            Cnalib cna = CnalibTests.StartCna();
            Assert.True(cna.SendCamselCom(3));
            PresetMatrixFile pmf = new PresetMatrixFile();
            Assert.True(pmf.LoadFromCamera(cna, 3, 1));
            MemoryStream ms = new MemoryStream();
            // The in-memory write gives the exact bytes the file on disk must hold.
            Assert.True(pmf.WriteToFile(new BinaryWriter(ms)));

            // セーブ (MsuPresetMatrixGroup.WritePmg → WritePmf): 消せなかった古い長いファイルの上に書く
            string path = Path.GetTempFileName();
            try
            {
                // The target is pre-filled with 100 more zero bytes than the real content, so a
                // write that kept the old length would leave a zero tail.
                File.WriteAllBytes(path, new byte[ms.Length + 100]);
                // MsuPresetMatrix gets a null second argument and receives the loaded file through
                // m_pmfFile, so no camera read is needed for the save.
                MsuPresetMatrix mpm = new MsuPresetMatrix(cna, null) { m_pmfFile = pmf };
                Assert.True(mpm.WritePmf(path));
                // Byte-for-byte equality with the in-memory copy shows the old tail is gone.
                Assert.Equal(ms.ToArray(), File.ReadAllBytes(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
