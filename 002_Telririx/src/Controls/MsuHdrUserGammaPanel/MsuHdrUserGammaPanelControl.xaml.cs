/*
 * Shows and steps the selected camera's HDR user gamma table. Initialize stores the Cnalib and the
 * shared object, creates a 10 ms timer and binds MsuCameraNo to that object. Each camera-number
 * change starts the timer, and its tick calls SetCameraNo. SetCameraNo clears every binding and,
 * for a number of 0 or more, binds the step control and the three labels to that camera's entry in
 * CnaValueArray. Stepping never writes the bound values itself: it only sends a relative table
 * command through Cnalib, and the display follows when the bound properties change.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Threading;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuNormalItem;

namespace Telririx.Controls.MsuHdrUserGammaPanel
{
	public partial class MsuHdrUserGammaPanelControl : UserControl, ICommandPanel
	{
		/// <summary>
		/// Set by Initialize; SetCameraNo, AddBindingCollection and No_ChangeRel all dereference
		/// it, so they depend on Initialize having run first.
		/// </summary>
		private Cnalib m_cna;
		private object m_msu;
		/// <summary>
		/// -1 means no camera; bindings are only built when it is 0 or more.
		/// </summary>
		private int m_cameraNo = -1;
		/// <summary>
		/// Moves the camera switch out of the property-changed callback; the pending camera number
		/// is carried in its Tag.
		/// </summary>
		private DispatcherTimer m_cameraChangeTimer;

		/// <summary>
		/// Registered as MsuCameraNo, the path bound in Initialize; because the default is -1, a
		/// source value of -1 raises no change callback.
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty =
			DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHdrUserGammaPanelControl),
			new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

		public MsuHdrUserGammaPanelControl()
		{
			InitializeComponent();
		}

		public void Initialize(Cnalib cna, object msu)
		{
			m_cna = cna;
			m_msu = msu;

			// The timer must exist before the binding below is set, because setting that binding
			// can raise OnCameraNoChanged at once, and that callback starts this timer.
			m_cameraChangeTimer = new DispatcherTimer();
			m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			//カメラ番号バインド用の共通カメラ番号と結合
			Binding cameraNoBinding = new Binding("MsuCameraNo");
			cameraNoBinding.Source = m_msu;
			cameraNoBinding.Mode = System.Windows.Data.BindingMode.OneWay;
			// OneWay: the panel follows the shared camera number and never writes it back.
			BindingOperations.SetBinding(this, CameraNoProperty, cameraNoBinding);

			//HDRユーザガンマ登録No
			No.Enable = false;
		}

		public Cnalib GetCna()
		{
			return m_cna;
		}

		public string GetPanelName()
		{
			return "HDR User Gamma";
		}

		public PanelId GetPanelId()
		{
			return PanelId.PI_HDR_USER_GAMMA;
		}

		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		//カメラ番号が更新された時の処理
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuHdrUserGammaPanelControl hdrUserGammaPanelControl = (MsuHdrUserGammaPanelControl)obj;
			// Reads the value just stored, the same as args.NewValue.
			int cameraNo = (int)obj.GetValue(CameraNoProperty);

			// Each change overwrites Tag, so the tick applies whatever number was stored last.
			hdrUserGammaPanelControl.m_cameraChangeTimer.Tag = cameraNo;
			hdrUserGammaPanelControl.m_cameraChangeTimer.Start();
		}

		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			DispatcherTimer timer = sender as DispatcherTimer;
			// Stopping first makes each start produce a single tick; the next camera change starts
			// the timer again.
			timer.Stop();

			int cameraNo = (int)timer.Tag;
			SetCameraNo(cameraNo);
		}

		private void SetCameraNo(int cameraNo)
		{
			// The field must be set before AddBindingCollection runs, because that method reads
			// the field rather than a parameter.
			m_cameraNo = cameraNo;

			// Every old binding is removed first so that no control keeps showing the previous
			// camera; with a negative number the controls are left unbound.
			if (BindingOperations.IsDataBound(No.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(No.TextBoxControl, TextBox.TextProperty);
			}

			if (BindingOperations.IsDataBound(No, MsuNormalItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(No, MsuNormalItemControl.EnableProperty);
			}

			if (BindingOperations.IsDataBound(lblName, System.Windows.Controls.Label.ContentProperty))
			{
				BindingOperations.ClearBinding(lblName, System.Windows.Controls.Label.ContentProperty);
			}

			if (BindingOperations.IsDataBound(lblOetf, System.Windows.Controls.Label.ContentProperty))
			{
				BindingOperations.ClearBinding(lblOetf, System.Windows.Controls.Label.ContentProperty);
			}

			if (BindingOperations.IsDataBound(lblDRange, System.Windows.Controls.Label.ContentProperty))
			{
				BindingOperations.ClearBinding(lblDRange, System.Windows.Controls.Label.ContentProperty);
			}

			// Only the lower bound is checked, so the number must also be a valid index into
			// CnaValueArray.
			if (m_cameraNo >= 0)
			{
				//HDRユーザガンマ登録No
				Binding HdrUserGammaTableBinding = 
                    new Binding("HdrUserGammaTable");
				// Example: camera 2 binds the text to CnaValueArray[2].HdrUserGammaTable, shown
				// through CnaByteValueToDecStringConverter.
				HdrUserGammaTableBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				HdrUserGammaTableBinding.Converter = new CnaByteValueToDecStringConverter();
				HdrUserGammaTableBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(No.TextBoxControl, TextBox.TextProperty, HdrUserGammaTableBinding);

				MultiBinding noMB = new MultiBinding();
				var noBindingCol = noMB.Bindings;
				// Enable gets the five shared conditions plus HdrUserGammaTable, and
				// EnableMultiValueConverter receives them in that order, so reordering changes
				// which value sits at each index.
				AddBindingCollection(noBindingCol, "HdrUserGammaTable");

				noMB.Converter = new EnableMultiValueConverter();
				noMB.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(No, MsuNormalItemControl.EnableProperty, noMB);

				//HDRユーザガンマ登録Name
				MultiBinding nameMB = new MultiBinding();
				var nameBindingCol = nameMB.Bindings;
                // Each label binds the table together with its own text property, so it
                // re-evaluates when either the selected table or the stored text changes.
                nameBindingCol.Add(new Binding("HdrUserGammaTable")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay
				});
				nameBindingCol.Add(new Binding("HdrUserGammaFileName")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay
				});

				// All three labels use the same converter type; only the second binding's property
				// differs between them.
				nameMB.Converter = new CnaByteValueToHdrUserGammaInfoMultiValueConverter();
				nameMB.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(lblName, System.Windows.Controls.Label.ContentProperty, nameMB);

				//HDRユーザガンマ登録OETF
				MultiBinding oetfMB = new MultiBinding();
				var oetfBindingCol = oetfMB.Bindings;
				oetfBindingCol.Add(new Binding("HdrUserGammaTable")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay
				});
				oetfBindingCol.Add(new Binding("HdrUserGammaOetfName")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay
				});

				oetfMB.Converter = new CnaByteValueToHdrUserGammaInfoMultiValueConverter();
				oetfMB.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(lblOetf, System.Windows.Controls.Label.ContentProperty, oetfMB);

				//HDRユーザガンマ登録Dレンジ
				MultiBinding dRangeMB = new MultiBinding();
				var dRangeBindingCol = dRangeMB.Bindings;
				dRangeBindingCol.Add(new Binding("HdrUserGammaTable")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay
				});
				dRangeBindingCol.Add(new Binding("HdrUserGammaDRangeName")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay
				});

				dRangeMB.Converter = new CnaByteValueToHdrUserGammaInfoMultiValueConverter();
				dRangeMB.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(lblDRange, System.Windows.Controls.Label.ContentProperty, dRangeMB);
			}
		}

		//Enable条件のバインドをパネル作成時に作る処理
		private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
		{
			// Adds nothing for a negative camera and leaves the passed collection unchanged.
			if (m_cameraNo >= 0)
			{
				//接続状態
				Binding connectBinding = new Binding("Connect");
				connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				connectBinding.Mode = System.Windows.Data.BindingMode.OneWay;
				bindings.Add(connectBinding);

				//CAM電源
				Binding cameraPowerBinding = new Binding("CameraPower");
				cameraPowerBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				cameraPowerBinding.Mode = System.Windows.Data.BindingMode.OneWay;
				bindings.Add(cameraPowerBinding);

				//Reserveパネルアクティブ
				Binding reservePanelActiveBinding = new Binding("ReservePanelActive");
				reservePanelActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				reservePanelActiveBinding.Mode = System.Windows.Data.BindingMode.OneWay;
				bindings.Add(reservePanelActiveBinding);

				//並行マスタースレーブ設定
				Binding parallelBinding = new Binding("Parallel");
				parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				parallelBinding.Mode = System.Windows.Data.BindingMode.OneWay;
				bindings.Add(parallelBinding);

				//Reserve:IRIS/MB表示
				Binding reserveIrisMbActiveBinding = new Binding("ReserveIrisMbActive");
				reserveIrisMbActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				reserveIrisMbActiveBinding.Mode = System.Windows.Data.BindingMode.OneWay;
				bindings.Add(reserveIrisMbActiveBinding);
		
				// A null or empty propertyName adds only the five shared conditions.
				if (!string.IsNullOrEmpty(propertyName))
				{
					Binding propertyBinding = new Binding(propertyName);
					propertyBinding.Source = m_cna.CnaValueArray[m_cameraNo];
					propertyBinding.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(propertyBinding);
				}
			}
		}

		//HDRユーザガンマ登録Up/Down
		private void No_ChangeRel(short value)
		{
			// Only the sign of value matters: 3 or 5 both send 128, while -1 and 0 both send 64.
			// The current AllOn flag goes in as the first argument, together with
			// MODIFIER_CURRENT.
			if (value > 0)
			{
				m_cna.SendHdrUserGammaTableCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
			}
			else
			{
				m_cna.SendHdrUserGammaTableCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
			}

		}
	}
}
