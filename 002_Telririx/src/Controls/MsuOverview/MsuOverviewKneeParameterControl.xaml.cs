/*
 * Edits the knee settings of one camera at a time. SetCameraNo drops the old bindings and queues
 * new ones that tie each on/off and value item to the matching property of that camera's CnaValue,
 * and a MultiBinding decides whether each item is enabled. Initialize must run first, because the
 * bindings read m_cna. Item events send knee commands through m_cna with m_cna.AllOn as the
 * address. ClearPanel sends clear commands one after another once confirmed. CopyPanel packs the
 * selected camera's valid values into command buffers on a pool thread and sends them to the
 * chosen connected cameras.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuRadioItem;
using Telririx.CommonControls;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewKneeParameterControl.xaml の相互作用ロジック
	/// (MsuOverviewKneePanelControl が選択カメラの行の下に置く編集パネル)
	/// </summary>
	public partial class MsuOverviewKneeParameterControl : UserControl, ICommandPanel
	{
		/// <summary>
		/// -1 means no camera. SetCameraNo binds only for values of 0 or more, and Uninitialize
		/// sets it back to -1.
		/// </summary>
		private int m_cameraNo = -1;
		private Cnalib m_cna;

		/// <summary>
		/// Guards Initialize and Uninitialize so that each takes effect once per cycle.
		/// </summary>
		public bool IsInitializedPrmCtrl { get; internal set; }

		public MsuOverviewKneeParameterControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// ON/OFF項目と調整値項目の一覧、およびバインドするCnaValueのプロパティ名 (同じ並び)
		/// </summary>
		private MsuRadioItemControl[] RadioItems { get { return new MsuRadioItemControl[] { btnKnee, btnKneeMax, btnAutoKnee, btnSoftKnee }; } }
		/// <summary>
		/// Paired by index with RadioItems, so both orders must match; for example, RadioItems[2]
		/// (btnAutoKnee) binds to AutoKneeOn.
		/// </summary>
		private static readonly string[] m_radioPropertyNames = { "KneeOn", "KneeMaxOn", "AutoKneeOn", "SoftKneeOn" };
		/// <summary>
		/// Builds a new array on every read, always holding the same eleven controls.
		/// </summary>
		private MsuAnalogItemControl[] AnalogItems { get { return new MsuAnalogItemControl[] { PointMaster, PointR, PointG, PointB, SlopeMaster, SlopeR, SlopeG, SlopeB, PointLimit, AutoSlope, SoftKneeRadius }; } }
		/// <summary>
		/// Eleven names, paired by index with AnalogItems; for example, item 8 (PointLimit) binds
		/// to AutoKneePointLimit.
		/// </summary>
		private static readonly string[] m_analogPropertyNames = { "KneepointMaster", "KneepointR", "KneepointG", "KneepointB", "KneeslopeMaster", "KneeslopeR", "KneeslopeG", "KneeslopeB", "AutoKneePointLimit", "AutoKneeSlope", "SoftKneeRadius" };

		/// <summary>
		/// Every item starts disabled with its label collapsed. Items become enabled only through
		/// the bindings that SetCameraNo sets up.
		/// </summary>
		public void Initialize(Cnalib cna)
		{
			if (this.IsInitializedPrmCtrl == false)
			{
				m_cna = cna;
				foreach (var item in RadioItems)
				{
					item.Enable = false;
					item.LabelVisibility = Visibility.Collapsed;
				}
				foreach (var item in AnalogItems)
				{
					item.Enable = false;
					item.LabelControl.Visibility = Visibility.Collapsed;
				}
				this.IsInitializedPrmCtrl = true;
			}
		}

		/// <summary>
		/// SetCameraNo(-1) clears all bindings, and its queued step then binds nothing.
		/// </summary>
		public void Uninitialize()
		{
			if (this.IsInitializedPrmCtrl == true)
			{
				m_cna = null;
				SetCameraNo(-1);
				this.IsInitializedPrmCtrl = false;
			}
		}

		public Cnalib GetCna()
		{
			return this.m_cna;
		}
		public string GetPanelName()
		{
			return "Knee";
		}
		public PanelId GetPanelId()
		{
			return PanelId.PI_OVERVIEW_KNEE;
		}
		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		/// <summary>
		/// The clearing runs at once on the calling thread, so the previous camera's items are
		/// disabled and unbound before the new bindings arrive. Checking IsDataBound first means
		/// items that were never bound are left alone.
		/// </summary>
		public void SetCameraNo(int cameraNo)
		{
			m_cameraNo = cameraNo;

			foreach (var item in RadioItems)
			{
				item.Enable = false;
				if (BindingOperations.IsDataBound(item, MsuRadioItemControl.StateProperty))
					BindingOperations.ClearBinding(item, MsuRadioItemControl.StateProperty);
				if (BindingOperations.IsDataBound(item, MsuRadioItemControl.EnableProperty))
					BindingOperations.ClearBinding(item, MsuRadioItemControl.EnableProperty);
			}
			foreach (var item in AnalogItems)
			{
				item.Enable = false;
				if (BindingOperations.IsDataBound(item.TextBoxControl, TextBox.TextProperty))
					BindingOperations.ClearBinding(item.TextBoxControl, TextBox.TextProperty);
				if (BindingOperations.IsDataBound(item, MsuAnalogItemControl.EnableProperty))
					BindingOperations.ClearBinding(item, MsuAnalogItemControl.EnableProperty);
			}

			//※　バインドだけ別スレッドで行い、パネルの表示を優先する
			var radios = RadioItems;
			var analogs = AnalogItems;
			// The pool thread only hands the work straight back to the UI thread, so binding runs
			// after the work already queued there, such as showing the panel. m_cameraNo is read
			// when the callback runs, not when it is queued, so after two quick calls both
			// callbacks bind to the later camera.
			ThreadPool.QueueUserWorkItem(obj =>
			{
				this.Dispatcher.Invoke(() =>
				{
					// With a negative number, all items stay unbound and disabled.
					if (m_cameraNo >= 0)
					{
						for (int i = 0; i < radios.Length; i++)
						{
							// The state follows the CnaValue property one way and is turned into a
							// radio state by the converter. Changes in the camera's values update
							// the display, but the binding never writes back.
							Binding bnd = new Binding(m_radioPropertyNames[i]);
							bnd.Source = m_cna.CnaValueArray[m_cameraNo];
							bnd.Mode = BindingMode.OneWay;
							bnd.Converter = new CnaBoolValueToRadioStateConverter();
							BindingOperations.SetBinding(radios[i], MsuRadioItemControl.StateProperty, bnd);
							// SetBinding replaces the local Enable = false set earlier, so from
							// here on enabling follows the MultiBinding.
							BindingOperations.SetBinding(radios[i], MsuRadioItemControl.EnableProperty, EnableBinding(m_radioPropertyNames[i]));
						}
						for (int i = 0; i < analogs.Length; i++)
						{
							Binding bnd = new Binding(m_analogPropertyNames[i]);
							bnd.Source = m_cna.CnaValueArray[m_cameraNo];
							bnd.Mode = BindingMode.OneWay;
							// Analog values are shown in the text box through
							// ShortToNormalPaintDataConverter, again one way.
							bnd.Converter = new ShortToNormalPaintDataConverter();
							BindingOperations.SetBinding(analogs[i].TextBoxControl, TextBox.TextProperty, bnd);
							BindingOperations.SetBinding(analogs[i], MsuAnalogItemControl.EnableProperty, EnableBinding(m_analogPropertyNames[i]));
						}
					}
				});
			});
		}

		/// <summary>
		/// 有効/無効判定用のバインド (接続, 電源, パネルアクティブ, パラレル, IRIS-Mベース, パラメータ)
		/// </summary>
		private MultiBinding EnableBinding(string propertyName)
		{
			// Makes six one-way bindings to the same CnaValue: the five fixed properties in the
			// listed order, then the item's own property. EnableMultiValueConverter receives the
			// values in that order.
			MultiBinding mltBnd = new MultiBinding();
			foreach (string name in new string[] { "Connect", "CameraPower", "ReservePanelActive", "Parallel", "ReserveIrisMbActive", propertyName })
			{
				Binding bnd = new Binding(name);
				// m_cameraNo and m_cna are read at call time, so this must only run when the
				// camera number is 0 or more and m_cna is set.
				bnd.Source = m_cna.CnaValueArray[m_cameraNo];
				bnd.Mode = BindingMode.OneWay;
				mltBnd.Bindings.Add(bnd);
			}
			mltBnd.Converter = new EnableMultiValueConverter();
			mltBnd.Mode = BindingMode.OneWay;
			return mltBnd;
		}

		#region イベントハンドラ

		/// <summary>
		/// Each on/off handler sends an absolute command carrying the clicked state, with
		/// m_cna.AllOn as the address.
		/// </summary>
		private void btnKnee_RadioButtonClick(bool on_off) { m_cna.SendKneeOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false); }
		private void btnKneeMax_RadioButtonClick(bool on_off) { m_cna.SendKneeMaxOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false); }
		private void btnAutoKnee_RadioButtonClick(bool on_off) { m_cna.SendAutoKneeOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false); }
		private void btnSoftKnee_RadioButtonClick(bool on_off) { m_cna.SendSoftKneeOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false); }
		/// <summary>
		/// Analog handlers come in threes per item. ChangeRel sends the value as CM_REL, ChangeAbs
		/// sends it as CM_ABS, and Clear sends CM_CLEAR with 0. None of them passes a buffer
		/// (null), unlike CopyPanel.
		/// </summary>
		private void PointMaster_ChangeRel(short value) { m_cna.SendKneepointMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
		private void PointMaster_ChangeAbs(short value) { m_cna.SendKneepointMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false); }
		private void PointMaster_Clear() { m_cna.SendKneepointMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
		private void PointR_ChangeRel(short value) { m_cna.SendKneepointRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
		private void PointR_ChangeAbs(short value) { m_cna.SendKneepointRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false); }
		private void PointR_Clear() { m_cna.SendKneepointRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
		private void PointG_ChangeRel(short value) { m_cna.SendKneepointGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
		private void PointG_ChangeAbs(short value) { m_cna.SendKneepointGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false); }
		private void PointG_Clear() { m_cna.SendKneepointGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
		private void PointB_ChangeRel(short value) { m_cna.SendKneepointBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
		private void PointB_ChangeAbs(short value) { m_cna.SendKneepointBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false); }
		private void PointB_Clear() { m_cna.SendKneepointBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
		private void SlopeMaster_ChangeRel(short value) { m_cna.SendKneeslopeMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
		private void SlopeMaster_ChangeAbs(short value) { m_cna.SendKneeslopeMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false); }
		private void SlopeMaster_Clear() { m_cna.SendKneeslopeMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
		private void SlopeR_ChangeRel(short value) { m_cna.SendKneeslopeRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
		private void SlopeR_ChangeAbs(short value) { m_cna.SendKneeslopeRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false); }
		private void SlopeR_Clear() { m_cna.SendKneeslopeRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
		private void SlopeG_ChangeRel(short value) { m_cna.SendKneeslopeGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
		private void SlopeG_ChangeAbs(short value) { m_cna.SendKneeslopeGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false); }
		private void SlopeG_Clear() { m_cna.SendKneeslopeGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
		private void SlopeB_ChangeRel(short value) { m_cna.SendKneeslopeBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
		private void SlopeB_ChangeAbs(short value) { m_cna.SendKneeslopeBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false); }
		private void SlopeB_Clear() { m_cna.SendKneeslopeBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
		private void PointLimit_ChangeRel(short value) { m_cna.SendAutokneePointLimitCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
		private void PointLimit_ChangeAbs(short value) { m_cna.SendAutokneePointLimitCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false); }
		private void PointLimit_Clear() { m_cna.SendAutokneePointLimitCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
		private void AutoSlope_ChangeRel(short value) { m_cna.SendAutokneeSlopeCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
		private void AutoSlope_ChangeAbs(short value) { m_cna.SendAutokneeSlopeCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false); }
		private void AutoSlope_Clear() { m_cna.SendAutokneeSlopeCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }
		private void SoftKneeRadius_ChangeRel(short value) { m_cna.SendSoftKneeRadiusCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false); }
		private void SoftKneeRadius_ChangeAbs(short value) { m_cna.SendSoftKneeRadiusCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false); }
		private void SoftKneeRadius_Clear() { m_cna.SendSoftKneeRadiusCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false); }

		/// <summary>
		/// パネルクリア (確認後、調整値項目を 18ms 間隔でクリア)
		/// </summary>
		private void ClearPanel()
		{
			// Both strings come from application resources, and nothing is sent unless the user
			// answers OK.
			string title = (string)Application.Current.FindResource("AllClearCaption");
			if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), title, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
			{
				// Masterは有効な場合のみ（Masterの有無で値が変わるため、Black と同じ）
				Action[] clears = Array.FindAll(new Action[] { PointMaster.Enable ? PointMaster_Clear : (Action)null, PointR_Clear, PointG_Clear, PointB_Clear,
					SlopeMaster.Enable ? SlopeMaster_Clear : (Action)null, SlopeR_Clear, SlopeG_Clear, SlopeB_Clear, PointLimit_Clear, AutoSlope_Clear, SoftKneeRadius_Clear }, c => c != null);
				// FindAll drops the null entries. With both masters disabled, nine clears remain
				// and eight waits run between them. The wait comes between sends, never before the
				// first, and it blocks the calling thread because everything runs inline.
				for (int i = 0; i < clears.Length; i++)
				{
					if (i > 0)
						Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
					clears[i]();
				}
			}
		}

		/// <summary>
		/// パネルコピー (選択カメラの有効な値を、選ばれた接続中のカメラへ絶対値で送る)
		/// </summary>
		private void CopyPanel()
		{
			App app = (App)Application.Current;
			// No dialog opens while m_cameraNo is negative.
			if (m_cameraNo >= 0)
			{
				// The dialog is modal and centered on the main window. Only an OK result (true)
				// with a non-empty camera list goes on.
				OverviewCopyToWindow wnd = new OverviewCopyToWindow(m_cameraNo, m_cna);
				wnd.Owner = app.MainWindow;
				wnd.ShowInTaskbar = false;
				wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				if (wnd.ShowDialog() == true)
				{
					int[] cams = wnd.OverviewCopyToCheckOn;
					if (cams != null && cams.Length > 0)
					{
						// Fields are copied to locals before queuing, so the pool thread keeps the
						// source camera and Cnalib as they were at click time, even if SetCameraNo
						// or Uninitialize later changes the fields. Inside the lambda, the names
						// m_cna and m_cameraNo shadow the fields.
						Cnalib srcCna = m_cna;
						int srcCameraNo = m_cameraNo;
						ThreadPool.QueueUserWorkItem(obj =>
						{
							Cnalib m_cna = srcCna;
							int m_cameraNo = srcCameraNo;
							CnaValue src = m_cna.CnaValueArray[m_cameraNo];
							// Commands are built with the source camera's own number as the
							// address; the destination is written in later.
							AddressModifier adr = (AddressModifier)m_cameraNo;
							List<byte[]> coms = new List<byte[]>();
							if (src.Connect)
							{
								// The code treats com[0] above 0 as a buffer that holds commands.
								byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
								// Only values flagged m_valid are packed, in this fixed order,
								// with the on/off flags first.
								AddCom(coms, ref com, src.KneeOn.m_valid, c => m_cna.SendKneeOnCom(adr, CommandModifier.CM_ABS, src.KneeOn.m_value, c));
								AddCom(coms, ref com, src.KneeMaxOn.m_valid, c => m_cna.SendKneeMaxOnCom(adr, CommandModifier.CM_ABS, src.KneeMaxOn.m_value, c));
								AddCom(coms, ref com, src.AutoKneeOn.m_valid, c => m_cna.SendAutoKneeOnCom(adr, CommandModifier.CM_ABS, src.AutoKneeOn.m_value, c));
								AddCom(coms, ref com, src.SoftKneeOn.m_valid, c => m_cna.SendSoftKneeOnCom(adr, CommandModifier.CM_ABS, src.SoftKneeOn.m_value, c));
								AddCom(coms, ref com, src.KneepointMaster.m_valid, c => m_cna.SendKneepointMasterCom(adr, CommandModifier.CM_ABS, src.KneepointMaster.m_value, c));
								AddCom(coms, ref com, src.KneepointR.m_valid, c => m_cna.SendKneepointRCom(adr, CommandModifier.CM_ABS, src.KneepointR.m_value, c));
								AddCom(coms, ref com, src.KneepointG.m_valid, c => m_cna.SendKneepointGCom(adr, CommandModifier.CM_ABS, src.KneepointG.m_value, c));
								AddCom(coms, ref com, src.KneepointB.m_valid, c => m_cna.SendKneepointBCom(adr, CommandModifier.CM_ABS, src.KneepointB.m_value, c));
								AddCom(coms, ref com, src.KneeslopeMaster.m_valid, c => m_cna.SendKneeslopeMasterCom(adr, CommandModifier.CM_ABS, src.KneeslopeMaster.m_value, c));
								AddCom(coms, ref com, src.KneeslopeR.m_valid, c => m_cna.SendKneeslopeRCom(adr, CommandModifier.CM_ABS, src.KneeslopeR.m_value, c));
								AddCom(coms, ref com, src.KneeslopeG.m_valid, c => m_cna.SendKneeslopeGCom(adr, CommandModifier.CM_ABS, src.KneeslopeG.m_value, c));
								AddCom(coms, ref com, src.KneeslopeB.m_valid, c => m_cna.SendKneeslopeBCom(adr, CommandModifier.CM_ABS, src.KneeslopeB.m_value, c));
								AddCom(coms, ref com, src.AutoKneePointLimit.m_valid, c => m_cna.SendAutokneePointLimitCom(adr, CommandModifier.CM_ABS, src.AutoKneePointLimit.m_value, c));
								AddCom(coms, ref com, src.AutoKneeSlope.m_valid, c => m_cna.SendAutokneeSlopeCom(adr, CommandModifier.CM_ABS, src.AutoKneeSlope.m_value, c));
								AddCom(coms, ref com, src.SoftKneeRadius.m_valid, c => m_cna.SendSoftKneeRadiusCom(adr, CommandModifier.CM_ABS, src.SoftKneeRadius.m_value, c));
								// The last, partly filled buffer is kept only when it holds
								// something.
								if (com[0] > 0)
									coms.Add(com);
							}
							// 送り先 (コピー元以外、かつ接続中) へ送る
							foreach (int cam in cams)
							{
								// The source camera is skipped even if it was chosen, and so is
								// any destination not connected now. Connection is read at send
								// time, not when the dialog closed.
								if (cam != m_cameraNo && src.Connect && m_cna.CnaValueArray[cam].Connect)
								{
									foreach (byte[] com in coms)
									{
										// Byte 3 of each buffer is overwritten with the
										// destination number, so the same buffers are reused for
										// every camera. There is a 50 ms pause after each send.
										com[3] = (byte)cam;
										m_cna.SendCom(com);
										Thread.Sleep(50);
									}
								}
							}
						});
					}
				}
			}
		}

		/// <summary>
		/// 有効な値をバッファに詰める (バッファが一杯なら取っておき、新しいバッファに詰め直す)
		/// </summary>
		private void AddCom(List<byte[]> coms, ref byte[] com, bool valid, Func<byte[], bool> send)
		{
			// send is given the current buffer. While it returns false and that buffer is
			// non-empty, the buffer is kept and a fresh one is tried. A failure on an empty buffer
			// ends the loop without storing the value. com is passed by ref, so the caller
			// continues with the newest buffer.
			if (valid)
			{
				while (!send(com) && com[0] > 0)
				{
					coms.Add(com);
					com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
				}
			}
		}
		#endregion
	}
}
