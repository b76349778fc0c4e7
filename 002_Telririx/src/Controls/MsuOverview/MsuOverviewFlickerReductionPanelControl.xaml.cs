/*
 * Builds one flicker-reduction display per connected camera inside spOvw, keeps them ordered by
 * camera number, and slots a single shared parameter list directly after the selected camera's
 * display while setting that display's Visible to false. Initialize must run first: it sizes the
 * per-camera array from the camera count and creates the parameter list, and Uninitialize tears
 * both down so Initialize can run again. SetupControl is re-run to add displays for newly
 * connected cameras, drop disconnected ones, and initialize every live display with this panel as
 * owner. Reference values sit in notifying properties, and GetExportOverviewData turns each live
 * display's labels into CSV rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.ComponentModel;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewFlickerReductionPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewFlickerReductionPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
	{
		// フリッカ低減情報の取得に必要なCommanID
		CommandId[] m_scan_commands = new CommandId[]
		{
			// OVW フリッカ低減モード
			CommandId.CMDID_FLICKERREDUCTIONMODE,
			// OVW フリッカ低減平均時間
			CommandId.CMDID_FLICKERREDUCTIONAVERAGEMODE,
			// OVW フリッカ低減ゲイン
			CommandId.CMDID_FLICKERREDUCTIONGAINMASTER,
			// OVW フリッカ低減オフセット
			CommandId.CMDID_FLICKERREDUCTIONOFFSETMASTER,
			// OVW フリッカ低減AEC AWB Lock
			CommandId.CMDID_FLICKERREDUCTIONACM,
			// OVW フリッカ低減光量
			CommandId.CMDID_FLICKERREDUCTIONLIGHT,
			CommandId.CMDID_CHUFUNC07,
			CommandId.CMDID_CHUFLICKERREDUCE,
			CommandId.CMDID_FLICKERREDUCTIONAREA,
		};

		/// <summary>
		/// One slot per camera at index camera number minus one; a null slot means no display
		/// exists for that camera, either because it is disconnected or because it was not chosen
		/// for display.
		/// </summary>
		IOverviewCtrl[] m_controls = null;
		Cnalib m_cna = null;
		ClickDelegate m_clicked; // コントロールで行われたクリックイベントの通知先
		/// <summary>
		/// Only one instance exists, so at most one copy is ever in spOvw; moving it to another
		/// camera means removing it first.
		/// </summary>
		MsuOverviewFlickerReductionParameterControl m_ctrl = null;

		string m_basisValueFlickerReduction;
		string m_basisValuePowerLineFreq;
		string m_basisValueMode;
		string m_basisValueArea;
		string m_basisValueAverageTime;
		string m_basisValueGain;
		string m_basisValueOffset;
		string m_basisValueACM;        // AEC AWB Lock
		string m_basisValueLight;

		/// <summary>
		/// Both start at -1, which matches no camera, since camera numbers start at 1.
		/// </summary>
		int m_basisCameraNo = -1; // パラメータリストの基準となる検査装置
		int m_selectCameraNo = -1; // パラメータリストの表示対象となる検査装置

		public MsuOverviewFlickerReductionPanelControl()
		{
			InitializeComponent();
		}

		///////////////////////////////////////////////////////////////////////
		// プロパティ
		///////////////////////////////////////////////////////////////////////
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Every setter below passes its own name as a string, so renaming a property means
		/// changing that string too.
		/// </summary>
		private void NotifyChanged(string property)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}
		public OverviewId PanelId
		{
			get { return OverviewId.PI_OVERVIEW_FLICKER_REDUCTION; }
		}

		/// <summary>
		/// フリッカ低減情報の取得に必要なCommanID一覧の取得
		/// </summary>
		public CommandId[] ScanCommands
		{
			get { return m_scan_commands; }
		}

		/// <summary>
		/// パラメータリストの基準となる検査装置番号
		/// </summary>
		public int BasisCameraNo
		{
			get
			{
				return m_basisCameraNo;
			}
			set
			{
				m_basisCameraNo = value;
				NotifyChanged("BasisCameraNo");
			}
		}

		/// <summary>
		/// パラメータリストの表示対象となる検査装置番号
		/// </summary>
		public int SelectCameraNo
		{
			get
			{
				return m_selectCameraNo;
			}
			set
			{
				m_selectCameraNo = value;
				NotifyChanged("SelectCameraNo");
			}
		}

		/// <summary>
		/// 初期化した状態かどうかの取得(渡されたパラメータ有効性の確認用)
		/// </summary>
		public bool IsInitializedPanel { get; internal set; }

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="cna">カメラ情報有効通知先</param>
		/// <param name="clicked">クリックイベント先</param>
		public void Initialize(Cnalib cna, ClickDelegate clicked)
		{
			// 既に実行しているなら何もしない
			if(IsInitializedPanel)
			{
				return;
			}

			// Because of the guard above, a later call with another cna or callback has no effect
			// until Uninitialize has run.
			m_cna = cna;
			m_clicked = clicked;

			// The array length is fixed here, so a change in CameraCount is only picked up after
			// Uninitialize and Initialize run again.
			m_controls = new IOverviewCtrl[m_cna.CameraCount];
			m_ctrl = new MsuOverviewFlickerReductionParameterControl();
			m_ctrl.Initialize(cna);

			IsInitializedPanel = true;
		}

		/// <summary>
		///  終了処理
		/// </summary>
		public void Uninitialize()
		{
			// 初期化されていないなら何もしない
			if(!IsInitializedPanel)
			{
				return;
			}

			// Children are cleared before the parameter list and displays are uninitialized, so
			// nothing uninitialized stays in the visual tree.
			m_cna = null;
			m_clicked = null;

			// 表示情報を削除
			spOvw.Children.Clear();

			// プロパティ表示コントロールを終了
			if(m_ctrl != null)
			{
				// The parameter list is only uninitialized if it reports that it was initialized,
				// but the reference is dropped in either case.
				if (m_ctrl.IsInitializedPrmCtrl)
				{
					m_ctrl.Uninitialize();
				}
				m_ctrl = null;
			}

			// フリッカ低減コントロールを終了
			if(m_controls != null)
			{
				foreach(IOverviewCtrl ctrl in m_controls)
				{
					if (ctrl != null)
					{
						ctrl.Uninitialize();
					}
				}
				m_controls = null;
			}

			IsInitializedPanel = false;
		}

		/// <summary>
		/// 表示のセットアップ
		/// アプリ起動時とuscを受けとった際に一覧表示(UI部品)の構成を作る。
		/// </summary>
		public void SetupControl()
		{
			// 未初期化なら何もしない
			if(!IsInitializedPanel)
			{
				return;
			}

			
			// 接続数ぶんの表示部品を作る
			Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
			// CnaValueArray is read with the 1-based camera number while m_controls uses the
			// 0-based index; for example, ix 0 reads CnaValueArray[1] and m_controls[0].
			for (int ix = 0; ix < m_cna.CameraCount; ++ix)
			{
				int cam_no = ix + 1;
				// When OverviewSelect is false, every connected camera gets a display; otherwise
				// only those whose visibility entry is set do. An existing display is kept in both
				// branches.
				if (m_cna.CnaValueArray[cam_no].Connect)
				{
					// 検査装置が通信確立状態
					// 画面初期表示中の場合 全カメラOVW表示
					// 画面初期表示後の場合 全カメラOVW表示設定の場合はチェックの付いているカメラを表示しチェックの付いていないカメラは非表示
					if (!app.OverviewSelect)
					{
						// OVW表示カメラ設定
						if (m_controls[ix] == null)
						{
							// フリッカ低減コントロールを作る
							IOverviewCtrl ctrl = new MsuOverviewFlickerReductionControl();
							m_controls[ix] = ctrl;
							// CameraNo must be set before InsertControl, which finds the position
							// by comparing CameraNo values.
							m_controls[ix].CameraNo = cam_no;
							m_controls[ix].SetClickCallback(m_clicked);     // クリックを伝えるよう設定

							// 作ったフリッカ低減コントロールを挿入
							InsertControl(ctrl);
						}
					}
					else
					{
						// The visibility flag only gates creation here; a display already present
						// is not removed when its flag is cleared.
						if ((m_controls[ix] == null) && (app.OverviewCameraVisiblity[ix].m_visible))
						{
							// フリッカ低減コントロールを作る
							IOverviewCtrl ctrl = new MsuOverviewFlickerReductionControl();
							m_controls[ix] = ctrl;
							m_controls[ix].CameraNo = cam_no;
							m_controls[ix].SetClickCallback(m_clicked);     // クリックを伝えるよう設定

							// 作ったフリッカ低減コントロールを挿入
							InsertControl(ctrl);
						}
					}
					// Runs on every pass while the selected camera is connected, so the parameter
					// list follows its display after displays are added or removed.
					if (cam_no == SelectCameraNo)
					{
						// パラメータ選択タグから呼ばれている場合
						SetOverviewParameterControl(cam_no);
					}
				}
				else
				{
					// 接続が途切れたら
					if (cam_no == SelectCameraNo)
					{
						// パラメータ選択タグを表示している場合
						if (m_ctrl.GetCameraNo() > 0)
						{
							// パラメータ選択タグを表示している場合
							spOvw.Children.Remove(m_ctrl);
							// Resetting to 0 keeps the positive check above from trying to remove
							// the list again on later passes.
							m_ctrl.SetCameraNo(0);
							foreach (UIElement child in spOvw.Children)
							{
								IOverviewCtrl other = child as IOverviewCtrl;
								if (other != null && !other.Visible)
								{
									other.Visible = true;
								}
							}
						}
					}
					if (m_controls[ix] != null)
					{
						// 部品が作られているなら
						spOvw.Children.Remove((UIElement)m_controls[ix]);
						// The display is taken out of the panel before it is uninitialized, and
						// the slot is nulled so that a later reconnection creates a fresh one.
						m_controls[ix].Uninitialize();
						m_controls[ix] = null;       // 片づけて
					}
				}
			}

			// each m_controls
			foreach (IOverviewCtrl ctrl in m_controls)
			{
				if (ctrl != null)
				{
					// Displays created on earlier passes are initialized again here too, each time
					// SetupControl runs.
					ctrl.Initialize(m_cna, this);
				}
			}
		}

		/// <summary>
		/// フリッカ低減コントロールを挿入する
		/// </summary>
		/// <param name="ctrl">挿入するフリッカ低減コントロール</param>
		/// <remarks>
		/// フリッカ低減の表示部分を作ったあと、そのままstackpanelに突っ込んだのでは
		/// カメラ順に並ばないため。
		/// </remarks>
		private void InsertControl(IOverviewCtrl ctrl)
		{
			// Finds the first display whose camera number is larger and inserts before it. For
			// example, with cameras 1, 3 and 5 shown, inserting 4 stops at camera 5 and gives 1,
			// 3, 4, 5. Children that are not IOverviewCtrl, such as the parameter list, are
			// skipped.
			bool success = false;
			for (int ix = 0; ix < spOvw.Children.Count; ++ix)
			{
				IOverviewCtrl kid = spOvw.Children[ix] as IOverviewCtrl;
				if ((kid != null) && (kid.CameraNo > ctrl.CameraNo))
				{
					spOvw.Children.Insert(ix, (UIElement)ctrl);
					success = true;
					break;
				}
			}

			// No larger camera was found, so the new display goes last; for example, inserting 6
			// into 1, 3, 5.
			if (!success)
			{
				// 挿入先が見つからないときは末尾に足す
				spOvw.Children.Add((UIElement)ctrl);
			}
		}

		/// <summary>
		/// フリッカ低減のパラメータ取得
		/// </summary>
		/// <param name="cam_no">取得する検査装置番号</param>
		/// <returns>成功時 指定されたカメラのフリッカ低減コントロール</returns>
		/// <returns>失敗時 null</returns>
		public IOverviewCtrl GetControl(int cam_no)
		{
			int cam_ix = cam_no - 1;
			// Valid camera numbers are 1 to 96; 0 gives index -1 and returns null.
			if (!((0 <= cam_ix) && (cam_ix < (int)SettingLimit.SL_MAX_CAMERA_COUNT)))
			{
				// カメラ番号がおかしいなら
				return null;
			}

			// A number within 1 to 96 but beyond the array, such as 5 with four cameras, also
			// returns null, as does an empty slot below.
			if( !( cam_ix < m_controls.Count() ) )
			{
				// 登録先がないなら
				return null;
			}

			return m_controls[cam_ix];
		}

		/// <summary>
		/// OVW出力データ(CSV)作成
		/// </summary>
		public string[] GetExportOverviewData()
		{
			// There are nine rows, each starting with its quoted label. Every live display appends
			// one quoted column per row, in camera order. Cameras without a display add no column,
			// so with cameras 1 and 3 live each row has the label plus two values.
			string[] fr_param_csv =
			{
				"\"Flicker Reduction\"",
				"\"Flicker Reduction Power Line Freq\"",
				"\"Flicker Reduction Mode\"",
				"\"Flicker Reduction Area\"",
				"\"Flicker Reduction Average Time\"",
				"\"Flicker Reduction Gain\"",
				"\"Flicker Reduction Offset\"",
				"\"Flicker Reduction ACM\"",
				"\"Flicker Reduction Light\"",
				};
			for (int ix = 0; ix < m_controls.Count(); ix++)
			{
				if (m_controls[ix] != null)
				{
					// The cast holds because SetupControl only ever creates
					// MsuOverviewFlickerReductionControl for these slots.
					MsuOverviewFlickerReductionControl msu_overview_fr_control = (MsuOverviewFlickerReductionControl)m_controls[ix];
					fr_param_csv[0] += string.Format(",\"{0}\"", msu_overview_fr_control.FlickerReduction.Content);             //機能
					fr_param_csv[1] += string.Format(",\"{0}\"", msu_overview_fr_control.PowerLineFreq.Content);              //電源周波数
					fr_param_csv[2] += string.Format(",\"{0}\"", msu_overview_fr_control.Mode.Content);                        //モード
					fr_param_csv[3] += string.Format(",\"{0}\"", msu_overview_fr_control.Area.Content);                       //領域
					fr_param_csv[4] += string.Format(",\"{0}\"", msu_overview_fr_control.AverageTime.Content);                  //平均時間
					fr_param_csv[5] += string.Format(",\"{0}\"", msu_overview_fr_control.Gain.Content);                        //ゲイン
					fr_param_csv[6] += string.Format(",\"{0}\"", msu_overview_fr_control.Offset.Content);                      //オフセット
					fr_param_csv[7] += string.Format(",\"{0}\"", msu_overview_fr_control.ACM.Content);                         //AEC AWB Lock
					fr_param_csv[8] += string.Format(",\"{0}\"", msu_overview_fr_control.Light.Content);                       //光量
				}
			}
			return fr_param_csv;
		}

		/// <summary>
		/// フリッカ低減のOVW表示内容を基準データ表示部に設定
		/// </summary>
		public string BasisValueFlickerReduction
		{
			get
			{
				return m_basisValueFlickerReduction;
			}
			set
			{
				m_basisValueFlickerReduction = value;
				NotifyChanged("BasisValueFlickerReduction");
			}
		}

		/// <summary>
		/// 電源周波数のOVW表示内容を基準データ表示部に設定
		/// </summary>
		public string BasisValuePowerLineFreq
		{
			get
			{
				return m_basisValuePowerLineFreq;
			}
			set
			{
				m_basisValuePowerLineFreq = value;
				NotifyChanged("BasisValuePowerLineFreq");
			}
		}

		/// <summary>
		/// モードのOVW表示内容を基準データ表示部に設定
		/// </summary>
		public string BasisValueMode
		{
			get
			{
				return m_basisValueMode;
			}
			set
			{
				m_basisValueMode = value;
				NotifyChanged("BasisValueMode");
			}
		}

		/// <summary>
		/// フリッカ低減領域のOVW表示内容を基準データ表示部に設定
		/// </summary>
		public string BasisValueArea
		{
			get
			{
				return m_basisValueArea;
			}
			set
			{
				m_basisValueArea = value;
				NotifyChanged("BasisValueArea");
			}
		}

		/// <summary>
		/// 平均時間のOVW表示内容を基準データ表示部に設定
		/// </summary>
		public string BasisValueAverageTime
		{
			get
			{
				return m_basisValueAverageTime;
			}
			set
			{
				m_basisValueAverageTime = value;
				NotifyChanged("BasisValueAverageTime");
			}
		}

		/// <summary>
		/// ゲインのOVW表示内容を基準データ表示部に設定
		/// </summary>
		public string BasisValueGain
		{
			get
			{
				return m_basisValueGain;
			}
			set
			{
				m_basisValueGain = value;
				NotifyChanged("BasisValueGain");
			}
		}

		/// <summary>
		/// オフセットのOVW表示内容を基準データ表示部に設定
		/// </summary>
		public string BasisValueOffset
		{
			get
			{
				return m_basisValueOffset;
			}
			set
			{
				m_basisValueOffset = value;
				NotifyChanged("BasisValueOffset");
			}
		}

		/// <summary>
		/// AEC AWB LockのOVW表示内容を基準データ表示部に設定
		/// </summary>
		public string BasisValueACM
		{
			get
			{
				return m_basisValueACM;
			}
			set
			{
				m_basisValueACM = value;
				NotifyChanged("BasisValueACM");
			}
		}

		/// <summary>
		/// 光量のOVW表示内容を基準データ表示部に設定
		/// </summary>
		public string BasisValueLight
		{
			get
			{
				return m_basisValueLight;
			}
			set
			{
				m_basisValueLight = value;
				NotifyChanged("BasisValueLight");
			}
		}

		/// <summary>
		/// パラメータ表示対象選択があったときに呼ばれて、指定されたカメラの表示に
		/// パラメータリストを挿入する
		/// スタックパネルへ追加する作業は他でやっているが、「あるいは存在させない」
		/// ことで表示非表示を実現している
		/// </summary>
		private void SetOverviewParameterControl(int cam_no)
		{
			// パラメータリストを付けるべき位置
			int target_disable_ctrl_Visibility_pos = -1;

			// The selected camera's display, if visible, has Visible set to false, and the list's
			// target becomes the index just after it. Every other display is made visible again,
			// so only one display is hidden at a time. If the selected display is already hidden,
			// the target stays -1 and nothing moves.
			for (int ix = 0; ix < spOvw.Children.Count; ++ix)
			{
				IOverviewCtrl kid = spOvw.Children[ix] as IOverviewCtrl;
				if (kid != null)
				{
					// OVW部品なら調べる
					if (kid.CameraNo == cam_no)
					{
						// このカメラなら
						if (kid.Visible)
						{
							// このカメラの表示がオンなら
							kid.Visible = false;
							target_disable_ctrl_Visibility_pos = ix + 1;
						}
					}
					else
					{
						// このカメラでないなら表示をオンにしておこう
						// パラメータリスト表示状態とか別のことは知らない
						if (!kid.Visible)
						{
							kid.Visible = true;
						}
					}

				}
			}

			// Removing the old list from before the target shifts later items left by one. For
			// example, with cam1 at index 0, the list at 1 and cam2 at 2, selecting cam2 gives
			// target 3, then 2. After RemoveAt(1), inserting at 2 places the list right after
			// cam2.
			if (target_disable_ctrl_Visibility_pos >= 0)
			{
				// 既にパラメータリストが挿入されていれば取り除く
				int old_ctrl_pos = spOvw.Children.IndexOf(m_ctrl);
				if (0 <= old_ctrl_pos)
				{
					if (old_ctrl_pos < target_disable_ctrl_Visibility_pos)
					{
						--target_disable_ctrl_Visibility_pos;
					}

					spOvw.Children.RemoveAt(old_ctrl_pos);
				}
				m_ctrl.SetCameraNo(cam_no);
				spOvw.Children.Insert(target_disable_ctrl_Visibility_pos, m_ctrl);
			}
		}
	}
}
