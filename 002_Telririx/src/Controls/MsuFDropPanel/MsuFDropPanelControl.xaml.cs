/*
 * Shows F-drop gain, max gain, drop point and roundness for whichever camera the bound MsuCameraNo
 * property selects, and sends max gain, drop point and roundness commands. Camera selection
 * follows a delayed path: Initialize creates a 10 ms dispatcher timer before binding MsuCameraNo,
 * and the change callback stores the number in the timer's Tag and starts the timer. The tick then
 * calls SetCameraNo, which rebinds each item's text and Enable to that camera's entry in
 * m_cna.CnaValueArray. The ChangeRel, ChangeAbs and Clear handlers send through m_cna with the
 * current AllOn flag, and ClearPanel resets all three adjustable items after a confirmation.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Controls.MsuNormalItem;
using Telririx.Controls.MsuAnalogItem;
using System.Threading;

namespace Telririx.Controls.MsuFDropPanel
{
	/// <summary>
	/// MsuFDropPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuFDropPanelControl : UserControl, ICommandPanel
	{
		/// <summary>
		/// Source of per-camera values and the command sender. It is set by Initialize, which must
		/// run before any other member is used.
		/// </summary>
		private Cnalib m_cna;				// クラス内参照用
		/// <summary>
		/// Used only as the source of the MsuCameraNo binding.
		/// </summary>
		private object m_msu;

		//--- Private Variables

		private int m_cameraNo = -1;
		/// <summary>
		/// Gives a one-shot delay and carries the pending camera number in its Tag from
		/// OnCameraNoChanged to CameraChangeTimer_Tick.
		/// </summary>
		private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

		//=========================================================================
		/// <summary>
		/// Constructer
		/// </summary>
		//=========================================================================
		public MsuFDropPanelControl()
		{
			InitializeComponent();
		}

		//=========================================================================
		/// <summary>
		/// 初期化処理
		/// </summary>
		//=========================================================================
		public void Initialize(Cnalib cna, object msu)
		{
			m_cna = cna;
			m_msu = msu;

			// タイマの生成初期設定
			m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
			m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			// カメラNOとのバインド
			Binding bind = new Binding("MsuCameraNo");
			bind.Source = m_msu;
			bind.Mode = BindingMode.OneWay;
			// Set after the timer exists, because the binding can raise OnCameraNoChanged
			// immediately and that callback starts m_cameraChangeTimer.
			BindingOperations.SetBinding(this, CameraNoProperty, bind);

			// All four items start disabled. MaxGain, DropPoint and Roundness get Enable bindings
			// once a camera is applied, while FDropGain's Enable is never bound here and keeps
			// this false.
			FDropGain.Enable = false;
			MaxGain.Enable = false;
			DropPoint.Enable = false;
			Roundness.Enable = false;
		}

		//=========================================================================
		/// <summary>
		/// Cnaクラス取得
		/// </summary>
		//=========================================================================
		public Cnalib GetCna()
		{
			return m_cna;
		}

		//=========================================================================
		/// <summary>
		/// パネル名称取得
		/// </summary>
		/// <returns>パネル名称</returns>
		//=========================================================================
		public string GetPanelName()
		{
			return "F Drop";
		}

		//=========================================================================
		/// <summary>
		/// パネルID取得
		/// </summary>
		/// <returns>パネルID</returns>
		//=========================================================================
		public PanelId GetPanelId()
		{
			return PanelId.PI_F_DROP_COMP;
		}

		//=========================================================================
		/// <summary>
		/// カメラ番号取得
		/// </summary>
		//=========================================================================
		public int GetCameraNo()
		{
			// Returns -1 until the timer has applied a camera, so it may trail MsuCameraNo by one
			// interval.
			return m_cameraNo;
		}

		#region カメラNO用DependnecyProperty

		/// <summary>
		/// カメラ番号(無呼出し:-1)
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty
			= DependencyProperty.Register("MsuCameraNo",
					typeof(int),
					typeof(MsuFDropPanelControl),
					new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));
		
		/// <summary>
		/// 値の変更が発生したときにバインディング情報を切り替える
		/// </summary>
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuFDropPanelControl ctrl = (MsuFDropPanelControl)obj;
			int cameraNo = (int)obj.GetValue(CameraNoProperty);

			// A second change before the tick overwrites Tag, so only the latest camera number is
			// applied.
			ctrl.m_cameraChangeTimer.Tag = cameraNo;
			ctrl.m_cameraChangeTimer.Start();
		}

		/// <summary>
		/// カメラ切替完了遅延用のタイマーInterval満了
		/// </summary>
		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			// タイマーを止めてカメラ切替
			System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
			// Stopping turns the repeating timer into a single delayed call per change.
			timer.Stop();

			int cameraNo = (int)timer.Tag;
			SetCameraNo(cameraNo);
		}

		#endregion

		//=========================================================================
		/// <summary>
		/// カメラ番号を設定しバインディング情報を切り替える
		/// </summary>
		private void SetCameraNo(int cameraNo)
		{
			// Stored before rebinding, because AddBindingCollection reads m_cameraNo to choose its
			// binding source.
			m_cameraNo = cameraNo;

			#region バインディング情報クリア

			// Each item's text and Enable bindings to the previous camera are cleared first; with
			// a negative number the panel stays unbound.
			if (BindingOperations.IsDataBound(FDropGain.TextBoxControl, TextBox.TextProperty))
			{ BindingOperations.ClearBinding(FDropGain.TextBoxControl, TextBox.TextProperty); }

			if (BindingOperations.IsDataBound(FDropGain, MsuNormalItemControl.EnableProperty))
			{ BindingOperations.ClearBinding(FDropGain, MsuNormalItemControl.EnableProperty); }

			if (BindingOperations.IsDataBound(MaxGain.TextBoxControl, TextBox.TextProperty))
			{ BindingOperations.ClearBinding(MaxGain.TextBoxControl, TextBox.TextProperty); }

			if (BindingOperations.IsDataBound(MaxGain, MsuAnalogItemControl.EnableProperty))
			{ BindingOperations.ClearBinding(MaxGain, MsuAnalogItemControl.EnableProperty); }

			if (BindingOperations.IsDataBound(DropPoint.TextBoxControl, TextBox.TextProperty))
			{ BindingOperations.ClearBinding(DropPoint.TextBoxControl, TextBox.TextProperty); }

			if (BindingOperations.IsDataBound(DropPoint, MsuAnalogItemControl.EnableProperty))
			{ BindingOperations.ClearBinding(DropPoint, MsuAnalogItemControl.EnableProperty); }

			if (BindingOperations.IsDataBound(Roundness.TextBoxControl, TextBox.TextProperty))
			{ BindingOperations.ClearBinding(Roundness.TextBoxControl, TextBox.TextProperty); }

			if (BindingOperations.IsDataBound(Roundness, MsuAnalogItemControl.EnableProperty))
			{ BindingOperations.ClearBinding(Roundness, MsuAnalogItemControl.EnableProperty); }

			#endregion

			#region 新規バインディング情報の設定

			// A negative number means no camera; otherwise it indexes CnaValueArray directly and
			// must be inside its bounds.
			if (m_cameraNo >= 0)
			{
				//--- FDropGainプロパティをTextBoxにバインド

				Binding fDropGain = new Binding("FDropGain");
				fDropGain.Source = m_cna.CnaValueArray[m_cameraNo];
				fDropGain.Mode = BindingMode.OneWay;
				// FDropGain, MaxGain and Roundness share this converter; only DropPoint uses
				// ShortToRelPlusPaintDataConverter.
				fDropGain.Converter = new ShortToMasterWhiteGainPaintDataConverter();
				// Only the text is bound for FDropGain; it has no Enable MultiBinding.
				BindingOperations.SetBinding(FDropGain.TextBoxControl, TextBox.TextProperty, fDropGain);

				//--- MaxGainプロパティをTextBoxにバインド

				Binding maxGain = new Binding("MaxGain");
				maxGain.Source = m_cna.CnaValueArray[m_cameraNo];
				maxGain.Mode = BindingMode.OneWay;
				maxGain.Converter = new ShortToMasterWhiteGainPaintDataConverter();
				BindingOperations.SetBinding(MaxGain.TextBoxControl, TextBox.TextProperty, maxGain);

				//--- 次のプロパティをMaxGainのIsEnableにバインド

				MultiBinding maxGainEnable = new MultiBinding();
				Collection<BindingBase> maxGainBindings = maxGainEnable.Bindings;
				// Adds the five shared state bindings plus the item's own MaxGain value as a
				// sixth. EnableMultiValueConverter therefore sees Connect, CameraPower,
				// ReservePanelActive, Parallel, ReserveIrisMbActive and MaxGain, in that order.
				AddBindingCollection(maxGainBindings, "MaxGain");

				// コンバータ設定
				maxGainEnable.Converter = new EnableMultiValueConverter();
				maxGainEnable.Mode = BindingMode.OneWay;

				// IsEnableプロパティにバインド
				BindingOperations.SetBinding(MaxGain, MsuAnalogItemControl.EnableProperty, maxGainEnable);

				//--- DropPointプロパティをTextBoxにバインド

				Binding dropPoint = new Binding("DropPoint");
				dropPoint.Source = m_cna.CnaValueArray[m_cameraNo];
				dropPoint.Mode = BindingMode.OneWay;
				dropPoint.Converter = new ShortToRelPlusPaintDataConverter();
				BindingOperations.SetBinding(DropPoint.TextBoxControl, TextBox.TextProperty, dropPoint);

				//--- 次のプロパティをDropPointのIsEnableにバインド

				MultiBinding dropPointEnable = new MultiBinding();
				Collection<BindingBase> dropPointBindings = dropPointEnable.Bindings;
				// Uses the same six-value layout as MaxGain, with DropPoint as the last value.
				AddBindingCollection(dropPointBindings, "DropPoint");

				// コンバータ設定
				dropPointEnable.Converter = new EnableMultiValueConverter();
				dropPointEnable.Mode = BindingMode.OneWay;

				// IsEnableプロパティにバインド
				BindingOperations.SetBinding(DropPoint, MsuAnalogItemControl.EnableProperty, dropPointEnable);

				//--- RoundnessプロパティをTextBoxにバインド

				Binding roundness = new Binding("Roundness");
				roundness.Source = m_cna.CnaValueArray[m_cameraNo];
				roundness.Mode = BindingMode.OneWay;
				roundness.Converter = new ShortToMasterWhiteGainPaintDataConverter();
				BindingOperations.SetBinding(Roundness.TextBoxControl, TextBox.TextProperty, roundness);

				//--- 次のプロパティをRoundnessのIsEnableにバインド

				MultiBinding roundnessEnable = new MultiBinding();
				Collection<BindingBase> roundnessBindings = roundnessEnable.Bindings;
				// Uses the same layout again with Roundness last, so each of the three Enable
				// bindings also re-evaluates when its own value changes.
				AddBindingCollection(roundnessBindings, "Roundness");

				// コンバータ設定
				roundnessEnable.Converter = new EnableMultiValueConverter();
				roundnessEnable.Mode = BindingMode.OneWay;

				// IsEnableプロパティにバインド
				BindingOperations.SetBinding(Roundness, MsuAnalogItemControl.EnableProperty, roundnessEnable);
			}

			#endregion
		}

		//=========================================================================
		/// <summary>
		/// 次のプロパティをIsEnableにバインド
		/// </summary>
		//=========================================================================
		private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
		{
			// Does nothing when no camera is selected, which leaves the MultiBinding with no child
			// bindings; SetCameraNo calls this only after the same check.
			if (m_cameraNo >= 0)
			{
				// Connectプロパティ
				Binding connect = new Binding("Connect");
				// Every binding uses the selected camera's CnaValueArray entry as its source, so
				// the enable state follows only that camera.
				connect.Source = m_cna.CnaValueArray[m_cameraNo];
				connect.Mode = BindingMode.OneWay;
				bindings.Add(connect);

				// CameraPowerプロパティ
				Binding power = new Binding("CameraPower");
				power.Source = m_cna.CnaValueArray[m_cameraNo];
				power.Mode = BindingMode.OneWay;
				bindings.Add(power);

				// ReservePanelActiveプロパティ
				Binding reserve = new Binding("ReservePanelActive");
				reserve.Source = m_cna.CnaValueArray[m_cameraNo];
				reserve.Mode = BindingMode.OneWay;
				bindings.Add(reserve);

				// Parallelプロパティ
				Binding parallel = new Binding("Parallel");
				parallel.Source = m_cna.CnaValueArray[m_cameraNo];
				parallel.Mode = BindingMode.OneWay;
				bindings.Add(parallel);

				// ReserveIrisMbActiveプロパティ
				Binding reserveIrisMb = new Binding("ReserveIrisMbActive");
				reserveIrisMb.Source = m_cna.CnaValueArray[m_cameraNo];
				reserveIrisMb.Mode = BindingMode.OneWay;
				bindings.Add(reserveIrisMb);

				// 引数のプロパティ
				if (!string.IsNullOrEmpty(propertyName))
				{
					Binding iem = new Binding(propertyName);
					iem.Source = m_cna.CnaValueArray[m_cameraNo];
					iem.Mode = BindingMode.OneWay;
					bindings.Add(iem);
				}
			}
		}

		#region MaxGain

		// 相対値
		private void MaxGain_ChangeRel(short value)
		{
			// The current AllOn flag is forwarded as the first argument, and the value is sent
			// unchanged as a relative step, for example 3 or -3.
			m_cna.SendMaxGainCom(m_cna.AllOn, CommandModifier.CM_REL, value);
		}

		// 絶対値
		private void MaxGain_ChangeAbs(short value)
		{
			// Here the value is sent as an absolute setting rather than as a step.
			m_cna.SendMaxGainCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
		}

		// リセット
		private void MaxGain_Clear()
		{
			// All three Clear methods send CM_RESET with 0; ClearPanel calls them in turn.
			m_cna.SendMaxGainCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
		}

		#endregion

		#region DropPoint

		private void DropPoint_ChangeRel(short value)
		{
			// The drop point methods follow the MaxGain pattern: a relative step, an absolute
			// value and a reset, each sent with the current AllOn flag.
			m_cna.SendDropPointCom(m_cna.AllOn, CommandModifier.CM_REL, value);
		}

		private void DropPoint_ChangeAbs(short value)
		{
			m_cna.SendDropPointCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
		}

		private void DropPoint_Clear()
		{
			m_cna.SendDropPointCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
		}

		#endregion

		#region Roundness

		private void Roundness_ChangeRel(short value)
		{
			// Roundness uses the same three modifiers through SendRoundnessCom.
			m_cna.SendRoundnessCom(m_cna.AllOn, CommandModifier.CM_REL, value);
		}

		private void Roundness_ChangeAbs(short value)
		{
			m_cna.SendRoundnessCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
		}

		private void Roundness_Clear()
		{
			m_cna.SendRoundnessCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
		}

		#endregion

		/// <summary>
		/// パネルの状態を初期化する
		/// </summary>
		private void ClearPanel()
		{
			// FindResource throws if a resource key is missing, so both captions must be defined
			// in the application resources.
			string caption = (string)Application.Current.FindResource("AllClearCaption");
			// Any result other than OK sends nothing.
			if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption,
				MessageBoxButton.OKCancel) == MessageBoxResult.OK)
			{
				MaxGain_Clear();
				// Blocks the UI thread for 18 ms between sends, so the three resets go out about
				// 18 ms apart and the panel pauses for about 36 ms in total.
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				DropPoint_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				Roundness_Clear();
			}
		}
	}
}
