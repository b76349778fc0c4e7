/*
 * Keeps a vertical stack of optical filter rows, one for each connected camera, plus one shared
 * parameter editor that takes the place of the selected camera's row. Initialize sizes the row
 * array from the camera count and creates the editor. SetupControl must be called after it, and
 * again whenever camera states change: it adds rows for newly connected cameras, removes rows for
 * disconnected ones, and re-initializes every row. SetOverviewParameterControl hides the selected
 * camera's row and inserts the editor directly after it. The editor rebinds its four items to one
 * camera in SetCameraNo and sends filter commands when the user acts; CopyPanel gathers one
 * camera's valid filter values into command buffers and replays them to other cameras.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.ComponentModel;

using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewOpticalFilterPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewOpticalFilterPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
	{
		/// <summary>
		/// One slot per camera, where index = camera number minus one; a slot is null when that
		/// camera has no row because it is disconnected or not shown.
		/// </summary>
		private IOverviewCtrl[] m_controls = null;
		/// <summary>
		/// CnaValueArray is indexed directly by camera number here (index + 1), not by slot index.
		/// </summary>
		private Cnalib m_cna = null;
		/// <summary>
		/// Handed to each new row through SetClickCallback.
		/// </summary>
		private ClickDelegate m_clicked = null;
		/// <summary>
		/// A single editor instance is reused for whichever camera is selected, and it appears in
		/// spOvw at most once.
		/// </summary>
		private MsuOverviewOpticalFilterParameterControl m_ctrl = null;

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged by name for bindings on the public properties below; it does
		/// nothing when no handler is attached.
		/// </summary>
		private void NotifyChanged(string property)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}

		#region MsuOverviewOpticalFilterPanelControl Properties

		private string m_basisValueFilterLocal = null;
		private string m_basisValueFilterNd = null;
		private string m_basisValueFilterCc = null;
		private string m_basisValueFilter5600k = null;

		public OverviewId PanelId
		{
			get { return OverviewId.PI_OVERVIEW_OPTICAL_FILTER; }
		}

		public CommandId[] ScanCommands
		{
			get { return m_scan_commands; }
		}

		/// <summary>
		/// ScanCommands returns this same array instance, not a copy.
		/// </summary>
		private CommandId[] m_scan_commands = new CommandId[]
		{
			CommandId.CMDID_FILTERND,
			CommandId.CMDID_FILTERCC,
			CommandId.CMDID_CHUFUNC05,
		};


		/// <summary>
		/// Row camera numbers start at 1, so -1 never matches in SetupControl and no editor is
		/// placed.
		/// </summary>
		private int m_basisCameraNo = -1;
		private int m_selectCameraNo = -1;

		public int BasisCameraNo
		{
			get { return m_basisCameraNo; }
			set
			{
				m_basisCameraNo = value;
				NotifyChanged("BasisCameraNo");
			}
		}

		public int SelectCameraNo
		{
			get { return m_selectCameraNo; }
			set
			{
				m_selectCameraNo = value;
				NotifyChanged("SelectCameraNo");
			}
		}

		public string BasisValueFilterLocal
		{
			get { return m_basisValueFilterLocal; }
			set
			{
				m_basisValueFilterLocal = value;
				NotifyChanged("BasisValueFilterLocal");
			}
		}

		public string BasisValueFilterNd
		{
			get { return m_basisValueFilterNd; }
			set
			{
				m_basisValueFilterNd = value;
				NotifyChanged("BasisValueFilterNd");
			}
		}

		public string BasisValueFilterCc
		{
			get { return m_basisValueFilterCc; }
			set
			{
				m_basisValueFilterCc = value;
				NotifyChanged("BasisValueFilterCc");
			}
		}

		public string BasisValueFilter5600k
		{
			get { return m_basisValueFilter5600k; }
			set
			{
				m_basisValueFilter5600k = value;
				NotifyChanged("BasisValueFilter5600k");
			}
		}

		/// <summary>
		/// Guards Initialize and Uninitialize so that repeated calls do nothing.
		/// </summary>
		public bool IsInitializedPanel
		{
			get;
			internal set;
		}

		#endregion MsuOverviewOpticalFilterPanelControl Properties

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="cna">通信データ格納クラスのインスタンス</param>
		/// <param name="clicked">ボタンクリックコールバック関数ポインタ</param>
		public void Initialize(Cnalib cna, ClickDelegate clicked)
		{
			// A second call is ignored, so a later cna or callback is not taken.
			if (IsInitializedPanel == false)
			{
				m_cna = cna;
				m_clicked = clicked;

				// The length is fixed here: cameras beyond CameraCount get no row until the panel
				// is uninitialized and initialized again.
				m_controls = new IOverviewCtrl[m_cna.CameraCount];

				m_ctrl = new Telririx.Controls.MsuOverview.MsuOverviewOpticalFilterParameterControl();
				m_ctrl.Initialize(cna);

				IsInitializedPanel = true;
			}
		}
		/// <summary>
		/// 後処理
		/// </summary>
		public void Uninitialize()
		{
			if (IsInitializedPanel == true)
			{
				m_cna = null;
				m_clicked = null;

				// Detaches the rows and the editor from the display before they are uninitialized
				// below.
				spOvw.Children.Clear();

				if (m_ctrl != null)
				{
					if (m_ctrl.IsInitializedPrmCtrl == true)
					{
						m_ctrl.Uninitialize();
					}
					m_ctrl = null;
				}

				if (m_controls != null)
				{
					foreach (IOverviewCtrl ctrl in m_controls)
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
		}

		/// <summary>
		/// コントロール設定
		/// </summary>
		public void SetupControl()
		{
			// Does nothing before Initialize has been called.
			if (IsInitializedPanel == true)
			{
				App app = Application.Current as App;

				for (int index = 0; index < m_cna.CameraCount; index++)
				{
					int cam_no = index + 1;

					// Connected cameras keep or gain a row; disconnected cameras lose their row,
					// and the editor too if it was showing that camera.
					if (m_cna.CnaValueArray[cam_no].Connect == true)
					{
						// 全表示の場合
						if (app.OverviewSelect == false )
						{
							if (m_controls[index] == null)
							{
								IOverviewCtrl ctrl = new Telririx.Controls.MsuOverview.MsuOverviewOpticalFilterControl();

								m_controls[index] = ctrl;
								m_controls[index].CameraNo = cam_no;
								m_controls[index].SetClickCallback(m_clicked);
								InsertControl(ctrl);
							}
						}
						// 非表示カメラ表示の場合
						else if (m_controls[index] == null && app.OverviewCameraVisiblity[index].m_visible == true)
						{
							IOverviewCtrl ctrl = new Telririx.Controls.MsuOverview.MsuOverviewOpticalFilterControl();

							m_controls[index] = ctrl;
							m_controls[index].CameraNo = cam_no;
							m_controls[index].SetClickCallback(m_clicked);
							InsertControl(ctrl);
						}

						// The editor is placed again on every pass so it stays right after the
						// selected row, even when rows were inserted ahead of it.
						if (cam_no == SelectCameraNo)
						{
							SetOverviewParameterControl(cam_no);
						}
					}
					else
					{
						// GetCameraNo() > 0 shows the editor is attached to a camera; setting 0
						// afterwards makes this branch run only once per disconnect.
						if (cam_no == SelectCameraNo && m_ctrl.GetCameraNo() > 0)
						{
							spOvw.Children.Remove(m_ctrl);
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

						if (m_controls[index] != null)
						{
							// The cast is needed because spOvw holds UIElements; the row leaves
							// the display before it is uninitialized.
							spOvw.Children.Remove(m_controls[index] as MsuOverviewOpticalFilterControl);
							m_controls[index].Uninitialize();
							m_controls[index] = null;
						}
					}
				}

				// Every remaining row is initialized on each call, not only the rows created in
				// this pass.
				foreach (IOverviewCtrl ctrl in m_controls)
				{
					if (ctrl != null)
					{
						ctrl.Initialize(m_cna, this);
					}
				}
			}
		}

		/// <summary>
		/// カメラNo順にソートしてStackpanelに子要素を追加する
		/// </summary>
		/// <param name="ctrl">UserControl</param>
		private void InsertControl(IOverviewCtrl ctrl)
		{
			// Keeps rows ordered by camera number, and children that are not rows (the editor) are
			// skipped. Example: with children camera 2, editor, camera 5, inserting camera 3 stops
			// at index 2 and gives 2, editor, 3, 5, so the editor stays after its row.
			bool inserted = false;

			for( int index = 0; index < spOvw.Children.Count; index++)
			{
				IOverviewCtrl c = spOvw.Children[index] as IOverviewCtrl;
				if (c != null && c.CameraNo > ctrl.CameraNo)
				{
					spOvw.Children.Insert(index, ctrl as MsuOverviewOpticalFilterControl);
					inserted = true;
					break;
				}
			}

			// No larger camera number was found, or the panel is empty, so the row goes at the
			// end.
			if (inserted == false)
			{
				spOvw.Children.Add(ctrl as MsuOverviewOpticalFilterControl);
			}
		}

		/// <summary>
		/// カメラNoに対応するコントロールを返す
		/// </summary>
		/// <param name="cam_no">カメラNo(1～96)</param>
		/// <returns>UserControl</returns>
		public IOverviewCtrl GetControl(int cam_no)
		{
			// Accepts 1 to 96, and only within the array; with 8 cameras, 9 returns null, as does
			// 0.
			if( 1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no - 1 < m_controls.Count())
			{
				return m_controls[cam_no - 1];
			}

			return null;
		}

		/// <summary>
		/// CSV Export用の文字列配列を生成する
		/// </summary>
		/// <returns>CSV Export用文字列</returns>
		public string[] GetExportOverviewData()
		{
			// Builds four CSV rows, one per filter item, each starting with its quoted label. Each
			// camera that has a row appends one quoted cell in camera order, so cameras without a
			// row add no column. Example: rows for cameras 1 and 3 give "Optical Filter ND"
			// followed by two cells.
			string[] name = new string[4];
			name[0] = "\"Optical Filter Filter Control\"";
			name[1] = "\"Optical Filter ND\"";
			name[2] = "\"Optical Filter CC\"";
			name[3] = "\"Optical Filter 5600K\"";

			for (int index = 0; index < m_controls.Count(); index++)
			{
				if (m_controls[index] != null)
				{
					// This direct cast holds because SetupControl only ever creates
					// MsuOverviewOpticalFilterControl rows.
					MsuOverviewOpticalFilterControl control = (MsuOverviewOpticalFilterControl)m_controls[index];

					name[0] += string.Format(",\"{0}\"", control.FilterLocal.Content);
					name[1] += string.Format(",\"{0}\"", control.FilterNd.Content);
					name[2] += string.Format(",\"{0}\"", control.FilterCc.Content);
					name[3] += string.Format(",\"{0}\"", control.Filter5600k.Content);
				}
			}

			return name;
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MsuOverviewOpticalFilterPanelControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// カメラNoオーバービュー選択時のイベントハンドラ
		/// </summary>
		/// <param name="cam_no">カメラNo</param>
		private void SetOverviewParameterControl(int cam_no)
		{
			// Shows every other row and hides the selected camera's row, taking the slot after it
			// as the insertion point. If that row is already hidden, index stays -1 and the editor
			// is not moved.
			int index = -1;
			for (int i = 0; i < spOvw.Children.Count; i++)
			{
				IOverviewCtrl ctrl = spOvw.Children[i] as IOverviewCtrl;
				if (ctrl != null)
				{
					if (ctrl.CameraNo == cam_no)
					{
						if (ctrl.Visible)
						{
							ctrl.Visible = false;
							index = i + 1;
						}
					}
					else
					{
						if (!ctrl.Visible)
						{
							ctrl.Visible = true;
						}
					}
				}
			}

			// The editor's old position is counted before it is removed. Example: editor at 1 and
			// hidden row at 3 give index 4; removing position 1 moves the row to 2, so index drops
			// to 3, directly after the row.
			if (index >= 0)
			{
				int changeIndex = spOvw.Children.IndexOf(m_ctrl);
				if (changeIndex >= 0)
				{
					if (changeIndex < index)
					{
						index--;
					}
					spOvw.Children.RemoveAt(changeIndex);
				}

				// The editor is rebound to the new camera before it is shown at the new slot.
				m_ctrl.SetCameraNo(cam_no);
				spOvw.Children.Insert(index, m_ctrl);
			}
		}
	}


	/// <summary>
	/// MsuOverviewOpticalFilterParameterControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewOpticalFilterParameterControl : UserControl, Telririx.Common.CommandPanelIF.ICommandPanel
	{
		/// <summary>
		/// Set by Initialize and cleared by Uninitialize; every binding and every send reads
		/// through it.
		/// </summary>
		private Cnalib m_cna = null;

		// 初期化・後処理用変数
		public bool IsInitializedPrmCtrl
		{
			get;
			internal set;
		}

		/// <summary>
		/// -1 means unbound; SetCameraNo builds bindings only for values of 0 or more.
		/// </summary>
		private int m_cameraNo = -1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MsuOverviewOpticalFilterParameterControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="cna">通信データウインドウへ渡す為の格納データ</param>
		public void Initialize(Cnalib cna)
		{
			// ND, CC and 5600K start disabled with their labels collapsed; the enable bindings set
			// later by SetCameraNo then drive Enable.
			if (IsInitializedPrmCtrl == false)
			{
				m_cna = cna;

				ND.Enable = false;
				CC.Enable = false;
				btn5600k.Enable = false;

				ND.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
				CC.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
				btn5600k.LabelVisibility = System.Windows.Visibility.Collapsed;

				IsInitializedPrmCtrl = true;
			}
		}
		/// <summary>
		/// 後処理
		/// </summary>
		public void Uninitialize()
		{
			if (IsInitializedPrmCtrl == true)
			{
				// Clearing m_cna before SetCameraNo(-1) is harmless, because a negative number
				// skips every block that reads m_cna.
				m_cna = null;

				// パネルの終了処理は SetCameraNoで-1を設定すれば
				// パネル用の共通処理も終了処理される。
				SetCameraNo(-1);

				IsInitializedPrmCtrl = false;
			}
		}

		/// <summary>
		/// 通信データ格納クラス
		/// </summary>
		/// <returns>通信データ格納クラス</returns>
		public Cnalib GetCna()
		{
			return m_cna;
		}

		/// <summary>
		/// パネル名を返す
		/// </summary>
		/// <returns>パネル名</returns>
		public string GetPanelName()
		{
			return "Optical Filter";
		}

		/// <summary>
		/// パネルID
		/// </summary>
		/// <returns>パネルID</returns>
		public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
		{
			return Telririx.Common.CommandPanelIF.PanelId.PI_OVERVIEW_OPTICAL_FILTER;
		}

		/// <summary>
		/// カメラNoを返す。
		/// </summary>
		/// <returns>カメラNo</returns>
		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		/// <summary>
		/// カメラNo位置にあったコマンドパネルに切り替える。
		/// </summary>
		/// <param name="cameraNo">カメラNo</param>
		public void SetCameraNo(int cameraNo)
		{
			// Order of steps: store the number, disable all four items, clear any old bindings,
			// then rebuild on the UI thread. Clearing first keeps the items from showing the
			// previous camera's values.
			m_cameraNo = cameraNo;

			btnFilterLocal.Enable = false;
			ND.Enable = false;
			CC.Enable = false;
			btn5600k.Enable = false;

			if (System.Windows.Data.BindingOperations.IsDataBound(btnFilterLocal, MsuRadioItem.MsuRadioItemControl.StateProperty) == true)
			{
				BindingOperations.ClearBinding(btnFilterLocal, MsuRadioItem.MsuRadioItemControl.StateProperty);
			}
			if (System.Windows.Data.BindingOperations.IsDataBound(btnFilterLocal, MsuRadioItem.MsuRadioItemControl.EnableProperty) == true)
			{
				BindingOperations.ClearBinding(btnFilterLocal, MsuRadioItem.MsuRadioItemControl.EnableProperty);
			}


			if (System.Windows.Data.BindingOperations.IsDataBound(ND.TextBoxControl, TextBox.TextProperty) == true)
			{
				BindingOperations.ClearBinding(ND.TextBoxControl, TextBox.TextProperty);
			}
			if (System.Windows.Data.BindingOperations.IsDataBound(ND, MsuNormalItem.MsuNormalItemControl.EnableProperty) == true)
			{
				BindingOperations.ClearBinding(ND, MsuNormalItem.MsuNormalItemControl.EnableProperty);
			}

			if (System.Windows.Data.BindingOperations.IsDataBound(CC.TextBoxControl, TextBox.TextProperty) == true)
			{
				BindingOperations.ClearBinding(CC.TextBoxControl, TextBox.TextProperty);
			}
			if (System.Windows.Data.BindingOperations.IsDataBound(CC, MsuNormalItem.MsuNormalItemControl.EnableProperty) == true)
			{
				BindingOperations.ClearBinding(CC, MsuNormalItem.MsuNormalItemControl.EnableProperty);
			}

			if (System.Windows.Data.BindingOperations.IsDataBound(btn5600k, MsuRadioItem.MsuRadioItemControl.StateProperty) == true)
			{
				BindingOperations.ClearBinding(btn5600k, MsuRadioItem.MsuRadioItemControl.StateProperty);
			}
			if (System.Windows.Data.BindingOperations.IsDataBound(btn5600k, MsuRadioItem.MsuRadioItemControl.EnableProperty) == true)
			{
				BindingOperations.ClearBinding(btn5600k, MsuRadioItem.MsuRadioItemControl.EnableProperty);
			}


			// A pool thread marshals each block back with Dispatcher.Invoke. Each block reads
			// m_cameraNo when it runs, so it binds whatever camera is current by then, and binds
			// nothing if the number has become negative.
			System.Threading.ThreadPool.QueueUserWorkItem(delegate
			{

				Dispatcher.Invoke(new Action(delegate
				{
					if (m_cameraNo >= 0)
					{
						// The filter control radio state follows FilterCtrlOn one way, through the
						// converter with parameter false.
						Binding bind1 = new Binding("FilterCtrlOn");
						bind1.Source = m_cna.CnaValueArray[m_cameraNo];
						bind1.Mode = BindingMode.OneWay;
						bind1.Converter = new Telririx.Common.MsuConverter.CnaBoolValueToRadioStateConverter();
						bind1.ConverterParameter = false;
						BindingOperations.SetBinding(btnFilterLocal, MsuRadioItem.MsuRadioItemControl.StateProperty, bind1);

						// Enable combines connection, power, the reserve flags, Parallel and the
						// item's own property through EnableMultiValueConverter.
						MultiBinding mbind1 = new MultiBinding();
						var mbind1Bindings = mbind1.Bindings;

						AddBindingCollection(mbind1Bindings, "FilterCtrlOn");

						mbind1.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
						mbind1.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(btnFilterLocal, MsuRadioItem.MsuRadioItemControl.EnableProperty, mbind1);

					}
				}), null);

				Dispatcher.Invoke(new Action(delegate
				{
					if (m_cameraNo >= 0)
					{
						// The ND text follows FilterND through ByteToNdFilterConverter; its enable
						// binding is built the same way as for the filter control item.
						Binding bind1 = new Binding("FilterND");
						bind1.Source = m_cna.CnaValueArray[m_cameraNo];
						bind1.Mode = BindingMode.OneWay;
						bind1.Converter = new Telririx.Common.MsuConverter.ByteToNdFilterConverter();
						BindingOperations.SetBinding(ND.TextBoxControl, TextBox.TextProperty, bind1);

						MultiBinding mbind1 = new MultiBinding();
						var mbind1Bindings = mbind1.Bindings;

						AddBindingCollection(mbind1Bindings, "FilterND");

						mbind1.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
						mbind1.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(ND, MsuNormalItem.MsuNormalItemControl.EnableProperty, mbind1);
					}
				}), null);

				Dispatcher.Invoke(new Action(delegate
				{
					if (m_cameraNo >= 0)
					{
						// The CC text follows FilterCC through ByteToCcFilterConverter, with the
						// same enable rule.
						Binding bind1 = new Binding("FilterCC");
						bind1.Source = m_cna.CnaValueArray[m_cameraNo];
						bind1.Mode = BindingMode.OneWay;
						bind1.Converter = new Telririx.Common.MsuConverter.ByteToCcFilterConverter();
						BindingOperations.SetBinding(CC.TextBoxControl, TextBox.TextProperty, bind1);

						MultiBinding mbind1 = new MultiBinding();
						var mbind1Bindings = mbind1.Bindings;

						AddBindingCollection(mbind1Bindings, "FilterCC");

						mbind1.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
						mbind1.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(CC, MsuNormalItem.MsuNormalItemControl.EnableProperty, mbind1);
					}
				}), null);

				Dispatcher.Invoke(new Action(delegate
				{
					if (m_cameraNo >= 0)
					{
						// Unlike the filter control item, no ConverterParameter is set for the
						// 5600K state.
						Binding bind1 = new Binding("Filter5600KOn");
						bind1.Source = m_cna.CnaValueArray[m_cameraNo];
						bind1.Mode = BindingMode.OneWay;
						bind1.Converter = new Telririx.Common.MsuConverter.CnaBoolValueToRadioStateConverter();
						BindingOperations.SetBinding(btn5600k, MsuRadioItem.MsuRadioItemControl.StateProperty, bind1);

						MultiBinding mbind1 = new MultiBinding();
						var mbind1Bindings = mbind1.Bindings;

						AddBindingCollection(mbind1Bindings, "Filter5600KOn");

						mbind1.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
						mbind1.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(btn5600k, MsuRadioItem.MsuRadioItemControl.EnableProperty, mbind1);
					}
				}), null);

			});

		}

		/// <summary>
		/// マルチバインディングする項目を追加する。
		/// </summary>
		/// <param name="bindings">バインディングコレクション</param>
		/// <param name="propertyName">パネル固有のプロパティ名</param>
		private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
		{
			// Adds bindings in a fixed order: Connect, CameraPower, ReservePanelActive, Parallel,
			// ReserveIrisMbActive, then the item property if one is named. The converter receives
			// its values in this order, so reordering them changes its inputs.
			if (m_cameraNo >= 0)
			{
				Binding bind = new Binding("Connect");
				bind.Source = m_cna.CnaValueArray[m_cameraNo];
				bind.Mode = BindingMode.OneWay;
				bindings.Add(bind);

				Binding bind1 = new Binding("CameraPower");
				bind1.Source = m_cna.CnaValueArray[m_cameraNo];
				bind1.Mode = BindingMode.OneWay;
				bindings.Add(bind1);

				Binding bind2 = new Binding("ReservePanelActive");
				bind2.Source = m_cna.CnaValueArray[m_cameraNo];
				bind2.Mode = BindingMode.OneWay;
				bindings.Add(bind2);

				Binding bind3 = new Binding("Parallel");
				bind3.Source = m_cna.CnaValueArray[m_cameraNo];
				bind3.Mode = BindingMode.OneWay;
				bindings.Add(bind3);

				Binding bind4 = new Binding("ReserveIrisMbActive");
				bind4.Source = m_cna.CnaValueArray[m_cameraNo];
				bind4.Mode = BindingMode.OneWay;
				bindings.Add(bind4);

				if (!string.IsNullOrEmpty(propertyName))
				{
					Binding bind5 = new Binding(propertyName);
					bind5.Source = m_cna.CnaValueArray[m_cameraNo];
					bind5.Mode = BindingMode.OneWay;
					bindings.Add(bind5);
				}
			}
		}

		/// <summary>
		/// NDフィルタ値変更時のイベントハンドラ
		/// </summary>
		/// <param name="value">値</param>
		private void ND_ChangeRel(short value)
		{
			// Only the sign of value matters: a positive value sends one fixed code, zero or
			// negative sends the other. Both go to m_cna.AllOn, not only to the shown camera.
			if (value > 0)
			{
				m_cna.SendFilterNdCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
			}
			else
			{
				m_cna.SendFilterNdCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
			}
		}

		/// <summary>
		/// CCフィルタ値変更時のイベントハンドラ
		/// </summary>
		/// <param name="value">値</param>
		private void CC_ChangeRel(short value)
		{
			// Same sign rule as ND, sent as a CC command to m_cna.AllOn.
			if (value > 0)
			{
				m_cna.SendFilterCcCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
			}
			else
			{
				m_cna.SendFilterCcCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
			}
		}

		/// <summary>
		/// 5600Kフィルタ変更時のイベントハンドラ
		/// </summary>
		/// <param name="on_off">値</param>
		private void btn5600k_RadioButtonClick(bool on_off)
		{
			// The clicked state is sent unchanged to m_cna.AllOn.
			m_cna.SendFilter5600kOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
		}

		/// <summary>
		/// ローカルコントローラ有効無効変更時のイベントハンドラ
		/// </summary>
		/// <param name="on_off">値</param>
		private void btnFilterLocal_RadioButtonClick(bool on_off)
		{
			// Sends only when a camera is bound and FilterCtrlOn is valid, and only if
			// FilterCtrlOn or FilterToggleOn is true. The command carries the inverse of the
			// current value, so current true sends false; when both are false, the click sends
			// nothing.
			if(m_cameraNo >= 0)
			{
				// フィルター制御ONが有効であれば
				if(m_cna.CnaValueArray[m_cameraNo].FilterCtrlOn.m_valid == true)
				{
					// フィルター制御ON状態またはフィルタートグル状態であれば
					if ( m_cna.CnaValueArray[m_cameraNo].FilterCtrlOn.m_value == true || m_cna.CnaValueArray[m_cameraNo].FilterToggleOn == true)
					{
						m_cna.SendFilterCtrlOnCom(m_cna.AllOn, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].FilterCtrlOn.m_value);
					}
				}
			}
		}

		/// <summary>
		/// パネルコピーを実施。
		/// </summary>
		private void CopyPanel()
		{
			// Asks which cameras to copy to, then, on a pool thread, builds commands from the
			// source camera's valid filter values and sends them to each connected target.
			int[] cams = null;
			App app = Application.Current as App;

			if (m_cameraNo >= 0)
			{
				Telririx.Msupc1.OverviewCopyToWindow dlg = new Telririx.Msupc1.OverviewCopyToWindow(m_cameraNo, m_cna);

				dlg.Owner = app.MainWindow;
				dlg.ShowInTaskbar = false;
				dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;

				if (dlg.ShowDialog().GetValueOrDefault() == true)
				{
					cams = dlg.OverviewCopyToCheckOn;
					// A null or empty selection ends the copy without sending anything.
					if (cams == null || cams.Count() <= 0)
					{
						return;
					}
					Cnalib srcCna = m_cna;
					int srcCameraNo = m_cameraNo;
					System.Threading.ThreadPool.QueueUserWorkItem(delegate
					{
						Cnalib m_cna = srcCna;
						int m_cameraNo = srcCameraNo;
						List<byte[]> coms = new List<byte[]>();
						if (m_cna.CnaValueArray[m_cameraNo].Connect == true)
						{
							// A 61-byte buffer whose first byte is 0 counts as empty. Each send
							// call is given the buffer; while the call returns false with a
							// nonzero first byte, the buffer is saved to coms and the call is
							// repeated with a fresh one.
							byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
							com[0] = 0x00;

							if(m_cna.CnaValueArray[m_cameraNo].FilterCtrlOn.m_valid == true)
							{
								while (!m_cna.SendFilterCtrlOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].FilterCtrlOn.m_value, com) && com[0] > 0)
								{
									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].FilterND.m_valid == true)
							{
								while (!m_cna.SendFilterNdCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].FilterND.m_value, com) && com[0] > 0)
								{
									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].FilterCC.m_valid == true)
							{
								while (!m_cna.SendFilterCcCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].FilterCC.m_value, com) && com[0] > 0)
								{
									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].Filter5600KOn.m_valid == true)
							{
								while (!m_cna.SendFilter5600kOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].Filter5600KOn.m_value, com) && com[0] > 0)
								{
									AddComsAndNewCom(coms, ref com);
								}
							}

							// The last buffer is kept only if its first byte is nonzero.
							if (com[0] > 0)
							{
								coms.Add(com);
							}
						}

						// Nothing is sent if the source is disconnected or none of its values is
						// valid.
						if (coms.Count <= 0)
						{
							return;
						}

						// Skips the source camera and any target that is not connected; the
						// source's connection is checked again for each target.
						foreach (int cam_no in cams)
						{
							if (cam_no != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect == true && m_cna.CnaValueArray[cam_no].Connect == true)
							{
								foreach (byte[] copiedCom in coms)
								{
									if (copiedCom != null)
									{
										// The same buffers are reused for every target, with byte
										// 3 overwritten by the target number before each send.
										// There is a 50 ms pause after each send, so 2 buffers and
										// 3 targets make 6 sends and about 300 ms.
										copiedCom[3] = (byte)cam_no;
										m_cna.SendCom(copiedCom);

										System.Threading.Thread.Sleep(50);
									}
								}
							}
						}

					});
				}
			}
		}

		/// <summary>
		/// COMデータをリストへ退避し、新規COMデータを作成する
		/// </summary>
		/// <param name="coms">退避先リスト</param>
		/// <param name="com">作成済みのCOM</param>
		private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
		{
			// Saves the current buffer and gives the caller a new, empty 61-byte one through the
			// ref parameter.
			coms.Add(com);
			com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
			com[0] = 0x00;
		}

	}


}
