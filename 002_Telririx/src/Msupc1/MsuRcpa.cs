/*
 * Loads and saves a group of pattern matching setting files. A group file lists file numbers, and
 * each number names an "RCPnnnnn.PNL" file in the same directory. MsuRcpaGroup reads the group
 * file first, then creates one MsuRcpa per entry and reads its PNL file; Pnl[i] always pairs with
 * PdgFile.m_data[i]. Writing removes the old group and the PNL files it lists, writes the group
 * file, then writes each PNL file. Read and write errors show a message box built from application
 * resource strings and return false. The remaining types hold a visibility flag with a panel, or
 * three bytes for a group and an address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.CommonControls;

namespace Telririx.Msupc1
{
	/// <summary>
	/// 原点カメラ画像パターングループマッチング設定情報クラス
	/// </summary>
	public class MsuRcpaGroup
	{
		// == メンバー変数声明 ==
		Cnalib m_cna;									// 各種コマンドライブラリクラス
		MsuWindow m_msu;								// 顕微鏡カメラ画像Windowクラス

		// == プロパティー声明 ==
		public RcpaGroupFile PdgFile { get; set; }		// 原点カメラ画像パターングループマッチング設定情報ファイルクラス
		/// <summary>
		/// Parallel to PdgFile.m_data: the PNL file for entry i is loaded into element i.
		/// </summary>
		public MsuRcpa[] Pnl { get; set; }				// 原点カメラ画像パターングループマッチング設定情報配列クラス
		/// <summary>
		/// Set by ReadPdg and by WritePdg when it is given a path; WritePdg with no path saves back
		/// to this one.
		/// </summary>
		public string FilePath { get; set; }			// 原点カメラ画像パターングループマッチング設定情報ファイルパス

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="cna">各種コマンドライブラリクラス</param>
		/// <param name="msu">顕微鏡カメラ画像Windowクラス</param>
		public MsuRcpaGroup(Cnalib cna, MsuWindow msu)
		{
			m_cna = cna;
			m_msu = msu;
		}

		/// <summary>
		/// パターングループのファイルを読み込む
		/// </summary>
		/// <param name="pdg_path">原点カメラ画像パターングループマッチング設定情報ファイルパス</param>
		/// <returns>成功、失敗</returns>
		public bool ReadPdg( string pdg_path)
		{
			// Returns before FilePath is touched, so an empty path keeps the previous path.
			if (string.IsNullOrEmpty(pdg_path))			// パス指定がないとき
				return false;

			// Assigned before the read, so FilePath holds the new path even if the read below
			// fails.
			FilePath = pdg_path;

			// パターングループのファイルを読み込む
			try
			{
				PdgFile = new RcpaGroupFile();
				using (BinaryReader buff = new BinaryReader(File.OpenRead(FilePath), Encoding.ASCII))
				{
					PdgFile = RcpaGroupFile.ReadFromFile(buff);
					PdgFile.FilePath = FilePath;
				}
			}
			catch
			{
				// Covers both opening and parsing; the message is formatted with the failing path.
				string title = (string)Application.Current.FindResource("ErrorCaption");
				MessageBoxBlackWindow.Show( string.Format((string)Application.Current.FindResource("ReadPdgErrorMessage"), FilePath), title, MessageBoxButton.OK);
				return false;
			}

			string dir = Path.GetDirectoryName(FilePath);

			// パターンマッチングのファイルを読み込む
			Pnl = new MsuRcpa[PdgFile.m_data.Count()];
			// The number of entries in the group file sets the size of Pnl.
			for (int i = 0; i < PdgFile.m_data.Count(); ++i)
			{
				Common.MsuDispatcher.EventDispatcher.DoEvents();

				// The directory and a five-digit, zero-padded number are joined with a backslash,
				// so entry number 7 in directory "data" gives "data\RCP00007.PNL".
				string path = dir + string.Format(@"\RCP{0:D5}.PNL", PdgFile.m_data[i].m_rcpaFileNo);
				Pnl[i] = new MsuRcpa(m_cna, m_msu, this);
				// Stops at the first PNL file that cannot be read; ReadPnl has already shown its
				// own message, earlier elements stay loaded and later ones stay null.
				if (!Pnl[i].ReadPnl(path))
					return false;

				// Numbers each file by its position, starting at 1 (index 0 gives 1); the byte
				// cast wraps, so index 255 gives 0.
				if (Pnl[i] != null)
					Pnl[i].PnlFile.m_header.m_fileNo = (byte)(i + 1);	// 原点カメラ画像パターンマッチング設定情報ファイル番号を付ける
			}

			return true;
		}

		/// <summary>
		/// パターングループファイルをセーブする
		/// </summary>
		/// <param name="pdg_path">パターングループ保存パス</param>
		/// <returns>成功、失敗</returns>
		/// <remarks>パスがnullの場合はデフォルトのパスで保存する</remarks>
		public bool WritePdg(string pdg_path)
		{
			// Needs a prior ReadPdg, or both properties set by the caller.
			if ((PdgFile == null) || (Pnl == null))			// メンバがないとき
				return false;

			// An empty path saves over FilePath and keeps the existing file numbers; a given path
			// is a save-as and gets fresh numbers in the target directory.
			bool save_as = false;
			if (string.IsNullOrEmpty(pdg_path))		// パス指定がないとき
			{
				if (string.IsNullOrEmpty(FilePath))	// パス指定もファイルパスもない時
					return false;
			}
			else
			{
				save_as = true;
				FilePath = pdg_path;
			}

			// 原点カメラ画像マッチング情報ファイル番号を付ける
			string dir = Path.GetDirectoryName(FilePath);
			// Asks for m_fileCount unused numbers in the target directory; null means none are
			// free, and nothing has been deleted or written yet.
			if (save_as)
			{
				// ファイルグループのファイル番号を付ける
				int[] new_num = CameraFileHeader.GetNewCamFileNo(dir, @"\RCP{0:D5}.PNL", PdgFile.m_header.m_fileCount);
				if (new_num == null)		// 新規ファイル番号が無い時
				{
					string title = (string)Application.Current.FindResource("ErrorCaption");
					MessageBoxBlackWindow.Show((string)Application.Current.FindResource("PnlFileFullErrorMessage"), title, MessageBoxButton.OK);
					return false;
				}

				// パターングループファイルのファイル番号を付ける
				if (PdgFile.m_data == null)
					PdgFile.m_data = new List<RcpaGroupData>();
				else
					PdgFile.m_data.Clear();
				// Rebuilds the entries from the header count, so m_data follows m_fileCount rather
				// than the length of Pnl.
				for (int i = 0; i < PdgFile.m_header.m_fileCount; ++i)
				{
					RcpaGroupData data = new RcpaGroupData();
					data.m_rcpaFileNo = (UInt16)new_num[i];
					PdgFile.m_data.Add(data);
				}
			}

			// 原点カメラ画像パターングループマッチング設定情報ファイルを削除する
			DeletePdg(FilePath);

			// 原点カメラ画像パターングループマッチング設定情報ファイルを書き出す
			try
			{
				// Before this, DeletePdg removed any group file already at FilePath and the PNL
				// files it listed; its result is ignored, so a missing file just means nothing was
				// removed. File.Create then truncates or creates the group file.
				using (BinaryWriter buff = new BinaryWriter(File.Create(FilePath), Encoding.ASCII))
				{
					PdgFile.WriteToFile(buff);
				}
			}
			catch
			{
				string title = (string)Application.Current.FindResource("ErrorCaption");
				MessageBoxBlackWindow.Show(string.Format((string)Application.Current.FindResource("WritePdgErrorMessage"), FilePath), title, MessageBoxButton.OK);
				return false;
			}

			// 原点カメラ画像マッチング情報ファイルグループの全ファイルをセーブする
			for (int i = 0; i < PdgFile.m_data.Count(); ++i)
			{
				Common.MsuDispatcher.EventDispatcher.DoEvents();

				// Uses the same naming as ReadPdg, so the files written here are the ones a later
				// ReadPdg opens.
				string path = dir + string.Format(@"\RCP{0:D5}.PNL", PdgFile.m_data[i].m_rcpaFileNo);
				// A null element is skipped and no file is written for that number; the first
				// failed write returns false after the group file is already saved.
				if (Pnl[i] != null)
					if (!Pnl[i].WritePnl(path))
						return false;
			}

			return true;
		}

		/// <summary>
		/// 原点カメラ画像マッチング情報ファイルグループの削除
		/// </summary>
		/// <param name="pdg_path">原点カメラ画像マッチング情報ファイルグループのパス</param>
		protected bool DeletePdg(string pdg_path)
		{
			if (string.IsNullOrEmpty(pdg_path))						// 原点カメラ画像マッチング情報ファイルパスがない場合は終了
				return false;

			// 原点カメラ画像マッチング情報ファイルグループを削除する
			try
			{
				RcpaGroupFile pdg_file;
				// The old file list is read from disk, not from PdgFile, so the PNL files removed
				// are the ones the existing group file names.
				using (BinaryReader buff = new BinaryReader(File.OpenRead(pdg_path), Encoding.ASCII))
				{
					pdg_file = RcpaGroupFile.ReadFromFile(buff);
				}

				string dir = Path.GetDirectoryName(pdg_path);
				for (int i = 0; i < pdg_file.m_data.Count(); ++i)
					File.Delete(dir + string.Format(@"\RCP{0:D5}.PNL", pdg_file.m_data[i].m_rcpaFileNo));

				// The group file is deleted last, after all the PNL files it lists.
				File.Delete(pdg_path);
			}
			catch
			{
				// Any failure stops the deletion; files already deleted stay deleted.
				return false;
			}

			return true;
		}
	}

	/// <summary>
	/// 原点カメラ画像マッチング設定情報クラス
	/// </summary>
	public class MsuRcpa
	{
		// == メンバー変数声明 ==
		Cnalib m_cna;									// 各種コマンドライブラリクラス
		MsuWindow m_msu;								// 顕微鏡カメラ画像Windowクラス

		MsuRcpaGroup m_pdg;								// 原点カメラ画像パターングループマッチング設定情報ファイルクラス

		// == プロパティー声明 ==
		public RcpaFile PnlFile { get; set; }			// 原点カメラ画像マッチング設定情報ファイルクラス
		public string FilePath { get; set; }			// 原点カメラ画像マッチング設定情報ファイルパス

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="cna">各種コマンドライブラリクラス</param>
		/// <param name="msu">顕微鏡カメラ画像Windowクラス</param>
		/// <param name="pdg">原点カメラ画像パターングループマッチング設定情報ファイルクラス</param>
		public MsuRcpa(Cnalib cna, MsuWindow msu, MsuRcpaGroup pdg)
		{
			m_cna = cna;
			m_msu = msu;

			m_pdg = pdg;
		}

		/// <summary>
		/// 原点カメラ画像マッチング設定情報ファイルが編集されているかチェック
		/// </summary>
		public bool IsPnlDirty()
		{
			// A PNL file that has not been loaded counts as not edited.
			return ((PnlFile != null) && (PnlFile.IsDirty));
		}

		/// <summary>
		/// 原点カメラ画像マッチング設定情報ファイルを読み込む
		/// </summary>
		/// <param name="pnl_path">原点カメラ画像マッチング設定情報ファイルパス</param>
		/// <returns>成功、失敗</returns>
		public bool ReadPnl(string pnl_path)
		{
			if (string.IsNullOrEmpty(pnl_path))			// パス指定がないとき
				return false;

			// Assigned before the read, so a failed read still changes FilePath.
			FilePath = pnl_path;

			// 原点カメラ画像マッチング設定情報ファイルを読み込む
			try
			{
				PnlFile = new RcpaFile();
				using (BinaryReader buff = new BinaryReader(File.OpenRead(FilePath), Encoding.ASCII))
				{
					PnlFile = RcpaFile.ReadFromFile(buff);
					PnlFile.FilePath = FilePath;
				}
			}
			catch
			{
				string title = (string)Application.Current.FindResource("ErrorCaption");
				// The message shows the path that failed to load.
				MessageBoxBlackWindow.Show(string.Format((string)Application.Current.FindResource("ReadPnlErrorMessage"), pnl_path), title, MessageBoxButton.OK);
				return false;
			}

			return true;
		}

		/// <summary>
		/// 原点カメラ画像マッチング設定情報ファイルをセーブする
		/// </summary>
		/// <param name="pnl_path">原点カメラ画像マッチング設定情報ファイルパス</param>
		/// <returns>成功、失敗</returns>
		public bool WritePnl(string pnl_path)
		{
			if (PnlFile == null)						// メンバがないとき
				return false;

			if (string.IsNullOrEmpty(pnl_path))			// 原点カメラ画像マッチング設定情報ファイルグループのパスを指定しない時は終了
				return false;

			// Updated before the write, so FilePath holds the new path even if saving fails.
			FilePath = pnl_path;

			// 原点カメラ画像マッチング設定情報ファイルをセーブする
			try
			{
				// File.Create replaces any existing file at the path.
				using (BinaryWriter buff = new BinaryWriter(File.Create(FilePath), Encoding.ASCII))
				{
					PnlFile.WriteToFile(buff);
				}
			}
			catch
			{
				string title = (string)Application.Current.FindResource("ErrorCaption");
				MessageBoxBlackWindow.Show(string.Format((string)Application.Current.FindResource("WritePnlErrorMessage"), pnl_path), title, MessageBoxButton.OK);
				return false;
			}

			return true;
		}
	}

	/// <summary>
	/// 移動範囲チェック用表示パネルクラス
	/// </summary>
	public class VisiblePanel
	{
		/// <summary>
		/// メンバー変数声明
		/// </summary>
		public bool m_visible;									//	表示状態
		public Common.OverviewIF.IOverviewPanel m_panel;		//	表示パネル

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VisiblePanel()
		{
			// A new panel starts hidden, with no panel attached.
			m_visible = false;
			m_panel = null;
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VisiblePanel(bool visible, Common.OverviewIF.IOverviewPanel panel)
		{
			m_visible = visible;
			m_panel = panel;
		}
	}

	/// <summary>
	/// 絶対座標用表示パネルクラス
	/// </summary>
	public class VisiblePanelAbsolute
	{
		/// <summary>
		/// メンバー変数声明
		/// </summary>
		public bool m_visible;									//	表示状態
		public Common.OverviewIF.IOverviewPanel m_panel;		//	表示パネル

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VisiblePanelAbsolute()
		{
			m_visible = false;
			m_panel = null;
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VisiblePanelAbsolute(bool visible, Common.OverviewIF.IOverviewPanel panel)
		{
			m_visible = visible;
			m_panel = panel;
		}
	}

	/// <summary>
	/// 通信グループ・アドレス構造体
	/// </summary>
	internal struct ComGrpAdr
	{
		public byte m_group_with_mask;							//	マスク付きグループ
		public byte m_group;									//	グループ
		public byte m_address;									//	アドレス

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ComGrpAdr(byte group_with_mask, byte group, byte address)
		{
			// Stores the three bytes as given, with no masking or checking.
			m_group_with_mask = group_with_mask;
			m_group = group;
			m_address = address;
		}
	}

	/// <summary>
	/// スナップ表示パネルクラス
	/// </summary>
	public class VisibleSnapPanel
	{
		/// <summary>
		/// メンバー変数声明
		/// </summary>
		public bool m_visible;									//	表示状態
		public Common.MiniSnapIF.IMiniSnapPanel m_panel;		//	表示パネル

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VisibleSnapPanel()
		{
			m_visible = false;
			m_panel = null;
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VisibleSnapPanel(bool visible, Common.MiniSnapIF.IMiniSnapPanel panel)
		{
			m_visible = visible;
			m_panel = panel;
		}
	}
}
