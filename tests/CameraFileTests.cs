/*
 * Round-trips the camera file types through memory streams, a temp folder and the cameras started
 * by CnalibTests.StartCna. Disk tests build a file in memory and write it with WriteToFile. Reread
 * wraps the written bytes in a new reader, and the test then checks what ReadFromFile or
 * CameraFileHeader.ReadFromFileWithCheck restores. Camera load tests request a receive transfer
 * and release it before calling LoadFromCamera, then check the header the load builds and that the
 * transfer is idle again. SrLiveMetadataFile tests also pass written files to
 * Cnalib.CheckSrLiveMetadataFileFormat.
 */
using System.IO;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Xunit;

namespace Telririx.Tests
{
    /// <summary>
    /// カメラファイルの保存と読み出しの決まり (ディスクへ、スタンドインのカメラへ)
    /// </summary>
    public class CameraFileTests
    {
        /// <summary>
        /// Copies the bytes written so far into a fresh stream at position 0, so reading starts at
        /// the file's beginning without rewinding or sharing the writer's stream.
        /// </summary>
        private static BinaryReader Reread(MemoryStream ms)
        {
            return new BinaryReader(new MemoryStream(ms.ToArray()));
        }

        /// <summary>
        /// Builds a SnapFile for camera 2, file 5 (InitHeader takes the camera number first, as the
        /// header checks in the next test show), with a data length of 4 bytes per command: two
        /// commands give 8.
        /// </summary>
        private static SnapFile SnapFileOf(params SnapData[] data)
        {
            SnapFile snf = new SnapFile();
            snf.InitHeader(2, 5);
            snf.m_data = data;
            snf.m_header.m_dataLen = (uint)(data.Length * 4);
            return snf;
        }

        [Fact]
        public void SnapFileWrittenToDiskReadsBackItsHeaderAndCommands()
        {
            // 1234 is 0x04D2, so the first command is stored as 0x23 0x60 0x04 0xD2 with the high
            // byte first; the second is built from four explicit bytes and comes back unchanged.
            SnapFile snf = SnapFileOf(new SnapData(0x23, 0x60, 1234), new SnapData(0x29, 0x03, 2, 0xFF));
            MemoryStream ms = new MemoryStream();
            Assert.True(snf.WriteToFile(new BinaryWriter(ms)));
            // 64 bytes of comment and a 128-byte header come before the data, and two 4-byte
            // commands make up the remaining 8.
            Assert.Equal(64 + 128 + 8, ms.Length);

            SnapFile read = new SnapFile();
            Assert.True(read.ReadFromFile(Reread(ms)));
            Assert.Equal(185, read.m_header.m_fileType);
            Assert.Equal(5, read.m_header.m_fileNo);
            Assert.Equal(2, read.m_header.m_camNo);
            Assert.Equal(8u, read.m_header.m_dataLen);
            Assert.Equal(new byte[] { 0x23, 0x60, 0x04, 0xD2 }, read.m_data[0].m_command);
            Assert.Equal(new byte[] { 0x29, 0x03, 0x02, 0xFF }, read.m_data[1].m_command);
        }

        [Fact]
        public void SnapFileReadKeepsTheLastOfARepeatedCommand()
        {
            // Three commands are written with a data length of 12, and the first and third share
            // the bytes 0x23 0x60.
            SnapFile snf = SnapFileOf(new SnapData(0x23, 0x60, 100), new SnapData(0x23, 0xA9, 5), new SnapData(0x23, 0x60, 200));
            MemoryStream ms = new MemoryStream();
            Assert.True(snf.WriteToFile(new BinaryWriter(ms)));

            SnapFile read = new SnapFile();
            Assert.True(read.ReadFromFile(Reread(ms)));
            // Reading merges the pair into the slot of the first occurrence, which holds the later
            // value 200, so two commands remain and the data length drops from 12 to 8.
            Assert.Equal(2, read.m_data.Length);
            Assert.Equal(new byte[] { 0x23, 0x60, 0x00, 200 }, read.m_data[0].m_command);
            Assert.Equal(8u, read.m_header.m_dataLen);
        }

        [Fact]
        public void HeaderLongerThanThisVersionSkipsItsExtraBytes()
        {
            CameraFileHeader hdr = new CameraFileHeader();
            hdr.Clear();
            hdr.m_fileCode = CameraFileHeader.FILE_CODE;
            // 136 is 8 bytes longer than the 128-byte header this version writes, and those 8
            // bytes follow as zeros.
            hdr.m_headerLen = 136;
            // The data length matches the two bytes written after the padding, which the last
            // assertion reads.
            hdr.m_dataLen = 2;
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            Assert.True(hdr.WriteToFile(bw));
            bw.Write(new byte[8]);
            bw.Write(new byte[] { 0x12, 0x34 });

            BinaryReader br = Reread(ms);
            CameraFileHeader read = new CameraFileHeader();
            // ReadFromFileWithCheck has to consume the 8 extra bytes so that the reader stops
            // exactly at the data.
            Assert.True(read.ReadFromFileWithCheck(br));
            Assert.Equal("CAM", read.m_fileCode);
            Assert.Equal(new byte[] { 0x12, 0x34 }, br.ReadBytes(2));
        }

        [Theory]
        [InlineData(64, 2u)]
        [InlineData(128, 70000u)]
        public void HeaderTooShortOrWithTooMuchDataIsRefused(int header_len, uint data_len)
        {
            CameraFileHeader hdr = new CameraFileHeader();
            hdr.Clear();
            // One case gives a header length of 64, below the 128 of this version; the other keeps
            // 128 but claims 70000 bytes of data.
            hdr.m_headerLen = (ushort)header_len;
            hdr.m_dataLen = data_len;
            MemoryStream ms = new MemoryStream();
            Assert.True(hdr.WriteToFile(new BinaryWriter(ms)));

            // Only the outcome is checked: a fresh header refuses both cases.
            Assert.False(new CameraFileHeader().ReadFromFileWithCheck(Reread(ms)));
        }

        [Fact]
        public void RcpaFileWrittenToDiskReadsBackItsRangeAndSixEntriesInOneBlock()
        {
            RcpaFile pnl = new RcpaFile();
            pnl.InitHeader(1, 1);
            pnl.m_extModelCode = 0x1234;
            pnl.m_range = new RcpaRangeData() { m_system_no = 2, m_gl_gp = 1, m_gl_gp_no_min = 3, m_gl_gp_no_max = 9 };
            pnl.m_data = new System.Collections.Generic.List<RcpaActListData>();
            // Six entries numbered 1 to 6, each with a single status byte; one block holds all
            // six, so the length below counts one block.
            for (int i = 1; i <= 6; i++)
                pnl.m_data.Add(new RcpaActListData() { m_gl_gp_no = (ushort)i, m_system_no = 2, m_syscam_no = (byte)i, m_gl_gp_stat = new System.Collections.Generic.List<byte> { 1 } });
            MemoryStream ms = new MemoryStream();
            Assert.True(pnl.WriteToFile(new BinaryWriter(ms)));
            // コメント, ヘッダ, 予約 2 + 拡張型式コード 2, 範囲 (8), 実装状態 1 ブロック (2 + 7 + 6 × 5)
            Assert.Equal(64 + 128 + 4 + 8 + 39, ms.Length);

            // RcpaFile.ReadFromFile is static and returns a new file, unlike the instance readers
            // of the other file types here.
            RcpaFile read = RcpaFile.ReadFromFile(Reread(ms));
            Assert.Equal(0x1234, read.m_extModelCode);
            Assert.Equal(9, read.m_range.m_gl_gp_no_max);
            Assert.Equal(new ushort[] { 1, 2, 3, 4, 5, 6 }, read.m_data.ConvertAll(d => d.m_gl_gp_no));
        }

        [Fact]
        public void OperatorFileWrittenToDiskReadsBackItsCommandAndPathRecords()
        {
            OperatorFile opf = new OperatorFile();
            // The header object is assigned before InitHeader, which then sets camera 1 and file 2
            // on it.
            opf.m_header = new CameraFileHeader();
            opf.InitHeader(1, 2);
            opf.m_data = new[] { new OperatorData(), new OperatorData() };
            // The bytes are copied into the m_command buffers the OperatorData objects already
            // hold rather than replacing them, so the comparisons below cover the whole buffers,
            // trailing bytes included.
            new byte[] { 0x23, 0x60, 0x00, 0x05 }.CopyTo(opf.m_data[0].m_command, 0);
            new byte[] { 0xFA, 0x01, 0x04, 0x00, (byte)'a', (byte)'b', (byte)'c' }.CopyTo(opf.m_data[1].m_command, 0);
            opf.m_header.m_dataLen = 4 + 4 + 3;   // 0xFA の記録は 4 バイトに文字列 (3 バイト) が続く
            MemoryStream ms = new MemoryStream();
            Assert.True(opf.WriteToFile(new BinaryWriter(ms)));
            // The two records take 4 + 7 = 11 bytes after the 64-byte comment and the 128-byte
            // header.
            Assert.Equal(64 + 128 + 11, ms.Length);

            OperatorFile read = new OperatorFile();
            Assert.True(read.ReadFromFile(Reread(ms)));
            Assert.Equal(opf.m_data[0].m_command, read.m_data[0].m_command);
            Assert.Equal(opf.m_data[1].m_command, read.m_data[1].m_command);
        }

        [Fact]
        public void NewCameraFileNumbersSkipTakenFilesInAFolderWithBraces()
        {
            // The folder name contains braces, which string.Format would read as placeholders, so
            // the format passed in names only the file, starts with the separator, and is joined
            // to the folder by concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "cam{files}");
            Directory.CreateDirectory(dir);
            string fmt = Path.DirectorySeparatorChar + "{0:D8}.SNF";
            // string.Format(fmt, 1) gives the separator followed by 00000001.SNF, so file number 1
            // is taken.
            File.WriteAllBytes(dir + string.Format(fmt, 1), new byte[0]);
            try
            {
                // Asking for two numbers skips the taken 1 and returns 2 and 3.
                Assert.Equal(new[] { 2, 3 }, CameraFileHeader.GetNewCamFileNo(dir, fmt, 2));
            }
            finally
            {
                // The recursive delete removes the created file along with the folder, even when
                // the assertion fails.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ConverterFileWrittenToDiskReadsBackItsCommentHeaderAndData()
        {
            ConverterFile cvf = new ConverterFile();
            cvf.m_header = new CameraFileHeader();
            cvf.InitHeader(3, 4);
            cvf.m_data = new ConverterFileData() { m_command = new byte[] { 1, 2, 3, 4, 5 } };
            cvf.m_header.m_dataLen = 5;
            MemoryStream ms = new MemoryStream();
            Assert.True(cvf.WriteToFile(new BinaryWriter(ms)));

            ConverterFile read = new ConverterFile();
            // Set beforehand so that the later assertion shows a successful read clears IsDirty.
            read.IsDirty = true;
            Assert.True(read.ReadFromFile(Reread(ms)));
            Assert.False(read.IsDirty);
            Assert.Equal(0xBB, read.m_header.m_fileType);
            Assert.Equal(4, read.m_header.m_fileNo);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, read.m_data.m_command);
            // m_comment is never set in this test, so the text read back comes from what
            // InitHeader or WriteToFile supplies.
            Assert.StartsWith("Windows\r\n", read.m_comment);
        }

        [Fact]
        public void ConverterFileLoadedFromCameraGetsAHeaderOfItsOwn()
        {
            // Eight cameras are started so that camera 6 exists, and the black master value gives
            // camera 6 a held value before the load.
            Cnalib cna = CnalibTests.StartCna(8);
            Assert.True(cna.SendCamselCom(6));
            Assert.True(cna.SendBlackMasterCom(AddressModifier.NONE, CommandModifier.CM_ABS, 12));
            int handle = cna.RequestFileReceive(0x1B, 2, 0x20, 6, 0, 0, 0, null, false);
            Assert.True(cna.ReleaseFileTrans(handle));   // 読み込みはこの空いた転送を取る

            ConverterFile cvf = new ConverterFile();
            // LoadFromCamera builds the header from its arguments: camera 6, file 2 and the
            // comment HDR-1. It also sets file type 0xBB and a data length equal to the bytes
            // received.
            Assert.True(cvf.LoadFromCamera(cna, 6, 2, "HDR-1"));
            Assert.Equal(Cnalib.FileTransStatus.FTS_IDLE, cna.CheckFileTrans(handle));   // 読み込んだ転送は解放される
            Assert.Equal(FtStat.FTSTAT_SUCCESS, cvf.FtStatus);
            Assert.Equal(0xBB, cvf.m_header.m_fileType);
            Assert.Equal(2, cvf.m_header.m_fileNo);
            Assert.Equal(6, cvf.m_header.m_camNo);
            Assert.Equal("HDR-1", cvf.m_header.m_comment);
            Assert.True(cvf.m_header.m_dataLen > 0);
            Assert.Equal((int)cvf.m_header.m_dataLen, cvf.m_data.m_command.Length);
        }

        [Fact]
        public void OtherFileLoadedFromCameraReleasesItsTransfer()
        {
            Cnalib cna = CnalibTests.StartCna();
            Assert.True(cna.SendCamselCom(2));
            Assert.True(cna.SendBlackMasterCom(AddressModifier.NONE, CommandModifier.CM_ABS, 7));
            int handle = cna.RequestFileReceive((byte)CameraFileHeader.KindOfFile.REFERENCE_FILE, 1, 0x20, 2, 0, 0, 0, null, false);
            Assert.True(cna.ReleaseFileTrans(handle));   // 読み込みはこの空いた転送を取る

            OtherFile file = new OtherFile();
            // The released receive named REFERENCE_FILE, file 1 and camera 2, the same kind and
            // camera this load uses.
            Assert.True(file.LoadFromCamera(cna, 2, CameraFileHeader.KindOfFile.REFERENCE_FILE));
            Assert.Equal(Cnalib.FileTransStatus.FTS_IDLE, cna.CheckFileTrans(handle));
        }

        [Fact]
        public void ConverterFileWrittenToAnEmptySlotBecomesLoadable()
        {
            Cnalib cna = CnalibTests.StartCna(4);
            Assert.True(cna.SendCamselCom(3));
            ConverterFile cvf = new ConverterFile();
            cvf.m_header = new CameraFileHeader();
            cvf.InitHeader(3, 5);
            cvf.m_data = new ConverterFileData() { m_command = new byte[] { 1, 2, 3, 4 } };
            cvf.m_header.m_dataLen = 4;
            // PC → カメラ (Other Files の Converter): 空きのスロット 5 へ。その Load ボタンはファイルの有無を読む
            Assert.True(cvf.SaveToCamera(cna, 3, 5));
            // Slot 5 is index 4 of the zero-based ConverterFileStatus, and the save leaves that
            // entry both valid and true.
            Assert.True(cna.CnaValueArray[3].ConverterFileStatus[4].m_valid);
            Assert.True(cna.CnaValueArray[3].ConverterFileStatus[4].m_value);
        }

        [Fact]
        public void SrLiveMetadataFileSavedToCameraLoadsBackTheSameBytes()
        {
            Cnalib cna = CnalibTests.StartCna();
            SrLiveMetadataFile file = new SrLiveMetadataFile();
            // Six bytes, so FileSize after the load can be checked against 6.
            file.m_data = new OtherFileData() { m_command = new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55 } };
            Assert.True(file.SaveToCamera(cna, 3, 7));
            // FtRate reads 100 once the save has finished.
            Assert.Equal(100, file.FtRate);

            // The receive uses the same 7 and 3 as the save above, and is released so that the
            // load can take it.
            int handle = cna.RequestFileReceive(190, 7, 0x20, 3, 0, 0, 32, null, false);
            Assert.True(cna.ReleaseFileTrans(handle));   // 読み込みはこの空いた転送を取る
            SrLiveMetadataFile read = new SrLiveMetadataFile();
            read.IsDirty = true;
            // A successful load replaces m_data with the saved bytes, sets FileSize to their count
            // and clears the IsDirty flag set beforehand.
            Assert.True(read.LoadFromCamera(cna, 3, 7));
            Assert.Equal(Cnalib.FileTransStatus.FTS_IDLE, cna.CheckFileTrans(handle));   // 読み込んだ転送は解放される
            Assert.Equal(6u, read.FileSize);
            Assert.Equal(file.m_data.m_command, read.m_data.m_command);
            Assert.False(read.IsDirty);

            // このファイル (4 バイトのコマンドの並びでない) も空のファイルも、PC → カメラの前の確認で拒まれる
            string path = Path.GetTempFileName();
            try
            {
                using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
                {
                    Assert.True(read.WriteToFile(bw));
                }
                Assert.False(cna.CheckSrLiveMetadataFileFormat(path));
                // An empty file is checked separately and is refused as well.
                File.WriteAllBytes(path, new byte[0]);
                Assert.False(cna.CheckSrLiveMetadataFileFormat(path));

                // カメラ 2 から読んだ (その保持値の) ファイルは通る
                Assert.True(cna.SendBlackMasterCom(AddressModifier.ADR_BROADCAST, CommandModifier.CM_ABS, 25));
                // Camera 2 is not selected but took the broadcast value, and loading its bank 1
                // gives a file that the check accepts.
                SrLiveMetadataFile kept = new SrLiveMetadataFile();
                Assert.True(kept.LoadFromCamera(cna, 2, 1));
                using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
                {
                    Assert.True(kept.WriteToFile(bw));
                }
                Assert.True(cna.CheckSrLiveMetadataFileFormat(path));
            }
            finally
            {
                // The temp file is deleted whether or not an assertion fails.
                File.Delete(path);
            }
        }

        [Fact]
        public void SrLiveMetadataStatesComeBackWithTheConfigScan()
        {
            Cnalib cna = CnalibTests.StartCna();
            Assert.True(cna.SendCamselCom(3));
            // Gives camera 3 held once-on and continuously-on states; the assertions below show
            // once-on true and continuously-on false after the scan.
            Assert.True(cna.SendSRLiveMetadataOnceOnCom(false, CommandModifier.CM_ABS, true, false));
            cna.CnaValueArray[3].Connect = false;   // 切断で値は無効になる

            // MsuConfigConverterSRLiveMetadataPanelControl.CreateScanCommand のバッファを Config の走査が送る
            byte[] com = new byte[61];
            // SendChuMode01Com only fills the 61-byte buffer here, and SendCom then sends it; the
            // answer restores both states.
            Assert.True(cna.SendChuMode01Com(false, CommandModifier.CM_REL, 0, 0, com, true));
            Assert.True(cna.SendCom(com));
            Assert.True(cna.CnaValueArray[3].SRLiveMetadataOnceOn.m_valid && cna.CnaValueArray[3].SRLiveMetadataOnceOn.m_value);
            Assert.True(cna.CnaValueArray[3].SRLiveMetadataContinuouslyOn.m_valid && !cna.CnaValueArray[3].SRLiveMetadataContinuouslyOn.m_value);
        }

        [Fact]
        public void SrLiveMetadataLoadOfAnEmptyBankFailsAndKeepsTheData()
        {
            Cnalib cna = CnalibTests.StartCna();
            SrLiveMetadataFile file = new SrLiveMetadataFile();
            OtherFileData kept = new OtherFileData() { m_command = new byte[] { 9 } };
            file.m_data = kept;

            // Camera 0, bank 9 has no file, so the load fails with FTSTAT_FAILURE and m_data still
            // holds the same object set above.
            Assert.False(file.LoadFromCamera(cna, 0, 9));
            Assert.Equal(FtStat.FTSTAT_FAILURE, file.FtStatus);
            Assert.Same(kept, file.m_data);
        }
    }
}
