/*
 * Draws a camera number as two seven-segment digits, with the tens in the left grid (segA to segG)
 * and the units in the right grid (seg1 to seg7). Changing CameraNo or CameraNoColor runs
 * SetCameraNo. It first sets every segment to the brushCameraNoSegOff resource and then paints the
 * lit segments of each digit with CameraNoColor. Numbers of zero or less blank the display only
 * when CameraNoClear is true and otherwise leave the last drawn segments in place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Telririx.Controls.MsuItem
{
	/// <summary>
	/// MsuCameraNoItemControl.xaml の相互作用ロジック
	/// </summary>
    public partial class MsuCameraNoItemControl : System.Windows.Controls.UserControl
	{
        /// <summary>
        /// Read only inside SetCameraNo; setting it triggers no redraw, so it takes effect at the
        /// next change of CameraNo or CameraNoColor.
        /// </summary>
        private bool m_cameraNoClear = false;

        /// <summary>
        /// The default -1 raises no callback at creation, so the segments start with the XAML off
        /// brush.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("CameraNo", typeof(Int32), typeof(MsuCameraNoItemControl),
                new FrameworkPropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        public int CameraNo
        {
            get { return (int)GetValue(CameraNoProperty); }
            set { SetValue(CameraNoProperty, value); }
        }

        /// <summary>
        /// Defaults to white; any Brush is accepted and used for the lit segments.
        /// </summary>
        public static readonly DependencyProperty CameraNoColorProperty =
            DependencyProperty.Register("CameraNoColor", typeof(System.Windows.Media.Brush), typeof(MsuCameraNoItemControl),
                new FrameworkPropertyMetadata(System.Windows.Media.Brushes.White, new PropertyChangedCallback(OnCameraNoColorChanged)));

        public System.Windows.Media.Brush CameraNoColor
        {
            get { return (System.Windows.Media.Brush)GetValue(CameraNoColorProperty); }
            set { SetValue(CameraNoColorProperty, value); }
        }

        /// <summary>
        /// A plain CLR property, not a dependency property, so it cannot be a binding target.
        /// </summary>
        public bool CameraNoClear 
        {
            get { return ( m_cameraNoClear ); }
            set { m_cameraNoClear = value; }
        }

        public MsuCameraNoItemControl()
		{
			this.InitializeComponent();
        }

        /// <summary>
        /// Called only when the value changes; setting the same number again does not redraw.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuCameraNoItemControl control = (MsuCameraNoItemControl)obj;
            int camno = (int)obj.GetValue(CameraNoProperty);

            control.SetCameraNo(camno);
        }

        /// <summary>
        /// Redraws with the current number so the lit segments pick up the new brush; for a number
        /// of zero or less nothing is lit, so nothing visibly changes unless CameraNoClear blanks
        /// the segments.
        /// </summary>
        private static void OnCameraNoColorChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuCameraNoItemControl control = (MsuCameraNoItemControl)obj;

            control.SetCameraNo(control.CameraNo);
        }

        /// <summary>
        /// Segment roles follow the XAML polygons: 1/A top, 2/B upper right, 3/C lower right, 4/D
        /// bottom, 5/E lower left, 6/F upper left, 7/G middle.
        /// </summary>
        private void SetCameraNo(int camno )
        {
            if (camno > 0)
            {
                Brush brushOn = this.CameraNoColor;
                // FindResource throws if the key is missing, and the cast throws if the resource
                // is not a SolidColorBrush. Assigning Fill replaces the XAML DynamicResource
                // reference with this brush object.
                Brush brushOff = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushCameraNoSegOff");

                // hundreds holds the tens digit: for 37, hundreds is 3 and units is 7.
                int hundreds = camno / 10;
                int units = camno % 10;

                // All segments are cleared first so that segments lit by the previous number do
                // not remain.
                seg1.Fill = brushOff;
                seg2.Fill = brushOff;
                seg3.Fill = brushOff;
                seg4.Fill = brushOff;
                seg5.Fill = brushOff;
                seg6.Fill = brushOff;
                seg7.Fill = brushOff;

                segA.Fill = brushOff;
                segB.Fill = brushOff;
                segC.Fill = brushOff;
                segD.Fill = brushOff;
                segE.Fill = brushOff;
                segF.Fill = brushOff;
                segG.Fill = brushOff;

                // units is always 0 to 9 here because camno is positive, so exactly one case
                // matches.
                switch (units)
                {
                    case 1:
                        seg2.Fill = brushOn;
                        seg3.Fill = brushOn;
                        break;
                    case 2:
                        seg1.Fill = brushOn;
                        seg2.Fill = brushOn;
                        seg4.Fill = brushOn;
                        seg5.Fill = brushOn;
                        seg7.Fill = brushOn;
                        break;
                    case 3:
                        seg1.Fill = brushOn;
                        seg2.Fill = brushOn;
                        seg3.Fill = brushOn;
                        seg4.Fill = brushOn;
                        seg7.Fill = brushOn;
                        break;
                    case 4:
                        seg2.Fill = brushOn;
                        seg3.Fill = brushOn;
                        seg6.Fill = brushOn;
                        seg7.Fill = brushOn;
                        break;
                    case 5:
                        seg1.Fill = brushOn;
                        seg3.Fill = brushOn;
                        seg4.Fill = brushOn;
                        seg6.Fill = brushOn;
                        seg7.Fill = brushOn;
                        break;
                    case 6:
                        seg1.Fill = brushOn;
                        seg3.Fill = brushOn;
                        seg4.Fill = brushOn;
                        seg5.Fill = brushOn;
                        seg6.Fill = brushOn;
                        seg7.Fill = brushOn;
                        break;
                    case 7:
                        seg1.Fill = brushOn;
                        seg2.Fill = brushOn;
                        seg3.Fill = brushOn;
                        break;
                    case 8:
                        seg1.Fill = brushOn;
                        seg2.Fill = brushOn;
                        seg3.Fill = brushOn;
                        seg4.Fill = brushOn;
                        seg5.Fill = brushOn;
                        seg6.Fill = brushOn;
                        seg7.Fill = brushOn;
                        break;
                    case 9:
                        seg1.Fill = brushOn;
                        seg2.Fill = brushOn;
                        seg3.Fill = brushOn;
                        seg4.Fill = brushOn;
                        seg6.Fill = brushOn;
                        seg7.Fill = brushOn;
                        break;
                    // Zero lights every outer segment but not the middle one (seg7).
                    case 0:
                        seg1.Fill = brushOn;
                        seg2.Fill = brushOn;
                        seg3.Fill = brushOn;
                        seg4.Fill = brushOn;
                        seg5.Fill = brushOn;
                        seg6.Fill = brushOn;
                        break;
                }

                // There is no case 0, so single-digit numbers such as 7 show no leading zero.
                // Above 99, hundreds is 10 or more, matches nothing and leaves the left digit
                // dark, so 123 shows only the 3.
                switch (hundreds)
                {
                    case 1:
                        segB.Fill = brushOn;
                        segC.Fill = brushOn;
                        break;
                    case 2:
                        segA.Fill = brushOn;
                        segB.Fill = brushOn;
                        segD.Fill = brushOn;
                        segE.Fill = brushOn;
                        segG.Fill = brushOn;
                        break;
                    case 3:
                        segA.Fill = brushOn;
                        segB.Fill = brushOn;
                        segC.Fill = brushOn;
                        segD.Fill = brushOn;
                        segG.Fill = brushOn;
                        break;
                    case 4:
                        segB.Fill = brushOn;
                        segC.Fill = brushOn;
                        segF.Fill = brushOn;
                        segG.Fill = brushOn;
                        break;
                    case 5:
                        segA.Fill = brushOn;
                        segC.Fill = brushOn;
                        segD.Fill = brushOn;
                        segF.Fill = brushOn;
                        segG.Fill = brushOn;
                        break;
                    case 6:
                        segA.Fill = brushOn;
                        segC.Fill = brushOn;
                        segD.Fill = brushOn;
                        segE.Fill = brushOn;
                        segF.Fill = brushOn;
                        segG.Fill = brushOn;
                        break;
                    case 7:
                        segA.Fill = brushOn;
                        segB.Fill = brushOn;
                        segC.Fill = brushOn;
                        break;
                    case 8:
                        segA.Fill = brushOn;
                        segB.Fill = brushOn;
                        segC.Fill = brushOn;
                        segD.Fill = brushOn;
                        segE.Fill = brushOn;
                        segF.Fill = brushOn;
                        segG.Fill = brushOn;
                        break;
                    case 9:
                        segA.Fill = brushOn;
                        segB.Fill = brushOn;
                        segC.Fill = brushOn;
                        segD.Fill = brushOn;
                        segF.Fill = brushOn;
                        segG.Fill = brushOn;
                        break;
                }
            }
            else
            {
                // Without CameraNoClear, a zero or negative number leaves whatever digits were
                // drawn before.
                if( this.CameraNoClear )
                {
                    Brush brushOff = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushCameraNoSegOff");

                    seg1.Fill = brushOff;
                    seg2.Fill = brushOff;
                    seg3.Fill = brushOff;
                    seg4.Fill = brushOff;
                    seg5.Fill = brushOff;
                    seg6.Fill = brushOff;
                    seg7.Fill = brushOff;

                    segA.Fill = brushOff;
                    segB.Fill = brushOff;
                    segC.Fill = brushOff;
                    segD.Fill = brushOff;
                    segE.Fill = brushOff;
                    segF.Fill = brushOff;
                    segG.Fill = brushOff;
                }
            }
        }
	}
}
