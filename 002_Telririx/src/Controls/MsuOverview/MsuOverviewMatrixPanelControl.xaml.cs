/*
 * Keeps one summary control per connected camera in a vertical stack sorted by camera number, plus
 * one shared detail control that sits directly after the selected camera's summary while that
 * summary is hidden. Initialize must run before SetupControl, GetControl or GetExportOverviewData,
 * because it sizes the per-camera slot array from the camera count and builds the detail control.
 * SetupControl can be called again and again: each time it matches the stack to each camera's
 * connect flag and the app's visibility settings, then passes the connection library and this
 * panel to every summary control. Export reads the label text each summary control currently
 * shows, so the file matches what is on screen.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// Interaction logic for MsuOverviewMatrixPanelControl.xaml
	/// </summary>
	public partial class MsuOverviewMatrixPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
	{
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged with the given name. The Basis* setters pass string literals, so
		/// a renamed property needs its literal updated too, or bindings stop refreshing.
		/// </summary>
		private void NotifyChanged(string property) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));

		/// <summary>
		/// Returned by ScanCommands as this same array instance, not a copy, so a caller that
		/// writes to an element changes the list for this panel.
		/// </summary>
		readonly CommandId[] m_scan_commands = { CommandId.CMDID_MATRIXPRESETMATRIX
											   , CommandId.CMDID_MATRIXRG
											   , CommandId.CMDID_MATRIXGB
											   , CommandId.CMDID_MATRIXBR
											   , CommandId.CMDID_MATRIXRB
											   , CommandId.CMDID_MATRIXGR
											   , CommandId.CMDID_MATRIXBG
											   , CommandId.CMDID_MATRIXHUE0
											   , CommandId.CMDID_MATRIXSATURATION0
											   , CommandId.CMDID_MATRIXHUE1
											   , CommandId.CMDID_MATRIXSATURATION1
											   , CommandId.CMDID_MATRIXHUE2
											   , CommandId.CMDID_MATRIXSATURATION2
											   , CommandId.CMDID_MATRIXHUE3
											   , CommandId.CMDID_MATRIXSATURATION3
											   , CommandId.CMDID_MATRIXHUE4
											   , CommandId.CMDID_MATRIXSATURATION4
											   , CommandId.CMDID_MATRIXHUE5
											   , CommandId.CMDID_MATRIXSATURATION5
											   , CommandId.CMDID_MATRIXHUE6
											   , CommandId.CMDID_MATRIXSATURATION6
											   , CommandId.CMDID_MATRIXHUE7
											   , CommandId.CMDID_MATRIXSATURATION7
											   , CommandId.CMDID_MATRIXHUE8
											   , CommandId.CMDID_MATRIXSATURATION8
											   , CommandId.CMDID_MATRIXHUE9
											   , CommandId.CMDID_MATRIXSATURATION9
											   , CommandId.CMDID_MATRIXHUE10
											   , CommandId.CMDID_MATRIXSATURATION10
											   , CommandId.CMDID_MATRIXHUE11
											   , CommandId.CMDID_MATRIXSATURATION11
											   , CommandId.CMDID_MATRIXHUE12
											   , CommandId.CMDID_MATRIXSATURATION12
											   , CommandId.CMDID_MATRIXHUE13
											   , CommandId.CMDID_MATRIXSATURATION13
											   , CommandId.CMDID_MATRIXHUE14
											   , CommandId.CMDID_MATRIXSATURATION14
											   , CommandId.CMDID_MATRIXHUE15
											   , CommandId.CMDID_MATRIXSATURATION15
											   , CommandId.CMDID_CHUFUNC02
											   , CommandId.CMDID_CHUFUNC03
											   , CommandId.CMDID_CHUMODE00
											   };
		public CommandId[] ScanCommands { get { return m_scan_commands; } }

		/// <summary>
		/// Slot i holds the summary control for camera i + 1, and null means no control is shown
		/// for that camera. The length comes from CameraCount at Initialize.
		/// </summary>
		IOverviewCtrl[] m_controls;

		/// <summary>
		/// Set by Initialize and cleared by Uninitialize. SetupControl reads it without a null
		/// check, so it needs a completed Initialize.
		/// </summary>
		Cnalib m_cna;
		/// <summary>
		/// Click callback handed to each summary control when SetupControl creates it.
		/// </summary>
		ClickDelegate m_clicked;

		/// <summary>
		/// One detail control for the whole panel. It is moved within spOvw and retargeted with
		/// SetCameraNo rather than recreated per camera.
		/// </summary>
		MsuOverviewMatrixParameterControl m_ctrl;

		/// <summary>
		/// Starts at -1 and is not changed anywhere in this class.
		/// </summary>
		public int BasisCameraNo { get { return m_basisCameraNo; } set { m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); } }
		int m_basisCameraNo = -1;
		/// <summary>
		/// Compared with camera numbers in SetupControl. Camera numbers start at 1, so the default
		/// -1 matches none and no detail control is placed.
		/// </summary>
		public int SelectCameraNo { get { return m_selectCameraNo; } set { m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); } }
		int m_selectCameraNo = -1;

		public OverviewId PanelId => OverviewId.PI_OVERVIEW_MATRIX;
		/// <summary>
		/// Guards Initialize and Uninitialize, so a repeated call to either one does nothing until
		/// the other has run.
		/// </summary>
		public bool IsInitializedPanel { get; internal set; } = false;

		public MsuOverviewMatrixPanelControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Only the first call takes effect. A later call with a different library is ignored until
		/// Uninitialize resets the flag. The slot array starts all null, and SetupControl fills it.
		/// </summary>
		public void Initialize(Cnalib cna, ClickDelegate clicked)
		{
			if (!IsInitializedPanel)
			{
				m_cna = cna;
				m_clicked = clicked;
				m_controls = new IOverviewCtrl[m_cna.CameraCount];
				m_ctrl = new MsuOverviewMatrixParameterControl();
				m_ctrl.Initialize(cna);

				IsInitializedPanel = true;
			}
		}
		/// <summary>
		/// Clears the stack first so that no child stays in the visual tree. It then uninitializes
		/// the detail control, but only if that control reports being initialized, and then each
		/// summary control that exists. After this, Initialize can run again with a new library.
		/// </summary>
		public void Uninitialize()
		{
			if(IsInitializedPanel)
			{
				m_cna = null;
				m_clicked = null;
				spOvw.Children.Clear();
				if(m_ctrl != null)
				{
					if (m_ctrl.IsInitializedPrmCtrl)
						m_ctrl.Uninitialize();
					m_ctrl = null;
				}
				if(m_controls != null)
				{
					foreach(IOverviewCtrl ctrl in m_controls)
						ctrl?.Uninitialize();
					m_controls = null;
				}
				IsInitializedPanel = false;
			}
		}

		/// <summary>
		/// Goes through camera numbers 1 to CameraCount, reading CnaValueArray by camera number and
		/// m_controls by camera number minus one. For example, with CameraCount 3 and camera 2
		/// disconnected, slots 0 and 2 end up filled and slot 1 is emptied. Existing controls are
		/// kept, so the call can repeat without rebuilding the stack. Calling it before Initialize
		/// does nothing.
		/// </summary>
		public void SetupControl()
		{
			if (IsInitializedPanel)
			{
				var app = (Telririx.Msupc1.App)Application.Current;
				for (int i = 0; i < m_cna.CameraCount; i++)
				{
					int cam_no = i + 1;
					if (m_cna.CnaValueArray[cam_no].Connect)
					{
						// When OverviewSelect is off, every connected camera gets a summary
						// control, and the per-camera visibility flags are not consulted.
						if (!app.OverviewSelect)
						{
							if (m_controls[i] == null)
							{
								var ctrl = new MsuOverviewMatrixControl();
								m_controls[i] = ctrl;
								m_controls[i].CameraNo = cam_no;
								m_controls[i].SetClickCallback(m_clicked);
								InsertControl(ctrl);
							}
						}
						else if (m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible)
						{
							// With OverviewSelect on, a control is created only for a camera
							// flagged visible. A slot that already holds a control is left
							// unchanged on this path.
							var ctrl = new MsuOverviewMatrixControl();
							m_controls[i] = ctrl;
							m_controls[i].CameraNo = cam_no;
							m_controls[i].SetClickCallback(m_clicked);
							InsertControl(ctrl);
						}
						//カメラ選択が現在のカメラ番号のカメラを表示コントロールとする
						if (cam_no == this.SelectCameraNo)
							SetOverviewParameterControl(cam_no);
					}
					else
					{
						// When the selected camera has disconnected, the detail control is taken
						// out of the stack. Its camera number is set to 0 so that the
						// GetCameraNo() > 0 test skips the removal on later passes.
						if (cam_no == this.SelectCameraNo)
						{
							if (m_ctrl.GetCameraNo() > 0)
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
						}
						// The summary is removed from the stack before it is uninitialized and its
						// slot nulled. If the camera reconnects, the empty slot makes the code
						// above create a fresh control and place it with InsertControl.
						if (m_controls[i] != null)
						{
							spOvw.Children.Remove((UIElement)m_controls[i]);
							m_controls[i].Uninitialize();
							m_controls[i] = null;
						}
					}
				}

				// Runs on every SetupControl call for every filled slot, including controls
				// created on earlier calls, not only the new ones.
				foreach (IOverviewCtrl ctrl in m_controls)
					ctrl?.Initialize(m_cna, this);
			}
		}

		/// <summary>
		/// Keeps the stack in ascending CameraNo order by inserting before the first IOverviewCtrl
		/// child with a higher number, and appending when there is none. For example, with children
		/// for cameras 1 and 4, camera 3 goes in at index 1, while camera 5 finds no higher number
		/// and is added at the end. Children that are not IOverviewCtrl are skipped in the
		/// comparison.
		/// </summary>
		void InsertControl(IOverviewCtrl ctrl)
		{
			// True once the control has been inserted inside the loop, which tells the code below
			// not to append it again.
			bool first = false;
			for (int i = 0; i < spOvw.Children.Count; i++)
			{
				if (spOvw.Children[i] is IOverviewCtrl item)
				{
					if (item.CameraNo > ctrl.CameraNo)
					{
						spOvw.Children.Insert(i, (UIElement)ctrl);
						first = true;
						break;
					}
				}
			}
			if (!first)
				spOvw.Children.Add((UIElement)ctrl);
		}
		/// <summary>
		/// Returns null for numbers outside 1 to 96 or beyond the slot array. Otherwise it returns
		/// the slot for cam_no - 1, which can itself be null when that camera has no control. For
		/// example, cam_no 3 returns m_controls[2].
		/// </summary>
		public IOverviewCtrl GetControl(int cam_no) => (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && (cam_no - 1) < m_controls.Count()) ? m_controls[cam_no - 1] : null;
		/// <summary>
		/// Builds 44 CSV rows, each starting with a quoted label. It then adds one quoted column
		/// per filled slot, in slot order, which is ascending camera number. Empty slots add no
		/// column, so the value columns are not tied to fixed camera numbers. For example, if only
		/// cameras 1 and 3 have controls, each row ends up with exactly two value columns.
		/// </summary>
		public string[] GetExportOverviewData()
		{
			// The label written at an index and the field appended at the same index below must
			// describe the same setting. The array size must match the highest index used.
			var csv_items = new string[44];
			csv_items[0] = "\"Matrix\"";
			csv_items[1] = "\"Matrix Preset Matrix\"";
			csv_items[2] = "\"Matrix Preset Matrix Type\"";
			csv_items[3] = "\"Matrix User Matrix\"";
			csv_items[4] = "\"Matrix User Matrix R-G\"";
			csv_items[5] = "\"Matrix User Matrix G-B\"";
			csv_items[6] = "\"Matrix User Matrix B-R\"";
			csv_items[7] = "\"Matrix User Matrix R-B\"";
			csv_items[8] = "\"Matrix User Matrix G-R\"";
			csv_items[9] = "\"Matrix User Matrix B-G\"";
			csv_items[10] = "\"Matrix Multi Matrix\"";
			csv_items[11] = "\"Matrix Multi Matrix Hue 0.0\"";
			csv_items[12] = "\"Matrix Multi Matrix Saturation 0.0\"";
			csv_items[13] = "\"Matrix Multi Matrix Hue 22.5\"";
			csv_items[14] = "\"Matrix Multi Matrix Saturation 22.5\"";
			csv_items[15] = "\"Matrix Multi Matrix Hue 45.0\"";
			csv_items[16] = "\"Matrix Multi Matrix Saturation 45.0\"";
			csv_items[17] = "\"Matrix Multi Matrix Hue 67.5\"";
			csv_items[18] = "\"Matrix Multi Matrix Saturation 67.5\"";
			csv_items[19] = "\"Matrix Multi Matrix Hue 90.0\"";
			csv_items[20] = "\"Matrix Multi Matrix Saturation 90.0\"";
			csv_items[21] = "\"Matrix Multi Matrix Hue 112.5\"";
			csv_items[22] = "\"Matrix Multi Matrix Saturation 112.5\"";
			csv_items[23] = "\"Matrix Multi Matrix Hue 135.0\"";
			csv_items[24] = "\"Matrix Multi Matrix Saturation 135.0\"";
			csv_items[25] = "\"Matrix Multi Matrix Hue 157.5\"";
			csv_items[26] = "\"Matrix Multi Matrix Saturation 157.5\"";
			csv_items[27] = "\"Matrix Multi Matrix Hue 180.0\"";
			csv_items[28] = "\"Matrix Multi Matrix Saturation 180.0\"";
			csv_items[29] = "\"Matrix Multi Matrix Hue 202.5\"";
			csv_items[30] = "\"Matrix Multi Matrix Saturation 202.5\"";
			csv_items[31] = "\"Matrix Multi Matrix Hue 225.0\"";
			csv_items[32] = "\"Matrix Multi Matrix Saturation 225.0\"";
			csv_items[33] = "\"Matrix Multi Matrix Hue 247.5\"";
			csv_items[34] = "\"Matrix Multi Matrix Saturation 247.5\"";
			csv_items[35] = "\"Matrix Multi Matrix Hue 270.0\"";
			csv_items[36] = "\"Matrix Multi Matrix Saturation 270.0\"";
			csv_items[37] = "\"Matrix Multi Matrix Hue 292.5\"";
			csv_items[38] = "\"Matrix Multi Matrix Saturation 292.5\"";
			csv_items[39] = "\"Matrix Multi Matrix Hue 315.0\"";
			csv_items[40] = "\"Matrix Multi Matrix Saturation 315.0\"";
			csv_items[41] = "\"Matrix Multi Matrix Hue 337.5\"";
			csv_items[42] = "\"Matrix Multi Matrix Saturation 337.5\"";
			csv_items[43] = "\"Matrix Adaptive Matrix\"";

			// Index idx is camera idx + 1. An empty slot is skipped, so rows stay the same length
			// as one another.
			for (int idx = 0; idx < m_controls.Count(); idx++)
			{
				if (m_controls[idx] != null)
				{
					// SetupControl only ever puts MsuOverviewMatrixControl instances into the
					// slots, so this cast matches what the slots hold.
					var dat = (MsuOverviewMatrixControl)m_controls[idx];
					// Each value is the Content of a label on the summary control, wrapped in
					// double quotes and preceded by a comma, so the row grows one column per
					// camera.
					csv_items[0] += ",\"" + dat.Matrix.Content + "\"";
					csv_items[1] += ",\"" + dat.PresetMatrix.Content + "\"";
					csv_items[2] += ",\"" + dat.PresetMatrixType.Content + "\"";
					csv_items[3] += ",\"" + dat.UserMatrix.Content + "\"";
					csv_items[4] += ",\"" + dat.RG.Content + "\"";
					csv_items[5] += ",\"" + dat.GB.Content + "\"";
					csv_items[6] += ",\"" + dat.BR.Content + "\"";
					csv_items[7] += ",\"" + dat.RB.Content + "\"";
					csv_items[8] += ",\"" + dat.GR.Content + "\"";
					csv_items[9] += ",\"" + dat.BG.Content + "\"";
					csv_items[10] += ",\"" + dat.MultiMatrix.Content + "\"";
					csv_items[11] += ",\"" + dat.Hue1.Content + "\"";
					csv_items[12] += ",\"" + dat.Saturation1.Content + "\"";
					csv_items[13] += ",\"" + dat.Hue2.Content + "\"";
					csv_items[14] += ",\"" + dat.Saturation2.Content + "\"";
					csv_items[15] += ",\"" + dat.Hue3.Content + "\"";
					csv_items[16] += ",\"" + dat.Saturation3.Content + "\"";
					csv_items[17] += ",\"" + dat.Hue4.Content + "\"";
					csv_items[18] += ",\"" + dat.Saturation4.Content + "\"";
					csv_items[19] += ",\"" + dat.Hue5.Content + "\"";
					csv_items[20] += ",\"" + dat.Saturation5.Content + "\"";
					csv_items[21] += ",\"" + dat.Hue6.Content + "\"";
					csv_items[22] += ",\"" + dat.Saturation6.Content + "\"";
					csv_items[23] += ",\"" + dat.Hue7.Content + "\"";
					csv_items[24] += ",\"" + dat.Saturation7.Content + "\"";
					csv_items[25] += ",\"" + dat.Hue8.Content + "\"";
					csv_items[26] += ",\"" + dat.Saturation8.Content + "\"";
					csv_items[27] += ",\"" + dat.Hue9.Content + "\"";
					csv_items[28] += ",\"" + dat.Saturation9.Content + "\"";
					csv_items[29] += ",\"" + dat.Hue10.Content + "\"";
					csv_items[30] += ",\"" + dat.Saturation10.Content + "\"";
					csv_items[31] += ",\"" + dat.Hue11.Content + "\"";
					csv_items[32] += ",\"" + dat.Saturation11.Content + "\"";
					csv_items[33] += ",\"" + dat.Hue12.Content + "\"";
					csv_items[34] += ",\"" + dat.Saturation12.Content + "\"";
					csv_items[35] += ",\"" + dat.Hue13.Content + "\"";
					csv_items[36] += ",\"" + dat.Saturation13.Content + "\"";
					csv_items[37] += ",\"" + dat.Hue14.Content + "\"";
					csv_items[38] += ",\"" + dat.Saturation14.Content + "\"";
					csv_items[39] += ",\"" + dat.Hue15.Content + "\"";
					csv_items[40] += ",\"" + dat.Saturation15.Content + "\"";
					csv_items[41] += ",\"" + dat.Hue16.Content + "\"";
					csv_items[42] += ",\"" + dat.Saturation16.Content + "\"";
					csv_items[43] += ",\"" + dat.AdaptiveMatrix.Content + "\"";
				}
			}
			return csv_items;
		}

		/// <summary>
		/// Each Basis value setter stores the string and raises PropertyChanged with its own
		/// property name. Nothing else in this class reads these values.
		/// </summary>
		public string BasisValueMatrix { get { return m_basisValueMatrix; } set { m_basisValueMatrix = value; NotifyChanged("BasisValueMatrix"); } }
		string m_basisValueMatrix;
		public string BasisValuePresetMatrix { get { return m_basisValuePresetMatrix; } set { m_basisValuePresetMatrix = value; NotifyChanged("BasisValuePresetMatrix"); } }
		string m_basisValuePresetMatrix;
		public string BasisValuePresetMatrixType { get { return m_basisValuePresetMatrixType; } set { m_basisValuePresetMatrixType = value; NotifyChanged("BasisValuePresetMatrixType"); } }
		string m_basisValuePresetMatrixType;
		public string BasisValueUserMatrix { get { return m_basisValueUserMatrix; } set { m_basisValueUserMatrix = value; NotifyChanged("BasisValueUserMatrix"); } }
		string m_basisValueUserMatrix;
		public string BasisValueRG { get { return m_basisValueRG; } set { m_basisValueRG = value; NotifyChanged("BasisValueRG"); } }
		string m_basisValueRG;
		public string BasisValueGB { get { return m_basisValueGB; } set { m_basisValueGB = value; NotifyChanged("BasisValueGB"); } }
		string m_basisValueGB;
		public string BasisValueBR { get { return m_basisValueBR; } set { m_basisValueBR = value; NotifyChanged("BasisValueBR"); } }
		string m_basisValueBR;
		public string BasisValueRB { get { return m_basisValueRB; } set { m_basisValueRB = value; NotifyChanged("BasisValueRB"); } }
		string m_basisValueRB;
		public string BasisValueGR { get { return m_basisValueGR; } set { m_basisValueGR = value; NotifyChanged("BasisValueGR"); } }
		string m_basisValueGR;
		public string BasisValueBG { get { return m_basisValueBG; } set { m_basisValueBG = value; NotifyChanged("BasisValueBG"); } }
		string m_basisValueBG;
		public string BasisValueMultiMatrix { get { return m_basisValueMultiMatrix; } set { m_basisValueMultiMatrix = value; NotifyChanged("BasisValueMultiMatrix"); } }
		string m_basisValueMultiMatrix;
		public string BasisValueHue1 { get { return m_basisValueHue1; } set { m_basisValueHue1 = value; NotifyChanged("BasisValueHue1"); } }
		string m_basisValueHue1;
		public string BasisValueSaturation1 { get { return m_basisValueSaturation1; } set { m_basisValueSaturation1 = value; NotifyChanged("BasisValueSaturation1"); } }
		string m_basisValueSaturation1;
		public string BasisValueHue2 { get { return m_basisValueHue2; } set { m_basisValueHue2 = value; NotifyChanged("BasisValueHue2"); } }
		string m_basisValueHue2;
		public string BasisValueSaturation2 { get { return m_basisValueSaturation2; } set { m_basisValueSaturation2 = value; NotifyChanged("BasisValueSaturation2"); } }
		string m_basisValueSaturation2;
		public string BasisValueHue3 { get { return m_basisValueHue3; } set { m_basisValueHue3 = value; NotifyChanged("BasisValueHue3"); } }
		string m_basisValueHue3;
		public string BasisValueSaturation3 { get { return m_basisValueSaturation3; } set { m_basisValueSaturation3 = value; NotifyChanged("BasisValueSaturation3"); } }
		string m_basisValueSaturation3;
		public string BasisValueHue4 { get { return m_basisValueHue4; } set { m_basisValueHue4 = value; NotifyChanged("BasisValueHue4"); } }
		string m_basisValueHue4;
		public string BasisValueSaturation4 { get { return m_basisValueSaturation4; } set { m_basisValueSaturation4 = value; NotifyChanged("BasisValueSaturation4"); } }
		string m_basisValueSaturation4;
		public string BasisValueHue5 { get { return m_basisValueHue5; } set { m_basisValueHue5 = value; NotifyChanged("BasisValueHue5"); } }
		string m_basisValueHue5;
		public string BasisValueSaturation5 { get { return m_basisValueSaturation5; } set { m_basisValueSaturation5 = value; NotifyChanged("BasisValueSaturation5"); } }
		string m_basisValueSaturation5;
		public string BasisValueHue6 { get { return m_basisValueHue6; } set { m_basisValueHue6 = value; NotifyChanged("BasisValueHue6"); } }
		string m_basisValueHue6;
		public string BasisValueSaturation6 { get { return m_basisValueSaturation6; } set { m_basisValueSaturation6 = value; NotifyChanged("BasisValueSaturation6"); } }
		string m_basisValueSaturation6;
		public string BasisValueHue7 { get { return m_basisValueHue7; } set { m_basisValueHue7 = value; NotifyChanged("BasisValueHue7"); } }
		string m_basisValueHue7;
		public string BasisValueSaturation7 { get { return m_basisValueSaturation7; } set { m_basisValueSaturation7 = value; NotifyChanged("BasisValueSaturation7"); } }
		string m_basisValueSaturation7;
		public string BasisValueHue8 { get { return m_basisValueHue8; } set { m_basisValueHue8 = value; NotifyChanged("BasisValueHue8"); } }
		string m_basisValueHue8;
		public string BasisValueSaturation8 { get { return m_basisValueSaturation8; } set { m_basisValueSaturation8 = value; NotifyChanged("BasisValueSaturation8"); } }
		string m_basisValueSaturation8;
		public string BasisValueHue9 { get { return m_basisValueHue9; } set { m_basisValueHue9 = value; NotifyChanged("BasisValueHue9"); } }
		string m_basisValueHue9;
		public string BasisValueSaturation9 { get { return m_basisValueSaturation9; } set { m_basisValueSaturation9 = value; NotifyChanged("BasisValueSaturation9"); } }
		string m_basisValueSaturation9;
		public string BasisValueHue10 { get { return m_basisValueHue10; } set { m_basisValueHue10 = value; NotifyChanged("BasisValueHue10"); } }
		string m_basisValueHue10;
		public string BasisValueSaturation10 { get { return m_basisValueSaturation10; } set { m_basisValueSaturation10 = value; NotifyChanged("BasisValueSaturation10"); } }
		string m_basisValueSaturation10;
		public string BasisValueHue11 { get { return m_basisValueHue11; } set { m_basisValueHue11 = value; NotifyChanged("BasisValueHue11"); } }
		string m_basisValueHue11;
		public string BasisValueSaturation11 { get { return m_basisValueSaturation11; } set { m_basisValueSaturation11 = value; NotifyChanged("BasisValueSaturation11"); } }
		string m_basisValueSaturation11;
		public string BasisValueHue12 { get { return m_basisValueHue12; } set { m_basisValueHue12 = value; NotifyChanged("BasisValueHue12"); } }
		string m_basisValueHue12;
		public string BasisValueSaturation12 { get { return m_basisValueSaturation12; } set { m_basisValueSaturation12 = value; NotifyChanged("BasisValueSaturation12"); } }
		string m_basisValueSaturation12;
		public string BasisValueHue13 { get { return m_basisValueHue13; } set { m_basisValueHue13 = value; NotifyChanged("BasisValueHue13"); } }
		string m_basisValueHue13;
		public string BasisValueSaturation13 { get { return m_basisValueSaturation13; } set { m_basisValueSaturation13 = value; NotifyChanged("BasisValueSaturation13"); } }
		string m_basisValueSaturation13;
		public string BasisValueHue14 { get { return m_basisValueHue14; } set { m_basisValueHue14 = value; NotifyChanged("BasisValueHue14"); } }
		string m_basisValueHue14;
		public string BasisValueSaturation14 { get { return m_basisValueSaturation14; } set { m_basisValueSaturation14 = value; NotifyChanged("BasisValueSaturation14"); } }
		string m_basisValueSaturation14;
		public string BasisValueHue15 { get { return m_basisValueHue15; } set { m_basisValueHue15 = value; NotifyChanged("BasisValueHue15"); } }
		string m_basisValueHue15;
		public string BasisValueSaturation15 { get { return m_basisValueSaturation15; } set { m_basisValueSaturation15 = value; NotifyChanged("BasisValueSaturation15"); } }
		string m_basisValueSaturation15;
		public string BasisValueHue16 { get { return m_basisValueHue16; } set { m_basisValueHue16 = value; NotifyChanged("BasisValueHue16"); } }
		string m_basisValueHue16;
		public string BasisValueSaturation16 { get { return m_basisValueSaturation16; } set { m_basisValueSaturation16 = value; NotifyChanged("BasisValueSaturation16"); } }
		string m_basisValueSaturation16;
		public string BasisValueAdaptiveMatrix { get { return m_basisValueAdaptiveMatrix; } set { m_basisValueAdaptiveMatrix = value; NotifyChanged("BasisValueAdaptiveMatrix"); } }
		string m_basisValueAdaptiveMatrix;

		/// <summary>
		/// Walks the stack's IOverviewCtrl children. It hides the summary for cam_no if that
		/// summary is visible and records the position just after it, and it makes every other
		/// summary visible again. If the summary for cam_no was already hidden, new_idx stays -1
		/// and the detail control is not moved, so the code relies on the detail control already
		/// being placed in that case.
		/// </summary>
		void SetOverviewParameterControl(int cam_no)
		{
			int new_idx = -1;
			for (int idx = 0; idx < spOvw.Children.Count; idx++)
			{
				if (spOvw.Children[idx] is IOverviewCtrl item)
				{
					if(item.CameraNo == cam_no)
					{
						if (item.Visible)
						{
							item.Visible = false;
							new_idx = idx + 1;
						}
					}
					else
					{
						if (!item.Visible)
							item.Visible = true;
					}
				}
			}

			// Removing the detail control shifts every later child back by one. If the detail
			// control sat before the target position, the target is reduced by one to land in the
			// same spot. For example, with [cam1, detail, cam2, cam3] and cam3 selected, new_idx
			// starts at 4. The detail control is at index 1, which is below 4, so new_idx becomes
			// 3. After the removal the stack is [cam1, cam2, cam3], and inserting at 3 places the
			// detail control right after cam3.
			if(new_idx >= 0)
			{
				int idx = spOvw.Children.IndexOf(m_ctrl);
				if (idx >= 0)
				{
					if (idx < new_idx)
						new_idx--;
					spOvw.Children.RemoveAt(idx);
				}
				// The detail control is retargeted to the new camera before it is inserted, so it
				// shows that camera's values once it is back in the stack.
				m_ctrl.SetCameraNo(cam_no);
				spOvw.Children.Insert(new_idx, m_ctrl);
			}
		}
	}
}
