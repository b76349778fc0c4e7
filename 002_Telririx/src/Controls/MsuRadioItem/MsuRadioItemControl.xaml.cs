/*
 * Shows a label beside one or two buttons that act as an on/off choice, and reports presses to its
 * owner instead of changing its own state. The Enable, State, RadioMarkColor and ButtonNum
 * dependency properties each push their value onto the label and buttons through a change
 * callback. A press raises RadioButtonClick with the requested value, either on mouse-down or on
 * Click depending on the application's ButtonTrigger, and raises ClickOnOff when the press would
 * flip the current State. The right-click menus show only the items whose Clear, ClearPanel or
 * CopyPanel event has a subscriber.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using Telririx.Common;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuRadioItem
{
	public partial class MsuRadioItemControl : UserControl {
		#region クラス変数
		
		// コンテキストメニュー
		private ContextMenu m_cmOn;
		/// <summary>
		/// Holds each button's menu while SetMenuItem has detached it, so the same menu can be put
		/// back once a subscriber appears.
		/// </summary>
		private ContextMenu m_cmOff;
		
		// クリアコマンド
		public static RoutedCommand ClearCommand = new RoutedCommand();
		/// <summary>
		/// These static commands are shared by every instance; each instance's CommandBindings send
		/// them to its own handlers.
		/// </summary>
		public static RoutedCommand ClearPanelCommand = new RoutedCommand();
		public static RoutedCommand CopyPanelCommand = new RoutedCommand();
		
		#endregion
		#region Fine属性
		
		//=========================================
		// Enable DependencyProperty
		//=========================================
		public bool Enable {
			get { return (bool)GetValue(EnableProperty); }
			set { SetValue(EnableProperty, value); }
		}
		/// <summary>
		/// The default is false, so the buttons stay disabled until the owner sets Enable to true.
		/// </summary>
		public static readonly DependencyProperty 
		EnableProperty = DependencyProperty.Register(
			"Enable",
			typeof(bool),
			typeof(MsuRadioItemControl),
			new FrameworkPropertyMetadata(false,OnEnableChanged));
		
		private static void OnEnableChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
			MsuRadioItemControl ctrl = (MsuRadioItemControl)obj;
			ctrl.EnableControl((bool)obj.GetValue(EnableProperty));
		}
		
		/// <summary>
		/// When enabling, the label takes the application resource "brushForeground", and
		/// FindResource throws if that key is missing. When disabling, the label gets a fixed grey
		/// and both menus are closed so that neither stays open on a control that can no longer be
		/// used.
		/// </summary>
		private void EnableControl(bool onoff) {
			btnOn.IsEnabled = onoff;
			btnOff.IsEnabled = onoff;
			
			if (onoff) {
				lblName.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
			} else {
				lblName.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(104, 104, 104));
				cmOn.IsOpen = false;
				cmOff.IsOpen = false;
			}
		}
		//=========================================
		// State DependencyProperty
		//=========================================
		public bool? State {
			get { return (bool?)GetValue(StateProperty); }
			set { SetValue(StateProperty, value); }
		}
		/// <summary>
		/// State has three values: null means neither button shows a checkmark, and null is the
		/// default.
		/// </summary>
		public static readonly DependencyProperty
		StateProperty = DependencyProperty.Register(
			"State",
			typeof(bool?),
			typeof(MsuRadioItemControl),
			new FrameworkPropertyMetadata(null,OnStateChanged));
		
		private static void OnStateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
			MsuRadioItemControl ctrl = (MsuRadioItemControl)obj;
			ctrl.StateControl((bool?)obj.GetValue(StateProperty));
		}
		
		/// <summary>
		/// Maps the state to the checkmarks: true marks btnOn, false marks btnOff, and null clears
		/// both.
		/// </summary>
		private void StateControl(bool? onoff) {
			if (onoff==true) {
				btnOn.CheckmarkIsVisible = true;
				btnOff.CheckmarkIsVisible = false;
			} else if (onoff==false) {
				btnOn.CheckmarkIsVisible = false;
				btnOff.CheckmarkIsVisible = true;
			} else {
				btnOn.CheckmarkIsVisible = false;
				btnOff.CheckmarkIsVisible = false;
			}
		}
		//=========================================
		// RadioMarkColor DependencyProperty
		//=========================================
		public CustomButton.CheckMarkColor RadioMarkColor {
			get { return (CustomButton.CheckMarkColor)GetValue(RadioMarkColorProperty); }
			set { SetValue(RadioMarkColorProperty, value); }
		}
		/// <summary>
		/// Both buttons always get the same checkmark colour. The default is Blue.
		/// </summary>
		public static readonly DependencyProperty
		RadioMarkColorProperty = DependencyProperty.Register(
			"RadioMarkColor",
			typeof(CustomButton.CheckMarkColor),
			typeof(MsuRadioItemControl),
			new FrameworkPropertyMetadata(CustomButton.CheckMarkColor.Blue,OnRadioMarkColorChanged));
		
		private static void OnRadioMarkColorChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
			MsuRadioItemControl ctrl = (MsuRadioItemControl)obj;
			ctrl.btnOn.CheckmarkColorData = (CustomButton.CheckMarkColor)obj.GetValue(RadioMarkColorProperty);
			ctrl.btnOff.CheckmarkColorData = (CustomButton.CheckMarkColor)obj.GetValue(RadioMarkColorProperty);
		}
		//=========================================
		// ButtonNum DependencyProperty
		//=========================================
		public int ButtonNum {
			get { return (int)GetValue(ButtonNumProperty); }
			set { SetValue(ButtonNumProperty, value); }
		}
		/// <summary>
		/// The default is 2; any value other than 1 gives the two-button layout.
		/// </summary>
		public static readonly DependencyProperty
		ButtonNumProperty = DependencyProperty.Register(
			"ButtonNum",
			typeof(int),
			typeof(MsuRadioItemControl),
			new FrameworkPropertyMetadata(2,OnButtonNumChanged));
		
		private static void OnButtonNumChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
			MsuRadioItemControl ctrl = (MsuRadioItemControl)obj;
			ctrl.SetButtonNum((int)obj.GetValue(ButtonNumProperty));
		}
		
		/// <summary>
		/// With 1, btnOff is hidden and btnOn widens to the full 100-pixel column with no margin.
		/// Otherwise btnOn is 50 wide with a 50 right margin, which leaves the right half for
		/// btnOff.
		/// </summary>
		private void SetButtonNum(int num) {
			if (num==1) {
				btnOff.Visibility = Visibility.Hidden;
				btnOn.Margin = new Thickness(0,0,0,0);
				btnOn.Width = 100;
			} else {
				btnOff.Visibility = Visibility.Visible;
				btnOn.Margin = new Thickness(0,0,50,0);
				btnOn.Width = 50;
			}
		}
		//=========================================
		// Label Content Visibility
		//=========================================
		public Object LabelContent {
			// These are write-only CLR setters that go straight to the child controls, so they
			// cannot be the target of a binding.
			set { lblName.Content = value; }
		}
		public Visibility LabelVisibility {
			set { lblName.Visibility = value; }
		}
		
		//=========================================
		// Button Content
		//=========================================
		public Object LeftButtonContent {
			set { btnOn.Content = value; }
		}
		
		public Object RightButtonContent {
			set { btnOff.Content = value; }
		}
		#endregion
		#region ユーザイベント
		//=========================================
		// イベント宣言
		//=========================================
		public delegate void ClearEventHandler();
		public delegate void ClearPanelEventHandler();
		public delegate void CopyPanelEventHandler();
		
		//=========================================
		// クリアイベント
		//=========================================
		public event ClearEventHandler Clear {
			// Adding or removing a handler recomputes the menu items at once, so the menus always
			// match the current subscribers.
			add { m_clear += value; SetMenuItem(); }
			remove { m_clear -= value;  SetMenuItem(); }
		}
		
		private event ClearEventHandler m_clear;
		
		/// <summary>
		/// Does nothing when there are no subscribers.
		/// </summary>
		private void FireClearEvent() {
			if (m_clear != null) {
				m_clear();
			}
		}
		
		//=========================================
		// クリアページイベント
		//=========================================
		public event ClearPanelEventHandler ClearPanel {
			add { m_clear_panel += value; SetMenuItem(); }
			remove { m_clear_panel -= value; SetMenuItem(); }
		}
		
		private event ClearPanelEventHandler m_clear_panel;
		
		private void FireClearPanelEvent() {
			if (m_clear_panel != null) {
				m_clear_panel();
			}
		}
		
		//=========================================
		// ページコピーイベント
		//=========================================
		public event CopyPanelEventHandler CopyPanel {
			add { m_copy_panel += value; SetMenuItem(); }
			remove { m_copy_panel -= value;  SetMenuItem(); }
		}
		
		private event CopyPanelEventHandler m_copy_panel;
		
		private void FireCopyPanelEvent() {
			if (m_copy_panel != null) {
				m_copy_panel();
			}
		}
		
		//=========================================
		// 各ボタンのメニューアイテム可視制御
		//=========================================
		private void SetMenuItem() {
			// クリア
			if (m_clear == null) {
				// Each item is visible in both menus only while its event has at least one
				// subscriber.
				miOn_Clear.Visibility = Visibility.Collapsed;
				miOff_Clear.Visibility = Visibility.Collapsed;
			} else {
				miOn_Clear.Visibility = Visibility.Visible;
				miOff_Clear.Visibility = Visibility.Visible;
			}
			
			// クリアページ
			if (m_clear_panel == null) {
				miOn_ClearPanel.Visibility = Visibility.Collapsed;
				miOff_ClearPanel.Visibility = Visibility.Collapsed;
			} else {
				miOn_ClearPanel.Visibility = Visibility.Visible;
				miOff_ClearPanel.Visibility = Visibility.Visible;
			}
			
			// セパレータ
			if (m_clear==null && m_clear_panel==null || m_copy_panel==null) {
				// Because && binds tighter than ||, the separator shows only when CopyPanel has a
				// subscriber and Clear or ClearPanel does too. For example, Clear plus CopyPanel
				// shows it, while CopyPanel alone hides it.
				miOn_Separator.Visibility = Visibility.Collapsed;
				miOff_Separator.Visibility = Visibility.Collapsed;
			} else {
				miOn_Separator.Visibility = Visibility.Visible;
				miOff_Separator.Visibility = Visibility.Visible;
			}
			
			// ページコピー
			if (m_copy_panel == null) {
				miOn_CopyPanel.Visibility = Visibility.Collapsed;
				miOff_CopyPanel.Visibility = Visibility.Collapsed;
			} else {
				miOn_CopyPanel.Visibility = Visibility.Visible;
				miOff_CopyPanel.Visibility = Visibility.Visible;
			}
			
			// 何もなければコンテキストメニュー無効
			if (m_clear==null && m_clear_panel==null && m_copy_panel==null) {
				// With no subscribers, the menus are saved in the fields and removed from the
				// buttons, so a right-click shows nothing. The constructor's call reaches this
				// branch, so the menus start detached.
				if (m_cmOn == null) {
					m_cmOn = btnOn.ContextMenu;
				}
				if (m_cmOff == null) {
					m_cmOff = btnOff.ContextMenu;
				}
				btnOn.ContextMenu = null;
				btnOff.ContextMenu = null;
			} else {
				// A menu is restored only if the button has none, so a menu already in place is
				// never replaced.
				if (btnOn.ContextMenu == null) {
					btnOn.ContextMenu = m_cmOn;
				}
				if (btnOff.ContextMenu == null) {
					btnOff.ContextMenu = m_cmOff;
				}
			}
		}
		
		#endregion
		#region コンストラクタ
		//=========================================
		// コンストラクタ
		//=========================================
		public MsuRadioItemControl()
		{
			// InitializeComponent must run first because every later step touches the named child
			// elements.
			InitializeComponent();
			// Change callbacks do not fire for default values, so the defaults are applied here by
			// hand: both buttons disabled and neither checked.
			EnableControl((bool)GetValue(EnableProperty));
			StateControl((bool?)GetValue(StateProperty));
			SetMenuItem();
		}
		#endregion
		#region ルーテッドイベント
		
		//=========================================
		// ルーテッドイベント定義
		//=========================================
		public static readonly RoutedEvent ClickOnOffEvent = EventManager.RegisterRoutedEvent(
			"ClickOnOff", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MsuRadioItemControl));
		
		/// <summary>
		/// ClickOnOff bubbles, so any ancestor can handle it for all of its switches at once.
		/// </summary>
		public event RoutedEventHandler ClickOnOff {
			add { this.AddHandler(ClickOnOffEvent, value); }
			remove { this.RemoveHandler(ClickOnOffEvent, value); }
		}
		
		private void RaiseClickOnOffEvent() {
			RoutedEventArgs args = new RoutedEventArgs(ClickOnOffEvent);
			this.RaiseEvent(args);
		}
		#endregion
		#region 各ボタンクリック(マウスUP)・右クリックイベント
		
		// ボタン押下-magicmouseで反応がない場合があるので強制実行する
		private void btnOn_Click(object sender, RoutedEventArgs e) {
			
			// On
			if (State.HasValue) {
				// ClickOnOff is raised only when State is false, so the press would turn it on. It
				// is not raised for true or null.
				if (!State.Value) {
					RaiseClickOnOffEvent();
				}
			}
			
			// RadioButtonClick is raised here only in Click mode; in Preview mode the mouse-down
			// handler has already raised it, so each press raises it once.
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click) {
				if (ButtonNum == 1) {
					// In single-button mode the press toggles: if State is null or false it
					// requests true, and if State is true it requests false.
					bool onoff = State.HasValue && State.Value;
					RaiseRadioButtonClickEvent(!onoff);
				} else {
					RaiseRadioButtonClickEvent(true);
				}
			}
		}
		
		// ボタン押下-magicmouseで反応がない場合があるので強制実行する
		private void btnOff_Click(object sender, RoutedEventArgs e) {
			
			// Off
			if (State.HasValue) {
				// ClickOnOff is raised only when State is true, so the press would turn it off.
				if (State.Value) {
					RaiseClickOnOffEvent();
				}
			}
			
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click) {
				if (ButtonNum == 1) {
					bool onoff = State.HasValue && State.Value;
					RaiseRadioButtonClickEvent(!onoff);
				} else {
					RaiseRadioButtonClickEvent(false);
				}
			}
		}
		
		//=========================================
		// ラジオボタン押下イベント定義
		//=========================================
		public delegate void RadioButtonClickEventHandler(bool on_off);
		/// <summary>
		/// The argument is the requested value only. Nothing in this control sets State, so the
		/// subscriber must set it for the checkmark to move.
		/// </summary>
		public event RadioButtonClickEventHandler RadioButtonClick;
		protected void RaiseRadioButtonClickEvent(bool on_off) {
			if (RadioButtonClick != null)
				RadioButtonClick(on_off);
		}
		
		// ボタン押下-通常はPreview
		private void btnOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			// In Preview mode the request is sent on mouse-down, before the button's own Click
			// handling.
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down) {
				if (ButtonNum == 1) {
					bool onoff = State.HasValue && State.Value;
					RaiseRadioButtonClickEvent(!onoff);
				} else {
					RaiseRadioButtonClickEvent(true);
				}
			}
		}
		
		// ボタン押下-通常はPreview
		private void btnOff_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down) {
				if (ButtonNum == 1) {
					bool onoff = State.HasValue && State.Value;
					RaiseRadioButtonClickEvent(!onoff);
				} else {
					RaiseRadioButtonClickEvent(false);
				}
			}
		}
		
		// コンテキストメニュー表示-コントローラからStateプロパティを変更した時の対策
		private void btnOn_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
			// Focusing the button before its menu opens makes the menu's commands route from this
			// control, so its CommandBindings handle them and re-check CanExecute.
			btnOn.Focus();
		}
		
		// コンテキストメニュー表示-コントローラからStateプロパティを変更した時の対策
		private void btnOff_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
			btnOff.Focus();
		}
		#endregion
		#region カスタムコマンド(コンテキストメニュー選択時)
		
		// クリア
		private void ClearCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			FireClearEvent();
		}
		private void ClearCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			// The item is enabled only while the control is enabled and Clear has a subscriber;
			// when CanExecute is false, WPF greys out the menu item.
			e.CanExecute = Enable && m_clear != null;
		}
		
		// クリアページ
		private void ClearPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			FireClearPanelEvent();
		}
		
		private void ClearPanelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			// The same rule applies, using the ClearPanel subscribers.
			e.CanExecute = Enable && m_clear_panel != null;
		}
		
		// ページコピー
		private void CopyPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			FireCopyPanelEvent();
		}
		
		private void CopyPanelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			// The same rule applies, using the CopyPanel subscribers.
			e.CanExecute = Enable && m_copy_panel != null;
		}
		#endregion
	}
}
