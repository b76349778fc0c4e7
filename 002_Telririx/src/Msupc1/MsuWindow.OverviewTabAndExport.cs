/*
 * Drives the overview tab of the main window: it keeps the left label column, the centre panel
 * grid and the top-right camera strip in step, and it exports overview data to a CSV file. Left
 * and centre expanders are paired by name, with "Left" and "Right" swapped, so expanding either
 * one expands its partner, and the three scroll viewers mirror each other's offsets. The CSV
 * export first stops the two overview background workers and prepares every content panel. A
 * DispatcherTimer then scans the cameras one step per tick and writes the file once the scan has
 * finished. Stopping or finishing the export restarts the background workers.
 */
using System;
using System.Windows;
using Telririx.Common.CnaClassLibrary;
using Telririx.Controls.MsuOverview;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.ComponentModel;
using System.IO;
using Telririx.Common.MsuResources;
using Telririx.Common.MsuDispatcher;

namespace Telririx.Msupc1
{
	public partial class MsuWindow
	{
		private void ExpandCollapseAllOverview(bool expand)
		{
			// While this flag is set, OverviewCenterExpander_IsExpandedChanged ignores the change
			// events raised by the loop, so a bulk expand does not queue one bring-into-view per
			// expander.
			IsOverviewExpandCollapseAllRunning = true;
			for (int i = 0; i < spOverviewLeft.Children.Count; i++)
			{
				if (spOverviewLeft.Children[i].GetType() == typeof(CustomExpander))
				{
					// The exit check runs only when expanding, so collapsing still reaches every
					// expander while the app shuts down. The break jumps to the line that clears
					// the flag, so the flag is never left set.
					if (expand)
					{
						App app = (App)Application.Current;
						if ((null == app) || (app.AppExiting)) break;
					}
					((CustomExpander)spOverviewLeft.Children[i]).IsExpanded = expand;
				}
			}
			IsOverviewExpandCollapseAllRunning = false;
		}

		private bool IsOverviewExpandCollapseAllRunning
		{
			get;
			set;
		}

		/// <summary>
		/// Overviewの各ExpanderのIsExpandedChangedイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OverviewCenterExpander_IsExpandedChanged(object sender, RoutedEventArgs e)
		{
			if (!IsOverviewExpandCollapseAllRunning)
			{
				CustomExpander expander = sender as CustomExpander;
				if (expander != null)
				{
					// Puts back the vertical offset last saved by svOverviewCenter_ScrollChanged,
					// because toggling an expander can change the scroll position.
					svOverviewCenter.ScrollToVerticalOffset(m_dPrevScrollPos);
					// One timer is created lazily and reused. Only the expander last stored in Tag
					// is brought into view when the 20 ms tick fires, and the tick stops the timer
					// so it runs once per start.
					if (m_dtOverviewBringIntoView == null)
					{
						m_dtOverviewBringIntoView = new DispatcherTimer();
						m_dtOverviewBringIntoView.Interval = TimeSpan.FromMilliseconds(20);
						m_dtOverviewBringIntoView.Tick += new EventHandler(
							(obj, args) =>
							{
								DispatcherTimer dt = obj as DispatcherTimer;
								dt.Stop();
								CustomExpander ex = (CustomExpander)dt.Tag;
								DoBringIntoView(ex);
							});
					}
					m_dtOverviewBringIntoView.Tag = expander;
					m_dtOverviewBringIntoView.Start();
				}
			}
		}

		/// <summary>
		/// オーバービューカメラ選択時
		/// </summary>
		/// <param name="cam_no"></param>
		/// <param name="with_active"></param>
		protected void OnOverviewCameraSelected(int cam_no, bool with_active, bool with_parallel)
		{
			OnCameraSelected(cam_no, with_active, with_parallel);
		}

		/// <summary>
		/// Overview状態コントロールクリック時処理
		/// </summary>
		/// <param name="sender"></param>
		protected void OnOverviewControlClicked(Telririx.Common.OverviewIF.IOverviewCtrl sender)
		{
			App app = (App)Application.Current;
			// Acts only for a non-null sender whose camera is connected. CnaValueArray is indexed
			// by the 1-based camera number.
			if ((null != sender) && (app.Cna.CnaValueArray[sender.CameraNo].Connect))
			{
				// 選択案内オブジェクトを保持・クリアして再設定。ビューを切り替える
				if (sender.CameraNo != this.MsuCameraNo)
				{
					this.OnOverviewCameraSelected(sender.CameraNo, false, false);
				}
				// Finds the centre expander whose header panel has the same PanelId as the clicked
				// control and expands it. ChangeIsExpandedOverview then expands the paired left
				// expander as well.
				for (int i = 0; i < spOverviewCenter.Children.Count; i++)
				{
					if (spOverviewCenter.Children[i].GetType() == typeof(CustomExpander))
					{
						CustomExpander ex = (CustomExpander)spOverviewCenter.Children[i];
						Telririx.Common.OverviewIF.IOverviewPanel ip = ex.Header as Telririx.Common.OverviewIF.IOverviewPanel;
						if ((null != ip) && (ip.PanelId == sender.PanelId))
						{
							ex.IsExpanded = true;
							ChangeIsExpandedOverview(ex);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		///  ベースカメラのセット
		/// </summary>
		/// <param name="cam_no"></param>
		public void SetBasisCameraNo(int cam_no)
		{
			BasisCameraNo = cam_no;
			// Only the content panels get the new basis camera. Header panels keep their own
			// value.
			foreach (var child in spOverviewCenter.Children)
			{
				CustomExpander exp = child as CustomExpander;
				if (exp != null)
				{
					var innerPanel = exp.Content as UserControl;
					if (innerPanel != null)
					{
						var iOVs = innerPanel as Telririx.Common.OverviewIF.IOverviewPanel;
						if (iOVs != null)
						{
							iOVs.BasisCameraNo = cam_no;
						}
					}
				}
			}
		}

		/// <summary>
		/// オーバービューカメラコントロールの生成・破棄
		/// </summary>
		private void SetupCameraControl()
		{
			App app = (App)Application.Current;
			// Loop index i is the 0-based slot in m_cameraControls, while cam_no = i + 1 is the
			// 1-based number that CnaValueArray and the panel constructor expect.
			for (int i = 0; i < app.Cna.CameraCount; i++)
			{
				int cam_no = i + 1;
				if (app.Cna.CnaValueArray[cam_no].Connect)
				{
					// Without overview selection, every connected camera gets a panel. With
					// selection on, only cameras whose OverviewCameraVisiblity entry is visible
					// get one. Panels that already exist are kept here, and SelectEnforce clears
					// them through ClearCameraControl.
					if (!app.OverviewSelect)
					{
						if (null == m_cameraControls[i])
						{
							MsuOverviewCameraPanelControl ctrl = new MsuOverviewCameraPanelControl(app.Cna, this, i + 1);
							m_cameraControls[i] = ctrl;
							m_cameraControls[i].CameraSelected += OnOverviewCameraSelected;
							InsertCameraControl(ctrl);
						}
					}
					else
					{
						if ((null == m_cameraControls[i]) && (app.OverviewCameraVisiblity[i].m_visible))
						{
							MsuOverviewCameraPanelControl ctrl = new MsuOverviewCameraPanelControl(app.Cna, this, i + 1);
							m_cameraControls[i] = ctrl;
							m_cameraControls[i].CameraSelected += OnOverviewCameraSelected;
							InsertCameraControl(ctrl);
						}
					}
				}
				else
				{
					// A disconnected camera loses its panel, so it drops out of the top-right
					// strip on the next call.
					if (null != m_cameraControls[i])
					{
						this.spOverviewTopRight.Children.Remove(m_cameraControls[i]);
						m_cameraControls[i] = null;
					}
				}
			}
		}

		/// <summary>
		/// オーバービューのカメラ選択パネルをボタンナンバー昇順に挿入
		/// </summary>
		/// <param name="ctrl"></param>
		private void InsertCameraControl(MsuOverviewCameraPanelControl ctrl)
		{
			bool added = false;
			// Inserts in front of the first panel with a larger CameraButtonNo, which keeps the
			// strip in ascending order. For example, with buttons 1, 3 and 5, inserting 4 places
			// it at index 2. A panel with an equal number goes after the existing one.
			for (int i = 0; i < spOverviewTopRight.Children.Count; i++)
			{
				MsuOverviewCameraPanelControl addctrl = spOverviewTopRight.Children[i] as MsuOverviewCameraPanelControl;
				if (addctrl != null)
				{
					if (addctrl.CameraButtonNo > ctrl.CameraButtonNo)
					{
						spOverviewTopRight.Children.Insert(i, ctrl);
						added = true;
						break;
					}
				}
			}
			if (!added) spOverviewTopRight.Children.Add(ctrl);
		}
		#region オーバービューデータ出力ハンドリング

		public bool IsEnableOverviewCsvExportScanTimer
		{
			get
			{
				return (null != m_overviewCsvExportScanTimer)
					&& (m_overviewCsvExportScanTimer.IsEnabled);
			}
		}

		/// <summary>
		/// オーバービュータイマーストップ
		/// </summary>
		/// <returns></returns>
		public bool StopOverviewCsvExportScanTimer()
		{
			// Returns true only if an export scan was actually running. In that case it also
			// clears the scanning flag, hides the progress bar and restarts the background
			// workers.
			if ((m_overviewCsvExportScanTimer != null) && (IsEnableOverviewCsvExportScanTimer))
			{
				m_overviewCsvExportScanTimer.Stop();

				this.OverviewCsvExportScanning = false;
				EndOverviewCsvExportScanTimer();
				return true;
			}
			else
			{
				return false;
			}
		}

		public void StartOverviewCsvExportScanTimer(string path)
		{
			this.OverviewCsvExportPath = path;
			// The background workers are stopped first, and the window is disabled with a wait
			// cursor, for the whole export. EndOverviewCsvExportScanTimer restarts the workers.
			StopOverviewBt();
			App app = (App)Application.Current;
			EnableMsuWindow(false);
			Mouse.OverrideCursor = Cursors.Wait;

			//表示しているパネル取得後、更新する必要があるパネルはSetupControlを呼んでおく
			VisiblePanel[] vps = GetVisibleOverviewPanel(PanelType.PT_CONTENT, false);
			if (vps != null && vps.Count() > 0)
			{
				foreach (VisiblePanel vp in vps)
				{
					if (vp != null && vp.m_visible)
					{
						if (vp.m_panel != null)
						{
							if (!vp.m_panel.IsInitializedPanel) vp.m_panel.Initialize(app.Cna, new Telririx.Common.OverviewIF.ClickDelegate(this.OnOverviewControlClicked));
							vp.m_panel.BasisCameraNo = this.MsuCameraNo;
							vp.m_panel.SetupControl();
							EventDispatcher.DoEvents();
						}
					}
				}
			}
			// With isInView false, commands come from every listed panel, hidden ones included. A
			// null result means nothing to scan, so the setup steps above are undone and no scan
			// starts.
			CommandId[] scanCmd = GetOverviewScanCommand(vps, false);
			if (scanCmd == null)
			{
				this.OverviewCsvExportPath = null;
				EnableMsuWindow(true);
				Mouse.OverrideCursor = null;
				StartOverviewBt();
				return;
			}
			ShowProgressStatusBar(
				(string)Application.Current.FindResource("OverviewExportNowSavingMessage"),
				ExportOverview_btnSbCancel_Click,
				0d, scanCmd.Length, 0d);
			app.Cna.SendCamPwCtrlCom(true, CommandModifier.CM_REL, 0x00, 0x00, null, true);
			// Blocks the UI thread for the reply wait time after the camera control command,
			// before the first scan tick.
			Thread.Sleep(Cnalib.CAMPW_REPLY_WAIT_TIME);
			if (null == m_overviewCsvExportScanTimer)
			{
				m_overviewCsvExportScanTimer = new DispatcherTimer();
				m_overviewCsvExportScanTimer.Tick += new EventHandler(OverviewCsvExportScanTimer_Tick);
			}
			else if (IsEnableOverviewCsvExportScanTimer)
			{
				m_overviewCsvExportScanTimer.Stop();
				this.OverviewCsvExportScanning = false;
			}
			this.OverviewCsvExportScanning = true;
			// Tag holds the scan state between ticks: element 0 is the next scan index, with -1
			// meaning the scan is done, and element 1 is the command array.
			object[] vals = new object[2] { 0, scanCmd }; // I/F:0, ScanCmd:1
			m_overviewCsvExportScanTimer.Tag = vals;
			m_overviewCsvExportScanTimer.Interval = TimeSpan.FromMilliseconds(100);
			m_overviewCsvExportScanTimer.Start();
		}

		// Cancel時の処理
		private void ExportOverview_btnSbCancel_Click(object sender, RoutedEventArgs e)
		{
			this.StopOverviewCsvExportScanTimer();
		}

		protected void OnOverviewCsvScanCanceled()
		{
			StopOverviewCsvExportScanTimer();
		}

		private void OverviewCsvExportScanTimer_Tick(object sender, EventArgs e)
		{
			App app = (App)Application.Current;
			DispatcherTimer dt = sender as DispatcherTimer;
			// Each tick stops the timer, and the tick restarts it at the end only if scanning is
			// still on. A cancel between ticks therefore ends the loop.
			dt.Stop();
			if (false == OverviewCsvExportScanning)
			{
				return;
			}

			object[] vals = (object[])dt.Tag;
			int i = (int)vals[0];
			CommandId[] scanCmd = (CommandId[])vals[1];
			if (0 <= i)
			{
				// CameraScan advances i by reference. When it reports a communication wait, the
				// bar becomes indeterminate, cancel is disabled, and i is set to -1 so that the
				// next tick, 3000 ms later, writes the file.
				bool comm_wait = app.Cna.CameraScan(ref i, scanCmd, null, true);
				prgProgressIndicator.Value = i;
				if (comm_wait)
				{
					prgProgressIndicator.IsIndeterminate = true;
					btnProgressCancel.IsEnabled = false;
					dt.Interval = TimeSpan.FromMilliseconds(3000);
					i = -1;// コマンド完了待ち
				}
			}
			else
			{
				//スキャン終了
				StreamWriter sw = null;
				// Runs once the index is negative. Any exception while opening or writing the file
				// is shown in a message box. The finally block always closes the writer, clears
				// the path and scanning flag, and hides the progress bar, including after the
				// returns in the catch blocks.
				try
				{
					sw = new StreamWriter(this.OverviewCsvExportPath);
					OverviewCsvSerialize(app.Cna, sw);
				}
				catch (System.InvalidOperationException iex)
				{
					string caption = (string)Application.Current.FindResource("ErrorCaption");
					Telririx.CommonControls.MessageBoxBlackWindow.Show( iex.Message, caption, MessageBoxButton.OK );
					return;
				}
				catch( Exception ex )
				{
					string caption = (string)Application.Current.FindResource("ErrorCaption");
					Telririx.CommonControls.MessageBoxBlackWindow.Show( ex.Message, caption, MessageBoxButton.OK );
					return;
				}
				finally
				{
					if (sw != null)
					{
						sw.Close();
						sw = null;
					}

					this.OverviewCsvExportPath = null;
					EndOverviewCsvExportScanTimer();
					this.OverviewCsvExportScanning = false;
				}


				return;
			}
			// Checked again because CameraScan can take time, and the export may have been
			// cancelled meanwhile.
			if (false == OverviewCsvExportScanning)
			{
				return;
			}
			// Stores the advanced index back so the next tick continues from there.
			vals[0] = i;
			dt.Tag = vals;
			dt.Start();
		}

		public void EndOverviewCsvExportScanTimer()
		{
			HideProgressStatusBar();
			// Makes WPF re-query command CanExecute states once the export ends.
			CommandManager.InvalidateRequerySuggested();
			StartOverviewBt();
		}
		#endregion オーバービューデータ出力ハンドリング

		/// <summary>
		/// オーバービューパネルに設定されているスキャンコマンド取得
		/// </summary>
		/// <returns></returns>
		private CommandId[] GetOverviewScanCommand(VisiblePanel[] vps, bool isInView)
		{
			App app = (App)Application.Current;
			List<CommandId> comList = null;
			try
			{
				if (vps != null && vps.Count() > 0)
				{
					foreach (VisiblePanel vp in vps)
					{
						if (vp != null)
						{
							// When isInView is true, only panels marked m_visible contribute.
							// Otherwise every panel in the list does.
							if (!isInView || vp.m_visible)
							{
								if (vp.m_panel != null)
								{
									if (vp.m_panel.ScanCommands != null)
									{
										if (comList == null) comList = new List<CommandId>();
										comList.AddRange(vp.m_panel.ScanCommands);
									}
								}
							}
						}
					}
				}
			}
			catch
			{
			}
			if (comList != null)
			{
				// Merges the commands, sorts them and removes duplicates. For example, [3, 1] and
				// [1, 2] become [1, 1, 2, 3], then [1, 2, 3]. If no panel has commands, the result
				// is null rather than an empty array.
				comList.Sort();
				return comList.Distinct().ToArray();
			}
			return null;
		}

		/// <summary>
		/// 表示されているパネルを取得（取得条件を指定したため、この時点で表示されているパネルの配列が返される）
		/// </summary>
		/// <param name="pt">パネルの取得範囲指定</param>
		/// <param name="isInView">取得条件を取得時の表示に依存</param>
		/// <returns>可視であるIOverviewPanel配列</returns>
		private VisiblePanel[] GetVisibleOverviewPanel(PanelType pt, bool isInView)
		{
			List<VisiblePanel> vpList = null;
			// Each expander can add two entries, one for its content panel and one for its header
			// panel. Every panel is listed, and m_visible marks only the ones the filter selects.
			foreach (var child in spOverviewCenter.Children)
			{
				CustomExpander exp = child as CustomExpander;
				if (exp != null)
				{
					var innerPanel = exp.Content as UserControl;
					if (innerPanel != null)
					{
						var iOVs = innerPanel as Telririx.Common.OverviewIF.IOverviewPanel;
						if (iOVs != null)
						{
							VisiblePanel vp = new VisiblePanel();
							vp.m_panel = iOVs;
							if (exp.Visibility == System.Windows.Visibility.Visible)
							{
								// PT_AUTO picks the content panel of an expanded expander and the
								// header panel of a collapsed one, so exactly one of the pair is
								// marked.
								if ((pt == PanelType.PT_CONTENT) || (pt == PanelType.PT_BOTH) || ((pt == PanelType.PT_AUTO) && (exp.IsExpanded)))
								{
									if (!isInView || IsInView(innerPanel, svOverviewCenter))
									{
										vp.m_visible = true;
									}
								}
							}
							if (vpList == null) vpList = new List<VisiblePanel>();
							vpList.Add(vp);
						}
					}

					var headerPanel = exp.Header as UserControl;
					if (headerPanel != null)
					{
						var iOVs = headerPanel as Telririx.Common.OverviewIF.IOverviewPanel;
						if (iOVs != null)
						{
							VisiblePanel vp = new VisiblePanel();
							vp.m_panel = iOVs;
							if (exp.Visibility == System.Windows.Visibility.Visible)
							{
								if ((pt == PanelType.PT_HEADER) || (pt == PanelType.PT_BOTH) || ((pt == PanelType.PT_AUTO) && (!exp.IsExpanded)))
								{
									if (!isInView || IsInView(headerPanel, svOverviewCenter))
									{
										vp.m_visible = true;
									}
								}
							}
							if (vpList == null) vpList = new List<VisiblePanel>();
							vpList.Add(vp);
						}
					}
				}
			}
			// Returns null instead of an empty array when no expander holds an overview panel.
			// Callers check for null.
			if ((null != vpList) && (vpList.Count() > 0))
			{
				return vpList.ToArray();
			}
			return null;
		}

		public bool IsInView(UIElement target, UIElement parent)
		{
			try
			{
				// Builds the target's rectangle in the parent's coordinates and intersects it with
				// the parent's own area. Any overlap counts as in view. For example, a 50-high
				// target at top 390 in a 400-high parent overlaps by 10 and counts. A failure,
				// such as elements that share no visual tree, yields false.
				Rect bounds = new Rect(MyExtension.TopLeft(target, parent), target.RenderSize);    // 相対位置
				Rect rect = new Rect(0, 0, parent.RenderSize.Width, parent.RenderSize.Height);
				bounds.Intersect(rect);
				return !bounds.IsEmpty;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Overviewの各ExpanderのIsExpandedChangedイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OverviewExpander_IsExpandedChanged(object sender, RoutedEventArgs e)
		{
			CustomExpander expander = sender as CustomExpander;
			ChangeIsExpandedOverview(expander);
		}

		private void ChangeIsExpandedOverview(CustomExpander exp_base)
		{
			if (exp_base != null)
			{
				string exp_name = string.Empty;
				StackPanel sp = null;
				// IndexOf must be greater than 0, so a name that starts with "Left" or "Right" has
				// no partner. A Left expander looks for its Right partner in the centre panel, and
				// a Right expander looks for its Left partner in the left panel.
				if (exp_base.Name.IndexOf("Left") > 0)
				{
					exp_name = exp_base.Name.Replace("Left", "Right");
					sp = spOverviewCenter;
				}
				else
				{
					if (exp_base.Name.IndexOf("Right") > 0)
					{
						exp_name = exp_base.Name.Replace("Right", "Left");
						sp = spOverviewLeft;
					}
				}
				if (!string.IsNullOrEmpty(exp_name) && sp != null)
				{
					for (int i = 0; i < sp.Children.Count; i++)
					{
						if (sp.Children[i].GetType() == typeof(CustomExpander))
						{
							CustomExpander ex = (CustomExpander)sp.Children[i];
							if (ex.Name == exp_name)
							{
								// Copies the sender's state, so the partner ends up with the same
								// IsExpanded value.
								ex.IsExpanded = exp_base.IsExpanded;
								break;
							}
						}
					}
				}
			}
		}

		private void CollapseOtherPanel(CustomExpander me)
		{
			// Collapses every left expander except the given one.
			for (int i = 0; i < spOverviewLeft.Children.Count; i++)
			{
				if (spOverviewLeft.Children[i].GetType() == typeof(CustomExpander))
				{
					CustomExpander ex = (CustomExpander)spOverviewLeft.Children[i];
					if (me != ex)
					{
						ex.IsExpanded = false;
					}
				}
			}
		}

		/// <summary>
		/// The top-right strip and the left column drive the centre grid, and the centre grid
		/// drives both back. This keeps the three viewers aligned on their shared axes.
		/// </summary>
		private void svOverviewTopRight_ScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			svOverviewCenter.ScrollToHorizontalOffset(svOverviewTopRight.HorizontalOffset);
		}

		private void svOverviewLeft_ScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			svOverviewCenter.ScrollToVerticalOffset(svOverviewLeft.VerticalOffset);
		}

		private void svOverviewCenter_ScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			ScrollViewer sv = sender as ScrollViewer;
			// Saved so an expand or collapse in the centre grid can restore this vertical offset.
			m_dPrevScrollPos = sv.VerticalOffset;
			svOverviewTopRight.ScrollToHorizontalOffset(svOverviewCenter.HorizontalOffset);
			svOverviewLeft.ScrollToVerticalOffset(svOverviewCenter.VerticalOffset);
		}

		private double m_dPrevScrollPos
		{
			get;
			set;
		}

		private void spOverviewTopRight_SizeChanged(object sender, SizeChangedEventArgs e)
		{
		}

		private void spOverviewCenter_MouseDown(object sender, MouseButtonEventArgs e)
		{
		}


		/// <summary>
		/// OverviewPanelの表示設定
		/// </summary>
		private void UpdateOverviewPanelVisiblity()
		{
			App app = (App)Application.Current;

			bool aTagState = false; //背景色用タグ

			// Left child i is paired with centre child i + 1, so the centre panel holds one extra
			// leading child. Each pair is shown or hidden by the OverviewVisiblity entry whose id
			// matches the centre content panel's PanelId.
			for (int i = 0; i < spOverviewLeft.Children.Count; i++)
			{
				CustomExpander expL = spOverviewLeft.Children[i] as CustomExpander;
				CustomExpander expR = spOverviewCenter.Children[i + 1] as CustomExpander;
				if (expL != null && expR != null)
				{
					var iOVs = expR.Content as Telririx.Common.OverviewIF.IOverviewPanel;
					if (iOVs != null)
					{
						for (int j = 0; j < app.OverviewVisiblity.Count(); j++)
						{
							if (app.OverviewVisiblity[j].m_overview_id == iOVs.PanelId)
							{
								//表示対象
								if (app.OverviewVisiblity[j].m_visible)
								{
									expL.Visibility = System.Windows.Visibility.Visible;
									expR.Visibility = System.Windows.Visibility.Visible;
									// The two background brushes alternate only across visible
									// rows, so hidden rows do not break the striping.
									SolidColorBrush bs = new SolidColorBrush(
											aTagState ? Color.FromArgb(0xFF, 0x3B, 0x3B, 0x3B) : Color.FromArgb(0xFF, 0x34, 0x34, 0x34));
									expR.Background = bs;
									expR.BorderBrush = bs;
									aTagState = !aTagState; //背景色タグの反転
								}
								else
								{
									// A hidden row is also collapsed, and both its content and
									// header panels are uninitialized.
									expL.Visibility = System.Windows.Visibility.Collapsed;
									expL.IsExpanded = false;
									expR.Visibility = System.Windows.Visibility.Collapsed;
									expR.IsExpanded = false;
									iOVs.Uninitialize();
									var iOVc = expR.Header as Telririx.Common.OverviewIF.IOverviewPanel;
									if (iOVc != null)
									{
										iOVc.Uninitialize();
									}
								}

								break;
							}
						}
					}
				}
			}

			//_LeftPanel; 先頭の一つだけ反射光色表示タグ
			bool highlightTag = false;
			// Only the first visible left expander gets the highlight brush.
			for (int i = 0; i < spOverviewLeft.Children.Count; i++)
			{
				CustomExpander expL = spOverviewLeft.Children[i] as CustomExpander;
				if (expL != null)
				{
					if (expL.Visibility == System.Windows.Visibility.Visible)
					{
						if (!highlightTag)
						{
							expL.HighLightBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x1F, 0x1F, 0x1F));
							highlightTag = true;
						}
					}
				}
			}

			//_CenterPanel; 先頭の一つだけ周囲の枠を表示タグ
			bool centerborderTag = false;
			// The first visible centre expander drops its top border line, and every later visible
			// one gets a full border.
			for (int i = 0; i < spOverviewCenter.Children.Count; i++)
			{
				CustomExpander expR = spOverviewCenter.Children[i] as CustomExpander;
				if (expR != null)
				{
					if (expR.Visibility == System.Windows.Visibility.Visible)
					{
						if (!centerborderTag)
						{
							expR.BorderThickness = new Thickness(1, 0, 1, 1); //最初の一つだけ枠（上線）を消す
							centerborderTag = true;
						}
						else
						{
							expR.BorderThickness = new Thickness(1);
						}
					}
				}
			}
		}

		private void btnOverviewCompare_Click(object sender, RoutedEventArgs e)
		{
			App app = (App)Application.Current;
			// The Click and PreviewMouseLeftButtonDown handlers check the same ButtonTrigger
			// setting, so each press toggles only once.
			if (app.ButtonTrigger == App.ButtonExecType.Click)
			{
				app.OverviewCompare = !app.OverviewCompare;
			}
		}

		private void btnOverviewCompare_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			App app = (App)Application.Current;
			if (app.ButtonTrigger == App.ButtonExecType.Down)
			{
				app.OverviewCompare = !app.OverviewCompare;
			}
		}

		/// <summary>
		/// Select context on Overview
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOverviewSelect_Click(object sender, RoutedEventArgs e)
		{
			App app = (App)Application.Current;
			if (app.ButtonTrigger == App.ButtonExecType.Click)
			{
				SelectEnforce();
			}
		}

		/// <summary>
		/// Select context on Overview
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOverviewSelect_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			App app = (App)Application.Current;
			if (app.ButtonTrigger == App.ButtonExecType.Down)
			{
				SelectEnforce();
			}
		}

		private void SelectEnforce()
		{
			App app = (App)Application.Current;
			// The camera panels and overview panels are torn down before the mode flips.
			// ApplyAllList then applies the camera list or the full target list that matches the
			// new mode.
			ClearCameraControl();
			app.OverviewSelect = !app.OverviewSelect;
			// Apply
			app.Cna.ApplyAllList(app.OverviewSelect ? AllList.OVERVIEW_CAMERA_LIST : AllList.ALL_TARGET_LIST);
		}

		private void ClearCameraControl()
		{
			App app = (App)Application.Current;
			for (int i = 0; i < app.Cna.CameraCount; i++)
			{
				if (null != m_cameraControls[i])
				{
					spOverviewTopRight.Children.Remove(m_cameraControls[i]);
					m_cameraControls[i] = null;
				}
			}

			// Uninitializes the content and header panels of every row that has an
			// OverviewVisiblity entry, whether that row is visible or not. The rows use the same
			// left i and centre i + 1 pairing as UpdateOverviewPanelVisiblity.
			for (int i = 0; i < spOverviewLeft.Children.Count; i++)
			{
				CustomExpander expL = spOverviewLeft.Children[i] as CustomExpander;
				CustomExpander expR = spOverviewCenter.Children[i + 1] as CustomExpander;
				if (expL != null && expR != null)
				{
					var iOVs = expR.Content as Telririx.Common.OverviewIF.IOverviewPanel;
					if (iOVs != null)
					{
						for (int j = 0; j < app.OverviewVisiblity.Count(); j++)
						{
							if (app.OverviewVisiblity[j].m_overview_id == iOVs.PanelId)
							{
								iOVs.Uninitialize();
								var iOVc = expR.Header as Telririx.Common.OverviewIF.IOverviewPanel;
								if (iOVc != null)
								{
									iOVc.Uninitialize();
								}
								break;
							}
						}
					}
				}
			}
		}

		#region Overview Background Worker
		/// <summary>
		/// OverviewControlのBackgroundWorkerが実行中か？
		/// </summary>
		public bool IsEnableOverviewCtrlBt
		{
			get { return m_isEnableOverviewCtrlBt; }
		}

		/// <summary>
		/// OverviewScanのBackgroundWorkerが実行中か？
		/// </summary>
		public bool IsEnableOverviewScanBt
		{
			get { return m_isEnableOverviewScanBt; }
		}

		/// <summary>
		/// Overviewの全Background Workerが実行中であるか
		/// OverviewControlのBackgroundWorkerもしくはOverviewScanのBackgroundWorkerが実行中のとき、trueを返す
		/// </summary>
		public bool IsEnableOverviewBt
		{
			get { return m_isEnableOverviewCtrlBt || m_isEnableOverviewScanBt; }
		}
		/// <summary>
		/// OverviewControlのBackgroundWorkerとOverviewScanのBackgroundWorkerを停止させる
		/// </summary>
		public void StopOverviewBt()
		{
			// Only requests cancellation, and does not wait for the workers to finish.
			// StartOverviewBt deals with a worker that is still cancelling.
			if (m_bwOverviewCtrl != null && this.IsEnableOverviewCtrlBt)
			{
				m_bwOverviewCtrl.CancelAsync();
			}
			if (m_bwOverviewScan != null && this.IsEnableOverviewScanBt)
			{
				m_bwOverviewScan.CancelAsync();
			}
		}
		/// <summary>
		/// BackgroundWorkerを初期化／実行開始する
		/// </summary>
		public void StartOverviewBt()
		{
			//BackgroundWorker初期化（初回なら）
			if (m_bwOverviewCtrl == null)
			{
				m_bwOverviewCtrl = new BackgroundWorker();
				m_bwOverviewCtrl.DoWork += new DoWorkEventHandler(OverviewCtrlBt_DoWork);
				m_bwOverviewCtrl.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OverviewCtrlBt_RunWorkerCompleted);
				m_bwOverviewCtrl.WorkerSupportsCancellation = true;
			}
			if (m_bwOverviewScan == null)
			{
				m_bwOverviewScan = new BackgroundWorker();
				m_bwOverviewScan.DoWork += new DoWorkEventHandler(OverviewScanBt_DoWork);
				m_bwOverviewScan.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OverviewScanBt_RunWorkerCompleted);
				m_bwOverviewScan.WorkerSupportsCancellation = true;
			}
			//BackgroundWorker実行開始
			if (this.IsEnableOverviewCtrlBt && m_bwOverviewCtrl.CancellationPending)
			{
				// If a cancelled worker is still running, this pumps UI events and waits up to ten
				// times 30 ms, about 300 ms. If the worker is still busy after that, the method
				// returns, and the return also skips starting the scan worker.
				for (int i = 0; (i < 10) && (this.IsEnableOverviewCtrlBt); i++)
				{
					EventDispatcher.DoEvents();
					Thread.Sleep(30);
				}
				if (this.IsEnableOverviewCtrlBt)
				{
					return;
				}
			}
			if (this.IsEnableOverviewCtrlBt == false)
			{
				// The running flag is set before RunWorkerAsync, so a second call in the meantime
				// does not start the same worker twice.
				m_isEnableOverviewCtrlBt = true;
				m_bwOverviewCtrl.RunWorkerAsync();
			}
			if (this.IsEnableOverviewScanBt && m_bwOverviewScan.CancellationPending)
			{
				for (int i = 0; (i < 10) && (this.IsEnableOverviewScanBt); i++)
				{
					EventDispatcher.DoEvents();
					Thread.Sleep(30);
				}
				if (this.IsEnableOverviewScanBt)
				{
					return;
				}
			}
			if (this.IsEnableOverviewScanBt == false)
			{
				m_isEnableOverviewScanBt = true;
				m_bwOverviewScan.RunWorkerAsync();
			}
		}
		#endregion OverviewControlのBackgroundWorker
	}
}
