/*
 * Adds a panel below a file-open dialog that shows the model code and comment read from the header
 * of the selected camera file. On each file-name change, a missing extension is filled with the
 * default, the extension is checked against a fixed list, and the header is read. The result is
 * cached under the path, so selecting the same file again skips the disk. A folder change clears
 * the labels but keeps the cache.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Telririx.Common.MsuConverter;

namespace Telririx.CommonControls
{
	public class CnaCamFileDialogControl : FileDialogEx.FileDialogControlEx
	{
		private System.ComponentModel.IContainer components;
		private Label lblExtModelCode;
		private Label lblExtModelCodeValue;
		private Label lblCommentValue;
		private Label lblComment;

		/// <summary>
		/// Entries are upper case and compared exactly, so callers must upper-case the extension
		/// first.
		/// </summary>
		string[] m_camfile_ext = { ".SCG", ".SNI", ".REF", ".GG2", ".HGG", ".PMG", ".CAL" };

		//前回選択ファイルキャッシュ用変数
		private string m_prev_file_path = string.Empty;
		private string m_prev_ext_model_code = string.Empty;
		private string m_prev_comment = string.Empty;

		public CnaCamFileDialogControl()
			: base()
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
		private void MyFileDialogControl_FileNameChanged(System.Windows.Forms.IWin32Window sender, string file_path)
		{
			string selectedfile_path = file_path;

			string ext_model_code = string.Empty;
			string comment = string.Empty;

			if (!string.IsNullOrEmpty(selectedfile_path))
			{
				//拡張子取得
				string ext = System.IO.Path.GetExtension(selectedfile_path).ToUpper();

				//拡張子が取得できない場合(拡張子の入力を省略した場合など)
				if (string.IsNullOrEmpty(ext))
				{
					//事前に指定した拡張子を追加
					ext = "." + this.MSDialog.DefaultExt.ToUpper();
					// The appended extension becomes part of the cache key. For example, with
					// default SCG, typing "cam" gives "cam.SCG", the same key as picking that
					// file.
					selectedfile_path += ext;
				}

				//前回選択ファイルと差分があるときのみ更新する
				if (m_prev_file_path != selectedfile_path)
				{
					//選択可能な拡張子は.SCG .SNI .REF .GG2 .HGG .PMG .CAL
					//こちらはメソッドに渡された=指定された拡張子のファイルが選択されたとき
					if (IsValidCamFileExt(ext))
					{
						// The result flag is not checked, so whatever was filled in before a
						// failed read is shown and cached.
						GetCamFileInfo(selectedfile_path, ref ext_model_code, ref comment);
						//前回値更新
						m_prev_file_path = selectedfile_path;
						m_prev_ext_model_code = ext_model_code;
						m_prev_comment = comment;
					}
				}
				//前回選択ファイルと差分がない場合前回取得値をセットする
				else
				{
					ext_model_code = m_prev_ext_model_code;
					comment = m_prev_comment;
				}
			}
			// The labels are always rewritten, so an empty path or an unlisted extension clears
			// them.
			lblExtModelCodeValue.Text = ext_model_code;
			lblCommentValue.Text = comment;

			//OKボタンの有効化
			this.FileDlgEnableOkBtn = true;
		}

		/// <summary>
		/// 有効な拡張子か判定する
		/// </summary>
		/// <param name="file_ext">拡張子</param>
		/// <returns>true:有効である、false:無効である。</returns>
		private bool IsValidCamFileExt( string file_ext )
		{
            // An empty extension is never valid. An empty or null list accepts every non-empty
            // extension.
            bool ret = false;

			if ( !string.IsNullOrEmpty( file_ext ) )
			{
				if ( m_camfile_ext != null && m_camfile_ext.Length > 0 )
				{
					foreach ( string tmpstr in m_camfile_ext )
					{
						if ( tmpstr == file_ext )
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
		/// cam_fileから情報を取得する。
		/// </summary>
		/// <param name="file_path">ファイルパス</param>
		/// <param name="ext_model_code">機種コード</param>
		/// <param name="comment">コメント</param>
		/// <returns>true:成功、false:失敗</returns>
		private bool GetCamFileInfo(string file_path, ref string ext_model_code, ref string comment)
		{
			// A missing file leaves both outputs untouched and returns false.
			if (!System.IO.File.Exists(file_path))
			{
				return false;
			}			

			System.IO.FileStream fs = null;
			System.IO.BinaryReader binaryReader = null;

			try
			{
				fs = System.IO.File.OpenRead(file_path);
				binaryReader = new System.IO.BinaryReader(fs, Encoding.ASCII);
				//中身を見たhhpだとオフセット96がコメント 32byteぶん
				//オフセット132がext_model_code 2byteぶん
				fs.Seek(96, System.IO.SeekOrigin.Begin);
				// Reads 32 ASCII characters from offset 96 and trims NUL padding from both ends.
				comment = (new System.String(binaryReader.ReadChars(32))).Trim('\0');
				fs.Seek(132, System.IO.SeekOrigin.Begin);
				// On a little-endian host, the swap followed by GetBytes puts the byte at offset
				// 132 into index 1. For example, bytes 12 34 read as 0x3412, swap to 0x1234 and
				// split to [34, 12], so index 1 holds 0x12.
				byte[] ext_model_codel = BitConverter.GetBytes((UInt16)System.Net.IPAddress.NetworkToHostOrder((Int16)binaryReader.ReadUInt16()));
				binaryReader.Close();
				binaryReader = null;
				fs.Close();
				fs = null;
				
				//バイト値を機種名_64bitにあわせてValue
				ext_model_code = string.Empty;
				// The first step entry whose m_value equals that byte supplies the label.
				foreach (StepData data in CnaShortValueToExtModelNameConverter.m_steps)
				{
					if(data.m_value == ext_model_codel[1])
					{
						ext_model_code = data.m_label;
						break;
					}
				}

				// When no entry matches, a fixed display name is used.
				if (string.IsNullOrEmpty(ext_model_code))
				{
					//対象のShortValueがなかった場合は既定の名称を表示
					ext_model_code = "Sony Camera";
				}
			}
			catch
			{
				// Any read error, such as a file shorter than 134 bytes, closes the streams and
				// returns false. A comment that was already read stays in place.
				if (binaryReader != null)
				{
					binaryReader.Close();
					binaryReader = null;
				}
				if (fs != null)
				{
					fs.Close();
					fs = null;
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Folder変更時に発生
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="file_path"></param>
		private void MyFileDialogControl_FolderNameChanged(System.Windows.Forms.IWin32Window sender, string file_path)
		{
			// The cache is kept, so returning to the same file shows its values without reading it
			// again.
			lblExtModelCodeValue.Text = string.Empty;
			lblCommentValue.Text = string.Empty;
		}


		/// <summary>
		/// 「ヘルプ」ボタンの押下時に発生
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="hlpevent"></param>
		private void MyFileDialogControl_HelpRequested(Object sender, HelpEventArgs hlpevent)
		{
			//Do Nothing
		}

		/// <summary>
		/// 「OK」または「キャンセル」ボタンの押下時に発生
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MyFileDialogControl_ClosingDialog(object sender, System.ComponentModel.CancelEventArgs e)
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
			this.lblExtModelCode = new System.Windows.Forms.Label();
			this.lblExtModelCodeValue = new System.Windows.Forms.Label();
			this.lblCommentValue = new System.Windows.Forms.Label();
			this.lblComment = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblExtModelCode
			// 
			this.lblExtModelCode.Location = new System.Drawing.Point(115, 3);
			this.lblExtModelCode.Name = "lblExtModelCode";
			this.lblExtModelCode.Size = new System.Drawing.Size(107, 13);
			this.lblExtModelCode.TabIndex = 4;
			this.lblExtModelCode.Text = "Model Code:";
			this.lblExtModelCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblExtModelCodeValue
			// 
			this.lblExtModelCodeValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblExtModelCodeValue.BackColor = System.Drawing.SystemColors.Control;
			this.lblExtModelCodeValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblExtModelCodeValue.Location = new System.Drawing.Point(228, 3);
			this.lblExtModelCodeValue.Name = "lblExtModelCodeValue";
			this.lblExtModelCodeValue.Size = new System.Drawing.Size(208, 15);
			this.lblExtModelCodeValue.TabIndex = 7;
			this.lblExtModelCodeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCommentValue
			// 
			this.lblCommentValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblCommentValue.BackColor = System.Drawing.SystemColors.Control;
			this.lblCommentValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCommentValue.Location = new System.Drawing.Point(228, 22);
			this.lblCommentValue.Name = "lblCommentValue";
			this.lblCommentValue.Size = new System.Drawing.Size(208, 15);
			this.lblCommentValue.TabIndex = 8;
			this.lblCommentValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblComment
			// 
			this.lblComment.Location = new System.Drawing.Point(115, 21);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(107, 13);
			this.lblComment.TabIndex = 5;
			this.lblComment.Text = "Comment:";
			this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CnaCamFileDialogControl
			// 
			this.Controls.Add(this.lblCommentValue);
			this.Controls.Add(this.lblExtModelCodeValue);
			this.Controls.Add(this.lblComment);
			this.Controls.Add(this.lblExtModelCode);
			this.FileDlgCaption = "Select file";
			this.FileDlgDefaultExt = "";	//日本語化時のデフォルトをスペースから空へ変更
			this.FileDlgDefaultViewMode = Win32Types.FolderViewMode.Details;
			this.FileDlgEnableOkBtn = false;
			this.FileDlgFilter = "All files(*.*)|*.*";
			this.FileDlgOkCaption = "Open";
			this.FileDlgStartLocation = FileDialogEx.AddonWindowLocation.Bottom;
			this.Name = "CnaCamFileDialogControl";
			this.Size = new System.Drawing.Size(570, 44);
			this.EventFileNameChanged += new FileDialogEx.FileDialogControlEx.PathChangedEventHandler(this.MyFileDialogControl_FileNameChanged);
			this.EventFolderNameChanged += new FileDialogEx.FileDialogControlEx.PathChangedEventHandler(this.MyFileDialogControl_FolderNameChanged);
			this.EventClosingDialog += new System.ComponentModel.CancelEventHandler(this.MyFileDialogControl_ClosingDialog);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MyFileDialogControl_HelpRequested);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
