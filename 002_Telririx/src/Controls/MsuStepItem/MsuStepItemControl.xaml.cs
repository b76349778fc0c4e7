/*
 * Makes a WPF pulldown selector: a labelled toggle button that opens a menu built from a StepData
 * array and reports the chosen byte value through ChangeStep. Before each opening, the CheckItem
 * event can return flags for each value that hide, disable, recolour or check that entry. The
 * Enable and Caution dependency properties set the button and label colours. LabelAlignment,
 * SpinboxWidth and SpinboxHeight lay the label out around the pulldown border. A separate
 * right-click menu offers Clear, Clear Panel and Copy Panel, each shown and executable only while
 * its event has a subscriber.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Common;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuStepItem
{
    /// <summary>
    /// MsuStepItemControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuStepItemControl : UserControl
    {
        #region 
   		/// <summary>
   		/// Static commands shared by every instance; each instance's Executed and CanExecute
   		/// handlers below forward them to that instance's own subscribers.
   		/// </summary>
   		public static RoutedCommand ClearCommand = new RoutedCommand();

		public static RoutedCommand ClearPanelCommand = new RoutedCommand();

		public static RoutedCommand CopyPanelCommand = new RoutedCommand(); 
        #endregion

        #region 定数
        /// <summary>
        /// Default layout: label to the left of a 100 by 26 pulldown; the size setters below
        /// reapply the alignment, so margins follow these values.
        /// </summary>
        private Alignment m_lblAlign = Alignment.Left;
        private double m_spinboxwidht = 100.0;
        private double m_spinboxheight = 26.0;
        #endregion

        #region 変数
        #endregion

        #region プロパティ
        /// <summary>
        /// Defaults to false, so a new control starts disabled and greyed; the constructor applies
        /// this default explicitly because the change callback does not run for a default value.
        /// </summary>
        public static readonly DependencyProperty EnableProperty = 
                    DependencyProperty.Register("Enable", typeof(bool), typeof(MsuStepItemControl),
                    new FrameworkPropertyMetadata(false, OnEnableChanged));
        public bool Enable
        {
            get { return (bool)GetValue(EnableProperty); }
            set { SetValue(EnableProperty, value); }
        }
        /// <summary>
        /// Enableフラグ変更時の動作を実装する
        /// </summary>
        /// <param name="obj">変更を通知したオブジェクト</param>
        /// <param name="args">イベント情報（新旧どちらの値も取得できる）</param>
        private static void OnEnableChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuStepItemControl msuStepItem = (MsuStepItemControl)obj;
            msuStepItem.EnableControl((bool)obj.GetValue(EnableProperty));
        }
        /// <summary>
        /// Enableプロパティにより入力可能状態に設定された時の処理を行います。
        /// </summary>
        /// <param name="onoff">制御パラメータ</param>
        private void EnableControl(bool onoff)
        {
            // 有効無効を設定
            this.tglPulldown.IsEnabled = onoff;

            // 文字色を処理
            if (onoff == true)
            {
                // When enabled, a Caution flag still shows the button text in the same grey used
                // for the disabled state.
                if (this.Caution == true)
                {
                    tglPulldown.Foreground = new SolidColorBrush(Color.FromRgb(104, 104, 104));
                }
                else
                {
                    tglPulldown.Foreground = (Brush)System.Windows.Application.Current.FindResource("brushForeground");
                }
                labelName.Foreground = (Brush)System.Windows.Application.Current.FindResource("brushForeground");
            }
            else
            {
                tglPulldown.Foreground = new SolidColorBrush(Color.FromRgb(104, 104, 104));
                labelName.Foreground = new SolidColorBrush(Color.FromRgb(104, 104, 104));
                // Disabling closes both the step menu and the right-click menu so the user cannot
                // pick from an open menu after the control is turned off.
                if (m_menu != null && m_menu.IsOpen == true) m_menu.IsOpen = false;
                cmValue.IsOpen = false;
            }
        }
        public static readonly DependencyProperty CautionProperty = 
                    DependencyProperty.Register("Caution", typeof(bool), typeof(MsuStepItemControl),
                    new FrameworkPropertyMetadata(false, OnCautionChanged));
        public bool Caution
        {
            get { return (bool)GetValue(CautionProperty); }
            set { SetValue(CautionProperty, value); }
        }
        /// <summary>
        /// Only the button text colour depends on Caution; the label colour is left to
        /// EnableControl.
        /// </summary>
        private static void OnCautionChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuStepItemControl msuStepItem = (MsuStepItemControl)obj;
            msuStepItem.CautionControl((bool)obj.GetValue(MsuStepItemControl.CautionProperty));
        }
        /// <summary>
        /// Cautionプロパティにより入力可能状態に設定された時の処理を行います。
        /// </summary>
        /// <param name="onoff">制御パラメータ</param>
        private void CautionControl(bool onoff)
        {
            // 有効な場合
            if (this.Enable)
            {
                // Cautionの時
                if (onoff == true)
                {
                    tglPulldown.Foreground = new SolidColorBrush(Color.FromRgb(104, 104, 104));
                }
                else
                {
                    tglPulldown.Foreground = (Brush)System.Windows.Application.Current.FindResource("brushForeground");
                }
            }
        }

        /// <summary>
        /// Not a dependency property; the setter directly shows a 1-pixel border around the
        /// pulldown when true and removes it when false.
        /// </summary>
        private bool m_basis = false;
        public bool IsBasis
        {
            get
            {
                return m_basis;
            }
            set
            {
                m_basis = value;
                if (m_basis) { bdrPulldown.BorderThickness = new Thickness(1.0); }
                else { bdrPulldown.BorderThickness = new Thickness(0.0); }
            }
        }
        public Label LabelControl { get { return this.labelName; } }
        public object LabelContent
        {
            get { return this.labelName.Content; }
            set { this.labelName.Content = value; }
        }

        public static readonly DependencyProperty ButtonContentProperty = 
                 DependencyProperty.Register("ButtonContent", typeof(object), typeof(MsuStepItemControl),
                                    new FrameworkPropertyMetadata(null, OnButtonContentChanged));
        public object ButtonContent
        {
            get { return GetValue(ButtonContentProperty); }
            set { SetValue(ButtonContentProperty, value); }
        }

		// プロパティを介してコントロールの値を更新する場合は、Dependency Property のメタ データの PropertyChangedCallback を使用します。
		// データをコントロールに同期的に反映しない場合は、代わりに CoerceValueCallback を使用してください。
		private static void OnButtonContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			MsuStepItemControl obj = (MsuStepItemControl)d;
			// Mirrors the value onto the toggle button so bindings on ButtonContent update the
			// visible caption.
			obj.tglPulldown.Content = d.GetValue(ButtonContentProperty);
		}

		public static readonly DependencyProperty StepDataArrayProperty = 
					DependencyProperty.Register("StepDataArray", typeof(StepData[]), typeof(MsuStepItemControl),
                        new FrameworkPropertyMetadata(null, OnStepDataArrayChanged));

		public StepData[] StepDataArray
		{
			get { return (StepData[])GetValue(StepDataArrayProperty); }
			set { SetValue(StepDataArrayProperty, value); }
		}

		// プロパティを介してコントロールの値を更新する場合は、Dependency Property のメタ データの PropertyChangedCallback を使用します。
		// データをコントロールに同期的に反映しない場合は、代わりに CoerceValueCallback を使用してください。
		private static void OnStepDataArrayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			MsuStepItemControl obj = (MsuStepItemControl)d;
			// Dropping the built menu forces the next press to rebuild the items from the new
			// array, so stale entries never appear.
			obj.m_step_data = (StepData[])d.GetValue(StepDataArrayProperty);
			obj.m_menu = null;
		}


		/// <summary>
		/// Write-only. Top reserves space equal to SpinboxHeight under the label and left-aligns
		/// the pulldown. Left reserves SpinboxWidth to the label's right and right-aligns the
		/// pulldown, e.g. width 120 gives a right margin of 120. Other values are stored but change
		/// no layout.
		/// </summary>
		public Alignment LabelAlignment
        {
            set
            {
                m_lblAlign = value;
                switch (this.m_lblAlign)
                {
                    case Alignment.Top: //Top
                        labelName.Margin = new Thickness(0.0, 0.0, 0.0, this.SpinboxHeight);
                        labelName.Padding = new Thickness(0.0, 0.0, 0.0, 2.0);
                        labelName.VerticalContentAlignment = VerticalAlignment.Bottom;
                        labelName.HorizontalContentAlignment = HorizontalAlignment.Left; ;
                        this.bdrPulldown.HorizontalAlignment = HorizontalAlignment.Left;
                        break;
                    case Alignment.Left: //Left
                        labelName.Margin = new Thickness(0.0, 0.0, this.SpinboxWidth, 0.0);
                        labelName.Padding = new Thickness(0.0, 0.0, 4.0, 0.0);
                        labelName.VerticalContentAlignment = VerticalAlignment.Center;
                        labelName.HorizontalContentAlignment = HorizontalAlignment.Right; ;
                        this.bdrPulldown.HorizontalAlignment = HorizontalAlignment.Right;
                        break;
                    default:
                        break;
                }
            }
        }

        public Visibility LabelVisibility
        {
            set
            {
                this.labelName.Visibility = value;
            }
        }

        public double SpinboxWidth
        {
            get { return m_spinboxwidht; }
            set
            {
                // Reapplying the alignment keeps the label margin equal to the new width; menu
                // item minimum widths use the width in effect when the menu is first built.
                m_spinboxwidht = value;
                this.bdrPulldown.Width = m_spinboxwidht;
                this.LabelAlignment = m_lblAlign;
            }
        }
        public double SpinboxHeight
        {
            get { return m_spinboxheight; }
            set
            {
                m_spinboxheight = value;
                this.bdrPulldown.Height = m_spinboxheight;
                this.LabelAlignment = m_lblAlign;
            }
        }

        /// <summary>
        /// Read on every opening and applied to the menu as a uniform scale, so changes take effect
        /// on the next press; the default is 1.0.
        /// </summary>
        public static readonly DependencyProperty MenuZoomScaleProperty = 
            DependencyProperty.Register("MenuZoomScale", typeof(double), typeof(MsuStepItemControl), 
                new PropertyMetadata(1.0));
        public double MenuZoomScale
        {
            get { return (double)GetValue(MenuZoomScaleProperty); }
            set { SetValue(MenuZoomScaleProperty, value); }
        }

        #endregion

        #region イベント
        /// <summary>
        /// Raised with the value attached to the clicked step menu item.
        /// </summary>
        public delegate void ChangeStepEventHandler(MsuStepItemControl sender, byte value);
        public event ChangeStepEventHandler ChangeStep;
        protected void FireChangeStepEvent(byte value)
        {
            if (ChangeStep != null)
            {
                ChangeStep(this, value);
            }
        }
        /// <summary>
        /// Subscribers return a bit set for the given value. 0x01 visible, 0x02 enabled, 0x04 grey
        /// text, 0x08 highlight text, 0x10 checked. Grey wins over highlight. For example, 0x13
        /// gives a visible, enabled, checked item in the normal colour.
        /// </summary>
        public delegate byte CheckItemEventHandler(MsuStepItemControl sender, byte value);
        public event CheckItemEventHandler CheckItem;
        protected byte FireCheckItemEvent(byte value)
        {
            // Without a subscriber the result means visible and enabled only.
            byte flag = 0x01 | 0x02;
            if (CheckItem != null) flag = CheckItem(this, value);
            return flag;
        }

        public Brush HighlightFgColor
        {
            get
            {
                return m_brHighlightFgColor;
            }
            set
            {
                m_brHighlightFgColor = value;
            }
        }

        /// <summary>
        /// Null by default, in which case items whose flags set neither colour bit keep whatever
        /// foreground they already have.
        /// </summary>
        public Brush NormalFgColor
        {
            get
            {
                return m_brNormalFgColor;
            }
            set
            {
                m_brNormalFgColor = value;
            }
        }

        public Brush GrayedFgColor
        {
            get
            {
                return m_brGrayedFgColor;
            }
            set
            {
                m_brGrayedFgColor = value;
            }
        }

        public delegate void ClearEventHandler();
        /// <summary>
        /// Custom accessors refresh the right-click menu on every subscribe or unsubscribe, so item
        /// visibility always matches whether a handler exists.
        /// </summary>
        public event ClearEventHandler Clear
        {
            add
            {
                m_clear += value;
                SetMenuItem();
            }
            remove
            {
                m_clear -= value;
                SetMenuItem();
            }
        }
        private event ClearEventHandler m_clear;
        private void FireClearEvent()
        {
            if (m_clear != null)
            {
                m_clear();
            }
        }
        public delegate void ClearPanelEventHandler();
        public event ClearPanelEventHandler ClearPanel
		{
			add
			{
				m_clear_panel += value;
				SetMenuItem();
			}
			remove
			{
				m_clear_panel -= value;
				SetMenuItem();
			}
		}
		private event ClearPanelEventHandler m_clear_panel;
        private void FireClearPanelEvent()
        {
            if (m_clear_panel != null)
            {
				m_clear_panel();
            }
        }
        public delegate void CopyPanelEventHandler();
        public event CopyPanelEventHandler CopyPanel
		{
			add
			{
				m_copy_panel += value;
				SetMenuItem();
			}
			remove
			{
				m_copy_panel -= value;
				SetMenuItem();
			}
		}
		private event CopyPanelEventHandler m_copy_panel;
		private void FireCopyPanelEvent()
        {
            if (m_copy_panel != null)
            {
				m_copy_panel();
            }
        }

		/// <summary>
		/// Each item shows only while its event has a handler. The separator needs Copy Panel plus
		/// at least one of the two Clear handlers.
		/// </summary>
		private void SetMenuItem()
        {
			if (m_clear == null)
            {
				this.miValue_Clear.Visibility = Visibility.Collapsed;
			}
            else
            {
				this.miValue_Clear.Visibility = Visibility.Visible;
            }
			if (m_clear_panel == null)
            {
				this.miValue_ClearPanel.Visibility = Visibility.Collapsed;
			}
            else
            {
				this.miValue_ClearPanel.Visibility = Visibility.Visible;
            }

			if ((m_clear == null && m_clear_panel == null) || m_copy_panel == null)
            {
				this.miValue_Separator.Visibility = Visibility.Collapsed;
			}
			else
            {
				this.miValue_Separator.Visibility = Visibility.Visible;
			}

			if (m_copy_panel == null)
            {
				this.miValue_CopyPanel.Visibility = Visibility.Collapsed;
			}
			else
            {
				this.miValue_CopyPanel.Visibility = Visibility.Visible;
			}

			// With no handlers at all, the whole right-click menu is detached and kept in
			// m_cmValue so it can be reattached once a handler is added.
			if (m_clear == null && m_clear_panel == null && m_copy_panel == null)
            {
                // Captures the menu only the first time, normally from the constructor call, so
                // later detaches do not overwrite it with null.
                if (m_cmValue == null) m_cmValue = tglPulldown.ContextMenu;
                tglPulldown.ContextMenu = null;
			}
			else
            {
                if (tglPulldown.ContextMenu == null) tglPulldown.ContextMenu = m_cmValue;
			}
        } 
        #endregion

        #region コンストラクタ/デストラクタ
        /// <summary>
        /// InitializeComponent must run first because EnableControl and SetMenuItem touch the named
        /// child controls.
        /// </summary>
        public MsuStepItemControl()
        {
            this.InitializeComponent();
            this.EnableControl((bool)this.GetValue(MsuStepItemControl.EnableProperty));
			// Starts with no handlers, so this hides all three items and detaches the right-click
			// menu until a subscriber appears.
			this.SetMenuItem();
		}
        #endregion

        #region メソッド
        /// <summary>
        /// Built lazily on the first press and reused; reset to null whenever StepDataArray
        /// changes.
        /// </summary>
        private ContextMenu m_menu = null;
        private StepData[] m_step_data;
        Brush m_brNormalFgColor = null;
        /// <summary>
        /// Looked up in the application resources when the field is initialised, so the resource
        /// must exist before any instance is constructed.
        /// </summary>
        private Brush m_brHighlightFgColor = (Brush)System.Windows.Application.Current.FindResource("brushForeground");
        private Brush m_brGrayedFgColor = Brushes.DarkGray;
        private ContextMenu m_cmValue;

        /// <summary>
        /// Handles the press itself, so the toggle button never flips its own state. A press while
        /// the menu is open closes it, and a press while closed builds the menu if needed, applies
        /// CheckItem flags and opens it.
        /// </summary>
        private void tglPulldown_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.IsEnabled == true && e.LeftButton == MouseButtonState.Pressed)
            {
                if (m_menu != null)
                {
                    // A checked toggle means the menu is open, so this press closes it instead of
                    // reopening it.
                    if (this.tglPulldown.IsChecked.HasValue)
                    {
                        if (this.tglPulldown.IsChecked.Value == true)
                        {
                            this.tglPulldown.IsChecked = false;
                            this.m_menu.IsOpen = false;
                            e.Handled = true;
                            return;
                        }
                    }
                }

                if (m_menu == null)
                {
                    // With no step data no menu is built, and the press continues without opening
                    // anything.
                    if (m_step_data == null)
                    {
                    }
                    else
                    {
                        m_menu = new ContextMenu();
                        m_menu.Closed += ContextMenu_Closed;

                        foreach (StepData d in m_step_data)
                        {
                            MenuItem item = new MenuItem();
                            item.Header = d.m_label;
                            item.Click += Click_ChangeStepMenu;
                            // The value travels on CommandParameter and is read back both for
                            // CheckItem and for ChangeStep when the item is clicked.
                            item.CommandParameter = d.m_value;
							item.FontFamily = new FontFamily("Arial");
							// Uses the current SpinboxWidth so each entry is at least as wide as
							// the pulldown; later width changes do not resize existing items.
							item.MinWidth = SpinboxWidth;
                            m_menu.Items.Add(item);
                        }
                        // Anchored below the pulldown border rather than at the mouse position.
                        m_menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                        m_menu.PlacementTarget = bdrPulldown;
                    }
                }

                if (m_menu != null)
                {
					// チェックを処理
					if (CheckItem != null)
					{
						foreach (MenuItem d in m_menu.Items)
						{
							if (d != null)
							{
								// The unboxing cast requires each stored value to be a byte; the
								// click handler converts instead of unboxing.
								byte bValue = (byte)d.CommandParameter;

								byte bControl = FireCheckItemEvent(bValue);

								if ((bControl & 0x01) != 0)
								{
									d.Visibility = Visibility.Visible;
								}
								else
								{
									d.Visibility = Visibility.Collapsed;
								}

								if ((bControl & 0x02) != 0)
								{
									d.IsEnabled = true;
								}
								else
								{
									d.IsEnabled = false;
								}

								if ((bControl & 0x04) != 0)
								{
									d.Foreground = this.GrayedFgColor;
								}
								else if ((bControl & 0x08) != 0)
								{
									d.Foreground = this.HighlightFgColor;
								}
								else if (this.NormalFgColor != null)
								{
									d.Foreground = this.NormalFgColor;
								}

								if ((bControl & 0x10) != 0)
								{
									d.IsChecked = true;
								}
								else
								{
									d.IsChecked = false;
								}
							}
						}
					}

                    // A new scale transform is applied on every opening so the current
                    // MenuZoomScale is used.
                    m_menu.LayoutTransform = new ScaleTransform(this.MenuZoomScale, this.MenuZoomScale);
                    // Set before opening so the next press sees the checked state and takes the
                    // close path above.
                    this.tglPulldown.IsChecked = true;

                    m_menu.IsOpen = true;
                    e.Handled = true;
                    return;
                }
            }
            base.OnPreviewMouseDown(e);
        }

        /// <summary>
        /// Unchecks the toggle however the menu closes, such as an item click or a click elsewhere,
        /// keeping the toggle state in step with the menu.
        /// </summary>
        private void ContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            tglPulldown.IsChecked = false;
        }

        private void Click_ChangeStepMenu(object sender, RoutedEventArgs e)
        {
            // Uses e.Source because this handler is attached to every item and the source
            // identifies the clicked one.
            byte value = Convert.ToByte(((MenuItem)e.Source).CommandParameter);

            FireChangeStepEvent(value);
        }
        #endregion

		#region プルダウンボタン

		private void tglPulldown_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Gives the pulldown keyboard focus before its right-click menu opens.
            tglPulldown.Focus();
        }

		#endregion

		#region メニュー

		private void ClearCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			FireClearEvent();
		}

		private void ClearCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Executable only while the control is enabled and a Clear handler exists; this
			// matches when SetMenuItem shows the item.
			e.CanExecute = this.Enable && m_clear != null;
		}

		private void ClearPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			FireClearPanelEvent();
		}

		private void ClearPanelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Same rule for Clear Panel: requires Enable and at least one ClearPanel subscriber.
			e.CanExecute = this.Enable && m_clear_panel != null;
		}

		private void CopyPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			FireCopyPanelEvent();
		}

		private void CopyPanelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Same rule for Copy Panel: requires Enable and at least one CopyPanel subscriber.
			e.CanExecute = this.Enable && m_copy_panel != null;
		}

		#endregion
	}
}
