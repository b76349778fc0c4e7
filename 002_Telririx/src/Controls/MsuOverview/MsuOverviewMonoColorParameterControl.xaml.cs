/*
 * Shows and edits one camera's monochrome on/off, saturation and hue, and sends each edit through
 * the shared Cnalib with its AllOn address. Initialize must run first: it stores the Cnalib and
 * leaves the three child controls disabled with their labels collapsed. SetCameraNo then clears
 * the old bindings and rebinds the controls to that camera's entry in CnaValueArray. Each
 * control's Enable comes from a multi-binding over status properties built by
 * AddBindingCollection. ClearPanel confirms and then clears saturation and hue, while CopyPanel
 * packs the current camera's valid values into command buffers and resends them to each chosen
 * connected camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuRadioItem;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;
using Telririx.Common.CommandPanelIF;
using Telririx.Common;
using Telririx.CommonControls;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// 概観モノカラー設定のパネルを表します。
	/// </summary>
	public partial class MsuOverviewMonoColorParameterControl : UserControl, ICommandPanel
	{
		/// <summary>
		/// Cna
		/// </summary>
		private Cnalib m_cna;

		/// <summary>
		/// パネルが初期化済みかどうか
		/// </summary>
		public bool IsInitializedPrmCtrl { get; internal set; }

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public MsuOverviewMonoColorParameterControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// パネル初期化。
		/// </summary>
		/// <param name="cna">cna</param>
		public void Initialize(Cnalib cna)
		{
			// Because of this guard, a second call keeps the first Cnalib and leaves the controls
			// untouched. Uninitialize resets the flag so the panel can be initialized again.
			if (this.IsInitializedPrmCtrl == false)
			{
				this.m_cna = cna;

				// All three controls stay disabled until SetCameraNo binds their Enable to a
				// camera's state.
				this.btnMonoColor.Enable = false;
				this.Saturation.Enable = false;
				this.Hue.Enable = false;
				this.btnMonoColor.LabelVisibility = System.Windows.Visibility.Collapsed;
				this.Saturation.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
				this.Hue.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
				this.IsInitializedPrmCtrl = true;
			}
		}

		/// <summary>
		/// 終了。
		/// </summary>
		public void Uninitialize()
		{
			if (this.IsInitializedPrmCtrl == true)
			{
				// Setting m_cna to null before SetCameraNo(-1) is harmless, because -1 makes every
				// queued binding block skip its body. The call still clears the existing bindings
				// and disables the controls.
				this.m_cna = null;
				this.SetCameraNo(-1);
				this.IsInitializedPrmCtrl = false;
			}
		}

		/// <summary>
		/// CNAを取得します。
		/// </summary>
		/// <returns></returns>
		public Cnalib GetCna()
		{
			return this.m_cna;
		}

		/// <summary>
		/// パネル名を取得します。
		/// </summary>
		/// <returns></returns>
		public string GetPanelName()
		{
			return "Mono Color";
		}

		/// <summary>
		/// パネルIDを取得します。
		/// </summary>
		public PanelId GetPanelId()
		{
			return PanelId.PI_OVERVIEW_MONO_COLOR;
		}

		/// <summary>
		/// アドレス。
		/// </summary>
		/// <remarks>-1:No camera</remarks>
		private int m_cameraNo = -1;

		/// <summary>
		/// アドレスを取得します。
		/// </summary>
		/// <returns></returns>
		/// <remarks>-1:No camera</remarks>
		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		/// <summary>
		/// アドレスをセットします。
		/// </summary>
		/// <param name="cameraNo"></param>
		/// <remarks>-1:No camera</remarks>
		public void SetCameraNo(int cameraNo)
		{
			// The controls are disabled and the old bindings removed first, so nothing stays tied
			// to the previous camera while the new bindings are built.
			m_cameraNo = cameraNo;
			this.btnMonoColor.Enable = false;
			this.Saturation.Enable = false;
			this.Hue.Enable = false;

			//バインドリセット
			if (System.Windows.Data.BindingOperations.IsDataBound(btnMonoColor, MsuRadioItemControl.StateProperty))
			{
				System.Windows.Data.BindingOperations.ClearBinding(btnMonoColor, MsuRadioItemControl.StateProperty);
			}
			if (System.Windows.Data.BindingOperations.IsDataBound(btnMonoColor, MsuRadioItemControl.EnableProperty))
			{
				System.Windows.Data.BindingOperations.ClearBinding(btnMonoColor, MsuRadioItemControl.EnableProperty);
			}
			if (System.Windows.Data.BindingOperations.IsDataBound(Saturation.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
			{
				System.Windows.Data.BindingOperations.ClearBinding(Saturation.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
			}
			if (System.Windows.Data.BindingOperations.IsDataBound(Saturation, MsuAnalogItemControl.EnableProperty))
			{
				System.Windows.Data.BindingOperations.ClearBinding(Saturation, MsuAnalogItemControl.EnableProperty);
			}

			if (System.Windows.Data.BindingOperations.IsDataBound(Hue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
			{
				System.Windows.Data.BindingOperations.ClearBinding(Hue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
			}
			if (System.Windows.Data.BindingOperations.IsDataBound(Hue, MsuAnalogItemControl.EnableProperty))
			{
				System.Windows.Data.BindingOperations.ClearBinding(Hue, MsuAnalogItemControl.EnableProperty);
			}

			// A thread pool worker queues the binding setup and marshals it back to the UI thread
			// in three separate Dispatcher.Invoke calls. Each block reads m_cameraNo again when it
			// runs rather than capturing it, so a later SetCameraNo(-1) that runs in between makes
			// the remaining blocks skip.
			System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
			{
				this.Dispatcher.Invoke(() =>
				{
					if (m_cameraNo >= 0)
					{
						// The radio State follows MonocolorOn one way, and the converter turns the
						// CNA bool value into a radio state.
						System.Windows.Data.Binding bindingMonocolor = new System.Windows.Data.Binding("MonocolorOn");
						bindingMonocolor.Source = this.m_cna.CnaValueArray[m_cameraNo];
						bindingMonocolor.Mode = System.Windows.Data.BindingMode.OneWay;
						bindingMonocolor.Converter = new CnaBoolValueToRadioStateConverter();
						System.Windows.Data.BindingOperations.SetBinding(btnMonoColor, MsuRadioItemControl.StateProperty, bindingMonocolor);

						// Enable is a multi-binding over the five status properties plus the
						// control's own value property, so it is re-evaluated whenever any of them
						// changes. EnableMultiValueConverter produces the result.
						System.Windows.Data.MultiBinding bindingMono = new System.Windows.Data.MultiBinding();
						System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsMono = bindingMono.Bindings;
						this.AddBindingCollection(bindingsMono, "MonocolorOn");
						bindingMono.Converter = new EnableMultiValueConverter();
						bindingMono.Mode = System.Windows.Data.BindingMode.OneWay;
						System.Windows.Data.BindingOperations.SetBinding(this.btnMonoColor, MsuRadioItemControl.EnableProperty, bindingMono);
					}
				});
				this.Dispatcher.Invoke(() =>
				{
					if (m_cameraNo >= 0)
					{
						System.Windows.Data.Binding bindingMonoSat = new System.Windows.Data.Binding("MonocolorSat");
						bindingMonoSat.Source = this.m_cna.CnaValueArray[m_cameraNo];
						bindingMonoSat.Mode = System.Windows.Data.BindingMode.OneWay;
						// Saturation and hue use different converters from short to display text.
						// All bindings here are OneWay, so edits reach the camera only through the
						// ChangeRel, ChangeAbs and Clear handlers, never through the binding.
						bindingMonoSat.Converter = new ShortToNormalPaintDataConverter();
						System.Windows.Data.BindingOperations.SetBinding(this.Saturation.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, bindingMonoSat);

						System.Windows.Data.MultiBinding bindingSat = new System.Windows.Data.MultiBinding();
						System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsSat = bindingSat.Bindings;
						this.AddBindingCollection(bindingsSat, "MonocolorSat");
						bindingSat.Converter = new EnableMultiValueConverter();
						bindingSat.Mode = System.Windows.Data.BindingMode.OneWay;
						System.Windows.Data.BindingOperations.SetBinding(this.Saturation, MsuAnalogItemControl.EnableProperty, bindingSat);
					}
				});
				this.Dispatcher.Invoke(() =>
				{
					if (m_cameraNo >= 0)
					{
						System.Windows.Data.Binding bindingMonoHue = new System.Windows.Data.Binding("MonocolorHue");
						bindingMonoHue.Source = this.m_cna.CnaValueArray[m_cameraNo];
						bindingMonoHue.Mode = System.Windows.Data.BindingMode.OneWay;
						bindingMonoHue.Converter = new ShortToAbsPPhasePaintDataConverter();
						System.Windows.Data.BindingOperations.SetBinding(this.Hue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, bindingMonoHue);

						System.Windows.Data.MultiBinding bindingHue = new System.Windows.Data.MultiBinding();
						System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindingsHue = bindingHue.Bindings;
						this.AddBindingCollection(bindingsHue, "MonocolorHue");
						bindingHue.Converter = new EnableMultiValueConverter();
						bindingHue.Mode = System.Windows.Data.BindingMode.OneWay;
						System.Windows.Data.BindingOperations.SetBinding(this.Hue, MsuAnalogItemControl.EnableProperty, bindingHue);
					}
				});
			});

		}

		/// <summary>
		/// バインディングにコレクションを追加します。
		/// </summary>
		/// <param name="bindings"></param>
		/// <param name="propertyName">プロパティ名。</param>
		private void AddBindingCollection(System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindings, string propertyName)
		{
			// With no camera (-1) nothing is added, and the multi-binding stays empty.
			if (this.m_cameraNo >= 0)
			{
				// The order is fixed: Connect, CameraPower, ReservePanelActive, Parallel,
				// ReserveIrisMbActive, then the optional value property. EnableMultiValueConverter
				// receives the values in this index order, so reordering would change which
				// property it reads at each position.
				System.Windows.Data.Binding bindingConnect = new System.Windows.Data.Binding("Connect");
				bindingConnect.Source = this.m_cna.CnaValueArray[m_cameraNo];
				bindingConnect.Mode = System.Windows.Data.BindingMode.OneWay;
				bindings.Add(bindingConnect);

				System.Windows.Data.Binding bindingCameraPower = new System.Windows.Data.Binding("CameraPower");
				bindingCameraPower.Source = this.m_cna.CnaValueArray[m_cameraNo];
				bindingCameraPower.Mode = System.Windows.Data.BindingMode.OneWay;
				bindings.Add(bindingCameraPower);

				System.Windows.Data.Binding bindingReservePanelActive = new System.Windows.Data.Binding("ReservePanelActive");
				bindingReservePanelActive.Source = this.m_cna.CnaValueArray[m_cameraNo];
				bindingReservePanelActive.Mode = System.Windows.Data.BindingMode.OneWay;
				bindings.Add(bindingReservePanelActive);

				//パラレル
				System.Windows.Data.Binding bindingParallel = new System.Windows.Data.Binding("Parallel");
				bindingParallel.Source = this.m_cna.CnaValueArray[m_cameraNo];
				bindingParallel.Mode = System.Windows.Data.BindingMode.OneWay;
				bindings.Add(bindingParallel);

				//ReserveIrisMb
				System.Windows.Data.Binding bindingReserveIrisMbActive = new System.Windows.Data.Binding("ReserveIrisMbActive");
				bindingReserveIrisMbActive.Source = this.m_cna.CnaValueArray[m_cameraNo];
				bindingReserveIrisMbActive.Mode = System.Windows.Data.BindingMode.OneWay;
				bindings.Add(bindingReserveIrisMbActive);

				// A null or empty name adds only the five status bindings.
				if (!string.IsNullOrEmpty(propertyName))
				{
					System.Windows.Data.Binding bindingValue = new System.Windows.Data.Binding(propertyName);
					bindingValue.Source = this.m_cna.CnaValueArray[m_cameraNo];
					bindingValue.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(bindingValue);
				}
			}
		}

		/// <summary>
		/// btnMonoColor_RadioButtonClick
		/// </summary>
		private void btnMonoColor_RadioButtonClick(bool on_off)
		{
			// The write goes to the AllOn address, not to m_cameraNo. The bound State changes only
			// when the CNA value itself updates.
			this.m_cna.SendMonocolorOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
		}

		/// <summary>
		/// Saturation_ChangeRelイベント。
		/// </summary>
		/// <param name="value">値。</param>
		private void Saturation_ChangeRel(short value)
		{
			// PLUS sends value as a relative step, while the ChangeAbs handlers use WRITE to send
			// an absolute value.
			this.m_cna.SendMonocolorSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		/// <summary>
		/// Saturation_ChangeAbsイベント。
		/// </summary>
		/// <param name="value">値。</param>
		private void Saturation_ChangeAbs(short value)
		{
			this.m_cna.SendMonocolorSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		/// <summary>
		/// Saturation_Clearイベント。
		/// </summary>
		private void Saturation_Clear()
		{
			// CLR is sent with a value of 0. The hue handler below follows the same pattern.
			this.m_cna.SendMonocolorSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}

		/// <summary>
		/// Hue_ChangeRelイベント。
		/// </summary>
		/// <param name="value">値。</param>
		private void Hue_ChangeRel(short value)
		{
			this.m_cna.SendMonocolorHueCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		/// <summary>
		/// Hue_ChangeAbsイベント。
		/// </summary>
		/// <param name="value">値。</param>
		private void Hue_ChangeAbs(short value)
		{
			this.m_cna.SendMonocolorHueCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		/// <summary>
		/// Hue_Clearイベント。
		/// </summary>
		private void Hue_Clear()
		{
			this.m_cna.SendMonocolorHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}


		#region パネル内部処理

		/// <summary>
		/// パネルクリア。
		/// </summary>
		private void ClearPanel()
		{
			// The caption and message are looked up in application resources, and FindResource
			// throws if either key is missing.
			string caption = (string)System.Windows.Application.Current.FindResource("AllClearCaption");
			if (MessageBoxBlackWindow.Show((string)System.Windows.Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.OK)
			{
				this.Saturation_Clear();
				// The calling thread sleeps for 18 ms between the saturation clear and the hue
				// clear.
				System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.Hue_Clear();
			}
		}

		/// <summary>
		/// パネルコピー。
		/// </summary>
		private void CopyPanel()
		{
			int[] cams;
			App app = (App)System.Windows.Application.Current;
			// Without a selected camera, the dialog is never shown.
			if (m_cameraNo >= 0)
			{
				OverviewCopyToWindow win = new OverviewCopyToWindow(m_cameraNo, this.m_cna);
				win.Owner = app.MainWindow;
				win.ShowInTaskbar = false;
				win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
				// ShowDialog returns a nullable bool, and only an explicit true continues, so
				// cancelling or closing the dialog does nothing.
				if (win.ShowDialog() == true)
				{
					cams = win.OverviewCopyToCheckOn;
					// A null or empty selection ends the copy here.
					if ((cams == null) || (cams.Count() <= 0))
						return; //ひとつもチェックがなかったら終了

					// The packing and the 50 ms pauses between sends run on a worker thread rather
					// than on the UI thread.
					Cnalib srcCna = m_cna;
					int srcCameraNo = m_cameraNo;
					System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
					{
						Cnalib m_cna = srcCna;
						int m_cameraNo = srcCameraNo;
						List<byte[]> coms = new List<byte[]>();
						if (m_cna.CnaValueArray[m_cameraNo].Connect)
						{
							// com is a 61-byte buffer whose byte 0 starts at 0. Each loop calls
							// the Send method with this buffer, and while the call returns false
							// with com[0] above 0, the filled buffer is stored and the same value
							// is retried in a fresh one. If the call returns false with com[0]
							// still 0, the loop simply ends.
							byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
							{
								com[0] = 0;
								// Only values whose m_valid is set are packed, each addressed to
								// the source camera through an AddressModifier cast.
								if (m_cna.CnaValueArray[m_cameraNo].MonocolorOn.m_valid)
								{
									while (m_cna.SendMonocolorOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].MonocolorOn.m_value, com) == false && com[0] > 0)
									{
										AddComsAndNewCom(coms, ref com);
									}
								}

								if (m_cna.CnaValueArray[m_cameraNo].MonocolorSat.m_valid)
								{
									while (m_cna.SendMonocolorSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].MonocolorSat.m_value, com) == false && com[0] > 0)
									{
										AddComsAndNewCom(coms, ref com);
									}
								}

								if (m_cna.CnaValueArray[m_cameraNo].MonocolorHue.m_valid)
								{
									while (m_cna.SendMonocolorHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].MonocolorHue.m_value, com) == false && com[0] > 0)
									{
										AddComsAndNewCom(coms, ref com);
									}
								}

								// The last buffer is kept only if com[0] is above 0, so an
								// untouched buffer is dropped.
								if (com[0] > 0)
								{
									coms.Add(com);
								}
							}
						}

						// Nothing is sent when nothing was packed, for example when the source is
						// not connected or has no valid values.
						if (coms.Count() <= 0)
							return; // データがなかったら終了

						foreach (int copyCam in cams)
						{
							// The source camera and any unconnected target are skipped. The
							// source's Connect is checked again for each target because it is read
							// live after packing.
							if (copyCam != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[copyCam].Connect) //カメラが同じだったらやらない
							{
								foreach (byte[] cop in coms)
								{
									if (cop != null)
									{
										//Copy
										cop[3] = (byte)copyCam;
										// Byte 3 of each shared buffer has just been overwritten
										// with the target camera, so the same buffers are
										// rewritten for every target. For example, 2 buffers sent
										// to 3 targets give 6 sends and about 300 ms of pauses.
										m_cna.SendCom(cop);
										System.Threading.Thread.Sleep(50);
									}
								}
							}
						}
					});
				}
			}
		}

		/// <summary>
		/// Comの追加と新しいChainComの追加
		/// </summary>
		/// <param name="coms"></param>
		/// <param name="com"></param>
		private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
		{
			// Comの追加
			coms.Add(com);

			// 新しいChainComの追加
			com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
			// com is passed by ref, so the caller's loop carries on filling this new buffer while
			// the previous one stays in coms.
			com[0] = 0;
		}

		#endregion
	}
}
