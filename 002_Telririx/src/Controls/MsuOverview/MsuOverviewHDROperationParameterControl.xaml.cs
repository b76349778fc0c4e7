/*
 * Displays and adjusts the HDR picture parameters of one selected camera through a Cnalib
 * instance, which supplies both the per-camera value objects and the command senders. Initialize
 * must run first to store the Cnalib and disable every control; SetCameraNo then clears the old
 * bindings and, on a worker thread, re-binds each control's text or radio state plus its enable
 * state to the chosen camera's values. Operator edits arrive through the handler methods, which
 * send relative, absolute or clear commands. ClearPanel resets the analog values after a
 * confirmation dialog. CopyPanel packs the selected camera's valid HDR values into command buffers
 * and sends them to the other chosen connected cameras. The camera number and Cnalib are shared by
 * all of these, and -1 in m_cameraNo means no camera is bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using System.Threading;
using Telririx.Common;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Msupc1;
using Telririx.CommonControls;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuRadioItem;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewHDROperationParameterControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewHDROperationParameterControl : UserControl, ICommandPanel
	{
		/// <summary>
		/// Source of the per-camera value array and of all command senders; null until Initialize
		/// and again after Uninitialize.
		/// </summary>
		Cnalib m_cna;

		/// <summary>
		/// Guards Initialize and Uninitialize so that repeated calls to either do nothing until the
		/// other one has run.
		/// </summary>
		public bool IsInitializedPrmCtrl { get; internal set; }

		/// <summary>
		/// Index into m_cna.CnaValueArray for the bound camera; every binding and copy path checks
		/// for a value of zero or more first, so -1 leaves the panel unbound.
		/// </summary>
		int m_cameraNo = -1;

		public MsuOverviewHDROperationParameterControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Only the first call after construction or after Uninitialize takes effect; a later call
		/// with another Cnalib is ignored until Uninitialize runs, so the stored instance is not
		/// replaced.
		/// </summary>
		public void Initialize(Cnalib cna)
		{
			if (!this.IsInitializedPrmCtrl)
			{
				m_cna = cna;

				// Enableはここで指定しておかないとバインドされてしまう
				this.HDRBlackOffset.Enable = false;
				this.HDRSDRGain.Enable = false;
				this.HDRContrast.Enable = false;
				this.HDRTargetWhite.Enable = false;
				this.btnHDRKnee.Enable = false;
				this.HDRKneePoint.Enable = false;
				this.HDRKneeSlope.Enable = false;
				this.btnHDRWhiteClip.Enable = false;
				this.HDRWhiteClipLevel.Enable = false;
				this.btnHDRBlackCompression.Enable = false;

				//ラベル初期化
				// グループ名称はラベルにして非表示
				this.HDRBlackOffset.LabelControl.Visibility = System.Windows.Visibility.Hidden;
				this.HDRSDRGain.LabelControl.Visibility = System.Windows.Visibility.Hidden;
				this.HDRContrast.LabelControl.Visibility = System.Windows.Visibility.Hidden;
				this.HDRTargetWhite.LabelControl.Visibility = System.Windows.Visibility.Hidden;
				this.btnHDRKnee.LabelVisibility = System.Windows.Visibility.Collapsed;
				this.HDRKneePoint.LabelControl.Visibility = System.Windows.Visibility.Hidden;
				this.HDRKneeSlope.LabelControl.Visibility = System.Windows.Visibility.Hidden;
				this.btnHDRWhiteClip.LabelVisibility = System.Windows.Visibility.Collapsed;
				this.HDRWhiteClipLevel.LabelControl.Visibility = System.Windows.Visibility.Hidden;
				this.btnHDRBlackCompression.LabelVisibility = System.Windows.Visibility.Collapsed;

				// Set last, so the flag reports true only once the controls are in their disabled,
				// label-hidden state.
				this.IsInitializedPrmCtrl = true;
			}
		}

		/// <summary>
		/// Clears the Cnalib before resetting the camera number; SetCameraNo(-1) still removes
		/// every binding, and its queued work skips all re-binding because each step checks
		/// m_cameraNo &gt;= 0 before touching m_cna.
		/// </summary>
		public void Uninitialize()
		{
			if (this.IsInitializedPrmCtrl)
			{
				// Once this is null, any code that dereferences m_cna would fail, so the camera
				// number must stay at -1 until Initialize runs again.
				m_cna = null; // フィールドクリア
				this.SetCameraNo(-1);

				this.IsInitializedPrmCtrl = false;
			}
		}

		public Telririx.Common.CnaClassLibrary.Cnalib GetCna()
		{
			return m_cna;
		}
		/// <summary>
		/// Fixed display name returned through the command panel interface, together with the panel
		/// id below.
		/// </summary>
		public string GetPanelName()
		{
			return "HDR Operation";
		}

		public PanelId GetPanelId()
		{
			return PanelId.PI_OVERVIEW_HDR_OPERATION;
		}

		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		/// <summary>
		/// Rebinds the whole panel to a new camera, or unbinds it when given a negative number. The
		/// steps run in order: store the number, force every control disabled, remove any existing
		/// text, state and enable bindings, then queue the new bindings on a worker thread. Calling
		/// it again with the same number still runs the full unbind and rebind cycle.
		/// </summary>
		public void SetCameraNo(int cameraNo)
		{
			m_cameraNo = cameraNo;

			// Enableはここで指定しておかないとバインドされてしまう
			// これはアンバインド用
			this.HDRBlackOffset.Enable = false;
			this.HDRSDRGain.Enable = false;
			this.HDRContrast.Enable = false;
			this.HDRTargetWhite.Enable = false;
			this.btnHDRKnee.Enable = false;
			this.HDRKneePoint.Enable = false;
			this.HDRKneeSlope.Enable = false;
			this.btnHDRWhiteClip.Enable = false;
			this.HDRWhiteClipLevel.Enable = false;
			this.btnHDRBlackCompression.Enable = false;

			// アンバインド（値更新後、再度パネル切替時のバインド不具合対策）
			if (BindingOperations.IsDataBound(this.HDRBlackOffset.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.HDRBlackOffset.TextBoxControl, TextBox.TextProperty); }
			// Each clear is guarded by IsDataBound, so the first call, when nothing is bound yet,
			// and repeated calls with -1 do no harm.
			if (BindingOperations.IsDataBound(this.HDRBlackOffset, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.HDRBlackOffset, MsuAnalogItemControl.EnableProperty); }
			if (BindingOperations.IsDataBound(this.HDRSDRGain.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.HDRSDRGain.TextBoxControl, TextBox.TextProperty); }
			if (BindingOperations.IsDataBound(this.HDRSDRGain, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.HDRSDRGain, MsuAnalogItemControl.EnableProperty); }
			if (BindingOperations.IsDataBound(this.HDRContrast.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.HDRContrast.TextBoxControl, TextBox.TextProperty); }
			if (BindingOperations.IsDataBound(this.HDRTargetWhite.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.HDRTargetWhite.TextBoxControl, TextBox.TextProperty); }
			if (BindingOperations.IsDataBound(this.HDRTargetWhite, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.HDRTargetWhite, MsuAnalogItemControl.EnableProperty); }
			if (BindingOperations.IsDataBound(this.btnHDRKnee, MsuRadioItemControl.StateProperty)) { BindingOperations.ClearBinding(this.btnHDRKnee, MsuRadioItemControl.StateProperty); }
			if (BindingOperations.IsDataBound(this.btnHDRKnee, MsuRadioItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.btnHDRKnee, MsuRadioItemControl.EnableProperty); }
			if (BindingOperations.IsDataBound(this.HDRKneePoint.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.HDRKneePoint.TextBoxControl, TextBox.TextProperty); }
			if (BindingOperations.IsDataBound(this.HDRKneePoint, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.HDRKneePoint, MsuAnalogItemControl.EnableProperty); }
			if (BindingOperations.IsDataBound(this.HDRKneeSlope.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.HDRKneeSlope.TextBoxControl, TextBox.TextProperty); }
			if (BindingOperations.IsDataBound(this.HDRKneeSlope, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.HDRKneeSlope, MsuAnalogItemControl.EnableProperty); }
			if (BindingOperations.IsDataBound(this.btnHDRWhiteClip, MsuRadioItemControl.StateProperty)) { BindingOperations.ClearBinding(this.btnHDRWhiteClip, MsuRadioItemControl.StateProperty); }
			if (BindingOperations.IsDataBound(this.btnHDRWhiteClip, MsuRadioItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.btnHDRWhiteClip, MsuRadioItemControl.EnableProperty); }
			if (BindingOperations.IsDataBound(this.HDRWhiteClipLevel.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.HDRWhiteClipLevel.TextBoxControl, TextBox.TextProperty); }
			if (BindingOperations.IsDataBound(this.HDRWhiteClipLevel, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.HDRWhiteClipLevel, MsuAnalogItemControl.EnableProperty); }
			if (BindingOperations.IsDataBound(this.btnHDRBlackCompression, MsuRadioItemControl.StateProperty)) { BindingOperations.ClearBinding(this.btnHDRBlackCompression, MsuRadioItemControl.StateProperty); }
			if (BindingOperations.IsDataBound(this.btnHDRBlackCompression, MsuRadioItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.btnHDRBlackCompression, MsuRadioItemControl.EnableProperty); }
			// The black clip radio has its bindings cleared and re-created here like the other
			// controls, but it is not among the controls forced to disabled in this method or in
			// Initialize.
			if (BindingOperations.IsDataBound(this.btnHDRBlackClip, MsuRadioItemControl.StateProperty)) { BindingOperations.ClearBinding(this.btnHDRBlackClip, MsuRadioItemControl.StateProperty); }
			if (BindingOperations.IsDataBound(this.btnHDRBlackClip, MsuRadioItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.btnHDRBlackClip, MsuRadioItemControl.EnableProperty); }

			//	カメラ切り替え終了待ち
			ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object obj)
			{
				// Every binding step is marshalled back to the UI thread with a separate
				// synchronous Invoke, because the bindings target UI elements; the worker thread
				// only puts the rebinding after the unbinding work that this method has already
				// finished.
				this.Dispatcher.Invoke(new Action(() =>
				{
					// Checked again inside each Invoke because m_cameraNo can change between
					// steps; when it is -1 (for example after Uninitialize cleared m_cna) the step
					// is skipped instead of indexing with a negative number.
					if (m_cameraNo >= 0)
					{
						// OneWay binding: the text box only shows the camera's value through the
						// converter, and edits go out as commands via the handlers below, never
						// back into the value object.
						Binding b = new Binding("HdrBlackOffset");
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new ShortToBlackOffsetPaintDataConverter();
						BindingOperations.SetBinding(HDRBlackOffset.TextBoxControl, TextBox.TextProperty, b);

						// The enable state is computed by EnableMultiValueConverter from the
						// shared status bindings plus the parameter's own value, so a control
						// turns on only when that converter accepts all of them.
						MultiBinding b3 = new MultiBinding();
						Collection<BindingBase> bc3 = b3.Bindings;
						AddBindingCollection(bc3, "HdrBlackOffset");
						b3.Converter = new EnableMultiValueConverter();
						b3.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(HDRBlackOffset, MsuAnalogItemControl.EnableProperty, b3);
					}
				}));

				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b = new Binding("HdrSdrGain");
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new CnaShortValueToSdrGainPaintDataConverter();
						BindingOperations.SetBinding(HDRSDRGain.TextBoxControl, TextBox.TextProperty, b);

						MultiBinding b3 = new MultiBinding();
						Collection<BindingBase> bc3 = b3.Bindings;
						AddBindingCollection(bc3, "HdrSdrGain");
						b3.Converter = new EnableMultiValueConverter();
						b3.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(HDRSDRGain, MsuAnalogItemControl.EnableProperty, b3);
					}
				}));

				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b = new Binding("HdrSdrGain");
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new CnaShortValueToHdrContrastPaintDataConverter();
						BindingOperations.SetBinding(HDRContrast.TextBoxControl, TextBox.TextProperty, b);
					}
				}));

				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b = new Binding("HdrTargetWhite");
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new ShortToHdrTargetWhiteDataConverter();
						BindingOperations.SetBinding(HDRTargetWhite.TextBoxControl, TextBox.TextProperty, b);

						MultiBinding b3 = new MultiBinding();
						Collection<BindingBase> bc3 = b3.Bindings;
						AddBindingCollection(bc3, "HdrTargetWhite");
						b3.Converter = new EnableMultiValueConverter();
						b3.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(HDRTargetWhite, MsuAnalogItemControl.EnableProperty, b3);
					}
				}));

				// Radio controls bind their State instead of text, turning the camera's on/off
				// value into a radio state through CnaBoolValueToRadioStateConverter.
				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b = new Binding("HdrKneeOn");
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new CnaBoolValueToRadioStateConverter();
						BindingOperations.SetBinding(btnHDRKnee, MsuRadioItemControl.StateProperty, b);
						MultiBinding b3 = new MultiBinding();
						Collection<BindingBase> bc3 = b3.Bindings;
						AddBindingCollection(bc3, "HdrKneeOn");
						b3.Converter = new EnableMultiValueConverter();
						b3.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(btnHDRKnee, MsuRadioItemControl.EnableProperty, b3);
					}
				}));

				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b = new Binding("HdrKneePoint");
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new ShortToNormalPaintDataConverter();
						BindingOperations.SetBinding(HDRKneePoint.TextBoxControl, TextBox.TextProperty, b);

						MultiBinding b3 = new MultiBinding();
						Collection<BindingBase> bc3 = b3.Bindings;
						AddBindingCollection(bc3, "HdrKneePoint");
						b3.Converter = new EnableMultiValueConverter();
						b3.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(HDRKneePoint, MsuAnalogItemControl.EnableProperty, b3);
					}
				}));

				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b = new Binding("HdrKneeSlope");
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new ShortToNormalPaintDataConverter();
						BindingOperations.SetBinding(HDRKneeSlope.TextBoxControl, TextBox.TextProperty, b);

						MultiBinding b3 = new MultiBinding();
						Collection<BindingBase> bc3 = b3.Bindings;
						AddBindingCollection(bc3, "HdrKneeSlope");
						b3.Converter = new EnableMultiValueConverter();
						b3.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(HDRKneeSlope, MsuAnalogItemControl.EnableProperty, b3);
					}
				}));

				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b = new Binding("HdrWhiteClipOn");
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new CnaBoolValueToRadioStateConverter();
						BindingOperations.SetBinding(btnHDRWhiteClip, MsuRadioItemControl.StateProperty, b);

						MultiBinding b3 = new MultiBinding();
						Collection<BindingBase> bc3 = b3.Bindings;
						AddBindingCollection(bc3, "HdrWhiteClipOn");
						b3.Converter = new EnableMultiValueConverter();
						b3.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(btnHDRWhiteClip, MsuRadioItemControl.EnableProperty, b3);
					}
				}));

				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b = new Binding("HdrWhiteClipLevel");
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new ShortToNormalPaintDataConverter();
						BindingOperations.SetBinding(HDRWhiteClipLevel.TextBoxControl, TextBox.TextProperty, b);

						MultiBinding b3 = new MultiBinding();
						Collection<BindingBase> bc3 = b3.Bindings;
						AddBindingCollection(bc3, "HdrWhiteClipLevel");
						b3.Converter = new EnableMultiValueConverter();
						b3.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(HDRWhiteClipLevel, MsuAnalogItemControl.EnableProperty, b3);
					}
				}));

				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b = new Binding("HdrBlackCompressionOn");
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new CnaBoolValueToRadioStateConverter();
						BindingOperations.SetBinding(btnHDRBlackCompression, MsuRadioItemControl.StateProperty, b);

						MultiBinding b3 = new MultiBinding();
						Collection<BindingBase> bc3 = b3.Bindings;
						AddBindingCollection(bc3, "HdrBlackCompressionOn");
						b3.Converter = new EnableMultiValueConverter();
						b3.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(btnHDRBlackCompression, MsuRadioItemControl.EnableProperty, b3);
					}
				}));

				this.Dispatcher.Invoke(new Action(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b = new Binding("HdrBlackClipOn");
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new CnaBoolValueToRadioStateConverter();
						BindingOperations.SetBinding(btnHDRBlackClip, MsuRadioItemControl.StateProperty, b);

						MultiBinding b3 = new MultiBinding();
						Collection<BindingBase> bc3 = b3.Bindings;
						AddBindingCollection(bc3, "HdrBlackClipOn");
						b3.Converter = new EnableMultiValueConverter();
						b3.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(btnHDRBlackClip, MsuRadioItemControl.EnableProperty, b3);
					}
				}));
			}));
		}

		/// <summary>
		/// Fills a MultiBinding with the status values that every enable state depends on, in a
		/// fixed order: Connect, CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive,
		/// then optionally the parameter itself. EnableMultiValueConverter receives its values in
		/// this order, so adding, removing or reordering entries changes what it reads. With no
		/// camera bound the collection is left empty.
		/// </summary>
		private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
		{
			if (m_cameraNo >= 0)
			{
				// パネル接続状態はかならず追加する
				Binding connectBinding = new Binding("Connect");
				connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				connectBinding.Mode = BindingMode.OneWay;
				bindings.Add(connectBinding);

				Binding cameraPowerBinding = new Binding("CameraPower");
				cameraPowerBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				cameraPowerBinding.Mode = BindingMode.OneWay;
				bindings.Add(cameraPowerBinding);

				// パネル排他të??は必ず追加する
				Binding reservePanelActiveBinding = new Binding("ReservePanelActive");
				reservePanelActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				reservePanelActiveBinding.Mode = BindingMode.OneWay;
				bindings.Add(reservePanelActiveBinding);

				// CP有効OFFの場合にﾊﾟﾗを無効に設定
				Binding parallelBinding = new Binding("Parallel");
				parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				parallelBinding.Mode = BindingMode.OneWay;
				bindings.Add(parallelBinding);

				//IRIS WAIT中
				Binding reserveIrisMbActiveBinding = new Binding("ReserveIrisMbActive");
				reserveIrisMbActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				reserveIrisMbActiveBinding.Mode = BindingMode.OneWay;
				bindings.Add(reserveIrisMbActiveBinding);
				
				// The parameter binding is appended last and only for a non-empty name; with a
				// null or empty name the converter receives just the five status values.
				if (!string.IsNullOrEmpty(propertyName))
				{
					Binding propertyBinding = new Binding(propertyName);
					propertyBinding.Source = m_cna.CnaValueArray[m_cameraNo];
					propertyBinding.Mode = BindingMode.OneWay;
					bindings.Add(propertyBinding);
				}
			}
		}

		/// <summary>
		/// The analog handlers all follow one pattern: RELATIVE sends a step to add to the current
		/// value, ABSOLUTE sends a value to set, and CLEAR sends 0 with the CLEAR modifier. All of
		/// them address m_cna.AllOn and not m_cameraNo, and they need m_cna to be set.
		/// </summary>
		private void HDRBlackOffset_ChangeRel(short value)
		{
			m_cna.SendHdrBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void HDRBlackOffset_ChangeAbs(short value)
		{
			m_cna.SendHdrBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void HDRBlackOffset_Clear()
		{
			m_cna.SendHdrBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}

		private void HDRSDRGain_ChangeRel(short value)
		{
			m_cna.SendHdrSdrGainCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void HDRSDRGain_ChangeAbs(short value)
		{
			m_cna.SendHdrSdrGainCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void HDRSDRGain_Clear()
		{
			m_cna.SendHdrSdrGainCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}

		private void HDRTargetWhite_ChangeRel(short value)
		{
			m_cna.SendHdrTargetWhiteCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void HDRTargetWhite_ChangeAbs(short value)
		{
			m_cna.SendHdrTargetWhiteCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void HDRTargetWhite_Clear()
		{
			m_cna.SendHdrTargetWhiteCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}

		private void HDRKneePoint_ChangeRel(short value)
		{
			m_cna.SendHdrKneePointCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void HDRKneePoint_ChangeAbs(short value)
		{
			m_cna.SendHdrKneePointCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void HDRKneePoint_Clear()
		{
			m_cna.SendHdrKneePointCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}


		private void HDRKneeSlope_ChangeRel(short value)
		{
			m_cna.SendHdrKneeSlopeCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void HDRKneeSlope_ChangeAbs(short value)
		{
			m_cna.SendHdrKneeSlopeCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void HDRKneeSlope_Clear()
		{
			m_cna.SendHdrKneeSlopeCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}

		private void HDRWhiteClipLevel_ChangeRel(short value)
		{
			m_cna.SendHdrWhiteClipLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void HDRWhiteClipLevel_ChangeAbs(short value)
		{
			m_cna.SendHdrWhiteClipLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void HDRWhiteClipLevel_Clear()
		{
			m_cna.SendHdrWhiteClipLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}

		/// <summary>
		/// Radio clicks always send an ABSOLUTE on/off command; the displayed state changes only
		/// when the camera's value updates through the OneWay State binding.
		/// </summary>
		private void btnHDRKnee_RadioButtonClick(bool on_off)
		{
			m_cna.SendHdrKneeOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
		}

		private void btnHDRWhiteClip_RadioButtonClick(bool on_off)
		{
			m_cna.SendHdrWhiteClipCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
		}

		private void btnHDRBlackCompression_RadioButtonClick(bool on_off)
		{
			m_cna.SendHdrBlackCompressionCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
		}

		private void btnHDRBlackClip_RadioButtonClick(bool on_off)
		{
			m_cna.SendHdrBlackClipCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
		}

		/// <summary>
		/// Resets the six analog HDR values after the operator confirms; Cancel or closing the
		/// dialog sends nothing. The on/off settings (knee, white clip, black compression, black
		/// clip) are not cleared here. The clears run one after another on the calling thread, with
		/// a short sleep between commands.
		/// </summary>
		private void ClearPanel()
		{

			// Caption and question text come from application resources, so the keys
			// AllClearCaption and AnalogClearPanelInquireMessage must exist or FindResource
			// throws.
			string clearCaption = (string)Application.Current.FindResource("AllClearCaption");
			if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"),
					clearCaption,
					MessageBoxButton.OKCancel) == MessageBoxResult.OK)
			{
				// コマンドの送信間隔を18msにする（必ずしも正確でない）
				this.HDRBlackOffset_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.HDRSDRGain_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.HDRKneePoint_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.HDRKneeSlope_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.HDRWhiteClipLevel_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.HDRTargetWhite_Clear();
			}
		}

		/// <summary>
		/// Copies the bound camera's current HDR settings to the cameras the operator ticks in
		/// OverviewCopyToWindow. The dialog runs on the UI thread; command building and sending
		/// then run on a thread-pool thread so the 50 ms gaps between sends do not block the UI.
		/// Nothing happens with no camera bound, with the dialog cancelled, or with no cameras
		/// ticked.
		/// </summary>
		private void CopyPanel()
		{
			App app = App.Current as App;
			if (m_cameraNo >= 0)
			{
				OverviewCopyToWindow win = new OverviewCopyToWindow(m_cameraNo, m_cna);
				win.Owner = app.MainWindow;
				win.ShowInTaskbar = false;
				win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				// ShowDialog returns a nullable bool; GetValueOrDefault turns a null result into
				// false, so only an explicit OK proceeds.
				if (win.ShowDialog().GetValueOrDefault())
				{
					// A null or empty selection ends the copy before any work is queued.
					int[] cams = win.OverviewCopyToCheckOn;
					if (cams == null || cams.Count() <= 0) return;

					Cnalib srcCna = m_cna;
					int srcCameraNo = m_cameraNo;
					ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object obj)
					{
						Cnalib m_cna = srcCna;
						int m_cameraNo = srcCameraNo;
						List<byte[]> coms = new List<byte[]>();

						/* 1ｺﾏﾝﾄﾞあたりのｻｲｽﾞを60byteとした
						 * HDR_BLACK_OFFSET[0]
						 * HDR_SDR_GAIN[0]
						 * HDR_TARGET_WHITE[0]
						 * HDR_KNEE_ON[0]
						 * HDR_KNEE_POINT[0]
						 * HDR_KNEE_SLOPE[0]
						 * HDR_WHITE_CLIP_ON[0]
						 * HDR_WHITE_CLIP_LEVEL[0]
						 * HDR_BLACK_COMPRESSION_ON[0]
						 * HDR_BLACK_CLIP_ON[0]
						 */
						if (m_cna.CnaValueArray[m_cameraNo].Connect)
						{
							// Commands are packed into 61-byte buffers; the code treats a zero
							// first byte as an empty buffer, both when deciding to keep the last
							// buffer and when deciding whether to start a new one.
							byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
							com[0] = 0;

							if (m_cna.CnaValueArray[m_cameraNo].HdrBlackOffset.m_valid)
							{
								// Each valid value is written into the current buffer. When the
								// sender returns false and the buffer already has data, the buffer
								// is stored and the same command is retried in a fresh one; a
								// false return with an empty buffer gives up on that value. Values
								// whose m_valid is false are skipped, so only known settings are
								// copied.
								while (!m_cna.SendHdrBlackOffsetCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].HdrBlackOffset.m_value, com, false))
								{
									if (com[0] <= 0)
									{
										break;
									}

									// Replaces com through the ref parameter, so the next loop
									// test writes into the new empty buffer while the old one
									// stays in the list.
									this.AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].HdrSdrGain.m_valid)
							{
								while (!m_cna.SendHdrSdrGainCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].HdrSdrGain.m_value, com, false))
								{
									if (com[0] <= 0)
									{
										break;
									}

									this.AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].HdrTargetWhite.m_valid)
							{
								while (!m_cna.SendHdrTargetWhiteCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].HdrTargetWhite.m_value, com))
								{
									if (com[0] <= 0)
									{
										break;
									}

									this.AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].HdrKneeOn.m_valid)
							{
								while (!m_cna.SendHdrKneeOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].HdrKneeOn.m_value, com, false))
								{
									if (com[0] <= 0)
									{
										break;
									}

									this.AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].HdrKneePoint.m_valid)
							{
								while (!m_cna.SendHdrKneePointCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].HdrKneePoint.m_value, com, false))
								{
									if (com[0] <= 0)
									{
										break;
									}

									this.AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].HdrKneeSlope.m_valid)
							{
								while (!m_cna.SendHdrKneeSlopeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].HdrKneeSlope.m_value, com, false))
								{
									if (com[0] <= 0)
									{
										break;
									}

									this.AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].HdrWhiteClipOn.m_valid)
							{
								while (!m_cna.SendHdrWhiteClipCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].HdrWhiteClipOn.m_value, com))
								{
									if (com[0] <= 0)
									{
										break;
									}

									this.AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].HdrWhiteClipLevel.m_valid)
							{
								while (!m_cna.SendHdrWhiteClipLevelCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].HdrWhiteClipLevel.m_value, com))
								{
									if (com[0] <= 0)
									{
										break;
									}

									this.AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].HdrBlackCompressionOn.m_valid)
							{
								while (!m_cna.SendHdrBlackCompressionCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].HdrBlackCompressionOn.m_value, com, false))
								{
									if (com[0] <= 0)
									{
										break;
									}

									this.AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].HdrBlackClipOn.m_valid)
							{
								while (!m_cna.SendHdrBlackClipCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].HdrBlackClipOn.m_value, com))
								{
									if (com[0] <= 0)
									{
										break;
									}

									this.AddComsAndNewCom(coms, ref com);
								}
							}

							// Stores the last partly filled buffer; without this the commands
							// written after the last buffer change would never be sent.
							if (com[0] > 0) coms.Add(com);
						}

						// If the source camera was not connected, or no value was valid, there is
						// nothing to send.
						if (coms.Count() <= 0) return;

						// The source camera is skipped even if it was ticked, and each target must
						// be connected when its turn comes; a camera that disconnects mid-copy is
						// skipped from then on.
						foreach (int camNo in cams)
						{
							if (camNo != m_cameraNo)
							{
								if (m_cna.CnaValueArray[m_cameraNo].Connect)
								{
									if (m_cna.CnaValueArray[camNo].Connect)
									{
										foreach (byte[] com in coms)
										{
											if (com != null)
											{
												// The same buffer objects are reused for every
												// target, and only byte 3 is overwritten with the
												// target number before each send, so the sends for
												// each camera must finish before the next camera's
												// number is written.
												com[3] = (byte)camNo;
												m_cna.SendCom(com);

												// Paces the buffers 50 ms apart; copying n buffers
												// to k cameras takes at least n × k × 50 ms, for
												// example 2 buffers to 3 cameras is 300 ms.
												Thread.Sleep(50);
											}
										}
									}
								}
							}
						}
					}));
				}
			}
		}

		/// <summary>
		/// Stores the filled buffer and hands back a new 61-byte buffer whose first byte is zero,
		/// matching how the copy loop starts its first buffer.
		/// </summary>
		private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
		{
			coms.Add(com);
			com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
			com[0] = 0;
		}
	}
}
