/*
 * Pushes this control's displayed matrix, hue and saturation texts into a shared panel whenever
 * its camera is the selected basis camera, and reports left-button releases through FireClicked
 * while keeping them from reaching parent elements. The BasisCameraNo dependency-property callback
 * caches the new basis number in m_basisCameraNo and asks SetBasisValue for a full copy.
 * SetBasisValue can also copy a single value picked by a property's GlobalIndex. A copy happens
 * only while m_panel is non-null and m_basisCameraNo equals m_cameraNo.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewMatrixControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewMatrixControl : UserControl, Telririx.Common.OverviewIF.IOverviewCtrl
	{
		/// <summary>
		/// InitializeComponent creates the named elements (Matrix, RG, Hue1 and the rest) whose
		/// Content SetBasisValue reads, so no copy can run before it.
		/// </summary>
		public MsuOverviewMatrixControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Both this field and m_basisCameraNo start at -1, so until either is assigned they
		/// compare equal and a non-null m_panel would receive this control's values.
		/// </summary>
		int m_cameraNo = -1;

		/// <summary>
		/// The new value is read back from the object instead of args.NewValue, and the cached copy
		/// stops a repeated value from starting another full copy. For example, if the basis moves
		/// from 3 to 5, a control whose m_cameraNo is 5 pushes all its values. A control whose
		/// m_cameraNo is 3 only updates its cache, because SetBasisValue finds the numbers unequal.
		/// </summary>
		static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewMatrixControl self = (MsuOverviewMatrixControl)obj;

			int value = (int)obj.GetValue(BasisCameraNoProperty);
			if (self.m_basisCameraNo != value) {
				self.m_basisCameraNo = value;
				// Called with no argument, so all 44 values are copied at once.
				self.SetBasisValue();
			}
		}
		/// <summary>
		/// Cached basis camera number that SetBasisValue compares against m_cameraNo.
		/// </summary>
		int m_basisCameraNo = -1;

		/// <summary>
		/// With gi null, all 44 values are copied. Otherwise only the value whose dependency
		/// property's GlobalIndex equals gi is copied, and a gi that matches none of them copies
		/// nothing. Each value is copied from the matching element's Content into the same-named
		/// BasisValue property of m_panel cast to MsuOverviewMatrixPanelControl. The string cast
		/// passes null Content through as null and throws InvalidCastException for non-string
		/// content.
		/// </summary>
		private void SetBasisValue(int? gi = null)
		{
			// Both conditions are checked once for every branch below, so a control that is not
			// the basis camera never writes to the panel, even for a single index.
			if (m_panel != null && m_basisCameraNo == m_cameraNo) {
				// Every branch below follows this pattern: it runs when a full copy is asked for
				// or when gi names this property, so the branches are independent and their order
				// does not matter.
				if (gi == null || gi == MatrixValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueMatrix = (string)Matrix.Content;
				if (gi == null || gi == PresetMatrixValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValuePresetMatrix = (string)PresetMatrix.Content;
				if (gi == null || gi == PresetMatrixTypeValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValuePresetMatrixType = (string)PresetMatrixType.Content;
				if (gi == null || gi == UserMatrixValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueUserMatrix = (string)UserMatrix.Content;
				if (gi == null || gi == RGValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueRG = (string)RG.Content;
				if (gi == null || gi == GBValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueGB = (string)GB.Content;
				if (gi == null || gi == BRValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueBR = (string)BR.Content;
				if (gi == null || gi == RBValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueRB = (string)RB.Content;
				if (gi == null || gi == GRValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueGR = (string)GR.Content;
				if (gi == null || gi == BGValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueBG = (string)BG.Content;
				if (gi == null || gi == MultiMatrixValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueMultiMatrix = (string)MultiMatrix.Content;
				if (gi == null || gi == Hue1ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue1 = (string)Hue1.Content;
				if (gi == null || gi == Saturation1ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation1 = (string)Saturation1.Content;
				if (gi == null || gi == Hue2ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue2 = (string)Hue2.Content;
				if (gi == null || gi == Saturation2ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation2 = (string)Saturation2.Content;
				if (gi == null || gi == Hue3ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue3 = (string)Hue3.Content;
				if (gi == null || gi == Saturation3ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation3 = (string)Saturation3.Content;
				if (gi == null || gi == Hue4ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue4 = (string)Hue4.Content;
				if (gi == null || gi == Saturation4ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation4 = (string)Saturation4.Content;
				if (gi == null || gi == Hue5ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue5 = (string)Hue5.Content;
				if (gi == null || gi == Saturation5ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation5 = (string)Saturation5.Content;
				if (gi == null || gi == Hue6ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue6 = (string)Hue6.Content;
				if (gi == null || gi == Saturation6ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation6 = (string)Saturation6.Content;
				if (gi == null || gi == Hue7ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue7 = (string)Hue7.Content;
				if (gi == null || gi == Saturation7ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation7 = (string)Saturation7.Content;
				if (gi == null || gi == Hue8ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue8 = (string)Hue8.Content;
				if (gi == null || gi == Saturation8ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation8 = (string)Saturation8.Content;
				if (gi == null || gi == Hue9ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue9 = (string)Hue9.Content;
				if (gi == null || gi == Saturation9ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation9 = (string)Saturation9.Content;
				if (gi == null || gi == Hue10ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue10 = (string)Hue10.Content;
				if (gi == null || gi == Saturation10ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation10 = (string)Saturation10.Content;
				if (gi == null || gi == Hue11ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue11 = (string)Hue11.Content;
				if (gi == null || gi == Saturation11ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation11 = (string)Saturation11.Content;
				if (gi == null || gi == Hue12ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue12 = (string)Hue12.Content;
				if (gi == null || gi == Saturation12ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation12 = (string)Saturation12.Content;
				if (gi == null || gi == Hue13ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue13 = (string)Hue13.Content;
				if (gi == null || gi == Saturation13ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation13 = (string)Saturation13.Content;
				if (gi == null || gi == Hue14ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue14 = (string)Hue14.Content;
				if (gi == null || gi == Saturation14ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation14 = (string)Saturation14.Content;
				if (gi == null || gi == Hue15ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue15 = (string)Hue15.Content;
				if (gi == null || gi == Saturation15ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation15 = (string)Saturation15.Content;
				if (gi == null || gi == Hue16ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueHue16 = (string)Hue16.Content;
				if (gi == null || gi == Saturation16ValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueSaturation16 = (string)Saturation16.Content;
				// AdaptiveMatrix is the last of the 44 values, after the eleven matrix and
				// cross-colour values and the sixteen hue/saturation pairs.
				if (gi == null || gi == AdaptiveMatrixValueProperty.GlobalIndex)
					((MsuOverviewMatrixPanelControl)m_panel).BasisValueAdaptiveMatrix = (string)AdaptiveMatrix.Content;
			}
		}

		/// <summary>
		/// FireClicked is raised on the tunneling preview of the button release, before any child
		/// or bubbling handler can see it.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// 親コンテナへのイベント伝播を抑止する（3D視点移動を抑止する）
			FireClicked();
			// Because this is set on the preview event, the bubbling MouseLeftButtonUp for the
			// same release reaches no ordinary handler, in this control or its ancestors. Only
			// handlers added with handledEventsToo still receive it.
			e.Handled = true;
		}
	}
}
