/*
 * Shows one scene's detail-related camera settings in a small WPF panel and lets the host copy
 * them between panels, compare them against a reference panel, and drag or drop them. Setting
 * Scene stores the scene file and calls Show, which reads three switch bits and ten analog values
 * from it and writes their display text into the named cells. Export and Import move these values
 * through a SceneDataCB. Export collects them only from a visible, selected panel. Import writes
 * them into the scene file, hands back the previous values for undo, marks the written cells and
 * redraws. CheckVariant recolours the cells by comparing their displayed text with a reference
 * panel, so it relies on Show having filled both panels first; mouse and drag events become calls
 * on the single click, drag and drop callbacks the host registers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneDetail
{
	public partial class MsuMiniSceneDetailControl : UserControl, Telririx.Common.MiniSceneIF.IMiniScene
	{
		/// <summary>
		/// Set on each left press and cleared as soon as a drag has been raised, so one press
		/// produces at most one drag callback.
		/// </summary>
		private bool DragStarted { get; set; }
		/// <summary>
		/// Press position in this control's own coordinates, used as the origin for the drag
		/// distance test in the mouse-move handler.
		/// </summary>
		private Point DragStartPos { get; set; }
		/// <summary>
		/// True when the press itself already raised the click because the panel was unselected.
		/// The button-up handler then skips its own click, so one press is not reported twice.
		/// </summary>
		private bool DragStartSelected { get; set; }

		/// <summary>
		/// Scene number supplied by the host; it stays -1 until assigned. This class only stores
		/// and returns it.
		/// </summary>
		private int m_sceneNo = -1;
		/// <summary>
		/// Scene file whose values are shown and edited. When it is null, Show blanks every cell,
		/// Export returns null and Import returns false.
		/// </summary>
		private Telririx.Common.CameraFile.SceneFile m_scnFile;
		/// <summary>
		/// Backing value for Select; it only affects the outer border brush and whether Export
		/// returns data.
		/// </summary>
		private bool m_select = false;
		/// <summary>
		/// Backing value for IsDirty; a new panel starts clean.
		/// </summary>
		private bool m_dirty = false;

		/// <summary>
		/// Fixed identifier of this panel kind. SetSceneData stamps it onto exported data, and
		/// Import rejects data carrying any other id, so values cannot be pasted between different
		/// panel kinds.
		/// </summary>
		public Telririx.Common.MiniSceneIF.MiniSceneId PanelId
		{
			get { return Telririx.Common.MiniSceneIF.MiniSceneId.PI_SCENE_DETAIL; }
		}
		public int SceneNo
		{
			get { return m_sceneNo; }
			set { m_sceneNo = value; }
		}
		/// <summary>
		/// Maps onto WPF Visibility. Hiding uses Collapsed rather than Hidden, so a hidden panel
		/// also gives up its layout space. Export ignores panels that are not visible.
		/// </summary>
		public bool Visible
		{
			get { return (Visibility == Visibility.Visible); }
			set
			{
				if (value) {
					this.Visibility = Visibility.Visible;
				}
				else {
					this.Visibility = Visibility.Collapsed;
				}
			}
		}
		/// <summary>
		/// Assigning a scene redraws the cells through Show straight away. Assigning null blanks
		/// every cell, because each read in Show checks for a scene first.
		/// </summary>
		public Telririx.Common.CameraFile.SceneFile Scene
		{
			get { return m_scnFile; }
			set
			{
				m_scnFile = value;
				Show();
			}
		}
		/// <summary>
		/// Selection is drawn only on the outer border: the application resource brushSceneSelect
		/// when selected, no brush otherwise. FindResource throws if that key is absent from the
		/// application resources.
		/// </summary>
		public bool Select
		{
			get { return m_select; }
			set
			{
				m_select = value;
				if (m_select) {
					this.border.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
				}
				else {
					this.border.BorderBrush = null;
				}
			}
		}
		/// <summary>
		/// Marks the panel as holding pasted values. Only clearing the flag touches the UI: every
		/// cell's border goes back to the normal cell brush. Setting it leaves the borders as they
		/// are, and Import or CheckVariant colour them afterwards.
		/// </summary>
		public bool IsDirty
		{
			get { return m_dirty; }
			set
			{
				m_dirty = value;
				if (!m_dirty) {
					this.DetailOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					// The same normal cell brush is used as the border here, so a clean cell's
					// border blends into the cell instead of disappearing.
					this.LevelDepOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.KneeApt.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Level.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Limiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.WLimiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.BLimiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Crispening.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.LevelDep.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.HVRatio.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Frequency.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.MixRatio.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.KneeAperture.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		/// <summary>
		/// Each slot holds whatever delegate the last matching Set...Callback call assigned. The
		/// Fire methods check for null, so raising one before the host has registered is a no-op.
		/// </summary>
		private event Telririx.Common.MiniSceneIF.ClickDelegate m_clicked;
		private event Telririx.Common.MiniSceneIF.DragDelegate m_draged;
		private event Telririx.Common.MiniSceneIF.DropDelegate m_droped;

		/// <summary>
		/// Builds the named cells (DetailOff, Level, border and the rest) declared in the XAML half
		/// of this partial class; every other member assumes they exist.
		/// </summary>
		public MsuMiniSceneDetailControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds the clipboard form of this panel. Each setting the scene file holds is copied
		/// into its own SceneData, and the list is wrapped with PanelId and the current dirty flag.
		/// A lookup with a negative result is left out, so the array may hold fewer entries. Export
		/// calls this for copying, and Import calls it to capture undo data before overwriting the
		/// file. m_scnFile must be non-null; both callers check that first.
		/// </summary>
		private void SetSceneData(ref Telririx.Common.MiniSceneIF.SceneDataCB cb_data)
		{
			System.Collections.Generic.List<Telririx.Common.CameraFile.SceneData> scds = new System.Collections.Generic.List<Telririx.Common.CameraFile.SceneData>();
			Telririx.Common.CameraFile.SceneData data = null;

			// The switch word that holds the on/off bits is looked up in the masked switch group
			// first. Because || short-circuits, the absolute switch group is tried only when the
			// masked lookup returns a negative value.
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref data) >= 0 ||
				m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref data) >= 0 ||
				m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref data) >= 0 ||
				m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			// Each analog setting sits at its own address in the absolute analog group; a negative
			// result means the scene file has no entry there.
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LIMITER, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_WHITE_LIMITER, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_BLACK_LIMITER, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_CRISPENING, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL_DEPEND, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_HV_RATIO, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_H_DETAIL_FREQUENCY, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_MIX_RATIO, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			// Comb filter and fine detail are exported with the rest. Show and Import in this
			// panel cover only the other ten analog addresses.
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_COMB_FILTER, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}
			
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FINE_DETAIL, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}
			
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_APERTURE, ref data) >= 0) {
				scds.Add(new Telririx.Common.CameraFile.SceneData(data));
			}

			// The panel id travels with the data so that a receiving panel's Import can check the
			// kind. The dirty flag is copied so a paste can pass it on.
			cb_data = new Telririx.Common.MiniSceneIF.SceneDataCB(this.PanelId, scds.ToArray());
			cb_data.IsDirty = this.IsDirty;
		}

		private void FireClicked(bool shift, bool ctrl)
		{
			// Passes this panel as the sender together with the Shift and Ctrl state read at the
			// time of the mouse event.
			if (m_clicked != null)	m_clicked(this, shift, ctrl);
		}

		private void FireDraged()
		{
			if (m_draged != null) m_draged(this);
		}

		private void FireDroped(System.Windows.IDataObject data)
		{
			if (m_droped != null) m_droped(this, data);
		}

		/// <summary>
		/// Plain assignment replaces any earlier callback instead of adding to it, so only the most
		/// recently registered handler is ever called.
		/// </summary>
		public void SetClickCallback(Telririx.Common.MiniSceneIF.ClickDelegate Clicked)
		{
			m_clicked = Clicked;
		}

		public void SetDragCallback(Telririx.Common.MiniSceneIF.DragDelegate Draged)
		{
			m_draged = Draged;
		}

		public void SetDropCallback(Telririx.Common.MiniSceneIF.DropDelegate Droped)
		{
			m_droped = Droped;
		}

		/// <summary>
		/// Fills every cell from the scene file. Bits 6, 7 and 0 of the function switch word become
		/// ON or OFF in DetailOff, LevelDepOff and KneeApt. Each analog value is wrapped as a valid
		/// CnaShortValue and turned into display text by ShortToNormalPaintDataConverter. A cell
		/// whose value cannot be read, and every cell when there is no scene, gets an empty string,
		/// which CheckVariant treats as holding no value. It always returns true.
		/// </summary>
		public bool Show()
		{
			bool bVal = false;
			// Masked group first, absolute group second, as in SetSceneData. Example: if the
			// masked read fails and the absolute read reports bit 6 set, DetailOff shows ON; if
			// both reads fail, it is blank.
			if (m_scnFile != null && 
				(m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 6, ref bVal) >= 0 ||
				 m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 6, ref bVal) >= 0)) {
				if (bVal)	this.DetailOff.Content = "ON";
				else		this.DetailOff.Content = "OFF";
			}
			else {
				this.DetailOff.Content = "";
			}

			// Reset before each bit so the next read starts from false instead of the previous
			// bit's result.
			bVal = false;
			if (m_scnFile != null && 
				(m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 7, ref bVal) >= 0 ||
				 m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 7, ref bVal) >= 0)) {
				if (bVal)	this.LevelDepOff.Content = "ON";
				else		this.LevelDepOff.Content = "OFF";
			}
			else {
				this.LevelDepOff.Content = "";
			}

			bVal = false;
			if (m_scnFile != null && 
				(m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 0, ref bVal) >= 0 ||
				 m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 0, ref bVal) >= 0)) {
				if (bVal)	this.KneeApt.Content = "ON";
				else		this.KneeApt.Content = "OFF";
			}
			else {
				this.KneeApt.Content = "";
			}

			Int16 level = 0;
			// Each analog cell follows one pattern: read the 16-bit value, then convert it only if
			// the read succeeded; otherwise the cell is blanked.
			if (m_scnFile != null && (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL, ref level) >= 0)) {
				var cvt = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				// The converter gets null for its type, parameter and culture arguments and its
				// result is cast to String. CheckVariant later casts Content back to String, so
				// the cell content must stay a string.
				this.Level.Content = (String)cvt.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue {m_valid = true, m_value = level}, null, null, null);
			}
			else {
				this.Level.Content = "";
			}

			Int16 limiter = 0;
			if (m_scnFile != null && (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LIMITER, ref limiter) >= 0)) {
				var cvt = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				this.Limiter.Content = (String)cvt.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue {m_valid = true, m_value = limiter}, null, null, null);
			}
			else {
				this.Limiter.Content = "";
			}

			Int16 wlimiter = 0;
			if (m_scnFile != null && (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_WHITE_LIMITER, ref wlimiter) >= 0)) {
				var cvt = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				this.WLimiter.Content = (String)cvt.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue {m_valid = true, m_value = wlimiter}, null, null, null);
			}
			else {
				this.WLimiter.Content = "";
			}

			Int16 blimiter = 0;
			if (m_scnFile != null && (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_BLACK_LIMITER, ref blimiter) >= 0)) {
				var cvt = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				this.BLimiter.Content = (String)cvt.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue {m_valid = true, m_value = blimiter}, null, null, null);
			}
			else {
				this.BLimiter.Content = "";
			}

			Int16 crispenig = 0;
			if (m_scnFile != null && (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_CRISPENING, ref crispenig) >= 0)) {
				var cvt = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				this.Crispening.Content = (String)cvt.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue {m_valid = true, m_value = crispenig}, null, null, null);
			}
			else {
				this.Crispening.Content = "";
			}

			Int16 leveldep = 0;
			if (m_scnFile != null && (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL_DEPEND, ref leveldep) >= 0)) {
				var cvt = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				this.LevelDep.Content = (String)cvt.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue {m_valid = true, m_value = leveldep}, null, null, null);
			}
			else {
				this.LevelDep.Content = "";
			}

			Int16 hvratio = 0;
			if (m_scnFile != null && (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_HV_RATIO, ref hvratio) >= 0)) {
				var cvt = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				this.HVRatio.Content = (String)cvt.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue {m_valid = true, m_value = hvratio}, null, null, null);
			}
			else {
				this.HVRatio.Content = "";
			}

			Int16 frequency = 0;
			if (m_scnFile != null && (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_H_DETAIL_FREQUENCY, ref frequency) >= 0)) {
				var cvt = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				this.Frequency.Content = (String)cvt.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue {m_valid = true, m_value = frequency}, null, null, null);
			}
			else {
				this.Frequency.Content = "";
			}

			Int16 mixratio = 0;
			if (m_scnFile != null && (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_MIX_RATIO, ref mixratio) >= 0)) {
				var cvt = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				this.MixRatio.Content = (String)cvt.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue {m_valid = true, m_value = mixratio}, null, null, null);
			}
			else {
				this.MixRatio.Content = "";
			}

			Int16 aperture = 0;
			if (m_scnFile != null && (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_APERTURE, ref aperture) >= 0)) {
				var cvt = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				this.KneeAperture.Content = (String)cvt.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue {m_valid = true, m_value = aperture}, null, null, null);
			}
			else {
				this.KneeAperture.Content = "";
			}

			return true;
		}
		/// <summary>
		/// Returns this panel's values for copying, or null when there is no scene or the panel is
		/// hidden or unselected. A caller collecting from many panels therefore gets data only from
		/// the selected, visible ones.
		/// </summary>
		public Telririx.Common.MiniSceneIF.SceneDataCB Export()
		{
			Telririx.Common.MiniSceneIF.SceneDataCB cb_data = null;
			if (m_scnFile != null && this.Visible && this.Select) {
				SetSceneData(ref cb_data);
			}

			return cb_data;
		}
		/// <summary>
		/// Applies pasted values to this panel's scene file. It returns false with nothing changed
		/// when there is no scene or the data belongs to another panel kind. Otherwise undo_data
		/// receives the current values before anything is written, and each value present in
		/// cb_data is written to the same address in the file. Each cell whose write succeeds gets
		/// a border matching the dirty state.
		/// </summary>
		public bool Import(Telririx.Common.MiniSceneIF.SceneDataCB cb_data, ref Telririx.Common.MiniSceneIF.SceneDataCB undo_data)
		{
			if (m_scnFile == null) return false;
			if (cb_data.Id != this.PanelId) return false;

			// UNDO用データ作成
			SetSceneData(ref undo_data);

			// IsDirtyフラグ更新
			this.IsDirty = this.IsDirty ? cb_data.IsDirty : true;

			// The dirty update just above works out like this: a clean panel always becomes dirty;
			// an already dirty panel takes the flag from the pasted data. Pasting clean data into
			// a dirty panel therefore clears the flag, and the setter resets every border to the
			// normal brush.
			bool bRet = false;

			bool bValue = false;
			// Each bit is read from the data in masked-then-absolute order and written to the file
			// in the same order. The border changes only when the write succeeds: brushSceneComp
			// while dirty, the normal cell brush otherwise.
			if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 6, ref bValue) >= 0 ||
				cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 6, ref bValue) >= 0) {
				if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 6, bValue) >= 0 ||
					m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 6, bValue) >= 0) {
					// bRet turns true as soon as any single write succeeds. It stays false if
					// cb_data holds none of these addresses or the file refuses every write.
					bRet = true;
					this.DetailOff.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}
			// Each read starts from false rather than from the previous bit's value.
			bValue = false;
			if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 7, ref bValue) >= 0 ||
				cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 7, ref bValue) >= 0) {
				if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 7, bValue) >= 0 ||
					m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 7, bValue) >= 0) {
					bRet = true;
					this.LevelDepOff.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}
			bValue = false;
			if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 0, ref bValue) >= 0 ||
				cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 0, ref bValue) >= 0) {
				if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 0, bValue) >= 0 ||
					m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 0, bValue) >= 0) {
					bRet = true;
					this.KneeApt.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			// Analog values are copied unchanged as 16-bit numbers. No range check happens here,
			// so the file receives exactly what the source panel held.
			Int16 anValue = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL, ref anValue) >= 0) {
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL, anValue) >= 0) {
					bRet = true;
					this.Level.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			anValue = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LIMITER, ref anValue) >= 0) {
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LIMITER, anValue) >= 0) {
					bRet = true;
					this.Limiter.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			anValue = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_WHITE_LIMITER, ref anValue) >= 0) {
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_WHITE_LIMITER, anValue) >= 0) {
					bRet = true;
					this.WLimiter.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			anValue = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_BLACK_LIMITER, ref anValue) >= 0) {
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_BLACK_LIMITER, anValue) >= 0) {
					bRet = true;
					this.BLimiter.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			anValue = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_CRISPENING, ref anValue) >= 0) {
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_CRISPENING, anValue) >= 0) {
					bRet = true;
					this.Crispening.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			anValue = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL_DEPEND, ref anValue) >= 0) {
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL_DEPEND, anValue) >= 0) {
					bRet = true;
					this.LevelDep.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			anValue = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_HV_RATIO, ref anValue) >= 0) {
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_HV_RATIO, anValue) >= 0) {
					bRet = true;
					this.HVRatio.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			anValue = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_H_DETAIL_FREQUENCY, ref anValue) >= 0) {
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_H_DETAIL_FREQUENCY, anValue) >= 0) {
					bRet = true;
					this.Frequency.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			anValue = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_MIX_RATIO, ref anValue) >= 0) {
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_MIX_RATIO, anValue) >= 0) {
					bRet = true;
					this.MixRatio.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			anValue = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_APERTURE, ref anValue) >= 0) {
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_APERTURE, anValue) >= 0) {
					bRet = true;
					this.KneeAperture.BorderBrush = (this.IsDirty ? (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			// Redraws only when something was written, so the cell text matches the file again.
			// Show does not touch foreground or background colours, so variant colouring stays as
			// CheckVariant last set it.
			if (bRet) Show();

			return bRet;
		}

		/// <summary>
		/// Colours each cell relative to the reference panel ctrl. The reference panel shows every
		/// cell with the basis foreground, the selected-cell background and the comp border. On
		/// other panels, a cell whose displayed text differs from the reference gets the variant
		/// foreground and the rest get the plain foreground. Borders show brushSceneComp on
		/// non-empty cells only while the panel is dirty.
		/// </summary>
		public void CheckVariant(Telririx.Common.MiniSceneIF.IMiniScene ctrl)
		{
			// An explicit cast turns a null ctrl into a null x. In that case every cell takes the
			// plain foreground and normal background, and the borders follow the dirty branch. A
			// reference of a different control type makes the cast throw InvalidCastException.
			Telririx.Controls.MsuMiniSceneDetail.MsuMiniSceneDetailControl x = (Telririx.Controls.MsuMiniSceneDetail.MsuMiniSceneDetailControl)ctrl;

			// Reference equality: this branch runs only on the panel that is itself the reference.
			if (x != null && x == this) {
				this.DetailOff.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.DetailOff.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.DetailOff.Content != (String)this.DetailOff.Content) {
				this.DetailOff.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.DetailOff.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.DetailOff.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.DetailOff.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (x != null && x == this) {
				this.LevelDepOff.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.LevelDepOff.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.LevelDepOff.Content != (String)this.LevelDepOff.Content) {
				this.LevelDepOff.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.LevelDepOff.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.LevelDepOff.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.LevelDepOff.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (x != null && x == this) {
				this.KneeApt.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.KneeApt.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.KneeApt.Content != (String)this.KneeApt.Content) {
				this.KneeApt.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.KneeApt.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.KneeApt.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.KneeApt.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (x != null && x == this) {
				this.Level.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.Level.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.Level.Content != (String)this.Level.Content) {
				this.Level.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.Level.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.Level.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.Level.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (x != null && x == this) {
				this.Limiter.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.Limiter.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.Limiter.Content != (String)this.Limiter.Content) {
				this.Limiter.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.Limiter.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.Limiter.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.Limiter.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (x != null && x == this) {
				this.WLimiter.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.WLimiter.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.WLimiter.Content != (String)this.WLimiter.Content) {
				this.WLimiter.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.WLimiter.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.WLimiter.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.WLimiter.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (x != null && x == this) {
				this.BLimiter.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.BLimiter.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.BLimiter.Content != (String)this.BLimiter.Content) {
				this.BLimiter.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.BLimiter.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.BLimiter.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.BLimiter.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (x != null && x == this) {
				this.Crispening.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.Crispening.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.Crispening.Content != (String)this.Crispening.Content) {
				this.Crispening.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.Crispening.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.Crispening.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.Crispening.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (x != null && x == this) {
				this.LevelDep.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.LevelDep.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.LevelDep.Content != (String)this.LevelDep.Content) {
				this.LevelDep.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.LevelDep.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.LevelDep.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.LevelDep.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (x != null && x == this) {
				this.HVRatio.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.HVRatio.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.HVRatio.Content != (String)this.HVRatio.Content) {
				this.HVRatio.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.HVRatio.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.HVRatio.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.HVRatio.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (x != null && x == this) {
				this.Frequency.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.Frequency.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.Frequency.Content != (String)this.Frequency.Content) {
				this.Frequency.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.Frequency.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.Frequency.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.Frequency.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (x != null && x == this) {
				this.MixRatio.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.MixRatio.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.MixRatio.Content != (String)this.MixRatio.Content) {
				this.MixRatio.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.MixRatio.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.MixRatio.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.MixRatio.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (x != null && x == this) {
				this.KneeAperture.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.KneeAperture.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (x != null && (String)x.KneeAperture.Content != (String)this.KneeAperture.Content) {
				this.KneeAperture.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.KneeAperture.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				this.KneeAperture.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.KneeAperture.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			// The reference panel outlines all thirteen cells regardless of its dirty flag or
			// whether a cell is blank.
			if (x != null && x == this) {
				this.DetailOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.LevelDepOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.KneeApt.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Level.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Limiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.WLimiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.BLimiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Crispening.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.LevelDep.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.HVRatio.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Frequency.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.MixRatio.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.KneeAperture.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
			}
			else {
				// On a dirty panel only cells that show a value get the comp border. Blank cells,
				// whose setting was missing from the file, keep the normal brush. Example: Level
				// shows text and Frequency is blank, so only Level is outlined.
				if (this.IsDirty) {
					if (!String.IsNullOrEmpty((String)this.DetailOff.Content))	this.DetailOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else														this.DetailOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					if (!String.IsNullOrEmpty((String)this.LevelDepOff.Content))	this.LevelDepOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else														this.LevelDepOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					if (!String.IsNullOrEmpty((String)this.KneeApt.Content))	this.KneeApt.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else														this.KneeApt.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					if (!String.IsNullOrEmpty((String)this.Level.Content))	this.Level.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else													this.Level.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					if (!String.IsNullOrEmpty((String)this.Limiter.Content))	this.Limiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else														this.Limiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					if (!String.IsNullOrEmpty((String)this.WLimiter.Content))	this.WLimiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else														this.WLimiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					if (!String.IsNullOrEmpty((String)this.BLimiter.Content))	this.BLimiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else														this.BLimiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					if (!String.IsNullOrEmpty((String)this.Crispening.Content))	this.Crispening.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else														this.Crispening.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					if (!String.IsNullOrEmpty((String)this.LevelDep.Content))	this.LevelDep.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else														this.LevelDep.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					if (!String.IsNullOrEmpty((String)this.HVRatio.Content))	this.HVRatio.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else														this.HVRatio.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					if (!String.IsNullOrEmpty((String)this.Frequency.Content))	this.Frequency.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else														this.Frequency.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					if (!String.IsNullOrEmpty((String)this.MixRatio.Content))	this.MixRatio.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else														this.MixRatio.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					if (!String.IsNullOrEmpty((String)this.KneeAperture.Content))	this.KneeAperture.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else														this.KneeAperture.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else {
					// A clean, non-reference panel shows no comp borders at all, matching what the
					// IsDirty setter does when cleared.
					this.DetailOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.LevelDepOff.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.KneeApt.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Level.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Limiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.WLimiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.BLimiter.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Crispening.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.LevelDep.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.HVRatio.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Frequency.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.MixRatio.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.KneeAperture.BorderBrush = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		/// <summary>
		/// A left press arms the drag test. On an unselected panel it raises the click at once with
		/// the current Shift and Ctrl state, so the panel is selected before any drag starts. On a
		/// selected panel the click waits for button-up, so a drag begun from a selection raises no
		/// click first. Marking the event handled keeps the press from reaching the child cells.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DragStarted = true;
			DragStartPos = e.GetPosition(this);
			DragStartSelected = false;

			if (!this.Select) {
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
				FireClicked(shift, ctrl);
				DragStartSelected = true;
			}
			e.Handled = true;
		}

		/// <summary>
		/// Raises the deferred click for a press that began on an already selected panel. When the
		/// press already raised the click, nothing happens and the event is left unhandled.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (!DragStartSelected) {
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
				FireClicked(shift, ctrl);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Raises the drag callback once the pointer moves past the system drag threshold on either
		/// axis while the left button is still down. Example: press at (10,10) with a horizontal
		/// threshold of 4; a move to (15,10) gives 5 &gt; 4 and starts the drag. DragStarted is
		/// cleared first, so later moves in the same press do not raise it again.
		/// </summary>
		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (DragStarted && e.LeftButton == MouseButtonState.Pressed) {
				Point pos = e.GetPosition(this);
				if ((Math.Abs(pos.X - DragStartPos.X) > System.Windows.SystemParameters.MinimumHorizontalDragDistance) ||
					(Math.Abs(pos.Y - DragStartPos.Y) > System.Windows.SystemParameters.MinimumVerticalDragDistance)) {
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Accepts a drag only when its data carries the format named PC-MSU SceneData, and then
		/// shows the Copy effect; anything else shows None. DataFormats.GetDataFormat registers
		/// that name if it is new. Both branches mark the event handled, so elements inside the
		/// panel cannot override the effect.
		/// </summary>
		private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			System.Windows.DataFormat fmt = System.Windows.DataFormats.GetDataFormat("PC-MSU SceneData");
			if (data != null && data.GetDataPresent(fmt.Name)) {
				e.Effects = DragDropEffects.Copy;
				e.Handled = true;
			}
			else {
				e.Effects = DragDropEffects.None;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Passes the dropped data object to the host unchanged. The format check in the drag-over
		/// handler only sets the cursor effect, so the drop callback receives whatever data was
		/// dropped.
		/// </summary>
		private void UserControl_PreviewDrop(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			FireDroped(data);
			e.Handled = true;
		}
	}
}
