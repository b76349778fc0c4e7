/*
 * Extends the WPF Expander and TextBox with dependency properties that styles, templates and
 * bindings can use. The expander also raises one routed event on both expand and collapse.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Common.MsuResources
{
    public class CustomExpander : Expander
    {
        /// <summary>
        /// Defaults to Visible, so the header button shows unless a style or binding hides it.
        /// </summary>
        public static readonly DependencyProperty HeaderButtonVisibilityProperty =
            DependencyProperty.Register("HeaderButtonVisibility", typeof(Visibility), typeof(CustomExpander), new FrameworkPropertyMetadata(Visibility.Visible));
        public Visibility HeaderButtonVisibility
        {
            get { return (Visibility)GetValue(HeaderButtonVisibilityProperty); }
            set { SetValue(HeaderButtonVisibilityProperty, value); }
        }


        /// <summary>
        /// Defaults to Transparent, so no highlight is drawn until a brush is set.
        /// </summary>
        public static readonly DependencyProperty HighLightBrushProperty =
DependencyProperty.Register("HighLightBrush", typeof(System.Windows.Media.Brush), typeof(CustomExpander), new FrameworkPropertyMetadata(System.Windows.Media.Brushes.Transparent));
        public System.Windows.Media.Brush HighLightBrush
        {
            get { return (System.Windows.Media.Brush)GetValue(HighLightBrushProperty); }
            set { SetValue(HighLightBrushProperty, value); }
        }

        /// <summary>
        /// Also defaults to Transparent, so no shadow is drawn until a brush is set.
        /// </summary>
        public static readonly DependencyProperty ShadowBrushProperty =
DependencyProperty.Register("ShadowBrush", typeof(System.Windows.Media.Brush), typeof(CustomExpander), new FrameworkPropertyMetadata(System.Windows.Media.Brushes.Transparent));
        public System.Windows.Media.Brush ShadowBrush
        {
            get { return (System.Windows.Media.Brush)GetValue(ShadowBrushProperty); }
            set { SetValue(ShadowBrushProperty, value); }
        }

        /// <summary>
        /// Defaults to true, so highlight and shadow are shown unless this is turned off.
        /// </summary>
        public static readonly DependencyProperty HighLightShadowIsVisibleProperty =
DependencyProperty.Register("HighLightShadowIsVisible", typeof(bool), typeof(CustomExpander), new FrameworkPropertyMetadata(true));
        public bool HighLightShadowIsVisible
        {
            get { return (bool)GetValue(HighLightShadowIsVisibleProperty); }
            set { SetValue(HighLightShadowIsVisibleProperty, value); }
        }

        /// <summary>開閉した時に通知する</summary>
        public static readonly RoutedEvent IsExpandedChangedEvent =
            EventManager.RegisterRoutedEvent("IsExpandedChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(CustomExpander));
        /// <summary>
        /// Routing is Direct, so only handlers attached to this expander receive the event. It does
        /// not bubble to parents.
        /// </summary>
        public event RoutedEventHandler IsExpandedChanged
        {
            add { AddHandler(IsExpandedChangedEvent, value); }
            remove { RemoveHandler(IsExpandedChangedEvent, value); }
        }

        /// <summary>
        /// The base call runs first, so the standard Expanded event fires before IsExpandedChanged.
        /// Because one event serves both directions, handlers read IsExpanded to tell which way it
        /// changed.
        /// </summary>
        protected override void OnExpanded()
        {
            base.OnExpanded();
            RaiseEvent(new RoutedEventArgs(IsExpandedChangedEvent, this));
        }

        /// <summary>
        /// Raises the same event as OnExpanded, after the base Collapsed event.
        /// </summary>
        protected override void OnCollapsed()
        {
            base.OnCollapsed();
            RaiseEvent(new RoutedEventArgs(IsExpandedChangedEvent, this));
        }

        /// <summary>
        /// Normal is 0, and the other members take 1 and 2 by implicit numbering.
        /// </summary>
        public enum ExpanderMode
        {
            Normal = 0,
            Overview,
            Diagnosis,
        }
        /// <summary>
        /// Defaults to Normal.
        /// </summary>
        public static readonly DependencyProperty ExpanderUseModeProperty =
DependencyProperty.Register("ExpanderUseMode", typeof(ExpanderMode), typeof(CustomExpander), new FrameworkPropertyMetadata(ExpanderMode.Normal));
        public ExpanderMode ExpanderUseMode
        {
            get { return (ExpanderMode)GetValue(ExpanderUseModeProperty); }
            set { SetValue(ExpanderUseModeProperty, value); }
        }
    }


    public class CustomTextBox : TextBox
    {
        /// <summary>
        /// Defaults to false and only holds a flag for styles or bindings to read.
        /// </summary>
        public static readonly DependencyProperty IsBasisProperty =
            DependencyProperty.Register("IsBasis", typeof(bool), typeof(CustomTextBox), new FrameworkPropertyMetadata(false));

        public bool IsBasis
        {
            get { return (bool)GetValue(IsBasisProperty); }
            set { SetValue(IsBasisProperty, value); }
        }
    }
}
