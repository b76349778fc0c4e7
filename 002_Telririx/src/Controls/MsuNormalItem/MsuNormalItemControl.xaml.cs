/*
 * Implements a labelled spin box that never holds its own number: the up and down buttons and
 * horizontal mouse drags over the text box raise ChangeRel with a signed short delta. Subscribers
 * apply that delta. Enable drives the enabled look and the command availability. Step, IsAccele
 * and MouseInterval shape how a drag turns into deltas. Subscribing to Clear, ClearPanel or
 * CopyPanel shows the matching items in the three context menus, which the markup binds to static
 * routed commands. When nobody subscribes, the menus are detached altogether.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Linq;
using System.Windows.Media;
using System.Windows.Input;
using Telririx.Common.MsuResources;

namespace Telririx.Controls.MsuNormalItem
{
	public partial class MsuNormalItemControl : UserControl
	{
		#region Public member
		// Command
		public static RoutedCommand ClearCommand = new RoutedCommand();
		/// <summary>
		/// These are static, so all instances share them. Each instance answers them through the
		/// command bindings in its own markup.
		/// </summary>
		public static RoutedCommand ClearPanelCommand = new RoutedCommand();
		public static RoutedCommand CopyPanelCommand = new RoutedCommand();

		// Dependency
		public static readonly DependencyProperty EnableProperty = DependencyProperty.Register(
			"Enable",
			typeof(bool),
			typeof(MsuNormalItemControl),
			new FrameworkPropertyMetadata(false, OnEnableChanged)
		);

		public bool Enable
		{
			get { return (bool)GetValue(EnableProperty); }
			set { SetValue(EnableProperty, value); }
		}
		private static void OnEnableChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var nic = (MsuNormalItemControl)obj;
			// The callback only forwards the new value, so the look changes only when Enable
			// actually changes. The constructor applies the initial false value once.
			nic.EnableControl((bool)obj.GetValue(EnableProperty));
		}

		/// <summary>
		/// Disabling greys the label and force-closes any open context menu, so no menu stays up
		/// over a disabled control. The drag cursor needs both onoff and IsMouseInput, the same
		/// rule the IsMouseInput setter applies.
		/// </summary>
		protected void EnableControl(bool onoff)
		{
			this.buttonDown.IsEnabled = onoff;
			this.buttonUp.IsEnabled = onoff;
			this.textBoxValue.IsEnabled = onoff;

			if (onoff)
			{
				this.labelName.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
			}
			else
			{
				// A fixed colour built directly from RGB, while the enabled colour comes from the
				// brushForeground resource.
				this.labelName.Foreground = new SolidColorBrush(Color.FromRgb(0x68, 0x68, 0x68));
				this.cmValue.IsOpen = false;
				this.cmUp.IsOpen = false;
				this.cmDown.IsOpen = false;
			}
			if (onoff && this.IsMouseInput)
			{
				this.textBoxValue.Cursor = Cursors.ScrollWE;
			}
			else
			{
				this.textBoxValue.Cursor = null;
			}
		}

		/// <summary>
		/// 加速の可否を設定/取得します。
		/// </summary>
		public bool IsAccele
		{
			get { return this.m_bIsAccele; }
			set { this.m_bIsAccele = value; }
		}
		private bool m_bIsAccele;

		/// <summary>
		/// スピンボックスのステップを設定/取得します。
		/// </summary>
		public int Step
		{
			get	{ return m_nStep;	}
			set	{ m_nStep = value;	}
		}

		/// <summary>
		/// Multiplies every button press and every drag delta. The default of 1 makes one button
		/// press change the value by 1.
		/// </summary>
		private int m_nStep = 1;

		public bool IsBasis
		{
			get { return m_basis; }
			set
			{
				m_basis = value;

				if (m_basis)
				{
					// Forwards the flag unchanged to the text box. Both branches assign the same
					// value as m_basis.
					this.textBoxValue.IsBasis = true;
				}
				else
				{
					this.textBoxValue.IsBasis = false;
				}
			}
		}
		private bool m_basis;

		/// <summary>
		/// 値の変更間隔を設定します。
		/// </summary>
		public int MouseInterval
		{
			set
			{
				// Sets the minimum time between two drag-driven ChangeRel events. Any value,
				// including 0, also turns the throttle on.
				m_tsMouseInterval = TimeSpan.FromMilliseconds(value);
				m_bEnableMouseInterval = true;
			}
		}
		private DateTime m_prevChangeRelMouseTime;
		private TimeSpan m_tsMouseInterval = TimeSpan.FromMilliseconds(30);
		/// <summary>
		/// On by default with a 30 ms gap, so fast mouse moves are thinned out even if
		/// MouseInterval is never set.
		/// </summary>
		private bool m_bEnableMouseInterval = true;

		/// <summary>
		/// 値の変更にマウス入力を使用するかの可否を設定／取得します。
		/// </summary>
		public bool IsMouseInput
		{
			get { return this.m_bIsMouseInput; }
			set
			{
				this.m_bIsMouseInput = value;
				if (this.m_bIsMouseInput && this.Enable)
				{
					this.textBoxValue.Cursor = Cursors.ScrollWE;
				}
				else
				{
					this.textBoxValue.Cursor = null;
				}
			}
		}
		private bool m_bIsMouseInput;
		
		/// <summary>
		/// ラベルを取得します
		/// </summary>
		public Label LabelControl
		{
			get { return this.labelName; }
		}

		/// <summary>
		/// 名称を設定/取得します。
		/// </summary>
		public object LabelContent
		{
			set
			{
				this.labelName.Content = value;
			}
			get
			{
				return this.labelName.Content;
			}
		}

		public CustomTextBox TextBoxControl
		{
			get { return this.textBoxValue; }
		}

		public double TextBoxFontSize
		{
			set
			{
				this.textBoxValue.FontSize = value;
			}
		}

		/// <summary>
		/// Only a setter exists. The chosen value is kept in m_lblAlign so SpinboxWidth can
		/// re-apply it, because every margin here is computed from the current widths and heights.
		/// </summary>
		public Alignment LabelAlignment
		{
			set
			{
				m_lblAlign = value;
				switch (m_lblAlign)
				{
					case Alignment.Top:
						// In Top layout, the label's bottom margin equals the text box height, so
						// the label sits above the box. The buttons' left margin equals the text
						// box width, so they sit just to its right.
						this.labelName.Margin = new Thickness(0, 0, 0, this.textBoxValue.Height);
						this.labelName.Padding = new Thickness(0, 0, 0, 2);
						this.labelName.VerticalContentAlignment = VerticalAlignment.Bottom;
						this.labelName.HorizontalContentAlignment = HorizontalAlignment.Left;
						this.textBoxValue.HorizontalAlignment = HorizontalAlignment.Left;
						this.buttonUp.HorizontalAlignment = HorizontalAlignment.Left;
						this.buttonUp.Margin = new Thickness(this.textBoxValue.Width, 0, 0, this.buttonDown.Height);
						this.buttonDown.HorizontalAlignment = HorizontalAlignment.Left;
						this.buttonDown.Margin = new Thickness(this.textBoxValue.Width, 0, 0, 0);
						break;
					case Alignment.Left:
						// In Left layout, the label's right margin is the whole spin box width, so
						// the label fills the space left of it. With the default 100, this matches
						// the markup's margin of 100.
						this.labelName.Margin = new Thickness(0, 0, this.SpinboxWidth, 0);
						this.labelName.Padding = new Thickness(0, 0, 4, 0);
						this.labelName.VerticalContentAlignment = VerticalAlignment.Center;
						this.labelName.HorizontalContentAlignment = HorizontalAlignment.Right;
						this.textBoxValue.HorizontalAlignment = HorizontalAlignment.Right;
						this.buttonUp.HorizontalAlignment = HorizontalAlignment.Right;
						this.buttonUp.Margin = new Thickness(0, 0, 0, this.buttonDown.Height);
						this.buttonDown.HorizontalAlignment = HorizontalAlignment.Right;
						this.buttonDown.Margin = new Thickness(0, 0, 0, 0);
						break;
				}
			}
		}
		private Alignment m_lblAlign = Alignment.Left;

		public double SpinboxWidth
		{
			get { return m_spinboxwidht; }
			set
			{
				m_spinboxwidht = value;
				// The text box takes the spin box width minus the button width. For example, 100 -
				// 16 gives 84, the width in the markup. The alignment is then re-applied so the
				// margins follow the new widths.
				double temp = this.m_spinboxwidht - this.buttonUp.Width;
				this.textBoxValue.Width = temp;
				this.LabelAlignment = this.m_lblAlign;
			}
		}
		private double m_spinboxwidht = 100;

		public delegate void ChangeRelEventHandler(short value);
		public event ChangeRelEventHandler ChangeRel;

		/// <summary>
		/// ChangeRel carries a relative delta, not an absolute value. With no subscriber, nothing
		/// happens.
		/// </summary>
		protected void FireChangeRelEvent(short value)
		{
			if (this.ChangeRel != null)
			{
				this.ChangeRel(value);
			}
		}

		public delegate void ClearEventHandler();
		/// <summary>
		/// Custom accessors store handlers in a private event and refresh the menus after every add
		/// or remove. This keeps the visible items in step with the current subscribers.
		/// </summary>
		public event ClearEventHandler Clear
		{
			add
			{
				m_clear += value;
				this.SetMenuItem();
			}
			remove
			{
				m_clear -= value;
				this.SetMenuItem();
			}
		}
		private event ClearEventHandler m_clear;

		private void FireClearEvent()
		{
			if (this.m_clear != null)
			{
				this.m_clear();
			}
		}

		public delegate void ClearPanelEventHandler();
		public event ClearPanelEventHandler ClearPanel
		{
			add
			{
				m_clear_panel += value;
				this.SetMenuItem();
			}
			remove
			{
				m_clear_panel -= value;
				this.SetMenuItem();
			}
		}
		private event ClearPanelEventHandler m_clear_panel;

		private void FireClearPanelEvent()
		{
			if (this.m_clear_panel != null)
			{
				this.m_clear_panel();
			}
		}

		public delegate void CopyPanelEventHandler();
		public event CopyPanelEventHandler CopyPanel
		{
			add
			{
				m_copy_panel += value;
				this.SetMenuItem();
			}
			remove
			{
				m_copy_panel -= value;
				this.SetMenuItem();
			}
		}
		private event CopyPanelEventHandler m_copy_panel;

		private void FireCopyPanelEvent()
		{
			if (this.m_copy_panel != null)
			{
				this.m_copy_panel();
			}
		}

		private ContextMenu m_cmValue;
		private ContextMenu m_cmUp;
		private ContextMenu m_cmDown;

		/// <summary>
		/// Shows a menu item only when its event has a subscriber. The separator is shown only when
		/// at least one clear item and the copy item are both visible.
		/// </summary>
		private void SetMenuItem()
		{
			if (m_clear != null)
			{
				this.miValue_Clear.Visibility = System.Windows.Visibility.Visible;
				this.miUp_Clear.Visibility = System.Windows.Visibility.Visible;
				this.miDown_Clear.Visibility = System.Windows.Visibility.Visible;
			}
			else
			{
				this.miValue_Clear.Visibility = System.Windows.Visibility.Collapsed;
				this.miUp_Clear.Visibility = System.Windows.Visibility.Collapsed;
				this.miDown_Clear.Visibility = System.Windows.Visibility.Collapsed;
			}

			if (m_clear_panel != null)
			{
				this.miValue_ClearPanel.Visibility = System.Windows.Visibility.Visible;
				this.miUp_ClearPanel.Visibility = System.Windows.Visibility.Visible;
				this.miDown_ClearPanel.Visibility = System.Windows.Visibility.Visible;
			}
			else
			{
				this.miValue_ClearPanel.Visibility = System.Windows.Visibility.Collapsed;
				this.miUp_ClearPanel.Visibility = System.Windows.Visibility.Collapsed;
				this.miDown_ClearPanel.Visibility = System.Windows.Visibility.Collapsed;
			}

			if ((m_clear != null || m_clear_panel != null) && (m_copy_panel != null))
			{
				this.miValue_Separator.Visibility = System.Windows.Visibility.Visible;
				this.miUp_Separator.Visibility = System.Windows.Visibility.Visible;
				this.miDown_Separator.Visibility = System.Windows.Visibility.Visible;
			}
			else
			{
				this.miValue_Separator.Visibility = System.Windows.Visibility.Collapsed;
				this.miUp_Separator.Visibility = System.Windows.Visibility.Collapsed;
				this.miDown_Separator.Visibility = System.Windows.Visibility.Collapsed;
			}

			if (m_copy_panel != null)
			{
				this.miValue_CopyPanel.Visibility = System.Windows.Visibility.Visible;
				this.miUp_CopyPanel.Visibility = System.Windows.Visibility.Visible;
				this.miDown_CopyPanel.Visibility = System.Windows.Visibility.Visible;
			}
			else
			{
				this.miValue_CopyPanel.Visibility = System.Windows.Visibility.Collapsed;
				this.miUp_CopyPanel.Visibility = System.Windows.Visibility.Collapsed;
				this.miDown_CopyPanel.Visibility = System.Windows.Visibility.Collapsed;
			}

			// With no subscriber at all, the three menus are kept in fields and removed from their
			// controls, so a right-click opens nothing. Each menu is saved only the first time, so
			// later calls cannot overwrite the saved menu with null.
			if (m_clear == null && m_clear_panel == null && m_copy_panel == null)
			{
				if (this.m_cmValue == null)
				{
					this.m_cmValue = this.textBoxValue.ContextMenu;
				}
				if (this.m_cmUp == null)
				{
					this.m_cmUp = this.buttonUp.ContextMenu;
				}
				if (this.m_cmDown == null)
				{
					this.m_cmDown = this.buttonDown.ContextMenu;
				}
				this.textBoxValue.ContextMenu = null;
				this.buttonUp.ContextMenu = null;
				this.buttonDown.ContextMenu = null;
			}
			else
			{
				// As soon as any subscriber exists, each control that has lost its menu gets the
				// saved one back.
				if (this.textBoxValue.ContextMenu == null)
				{
					this.textBoxValue.ContextMenu = this.m_cmValue;
				}
				if (this.buttonUp.ContextMenu == null)
				{
					this.buttonUp.ContextMenu = this.m_cmUp;
				}
				if (this.buttonDown.ContextMenu == null)
				{
					this.buttonDown.ContextMenu = this.m_cmDown;
				}
			}
		}

		#endregion // Public member


		#region Private member

		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		public MsuNormalItemControl()
		{
			this.InitializeComponent();

			// Must follow InitializeComponent, because both calls touch named elements from the
			// markup. With no subscribers yet, SetMenuItem detaches the menus from the start.
			this.EnableControl((bool)this.GetValue(EnableProperty));
			this.SetMenuItem();
		}

		/// <summary>
		/// 値が大きくなる方向に変更された時のイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonUp_Click(object sender, RoutedEventArgs e)
		{
			short delta = 0;
			// ChangeRel takes a short, so Step is narrowed with a cast before the delta is raised.
			// Down uses the same magnitude with the sign reversed.
			delta += (short)this.Step;

			this.FireChangeRelEvent(delta);
		}

		/// <summary>
		/// 値が小さくなる方向に変更された時のイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonDown_Click(object sender, RoutedEventArgs e)
		{
			short delta = 0;
			delta -= (short)this.Step;

			this.FireChangeRelEvent(delta);
		}

		/// <summary>
		/// マウスの移動量に応じた加速率を取得します。
		/// </summary>
		/// <param name="n"></param>
		/// <returns></returns>
		private double MouseAccele(int n)
		{
			// Maps the horizontal move in pixels to a multiplier: below 3 gives 1.0, 3 to 4 gives
			// 1.5, 5 to 9 gives 2.0, and 10 or more gives 3.0. For example, n = 4 returns 1.5.
			double rtn = 1.0;
			if (n < 3)
			{
				rtn = 1.0;
			}
			else if (n < 5)
			{
				rtn = 1.5;
			}
			else if (n < 10)
			{
				rtn = 2.0;
			}
			else
			{
				rtn = 3.0;
			}
			return rtn;
		}
		private bool m_bMouseMove;
		private Point m_ptStart;
		private Point m_ptPrev;

		/// <summary>
		/// マウスボタンを押したときのイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxValue_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			// Starts a drag only for the left button while mouse input is on. Focus moves to
			// buttonUp and the text box captures the mouse, so moves keep arriving even outside
			// the box. Marking the press handled keeps the text box from processing it.
			if (IsEnabled && this.IsMouseInput && e.LeftButton == MouseButtonState.Pressed)
			{
				this.m_ptStart = e.GetPosition((IInputElement)this.Parent);
				this.m_ptPrev = this.m_ptStart;
				this.m_bMouseMove = false;
				this.buttonUp.Focus();
				this.textBoxValue.CaptureMouse();
				e.Handled = true;
			}
			else
			{
				base.OnPreviewMouseDown(e);
			}
		}

		/// <summary>
		/// マウスボタンを離したときのイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxValue_PreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			// Releasing capture ends the drag. Later MouseMove calls then fail the IsMouseCaptured
			// test and no longer raise deltas.
			if (this.textBoxValue.IsMouseCaptured)
			{
				this.textBoxValue.ReleaseMouseCapture();
				e.Handled = true;
			}
			else
			{
				base.OnPreviewMouseUp(e);
			}
		}

		/// <summary>
		/// Mouse上をドラッグしたときのイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxValue_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.Enable && this.IsMouseInput && this.textBoxValue.IsMouseCaptured)
			{
				const double HIT_AREA = 10.0;

				Point pt = e.GetPosition((IInputElement)this.Parent);

				if (this.m_bMouseMove == false)
				{
					// Marks the gesture as a real move once the pointer leaves a 10 by 10 square
					// centred on the press point.
					Rect rc = new Rect(this.m_ptStart.X - (HIT_AREA / 2), this.m_ptStart.Y - (HIT_AREA / 2), HIT_AREA, HIT_AREA);
					if (!rc.Contains(pt))
					{
						this.m_bMouseMove = true;
					}
				}

				bool bWait = false;
				// Zero ticks means no drag event has fired yet, so the first move is never held
				// back.
				if (this.m_bEnableMouseInterval && this.m_prevChangeRelMouseTime.Ticks != 0)
				{
					TimeSpan diff = DateTime.Now - this.m_prevChangeRelMouseTime;
					if (diff.TotalMilliseconds < this.m_tsMouseInterval.TotalMilliseconds)
					{
						bWait = true;
					}
				}

				if (!bWait)
				{
					// Only the X distance since the previous move counts, truncated to whole
					// pixels. Moving right gives a positive delta and moving left a negative one.
					short difX = (short)(pt.X - this.m_ptPrev.X);
					pt.X = this.m_ptPrev.X + difX;

					double accel = 1;
					if (this.IsAccele)
					{
						accel = this.MouseAccele(Math.Abs(difX));
					}
					// For example, with difX = 6, IsAccele on and Step 1, this gives (int)(6 *
					// 2.0) * 1 = 12. The result is then clamped to the short range before
					// ChangeRel is raised.
					int value = (int)(difX * accel) * this.Step;
					if (value > short.MaxValue)
					{
						value = short.MaxValue;
					}
					else if (value < short.MinValue)
					{
						value = short.MinValue;
					}

					this.FireChangeRelEvent((short)value);
					if (this.m_bEnableMouseInterval)
					{
						this.m_prevChangeRelMouseTime = DateTime.Now;
					}
				}

				// The previous point is updated even while throttled. Movement made during the
				// wait is therefore dropped, not added to the next delta.
				this.m_ptPrev = new Point(pt.X, pt.Y);
				e.Handled = true;
			}
			else
			{
				base.OnMouseMove(e);
			}
		}

		/// <summary>
		/// ButtonUpコンテキストメニュー表示時のイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonUp_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// Moves keyboard focus onto the button whose menu is opening.
			this.buttonUp.Focus();
		}

		/// <summary>
		/// ButtonDownコンテキストメニュー表示時のイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonDown_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			this.buttonDown.Focus();
		}

		/// <summary>
		/// コマンド(クリア)が実行される時のイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ClearCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			this.FireClearEvent();
		}

		/// <summary>
		/// コマンド(クリア)が実行可能かどうかチェックするイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ClearCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// The clear item is enabled only while the control is enabled and something listens to
			// Clear. The two handlers below follow the same rule.
			e.CanExecute = this.Enable && (this.m_clear != null);
		}

		/// <summary>
		/// コマンド(全クリア)が実行される時のイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ClearPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			this.FireClearPanelEvent();
		}

		/// <summary>
		/// コマンド(全クリア)が実行可能かどうかチェックするイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ClearPanelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = this.Enable && (this.m_clear_panel != null);
		}

		/// <summary>
		/// コマンド(コピー)が実行される時のイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CopyPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			this.FireCopyPanelEvent();
		}

		/// <summary>
		/// コマンド(コピー)が実行可能かどうかチェックするイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CopyPanelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = this.Enable && (this.m_copy_panel != null);
		}

		#endregion // Private member
	}
}
