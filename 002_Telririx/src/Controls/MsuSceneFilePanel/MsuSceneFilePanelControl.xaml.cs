/*
 * Shows one store button and 32 scene buttons for whichever camera the object passed to Initialize
 * names through its MsuCameraNo property. A one-way binding feeds that number into a dependency
 * property, whose change callback hands it to a short timer, and the timer tick calls SetCameraNo.
 * SetCameraNo tears down and rebuilds the style, visibility and enable bindings of every button
 * against that camera's entry in CnaValueArray. Button presses go to SendStore or SendScene, which
 * choose the command from the camera's current store and recall state.
 */
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace Telririx.Controls.MsuSceneFilePanel
{
	/// <summary>
	/// SceneFilePanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuSceneFilePanelControl : UserControl, ICommandPanel
	{
		/// <summary>
		/// Defaults to -1, which SetCameraNo and SendScene treat as "no camera" and skip.
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuSceneFilePanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));
		/// <summary>
		/// The camera number actually applied to the bindings; it changes only on the timer tick,
		/// so it can lag the dependency property by one interval.
		/// </summary>
		private int m_cameraNo = -1;
		private Cnalib m_cna;
		private object m_msu;
		private DispatcherTimer m_cameraChangeTimer;
		/// <summary>
		/// Index i holds the button for scene i + 1; filled in Initialize, so it is all null before
		/// that call.
		/// </summary>
		private CustomButton[] sbtn = new CustomButton[32];

		public MsuSceneFilePanelControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must run before the control is used: it fills sbtn and creates the timer that
		/// OnCameraNoChanged relies on.
		/// </summary>
		public void Initialize(Cnalib cna, object msu)
		{
			this.m_cna = cna;
			this.m_msu = msu;

			sbtn[0] = this.buttonScene1;
			sbtn[1] = this.buttonScene2;
			sbtn[2] = this.buttonScene3;
			sbtn[3] = this.buttonScene4;
			sbtn[4] = this.buttonScene5;
			sbtn[5] = this.buttonScene6;
			sbtn[6] = this.buttonScene7;
			sbtn[7] = this.buttonScene8;
			sbtn[8] = this.buttonScene9;
			sbtn[9] = this.buttonScene10;
			sbtn[10] = this.buttonScene11;
			sbtn[11] = this.buttonScene12;
			sbtn[12] = this.buttonScene13;
			sbtn[13] = this.buttonScene14;
			sbtn[14] = this.buttonScene15;
			sbtn[15] = this.buttonScene16;
			sbtn[16] = this.buttonScene17;
			sbtn[17] = this.buttonScene18;
			sbtn[18] = this.buttonScene19;
			sbtn[19] = this.buttonScene20;
			sbtn[20] = this.buttonScene21;
			sbtn[21] = this.buttonScene22;
			sbtn[22] = this.buttonScene23;
			sbtn[23] = this.buttonScene24;
			sbtn[24] = this.buttonScene25;
			sbtn[25] = this.buttonScene26;
			sbtn[26] = this.buttonScene27;
			sbtn[27] = this.buttonScene28;
			sbtn[28] = this.buttonScene29;
			sbtn[29] = this.buttonScene30;
			sbtn[30] = this.buttonScene31;
			sbtn[31] = this.buttonScene32;

			// The timer is created before the binding below, because SetBinding can push a value
			// at once, and OnCameraNoChanged would then start a timer that does not exist yet.
			m_cameraChangeTimer = new DispatcherTimer();
			m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			Binding cameraBinding = new Binding("MsuCameraNo");
			cameraBinding.Source = this.m_msu;
			cameraBinding.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this, MsuSceneFilePanelControl.CameraNoProperty, cameraBinding);

			// Disable the buttons until the camera bindings are set, since changing the camera resets the mode asynchronously.
			this.buttonStore.IsEnabled = false;
			foreach (CustomButton ctrl in sbtn)
			{
				ctrl.IsEnabled = false;
			}

		}

		public Cnalib GetCna()
		{
			return m_cna;
		}

		public string GetPanelName()
		{
			return "Scene File";
		}

		public PanelId GetPanelId()
		{
			return PanelId.PI_SCENE_FILE;
		}

		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		// Static Methods

		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			// Only the newest value is kept in Tag, so the tick applies whatever number was stored
			// last before it fired.
			MsuSceneFilePanelControl ctrl = (MsuSceneFilePanelControl)obj;
			int value = (int)obj.GetValue(MsuSceneFilePanelControl.CameraNoProperty);

			ctrl.m_cameraChangeTimer.Tag = value;
			ctrl.m_cameraChangeTimer.Start();
		}

		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			DispatcherTimer timer = sender as DispatcherTimer;
			// Stopping first makes each camera change apply once rather than on every interval.
			timer.Stop();
			int value = (int)timer.Tag;
			SetCameraNo(value);
		}

		private void SetCameraNo(int cameraNo)
		{
			// Set before any binding is built, because AddBindingCollection reads m_cameraNo to
			// choose the source.
			this.m_cameraNo = cameraNo;

			// Remove Binding
			if (BindingOperations.IsDataBound(buttonStore, CustomButton.StyleProperty))
			{
				BindingOperations.ClearBinding(buttonStore, CustomButton.StyleProperty);
			}
			if (BindingOperations.IsDataBound(buttonStore, CustomButton.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(buttonStore, CustomButton.IsEnabledProperty);
			}

			// Old bindings are cleared from every button so none of them keeps following the
			// previously selected camera.
			for (int i = 0; i < sbtn.Length; i++)
			{
				if (BindingOperations.IsDataBound(sbtn[i], CustomButton.StyleProperty))
				{
					BindingOperations.ClearBinding(sbtn[i], CustomButton.StyleProperty);
				}
				if (BindingOperations.IsDataBound(sbtn[i], CustomButton.IsEnabledProperty))
				{
					BindingOperations.ClearBinding(sbtn[i], CustomButton.IsEnabledProperty);
				}
			}

			// Add Binding
			if (m_cameraNo >= 0)
			{
				Binding styleBinding = new Binding("ScenefileStore");
				styleBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				styleBinding.Mode = BindingMode.OneWay;
				// The store button's look follows the camera's ScenefileStore flag.
				styleBinding.Converter = new BoolToRedCustomButtonStyleConverter();
				BindingOperations.SetBinding(buttonStore, CustomButton.StyleProperty, styleBinding);

				MultiBinding enableBinding = new MultiBinding();
				Collection<BindingBase> bindings = enableBinding.Bindings;
				// With no extra property name, the store button's enable state depends only on the
				// five shared camera-state values.
				AddBindingCollection(bindings, null);
				enableBinding.Converter = new EnableMultiValueConverter();
				enableBinding.Mode = BindingMode.OneWay;
				enableBinding.ConverterParameter = (byte)6;

				BindingOperations.SetBinding(buttonStore, CustomButton.IsEnabledProperty, enableBinding);

				for (int i = 0; i < sbtn.Length; i++)
				{
					Binding sceneStyleBinding = new Binding("ScenefileRecalledNo");
					sceneStyleBinding.Source = m_cna.CnaValueArray[m_cameraNo];
					sceneStyleBinding.Mode = BindingMode.OneWay;
					sceneStyleBinding.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();
					// Parameters are 1-based scene numbers, so sbtn[4], which is buttonScene5,
					// gets 5 and is compared against ScenefileRecalledNo and ScenefileCount.
					sceneStyleBinding.ConverterParameter = (i + 1);
					BindingOperations.SetBinding(sbtn[i], CustomButton.StyleProperty, sceneStyleBinding);

					Binding sceneVisibilityBinding = new Binding("ScenefileCount");
					sceneVisibilityBinding.Source = m_cna.CnaValueArray[m_cameraNo];
					sceneVisibilityBinding.Mode = BindingMode.OneWay;
					sceneVisibilityBinding.Converter = new SceneBtnVisibilityConverter();
					sceneVisibilityBinding.ConverterParameter = (i + 1);
					BindingOperations.SetBinding(sbtn[i], CustomButton.VisibilityProperty, sceneVisibilityBinding);

					MultiBinding sceneEnableBinding = new MultiBinding();
					Collection<BindingBase> collection = sceneEnableBinding.Bindings;
					// Scene buttons add ScenefileCount as a sixth input after the five shared
					// ones, so the converter receives it last.
					AddBindingCollection(collection, "ScenefileCount");
					sceneEnableBinding.Converter = new EnableMultiValueConverter();
					sceneEnableBinding.Mode = BindingMode.OneWay;

					BindingOperations.SetBinding(sbtn[i], CustomButton.IsEnabledProperty, sceneEnableBinding);
				}
			}
		}

		/// <summary>
		/// Adds Connect, CameraPower, ReservePanelActive, Parallel and ReserveIrisMbActive in that
		/// fixed order, then propertyName if one is given; the converter sees values in this order.
		/// Adds nothing when no camera is selected.
		/// </summary>
		private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
		{
			if (this.m_cameraNo >= 0)
			{
				Binding connectBinding = new Binding("Connect");
				connectBinding.Source = m_cna.CnaValueArray[this.m_cameraNo];
				connectBinding.Mode = BindingMode.OneWay;
				bindings.Add(connectBinding);

				Binding powerBinding = new Binding("CameraPower");
				powerBinding.Source = m_cna.CnaValueArray[this.m_cameraNo];
				powerBinding.Mode = BindingMode.OneWay;
				bindings.Add(powerBinding);

				Binding reserveBinding = new Binding("ReservePanelActive");
				reserveBinding.Source = m_cna.CnaValueArray[this.m_cameraNo];
				reserveBinding.Mode = BindingMode.OneWay;
				bindings.Add(reserveBinding);

				Binding parallelBinding = new Binding("Parallel");
				parallelBinding.Source = m_cna.CnaValueArray[this.m_cameraNo];
				parallelBinding.Mode = BindingMode.OneWay;
				bindings.Add(parallelBinding);

				Binding miBinding = new Binding("ReserveIrisMbActive");
				miBinding.Source = m_cna.CnaValueArray[this.m_cameraNo];
				miBinding.Mode = BindingMode.OneWay;
				bindings.Add(miBinding);

				if (!string.IsNullOrEmpty(propertyName))
				{
					Binding valueBinding = new Binding(propertyName);
					valueBinding.Source = m_cna.CnaValueArray[this.m_cameraNo];
					valueBinding.Mode = BindingMode.OneWay;
					bindings.Add(valueBinding);
				}
			}
		}

		// Button CLick

		private void buttonStore_Click(object sender, RoutedEventArgs e)
		{
			// Both Click and PreviewMouseLeftButtonDown are wired, and ButtonTrigger picks which
			// of the two sends, so each press sends one command.
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				SendStore();
			}
		}

		private void buttonStore_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendStore();
			}
		}

		/// <summary>
		/// Sends through m_cna without looking at m_cameraNo.
		/// </summary>
		private void SendStore()
		{
			m_cna.SetSceneStoreOn();
		}

		private void buttonSceneNo_Click(object sender, RoutedEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				SendScene((CustomButton)sender);
			}
		}

		private void buttonSceneNo_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendScene((CustomButton)sender);
			}
		}

		private void SendScene(CustomButton ctrl)
		{
			// The scene number comes from the button's position in sbtn, not from its caption; it
			// stays -1 if the sender is not in sbtn.
			int sceneNo = -1;
			for (int i = 0; i < sbtn.Length; i++)
			{
				if (ctrl == sbtn[i])
				{
					sceneNo = i + 1;
					break;
				}
			}

			if( m_cameraNo >= 0 )
			{
				// Store mode stores into the pressed scene and then calls SetSceneStoreOn again,
				// which is the same call the store button makes.
				if (m_cna.CnaValueArray[m_cameraNo].ScenefileStore)
				{
					// Store Mode
					// Send Recall without Mode Transition
					m_cna.SendSceneStoreCom(m_cna.AllOn, (byte)sceneNo, false);
					// Runs after the store command, so it comes second on every store.
					m_cna.SetSceneStoreOn();
				}
				else
				{
					// Recall
					if ((m_cna.CnaValueArray[m_cameraNo].ScenefileRecalledNo.m_valid == true) && (m_cna.CnaValueArray[m_cameraNo].ScenefileRecalledNo.m_value == sceneNo))
					{
						// Cancel
						m_cna.SendSceneRecallCancelCom(m_cna.AllOn, false);
					}
					else
					{
						//Send Recall Command
						m_cna.SendSceneRecallCom(m_cna.AllOn, (byte)sceneNo, false);
					}
				}
			}
		}

	}
}
