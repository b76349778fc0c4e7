/*
 * Shows the gamma part of a camera snap file as one card: LUT on/off, the master gamma select
 * step, and the master, red, green and blue gamma values. Assigning SnfValue stores the SnapFile
 * and calls Show, which reads each command, turns it into label text and blanks any label whose
 * command is absent. Export packs the same six commands into a SnapDataCB tagged with PanelId.
 * Import checks that tag, captures the current values as undo data, writes each incoming command
 * into the SnapFile, marks the written cells and redraws. SetBasis and CheckVariant colour cells
 * against a basis card, and the mouse and drag handlers turn gestures into the owner's click, drag
 * and drop callbacks.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls; // UserControl
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using Telririx.Common.MiniSnapIF;
using Telririx.Common.CameraFile;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuSnapFile
{
	/// <summary>
	/// MsuSnapGammaFileControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuSnapGammaFileControl : UserControl, IMiniSnap
	{
		#region メンバ変数定義
		/// <summary>
		/// Stays -1 until the owner assigns Index; nothing in this class reads it.
		/// </summary>
		private int m_index = -1;		// ListBox＆ContextMenu上でのコントロールのINDEX値

		/// <summary>
		/// While this is null, Show blanks every label, Export returns null and Import returns
		/// false.
		/// </summary>
		private SnapFile	m_snfValue;	// Snap情報
		private bool		m_select;	// Select状態

		/// <summary>
		/// Only the IsDirty setter changes this, and clearing it also resets all six cell borders.
		/// </summary>
		private	bool		m_dirty;	// スナップ内容に更新があるか
		#endregion

		#region メンバ関数定義
		// 基本情報設定
		public MsuSnapGammaFileControl()
		{
			InitializeComponent();
		}
		// SnapData情報取得
		private void SetSnapData(ref SnapDataCB cb_data)
		{
			// Collects up to six commands in the fixed order LUT mode, gamma select, master, red,
			// green, blue; an absent command is skipped, so the array can be shorter than six. For
			// the two switch items the masked group is tried first, and because || short-circuits,
			// the absolute group is read only when the masked lookup returns a negative result.
			List<SnapData> sndata = new List<SnapData>();
			// One variable is reused by ref for every lookup, so each hit is wrapped in a new
			// SnapData before the next lookup reassigns it.
			SnapData data = null;

			// Gamma LUT Mode
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0) ||
				(SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0))
			{
				sndata.Add(new SnapData(data));
			}

			// SW Gamma LUT Selecter
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, ref data) >= 0) ||
				(SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, ref data) >= 0))
			{
				sndata.Add(new SnapData(data));
			}

			// AN Gamma Master Value
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_GAMMA, ref data) >= 0))
			{
				sndata.Add(new SnapData(data));
			}

			// AN Gamma Red Value
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_R, ref data) >= 0))
			{
				sndata.Add(new SnapData(data));
			}

			// AN Gamma Green Value
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_G, ref data) >= 0))
			{
				sndata.Add(new SnapData(data));
			}

			// AN Gamma Blue Value
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_B, ref data) >= 0))
			{
				sndata.Add(new SnapData(data));
			}

			// The PanelId tag lets Import on the receiving card reject data from another panel
			// type; the dirty flag travels with the data.
			cb_data = new SnapDataCB(PanelId, sndata.ToArray());
			cb_data.IsDirty = IsDirty;
		}
		#endregion

		#region 各種アクセス関数
		///******************************************************************************/
		/// <summary>
		/// Snap用Callback関数 メンバ変数
		/// </summary>
		/******************************************************************************/
		private event ClickDelegate	m_clicked;			// Click CallBack
		/// <summary>
		/// All three callbacks are set by assignment in the Set*Callback methods, so a new handler
		/// replaces the old one rather than adding to it.
		/// </summary>
		private event DragDelegate	m_draged;			// Drag CallBack
		private event DropDelegate	m_droped;			// Drop CallBack

		///******************************************************************************/
		/// <summary>
		/// Snap用Callback関数 メンバ関数
		/// </summary>
		/******************************************************************************/
		// コールバック発火
		protected void FireClicked(bool shift, bool ctrl)
		{
			// Firing before the owner has set a callback does nothing.
			if (m_clicked != null) {
				m_clicked(this, shift, ctrl);
			}
		}
		protected void FireDraged()
		{
			if (m_draged != null) {
				m_draged(this);
			}
		}
		protected void FireDroped(IDataObject data)
		{
			if (m_droped != null) {
				m_droped(this, data);
			}
		}
		///******************************************************************************/
		/// <summary>
		/// Snap用アクセスメソッド
		/// </summary>
		/******************************************************************************/
		// コールバックメソッド設定
		public void SetClickCallback(ClickDelegate Clicked)
		{
			m_clicked = Clicked;
		}
		public void SetDragCallback(DragDelegate Draged)
		{
			m_draged = Draged;
		}
		public void SetDropCallback(DropDelegate Droped)
		{
			m_droped = Droped;
		}
		// UI情報取得
		public FrameworkElement GetControlUI()
		{
			// The card is its own UI element.
			return this;
		}
		// Snap情報表示
		public bool Show()
		{
			//****************************************************************
			//	Gamma LUT EN
			//****************************************************************
			{
				// Bit 4 of FUNCTION_01 holds the LUT enable; the label shows ON or OFF, and stays
				// blank when there is no snap or neither group has the command.
				bool value = false;

				if ((SnfValue != null) &&
					(SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 4, ref value) >= 0 ||
					(SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 4, ref value) >= 0)))
				{
					if (value) {
						Gamma.Content = "ON";
					}
					else {
						Gamma.Content = "OFF";
					}
				}
				else {
					Gamma.Content = "";
				}
			}

			//****************************************************************
			//	Gamma Step Selecter
			//****************************************************************
			{
				byte	value = 0;
				byte	num = 0;

				// num is returned by the lookup but only value reaches the converter.
				if ((SnfValue != null) &&
					(SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, ref value, ref num) >= 0 ||
					(SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, ref value, ref num) >= 0)))
				{
					ByteToMasterGammaSelectConverter convToMasterGammaSelect = new ByteToMasterGammaSelectConverter();
					// The converter expects a CnaByteValue, so the raw byte is wrapped and flagged
					// valid; the other Convert arguments are passed as null.
					Step.Content = (string)convToMasterGammaSelect.Convert(
													new CnaByteValue() { m_valid = true, m_value = value },
													null, null, null );
				}
				else {
					Step.Content = "";
				}
			}

			//****************************************************************
			//	Gamma Master Value
			//****************************************************************
			{
				// The four analog blocks below differ only in the address read and the label
				// written.
				short	value = 0x0000;
				if ((SnfValue != null) &&
					(SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_GAMMA, ref value) >= 0))
				{
					ShortToNormalPaintDataConverter conv16Bitwidth = new ShortToNormalPaintDataConverter();
					Master.Content = (string)conv16Bitwidth.Convert(
													new CnaShortValue() { m_valid = true, m_value = value },
													null, null, null);
				}
				else {
					Master.Content = "";
				}
			}

			//****************************************************************
			//	Gamma Red Value
			//****************************************************************
			{
				short	value = 0x0000;
				if ((SnfValue != null) &&
					(SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_R, ref value) >= 0))
				{
					ShortToNormalPaintDataConverter conv16Bitwidth = new ShortToNormalPaintDataConverter();
					Red.Content = (string)conv16Bitwidth.Convert(
													new CnaShortValue() { m_valid = true, m_value = value },
													null, null, null);
				}
				else {
					Red.Content = "";
				}
			}

			//****************************************************************
			//	Gamma Green Value
			//****************************************************************
			{
				short	value = 0x0000;
				if ((SnfValue != null) &&
					(SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_G, ref value) >= 0))
				{
					ShortToNormalPaintDataConverter conv16Bitwidth = new ShortToNormalPaintDataConverter();
					Green.Content = (string)conv16Bitwidth.Convert(
													new CnaShortValue() { m_valid = true, m_value = value },
													null, null, null);
				}
				else {
					Green.Content = "";
				}
			}

			//****************************************************************
			//	Gamma Blue Value
			//****************************************************************
			{
				short	value = 0x0000;
				if ((SnfValue != null) &&
					(SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_B, ref value) >= 0))
				{
					ShortToNormalPaintDataConverter conv16Bitwidth = new ShortToNormalPaintDataConverter();
					Blue.Content = (string)conv16Bitwidth.Convert(
													new CnaShortValue() { m_valid = true, m_value = value },
													null, null, null);
				}
				else {
					Blue.Content = "";
				}
			}
			// Returns true in every case, even when all labels were blanked.
			return true;
		}
		// Snap情報収集(エクスポート)
		public SnapDataCB Export()
		{
			SnapDataCB data = null;

			// Export happens only when a snap is loaded and the card is both visible and selected;
			// in every other case the caller receives null.
			if ((SnfValue != null) && (Visible && Select)) {
				SetSnapData(ref data);
			}
			return data;
		}
		// Snap情報設定(インポート)
		public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
		{
			if (SnfValue == null) {
				return false;
			}

			// Data for another panel type is rejected before anything is captured or changed.
			if (cb_data.Id != PanelId) {
				return false;
			}

			// 変更前データを保持
			SetSnapData(ref undo_data);

			// Undo data was captured above from the current values, before any write. If the card
			// is clean it becomes dirty; if it is already dirty, it takes the incoming flag.
			// Example: IsDirty=true and cb_data.IsDirty=false gives false, and the setter then
			// resets all six borders.
			IsDirty = (IsDirty ? cb_data.IsDirty : true);

			bool bInport = false;

			//****************************************************************
			//	Gamma LUT EN
			//****************************************************************
			{
				bool wData = false;

				// A block counts only if the value is read from the incoming data (masked or
				// absolute group) and also written into the snap file (masked tried first, then
				// absolute).
				if (((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 4, ref wData) >= 0) || (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 4, ref wData) >= 0))
				&& ((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 4, wData) >= 0) || (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 4, wData) >= 0)))
				{
					bInport = true;
					// Applies the card's current Basis flag to cell 0, so on a card that is not
					// the basis a dirty card gets the compare border on each imported cell.
					SetBasis(Basis, 0);
				}
			}

			//****************************************************************
			//	Gamma Step
			//****************************************************************
			{
				byte	wData = 0, wNum = 0;
				// Same pattern as above for the gamma select switch; wNum is carried through
				// unchanged.
				if (((cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, ref wData, ref wNum) >= 0) || (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, ref wData, ref wNum) >= 0))
				&& ((SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, wData, wNum) >= 0) || (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, wData, wNum) >= 0)))
				{
					bInport = true;
					SetBasis(Basis, 1);
				}
			}

			//****************************************************************
			//	Gamma Master Value
			//****************************************************************

			{
				short	wData = 0;
				if (((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_GAMMA, ref wData) >= 0))
				&& ((SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_GAMMA, wData) >= 0)))
				{
					bInport = true;
					SetBasis(Basis, 2);
				}
			}

			//****************************************************************
			//	Gamma Red Value
			//****************************************************************

			{
				short	wData = 0;
				if (((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_R, ref wData) >= 0))
				&& ((SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_R, wData) >= 0)))
				{
					bInport = true;
					SetBasis(Basis, 3);
				}
			}

			//****************************************************************
			//	Gamma Green Value
			//****************************************************************

			{
				short	wData = 0;
				if (((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_G, ref wData) >= 0))
				&& ((SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_G, wData) >= 0)))
				{
					bInport = true;
					SetBasis(Basis, 4);
				}
			}

			//****************************************************************
			//	Gamma Bule Value
			//****************************************************************

			{
				short	wData = 0;
				if (((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_B, ref wData) >= 0))
				&& ((SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_B, wData) >= 0)))
				{
					bInport = true;
					SetBasis(Basis, 5);
				}
			}

			// Labels are redrawn only when at least one value was written, and the return value
			// reports that.
			if (bInport) {
				Show();
			}
			return bInport;
		}
		/// <summary>
		/// 基準かどうか設定する
		/// </summary>
		/// <param name="isBasis">true=基準 / false=比較</param>
		/// <param name="index">INDEXの場所</param>
		/// <returns>true=OK / false=NG</returns>
		public bool SetBasis(bool isBasis, int index)
		{
			// Basis is stored even when index is out of range and the method returns false.
			Basis = isBasis;
			// Cell indexes are 0 Gamma, 1 Step, 2 Master, 3 Red, 4 Green, 5 Blue; Import and
			// CheckVariant use the same mapping.
			if (index == 0) {
				_SetBasis(isBasis, Gamma, rctGamma);
				return true;
			}
			else if (index == 1) {
				_SetBasis(isBasis, Step, rctStep);
				return true;
			}
			else if (index == 2) {
				_SetBasis(isBasis, Master, rctMaster);
				return true;
			}
			else if (index == 3) {
				_SetBasis(isBasis, Red, rctRed);
				return true;
			}
			else if (index == 4) {
				_SetBasis(isBasis, Green, rctGreen);
				return true;
			}
			else if (index == 5) {
				_SetBasis(isBasis, Blue, rctBlue);
				return true;
			}
			return false;
		}
		// ID設定
		public MiniSnapId PanelId
		{
			// Every instance reports the same id, and Import matches incoming data against it.
			get { return MiniSnapId.PI_SNAP_GAMMA; }
		}
		// ListBox＆ContextMenu上でのコントロールのINDEX値
		public int Index
		{
			get { return m_index; }
			set { m_index = value; }
		}
		// Snap情報
		public SnapFile SnfValue
		{
			get { return m_snfValue; }
			// The setter redraws at once, so assigning null clears every label.
			set { m_snfValue = value; Show(); }
		}
		// Visible状態
		public bool Visible
		{
			// Visible maps onto Visibility; false uses Collapsed, which also removes the card from
			// layout.
			get { return (this.Visibility == Visibility.Visible); }
			set {

				if (value) {
					this.Visibility = Visibility.Visible;
				}
				else {
					this.Visibility = Visibility.Collapsed;
				}
			}
		}
		// Select状態
		public bool Select
		{
			get { return m_select; }
			set {
				m_select = value;
				if (m_select) {
					// The selection border comes from an application resource; deselecting removes
					// the stroke entirely.
					rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect");
				}
				else {
					rctSelect.Stroke = null;
				}
			}
		}
		// 基準かどうか
		public bool Basis { get; set; }
		// Edit可能かどうか
		public bool Editable
		{
			// 常にEdit可能.
			get { return true; }
		}
		public bool IsDirty
		{
			get { return m_dirty; }
			set {
				m_dirty = value;
				// Only clearing the flag resets the borders; setting it to true leaves them for
				// _SetBasis to colour.
				if (!m_dirty) {
					rctGamma.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctStep.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctMaster.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctRed.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctGreen.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctBlue.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}
		public bool CheckVariant(IMiniSnap ctrl, int index)
		{
			//	パラメータ確認
			MsuSnapGammaFileControl target = (MsuSnapGammaFileControl)ctrl;
			// With a null ctrl, target?.X passes null labels, so the chosen cell reverts to the
			// normal foreground.
			if (index == 0) {
				this._CheckVariant(target?.Gamma, this.Gamma);
				return true;
			}
			else if (index == 1) {
				this._CheckVariant(target?.Step, this.Step);
				return true;
			}
			else if (index == 2) {
				this._CheckVariant(target?.Master, this.Master);
				return true;
			}
			else if (index == 3) {
				this._CheckVariant(target?.Red, this.Red);
				return true;
			}
			else if (index == 4) {
				this._CheckVariant(target?.Green, this.Green);
				return true;
			}
			else if (index == 5) {
				this._CheckVariant(target?.Blue, this.Blue);
				return true;
			}
			return false;
		}
		/// <summary>
		/// On the basis card a cell gets the compare border, the selected background and the basis
		/// foreground. On a compare card the border is the compare colour only when dirty, and the
		/// background is reset; the foreground is left as it is, so colouring from _CheckVariant
		/// persists. Dispatcher.Invoke runs the change synchronously on the UI thread, so callers
		/// on other threads can use it.
		/// </summary>
		private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
		{
			if (isBasis) {
				this.Dispatcher.Invoke(new Action(() => {
					rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
					lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
					lbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				}));
			}
			else {
				this.Dispatcher.Invoke(new Action(() => {
					if (this.IsDirty) {
						rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
					}
					else {
						rct.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					}
					lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}));
			}
		}
		private void _CheckVariant(Label basisLbl, Label thisLbl)
		{
			//	パラメータ確認
			if (Basis) {
				// The basis card never marks its own cells as variant.
				return;
			}
			if (basisLbl != null) {
				// Comparing a label with itself leaves its colour untouched.
				if (basisLbl != thisLbl) {
					this.Dispatcher.Invoke(new Action(() => {
						// The comparison uses the displayed text, so a blank label differs from
						// any value, and two raw values that format the same count as equal.
						if ((string)basisLbl.Content != (string)thisLbl.Content) {
							thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
						}
						else {
							thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
						}
					} ));
				}
			}
			else {
				this.Dispatcher.Invoke(new Action(() => {
					thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				} ));
			}
		}

		#endregion

		#region イベントハンドラ
		///******************************************************************************/
		/// <summary>
		/// D&D制御用
		/// </summary>
		/******************************************************************************/
		private bool	DragStarted { get; set; }
		/// <summary>
		/// Press position and state used by the move and release handlers to tell a drag from a
		/// click.
		/// </summary>
		private Point	DragStartPos { get; set; }
		private bool	DragStartSelected { get; set; }

		private void UserControl_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Arms a possible drag; PreviewMouseMove clears this once a drag fires.
			DragStarted = true;
			DragStartPos = e.GetPosition(this);
			DragStartSelected = false;

			// 非選択状態なら、クリックタイミングで選択コールバックを発行する
			if (!Select) {
				// どのModifyerKeyが押されているか判別
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
				// An unselected card selects itself on press, so a drag started on it selects it
				// first; DragStartSelected stops the release handler from firing a second click.
				FireClicked(shift, ctrl);
				DragStartSelected = true;
			}
			// Marking the preview event handled keeps normal handlers of the bubbling mouse-down
			// from running.
			e.Handled = true;
		}
		private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// On a card that was already selected at press time, the click fires on release
			// instead.
			if (!DragStartSelected) {
				// どのModifyerKeyが押されているか判別
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
				FireClicked(shift, ctrl);
				e.Handled = true;
			}
		}
		private void UserControl_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
			// DragStarted is cleared after firing, so one press raises at most one drag.
			if (DragStarted == true && e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
				Point CurrPos = e.GetPosition(this);
				// Either axis alone can pass the system threshold. Example: start (10,10), now
				// (15,11), threshold 4: the X difference is 5 > 4, so the drag fires.
				if (Math.Abs(CurrPos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
					Math.Abs(CurrPos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance) {
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}
		private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			// Only data carrying the "PC-MSU SnapData" format shows the Copy effect; anything else
			// shows None. Both cases are marked handled.
			DataFormat fmt = DataFormats.GetDataFormat("PC-MSU SnapData");
			if (data != null && data.GetDataPresent(fmt.Name)) {
				e.Effects = DragDropEffects.Copy;
				e.Handled = true;
			}
			else {
				e.Effects = DragDropEffects.None;
				e.Handled = true;
			}
		}
		private void UserControl_PreviewDrop(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			// The data is passed on without a format check; the owner's drop callback decides what
			// to do with it.
			FireDroped(data);
			e.Handled = true;
		}
		#endregion
	}
}
