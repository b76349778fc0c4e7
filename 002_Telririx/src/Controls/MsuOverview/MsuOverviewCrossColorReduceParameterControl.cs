/*
 * Edits cross-color reduction on/off, level and coring for one camera at a time and copies those
 * values to other cameras. SetCameraNo drops the old bindings at once, then rebinds each control
 * to the chosen camera's values on the UI thread by way of a thread-pool hop. Each bound control
 * also gets an enable state computed from connection, power and related flags. Edits from the
 * controls go to the address m_cna.AllOn, not to m_cameraNo. CopyPanel reads the shown camera's
 * valid values into command buffers and resends them with one byte rewritten for each chosen
 * target.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.CommonControls;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuRadioItem;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.CommandPanelIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
	public partial class MsuOverviewCrossColorReduceParameterControl : UserControl, ICommandPanel
	{
		private Cnalib m_cna;

		public bool IsInitializedPrmCtrl { get; internal set; }
		/// <summary>
		/// -1 means no camera, and the panel sets 0 when detaching the editor. This value indexes
		/// the camera value array.
		/// </summary>
		private int m_cameraNo = -1;

		public MsuOverviewCrossColorReduceParameterControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs once until Uninitialize, and starts with all three controls disabled and their own
		/// labels collapsed.
		/// </summary>
		public void Initialize(Cnalib cna)
		{
			if (IsInitializedPrmCtrl == false)
			{
				m_cna = cna;
				this.btnCCReduceOff.Enable = false;
				this.Level.Enable = false;
				this.Coring.Enable = false;
				this.btnCCReduceOff.LabelVisibility = Visibility.Collapsed;
				this.Level.LabelControl.Visibility = Visibility.Collapsed;
				this.Coring.LabelControl.Visibility = Visibility.Collapsed;
				IsInitializedPrmCtrl = true;
			}
		}

		/// <summary>
		/// Clears the library first, then calls SetCameraNo(-1). The queued rebinding checks the
		/// camera number when it runs, so it builds no binding against the cleared library.
		/// </summary>
		public void Uninitialize()
		{
			if (IsInitializedPrmCtrl == true)
			{
				m_cna = null;
				SetCameraNo(-1);
				IsInitializedPrmCtrl = false;
			}
		}

		public Cnalib GetCna()
		{
			return m_cna;
		}

		/// <summary>
		///  選択カメラのパネル名取得処理
		/// </summary>
		/// <returns>パネル名</returns>
		public string GetPanelName()
		{
			return "Cross Color Reduction";
		}

		/// <summary>
		///  パネルIDの取得処理
		/// </summary>
		/// <returns>パネルID</returns>
		public PanelId GetPanelId()
		{
			return PanelId.PI_OVERVIEW_CROSS_COLOR_REDUCE;
		}

		/// <summary>
		///  カメラ番号取得処理
		/// </summary>
		/// <returns>表示しているカメラ番号</returns>
		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		/// <summary>
		///  カメラ番号設定処理
		/// </summary>
		/// <param name="cameraNo">カメラ番号</param>
		public void SetCameraNo(int cameraNo)
		{
			// Controls are disabled and every binding from the previous camera is cleared
			// synchronously, so nothing keeps showing the old camera while the new bindings are
			// pending.
			m_cameraNo = cameraNo;

			this.btnCCReduceOff.Enable = false;
			this.Level.Enable = false;
			this.Coring.Enable = false;
			if (BindingOperations.IsDataBound(this.btnCCReduceOff, MsuRadioItemControl.StateProperty) == true)
			{
				BindingOperations.ClearBinding(this.btnCCReduceOff, MsuRadioItemControl.StateProperty);
			}
			if (BindingOperations.IsDataBound(this.btnCCReduceOff, MsuRadioItemControl.EnableProperty) == true)
			{
				BindingOperations.ClearBinding(this.btnCCReduceOff, MsuRadioItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(this.Level.TextBoxControl, TextBox.TextProperty) == true)
			{
				BindingOperations.ClearBinding(this.Level.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(this.Level, MsuAnalogItemControl.EnableProperty) == true)
			{
				BindingOperations.ClearBinding(this.Level, MsuAnalogItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(this.Coring.TextBoxControl, TextBox.TextProperty) == true)
			{
				BindingOperations.ClearBinding(this.Coring.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(this.Coring, MsuAnalogItemControl.EnableProperty) == true)
			{
				BindingOperations.ClearBinding(this.Coring, MsuAnalogItemControl.EnableProperty);
			}

			// A pool thread marshals three separate Invoke calls onto the UI dispatcher. Each one
			// rereads m_cameraNo, so the latest SetCameraNo, including -1, decides what actually
			// gets bound.
			ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object obj)
			{
				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						// On/off state comes one-way from CrossColorReduceOn through a converter
						// to the radio state. User clicks go out through
						// btnCCReduceOff_RadioButtonClick, not through the binding.
						Binding crosscolorreduceOnBinding = new Binding("CrossColorReduceOn");
						crosscolorreduceOnBinding.Source = m_cna.CnaValueArray[m_cameraNo];
						crosscolorreduceOnBinding.Mode = BindingMode.OneWay;
						crosscolorreduceOnBinding.Converter = new CnaBoolValueToRadioStateConverter();
						BindingOperations.SetBinding(this.btnCCReduceOff, MsuRadioItemControl.StateProperty, crosscolorreduceOnBinding);

						// Enable is a multi-binding over the shared camera flags plus this value,
						// combined by EnableMultiValueConverter.
						MultiBinding multiBinding = new MultiBinding();
						Collection<BindingBase> bindings = multiBinding.Bindings;
						AddBindingCollection(bindings, "CrossColorReduceOn");
						multiBinding.Converter = new EnableMultiValueConverter();
						multiBinding.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(this.btnCCReduceOff, MsuRadioItemControl.EnableProperty, multiBinding);
					}
				}));
				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						// Level text comes one-way from SD_DetailCrsColLevel through
						// ShortToNormalPaintDataConverter; coring below follows the same pattern.
						Binding crosscolorreduceLevelBinding = new Binding("SD_DetailCrsColLevel");
						crosscolorreduceLevelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
						crosscolorreduceLevelBinding.Mode = BindingMode.OneWay;
						crosscolorreduceLevelBinding.Converter = new ShortToNormalPaintDataConverter();
						BindingOperations.SetBinding(this.Level.TextBoxControl, TextBox.TextProperty, crosscolorreduceLevelBinding);

						MultiBinding multiBinding = new MultiBinding();
						Collection<BindingBase> bindings = multiBinding.Bindings;
						AddBindingCollection(bindings, "SD_DetailCrsColLevel");
						multiBinding.Converter = new EnableMultiValueConverter();
						multiBinding.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(this.Level, MsuAnalogItemControl.EnableProperty, multiBinding);
					}
				}));
				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding crosscolorreduceCoringBinding = new Binding("SD_DetailCrsColCoring");
						crosscolorreduceCoringBinding.Source = m_cna.CnaValueArray[m_cameraNo];
						crosscolorreduceCoringBinding.Mode = BindingMode.OneWay;
						crosscolorreduceCoringBinding.Converter = new ShortToNormalPaintDataConverter();
						BindingOperations.SetBinding(this.Coring.TextBoxControl, TextBox.TextProperty, crosscolorreduceCoringBinding);

						MultiBinding multiBinding = new MultiBinding();
						Collection<BindingBase> bindings = multiBinding.Bindings;
						AddBindingCollection(bindings, "SD_DetailCrsColCoring");
						multiBinding.Converter = new EnableMultiValueConverter();
						multiBinding.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(this.Coring, MsuAnalogItemControl.EnableProperty, multiBinding);
					}
				}));
			}));
		}
		/// <summary>
		/// Adds, in this fixed order, Connect, CameraPower, ReservePanelActive, Parallel and
		/// ReserveIrisMbActive of the current camera, then the named value when one is given. The
		/// converter receives the values in that order. Adds nothing when no camera is set.
		/// </summary>
		private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
		{
			if (m_cameraNo >= 0)
			{
				Binding Connect = new Binding("Connect");
				Connect.Source = m_cna.CnaValueArray[m_cameraNo];
				Connect.Mode = BindingMode.OneWay;
				bindings.Add(Connect);

				Binding CameraPower = new Binding("CameraPower");
				CameraPower.Source = m_cna.CnaValueArray[m_cameraNo];
				CameraPower.Mode = BindingMode.OneWay;
				bindings.Add(CameraPower);

				Binding ReservePanelActive = new Binding("ReservePanelActive");
				ReservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
				ReservePanelActive.Mode = BindingMode.OneWay;
				bindings.Add(ReservePanelActive);

				Binding Parallel = new Binding("Parallel");
				Parallel.Source = m_cna.CnaValueArray[m_cameraNo];
				Parallel.Mode = BindingMode.OneWay;
				bindings.Add(Parallel);

				Binding ReserveIrisMbActive = new Binding("ReserveIrisMbActive");
				ReserveIrisMbActive.Source = m_cna.CnaValueArray[m_cameraNo];
				ReserveIrisMbActive.Mode = BindingMode.OneWay;
				bindings.Add(ReserveIrisMbActive);

				if (string.IsNullOrEmpty(propertyName) == false)
				{
					Binding prmBinding = new Binding(propertyName);
					prmBinding.Source = m_cna.CnaValueArray[m_cameraNo];
					prmBinding.Mode = BindingMode.OneWay;
					bindings.Add(prmBinding);
				}
			}
		}
		/// <summary>
		/// Control edits go to the m_cna.AllOn address: on/off and typed values as absolute
		/// changes, steps as relative changes, and clears as value 0 with the clear modifier.
		/// </summary>
		private void btnCCReduceOff_RadioButtonClick(bool on_off)
		{
			m_cna.SendCrossColorReduceOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
		}

		private void Level_ChangeRel(short value)
		{
			m_cna.SendCrossColorReduceLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void Level_ChangeAbs(short value)
		{
			m_cna.SendCrossColorReduceLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void Level_Clear()
		{
			m_cna.SendCrossColorReduceLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}

		private void Coring_ChangeRel(short value)
		{
			m_cna.SendCrossColorReduceCoringCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void Coring_ChangeAbs(short value)
		{
			m_cna.SendCrossColorReduceCoringCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void Coring_Clear()
		{
			m_cna.SendCrossColorReduceCoringCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}


		/// <summary>
		/// Asks for confirmation using resource strings. On OK it clears level, pauses 18 ms, then
		/// clears coring; the on/off state is left as it is.
		/// </summary>
		private void ClearPanel()
		{
			string caption = (string)App.Current.FindResource("AllClearCaption");

			if (MessageBoxBlackWindow.Show((string)App.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
			{
				Level_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				Coring_Clear();
			}

		}

		/// <summary>
		/// Acts only when a camera is shown. The dialog runs modally on the UI thread; cancel, or
		/// no camera checked, ends the copy here.
		/// </summary>
		private void CopyPanel()
		{
			App app = (App)(App.Current);
			if (m_cameraNo >= 0)
			{
				OverviewCopyToWindow dialog = new OverviewCopyToWindow(m_cameraNo, m_cna);
				dialog.Owner = app.MainWindow;
				dialog.ShowInTaskbar = false;
				dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				if (dialog.ShowDialog().GetValueOrDefault() == true)
				{
					int[] cams = (dialog.OverviewCopyToCheckOn);
					if ((cams == null) || (cams.Count() <= 0))
					{
						return;
					}

					// Building and sending run on a pool thread, so the pauses between sends don't
					// block the UI thread.
					Cnalib srcCna = m_cna;
					int srcCameraNo = m_cameraNo;
					ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object obj)
					{
						Cnalib m_cna = srcCna;
						int m_cameraNo = srcCameraNo;
						List<byte[]> listCommand = new List<byte[]>();

						// Commands are built only while the source is connected, and only for
						// values whose valid flag is set. All are absolute changes addressed to
						// the source camera.
						if (m_cna.CnaValueArray[m_cameraNo].Connect == true)
						{
							// A buffer whose first byte is 0 counts as empty; only buffers with a
							// first byte above 0 are stored or sent.
							byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
							com[0] = 0;

							if (m_cna.CnaValueArray[m_cameraNo].CrossColorReduceOn.m_valid)
							{
								// A false return with a non-empty buffer moves that buffer into
								// the list and retries the same value into a fresh one. A false
								// return with an empty buffer ends the loop. The same buffer is
								// passed on to the next value.
								while (m_cna.SendCrossColorReduceOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].CrossColorReduceOn.m_value, com) == false)
								{
									if (com[0] <= 0) break;
									AddComsAndNewCom(listCommand, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_DetailCrsColLevel.m_valid)
							{
								while (m_cna.SendCrossColorReduceLevelCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_DetailCrsColLevel.m_value, com) == false)
								{
									if (com[0] <= 0) break;
									AddComsAndNewCom(listCommand, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_DetailCrsColCoring.m_valid)
							{
								while (m_cna.SendCrossColorReduceCoringCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_DetailCrsColCoring.m_value, com) == false)
								{
									if (com[0] <= 0) break;
									AddComsAndNewCom(listCommand, ref com);
								}
							}
							// The final buffer is kept only if its first byte is above 0.
							if (com[0] > 0)
							{
								listCommand.Add(com);
							}
						}

						// With nothing built, the copy ends and no target is contacted.
						if (listCommand.Count() <= 0)
						{
							return;
						}

						// The source camera is skipped, and a target is sent to only while both it
						// and the source are connected at that moment. Each stored buffer gets
						// index 3 overwritten with the target number and is sent with a 50 ms
						// pause after it. The same buffer objects are rewritten for every target.
						foreach (int cam_no in cams)
						{
							if (cam_no == m_cameraNo) continue;
							if ((m_cna.CnaValueArray[m_cameraNo].Connect == true) &&
								(m_cna.CnaValueArray[cam_no].Connect == true))
							{
								foreach (byte[] com in listCommand)
								{
									if (com == null) continue;
									com[3] = (byte)cam_no;
									m_cna.SendCom(com);
									Thread.Sleep(50);
								}
							}
						}
					}));
				}
			}
		}

		/// <summary>
		/// Stores the current buffer and replaces the caller's reference with a new empty 61-byte
		/// buffer, so later writes go to the new buffer and leave the stored one unchanged.
		/// </summary>
		private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
		{
			coms.Add(com);
			com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
			com[0] = 0;
		}
	}
}
