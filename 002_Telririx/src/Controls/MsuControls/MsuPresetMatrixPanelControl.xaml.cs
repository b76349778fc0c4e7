/*
 * Drives a panel of Load, Save, Store and 32 numbered preset buttons for whichever camera the
 * bound MsuCameraNo names. A change of that number goes through a short DispatcherTimer into
 * SetCameraNo. SetCameraNo clears every button's Style and IsEnabled binding, then rebinds them to
 * that camera's entry in m_cna.CnaValueArray and to this control's two transfer-status properties.
 * Load and Save only raise events for a subscriber to act on, while Store and the numbered buttons
 * send commands through Cnalib directly. CreateScanCommand separately fills a list of inquiry
 * commands for values not yet marked valid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuControls
{
	/// <summary>
	/// プリセットマトリックスパネル
	/// </summary>
	/// <remarks>
	/// <para>以下のリソース定義が必須となります。</para>
	/// BlueCustomButtonStyle
	/// </remarks>
	public partial class MsuPresetMatrixPanelControl : ICommandPanel, INotifyPropertyChanged
	{
		/// <summary>
		/// Takes no arguments; subscribers to LoadFromCameraEvent do the transfer, and this control
		/// only signals that the button was pressed.
		/// </summary>
		public delegate void LoadFromCameraDelegate();
		public delegate void SaveToCameraDelegate();

		/// <summary>
		/// Backing field for LoadFromCameraStatus; its setter raises PropertyChanged, so the Load
		/// button's style binding and enable multi-binding are evaluated again.
		/// </summary>
		private FtStat m_statLoadFromCamera;
		private FtStat m_statSaveToCamera;
		private Cnalib m_cna;
		private object m_msu;
		/// <summary>
		/// Delays applying a camera-number change until a tick 10 ms later; its Tag carries the
		/// number to apply.
		/// </summary>
		private DispatcherTimer m_cameraChangeTimer;
		/// <summary>
		/// -1 means no camera; SetCameraNo, the binding helpers and SendPresetMatrix treat any
		/// negative value as "bind nothing, send nothing".
		/// </summary>
		private int m_cameraNo = -1;
		/// <summary>
		/// Index i holds button number i + 1 and is filled in Initialize; SendPresetMatrix relies
		/// on this order to turn a clicked button into its preset number.
		/// </summary>
		private CustomButton[] sbtn = new CustomButton[32];

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The name passed must match the property path used in the bindings built in SetCameraNo,
		/// for example "LoadFromCameraStatus", or the bound buttons never refresh.
		/// </summary>
		private void NotifyChanged(string property)
		{
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}

		public event LoadFromCameraDelegate LoadFromCameraEvent;

		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		protected void FireLoadFromCamera()
		{
			if (LoadFromCameraEvent != null) {
				LoadFromCameraEvent();
			}
		}

		public event SaveToCameraDelegate SaveToCameraEvent;

		protected void FireSaveToCamera()
		{
			if (SaveToCameraEvent != null) {
				SaveToCameraEvent();
			}
		}

		/// <summary>
		/// Shown on the Load button: SetCameraNo binds it to the button's Style, and also passes it
		/// as the third value of the IsEnabled multi-binding.
		/// </summary>
		public FtStat LoadFromCameraStatus
		{
			get { return m_statLoadFromCamera; }
			set
			{
				m_statLoadFromCamera = value;
				NotifyChanged("LoadFromCameraStatus");
			}
		}

		public FtStat SaveToCameraStatus
		{
			get { return m_statSaveToCamera; }
			set
			{
				m_statSaveToCamera = value;
				NotifyChanged("SaveToCameraStatus");
			}
		}

		public MsuPresetMatrixPanelControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stores the library and the camera-number source, then leaves every button disabled until
		/// a camera number arrives and SetCameraNo binds them.
		/// </summary>
		public void Initialize(Cnalib cna, object msu)
		{
			m_cna = cna;
			m_msu = msu;
			// The timer must exist before the binding below is set, because setting that binding
			// can call OnCameraNoChanged at once, and that handler starts this timer.
			m_cameraChangeTimer = new DispatcherTimer();
			m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			// One-way binding from the source's MsuCameraNo onto CameraNoProperty; every change of
			// it reaches OnCameraNoChanged.
			Binding cameraBinding = new Binding("MsuCameraNo");
			cameraBinding.Source = m_msu;
			cameraBinding.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this, CameraNoProperty, cameraBinding);

			// These are local values; once a camera is chosen, SetCameraNo replaces them with
			// bindings.
			btnLoad.IsEnabled = false;
			btnSave.IsEnabled = false;

			sbtn[0] = buttonPresetMatrix1;
			sbtn[1] = buttonPresetMatrix2;
			sbtn[2] = buttonPresetMatrix3;
			sbtn[3] = buttonPresetMatrix4;
			sbtn[4] = buttonPresetMatrix5;
			sbtn[5] = buttonPresetMatrix6;
			sbtn[6] = buttonPresetMatrix7;
			sbtn[7] = buttonPresetMatrix8;
			sbtn[8] = buttonPresetMatrix9;
			sbtn[9] = buttonPresetMatrix10;
			sbtn[10] = buttonPresetMatrix11;
			sbtn[11] = buttonPresetMatrix12;
			sbtn[12] = buttonPresetMatrix13;
			sbtn[13] = buttonPresetMatrix14;
			sbtn[14] = buttonPresetMatrix15;
			sbtn[15] = buttonPresetMatrix16;
			sbtn[16] = buttonPresetMatrix17;
			sbtn[17] = buttonPresetMatrix18;
			sbtn[18] = buttonPresetMatrix19;
			sbtn[19] = buttonPresetMatrix20;
			sbtn[20] = buttonPresetMatrix21;
			sbtn[21] = buttonPresetMatrix22;
			sbtn[22] = buttonPresetMatrix23;
			sbtn[23] = buttonPresetMatrix24;
			sbtn[24] = buttonPresetMatrix25;
			sbtn[25] = buttonPresetMatrix26;
			sbtn[26] = buttonPresetMatrix27;
			sbtn[27] = buttonPresetMatrix28;
			sbtn[28] = buttonPresetMatrix29;
			sbtn[29] = buttonPresetMatrix30;
			sbtn[30] = buttonPresetMatrix31;
			sbtn[31] = buttonPresetMatrix32;

			// With no camera bound yet, Store and all 32 preset buttons start disabled.
			buttonMatrixStore.IsEnabled = false;
			foreach (CustomButton btn in sbtn) {
				btn.IsEnabled = false;
			}
		}

		public Cnalib GetCna()
		{
			return m_cna;
		}

		public string GetPanelName()
		{
			return "Reference File";
		}

		public PanelId GetPanelId()
		{
			return PanelId.PI_REFERENCE_FILE;
		}

		/// <summary>
		/// Returns the number last applied by SetCameraNo, not the bound property, so after a
		/// change it lags until the timer ticks.
		/// </summary>
		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		/// <summary>
		/// カメラ No.切り替え用プロパティー。
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty =
			DependencyProperty.Register("MsuCameraNo", typeof(Int32), typeof(MsuPresetMatrixPanelControl),
			                            new PropertyMetadata(-1, OnCameraNoChanged));

		/// <summary>
		/// Rather than rebinding at once, it stores the new number in the timer's Tag and starts
		/// the timer, so SetCameraNo later runs on the dispatcher.
		/// </summary>
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var ctrl = (MsuPresetMatrixPanelControl)obj;
			Int32 cameraNo = (Int32)obj.GetValue(CameraNoProperty);
			ctrl.m_cameraChangeTimer.Tag = cameraNo;
			ctrl.m_cameraChangeTimer.Start();
		}

		/// <summary>
		/// カメラ切り替え時のタイマー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes the tick apply one change. The Tag is read only now, so when
			// several changes land before a tick, the last stored number is the one applied.
			var timer = sender as System.Windows.Threading.DispatcherTimer;
			timer.Stop();
			var cameraNo = (Int32)timer.Tag;
			SetCameraNo(cameraNo);
		}

		/// <summary>
		/// プリセットマトリックス切り替え
		/// </summary>
		/// <param name="cameraNo"></param>
		private void SetCameraNo(Int32 cameraNo)
		{
			// Stored before any binding is built, because AddFileTransBindingCollection and
			// AddBindingCollection read m_cameraNo to choose the camera entry.
			m_cameraNo = cameraNo;
			//一度削除してから更新
			if (BindingOperations.IsDataBound(btnLoad, StyleProperty) == true) {
				BindingOperations.ClearBinding(btnLoad, StyleProperty);
			}
			if (BindingOperations.IsDataBound(btnLoad, IsEnabledProperty) == true) {
				BindingOperations.ClearBinding(btnLoad, IsEnabledProperty);
			}
			if (BindingOperations.IsDataBound(btnSave, StyleProperty) == true) {
				BindingOperations.ClearBinding(btnSave, StyleProperty);
			}
			if (BindingOperations.IsDataBound(btnSave, IsEnabledProperty) == true) {
				BindingOperations.ClearBinding(btnSave, IsEnabledProperty);
			}
			if (BindingOperations.IsDataBound(buttonMatrixStore, StyleProperty) == true) {
				BindingOperations.ClearBinding(buttonMatrixStore, StyleProperty);
			}
			if (BindingOperations.IsDataBound(buttonMatrixStore, IsEnabledProperty) == true) {
				BindingOperations.ClearBinding(buttonMatrixStore, IsEnabledProperty);
			}
			for (int i = 0; i < sbtn.Length; i++) {
				if (BindingOperations.IsDataBound(sbtn[i], StyleProperty) == true) {
					BindingOperations.ClearBinding(sbtn[i], StyleProperty);
				}
				if (BindingOperations.IsDataBound(sbtn[i], IsEnabledProperty) == true) {
					BindingOperations.ClearBinding(sbtn[i], IsEnabledProperty);
				}
			}
			// For a negative number, for example -1, the Style and IsEnabled bindings cleared
			// above are not rebuilt.
			if (m_cameraNo >= 0) {
				// 読み込みボタン
				Binding loadstyleBinding = new Binding("LoadFromCameraStatus");
				loadstyleBinding.Source = this;
				loadstyleBinding.Mode = BindingMode.OneWay;
				loadstyleBinding.Converter = new FtStatToBlueCustomButtonStyleConverter();
				BindingOperations.SetBinding(this.btnLoad, StyleProperty, loadstyleBinding);

				// Values arrive in this order: Connect, CameraPower, LoadFromCameraStatus,
				// PresetMatrixfileCount, ExtModelCode. FileTransMultiValueConverter receives them
				// by position, so the order of the Add calls in AddFileTransBindingCollection
				// matters. The null file argument adds no path binding.
				MultiBinding loadenableBinding = new MultiBinding();
				var lbindings = loadenableBinding.Bindings;
				AddFileTransBindingCollection(lbindings, "LoadFromCameraStatus", "PresetMatrixfileCount", "ExtModelCode", null);
				loadenableBinding.Converter = new FileTransMultiValueConverter();
				loadenableBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.btnLoad, IsEnabledProperty, loadenableBinding);

				Binding saveBinding = new Binding("SaveToCameraStatus");
				saveBinding.Source = this;
				saveBinding.Mode = BindingMode.OneWay;
				saveBinding.Converter = new FtStatToBlueCustomButtonStyleConverter();
				BindingOperations.SetBinding(this.btnSave, StyleProperty, saveBinding);

				MultiBinding savefileBinding = new MultiBinding();
				var sbindings = savefileBinding.Bindings;
				AddFileTransBindingCollection(sbindings, "SaveToCameraStatus", "PresetMatrixfileCount", "ExtModelCode", null);
				savefileBinding.Converter = new FileTransMultiValueConverter();
				savefileBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.btnSave, IsEnabledProperty, savefileBinding);

				// The source is the selected camera's entry in CnaValueArray, so the Store
				// button's style follows that camera's PresetMatrixfileStore value.
				Binding matrixstoreBinding = new Binding("PresetMatrixfileStore");
				matrixstoreBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				matrixstoreBinding.Mode = BindingMode.OneWay;
				matrixstoreBinding.Converter = new BoolToRedCustomButtonStyleConverter();
				BindingOperations.SetBinding(this.buttonMatrixStore, StyleProperty, matrixstoreBinding);

				// AddBindingCollection supplies Connect, CameraPower, ReservePanelActive, Parallel
				// and ReserveIrisMbActive, then PresetMatrixfileCount, giving six values to
				// EnableMultiValueConverter.
				MultiBinding storeBinding = new MultiBinding();
				var storebindings = storeBinding.Bindings;
				AddBindingCollection(storebindings, "PresetMatrixfileCount");
				storeBinding.Converter = new EnableMultiValueConverter();
				storeBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.buttonMatrixStore, IsEnabledProperty, storeBinding);

				// Each of the 32 buttons gets three bindings to the same camera entry: Style from
				// MatrixPresetMatrix, Visibility from PresetMatrixfileCount, and IsEnabled from a
				// multi-binding.
				for (int i = 0; i < sbtn.Length; i++) {
					Binding stylemtxnoBinding = new Binding("MatrixPresetMatrix");
					stylemtxnoBinding.Source = m_cna.CnaValueArray[m_cameraNo];
					stylemtxnoBinding.Mode = BindingMode.OneWay;
					stylemtxnoBinding.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();
					// The parameter is offset by 32: button 1 (i = 0) passes 32, and button 32 (i
					// = 31) passes 63.
					stylemtxnoBinding.ConverterParameter = i + 32;
					BindingOperations.SetBinding(this.sbtn[i], StyleProperty, stylemtxnoBinding);

					Binding visiblemtxnoBinding = new Binding("PresetMatrixfileCount");
					visiblemtxnoBinding.Source = m_cna.CnaValueArray[m_cameraNo];
					visiblemtxnoBinding.Mode = BindingMode.OneWay;
					visiblemtxnoBinding.Converter = new PresetMatrixBtnVisibilityConverter();
					// The parameter is the button's own number: index 0 passes 1 and index 31
					// passes 32, so the converter gets both the count and the button number.
					visiblemtxnoBinding.ConverterParameter = i + 1;
					BindingOperations.SetBinding(this.sbtn[i], VisibilityProperty, visiblemtxnoBinding);

					MultiBinding enablemtxnoBinding = new MultiBinding();
					var mtxnobindings = enablemtxnoBinding.Bindings;
					AddBindingCollection(mtxnobindings, "PresetMatrixfileCount");
					// Added after the six values from AddBindingCollection, so
					// EnableMultiValueConverterEx receives PresetMatrixfileStore as its seventh
					// value.
					Binding matrixstore = new Binding("PresetMatrixfileStore");
					matrixstore.Source = m_cna.CnaValueArray[m_cameraNo];
					matrixstore.Mode = BindingMode.OneWay;
					mtxnobindings.Add(matrixstore);
					enablemtxnoBinding.Converter = new EnableMultiValueConverterEx();
					enablemtxnoBinding.Mode = BindingMode.OneWay;
					BindingOperations.SetBinding(this.sbtn[i], IsEnabledProperty, enablemtxnoBinding);
				}
			}
		}

		/// <summary>
		/// MultiBindingに必須の情報を追加する
		/// </summary>
		/// <param name="bindings"></param>
		private void AddFileTransBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string status, string count, string model, string file)
		{
			App app = (App)Application.Current;
			// Adds nothing unless the application's Cna and m_msu are set and a camera is
			// selected. Connect and CameraPower are always added first. Each of status, count,
			// model and file is added only when its string is not empty: status binds to this
			// control, count and model to the camera entry, file to m_msu.
			if (app.Cna != null && m_msu != null && m_cameraNo >= 0) {
				Binding connect = new Binding("Connect");
				connect.Source = app.Cna.CnaValueArray[m_cameraNo];
				connect.Mode = BindingMode.OneWay;
				bindings.Add(connect);

				Binding power = new Binding("CameraPower");
				power.Source = app.Cna.CnaValueArray[m_cameraNo];
				power.Mode = BindingMode.OneWay;
				bindings.Add(power);

				if (!string.IsNullOrEmpty(status)) {
					Binding ftstat = new Binding(status);
					ftstat.Source = this;
					ftstat.Mode = BindingMode.OneWay;
					bindings.Add(ftstat);
				}
				if (!string.IsNullOrEmpty(count)) {
					Binding filecount = new Binding(count);
					filecount.Source = app.Cna.CnaValueArray[m_cameraNo];
					filecount.Mode = BindingMode.OneWay;
					bindings.Add(filecount);
				}
				if (!string.IsNullOrEmpty(model)) {
					Binding modelcode = new Binding(model);
					modelcode.Source = app.Cna.CnaValueArray[m_cameraNo];
					modelcode.Mode = BindingMode.OneWay;
					bindings.Add(modelcode);
				}
				if (!string.IsNullOrEmpty(file)) {
					Binding filepath = new Binding(file);
					filepath.Source = m_msu;
					filepath.Mode = BindingMode.OneWay;
					bindings.Add(filepath);
				}
			}
		}

		/// <summary>
		/// MultiBindingに必須の情報を追加する
		/// </summary>
		/// <param name="bindings"></param>
		private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
		{
			// Adds nothing for a negative camera number; otherwise it adds five fixed flags from
			// the camera entry, in the order the converters read them.
			if (m_cameraNo >= 0) {
				Binding connect = new Binding("Connect");
				connect.Source = m_cna.CnaValueArray[m_cameraNo];
				connect.Mode = BindingMode.OneWay;
				bindings.Add(connect);

				Binding power = new Binding("CameraPower");
				power.Source = m_cna.CnaValueArray[m_cameraNo];
				power.Mode = BindingMode.OneWay;
				bindings.Add(power);

				Binding reserving = new Binding("ReservePanelActive");
				reserving.Source = m_cna.CnaValueArray[m_cameraNo];
				reserving.Mode = BindingMode.OneWay;
				bindings.Add(reserving);

				Binding parallel = new Binding("Parallel");
				parallel.Source = m_cna.CnaValueArray[m_cameraNo];
				parallel.Mode = BindingMode.OneWay;
				bindings.Add(parallel);

				Binding irismbreserving = new Binding("ReserveIrisMbActive");
				irismbreserving.Source = m_cna.CnaValueArray[m_cameraNo];
				irismbreserving.Mode = BindingMode.OneWay;
				bindings.Add(irismbreserving);

				// A null or empty name adds only the five fixed values.
				if (!String.IsNullOrEmpty(propertyName)) {
					Binding filecount = new Binding(propertyName);
					filecount.Source = m_cna.CnaValueArray[m_cameraNo];
					filecount.Mode = BindingMode.OneWay;
					bindings.Add(filecount);
				}
			}
		}

		//ボタンイベント
		private void btnLoad_Click(object sender, RoutedEventArgs e)
		{
			// The app-wide ButtonTrigger decides whether Click or PreviewMouseLeftButtonDown acts.
			// Each button therefore has both handlers, and only the one matching the mode runs.
			// Focus moves to the button before the event is raised.
			var app = (App)Application.Current;
			if (app.ButtonTrigger == App.ButtonExecType.Click) {
				this.btnLoad.Focus();
				FireLoadFromCamera();
			}
		}

		private void btnLoad_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var app = (App)Application.Current;
			if (app.ButtonTrigger == App.ButtonExecType.Down) {
				this.btnLoad.Focus();
				FireLoadFromCamera();
			}
		}

		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			var app = (App)Application.Current;
			if (app.ButtonTrigger == App.ButtonExecType.Click) {
				this.btnSave.Focus();
				FireSaveToCamera();
			}
		}

		private void btnSave_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var app = (App)Application.Current;
			if (app.ButtonTrigger == App.ButtonExecType.Down) {
				this.btnSave.Focus();
				FireSaveToCamera();
			}
		}

		private void buttonMatrixStore_Click(object sender, RoutedEventArgs e)
		{
			var app = (App)Application.Current;
			if (app.ButtonTrigger == App.ButtonExecType.Click) {
				SendStore();
			}
		}

		private void buttonMatrixStore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var app = (App)Application.Current;
			if (app.ButtonTrigger == App.ButtonExecType.Down) {
				SendStore();
			}
		}

		/// <summary>
		/// Calls Cnalib directly and does not check m_cameraNo.
		/// </summary>
		private void SendStore()
		{
			m_cna.SetPresetMatrixStoreOn();
		}

		private void buttonMatrixNo_Click(object sender, RoutedEventArgs e)
		{
			var app = (App)Application.Current;
			if (app.ButtonTrigger == App.ButtonExecType.Click) {
				SendPresetMatrix((CustomButton)sender);
			}
		}

		private void buttonMatrixNo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var app = (App)Application.Current;
			if (app.ButtonTrigger == App.ButtonExecType.Down) {
				SendPresetMatrix((CustomButton)sender);
			}
		}

		/// <summary>
		/// Finds the clicked button's number from its index in sbtn; for example, the third button
		/// (index 2) gives 3.
		/// </summary>
		private void SendPresetMatrix(CustomButton ctrl)
		{
			int no = -1;
			for (int i = 0; i < sbtn.Length; i++) {
				if (ctrl == sbtn[i]) {
					no = i + 1;
					break;
				}
			}
			// Sends only for a selected camera whose PresetMatrixfileStore is true. It sends the
			// preset number with AllOn, then calls SetPresetMatrixStoreOn, the same call the Store
			// button makes.
			if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].PresetMatrixfileStore == true) {
				m_cna.SendPresetMatrixStoreCom(m_cna.AllOn, (byte)no, false);
				m_cna.SetPresetMatrixStoreOn();
			}
		}

		//ファイル転送関連
		public void CreateScanCommand(List<byte[]> coms, ref byte[] com)
		{
			// Reads the camera number from app.Cna.CameraNo, not from m_cameraNo. It adds
			// inquiries only for values whose m_valid is false.
			var app = (App)Application.Current;
			var no = app.Cna.CameraNo.m_value;
			if (!app.Cna.CnaValueArray[no].PresetMatrixfileCount.m_valid) {
				// While the send returns false and com[0] is above zero, com is moved into coms,
				// replaced by a fresh buffer, and the send is tried again. A true result, or false
				// with com[0] at zero, ends the loop, and com is left for the caller.
				while (!app.Cna.SendPresetMatrixFileNoCom(AddressModifier.NONE, com) && com[0] > 0) {
					AddComsAndNewCom(coms, ref com);
				}
			}
			// Same pattern for MatrixPresetMatrix, sent as an Inquiry with a zero byte argument.
			if (!app.Cna.CnaValueArray[no].MatrixPresetMatrix.m_valid) {
				while (!app.Cna.SendMatrixPresetMatrixCom(AddressModifier.NONE, CommandModifier.CM_REL, (byte)0, com) && com[0] > 0) {
					AddComsAndNewCom(coms, ref com);
				}
			}
		}

		/// <summary>
		/// The current buffer goes into the list by reference. The caller's com is then replaced
		/// with a new 61-byte array whose com[0] is 0, so the next send writes into a separate
		/// buffer.
		/// </summary>
		private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
		{
			coms.Add(com);
			com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
			com[0] = 0;
		}
	}
}
