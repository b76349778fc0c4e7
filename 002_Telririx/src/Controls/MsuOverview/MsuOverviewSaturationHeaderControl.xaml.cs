/*
 * Shows one camera's saturation on/off state as a header cell. The SatOnOff label takes its text
 * from that camera's entry in Cnalib.CnaValueArray through
 * OverviewCloseSaturationMultiValueConverter. Its foreground comes from its own text compared with
 * the panel's basis value and basis camera. Its background comes from the camera's connection,
 * reserve-panel and parallel flags together with the panel's selected camera. Two dependency
 * properties follow the panel's BasisCameraNo and SelectCameraNo: a basis change or new label text
 * pushes the text into the panel's BasisValueSatOnOff when this camera is the basis, and a
 * selection change swaps the label's border brush. CameraNo has to be set before Initialize, which
 * captures it for the converters, and set again after Uninitialize resets it to -1.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverview
{
	/************************************************************************/
	/** @brief	マルチスクリーンのオーバービュウ彩度ヘッダコントロールクラス
	*/
	/************************************************************************/
	public partial class MsuOverviewSaturationHeaderControl : UserControl, IOverviewCtrl
	{
		#region Fields
		/***********************************************************************/
		/** @brief	Cnalibクラスオブジェクト
		*/
		/***********************************************************************/
		private Cnalib			m_cna					= null;
		/***********************************************************************/
		/** @brief	内包するパネル
		*/
		/***********************************************************************/
		private IOverviewPanel	m_panel				= null;
		/***********************************************************************/
		/** @brief	クリックハンドラ
		*/
		/***********************************************************************/
		private event ClickDelegate	m_clicked = null;

		/***********************************************************************/
		/** @brief	カメラ番号
		*/
		/***********************************************************************/
		private int			m_cameraNo				= -1;
		/***********************************************************************/
		/** @brief	基準カメラ番号
		*/
		/***********************************************************************/
		private int			m_basisCameraNo		= -1;
		/***********************************************************************/
		/** @brief	選択カメラ番号
		*/
		/***********************************************************************/
		private int			m_selectCameraNo		= -1;
		#endregion

		#region Binding Property
		/***********************************************************************/
		/** @brief	カメラ番号のDependencyProperty
		*/
		/***********************************************************************/
		public static readonly DependencyProperty BasisCameraNoProperty =
			DependencyProperty.Register("BasisCameraNo", typeof(int)
												  , typeof(MsuOverviewSaturationHeaderControl)
												  , new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));
		/***********************************************************************/
		/** @brief	カメラ番号のDependencyProperty
		*/
		/***********************************************************************/
		public static readonly DependencyProperty SelectCameraNoProperty =
			DependencyProperty.Register("SelectCameraNo", typeof(int)
												  , typeof(MsuOverviewSaturationHeaderControl)
												  , new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectCameraNoChanged)));
		/***********************************************************************/
		/** @brief	Sat On/Off値のDependencyProperty
		*/
		/***********************************************************************/
		public static readonly DependencyProperty SatOnOffValueProperty =
			DependencyProperty.Register("SatOnOffValue", typeof(string)
												  , typeof(MsuOverviewSaturationHeaderControl)
												  , new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) =>
												  {
													  (obj as MsuOverviewSaturationHeaderControl).SetBasisValue(gi:args.Property.GlobalIndex);
												  })));
		#endregion

		/// <summary>
		/// IOverviewCtrl.カメラパネルID
		/// </summary>
		public OverviewId			PanelId
		{
			// This matches MsuOverviewSaturationControl's identifier, so the header reports as
			// part of the same saturation overview.
			get	{ return OverviewId.PI_OVERVIEW_SATURATION; }
		}

		/// <summary>
		/// IOverviewCtrl.カメラ番号
		/// </summary>
		public int					CameraNo
		{
			// Used as the converter parameter for the foreground and background bindings and
			// compared with the selected camera number in SetSelectCameraNo.
			get	{ return m_cameraNo; }
			// A change after Initialize is not seen by bindings already built with the old number,
			// but SetBasisValue and SetSelectCameraNo read the new value directly.
			set	{ m_cameraNo = value; }
		}

		/// <summary>
		/// IOverviewCtrl.基準カメラ番号
		/// </summary>
		public int					BasisCameraNo
		{
			// Read-only: filled in from the panel by OnBasisCameraNoChanged.
			get	{ return m_basisCameraNo; }
		}

		/// <summary>
		/// IOverviewCtrl.表示状態
		/// </summary>
		public bool				Visible
		{
			get	{ return (Visibility == Visibility.Visible ? true : false); }
			// False gives Collapsed, so the hidden header takes no layout space.
			set	{ Visibility = (value == true ? Visibility.Visible : Visibility.Collapsed); }
		}

		/// <summary>
		/// IOverviewCtrl.初期設定済
		/// </summary>
		public bool				IsInitializedControl
		{
			get;
			// Settable only inside this assembly; Initialize and Uninitialize check and flip it so
			// that repeated calls do nothing.
			internal set;
		}

		/************************************************************************/
		/** @brief	コンストラクタ
		*/
		/************************************************************************/
		public MsuOverviewSaturationHeaderControl()
		{
			// Builds the SatOnOff label from XAML; nothing is bound until Initialize.
			InitializeComponent();

		}

		/*****************************************************************************/
		#region IOverviewCtrl interface
		/*****************************************************************************/
		/************************************************************************/
		/** @brief	コントロールの初期化
		 @param[in]	cna   :	Cnalibクラスオブジェクト
		 @param[in]	panel :	内包するパネル
		*/
		/************************************************************************/
		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
			// Repeated Initialize calls are ignored until Uninitialize has run.
			if (!IsInitializedControl)
			{
				// メンバーコピー
				this.m_cna   = cna;
				// The panel is the source for the BasisCameraNo, SelectCameraNo and basis-value
				// bindings below, so it is stored first.
				this.m_panel = panel;

				// BasisCameraNo
				SetBinding(BasisCameraNoProperty, new Binding("BasisCameraNo")
																{ Source = m_panel, Mode = BindingMode.OneWay });
				// SelectCameraNo
				SetBinding(SelectCameraNoProperty, new Binding("SelectCameraNo")
																{ Source = m_panel, Mode = BindingMode.OneWay });

				// SatOnOff文字
				SatOnOff.SetBinding(ForegroundProperty, new MultiBinding()
															{ Bindings = {
																new Binding("Content") { Source=SatOnOff
																						 , Mode=BindingMode.OneWay },
																new Binding("BasisValueSatOnOff") { Source=m_panel
																									, Mode=BindingMode.OneWay },
																new Binding("BasisCameraNo") { Source=m_panel
																							 , Mode=BindingMode.OneWay }},
															  ConverterParameter = CameraNo,
															  Converter = new OverviewContentForegroundConverter(),
															  Mode = BindingMode.OneWay });
				// Bound before SetBindingToData, so the first text produced by the data binding
				// already reaches SetBasisValue.
				SetBinding(SatOnOffValueProperty, new Binding("Content")
														{ Source = SatOnOff, Mode=BindingMode.OneWay });

				// データ束縛
				SetBindingToData();
				// 初期設定済
				IsInitializedControl = true;
			}
		}

		/************************************************************************/
		/** @brief	コントロールの終了
		*/
		/************************************************************************/
		public void Uninitialize()
		{
			// Does nothing when the control is not initialized.
			if (IsInitializedControl)
			{
				// メンバークリア
				m_clicked		= null;
				m_cna 			= null;
				// With m_panel null, the mirror callback that fires when the SatOnOffValue binding
				// is cleared has nothing to write into.
				m_panel 		= null;
				// Reset before the BasisCameraNo binding is cleared. The property then falls back
				// to -1, which equals this field, so OnBasisCameraNoChanged does not call
				// SetBasisValue.
				m_basisCameraNo= -1;
				// データ束縛解除
				if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
				{ BindingOperations.ClearBinding(this, BasisCameraNoProperty); }
				// Clearing this binding returns SelectCameraNo to -1 and runs SetSelectCameraNo.
				// That comparison still uses the old camera number, because m_cameraNo is reset
				// only afterwards, and m_selectCameraNo keeps the last value it saw.
				if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
				{ BindingOperations.ClearBinding(this, SelectCameraNoProperty); }
				// Reset after the two panel bindings are cleared, so the final SetBindingToData
				// call makes no new data bindings.
				m_cameraNo		= -1;
				if (BindingOperations.IsDataBound(SatOnOff, Label.ForegroundProperty))
				{ BindingOperations.ClearBinding(SatOnOff, Label.ForegroundProperty); }
				if (BindingOperations.IsDataBound(this, SatOnOffValueProperty))
				{ BindingOperations.ClearBinding(this, SatOnOffValueProperty); }
				// With m_cameraNo at -1 and m_cna null, this only removes the content and
				// background bindings.
				SetBindingToData();
				// 初期設定済
				IsInitializedControl = false;
			}
		}

		/************************************************************************/
		/** @brief	クリック時のコールバック設定
		 @param[in]	clicked :	クリック時のコールバック
		*/
		/************************************************************************/
		public void	SetClickCallback(ClickDelegate clicked)
		{
			// Replaces any earlier callback; null removes it.
			m_clicked = clicked;
		}

		/************************************************************************/
		/** @brief	クリック関数
		*/
		/************************************************************************/
		void FireClicked()
		{
			// A click does nothing when no callback is set.
			if (m_clicked != null)
			{ m_clicked(this); }
		}
		#endregion

		/************************************************************************/
		/** @brief	データ束縛
		*/
		/************************************************************************/
		private void SetBindingToData()
		{
			// カメラデータ束縛解除
			if (BindingOperations.IsDataBound(SatOnOff, Label.ContentProperty))
			{ BindingOperations.ClearBinding(SatOnOff, Label.ContentProperty); }
			// Both label bindings are removed first, so a failed guard below leaves the label
			// unbound instead of showing a previous camera.
			if (BindingOperations.IsDataBound(SatOnOff, Label.BackgroundProperty))
			{ BindingOperations.ClearBinding(SatOnOff, Label.BackgroundProperty); }
			// Example: CameraNo 1 with a Cnalib binds the label to CnaValueArray[1]; a negative
			// number or a null Cnalib binds nothing.
			if ((m_cameraNo >= 0) && (m_cna != null))
			{
				// カメラデータ束縛
				SatOnOff.SetBinding(Label.ContentProperty, new MultiBinding()
																	{ Bindings = {
																		new Binding("ChuSaturationEnable") { Source=m_cna.CnaValueArray[m_cameraNo]
																											 , Mode=BindingMode.OneWay },
																		new Binding("SaturationCcuSatOn") { Source=m_cna.CnaValueArray[m_cameraNo]
																										  , Mode=BindingMode.OneWay },
																		new Binding("SaturationChuSatOn") { Source=m_cna.CnaValueArray[m_cameraNo]
																											, Mode=BindingMode.OneWay }},
																	  Converter = new OverviewCloseSaturationMultiValueConverter(),
																	  Mode = BindingMode.OneWay });
				// The background mixes the camera's own flags with the panel's SelectCameraNo, so
				// a change of selection recomputes it. ConverterParameter here is the field
				// m_cameraNo, which is the same value CameraNo returns.
				SatOnOff.SetBinding(Label.BackgroundProperty, new MultiBinding()
																	{ Bindings = {
																		new Binding("Connect") { Source=m_cna.CnaValueArray[m_cameraNo]
																								 , Mode=BindingMode.OneWay },
																		new Binding("ReservePanelActive") { Source=m_cna.CnaValueArray[m_cameraNo]
																									 , Mode=BindingMode.OneWay },
																		new Binding("Parallel") { Source=m_cna.CnaValueArray[m_cameraNo]
																											 , Mode=BindingMode.OneWay },
																		new Binding("SelectCameraNo") { Source=m_panel
																										  , Mode=BindingMode.OneWay }},
																	  ConverterParameter = m_cameraNo,
																	  Converter = new OverviewContentBackgroundConverter(),
																	  Mode = BindingMode.OneWay });
			}
		}

		#region プロパティハンドラ
		/********************************************************************/
		/** @brief	BasisCameraNoプロパティ変更時ハンドラ
		*	@param	obj  ：	依存プロパティ
		*	@param	args ：	変更プロパティ情報
		*/
		/********************************************************************/
		static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewSaturationHeaderControl con = obj as MsuOverviewSaturationHeaderControl;

			// The new value is read back through GetValue, and SetBasisValue runs only when it
			// differs from the cached m_basisCameraNo.
			int basisCameraNo= (int)obj.GetValue(BasisCameraNoProperty);
			// コピー
			if (con.m_basisCameraNo != basisCameraNo)
			{
				// Updated before SetBasisValue, which compares this field with m_cameraNo.
				con.m_basisCameraNo = basisCameraNo;
				// 基準変更
				con.SetBasisValue();
			}
		}

		/********************************************************************/
		/** @brief	SelectCameraNoプロパティ変更時ハンドラ
		*	@param	obj  ：	依存プロパティ
		*	@param	args ：	変更プロパティ情報
		*/
		/********************************************************************/
		static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewSaturationHeaderControl con = obj as MsuOverviewSaturationHeaderControl;

			int selectCameraNo= (int)obj.GetValue(SelectCameraNoProperty);
			// There is no change check here; SetSelectCameraNo compares against m_selectCameraNo
			// itself.
			con.SetSelectCameraNo(selectCameraNo);
		}
		#endregion
		#region セットハンドラ
		/***********************************************************************/
		/** @brief	Set基準値
		 @param	gi ：	プロパティのグローバルインデックス
		*/
		/***********************************************************************/
		private void SetBasisValue(int? gi = null)
		{
			// Writes only when a panel is held and this control's camera is the panel's basis
			// camera; m_panel must be a MsuOverviewSaturationHeaderPanelControl, since the cast
			// result is used directly.
			if ((m_panel != null) && (m_basisCameraNo == m_cameraNo))
			{
				// A null gi (from a basis change) and the SatOnOffValue index (from the mirror)
				// both lead to the write; content that is not a string is written as null.
				if ((!gi.HasValue) || (gi == SatOnOffValueProperty.GlobalIndex))
				{	// Sat On/Off
					(m_panel as MsuOverviewSaturationHeaderPanelControl).BasisValueSatOnOff = SatOnOff.Content as string;
				}
			}
		}
		/***********************************************************************/
		/** @brief	選択カメラ番号設定
		 @param	selectCameraNo ：	選択カメラ番号
		*/
		/***********************************************************************/
		private void SetSelectCameraNo(int selectCameraNo)
		{
			// A repeated value leaves the border brush as it is.
			if (m_selectCameraNo != selectCameraNo)
			{
				m_selectCameraNo = selectCameraNo;
				// Example: CameraNo 4 with selection 4 gives the brushSceneComp border, and
				// selection 2 gives brushSceneNormalCellBg. Both keys are looked up in application
				// resources with FindResource, which throws when a key is missing.
				if (m_selectCameraNo == CameraNo)
				{ SatOnOff.BorderBrush = Application.Current.FindResource("brushSceneComp") as System.Windows.Media.SolidColorBrush; }
				else
				{ SatOnOff.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as System.Windows.Media.SolidColorBrush; }
			}
		}
		#endregion

		#region イベントハンドラ
		/************************************************************************/
		/** @brief	MouseLeftButtonUpイベントハンドラ
		*/
		/************************************************************************/
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// A left-button release anywhere in the control reports a click with this control as
			// the argument.
			FireClicked();
			// Marking the event handled keeps this preview event and the following
			// MouseLeftButtonUp from reaching handlers that do not ask for handled events.
			e.Handled = true;
		}
		#endregion
	}
}
