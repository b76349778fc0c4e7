/*
 * Shows a string in a text block and, when the text is wider than the bordered area minus its
 * padding, scrolls it from right to left across that area in an endless loop. The text property
 * copies each new value into the text block. The size-change handler then rebuilds or stops the
 * scrolling, so scrolling follows the measured width of the text.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

#endregion

namespace Telririx.Controls.MsuItem
{
    /// <summary>
    /// Interaction logic for MsuStringAnimationItemControl.xaml
    /// </summary>
    public partial class MsuStringAnimationItemControl : UserControl
    {
        /// <summary>
        /// Records whether scrolling was started, so text that fits again stops the storyboard only
        /// once.
        /// </summary>
        private bool animationIsActive = false;

        public MsuStringAnimationItemControl()
        {
            InitializeComponent();
        }

        private static void OnTextDataChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((MsuStringAnimationItemControl)obj).tbkText.Text = (string)obj.GetValue(MsuStringAnimationItemControl.TextDataProperty);
        }

        public static readonly DependencyProperty TextDataProperty = DependencyProperty.Register(
            "TextData", typeof(string), typeof(MsuStringAnimationItemControl),
            new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnTextDataChanged)));

        public string TextData
        {
            get { return (string)GetValue(TextDataProperty); }
            set { SetValue(TextDataProperty, value); }
        }

        /// <summary>
        /// Single reused storyboard; its one animation is cleared and replaced on each resize that
        /// overflows.
        /// </summary>
        Storyboard sbDiagAlarm = new Storyboard();
        private void tbkText_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Padding on both sides counts toward the needed width. For example, text 300 wide
            // with padding 5+5 in a border 280 wide gives 310 > 280, so scrolling starts.
            if(tbkText.ActualWidth+lblBorder.Padding.Left+lblBorder.Padding.Right > lblBorder.ActualWidth)
            {
                if (sbDiagAlarm.Children.Count > 0)
                {
                    sbDiagAlarm.Remove(tbkText);
                    sbDiagAlarm.Children.Clear();
                }

                DoubleAnimation da = new DoubleAnimation();
                da.From = lblBorder.ActualWidth;
                da.To = -tbkText.ActualWidth;
                // Speed is fixed at 100 units of text width per second. A 300-wide text takes 3
                // seconds per pass, from the border's right edge until it is fully past the left
                // edge.
                da.Duration = TimeSpan.FromSeconds(tbkText.ActualWidth/100);
                Storyboard.SetTargetName(da, tbkText.Name);
                Storyboard.SetTargetProperty(da, new PropertyPath(Canvas.LeftProperty));
                sbDiagAlarm.Children.Add(da);

                sbDiagAlarm.RepeatBehavior = RepeatBehavior.Forever;
                // Passing true makes the storyboard controllable, which the later Stop call on
                // tbkText relies on.
                sbDiagAlarm.Begin(tbkText, true);
                animationIsActive = true;
            }
            else if (animationIsActive)
            {
                sbDiagAlarm.Stop(tbkText);
                animationIsActive = false;
            }
        }

        public Brush TextColor
        {
            get { return tbkText.Foreground; }
            set { tbkText.Foreground = value; }
        }
    }
}
