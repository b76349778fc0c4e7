/*
 * Shows nine configuration readings of one camera as labels and colours each label by comparing it
 * with the matching reading of a basis camera chosen by the parent panel. Initialize does three
 * things. It binds each label's foreground to a converter fed by the label's own text, the panel's
 * basis text for that item and the panel's basis camera number. It mirrors each label's text into
 * a string dependency property on this control. It then binds the label texts to this camera's
 * entry in CnaValueArray. When this control's camera is the basis camera, changes to those
 * mirrored properties are written into the panel's basis values, which are inputs of the
 * foreground bindings. CameraNo must be set before Initialize, and Uninitialize clears every
 * reference and binding so the control can be initialized again.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
	public partial class MsuOverviewCameraConfigControl : UserControl, IOverviewCtrl
	{
		#region フィールド

		/// <summary>カメラNo.</summary>
		private int m_cameraNo = -1;

		/// <summary>基準カメラNo.</summary>
		private int m_basisCameraNo = -1;

		/// <summary>CNAライブラリへの参照.</summary>
		private Cnalib m_cna;

		/// <summary>親のパネルコントロールへの参照.</summary>
		private IOverviewPanel m_panel;

		/// <summary>コントロールがクリックされたときに発生するイベント.</summary>
		private event ClickDelegate m_clicked;

		#endregion 


		#region プロパティ

		/// <summary>占有範囲を示すパネルIDを取得する.</summary>
		public OverviewId PanelId
		{
			// A fixed value that does not depend on the camera or on state, so every instance
			// reports the same panel ID.
			get { return OverviewId.PI_OVERVIEW_CAMERA_CONFIG; }
		}

		/// <summary>カメラNo.を取得・設定する.</summary>
		public int CameraNo
		{
			get { return m_cameraNo; }
			// Only stores the number. It is read by Initialize, which copies it into each
			// converter parameter, and by SetBindingToData. A change after Initialize therefore
			// does not move the labels to another camera. Uninitialize resets it to -1, so it has
			// to be set again before the next Initialize.
			set { m_cameraNo = value; }
		}

		/// <summary>基準カメラNo.を取得する.</summary>
		public int BasisCameraNo
		{
			// Read-only copy that OnBasisCameraNoChanged keeps in step with the bound dependency
			// property. It is -1 before a basis is received and after Uninitialize.
			get { return m_basisCameraNo; }
		}


		/// <summary>コントロールが表示中かどうかを判定する.</summary> 
		public Boolean Visible
		{
			// Only Visible counts as shown, so a Hidden state set elsewhere also reads as false.
			get { return Visibility == Visibility.Visible; }
			set
			{
				// False collapses the control rather than hiding it, so the control gives up its
				// layout space.
				if (value)
					Visibility = Visibility.Visible;
				else
					Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>コントロールが初期化完了しているかどうかを判定する.</summary> 
		public bool IsInitializedControl { get; internal set; }

		#endregion


		#region コンストラクタ

		/// <summary>コンストラクタ.</summary>
		public MsuOverviewCameraConfigControl()
		{
			// No binding happens here; the control shows no camera data until Initialize supplies
			// the library and the panel.
			InitializeComponent();
		}

		#endregion


		#region パブリックメソッド

		/// <summary>コントロールの初期化.</summary>
		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
			// A repeated call while initialized is ignored, so the library, panel and camera
			// number cannot be swapped without calling Uninitialize first.
			if (IsInitializedControl == false)
			{
				m_cna = cna;
				m_panel = panel;

				// Tracks the panel's basis camera number, and each change runs
				// OnBasisCameraNoChanged. This binding is made before the label texts are bound,
				// so a push triggered here carries whatever the labels hold at that moment. The
				// real texts follow through the value mirrors once SetBindingToData fills the
				// labels.
				Binding bindingBasisCamNo = new Binding("BasisCameraNo");
				bindingBasisCamNo.Source = m_panel;
				bindingBasisCamNo.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, BasisCameraNoProperty, bindingBasisCamNo);

				// The white setup label's foreground is computed from three inputs: the label's
				// own text, the panel's basis text for the same item and the panel's basis camera
				// number. A change in any one of them re-runs the converter. The same pattern
				// repeats for the other eight labels below, each with its own basis property name.
				MultiBinding bindingContent1 = new MultiBinding();
				bindingContent1.Bindings.Add(new Binding() { Source = WhiteSetupMode, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
				bindingContent1.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueWhiteSetupMode"), Mode = BindingMode.OneWay });
				bindingContent1.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
				// ConverterParameter is fixed when the binding is built, so it keeps the camera
				// number as it was at this call. For example, if CameraNo is set to 2 first, the
				// parameter is 2. If CameraNo is set only after this call, the parameter stays at
				// the earlier value, -1 if it was never set.
				bindingContent1.ConverterParameter = CameraNo;
				bindingContent1.Converter = new OverviewContentForegroundConverter();
				bindingContent1.Mode = BindingMode.OneWay;
				// The target is the label's Foreground, not this control's, so each label is
				// coloured on its own.
				BindingOperations.SetBinding(WhiteSetupMode, Label.ForegroundProperty, bindingContent1);

				// Mirrors the label text into WhiteSetupModeValue. That property's change callback
				// calls SetBasisValue with its GlobalIndex, so only this one basis value is
				// written to the panel.
				Binding bindingValue1 = new Binding("Content");
				bindingValue1.Source = WhiteSetupMode;
				bindingValue1.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, WhiteSetupModeValueProperty, bindingValue1);

				// Same three-input foreground binding for the white/gamma RGB label, whose text
				// SetBindingToData builds from two library values.
				MultiBinding bindingContent2 = new MultiBinding();
				bindingContent2.Bindings.Add(new Binding() { Source = WhiteGammaRGB, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
				bindingContent2.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueWhiteGammaRGB"), Mode = BindingMode.OneWay });
				bindingContent2.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
				bindingContent2.ConverterParameter = CameraNo;
				bindingContent2.Converter = new OverviewContentForegroundConverter();
				bindingContent2.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(WhiteGammaRGB, Label.ForegroundProperty, bindingContent2);

				// Each of these one-way mirrors links one label to one registered value property,
				// and that property's GlobalIndex selects the matching block in SetBasisValue.
				Binding bindingValue2 = new Binding("Content");
				bindingValue2.Source = WhiteGammaRGB;
				bindingValue2.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, WhiteGammaRGBValueProperty, bindingValue2);

				MultiBinding bindingContent3 = new MultiBinding();
				bindingContent3.Bindings.Add(new Binding() { Source = AutoWhiteShadingMode, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
				bindingContent3.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueAutoWhiteShadingMode"), Mode = BindingMode.OneWay });
				bindingContent3.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
				bindingContent3.ConverterParameter = CameraNo;
				bindingContent3.Converter = new OverviewContentForegroundConverter();
				bindingContent3.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(AutoWhiteShadingMode, Label.ForegroundProperty, bindingContent3);

				Binding bindingValue3 = new Binding("Content");
				bindingValue3.Source = AutoWhiteShadingMode;
				bindingValue3.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, AutoWhiteShadingModeValueProperty, bindingValue3);

				MultiBinding bindingContent4 = new MultiBinding();
				bindingContent4.Bindings.Add(new Binding() { Source = CameraFanMode, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
				bindingContent4.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueCameraFanMode"), Mode = BindingMode.OneWay });
				bindingContent4.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
				bindingContent4.ConverterParameter = CameraNo;
				bindingContent4.Converter = new OverviewContentForegroundConverter();
				bindingContent4.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(CameraFanMode, Label.ForegroundProperty, bindingContent4);

				Binding bindingValue4 = new Binding("Content");
				bindingValue4.Source = CameraFanMode;
				bindingValue4.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, CameraFanModeValueProperty, bindingValue4);

				MultiBinding bindingContent5 = new MultiBinding();
				bindingContent5.Bindings.Add(new Binding() { Source = VDetailCreationMode, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
				bindingContent5.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueVDetailCreationMode"), Mode = BindingMode.OneWay });
				bindingContent5.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
				bindingContent5.ConverterParameter = CameraNo;
				bindingContent5.Converter = new OverviewContentForegroundConverter();
				bindingContent5.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(VDetailCreationMode, Label.ForegroundProperty, bindingContent5);

				Binding bindingValue5 = new Binding("Content");
				bindingValue5.Source = VDetailCreationMode;
				bindingValue5.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, VDetailCreationModeValueProperty, bindingValue5);

				MultiBinding bindingContent6 = new MultiBinding();
				bindingContent6.Bindings.Add(new Binding() { Source = VDetailControlMode, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
				bindingContent6.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueVDetailControlMode"), Mode = BindingMode.OneWay });
				bindingContent6.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
				bindingContent6.ConverterParameter = CameraNo;
				bindingContent6.Converter = new OverviewContentForegroundConverter();
				bindingContent6.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(VDetailControlMode, Label.ForegroundProperty, bindingContent6);

				Binding bindingValue6 = new Binding("Content");
				bindingValue6.Source = VDetailControlMode;
				bindingValue6.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, VDetailControlModeValueProperty, bindingValue6);

				MultiBinding bindingContent7 = new MultiBinding();
				bindingContent7.Bindings.Add(new Binding() { Source = Test2Mode, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
				bindingContent7.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueTest2Mode"), Mode = BindingMode.OneWay });
				bindingContent7.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
				bindingContent7.ConverterParameter = CameraNo;
				bindingContent7.Converter = new OverviewContentForegroundConverter();
				bindingContent7.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Test2Mode, Label.ForegroundProperty, bindingContent7);

				Binding bindingValue7 = new Binding("Content");
				bindingValue7.Source = Test2Mode;
				bindingValue7.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, Test2ModeValueProperty, bindingValue7);

				MultiBinding bindingContent8 = new MultiBinding();
				bindingContent8.Bindings.Add(new Binding() { Source = ChromaFilter, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
				bindingContent8.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueChromaFilter"), Mode = BindingMode.OneWay });
				bindingContent8.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
				bindingContent8.ConverterParameter = CameraNo;
				bindingContent8.Converter = new OverviewContentForegroundConverter();
				bindingContent8.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(ChromaFilter, Label.ForegroundProperty, bindingContent8);

				Binding bindingValue8 = new Binding("Content");
				bindingValue8.Source = ChromaFilter;
				bindingValue8.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, ChromaFilterValueProperty, bindingValue8);

				// The 720P label follows the same pattern. The panel path and the value property
				// keep the bdlbl prefix of the label name. These names are plain strings here, in
				// SetBasisValue and in the registration, so they must be renamed together: a WPF
				// binding whose path does not match a property fails without an exception.
				MultiBinding bindingContent9 = new MultiBinding();
				bindingContent9.Bindings.Add(new Binding() { Source = bdlbl720PAcquisition, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
				bindingContent9.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValuebdlbl720PAcquisition"), Mode = BindingMode.OneWay });
				bindingContent9.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
				bindingContent9.ConverterParameter = CameraNo;
				bindingContent9.Converter = new OverviewContentForegroundConverter();
				bindingContent9.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(bdlbl720PAcquisition, Label.ForegroundProperty, bindingContent9);

				Binding bindingValue9 = new Binding("Content");
				bindingValue9.Source = bdlbl720PAcquisition;
				bindingValue9.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, bdlbl720PAcquisitionValueProperty, bindingValue9);

				// Label texts are bound last, after the mirrors exist. That way the text arriving
				// from the camera flows into the mirrored properties and, for the basis camera, on
				// to the panel.
				SetBindingToData();

				// Set only after every binding is in place; Uninitialize tests it to decide
				// whether there is anything to tear down.
				IsInitializedControl = true;
			}
		}

		/// <summary>コントロールの非初期化.</summary>
		public void Uninitialize()
		{
			// Has no effect when not initialized, so a second call or a call before Initialize
			// changes nothing.
			if (IsInitializedControl == true)
			{
				// References are dropped first. Clearing the value bindings below resets each
				// mirrored property to its empty default, and the resulting SetBasisValue calls
				// find m_panel null and write nothing to the panel.
				m_clicked = null;
				m_cna = null;
				m_panel = null;

				// With the camera number at -1 and m_cna null, the closing SetBindingToData call
				// only clears the label texts and binds nothing new. A basis of -1 also equals the
				// default that the basis property returns to when its binding is cleared, so
				// OnBasisCameraNoChanged sees no change.
				m_cameraNo = -1;
				m_basisCameraNo = -1;

				// Each clear is guarded by IsDataBound. This one removes the link to the panel's
				// basis camera number.
				if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
				{
					BindingOperations.ClearBinding(this, BasisCameraNoProperty);
				}

				// Foreground and mirror bindings are cleared in pairs per label, in the same order
				// they were created in Initialize.
				if (BindingOperations.IsDataBound(WhiteSetupMode, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(WhiteSetupMode, Label.ForegroundProperty);
				}

				if (BindingOperations.IsDataBound(this, WhiteSetupModeValueProperty))
				{
					BindingOperations.ClearBinding(this, WhiteSetupModeValueProperty);
				}

				if (BindingOperations.IsDataBound(WhiteGammaRGB, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(WhiteGammaRGB, Label.ForegroundProperty);
				}

				if (BindingOperations.IsDataBound(this, WhiteGammaRGBValueProperty))
				{
					BindingOperations.ClearBinding(this, WhiteGammaRGBValueProperty);
				}

				if (BindingOperations.IsDataBound(AutoWhiteShadingMode, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(AutoWhiteShadingMode, Label.ForegroundProperty);
				}

				if (BindingOperations.IsDataBound(this, AutoWhiteShadingModeValueProperty))
				{
					BindingOperations.ClearBinding(this, AutoWhiteShadingModeValueProperty);
				}

				if (BindingOperations.IsDataBound(CameraFanMode, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(CameraFanMode, Label.ForegroundProperty);
				}

				if (BindingOperations.IsDataBound(this, CameraFanModeValueProperty))
				{
					BindingOperations.ClearBinding(this, CameraFanModeValueProperty);
				}

				if (BindingOperations.IsDataBound(VDetailCreationMode, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(VDetailCreationMode, Label.ForegroundProperty);
				}

				if (BindingOperations.IsDataBound(this, VDetailCreationModeValueProperty))
				{
					BindingOperations.ClearBinding(this, VDetailCreationModeValueProperty);
				}

				if (BindingOperations.IsDataBound(VDetailControlMode, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(VDetailControlMode, Label.ForegroundProperty);
				}

				if (BindingOperations.IsDataBound(this, VDetailControlModeValueProperty))
				{
					BindingOperations.ClearBinding(this, VDetailControlModeValueProperty);
				}

				if (BindingOperations.IsDataBound(Test2Mode, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(Test2Mode, Label.ForegroundProperty);
				}

				if (BindingOperations.IsDataBound(this, Test2ModeValueProperty))
				{
					BindingOperations.ClearBinding(this, Test2ModeValueProperty);
				}

				if (BindingOperations.IsDataBound(ChromaFilter, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(ChromaFilter, Label.ForegroundProperty);
				}

				if (BindingOperations.IsDataBound(this, ChromaFilterValueProperty))
				{
					BindingOperations.ClearBinding(this, ChromaFilterValueProperty);
				}

				if (BindingOperations.IsDataBound(bdlbl720PAcquisition, Label.ForegroundProperty))
				{
					BindingOperations.ClearBinding(bdlbl720PAcquisition, Label.ForegroundProperty);
				}

				if (BindingOperations.IsDataBound(this, bdlbl720PAcquisitionValueProperty))
				{
					BindingOperations.ClearBinding(this, bdlbl720PAcquisitionValueProperty);
				}

				// Used here only to remove the label text bindings; its rebind branch is skipped
				// because of the fields reset above.
				SetBindingToData();

				// Cleared last, so a later Initialize builds every binding again.
				IsInitializedControl = false;
			}
		}

		/// <summary>クリック時のデリゲート先を設定する.</summary>
		/// <param name="clicked">コントロールがクリックされたときのデリゲート先.</param>
		public void SetClickCallback(ClickDelegate clicked)
		{
			// Replaces any earlier callback, and passing null turns click reporting off.
			// Uninitialize also clears it, so it has to be set again after re-initializing.
			m_clicked = clicked;
		}

		/// <summary>クリックされたときのデリゲート先を呼び出す.</summary>
		private void FireClicked()
		{
			// Having no callback is not an error; the click is simply swallowed. The control
			// itself is passed as the argument.
			if (m_clicked != null)
			{
				m_clicked(this);
			}
		}

		#endregion


		#region プライベートメソッド

		/// <summary>コントロールにデータをバインドする.</summary>
		private void SetBindingToData()
		{
			// Existing text bindings are removed before any new ones. If the guard below then
			// fails, the labels are left unbound instead of still showing an earlier camera's
			// values.
			if (BindingOperations.IsDataBound(WhiteSetupMode, Label.ContentProperty))
			{
				BindingOperations.ClearBinding(WhiteSetupMode, Label.ContentProperty);
			}

			if (BindingOperations.IsDataBound(WhiteGammaRGB, Label.ContentProperty))
			{
				BindingOperations.ClearBinding(WhiteGammaRGB, Label.ContentProperty);
			}

			if (BindingOperations.IsDataBound(AutoWhiteShadingMode, Label.ContentProperty))
			{
				BindingOperations.ClearBinding(AutoWhiteShadingMode, Label.ContentProperty);
			}

			if (BindingOperations.IsDataBound(CameraFanMode, Label.ContentProperty))
			{
				BindingOperations.ClearBinding(CameraFanMode, Label.ContentProperty);
			}

			if (BindingOperations.IsDataBound(VDetailCreationMode, Label.ContentProperty))
			{
				BindingOperations.ClearBinding(VDetailCreationMode, Label.ContentProperty);
			}

			if (BindingOperations.IsDataBound(VDetailControlMode, Label.ContentProperty))
			{
				BindingOperations.ClearBinding(VDetailControlMode, Label.ContentProperty);
			}

			if (BindingOperations.IsDataBound(Test2Mode, Label.ContentProperty))
			{
				BindingOperations.ClearBinding(Test2Mode, Label.ContentProperty);
			}

			if (BindingOperations.IsDataBound(ChromaFilter, Label.ContentProperty))
			{
				BindingOperations.ClearBinding(ChromaFilter, Label.ContentProperty);
			}

			if (BindingOperations.IsDataBound(bdlbl720PAcquisition, Label.ContentProperty))
			{
				BindingOperations.ClearBinding(bdlbl720PAcquisition, Label.ContentProperty);
			}

			// Rebinding needs a camera number of at least 0 and a library. Only the lower bound is
			// checked here, so m_cameraNo also has to be a valid index into CnaValueArray.
			if ((m_cameraNo >= 0) && (m_cna != null))
			{
				Binding bindingContent1 = new Binding("WhiteSetupMode");
				// Every label reads from the same entry, this camera's slot in CnaValueArray. Each
				// binding is one-way, so the labels only display library values and never write
				// them back.
				bindingContent1.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingContent1.Mode = BindingMode.OneWay;
				bindingContent1.Converter = new CnaBoolValueToWhiteSetupModeStringConverter();
				BindingOperations.SetBinding(WhiteSetupMode, Label.ContentProperty, bindingContent1);

				// The white/gamma RGB text combines two library values, GammaRgbMode and
				// WhiteRgbMode, in a multi-value converter, so a change in either one refreshes
				// the label.
				MultiBinding bindingContent2 = new MultiBinding();
				bindingContent2.Bindings.Add(new Binding() { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath("GammaRgbMode"), Mode = BindingMode.OneWay });
				bindingContent2.Bindings.Add(new Binding() { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath("WhiteRgbMode"), Mode = BindingMode.OneWay });
				bindingContent2.Converter = new WhiteGammaRgbToStringMultiValueConverter();
				// The converter receives false as its parameter; the 720P binding below passes the
				// same value.
				bindingContent2.ConverterParameter = false;
				bindingContent2.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(WhiteGammaRGB, Label.ContentProperty, bindingContent2);

				// Single-value bindings like this one pass one library property through a
				// converter that produces the label text. Here AwsMode feeds the auto white
				// shading label.
				Binding bindingContent3 = new Binding("AwsMode");
				bindingContent3.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingContent3.Mode = BindingMode.OneWay;
				bindingContent3.Converter = new CnaBoolValueToAutoWhiteShadingModeStringConverter();
				BindingOperations.SetBinding(AutoWhiteShadingMode, Label.ContentProperty, bindingContent3);

				Binding bindingContent4 = new Binding("CameraFanMode");
				bindingContent4.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingContent4.Mode = BindingMode.OneWay;
				bindingContent4.Converter = new CnaByteValueToCameraFanModeConverter();
				BindingOperations.SetBinding(CameraFanMode, Label.ContentProperty, bindingContent4);

				Binding bindingContent5 = new Binding("VDetailCreationMode");
				bindingContent5.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingContent5.Mode = BindingMode.OneWay;
				bindingContent5.Converter = new CnaByteValueToVDetailCreationModeConverter();
				BindingOperations.SetBinding(VDetailCreationMode, Label.ContentProperty, bindingContent5);

				Binding bindingContent6 = new Binding("VDetailControlMode");
				bindingContent6.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingContent6.Mode = BindingMode.OneWay;
				bindingContent6.Converter = new CnaBoolValueToVDetailControlModeStringConverter();
				BindingOperations.SetBinding(VDetailControlMode, Label.ContentProperty, bindingContent6);

				Binding bindingContent7 = new Binding("Test2Mode");
				bindingContent7.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingContent7.Mode = BindingMode.OneWay;
				bindingContent7.Converter = new CnaBoolValueToTest2ModeStringConverter();
				BindingOperations.SetBinding(Test2Mode, Label.ContentProperty, bindingContent7);

				Binding bindingContent8 = new Binding("ChromaFilter");
				bindingContent8.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingContent8.Mode = BindingMode.OneWay;
				bindingContent8.Converter = new CnaByteValueToChromaFilterConverter();
				BindingOperations.SetBinding(ChromaFilter, Label.ContentProperty, bindingContent8);

				MultiBinding bindingContent9 = new MultiBinding();
				// The 720P text combines VsoModeDisplayOn and Vso720pMode from the same entry.
				bindingContent9.Bindings.Add(new Binding() { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath("VsoModeDisplayOn"), Mode = BindingMode.OneWay });
				bindingContent9.Bindings.Add(new Binding() { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath("Vso720pMode"), Mode = BindingMode.OneWay });
				bindingContent9.Converter = new CameraConfig720PAcquisitionToStringMultiValueConverter();
				bindingContent9.ConverterParameter = false;
				bindingContent9.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(bdlbl720PAcquisition, Label.ContentProperty, bindingContent9);
			}
		}

		/// <summary>基準CNAカメラ番号に値が変更されたときのイベント処理.</summary>
		/// <param name="obj">依存関係プロパティの値が変化した依存関係オブジェクト.</param>
		/// <param name="args">プロパティの変更をレポートするイベントの情報.</param>
		private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			// The cast holds because the property is registered with this class as its owner, so
			// the callback only runs for instances of this class.
			var control = (MsuOverviewCameraConfigControl)obj;
			// Reads the new value back from the object, which gives the same number as the event's
			// new value.
			int basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);

			// Comparing with the cached field skips redundant pushes. It also makes the reset
			// during Uninitialize do nothing, because the field was set to -1 before that binding
			// is cleared.
			if (control.m_basisCameraNo != basisCameraNo)
			{
				control.m_basisCameraNo = basisCameraNo;
				// Null means every item: when this control becomes the basis, all nine texts are
				// pushed to the panel at once.
				control.SetBasisValue(null);
			}
		}

		/// <summary>基準のCNAカメラ番号と基準値を決める.</summary>
		/// <param name="globalIndex">基準値に変更する依存関係プロパティのグローバルインデックス.</param>
		private void SetBasisValue(int? globalIndex)
		{
			// Writes nothing before Initialize or after Uninitialize, since m_panel is null then.
			if (m_panel != null)
			{
				// Only the basis camera's control feeds the panel; for any other camera the call
				// does nothing. For example, with basis 3 the control for camera 3 writes its
				// texts and the control for camera 1 skips.
				if (m_basisCameraNo == m_cameraNo)
				{
					// Each block runs either for a full refresh (null) or when the index matches
					// the value property that changed, so a single text change updates only its
					// own basis value. The casts below require the panel passed to Initialize to
					// be a MsuOverviewCameraConfigPanelControl.
					if ((globalIndex == null) || (globalIndex == WhiteSetupModeValueProperty.GlobalIndex))
					{
						((MsuOverviewCameraConfigPanelControl)m_panel).BasisValueWhiteSetupMode = (string)WhiteSetupMode.Content;
					}

					if ((globalIndex == null) || (globalIndex == WhiteGammaRGBValueProperty.GlobalIndex))
					{
						((MsuOverviewCameraConfigPanelControl)m_panel).BasisValueWhiteGammaRGB = (string)WhiteGammaRGB.Content;
					}

					if ((globalIndex == null) || (globalIndex == AutoWhiteShadingModeValueProperty.GlobalIndex))
					{
						((MsuOverviewCameraConfigPanelControl)m_panel).BasisValueAutoWhiteShadingMode = (string)AutoWhiteShadingMode.Content;
					}

					if ((globalIndex == null) || (globalIndex == CameraFanModeValueProperty.GlobalIndex))
					{
						((MsuOverviewCameraConfigPanelControl)m_panel).BasisValueCameraFanMode = (string)CameraFanMode.Content;
					}

					if ((globalIndex == null) || (globalIndex == VDetailCreationModeValueProperty.GlobalIndex))
					{
						((MsuOverviewCameraConfigPanelControl)m_panel).BasisValueVDetailCreationMode = (string)VDetailCreationMode.Content;
					}

					if ((globalIndex == null) || (globalIndex == VDetailControlModeValueProperty.GlobalIndex))
					{
						((MsuOverviewCameraConfigPanelControl)m_panel).BasisValueVDetailControlMode = (string)VDetailControlMode.Content;
					}

					if ((globalIndex == null) || (globalIndex == Test2ModeValueProperty.GlobalIndex))
					{
						((MsuOverviewCameraConfigPanelControl)m_panel).BasisValueTest2Mode = (string)Test2Mode.Content;
					}

					if ((globalIndex == null) || (globalIndex == ChromaFilterValueProperty.GlobalIndex))
					{
						((MsuOverviewCameraConfigPanelControl)m_panel).BasisValueChromaFilter = (string)ChromaFilter.Content;
					}

					// The panel property set here must be the one named by the path string in the
					// 720P foreground binding in Initialize.
					if ((globalIndex == null) || (globalIndex == bdlbl720PAcquisitionValueProperty.GlobalIndex))
					{
						((MsuOverviewCameraConfigPanelControl)m_panel).BasisValuebdlbl720PAcquisition = (string)bdlbl720PAcquisition.Content;
					}
				}
			}
		}

		#endregion


		#region イベント処理

		/// <summary>ユーザーコントロールのマウスボタン押し→上げシーケンス完了直前.</summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// A left-button release anywhere over the control, including over its child labels,
			// reports a click, because the preview event tunnels from the control downward.
			FireClicked();
			// Marking the event handled stops the matching bubbling MouseLeftButtonUp from
			// reaching ordinary handlers on the labels or on this control.
			e.Handled = true;
		}

		#endregion


		#region 依存関係プロパティ

		/// <summary>基準CNAカメラ番号.</summary>
		public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register
		(
			"BasisCameraNo",
			typeof(int),
			typeof(MsuOverviewCameraConfigControl),
			new PropertyMetadata(-1, OnBasisCameraNoChanged)
		);


		// ------------------------------------------------------------
		// 基準値
		// ------------------------------------------------------------

		/// <summary>ホワイトセットアップモード文字列 (基準値).</summary>
		public static readonly DependencyProperty WhiteSetupModeValueProperty = DependencyProperty.Register
		(
			"WhiteSetupModeValue",
			typeof(string),
			typeof(MsuOverviewCameraConfigControl),
			new PropertyMetadata("", (DependencyObject obj, DependencyPropertyChangedEventArgs args) =>
			{
				((MsuOverviewCameraConfigControl)obj).SetBasisValue(args.Property.GlobalIndex);
			})
		);

		/// <summary>ホワイト・ガンマRGB文字列 (基準値).</summary>
		public static readonly DependencyProperty WhiteGammaRGBValueProperty = DependencyProperty.Register
		(
			"WhiteGammaRGBValue",
			typeof(string),
			typeof(MsuOverviewCameraConfigControl),
			new PropertyMetadata("", (DependencyObject obj, DependencyPropertyChangedEventArgs args) =>
			{
				((MsuOverviewCameraConfigControl)obj).SetBasisValue(args.Property.GlobalIndex);
			})
		);

		/// <summary>オートホワイトシェーディングモード文字列 (基準値).</summary>
		public static readonly DependencyProperty AutoWhiteShadingModeValueProperty = DependencyProperty.Register
		(
			"AutoWhiteShadingModeValue",
			typeof(string),
			typeof(MsuOverviewCameraConfigControl),
			new PropertyMetadata("", (DependencyObject obj, DependencyPropertyChangedEventArgs args) =>
			{
				((MsuOverviewCameraConfigControl)obj).SetBasisValue(args.Property.GlobalIndex);
			})
		);

		/// <summary>カメラファン制御モード文字列 (基準値).</summary>
		public static readonly DependencyProperty CameraFanModeValueProperty = DependencyProperty.Register
		(
			"CameraFanModeValue",
			typeof(string),
			typeof(MsuOverviewCameraConfigControl),
			new PropertyMetadata("", (DependencyObject obj, DependencyPropertyChangedEventArgs args) =>
			{
				((MsuOverviewCameraConfigControl)obj).SetBasisValue(args.Property.GlobalIndex);
			})
		);

		/// <summary>Vディテール作成モード文字列 (基準値).</summary>
		public static readonly DependencyProperty VDetailCreationModeValueProperty = DependencyProperty.Register
		(
			"VDetailCreationModeValue",
			typeof(string),
			typeof(MsuOverviewCameraConfigControl),
			new PropertyMetadata("", (DependencyObject obj, DependencyPropertyChangedEventArgs args) =>
			{
				((MsuOverviewCameraConfigControl)obj).SetBasisValue(args.Property.GlobalIndex);
			})
		);

		/// <summary>Vディテール制御モード文字列 (基準値).</summary>
		public static readonly DependencyProperty VDetailControlModeValueProperty = DependencyProperty.Register
		(
			"VDetailControlModeValue",
			typeof(string),
			typeof(MsuOverviewCameraConfigControl),
			new PropertyMetadata("", (DependencyObject obj, DependencyPropertyChangedEventArgs args) =>
			{
				((MsuOverviewCameraConfigControl)obj).SetBasisValue(args.Property.GlobalIndex);
			})
		);

		/// <summary>テスト２モード文字列 (基準値).</summary>
		public static readonly DependencyProperty Test2ModeValueProperty = DependencyProperty.Register
		(
			"Test2ModeValue",
			typeof(string),
			typeof(MsuOverviewCameraConfigControl),
			new PropertyMetadata("", (DependencyObject obj, DependencyPropertyChangedEventArgs args) =>
			{
				((MsuOverviewCameraConfigControl)obj).SetBasisValue(args.Property.GlobalIndex);
			})
		);

		/// <summary>クロマフィルタ文字列 (基準値).</summary>
		public static readonly DependencyProperty ChromaFilterValueProperty = DependencyProperty.Register
		(
			"ChromaFilterValue",
			typeof(string),
			typeof(MsuOverviewCameraConfigControl),
			new PropertyMetadata("", (DependencyObject obj, DependencyPropertyChangedEventArgs args) =>
			{
				((MsuOverviewCameraConfigControl)obj).SetBasisValue(args.Property.GlobalIndex);
			})
		);

		/// <summary>720P取得モード文字列 (基準値).</summary>
		public static readonly DependencyProperty bdlbl720PAcquisitionValueProperty = DependencyProperty.Register
		(
			"bdlbl720PAcquisitionValue",
			typeof(string),
			typeof(MsuOverviewCameraConfigControl),
			new PropertyMetadata("", (DependencyObject obj, DependencyPropertyChangedEventArgs args) =>
			{
				((MsuOverviewCameraConfigControl)obj).SetBasisValue(args.Property.GlobalIndex);
			})
		);
		#endregion
	}
}
