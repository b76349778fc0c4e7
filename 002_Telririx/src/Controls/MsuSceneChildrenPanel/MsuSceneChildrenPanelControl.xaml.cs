/*
 * Displays one scene file's number and comment, and starts and accepts drags for reordering them.
 * A left press arms a drag and records its start point, and moving past the system minimum drag
 * distance while the button is held calls the registered drag callback once. A drag over the
 * control is accepted as a move only when its data carries the "PC-MSU SceneFile" format, and a
 * drop passes the control and its data to the drop callback. IsDirty switches the comment border
 * between two application brushes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuSceneChildrenPanel
{
	/// <summary>
	/// シーンファイル１本分の見出し（シーン番号とコメント）。ドラッグでシーンファイルの並べ替えを行う
	/// </summary>
	public partial class MsuSceneChildrenPanelControl : UserControl
	{
		private Cnalib m_cna;
		private object m_msu;
		private SceneFile m_scnFile;
		private bool m_dirty;
		private int m_sceneNo = -1;

		/// <summary>
		/// Each Set call assigns the delegate, so it replaces any earlier callback instead of
		/// adding another one.
		/// </summary>
		private event DragDelegate m_draged;
		private event DropDelegate m_droped;

		/// <summary>
		/// ドラッグ開始処理済みか
		/// </summary>
		private bool DragStarted { get; set; }

		/// <summary>
		/// ドラッグ開始時のマウス座標
		/// </summary>
		private Point DragStartPos { get; set; }

		public MsuSceneChildrenPanelControl()
		{
			InitializeComponent();
		}

		public Cnalib Cna
		{
			get { return m_cna; }
			set { m_cna = value; }
		}

		public object Msu
		{
			get { return m_msu; }
			set { m_msu = value; }
		}

		/// <summary>
		/// シーン番号を取得／設定する
		/// </summary>
		public int SceneNo
		{
			get { return m_sceneNo; }
			set
			{
				m_sceneNo = value;
				SceneNoLabel.Content = m_sceneNo.ToString();
			}
		}

		/// <summary>
		/// 表示状態を取得／設定する
		/// </summary>
		public bool Visible
		{
			get { return Visibility == Visibility.Visible; }
			set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
		}

		/// <summary>
		/// シーンファイルオブジェクトを取得／設定する
		/// </summary>
		public SceneFile Scene
		{
			get { return m_scnFile; }
			set
			{
				m_scnFile = value;
				// Trailing spaces and NUL characters are trimmed for display, and a null file or
				// comment shows an empty text.
				TextBoxComment.Text = (m_scnFile != null && m_scnFile.m_comment != null) ? m_scnFile.m_comment.TrimEnd(' ', '\0') : string.Empty;
			}
		}

		/// <summary>
		/// 編集済み状態を取得／設定する
		/// </summary>
		public bool IsDirty
		{
			get { return m_dirty; }
			set
			{
				m_dirty = value;
				TextBoxComment.BorderBrush = (SolidColorBrush)Application.Current.FindResource(m_dirty ? "brushSceneComp" : "brushSceneNormalCellBg");
			}
		}

		/// <summary>
		/// ドラッグコールバック関数を登録する
		/// </summary>
		public void SetDragCallback(DragDelegate Draged)
		{
			m_draged = Draged;
		}

		/// <summary>
		/// ドロップコールバック関数を登録する
		/// </summary>
		public void SetDropCallback(DropDelegate Droped)
		{
			m_droped = Droped;
		}

		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Handled in the preview phase, so a press on a child element also arms a drag.
			this.DragStarted = true;
			this.DragStartPos = e.GetPosition(this);
		}

		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			// ドラッグ開始処理済みで左ボタンが押されている場合はドラッグを開始する
			if (this.DragStarted == true && e.LeftButton == MouseButtonState.Pressed)
			{
				Point pos = e.GetPosition(this);
				// For example, with a minimum of 4 and a pointer that has moved 5 pixels sideways,
				// the drag starts.
				if (Math.Abs(pos.X - this.DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(pos.Y - this.DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					// Cleared first so that one press produces at most one drag callback until the
					// next button press.
					this.DragStarted = false;
					if (m_draged != null) m_draged(this);
					e.Handled = true;
				}
			}
		}

		private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
		{
			DataFormat myFormat = DataFormats.GetDataFormat("PC-MSU SceneFile");
			// Without the format, or with no data at all, the effect is None, so a drop is
			// refused.
			e.Effects = (e.Data != null && e.Data.GetDataPresent(myFormat.Name)) ? DragDropEffects.Move : DragDropEffects.None;
			e.Handled = true;
		}

		private void UserControl_PreviewDrop(object sender, DragEventArgs e)
		{
			if (m_droped != null) m_droped(this, e.Data);
			// The drop is marked handled even when no callback has been registered.
			e.Handled = true;
		}
	}
}
