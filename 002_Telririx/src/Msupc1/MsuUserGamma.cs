/*
 * Wraps one user gamma file: ReadGm2 loads it from disk and LoadGm2 sends it to a camera, each
 * reporting failure as false.
 */
using System;
using System.IO;

using Cna = Telririx.Common.CnaClassLibrary;
using CsmCfg = Telririx.Common.CameraFile;

namespace Telririx.Msupc1
{
    /// <summary>
    /// ユーザーガンマデータ
    /// </summary>
    public class MsuUserGamma
    {
        /// <summary>ユーザーガンマファイル</summary>
        public CsmCfg.OtherFile m_gm2File;

        /// <summary>カメラコネクション</summary>
        Cna.Cnalib m_cna;
        /// <summary>ユーザーガンマグループファイル</summary>
        MsuUserGammaGroup m_gg2;

        /// <summary>gm2のパスを示す値</summary>
        public string FilePath { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="gg2"></param>
        public MsuUserGamma(Cna.Cnalib cna,
                            MsuUserGammaGroup gg2)
        {
            m_cna = cna;
            m_gg2 = gg2;
        }

        /// <summary>
        /// ファイルから読み込む
        /// </summary>
        public bool ReadGm2(string gm2_path)
        {
            if (String.IsNullOrEmpty(gm2_path))
            {
                return false;
            }

            // The path is stored before the read, so it changes even if the read fails.
            this.FilePath = gm2_path;

            try
            {
                // ファイルから読み込み
                m_gm2File = new CsmCfg.OtherFile();
                using (BinaryReader reader = new BinaryReader(File.OpenRead(this.FilePath), System.Text.Encoding.ASCII))
                {
                    m_gm2File.ReadFromFile(reader);
                }
            }
            catch (Exception)
            {
                // Any I/O or parse error becomes false without a message; MsuUserGammaGroup shows
                // the error dialog.
                return false;
            }
            return true;
        }

        /// <summary>
        /// カメラへ書き込む
        /// </summary>
        /// <param name="cam_no"></param>
        public bool LoadGm2(int cam_no)
        {
            // Nothing can be sent until ReadGm2 has created the file object.
            if (m_gm2File == null)
            {
                return false;
            }

            try
            {
                // カメラへ書き込む
                if (!m_gm2File.SaveToCamera(m_cna, cam_no))
                {
                    // LoadGm2 sends the file to the camera; a false result from SaveToCamera goes
                    // through the catch, so every failure returns false.
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
