/*
 * Binds the auto iris controls to one camera's entry in the Cnalib value array and turns user
 * actions into auto iris commands sent through Cnalib. Initialize stores the Cnalib and the source
 * object, creates a short DispatcherTimer and binds the source's MsuCameraNo to this panel's
 * camera number property. Every change of that number stores the new value in the timer's Tag and
 * starts the timer. Its tick calls SetCameraNo, which removes all bindings to the previous camera
 * and, for a non-negative number, binds each control's value and enable state to the new camera.
 * The send handlers pass Cnalib.AllOn as the first argument of every send call.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuAutoIrisSettingsPanel
{
	public partial class MsuAutoIrisSettingsPanelControl : UserControl, ICommandPanel
	{
		#region Dependency property definition ------------------------------------------------------------------------

		/// <summary>
		/// カメラNo
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register(
			"MsuCameraNo", typeof(int), typeof(MsuAutoIrisSettingsPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));
		
		#endregion -----------------------------------------------------------------------------------------------------

		#region Member definition -------------------------------------------------------------------------------------

        /// <summary>
        /// Set only by Initialize and used by every binding and send call, so Initialize must run
        /// before any camera change or button action reaches this panel.
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// Kept only as an object: the binding in Initialize reaches its MsuCameraNo property by
        /// name, so any source type with that property works.
        /// </summary>
        private object m_msu = null;
        /// <summary>
        /// -1 means no camera is selected. SetCameraNo is the only writer, so this can lag the
        /// bound dependency property until the timer ticks.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Defers the rebinding to a later dispatcher pass instead of running it inside the
        /// property-changed callback.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer = null;
		
		#endregion -----------------------------------------------------------------------------------------------------

		#region コンストラクタ・デストラクタ -------------------------------------------------------------------------

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MsuAutoIrisSettingsPanelControl()
		{
			// The sub-controls keep their XAML defaults until Initialize disables them.
			InitializeComponent();
		}
		
		#endregion -----------------------------------------------------------------------------------------------------

		#region Public method ------------------------------------------------------------------------------------------

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="msu"></param>
        public void Initialize(Cnalib cna, object msu)
        {
            // The timer is created before the binding is set, because setting the binding can
            // raise OnCameraNoChanged at once, and that callback starts this timer.
            m_cna = cna;
            m_msu = msu;

            // Create DispatcherTimer
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // Rapid camera changes overwrite Tag before the tick, so the tick applies only the
            // newest number.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            
            // CameraNo バインディング
            Binding b = new Binding("MsuCameraNo");
            b.Source = m_msu;
            b.Mode = BindingMode.OneWay;
            // OneWay: changes flow only from the source into this panel, so the panel never writes
            // a camera number back.
            BindingOperations.SetBinding(this, CameraNoProperty, b);

            // Everything starts disabled. SetCameraNo later replaces these local values with
            // bindings.
            btnAutoIris.IsEnabled = false;
            Level.Enable = false;
            AplRatio.Enable = false;
            IrisGain.Enable = false;
            Pattern.Enable = false;
        }

        /// <summary>
        /// CommandPanel 登録用インターフェイス メソッド
        /// Cna を返す
        /// </summary>
        /// <returns></returns>
        public Cnalib GetCna()
        {
            // Part of ICommandPanel. Returns null until Initialize has run.
            return m_cna;
        }

        /// <summary>
        /// CommandPanel 登録用インターフェイス メソッド
        /// パネル名を返す
        /// </summary>
        /// <returns></returns>
        public string GetPanelName()
        {
            // A fixed English string, not read from application resources.
            return "Auto Iris Settings";
        }

        /// <summary>
        /// CommandPanel 登録用インターフェイス メソッド
        /// パネルの ID を返す
        /// </summary>
        /// <returns></returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_AUTO_IRIS_SETTINGS;
        }

        /// <summary>
        /// カメラＮｏを返す
        /// </summary>
        /// <returns>カメラＮｏ</returns>
        public int GetCameraNo()
        {
            // Returns the number last applied by the timer tick, not the bound property value.
            return m_cameraNo;
        }

		#endregion ------------------------------------------------------------------------------------------------------
		
		#region イベント ----------------------------------------------------------------------------------------------
		
		/// <summary>
        /// CameraNoProperty プロパティ変更時に呼ばれるコールバック
		/// </summary>
		/// <param name="obj">送信元</param>
		/// <param name="args">イベント引数</param>
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
            MsuAutoIrisSettingsPanelControl target = obj as MsuAutoIrisSettingsPanelControl;
            // Reads the value back from the property rather than from args. Both hold the same new
            // value here.
            int value = (int)obj.GetValue(CameraNoProperty);
            // Tag carries the pending number to the tick. A later change overwrites it, so the
            // latest value wins.
            target.m_cameraChangeTimer.Tag = value;
            target.m_cameraChangeTimer.Start();
		}

        /// <summary>
        /// CameraChangeTimerのイベントハンドラ
        /// タイマーを停止し、カメラＮｏを更新する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer target = sender as System.Windows.Threading.DispatcherTimer;
            // Stopping first makes each Start produce exactly one rebinding.
            target.Stop();
            // Tag always holds an int here, because OnCameraNoChanged sets it before every Start.
            int value = (int)target.Tag;
            SetCameraNo(value);
        }
		
		#endregion -----------------------------------------------------------------------------------------------------
		
		#region プライベートメソッド -----------------------------------------------------------------------------------
		
		/// <summary>
		/// カメラ番号をセットする
		/// </summary>
		/// <param name="cameraNo">カメラ番号</param>
		private void SetCameraNo(int cameraNo)
		{
			// カメラＮｏ更新前のバインディングをクリアする
            m_cameraNo = cameraNo;
			// Each value and enable binding is removed one by one, so a negative number leaves the
			// controls unbound and a new number never keeps bindings to the old camera's object.
			if (BindingOperations.IsDataBound(this.btnAutoIris, Button.StyleProperty))
				BindingOperations.ClearBinding(this.btnAutoIris, Button.StyleProperty);

            if (BindingOperations.IsDataBound(this.btnAutoIris, Button.IsEnabledProperty))
				BindingOperations.ClearBinding(this.btnAutoIris, Button.IsEnabledProperty);

			if (BindingOperations.IsDataBound(this.Level.TextBoxControl, TextBox.TextProperty))
				BindingOperations.ClearBinding(this.Level.TextBoxControl, TextBox.TextProperty);

			if (BindingOperations.IsDataBound(this.Level, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
				BindingOperations.ClearBinding(this.Level, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

			if (BindingOperations.IsDataBound(this.AplRatio.TextBoxControl, TextBox.TextProperty))
				BindingOperations.ClearBinding(this.AplRatio.TextBoxControl, TextBox.TextProperty);

			if (BindingOperations.IsDataBound(this.AplRatio, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
				BindingOperations.ClearBinding(this.AplRatio, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

			if (BindingOperations.IsDataBound(this.IrisGain.TextBoxControl, TextBox.TextProperty))
				BindingOperations.ClearBinding(this.IrisGain.TextBoxControl, TextBox.TextProperty);

			if (BindingOperations.IsDataBound(this.IrisGain, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
				BindingOperations.ClearBinding(this.IrisGain, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

			if (BindingOperations.IsDataBound(this.Pattern.LblValueControl, Label.ContentProperty))
				BindingOperations.ClearBinding(this.Pattern.LblValueControl, Label.ContentProperty);

			if (BindingOperations.IsDataBound(this.Pattern, Controls.MsuGraphicItem.MsuGraphicItemControl.EnableProperty))
				BindingOperations.ClearBinding(this.Pattern, Controls.MsuGraphicItem.MsuGraphicItemControl.EnableProperty);

			// カメラＮｏが有効な場合のみ、バインディングをセットする
			if (m_cameraNo >= 0)
			{
				// AUTO IRIS (AutoIrisOn)
				Binding b = new Binding("AutoIrisOn");
				// The camera number indexes CnaValueArray directly. Nothing here checks the upper
				// bound, so the number must be within the array.
				b.Source = m_cna.CnaValueArray[m_cameraNo];
				b.Mode = BindingMode.OneWay;
				// The button's style, not its content, reflects AutoIrisOn through this converter.
				b.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.btnAutoIris, Button.StyleProperty, b);

                // Enable state comes from the five shared state properties plus AutoIrisOn,
                // combined by EnableMultiValueConverter in the order AddBindingCollection adds
                // them.
                MultiBinding multiBinding = new MultiBinding();
                Collection<BindingBase> bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "AutoIrisOn");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                // Only the auto iris button passes a converter parameter. The four items below
                // pass none.
                multiBinding.ConverterParameter = (byte)24;
                BindingOperations.SetBinding(this.btnAutoIris, Button.IsEnabledProperty, multiBinding);
				
				// Level (AutoIrisLevel)
				b = new Binding("AutoIrisLevel");
				b.Source = m_cna.CnaValueArray[m_cameraNo];
				b.Mode = BindingMode.OneWay;
				// The value goes into the item's inner TextBoxControl, while the enable state is
				// bound on the item itself.
				b.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Level.TextBoxControl, TextBox.TextProperty, b);

                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "AutoIrisLevel");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Level, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// APL比 (AutoIrisAplRatio)
				b = new Binding("AutoIrisAplRatio");
				b.Source = m_cna.CnaValueArray[m_cameraNo];
				b.Mode = BindingMode.OneWay;
				b.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.AplRatio.TextBoxControl, TextBox.TextProperty, b);

                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "AutoIrisAplRatio");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.AplRatio, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// Gain (AutoIrisGain)
				b = new Binding("AutoIrisGainP");
				b.Source = m_cna.CnaValueArray[m_cameraNo];
				b.Mode = BindingMode.OneWay;
				b.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.IrisGain.TextBoxControl, TextBox.TextProperty, b);

                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "AutoIrisGainP");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.IrisGain, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

				// 開口パターン (AutoIrisWindowPattern)
				b = new Binding("AutoIrisWindowPattern");
				b.Source = m_cna.CnaValueArray[m_cameraNo];
				b.Mode = BindingMode.OneWay;
				// The window pattern appears as Label content produced by this converter, not as
				// text in a text box.
				b.Converter = new CnaByteValueToAutoIrisWindowPatternGraphicConverter();
                BindingOperations.SetBinding(this.Pattern.LblValueControl, Label.ContentProperty, b);

                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "AutoIrisWindowPattern");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Pattern, Controls.MsuGraphicItem.MsuGraphicItemControl.EnableProperty, multiBinding);
			}
		}

        /// <summary>
        /// イネーブル条件のプロパティを追加する
        /// すべてのボタンの基準プロパティです
        /// </summary>
        /// <param name="bindings">基準プロパティコレクション</param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Repeats the caller's check, so a negative number leaves the collection empty.
            if (m_cameraNo >= 0)
            {
                // The converter receives the values as an array in this order: Connect,
                // CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive, then the item's
                // own property. Reordering these lines changes which value each position holds for
                // every control.
                Binding binding = new Binding("Connect");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("CameraPower");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // ここで登録しているプロパティは、すべてのボタンが参照するプロパティなので、変更しない事！
                binding = new Binding("ReservePanelActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("Parallel");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("ReserveIrisMbActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // With a null or empty name only the five shared bindings are added, so the
                // converter would get five values instead of six.
                if (string.IsNullOrEmpty(propertyName) == false)
                {
                    binding = new Binding(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }

        /// <summary>
        /// AutoIrisボタン押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
		private void btnAutoIris_Click(object sender, RoutedEventArgs e)
        {
            // Only one of the two handlers sends, chosen by App.ButtonTrigger. A press followed by
            // a click therefore never sends twice.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
                SendAutoIris();
        }

        private void btnAutoIris_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
                SendAutoIris();
        }

        /// <summary>
        /// Auto Irisコマンド送信処理
        /// </summary>
        private void SendAutoIris()
        {
            // With AllOn set, the current state is toggled. For example, a valid AutoIrisOn value
            // of true sends Absolute with false. Without AllOn, a Relative command with value
            // false is sent and the selected camera's state is not read.
            if (m_cna.AllOn)
            {
                // If no camera is selected or the stored AutoIrisOn is not valid, nothing is sent,
                // because there is no state to negate.
                if ((m_cameraNo >= 0) && m_cna.CnaValueArray[m_cameraNo].AutoIrisOn.m_valid)
                    m_cna.SendIrisAutoIrisOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].AutoIrisOn.m_value, false);
            }
            else
            {
                m_cna.SendIrisAutoIrisOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        /// <summary>
        /// Level変化時コールバック
        /// </summary>
        /// <param name="value">Level値</param>
        private void Level_ChangeRel(short value)
        {
            // Relative sends the value as a step. The Abs handler below sends the same value as
            // the new setting.
            m_cna.SendAutoIrisLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void Level_ChangeAbs(short value)
        {
            m_cna.SendAutoIrisLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        /// <summary>
        /// Levelクリア時
        /// </summary>
        private void Level_Clear()
        {
            // Clear ignores the value argument, so 0 is passed.
            m_cna.SendAutoIrisLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// AplRatio変化時コールバック
        /// </summary>
        /// <param name="value">AplRatio値</param>
        private void AplRatio_ChangeRel(short value)
        {
            // Same pattern as Level, aimed at the APL ratio command.
            m_cna.SendAutoIrisAplRatioCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void AplRatio_ChangeAbs(short value)
        {
            m_cna.SendAutoIrisAplRatioCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        /// <summary>
        /// AplRatioクリア時
        /// </summary>
        private void AplRatio_Clear()
        {
            // Also called from ClearPanel between the Level and gain clears.
            m_cna.SendAutoIrisAplRatioCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// IrisGain変化時コールバック
        /// </summary>
        /// <param name="value">IrisGain値</param>
        private void IrisGain_ChangeRel(short value)
        {
            // Same pattern as Level, aimed at the AutoIrisGainP command.
            m_cna.SendAutoIrisGainPCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void IrisGain_ChangeAbs(short value)
        {
            m_cna.SendAutoIrisGainPCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        /// <summary>
        /// IrisGainクリア時
        /// </summary>
        private void IrisGain_Clear()
        {
            // Last of the three clears sent by ClearPanel.
            m_cna.SendAutoIrisGainPCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// 開口パターン変化時コールバック
        /// </summary>
        /// <param name="value">開口パターン値</param>
        private void Pattern_ChangeRel(short value)
        {
            // Only the sign matters, and the command is always Absolute. A positive value such as
            // 1 sends 0x80, and 0 or any negative value sends 0x40.
            if (value > 0)
                m_cna.SendAutoIrisWindowPatternCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
            else
                m_cna.SendAutoIrisWindowPatternCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
        }

        /// <summary>
        /// CA PANELクリア処理
        /// </summary>
        private void ClearPanel()
        {
            // Caption and message come from application resources. FindResource throws if either
            // key is missing.
            string caption = (string)Application.Current.FindResource("AllClearCaption");

            // Nothing is sent unless the user confirms with OK. Cancel or closing the box leaves
            // all values unchanged.
            if (Telririx.CommonControls.MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Level_Clear();
                // Each pause blocks the UI thread for 18 ms, about 36 ms in total, between the
                // consecutive clear commands.
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                
                AplRatio_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                
                // Only the Level, APL ratio and gain clears are sent here. The window pattern is
                // not part of this sequence.
                IrisGain_Clear();
            }
        }
		
		#endregion -----------------------------------------------------------------------------------------------------
	}
}
