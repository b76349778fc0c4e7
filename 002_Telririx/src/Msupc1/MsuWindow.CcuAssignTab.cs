/*
 * Builds and runs the CCU-assignment table: a grid with one column per CCU and one row per camera,
 * filled in at runtime with labels, header underlines and clickable cells. The colours of the
 * headers and cells come from multi-bindings over app.Cna state (CcuaAllOn, CcuaEnableCcu,
 * RcpaEnableCamera, CcuaAssign) plus each border's own Tag. The hover handlers flip those Tags to
 * highlight a cell and its headers. A click sends assign or clear requests through app.Cna and
 * changes nothing locally. A 100 ms DispatcherTimer polls CcuaScan until the camera and CCU lists
 * have both arrived, three scroll viewers are kept in step, and a confirmed reset sends a
 * reset-all request.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuDispatcher;
using Telririx.Common.MsuResources;
using Telririx.CommonControls;
using MessageBox = System.Windows.MessageBox;

namespace Telririx.Msupc1
{
    public partial class MsuWindow  :  Window, INotifyPropertyChanged
    {
        #region CCU-ASSIGN

        // CCUA コントロール初期化
        private void InitializeCcuAssign()
        {
            // Building happens at most once, because the flag is set at the end whatever the mode.
            // If the first call comes outside MCS mode, the table stays empty for the life of the
            // window.
            if (!IsCcuAssignInitialized)
            {
                App app = (App)Application.Current;

                // The table is built only for the MCS connection mode.
                if (app.CnsMode == Telririx.Common.CnaClassLibrary.CnsConnectionSetting.CNS_MCS)
                {
                    // The outer loop makes one CCU column per pass and the inner loop one cell per
                    // camera. Both loops run to app.CameraCount, so the table has as many CCU
                    // columns as camera rows.
                    for (int i = 0; i < app.CameraCount; i++)
                    {
                        EventDispatcher.DoEvents();

                        // 1-based CCU number, used for the label text and as the converter
                        // parameter. For example, i = 0 gives "CCU 1" and parameter 1.
                        int cameraIndex = i + 1;
                        // バインディング
                        #region ヘッダー部分の表示バインディング

                        // カメラ表記の背景色
                        MultiBinding backgroundColorBinding1 = new MultiBinding
                        {
                            Bindings =
                            {
                                new Binding("CameraCount")
                                {
                                    // Binding CameraCount makes the converter run again when the
                                    // count changes, even though the label set was fixed when the
                                    // table was built.
                                    Source = app,
                                    Mode = BindingMode.OneWay
                                },
                                new Binding("CcuaEnableCcu")
                                {
                                    Source = app.Cna,
                                    Mode = BindingMode.OneWay
                                }
                            },
                            Converter = new RcpaPnlCamTextColorConverter(),
                            Mode = BindingMode.OneWay,
                            ConverterParameter = cameraIndex,
                        };

                        // ccu 名欄下の罫線背景色
                        MultiBinding backgroundColorBinding2 = new MultiBinding
                        {
                            Bindings =
                            {
                                new Binding("CcuaAllOn")
                                {
                                    // Only two sources are listed here. The border's Tag binding
                                    // is appended below, so the converter receives CcuaAllOn,
                                    // CcuaEnableCcu and Tag in that order.
                                    Source = app.Cna,
                                    Mode = BindingMode.OneWay
                                },
                                new Binding("CcuaEnableCcu")
                                {
                                    Source = app.Cna,
                                    Mode = BindingMode.OneWay
                                }
                            },
                            Converter = new RcpaPnlCamBorderColorConverter(),
							Mode = BindingMode.OneWay,
							ConverterParameter = cameraIndex,
						};

                        // ccu ヘッダー
                        Label lable1 = new Label()
                        {
                            Style = (Style)Application.Current.FindResource("RcpaRcpNoLabelStyle"),
                            Content = string.Format("CCU {0}", cameraIndex),
                        };
                        // The CCU header text colour follows CameraCount and CcuaEnableCcu for
                        // this column.
                        BindingOperations.SetBinding(lable1, Label.ForegroundProperty, backgroundColorBinding1);

                        // 表部分ヘッダー CCU ラベル
                        spCcuaTop_Ccu.Children.Add(lable1);

                        // 表部 ccu 選択見出し列 左縦罫線
                        Border border1 = new Border()
                        {
                            Width = 1,
                            Background = (Brush)(Application.Current.FindResource("brushRcpaLineDefult")),
                            Margin = new Thickness(46, 0, 33, 0),
                            Tag = false
                        };

                        // Binds to the border's own Tag, which the hover handlers set to true or
                        // false so that the underline colour is worked out again.
                        Binding borderBinding1 = new Binding
                        {
                            Source = border1,
                            Path = new PropertyPath("Tag"),
                            Mode = BindingMode.OneWay,
                        };
                        // This must come before SetBinding, because WPF does not allow a
                        // MultiBinding to be changed once it is in use.
                        backgroundColorBinding2.Bindings.Add(borderBinding1);
                        // The child index in spCcuaCenter_Ccu equals the column index, which the
                        // hover handlers rely on to find this underline.
                        BindingOperations.SetBinding(border1, Border.BackgroundProperty, backgroundColorBinding2);

                        // 表部 ccu 選択見出し列 左縦罫線
                        spCcuaCenter_Ccu.Children.Add(border1);

                        #endregion ヘッダー部分の表示バインディング

                        //Table 列定義の作成(CCU数分)
						ColumnDefinition columnDefinition = new ColumnDefinition
						{
							Width = new GridLength(80)
						};// CCUA 列
						// One fixed 80-pixel column per CCU, added in CCU order, so column i holds
						// CCU i+1.
						gridCcuaCenter_Table.ColumnDefinitions.Add(columnDefinition);

                        // 最初のカメラ台数分繰り返し
                        for (int j = 0; j < app.CameraCount; j++)
                        {
                            // 1-based camera number, used for row placement and as the converter
                            // parameter.
                            int rowIndex = j + 1;

                            // Camera headers are created only on the first outer pass, so each
                            // camera row gets exactly one label and one underline. Child index in
                            // spCcuaCenter_Camera equals row index.
                            if (i == 0)   // 1回目だけ
                            {

                                #region カメラ名欄の表示バインディング

                                // カメラ名欄の文字 前景
                                MultiBinding foregroundColorBinding1 = new MultiBinding
                                {
                                    Bindings =
                                    {
                                        new Binding("CameraCount")
                                        {
                                            Source = app,
                                            Mode = BindingMode.OneWay
                                        },
                                        new Binding("RcpaEnableCamera")
                                        {
                                            Source = app.Cna,
                                            Mode = BindingMode.OneWay
                                        }
                                    },
                                    Converter = new RcpaPnlCamTextColorConverter(),
                                    Mode = BindingMode.OneWay,
                                    ConverterParameter = rowIndex,
                                };

                                // カメラ名欄の文字下の罫線背景色
                                MultiBinding backgroundColorBinding3 = new MultiBinding
                                {
                                    Bindings =
                                    {
                                        new Binding("CcuaAllOn")
                                        {
                                            Source = app.Cna,
                                            Mode = BindingMode.OneWay
                                        },
                                        new Binding("RcpaEnableCamera")
                                        {
                                            Source = app.Cna,
                                            Mode = BindingMode.OneWay
                                        }
                                    },
                                    Converter = new RcpaPnlCamBorderColorConverter(),
                                    Mode = BindingMode.OneWay,
                                    ConverterParameter = rowIndex,
                                };


                                // 表部左列 見出し カメラ名ヘッダー
                                Label lable2 = new Label()
                                {
                                    Style = (Style)Application.Current.FindResource("RcpaCameraNoLabelStyle"),
                                    Content = string.Format("Camera {0}", rowIndex),
                                    Visibility = Visibility.Visible
                                };
                                // The camera label colour follows CameraCount and RcpaEnableCamera
                                // for this row.
                                BindingOperations.SetBinding(lable2, Label.ForegroundProperty, foregroundColorBinding1);

                                // 表部左列 見出し カメラ名ヘッダー
                                spCcuaLeft.Children.Add(lable2);

                                // 表部見出し カメラ名欄下の罫線
                                Border border2 = new Border()
                                {
                                    Height = 1,
                                    Background = (Brush)(Application.Current.FindResource("brushRcpaLineDefult")),
                                    Margin = new Thickness(0, 19, 0, 0),
                                    Tag = false,
                                };

                                // This uses the same Tag-driven highlight as the CCU underline, so
                                // hovering a cell lights this row's underline.
                                Binding borderBinding2 = new Binding
                                {
                                    Source = border2,
                                    Path = new PropertyPath("Tag"),
                                    Mode = BindingMode.OneWay,
                                };
                                // The Tag binding is added before the binding is applied, for the
                                // same reason as the CCU underline.
                                backgroundColorBinding3.Bindings.Add(borderBinding2);
                                BindingOperations.SetBinding(border2, Border.BackgroundProperty, backgroundColorBinding3);

                                // 表部見出し カメラ名欄下の罫線
                                spCcuaCenter_Camera.Children.Add(border2);

                                #endregion カメラ名欄の表示バインディング

                            }


                            #region 表部 セル定義の作成(カメラ数分)
                            // Table 行定義の作成(カメラ数分)
                            RowDefinition rowDefinition = new RowDefinition()
                            {
                                Height = new GridLength(20),
                            }; // （固定）
                            // A RowDefinition is built on every pass but added only on the first,
                            // which gives exactly CameraCount rows of 20 pixels.
                            if (i == 0)   // 1回目だけ
                                gridCcuaCenter_Table.RowDefinitions.Add(rowDefinition);

                            // マウス反応部
                            Grid targetGrid = new Grid()
                            {
                                Background = Brushes.Transparent,
                            };
                            // The transparent background makes the whole cell hit-testable, so
                            // enter, leave and click fire anywhere inside it and not only over the
                            // borders.
                            targetGrid.MouseEnter += CcuaTable_MouseEnter;
                            targetGrid.MouseLeave += CcuaTable_MouseLeave;
                            targetGrid.PreviewMouseLeftButtonDown += CcuaTable_PreviewMouseLeftButtonDown;
                            // Cell placement is 0-based. For example, CCU 2 and Camera 3 land at
                            // column 1, row 2, which the handlers turn back into 1-based numbers
                            // by adding 1.
                            Grid.SetRow(targetGrid, rowIndex - 1);
							Grid.SetColumn(targetGrid, cameraIndex - 1);
							gridCcuaCenter_Table.Children.Add(targetGrid);

							// カメラ影表示（101%）
							Border border3 = new Border()
							{
								Height = 16,
								Width = 56,
								BorderThickness = new Thickness(0, 0, 1, 1),
								Margin = new Thickness(1, 1, 0, 0),
								Background = null,
								Tag = false,
							};
							// The shadow border has only its brush bound. The parameter order is
							// camera first, then CCU, matching SetCcuaRectBinding.
							SetCcuaRectBinding(border3, rowIndex, cameraIndex, Border.BorderBrushProperty,
								new RcpaRectShadowConverter());
							targetGrid.Children.Add(border3);

							// カメラ記号表示
							Border border4 = new Border()
							{
								Height = 15,
								Width = 55,
								BorderThickness = new Thickness(1),
								Tag = false,
							};
							// The face border gets two separate multi-bindings, one for its fill
							// and one for its edge. Both read the same five sources but use
							// different converters.
							SetCcuaRectBinding(border4, rowIndex, cameraIndex, Border.BackgroundProperty,
								new RcpaRectBackgroundConverter());
							SetCcuaRectBinding(border4, rowIndex, cameraIndex, Border.BorderBrushProperty,
								new RcpaRectBorderBrushConverter());
							// Border children of targetGrid are what the hover handlers set Tag
							// on. Only Border children are touched, so adding other element types
							// here would leave them unhighlighted.
							targetGrid.Children.Add(border4);

							#endregion 表示セル
						}
					}
				}
			}

			// This is reached on every call, including non-MCS ones, so the method never builds
			// twice.
			IsCcuAssignInitialized = true;

		}

		/// <summary>
		/// Gives one property of a cell border a five-source multi-binding: CcuaAllOn,
		/// RcpaEnableCamera, CcuaEnableCcu, CcuaAssign and the border's Tag, in that order.
		/// Converters index into this order, so adding or reordering sources changes what they
		/// read.
		/// </summary>
		private void SetCcuaRectBinding(Border bdr, int cam_no, int ccu_no,
			DependencyProperty dp, IMultiValueConverter cvt)
		{
			App app = (App)Application.Current;
			MultiBinding d1b = new MultiBinding
			{
				Bindings =
				{
					new Binding("CcuaAllOn")
					{
						Source = app.Cna,
						Mode = BindingMode.OneWay
					},
					new Binding("RcpaEnableCamera")
					{
						Source = app.Cna,
						Mode = BindingMode.OneWay
					},
					new Binding("CcuaEnableCcu")
					{
						Source = app.Cna,
						Mode = BindingMode.OneWay
					},
                    new Binding("CcuaAssign")
					{
						Source = app.Cna,
						Mode = BindingMode.OneWay
					},
                    new Binding("Tag")
					{
						Source = bdr,
						Mode = BindingMode.OneWay
					}
				},
				Converter = cvt,
				Mode = BindingMode.OneWay,
			};
			// The parameter is an int array of {camera number, CCU number}. The caller passes
			// rowIndex as cam_no and cameraIndex (the CCU column) as ccu_no.
			d1b.ConverterParameter = new[] { cam_no, ccu_no };
			BindingOperations.SetBinding(bdr, dp, d1b);

        }

		// CCUAスキャンタイマー
		private bool IsEnableCcuAssignScanTimer
		{
			// This is true only when the timer exists and is running. A stopped timer and a timer
			// not yet created both read as false.
			get
			{
				if (m_ccuAssingScanTimer != null && m_ccuAssingScanTimer.IsEnabled)
				{
					return true;
				}

				return false;
			}
		}

		// CCUAスキャンタイマー解除
		private bool StopCcuAssignScanTimer()
		{
            // Returns true only if a running timer was stopped. Otherwise it asserts in debug
            // builds and returns false without touching CcuAssignScanning.
            bool rc = false;

			if (m_ccuAssingScanTimer != null && m_ccuAssingScanTimer.IsEnabled)
			{
                m_ccuAssingScanTimer.Stop(); // スキャンタイマー停止
                // Clearing the flag makes a tick that is already queued return without scanning.
                CcuAssignScanning = false;
                rc = true;
			} else
            {
                Debug.Assert(false, "Invalid StopCcuAssignScanTimer() from " + Telririx.Common.MsuUtility.MethodBaseUtil.GetCallerTree(3, false));
            }

            return rc;
		}


		// CCUA スキャンタイマー開始
		private void StartCcuAssignScanTimer()
		{
            Console.WriteLine( "StartCcuAssignScanTimer()");

            // The timer is created lazily and the Tick handler is attached only here, so repeated
            // starts never add a second handler.
            if (m_ccuAssingScanTimer == null)
			{
				m_ccuAssingScanTimer = new DispatcherTimer();
				m_ccuAssingScanTimer.Tick += CcuAssingScanTimer_Tick;
			}
			// Starting an already running timer asserts in debug builds and leaves the interval
			// and flag as they are.
			if (!m_ccuAssingScanTimer.IsEnabled)
			{
                CcuAssignScanning = true;
                m_ccuAssingScanTimer.Interval = TimeSpan.FromMilliseconds(100);
				m_ccuAssingScanTimer.Start();
			} else
            {
                Debug.Assert(false, "Invalid StartCcuAssignScanTimer() from " + Telririx.Common.MsuUtility.MethodBaseUtil.GetCallerTree(3, false));
            }
		}

		// CCUA スキャンタイマー呼出し
		private void CcuAssingScanTimer_Tick(object sender, EventArgs e)
		{
			// The timer is stopped at each tick and restarted only after CcuaScan returns. Because
			// CcuaScan may sleep on this thread, ticks never overlap.
			DispatcherTimer timer = sender as DispatcherTimer;
			timer.Stop();	// タイマー停止
            App app = (App)Application.Current;

            // If scanning was turned off after this tick was queued, the tick ends here and leaves
            // the timer stopped.
            if (!CcuAssignScanning)
            {
                return;
            }

            // CCUAスキャン
            if (CcuaScan())
			{
                // Both lists have arrived, so scanning ends with the timer stopped. If the flag
                // was cleared while CcuaScan ran, the timer also stays stopped. Otherwise the
                // timer is started again for another 100 ms round.
                CcuAssignScanning = false;
                // スキャン終了
            }
            else if (!CcuAssignScanning)
            {
                // stop timer
            }
            else
            {
                // タイマー再スタート
                timer.Start();
            }
		}

		// CCUAスキャン
		public bool CcuaScan()
		{
			// Each call sends a request for every list whose received flag is still false. It
			// returns false if anything was sent, and true only when both the camera and CCU lists
			// are marked received.
			App app = (App)Application.Current;
			// タイマーで動的にCCU情報を更新
			bool isEvent = false;

			// システム状態要求
			// 全取りが済んでない時
			if (!app.Cna.SysaCameraAllListRecved)
			{
				// Sends the camera list request while the full camera list has not been received.
				app.Cna.SendSyscamListRequestCom();	//タイマースキャンは事実上リスナ通信用ポート
				isEvent = true;
			}

            if (!app.Cna.SysaCcuAllListRecved)
			{
				// Waits only when a camera request was just sent, so the two sends are spaced
				// apart. The sleep blocks the UI thread for SEND_COMMAND_WAIT_TIME.
				if (isEvent)
				{
					System.Threading.Thread.Sleep(Telririx.Common.CnaClassLibrary.Cnalib.SEND_COMMAND_WAIT_TIME);	// スキャンする前にわずかに待つ（送信成功率向上）
				}
                // Sends the CCU list request while the full CCU list has not been received.
                app.Cna.SendCcuListRequestCom();	//タイマースキャンは事実上リスナ通信用ポート
				isEvent = true;
			}

			// スキャンする項目が無ければ終了
			if (isEvent)
			{
                // passed, defer to next event loop                    
                return false;
            }

			// スキャンが終ったらtrueを返す
			return true;
		}

		// CCUA テーブル MouseEnter
		private void CcuaTable_MouseEnter(object sender, MouseEventArgs e)
		{
			// Highlights the hovered cell by setting Tag to true on its Border children, the CCU
			// underline for its column and the camera underline for its row. For example, a cell
			// at column 1, row 2 marks CCU child 1 and camera child 1.
			App app = (App)Application.Current;
			Grid frontGrid = e.Source as Grid;
			if (frontGrid != null)
			{
				// マウスが入った位置に対応する見出の色を表示状態にする
				//  ccu header
				if (frontGrid.Children != null)
					for (int i = 0; i < frontGrid.Children.Count; i++)
					{
						Border frontBorder = frontGrid.Children[i] as Border;
						if (frontBorder != null)
						{
							frontBorder.Tag = true;
						}
					}

				int columnIndex = Grid.GetColumn(frontGrid) + 1; // CCU列
				// The count check keeps the index in range. Since underlines were added in column
				// order, child columnIndex-1 belongs to this cell's column.
				if (spCcuaCenter_Ccu.Children.Count >= columnIndex)
				{
					Border brd = spCcuaCenter_Ccu.Children[columnIndex - 1] as Border;
					if (brd != null)
					{
						brd.Tag = true;
					}
				}

				//  camera header
				int rowIndex = Grid.GetRow(frontGrid) + 1;	// Camera行
				// This works the same way for the row, using the camera underlines added once per
				// row.
				if (spCcuaCenter_Camera.Children.Count >= rowIndex)
				{
					Border brd = spCcuaCenter_Camera.Children[rowIndex - 1] as Border;
					if (brd != null)
					{
						brd.Tag = true;
					}
				}
			}
		}

		// CCUA テーブル MouseLeave
		private void CcuaTable_MouseLeave(object sender, MouseEventArgs e)
		{
			// Mirrors MouseEnter by setting the same Tags back to false, so the converters return
			// to the normal colours.
			App app = (App)Application.Current;
			Grid frontGrid = e.Source as Grid;
			if (frontGrid != null)
			{
				// マウスが入った位置に対応する見出の色を解除する
				//  ccu header
				if (frontGrid.Children != null)
					for (int i = 0; i < frontGrid.Children.Count; i++)
					{
						Border frontBorder = frontGrid.Children[i] as Border;
						if (frontBorder != null)
						{
							frontBorder.Tag = false;
						}
					}

				int columnIndex = Grid.GetColumn(frontGrid) + 1; // CCU列
				// Uses the same column-to-child mapping as MouseEnter to clear the CCU underline.
				if (spCcuaCenter_Ccu.Children.Count >= columnIndex)
				{
					Border brd = spCcuaCenter_Ccu.Children[columnIndex - 1] as Border;
					if (brd != null)
					{
						brd.Tag = false;
					}
				}

				//  camera header
				int rowIndex = Grid.GetRow(frontGrid) + 1;	// Camera行
				// Uses the same row-to-child mapping as MouseEnter to clear the camera underline.
				if (spCcuaCenter_Camera.Children.Count >= rowIndex)
				{
					Border brd = spCcuaCenter_Camera.Children[rowIndex - 1] as Border;
					if (brd != null)
					{
						brd.Tag = false;
					}
				}
			}
		}

		// CCUA テーブル 左クリック Down
		private void CcuaTable_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Sends requests only and changes no local state; the cells change only through the
			// bound CcuaAssign. CcuaAssign.m_value is indexed by CCU (0-based) and holds a camera
			// number, and sending 0 as the camera clears that CCU.
			App app = (App)Application.Current;
			Grid targetGrid = sender as Grid;
			if (targetGrid != null)
			{
				int columnIndex = Grid.GetColumn(targetGrid) + 1; // ccu列
				int rowIndex = Grid.GetRow(targetGrid) + 1;	// camera行
                // 明示的な要求をC側に送信する
                // IPCは遅い可能性があるので、One-way IPCを並行して複数送らない

                if (app.Cna.CcuaAssign.m_value[columnIndex - 1] == rowIndex)
				{
					// 選択取消依頼
					app.Cna.SendCcuAssignChangeCom(columnIndex, 0);

				}
				else if (app.Cna.CcuaAllOn ||
						(app.Cna.CcuaEnableCcu.m_value[columnIndex - 1] &&
						 app.Cna.RcpaEnableCamera.m_value[rowIndex - 1]))
				{
					// Frees the camera from any other CCU first. For example, if Camera 3 sits on
					// CCU 1, clicking CCU 2/Camera 3 sends (1, 0) and then (2, 3).
					for (int ccu = 0; ccu < app.Cna.CcuaAssign.m_value.Length; ccu++)
					{
						if (app.Cna.CcuaAssign.m_value[ccu] == rowIndex)
						{
							// 選択取消依頼
							app.Cna.SendCcuAssignChangeCom(ccu + 1, 0);
							// Only the first CCU found holding this camera gets a clear request.
							break;
						}
					}
					// 選択依頼
					app.Cna.SendCcuAssignChangeCom(columnIndex, rowIndex);
				}
			}
		}

		/// <summary>
		/// The centre table follows the column header's horizontal scroll.
		/// </summary>
		private void svCcuaTopRight_ScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			svCcuaCenter.ScrollToHorizontalOffset(svCcuaTopRight.HorizontalOffset);
		}

		/// <summary>
		/// The centre table follows the camera header's vertical scroll.
		/// </summary>
		private void svCcuaLeft_ScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			svCcuaCenter.ScrollToVerticalOffset(svCcuaLeft.VerticalOffset);
		}

		/// <summary>
		/// The headers follow the centre table. Once the offsets match, further scroll calls change
		/// nothing, so the three viewers settle.
		/// </summary>
		private void svCcuaCenter_ScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			svCcuaTopRight.ScrollToHorizontalOffset(svCcuaCenter.HorizontalOffset);
			svCcuaLeft.ScrollToVerticalOffset(svCcuaCenter.VerticalOffset);
		}

		#region ccu制御コントロールサイズ変更
		/// <summary>
		/// Sizes the centre grid one pixel smaller than the header and left areas it tracks. For
		/// example, a left area with an ActualHeight of 400 gives a centre height of 399.
		/// </summary>
		private void ccuCcua_SizeChanged(object sender, SizeChangedEventArgs e)
		{
            // 端数を引いて、勘繰りによる再レイアウトを回避する
			gridCcuaCenter.Height = gridCcuaLeft.ActualHeight - 1;
			gridCcuaCenter.Width = gdCcuaTopRight.ActualWidth -1;

		}
		#endregion

		#region IConnectionConnector

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
			MessageId = "source")]
		void _CcuaResetCommandExecuted()
		{
			App app = (App)Application.Current;
			string strcaption = (string)Application.Current.FindResource("InquireCaption");
			if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("CcuaResetInquireMessage"), strcaption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
			{
				app.Cna.SendCcuAssignResetAllCom();
			}
		}

		private void CcuaResetCommandCanExecute(object target, CanExecuteRoutedEventArgs e)
		{
			// Reset is always available, so the CanExecute checks in the button handlers always
			// pass.
			e.CanExecute = true;
		}

		// クリック押下後、クリックイベントが起きるより先ににCache Styleに変更するとキャンセルされる

		private void btnCcuaReset_Click(object sender, RoutedEventArgs e)
		{
			App app = (App)Application.Current;

			// ButtonTrigger picks which handler acts: this one on Click, the one below on
			// mouse-down. Only one of them fires for a given setting, so one press never sends two
			// resets.
			if (app.ButtonTrigger == App.ButtonExecType.Click)
			{
				btnCcuaReset.Focus();
				if (CcuaResetCommand.CanExecute(null, null))
				{
					_CcuaResetCommandExecuted();
				}
			}
		}

		private void btnCcuaReset_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			App app = (App)Application.Current;

			// This is the mouse-down counterpart, active only when ButtonTrigger is Down.
			if (app.ButtonTrigger == App.ButtonExecType.Down)
			{
				// Focus moves to the button before the confirmation dialog opens.
				btnCcuaReset.Focus();
				if (CcuaResetCommand.CanExecute(null, null))
				{
					_CcuaResetCommandExecuted();
				}
			}
		}


		#endregion IConnectionConnector


		#endregion CCU-ASSIGN

		#region RCP-ASSIGN

		bool RcpAssignScanning { get; set; }

		/// <summary>
		/// 表示状態になっているか判別する
		/// </summary>
		private bool IsRcpAssignMode
		{
			// True only when every control reference is non-null, the main tab control shows a
			// visible system-management tab, and the nested tab control is visible and shows a
			// visible RCP-assignment tab.
			get
			{
				App app = (App)Application.Current;

				if (msuTabControl != null &&
					tabSystemManage != null &&
					msuTabControl.SelectedItem == tabSystemManage &&
					tabSystemManage.Visibility == Visibility.Visible &&
					SystemManageTabControl != null &&
					tabRCPAssignment != null &&
					SystemManageTabControl.Visibility == Visibility.Visible &&
					SystemManageTabControl.SelectedItem == tabRCPAssignment &&
					tabRCPAssignment.Visibility == Visibility.Visible)
				{
					return true;
				}
				return false;
			}
		}

		private bool IsRcpAssignInitialized { get; set; }

		#endregion RCP-ASSIGN
	}
}
