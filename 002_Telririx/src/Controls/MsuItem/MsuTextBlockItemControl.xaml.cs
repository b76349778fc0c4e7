/*
 * Shows a string in tbkText and lets callers set its colour. The string is kept in a registered
 * dependency property so it can be set by binding, and its change callback copies each new value
 * into tbkText.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Telririx.Controls.MsuItem {
    /// <summary>
    /// Interaction logic for MsuTextBlockItemControl.xaml
    /// </summary>
    public partial class MsuTextBlockItemControl : UserControl {

        /// <summary>
        /// The callback runs only on a change, so the default empty string is not copied into
        /// tbkText before a value is first set.
        /// </summary>
        public static readonly DependencyProperty TextDataProperty =
            DependencyProperty.Register(
                "TextData",
                typeof( string ),
                typeof( MsuTextBlockItemControl ),
                new FrameworkPropertyMetadata(
                    string.Empty,
                    OnTextDataChanged ) );

        public string TextData {
            get {
                return (string)GetValue( TextDataProperty );
            }
            set {
                SetValue( TextDataProperty, value );
            }
        }

        /// <summary>
        /// This is a plain property rather than a dependency property, so it cannot be a binding
        /// target; it works directly on tbkText's Foreground.
        /// </summary>
        public Brush TextColor {
            get {
                return this.tbkText.Foreground;
            }
            set {
                this.tbkText.Foreground = value;
            }
        }

        public MsuTextBlockItemControl() {
            InitializeComponent();
        }

        private static void OnTextDataChanged( DependencyObject obj, DependencyPropertyChangedEventArgs args ) {
            ( (MsuTextBlockItemControl)obj ).tbkText.Text = (string)obj.GetValue( TextDataProperty );
        }
    }
}
