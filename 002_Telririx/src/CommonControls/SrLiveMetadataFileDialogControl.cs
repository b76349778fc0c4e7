/*
 * Adds a panel below a file-open dialog that shows the lastUpdate value of the selected metadata
 * file. On each file-name change, a missing extension is filled with the default and only .SRM is
 * accepted. The value is then read with the Windows INI reader and cached under the path, so
 * selecting the same file again skips the read. A folder change clears the label but keeps the
 * cache.
 */
using System;
using System.Windows.Forms;

namespace Telririx.CommonControls
{
	public class SrLiveMetadataFileDialogControl : FileDialogEx.FileDialogControlEx
	{
		private System.ComponentModel.IContainer components;
		private Label lblLastUpdate;
		private Label lblLastUpdateValue;

		// INIファイルから指定キーの文字列を取得します。
		// キーが見つからない場合はlpDefaultの値を返します。
		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		private static extern uint GetPrivateProfileString(
		string lpAppName,
		string lpKeyName,
		string lpDefault,
		System.Text.StringBuilder lpReturnedString,
		uint nSize,
		string lpFileName);

		/// <summary>
		/// Upper case, and matched exactly against the upper-cased extension.
		/// </summary>
		string[] m_file_ext = { ".SRM" };

		//前回選択ファイルキャッシュ用変数
		private string m_prev_file_path = string.Empty;
		private string m_prev_last_update = string.Empty;

		public SrLiveMetadataFileDialogControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// 初期化処理完了後に発生
		/// </summary>
		protected override void OnPrepareMSDialog()
		{
			// Assigned before the base call so the placement is already set when the base prepares
			// the dialog.
			FileDlgStartLocation = FileDialogEx.AddonWindowLocation.Bottom;
			// 親クラスを呼び出す
			base.OnPrepareMSDialog();
		}

		/// <summary>
		/// ファイル選択状態が変更された
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="file_path"></param>
		private void SrLiveMetadataFileDialogControl_FileNameChanged(System.Windows.Forms.IWin32Window sender, string file_path)
		{
			string selectedfile_path = file_path;

			string last_update = string.Empty;

			if (!string.IsNullOrEmpty(selectedfile_path))
			{
				//拡張子取得
				string ext = System.IO.Path.GetExtension(selectedfile_path).ToUpper();

				//拡張子が取得できない場合(拡張子の入力を省略した場合など)
				if (string.IsNullOrEmpty(ext))
				{
					//事前に指定した拡張子を追加
					ext = "." + this.MSDialog.DefaultExt.ToUpper();
					// The appended extension is part of the cache key, so a typed name and the
					// full file name count as the same file.
					selectedfile_path += ext;
				}

				//前回選択ファイルと差分があるときのみ更新する
				if (m_prev_file_path != selectedfile_path)
				{
					//選択可能な拡張子は.SRM
					//こちらはメソッドに渡された=指定された拡張子のファイルが選択されたとき
					if (IsValidFileExt(ext))
					{
						// The flag is not checked. A failed read leaves last_update empty, and
						// that empty value is cached.
						GetLastUpdateInfo(selectedfile_path, ref last_update);
						//前回値更新
						m_prev_file_path = selectedfile_path;
						m_prev_last_update = last_update;
					}
				}
				//前回選択ファイルと差分がない場合前回取得値をセットする
				else
				{
					last_update = m_prev_last_update;
				}
			}
			// Always rewritten, so an empty path or another extension clears the label.
			lblLastUpdateValue.Text = last_update;

			//OKボタンの有効化
			this.FileDlgEnableOkBtn = true;
		}

		/// <summary>
		/// 有効な拡張子か判定する
		/// </summary>
		/// <param name="file_ext">拡張子</param>
		/// <returns>true:有効である、false:無効である。</returns>
		private bool IsValidFileExt(string file_ext)
		{
			bool ret = false;

			// An empty extension is never valid. An empty list accepts any other extension.
			if (!string.IsNullOrEmpty(file_ext))
			{
				if (m_file_ext != null && m_file_ext.Length > 0)
				{
					foreach (string tmpstr in m_file_ext)
					{
						if (tmpstr == file_ext)
						{
							ret = true;
							break;
						}
					}
				}
				else
				{
					//何も設定されていなかったらすべてに反応
					//つまり指定された拡張子を選択した場合
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// .SRMから最終更新日を取得する
		/// </summary>
		/// <param name="file_path">ファイルパス</param>
		/// <param name="last_update">最終更新日</param>
		/// <returns>true:成功、false:失敗</returns>
		private bool GetLastUpdateInfo(string file_path, ref string last_update)
		{
			// A missing file returns false before the API is called, leaving last_update
			// untouched.
			if (!System.IO.File.Exists(file_path))
			{
				return false;
			}

			try
			{
				// Holds 5120 characters. A longer value comes back cut to 5119 characters by the
				// API.
				System.Text.StringBuilder result = new System.Text.StringBuilder(5120);

				// The .SRM file is read as INI text: key lastUpdate under section File, with an
				// empty default.
				uint ret = GetPrivateProfileString("File", "lastUpdate", "", result, System.Convert.ToUInt32(result.Capacity), file_path);

				// The call returns the number of characters copied, so only a non-empty value is
				// taken. A missing key returns 0 and leaves last_update as it was.
				if (UInt32.MinValue < ret)
				{
					last_update = result.ToString();
				}
			}
			catch
			{
				return false;
			}

			return true;
		}


		/// <summary>
		/// Folder変更時に発生
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="file_path"></param>
		private void SrLiveMetadataFileDialogControl_FolderNameChanged(System.Windows.Forms.IWin32Window sender, string file_path)
		{
			// The cached path stays, so going back to the same file reuses the stored value.
			lblLastUpdateValue.Text = string.Empty;
		}


		/// <summary>
		/// 「ヘルプ」ボタンの押下時に発生
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="hlpevent"></param>
		private void SrLiveMetadataFileDialogControl_HelpRequested(Object sender, HelpEventArgs hlpevent)
		{
			//Do Nothing
		}

		/// <summary>
		/// 「OK」または「キャンセル」ボタンの押下時に発生
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SrLiveMetadataFileDialogControl_ClosingDialog(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//e.Cancel = true とすると、CommonFileDialog を閉じない
			e.Cancel = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblLastUpdate = new System.Windows.Forms.Label();
			this.lblLastUpdateValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblLastUpdate
			// 
			this.lblLastUpdate.Location = new System.Drawing.Point(115, 3);
			this.lblLastUpdate.Name = "lblLastUpdate";
			this.lblLastUpdate.Size = new System.Drawing.Size(107, 13);
			this.lblLastUpdate.TabIndex = 4;
			this.lblLastUpdate.Text = "LastUpdate:";
			this.lblLastUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLastUpdateValue
			// 
			this.lblLastUpdateValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblLastUpdateValue.BackColor = System.Drawing.SystemColors.Control;
			this.lblLastUpdateValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLastUpdateValue.Location = new System.Drawing.Point(228, 3);
			this.lblLastUpdateValue.Name = "lblLastUpdateValue";
			this.lblLastUpdateValue.Size = new System.Drawing.Size(208, 15);
			this.lblLastUpdateValue.TabIndex = 7;
			this.lblLastUpdateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SrLiveMetadataFileDialogControl
			// 
			this.Controls.Add(this.lblLastUpdateValue);
			this.Controls.Add(this.lblLastUpdate);
			this.FileDlgCaption = "Select file";
			this.FileDlgDefaultExt = "";	//日本語化時のデフォルトをスペースから空へ変更
			this.FileDlgDefaultViewMode = Win32Types.FolderViewMode.Details;
			this.FileDlgEnableOkBtn = false;
			this.FileDlgFilter = "All files(*.*)|*.*";
			this.FileDlgOkCaption = "Open";
			this.FileDlgStartLocation = FileDialogEx.AddonWindowLocation.Bottom;
			this.Name = "SrLiveMetadataFileDialogControl";
			this.Size = new System.Drawing.Size(570, 26);
			this.EventFileNameChanged += new FileDialogEx.FileDialogControlEx.PathChangedEventHandler(this.SrLiveMetadataFileDialogControl_FileNameChanged);
			this.EventFolderNameChanged += new FileDialogEx.FileDialogControlEx.PathChangedEventHandler(this.SrLiveMetadataFileDialogControl_FolderNameChanged);
			this.EventClosingDialog += new System.ComponentModel.CancelEventHandler(this.SrLiveMetadataFileDialogControl_ClosingDialog);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SrLiveMetadataFileDialogControl_HelpRequested);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
