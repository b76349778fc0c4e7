/*
 * Defines a Button subclass that adds five dependency properties, so a style or template can bind
 * to them and users can set them in XAML or code. Each CLR property only wraps GetValue and
 * SetValue, because XAML, bindings and styles set the value through the dependency property system
 * and skip the wrapper, so logic added to a setter would not always run. No callbacks or
 * validation are registered, so any value is stored as given.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Telririx.Common.MsuResources
 {
	/// <summary>
	/// A button whose highlight, line and check-mark can be customized.
	/// </summary>
	public class CustomButton : Button
	 {
		#region Custom Button Dependency Properties
		//this is a dependency property i created to give my users the ability to customize how my control is displayed
		//in this case we need a user to be able to change the color that appears when they mouse over our control
		public static readonly DependencyProperty HighlightBrushProperty = DependencyProperty.Register("HighlightBrush", typeof(Brush), typeof(CustomButton), new FrameworkPropertyMetadata(Brushes.Transparent));
		//this returns the data associated with our dependency property, we need it to be read by our local controls
		//also, by placing this "new" dependency property in a property here we can expose it to users of our control so they can customize it
		public Brush HighlightBrush
		 {
			get
			 {
				// The cast holds because Register fixes the type to Brush, and a null value casts
				// to a null Brush.
				return (Brush)(GetValue(HighlightBrushProperty));
			 }
			set
			 {
				SetValue(HighlightBrushProperty, value);
			 }
		 }

		/// <summary>
		/// With a transparent default the line draws nothing until a brush is set, even though
		/// LineVisibility starts as Visible.
		/// </summary>
		public static readonly DependencyProperty LineBrushProperty = DependencyProperty.Register("LineBrush", typeof(Brush), typeof(CustomButton), new FrameworkPropertyMetadata(Brushes.Transparent));
		public Brush LineBrush
		 {
			get
			 {
				return (Brush)(GetValue(LineBrushProperty));
			 }
			set
			 {
				SetValue(LineBrushProperty, value);
			 }
		 }

		public static readonly DependencyProperty LineVisibilityProperty = DependencyProperty.Register("LineVisibility", typeof(Visibility), typeof(CustomButton), new FrameworkPropertyMetadata(Visibility.Visible));
		public Visibility LineVisibility
		 {
			get
			 {
				return (Visibility)(GetValue(LineVisibilityProperty));
			 }
			set
			 {
				SetValue(LineVisibilityProperty, value);
			 }
		 }

		/// <summary>
		/// The default is written 1.0 and not 1 because it must match the registered double type,
		/// and an int default would make Register throw.
		/// </summary>
		public static readonly DependencyProperty ShapeStrokeThicknessProperty = DependencyProperty.Register("ShapeStrokeThickness", typeof(double), typeof(CustomButton), 
			new FrameworkPropertyMetadata(1.0));
		public double ShapeStrokeThickness
		 {
			get
			 {
				return (double)(GetValue(ShapeStrokeThicknessProperty));
			 }
			set
			 {
				SetValue(ShapeStrokeThicknessProperty, value);
			 }
		 }

		/// <summary>
		/// False by default, so the check mark stays hidden until it is turned on.
		/// </summary>
		public static readonly DependencyProperty CheckmarkIsVisibleProperty = DependencyProperty.Register("CheckmarkIsVisible", typeof(bool), typeof(CustomButton), 
			new FrameworkPropertyMetadata(false));
		
		/// <summary>
		/// Gets and sets whether the check-mark is visible.
		/// </summary>
		public bool CheckmarkIsVisible
		 {
			get
			 {
				return (bool)(GetValue(CheckmarkIsVisibleProperty));
			 }
			set
			 {
				SetValue(CheckmarkIsVisibleProperty, value);
			 }
		 }

		/// <summary>
		/// Nested inside the class, so callers write CustomButton.CheckMarkColor.Green.
		/// </summary>
		public enum CheckMarkColor { Blue, Green, Orange, Red, Yellow }

		/// <summary>
		/// Blue is the default and also the enum's first member, with value 0.
		/// </summary>
		public static readonly DependencyProperty CheckmarkColorDataProperty = DependencyProperty.Register("CheckmarkColorData", typeof(CheckMarkColor), typeof(CustomButton), 
			new FrameworkPropertyMetadata(CheckMarkColor.Blue));
		/// <summary>
		/// Gets and sets the color of the check-mark.
		/// </summary>
		public CheckMarkColor CheckmarkColorData
		 {
			get
			 {
				return (CheckMarkColor)(GetValue(CheckmarkColorDataProperty));
			 }
			set
			 {
				SetValue(CheckmarkColorDataProperty, value);
			 }
		 }

		#endregion
	 }

 }
