/*
 * Binds a panel of radio and analog items to one camera's cached SD matrix values in
 * m_cna.CnaValueArray and turns the items' events into Cnalib commands. Initialize stores the
 * Cnalib and collects the sixteen hue and sixteen saturation items into arrays whose order matches
 * the property-name tables. SetCameraNo then removes every binding and, from a pool thread,
 * rebuilds each item's display and enable bindings one Dispatcher.Invoke at a time. The clear
 * routines confirm with a message box and then send clear commands one by one with short pauses.
 * CopyPanel packs the source camera's valid cached values into command buffers and resends them to
 * each chosen connected camera. Initialize must run before SetCameraNo, and Uninitialize undoes
 * both.
 */
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Msupc1;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using System.Threading;

namespace Telririx.Controls.MsuOverview
{
	public partial class MsuOverviewSDMatrixParameterControl : UserControl, ICommandPanel
	{
		/// <summary>
		/// True between a completed Initialize and the next Uninitialize; both methods test it
		/// first, so a repeated call to either does nothing.
		/// </summary>
		public bool IsInitializedPrmCtrl { get; internal set; }

		/// <summary>
		/// Command and value source for the panel, set by Initialize and set to null by
		/// Uninitialize; the handlers call through it directly, so they rely on Initialize having
		/// run.
		/// </summary>
		private Telririx.Common.CnaClassLibrary.Cnalib m_cna = null;
		/// <summary>
		/// Index into m_cna.CnaValueArray for the camera being shown; -1 means no camera, and every
		/// binding step and CopyPanel test for a value of at least 0 before indexing.
		/// </summary>
		private int m_cameraNo = -1;

		/// <summary>
		/// Filled by Initialize from the XAML items Hue1..Hue16; slot i pairs with
		/// m_matrixHuePropName[i] and with channel index i in SendSDMatrixHueCom, so Hue3 sits at
		/// slot 2.
		/// </summary>
		private MsuAnalogItem.MsuAnalogItemControl[] m_matrixHueControl = new MsuAnalogItem.MsuAnalogItemControl[16];
		/// <summary>
		/// CnaValue property names bound to the hue items, in slot order; nameof keeps them in step
		/// with CnaValue's members. The table is public and static, so every instance shares it.
		/// </summary>
		public static string[] m_matrixHuePropName = new string[] 
		{
			nameof(CnaValue.SD_Matrix1Hue), nameof(CnaValue.SD_Matrix2Hue), nameof(CnaValue.SD_Matrix3Hue), nameof(CnaValue.SD_Matrix4Hue),
			nameof(CnaValue.SD_Matrix5Hue), nameof(CnaValue.SD_Matrix6Hue), nameof(CnaValue.SD_Matrix7Hue), nameof(CnaValue.SD_Matrix8Hue),
			nameof(CnaValue.SD_Matrix9Hue), nameof(CnaValue.SD_Matrix10Hue), nameof(CnaValue.SD_Matrix11Hue), nameof(CnaValue.SD_Matrix12Hue),
			nameof(CnaValue.SD_Matrix13Hue), nameof(CnaValue.SD_Matrix14Hue), nameof(CnaValue.SD_Matrix15Hue), nameof(CnaValue.SD_Matrix16Hue)
		};

		/// <summary>
		/// Same layout as the hue array, for Saturation1..Saturation16; slot i is channel index i
		/// in SendSDMatrixSaturationCom.
		/// </summary>
		private MsuAnalogItem.MsuAnalogItemControl[] m_matrixSaturationControl = new MsuAnalogItem.MsuAnalogItemControl[16];
		/// <summary>
		/// CnaValue saturation property names, one per slot, in the same order as
		/// m_matrixSaturationControl.
		/// </summary>
		public static string[] m_matrixSaturationPropName = new string[]
		{
			nameof(CnaValue.SD_Matrix1Saturation), nameof(CnaValue.SD_Matrix2Saturation), nameof(CnaValue.SD_Matrix3Saturation), nameof(CnaValue.SD_Matrix4Saturation),
			nameof(CnaValue.SD_Matrix5Saturation), nameof(CnaValue.SD_Matrix6Saturation), nameof(CnaValue.SD_Matrix7Saturation), nameof(CnaValue.SD_Matrix8Saturation),
			nameof(CnaValue.SD_Matrix9Saturation), nameof(CnaValue.SD_Matrix10Saturation), nameof(CnaValue.SD_Matrix11Saturation), nameof(CnaValue.SD_Matrix12Saturation),
			nameof(CnaValue.SD_Matrix13Saturation), nameof(CnaValue.SD_Matrix14Saturation), nameof(CnaValue.SD_Matrix15Saturation), nameof(CnaValue.SD_Matrix16Saturation)
		};
		/// <summary>
		/// Only builds the visual tree; the panel stays inert until Initialize and SetCameraNo are
		/// called.
		/// </summary>
		public MsuOverviewSDMatrixParameterControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stores the Cnalib, fills the hue and saturation arrays, disables every item and hides
		/// every label. It must run before SetCameraNo, whose loops dereference the array entries.
		/// </summary>
		public void Initialize(Cnalib cna)
		{
			// A second call keeps the first Cnalib and leaves the arrays untouched.
			if (IsInitializedPrmCtrl)
				return;

			m_cna = cna;

			// The slot order here must match the property-name tables and the indices the HueN
			// handlers send. If two lines were swapped, say Hue2 at slot 0, Hue2 would show
			// SD_Matrix1Hue but its events would still drive index 1.
			m_matrixHueControl[0] = Hue1;
			m_matrixHueControl[1] = Hue2;
			m_matrixHueControl[2] = Hue3;
			m_matrixHueControl[3] = Hue4;
			m_matrixHueControl[4] = Hue5;
			m_matrixHueControl[5] = Hue6;
			m_matrixHueControl[6] = Hue7;
			m_matrixHueControl[7] = Hue8;
			m_matrixHueControl[8] = Hue9;
			m_matrixHueControl[9] = Hue10;
			m_matrixHueControl[10] = Hue11;
			m_matrixHueControl[11] = Hue12;
			m_matrixHueControl[12] = Hue13;
			m_matrixHueControl[13] = Hue14;
			m_matrixHueControl[14] = Hue15;
			m_matrixHueControl[15] = Hue16;

			// Same rule for saturation slots: Saturation1 at slot 0 through Saturation16 at slot
			// 15.
			m_matrixSaturationControl[0] = Saturation1;
			m_matrixSaturationControl[1] = Saturation2;
			m_matrixSaturationControl[2] = Saturation3;
			m_matrixSaturationControl[3] = Saturation4;
			m_matrixSaturationControl[4] = Saturation5;
			m_matrixSaturationControl[5] = Saturation6;
			m_matrixSaturationControl[6] = Saturation7;
			m_matrixSaturationControl[7] = Saturation8;
			m_matrixSaturationControl[8] = Saturation9;
			m_matrixSaturationControl[9] = Saturation10;
			m_matrixSaturationControl[10] = Saturation11;
			m_matrixSaturationControl[11] = Saturation12;
			m_matrixSaturationControl[12] = Saturation13;
			m_matrixSaturationControl[13] = Saturation14;
			m_matrixSaturationControl[14] = Saturation15;
			m_matrixSaturationControl[15] = Saturation16;

			// Everything starts disabled; only the Enable multi-bindings that SetCameraNo creates
			// turn items on later.
			btnSDMatrixOff.Enable = false;
			btnPresetMatrix.Enable = false;
			btnUserMatrix.Enable = false;

			RG.Enable = false;
			GB.Enable = false;
			BR.Enable = false;
			GR.Enable = false;
			BG.Enable = false;
			RB.Enable = false;
			btnMultiMatrix.Enable = false;

			for (int i = 0; i < m_matrixHueControl.Length; i++)
				m_matrixHueControl[i].Enable = false;

			for (int i = 0; i < m_matrixSaturationControl.Length; i++)
				m_matrixSaturationControl[i].Enable = false;

			// Labels are hidden on all items. Radio items use LabelVisibility and analog items use
			// their LabelControl.
			btnSDMatrixOff.LabelVisibility = System.Windows.Visibility.Collapsed;
			btnPresetMatrix.LabelVisibility = System.Windows.Visibility.Collapsed;
			btnUserMatrix.LabelVisibility = System.Windows.Visibility.Collapsed;

			RG.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
			GB.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
			BR.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
			GR.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
			BG.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
			RB.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
			btnMultiMatrix.LabelVisibility = System.Windows.Visibility.Collapsed;
			foreach (var item in m_matrixHueControl)
				item.LabelControl.Visibility = System.Windows.Visibility.Collapsed;

			foreach (var item in m_matrixSaturationControl)
				item.LabelControl.Visibility = System.Windows.Visibility.Collapsed;

			// Set last, so an exception part-way through leaves the flag false and a later call
			// repeats the whole setup.
			IsInitializedPrmCtrl = true;
		}

		/// <summary>
		/// Drops the Cnalib and detaches from the camera; does nothing unless Initialize has
		/// completed.
		/// </summary>
		public void Uninitialize()
		{
			if (!IsInitializedPrmCtrl)
				return;

			// m_cna is cleared before SetCameraNo(-1). The rebinding work queued by that call
			// tests m_cameraNo, now -1, before it would read m_cna.
			m_cna = null;
			// Passing -1 removes every binding and disables every item, so nothing stays tied to
			// the old camera's values.
			SetCameraNo(-1);

			IsInitializedPrmCtrl = false;
		}

		/// <summary>
		/// ICommandPanel accessor; returns null before Initialize and after Uninitialize.
		/// </summary>
		public Cnalib GetCna() { return m_cna; }

		/// <summary>
		/// Fixed display name for the panel.
		/// </summary>
		public string GetPanelName()
		{
			return "SD Matrix";
		}

		/// <summary>
		/// Identifies this panel to users of ICommandPanel.
		/// </summary>
		public PanelId GetPanelId()
		{
			return PanelId.PI_OVERVIEW_SD_MATRIX;
		}

		/// <summary>
		/// Returns -1 when no camera is selected.
		/// </summary>
		public int GetCameraNo() { return m_cameraNo; }

		/// <summary>
		/// Switches the panel to another camera, or to none with -1. The synchronous part disables
		/// items and removes old bindings, and the new bindings are built later from a pool thread.
		/// When this returns, the items are still disabled and unbound.
		/// </summary>
		public void SetCameraNo(int cameraNo)
		{
			// Stored first, because the queued binding steps read the field when they run, not the
			// argument.
			m_cameraNo = cameraNo;

			// All items are disabled so nothing can be operated against the old camera while
			// rebinding is pending.
			btnSDMatrixOff.Enable = false;
			btnPresetMatrix.Enable = false;
			btnUserMatrix.Enable = false;

			RG.Enable = false;
			GB.Enable = false;
			BR.Enable = false;
			GR.Enable = false;
			BG.Enable = false;
			RB.Enable = false;
			btnMultiMatrix.Enable = false;

			for (int i = 0; i < m_matrixHueControl.Length; i++)
				m_matrixHueControl[i].Enable = false;

			for (int i = 0; i < m_matrixSaturationControl.Length; i++)
				m_matrixSaturationControl[i].Enable = false;

			// Each radio item has two bindings to remove, State and Enable. IsDataBound is tested
			// first so an item that was never bound is left alone.
			if (BindingOperations.IsDataBound(btnSDMatrixOff, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty))
				BindingOperations.ClearBinding(btnSDMatrixOff, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty);
			if (BindingOperations.IsDataBound(btnSDMatrixOff, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty))
				BindingOperations.ClearBinding(btnSDMatrixOff, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty);

			if (BindingOperations.IsDataBound(btnPresetMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty))
				BindingOperations.ClearBinding(btnPresetMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty);
			if (BindingOperations.IsDataBound(btnPresetMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty))
				BindingOperations.ClearBinding(btnPresetMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty);

			if (BindingOperations.IsDataBound(btnUserMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty))
				BindingOperations.ClearBinding(btnUserMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty);
			if (BindingOperations.IsDataBound(btnUserMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty))
				BindingOperations.ClearBinding(btnUserMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty);


			// On analog items the value binding sits on the inner TextBoxControl's Text property,
			// while the enable binding sits on the item itself.
			if (BindingOperations.IsDataBound(RG.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
				BindingOperations.ClearBinding(RG.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
			if (BindingOperations.IsDataBound(RG, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
				BindingOperations.ClearBinding(RG, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

			if (BindingOperations.IsDataBound(GB.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
				BindingOperations.ClearBinding(GB.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
			if (BindingOperations.IsDataBound(GB, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
				BindingOperations.ClearBinding(GB, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

			if (BindingOperations.IsDataBound(BR.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
				BindingOperations.ClearBinding(BR.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
			if (BindingOperations.IsDataBound(BR, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
				BindingOperations.ClearBinding(BR, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

			if (BindingOperations.IsDataBound(GR.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
				BindingOperations.ClearBinding(GR.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
			if (BindingOperations.IsDataBound(GR, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
				BindingOperations.ClearBinding(GR, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

			if (BindingOperations.IsDataBound(BG.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
				BindingOperations.ClearBinding(BG.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
			if (BindingOperations.IsDataBound(BG, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
				BindingOperations.ClearBinding(BG, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

			if (BindingOperations.IsDataBound(RB.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
				BindingOperations.ClearBinding(RB.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
			if (BindingOperations.IsDataBound(RB, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
				BindingOperations.ClearBinding(RB, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);


			// The multi-matrix radio item loses its State and Enable bindings in the same way as
			// the other radio items.
			if (BindingOperations.IsDataBound(btnMultiMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty))
				BindingOperations.ClearBinding(btnMultiMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty);
			if (BindingOperations.IsDataBound(btnMultiMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty))
				BindingOperations.ClearBinding(btnMultiMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty);

			// The same two removals are made for each of the sixteen hue and sixteen saturation
			// items.
			for (int i = 0; i < m_matrixHueControl.Length; i++)
			{
				if (BindingOperations.IsDataBound(m_matrixHueControl[i].TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
					BindingOperations.ClearBinding(m_matrixHueControl[i].TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
				if (BindingOperations.IsDataBound(m_matrixHueControl[i], MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
					BindingOperations.ClearBinding(m_matrixHueControl[i], MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			for (int i = 0; i < m_matrixSaturationControl.Length; i++)
			{
				if (BindingOperations.IsDataBound(m_matrixSaturationControl[i].TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
					BindingOperations.ClearBinding(m_matrixSaturationControl[i].TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
				if (BindingOperations.IsDataBound(m_matrixSaturationControl[i], MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
					BindingOperations.ClearBinding(m_matrixSaturationControl[i], MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// Rebinding is started from the thread pool, and each block below goes back to the UI
			// thread with Dispatcher.Invoke, which waits for the block to finish. The blocks
			// therefore run in this order, each as its own dispatcher operation.
			ThreadPool.QueueUserWorkItem((obj) =>
			{
				this.Dispatcher.Invoke(() =>
				{
					// Tested again inside every block because the field may have been set to -1 by
					// Uninitialize or another SetCameraNo after this work was queued. In that case
					// the block binds nothing.
					if (m_cameraNo >= 0)
					{
						Binding b;

						// State follows SD_MatrixOn through CnaBoolValueToRadioStateConverter. The
						// binding is OneWay, so the item never writes State back into CnaValue.
						b = new Binding(nameof(CnaValue.SD_MatrixOn));
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new CnaBoolValueToRadioStateConverter();
						BindingOperations.SetBinding(btnSDMatrixOff, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty, b);

						// EnableMultiValueConverter recomputes Enable from the five status values
						// added by AddBindingCollection plus SD_MatrixOn itself, and does so
						// whenever any of them changes.
						MultiBinding mb = new MultiBinding();
						AddBindingCollection(mb.Bindings, nameof(CnaValue.SD_MatrixOn));
						mb.Converter = new EnableMultiValueConverter();
						mb.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(btnSDMatrixOff, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty, mb);
					}
				});

				// Same pattern for the preset-matrix item, bound to SD_PresetMatrixOn.
				this.Dispatcher.Invoke(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b;

						b = new Binding(nameof(CnaValue.SD_PresetMatrixOn));
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new CnaBoolValueToRadioStateConverter();
						BindingOperations.SetBinding(btnPresetMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty, b);

						MultiBinding mb = new MultiBinding();
						AddBindingCollection(mb.Bindings, nameof(CnaValue.SD_PresetMatrixOn));
						mb.Converter = new EnableMultiValueConverter();
						mb.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(btnPresetMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty, mb);
					}
				});

				// Same pattern for the user-matrix item, bound to SD_UserMatrixOn.
				this.Dispatcher.Invoke(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b;

						b = new Binding(nameof(CnaValue.SD_UserMatrixOn));
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new CnaBoolValueToRadioStateConverter();
						BindingOperations.SetBinding(btnUserMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty, b);

						MultiBinding mb = new MultiBinding();
						AddBindingCollection(mb.Bindings, nameof(CnaValue.SD_UserMatrixOn));
						mb.Converter = new EnableMultiValueConverter();
						mb.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(btnUserMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty, mb);
					}
				});

				// Each of the six coefficient items shows its CnaValue in the text box through
				// ShortToNormalPaintDataConverter and gets the same multi-value enable rule. The
				// order is RG, GB, BR, GR, BG, RB.
				this.Dispatcher.Invoke(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b;

						b = new Binding(nameof(CnaValue.SD_MatrixRG));
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						// The value reaches the text box only through this converter; nothing in
						// the binding writes typed text back.
						b.Converter = new ShortToNormalPaintDataConverter();
						BindingOperations.SetBinding(RG.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, b);

						MultiBinding mb = new MultiBinding();
						AddBindingCollection(mb.Bindings, nameof(CnaValue.SD_MatrixRG));
						mb.Converter = new EnableMultiValueConverter();
						mb.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(RG, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mb);
					}
				});

				this.Dispatcher.Invoke(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b;

						b = new Binding(nameof(CnaValue.SD_MatrixGB));
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new ShortToNormalPaintDataConverter();
						BindingOperations.SetBinding(GB.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, b);

						MultiBinding mb = new MultiBinding();
						AddBindingCollection(mb.Bindings, nameof(CnaValue.SD_MatrixGB));
						mb.Converter = new EnableMultiValueConverter();
						mb.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(GB, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mb);
					}
				});

				this.Dispatcher.Invoke(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b;

						b = new Binding(nameof(CnaValue.SD_MatrixBR));
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new ShortToNormalPaintDataConverter();
						BindingOperations.SetBinding(BR.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, b);

						MultiBinding mb = new MultiBinding();
						AddBindingCollection(mb.Bindings, nameof(CnaValue.SD_MatrixBR));
						mb.Converter = new EnableMultiValueConverter();
						mb.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(BR, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mb);
					}
				});

				this.Dispatcher.Invoke(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b;

						b = new Binding(nameof(CnaValue.SD_MatrixGR));
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new ShortToNormalPaintDataConverter();
						BindingOperations.SetBinding(GR.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, b);

						MultiBinding mb = new MultiBinding();
						AddBindingCollection(mb.Bindings, nameof(CnaValue.SD_MatrixGR));
						mb.Converter = new EnableMultiValueConverter();
						mb.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(GR, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mb);
					}
				});

				this.Dispatcher.Invoke(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b;

						b = new Binding(nameof(CnaValue.SD_MatrixBG));
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new ShortToNormalPaintDataConverter();
						BindingOperations.SetBinding(BG.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, b);

						MultiBinding mb = new MultiBinding();
						AddBindingCollection(mb.Bindings, nameof(CnaValue.SD_MatrixBG));
						mb.Converter = new EnableMultiValueConverter();
						mb.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(BG, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mb);
					}
				});

				this.Dispatcher.Invoke(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b;

						b = new Binding(nameof(CnaValue.SD_MatrixRB));
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new ShortToNormalPaintDataConverter();
						BindingOperations.SetBinding(RB.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, b);

						MultiBinding mb = new MultiBinding();
						AddBindingCollection(mb.Bindings, nameof(CnaValue.SD_MatrixRB));
						mb.Converter = new EnableMultiValueConverter();
						mb.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(RB, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mb);
					}
				});

				// The multi-matrix item is bound to SD_MultiMatrixOn like the other radio items.
				this.Dispatcher.Invoke(() =>
				{
					if (m_cameraNo >= 0)
					{
						Binding b;

						b = new Binding(nameof(CnaValue.SD_MultiMatrixOn));
						b.Source = m_cna.CnaValueArray[m_cameraNo];
						b.Mode = BindingMode.OneWay;
						b.Converter = new CnaBoolValueToRadioStateConverter();
						BindingOperations.SetBinding(btnMultiMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty, b);

						MultiBinding mb = new MultiBinding();
						AddBindingCollection(mb.Bindings, nameof(CnaValue.SD_MultiMatrixOn));
						mb.Converter = new EnableMultiValueConverter();
						mb.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(btnMultiMatrix, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty, mb);
					}
				});

				// All sixteen hue items are bound in a single dispatcher operation. Slot no uses
				// m_matrixHuePropName[no], so Hue1 reads SD_Matrix1Hue.
				this.Dispatcher.Invoke(() =>
				{
					for (int no = 0; no < m_matrixHueControl.Length; no++)
					{
						if (m_cameraNo >= 0)
						{
							Binding b;

							b = new Binding(m_matrixHuePropName[no]);
							b.Source = m_cna.CnaValueArray[m_cameraNo];
							b.Mode = BindingMode.OneWay;
							b.Converter = new ShortToNormalPaintDataConverter();
							BindingOperations.SetBinding(m_matrixHueControl[no].TextBoxControl, System.Windows.Controls.TextBox.TextProperty, b);

							MultiBinding mb = new MultiBinding();
							AddBindingCollection(mb.Bindings, m_matrixHuePropName[no]);
							mb.Converter = new EnableMultiValueConverter();
							mb.Mode = BindingMode.OneWay;
							BindingOperations.SetBinding(m_matrixHueControl[no], MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mb);
						}
					}
				});

				// The saturation items follow in one more operation, with
				// m_matrixSaturationPropName supplying each slot's property.
				this.Dispatcher.Invoke(() =>
				{
					for (int no = 0; no < m_matrixSaturationControl.Length; no++)
					{
						if (m_cameraNo >= 0)
						{
							Binding b;

							b = new Binding(m_matrixSaturationPropName[no]);
							b.Source = m_cna.CnaValueArray[m_cameraNo];
							b.Mode = BindingMode.OneWay;
							b.Converter = new ShortToNormalPaintDataConverter();
							BindingOperations.SetBinding(m_matrixSaturationControl[no].TextBoxControl, System.Windows.Controls.TextBox.TextProperty, b);

							MultiBinding mb = new MultiBinding();
							AddBindingCollection(mb.Bindings, m_matrixSaturationPropName[no]);
							mb.Converter = new EnableMultiValueConverter();
							mb.Mode = BindingMode.OneWay;
							BindingOperations.SetBinding(m_matrixSaturationControl[no], MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mb);
						}
					}
				});

			});
		}

		/// <summary>
		/// Adds to a MultiBinding's child list the bindings its converter combines. These are
		/// Connect, CameraPower, ReservePanelActive, Parallel and ReserveIrisMbActive of the
		/// current camera, then the item's own property when one is named. MultiBinding passes
		/// values to the converter in list order, so this order is part of the contract with
		/// EnableMultiValueConverter.
		/// </summary>
		private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
		{
			// With no camera selected nothing is added, and the MultiBinding is left with no
			// children.
			if (m_cameraNo >= 0)
			{
				Binding b;

				// All bindings use the camera's CnaValue as Source, so the path names resolve
				// against that one object.
				b = new Binding(nameof(CnaValue.Connect));
				b.Source = m_cna.CnaValueArray[m_cameraNo];
				b.Mode = BindingMode.OneWay;
				bindings.Add(b);

				b = new Binding(nameof(CnaValue.CameraPower));
				b.Source = m_cna.CnaValueArray[m_cameraNo];
				b.Mode = BindingMode.OneWay;
				bindings.Add(b);

				b = new Binding(nameof(CnaValue.ReservePanelActive));
				b.Source = m_cna.CnaValueArray[m_cameraNo];
				b.Mode = BindingMode.OneWay;
				bindings.Add(b);

				b = new Binding(nameof(CnaValue.Parallel));
				b.Source = m_cna.CnaValueArray[m_cameraNo];
				b.Mode = BindingMode.OneWay;
				bindings.Add(b);

				b = new Binding(nameof(CnaValue.ReserveIrisMbActive));
				b.Source = m_cna.CnaValueArray[m_cameraNo];
				b.Mode = BindingMode.OneWay;
				bindings.Add(b);

				// A null or empty name yields only the five shared bindings. Every call in this
				// class passes a name, so each enable rule receives six values.
				if (!String.IsNullOrEmpty(propertyName))
				{
					b = new Binding(propertyName);
					b.Source = m_cna.CnaValueArray[m_cameraNo];
					b.Mode = BindingMode.OneWay;
					bindings.Add(b);
				}
			}
		}

		/// <summary>
		/// Radio items send an absolute on/off command addressed with m_cna.AllOn. The bound State
		/// changes only when the cached value changes.
		/// </summary>
		private void btnSDMatrixOff_RadioButtonClick(bool on_off)
		{
			m_cna.SendSDMatrixOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
		}

		/// <summary>
		/// Preset-matrix switch, same absolute on/off command.
		/// </summary>
		private void btnPresetMatrix_RadioButtonClick(bool on_off)
		{
			m_cna.SendSDMatrixPresetMatrixOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
		}

		/// <summary>
		/// User-matrix switch, same absolute on/off command.
		/// </summary>
		private void btnUserMatrix_RadioButtonClick(bool on_off)
		{
			m_cna.SendSDMatrixUserMatrixOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
		}

		/// <summary>
		/// For every coefficient item, ChangeRel passes the item's value with CM_SET_REL, ChangeAbs
		/// with CM_SET_ABS, and Clear sends CM_CLEAR with a value of 0. All three address
		/// m_cna.AllOn.
		/// </summary>
		private void RG_ChangeRel(short value)
		{
			m_cna.SendSDMatrixRGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void RG_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixRGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		/// <summary>
		/// Also called by _UserMatrixClearPanel, so it runs both from the item's own Clear event
		/// and from the bulk clear.
		/// </summary>
		private void RG_Clear()
		{
			m_cna.SendSDMatrixRGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}

		/// <summary>
		/// GB, BR, RB, GR and BG repeat the RG trio, each with its own Send method.
		/// </summary>
		private void GB_ChangeRel(short value)
		{
			m_cna.SendSDMatrixGBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void GB_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixGBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void GB_Clear()
		{
			m_cna.SendSDMatrixGBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}

		private void BR_ChangeRel(short value)
		{
			m_cna.SendSDMatrixBRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void BR_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixBRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void BR_Clear()
		{
			m_cna.SendSDMatrixBRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}

		private void RB_ChangeRel(short value)
		{
			m_cna.SendSDMatrixRBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void RB_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixRBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void RB_Clear()
		{
			m_cna.SendSDMatrixRBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}
		private void GR_ChangeRel(short value)
		{
			m_cna.SendSDMatrixGRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void GR_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixGRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void GR_Clear()
		{
			m_cna.SendSDMatrixGRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}

		private void BG_ChangeRel(short value)
		{
			m_cna.SendSDMatrixBGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}

		private void BG_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixBGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}

		private void BG_Clear()
		{
			m_cna.SendSDMatrixBGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}
		/// <summary>
		/// Same absolute on/off command as the other radio items, for the multi-matrix switch.
		/// </summary>
		private void btnMultiMatrix_RadioButtonClick(bool on_off)
		{
			m_cna.SendSDMatrixMultiMatrixOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
		}

		/// <summary>
		/// Hue handlers call SendSDMatrixHueCom with a zero-based channel index one less than the
		/// item's number, so Hue1 uses 0 and Hue16 uses 15. The index must agree with the slot in
		/// m_matrixHueControl that SetCameraNo binds.
		/// </summary>
		private void Hue1_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 0, value, null);
		}

		private void Hue1_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 0, value, null);
		}

		/// <summary>
		/// For Clear the last argument is always 0. Only the channel index differs between the
		/// sixteen hue Clear handlers.
		/// </summary>
		private void Hue1_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, 0, null);
		}

		private void Hue2_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 1, value, null);
		}

		private void Hue2_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 1, value, null);
		}

		private void Hue2_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 1, 0, null);
		}


		private void Hue3_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 2, value, null);
		}

		private void Hue3_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 2, value, null);
		}

		private void Hue3_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 2, 0, null);
		}


		private void Hue4_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 3, value, null);
		}

		private void Hue4_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 3, value, null);
		}

		private void Hue4_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 3, 0, null);
		}


		private void Hue5_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 4, value, null);
		}

		private void Hue5_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 4, value, null);
		}

		private void Hue5_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 4, 0, null);
		}


		private void Hue6_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 5, value, null);
		}

		private void Hue6_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 5, value, null);
		}

		private void Hue6_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 5, 0, null);
		}


		private void Hue7_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 6, value, null);
		}

		private void Hue7_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 6, value, null);
		}

		private void Hue7_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 6, 0, null);
		}


		private void Hue8_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 7, value, null);
		}

		private void Hue8_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 7, value, null);
		}

		private void Hue8_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 7, 0, null);
		}


		private void Hue9_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 8, value, null);
		}

		private void Hue9_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 8, value, null);
		}

		private void Hue9_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 8, 0, null);
		}


		/// <summary>
		/// Hue10 maps to index 9; the rule stays number minus one for the two-digit items.
		/// </summary>
		private void Hue10_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 9, value, null);
		}

		private void Hue10_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 9, value, null);
		}

		private void Hue10_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 9, 0, null);
		}

		private void Hue11_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 10, value, null);
		}

		private void Hue11_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 10, value, null);
		}

		private void Hue11_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 10, 0, null);
		}


		private void Hue12_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 11, value, null);
		}

		private void Hue12_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 11, value, null);
		}

		private void Hue12_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 11, 0, null);
		}


		private void Hue13_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 12, value, null);
		}

		private void Hue13_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 12, value, null);
		}

		private void Hue13_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 12, 0, null);
		}


		private void Hue14_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 13, value, null);
		}

		private void Hue14_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 13, value, null);
		}

		private void Hue14_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 13, 0, null);
		}


		private void Hue15_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 14, value, null);
		}

		private void Hue15_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 14, value, null);
		}

		private void Hue15_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 14, 0, null);
		}


		/// <summary>
		/// Hue16 uses the last index, 15.
		/// </summary>
		private void Hue16_ChangeRel(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, 15, value, null);
		}

		private void Hue16_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, 15, value, null);
		}

		private void Hue16_Clear()
		{
			m_cna.SendSDMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 15, 0, null);
		}

		/// <summary>
		/// Saturation handlers call SendSDMatrixSaturationCom with the same number-minus-one index
		/// rule as the hue handlers, so Saturation1 pairs with Hue1 at index 0.
		/// </summary>
		private void Saturation1_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 0, value, null);
		}

		private void Saturation1_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 0, value, null);
		}

		private void Saturation1_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, 0, null);
		}

		private void Saturation2_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 1, value, null);
		}

		private void Saturation2_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 1, value, null);
		}

		private void Saturation2_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 1, 0, null);
		}


		private void Saturation3_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 2, value, null);
		}

		private void Saturation3_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 2, value, null);
		}

		private void Saturation3_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 2, 0, null);
		}


		private void Saturation4_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 3, value, null);
		}

		private void Saturation4_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 3, value, null);
		}

		private void Saturation4_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 3, 0, null);
		}


		private void Saturation5_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 4, value, null);
		}

		private void Saturation5_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 4, value, null);
		}

		private void Saturation5_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 4, 0, null);
		}


		private void Saturation6_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 5, value, null);
		}

		private void Saturation6_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 5, value, null);
		}

		private void Saturation6_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 5, 0, null);
		}


		private void Saturation7_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 6, value, null);
		}

		private void Saturation7_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 6, value, null);
		}

		private void Saturation7_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 6, 0, null);
		}


		private void Saturation8_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 7, value, null);
		}

		private void Saturation8_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 7, value, null);
		}

		private void Saturation8_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 7, 0, null);
		}


		private void Saturation9_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 8, value, null);
		}

		private void Saturation9_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 8, value, null);
		}

		private void Saturation9_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 8, 0, null);
		}


		private void Saturation10_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 9, value, null);
		}

		private void Saturation10_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 9, value, null);
		}

		private void Saturation10_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 9, 0, null);
		}

		private void Saturation11_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 10, value, null);
		}

		private void Saturation11_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 10, value, null);
		}

		private void Saturation11_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 10, 0, null);
		}


		private void Saturation12_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 11, value, null);
		}

		private void Saturation12_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 11, value, null);
		}

		private void Saturation12_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 11, 0, null);
		}


		private void Saturation13_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 12, value, null);
		}

		private void Saturation13_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 12, value, null);
		}

		private void Saturation13_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 12, 0, null);
		}


		private void Saturation14_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 13, value, null);
		}

		private void Saturation14_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 13, value, null);
		}

		private void Saturation14_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 13, 0, null);
		}


		private void Saturation15_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 14, value, null);
		}

		private void Saturation15_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 14, value, null);
		}

		private void Saturation15_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 14, 0, null);
		}


		/// <summary>
		/// Saturation16 is the last channel, index 15.
		/// </summary>
		private void Saturation16_ChangeRel(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, 15, value, null);
		}

		private void Saturation16_ChangeAbs(short value)
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, 15, value, null);
		}

		private void Saturation16_Clear()
		{
			m_cna.SendSDMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 15, 0, null);
		}

		/// <summary>
		/// Sends a clear for each of the six coefficients in the order RG, GB, BR, RB, GR, BG,
		/// pausing 18 ms after each. Thread.Sleep runs on the calling thread, so called from the UI
		/// thread it holds the window for about 6 × 18 = 108 ms.
		/// </summary>
		private void _UserMatrixClearPanel()
		{
			RG_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			GB_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			BR_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			RB_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			GR_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			BG_Clear();
			// This routine also pauses after its last command, unlike _MultiMatrixClearPanel.
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
		}

		/// <summary>
		/// Clears hue channels 0..15 and then saturation channels 0..15, which is 32 commands with
		/// an 18 ms pause between consecutive ones. That makes 31 pauses, about 558 ms of
		/// Thread.Sleep on the calling thread.
		/// </summary>
		private void _MultiMatrixClearPanel()
		{
			Hue1_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue2_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue3_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue4_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue5_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue6_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue7_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue8_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue9_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue10_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue11_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue12_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue13_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue14_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue15_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Hue16_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			// Saturations start only after all sixteen hues have been cleared.
			Saturation1_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation2_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation3_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation4_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation5_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation6_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation7_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation8_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation9_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation10_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation11_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation12_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation13_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation14_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			Saturation15_Clear();
			Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

			// No pause follows the last command.
			Saturation16_Clear();
		}

		/// <summary>
		/// Asks for confirmation and clears the six coefficients only on OK; any other result sends
		/// nothing.
		/// </summary>
		private void UserMatrixClearPanel()
		{
			// Caption and message come from application resources. FindResource throws when a key
			// is missing, so both keys must exist in the application's resource dictionaries.
			String caption = (String)Application.Current.FindResource("AllClearCaption");

			if (MessageBoxBlackWindow.Show((String)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption,
				System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
			{
				_UserMatrixClearPanel();
			}

		}


		/// <summary>
		/// Same confirmation flow for the hue and saturation channels, with its own message key.
		/// </summary>
		private void MultiMatrixClearPanel()
		{
			String caption = (String)Application.Current.FindResource("AllClearCaption");

			if (MessageBoxBlackWindow.Show((String)Application.Current.FindResource("MatrixAllClearInquireMessage"), caption,
				System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
			{
				_MultiMatrixClearPanel();
			}
		}


		/// <summary>
		/// One confirmation covers both clears and reuses the coefficient-clear message. On OK the
		/// six coefficients go first, then the 32 hue and saturation channels, with about 108 + 558
		/// = 666 ms of pauses in all.
		/// </summary>
		private void ClearPanel()
		{
			String caption = (String)Application.Current.FindResource("AllClearCaption");

			if (MessageBoxBlackWindow.Show((String)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption,
				System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
			{
				_UserMatrixClearPanel();
				_MultiMatrixClearPanel();
			}
		}

		/// <summary>
		/// Copies the current camera's SD matrix settings to other cameras. After a modal
		/// OverviewCopyToWindow returns true, a pool thread rebuilds the settings as command
		/// buffers from the cached values. It then sends the whole set to each selected camera in
		/// turn.
		/// </summary>
		private void CopyPanel()
		{
			// Used only to make the main window the dialog's owner.
			App app = (App)App.Current;

			// No dialog is shown when no camera is selected.
			if (m_cameraNo >= 0)
			{
				OverviewCopyToWindow win = new OverviewCopyToWindow(m_cameraNo, m_cna);
				win.Owner = app.MainWindow;
				win.ShowInTaskbar = false;
				win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				// ShowDialog returns a nullable bool; only true continues.
				if (win.ShowDialog() == true)
				{
					// Target camera numbers chosen in the dialog. A null or empty result ends the
					// copy before any work is queued.
					var cams = win.OverviewCopyToCheckOn;

					if (cams == null || cams.Count() <= 0)
						return;

					// Building and sending run off the UI thread, since the sends are paced with
					// Thread.Sleep. The camera number and Cnalib are taken here on the UI thread,
					// and the pool thread works only with these copies.
					int cameraNo = m_cameraNo;
					Cnalib cna = m_cna;
					ThreadPool.QueueUserWorkItem((obj) =>
					{
						int m_cameraNo = cameraNo;
						Cnalib m_cna = cna;
						// Completed buffers, in the order they were filled; each can hold one or
						// more commands.
						List<byte[]> coms = new List<byte[]>();

						// If the source camera is not connected, no buffer is built, coms stays
						// empty and nothing is sent.
						if (m_cna.CnaValueArray[m_cameraNo].Connect)
						{
							// Working buffer of 61 bytes. The code treats com[0] as its fill
							// marker: 0 means nothing has been written yet, and a positive value
							// means it holds content worth keeping.
							byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
							com[0] = 0;

							// Only values whose m_valid flag is set are copied; an invalid value
							// is skipped rather than sent.
							if (m_cna.CnaValueArray[m_cameraNo].SD_MatrixOn.m_valid)
							{
								// Each value goes through the same loop. The Send method gets the
								// source address, CM_SET_ABS, the cached m_value and the buffer,
								// and a true result ends the loop. On false, an empty buffer drops
								// the item; otherwise the filled buffer moves to coms, a fresh one
								// replaces it, and the same item is tried again.
								while (!m_cna.SendSDMatrixOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_MatrixOn.m_value, com))
								{
									// Stops the retry when even an empty buffer is refused, so the
									// loop cannot spin forever.
									if (com[0] <= 0)
										break;

									// Replaces com through ref, so the next attempt writes into a
									// new array while the stored one keeps its contents.
									AddComsAndNewCom(coms, ref com);
								}
							}

							// Preset-matrix switch, packed with the same loop.
							if (m_cna.CnaValueArray[m_cameraNo].SD_PresetMatrixOn.m_valid)
							{
								while (!m_cna.SendSDMatrixPresetMatrixOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_PresetMatrixOn.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							// User-matrix switch, packed with the same loop.
							if (m_cna.CnaValueArray[m_cameraNo].SD_UserMatrixOn.m_valid)
							{
								while (!m_cna.SendSDMatrixUserMatrixOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_UserMatrixOn.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							// The six coefficients follow in the order RG, GB, BR, RB, GR, BG,
							// each with its cached m_value.
							if (m_cna.CnaValueArray[m_cameraNo].SD_MatrixRG.m_valid)
							{
								while (!m_cna.SendSDMatrixRGCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_MatrixRG.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_MatrixGB.m_valid)
							{
								while (!m_cna.SendSDMatrixGBCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_MatrixGB.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_MatrixBR.m_valid)
							{
								while (!m_cna.SendSDMatrixBRCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_MatrixBR.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_MatrixRB.m_valid)
							{
								while (!m_cna.SendSDMatrixRBCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_MatrixRB.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_MatrixGR.m_valid)
							{
								while (!m_cna.SendSDMatrixGRCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_MatrixGR.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_MatrixBG.m_valid)
							{
								while (!m_cna.SendSDMatrixBGCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_MatrixBG.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							// The multi-matrix switch is packed after the coefficients and before
							// the channels.
							if (m_cna.CnaValueArray[m_cameraNo].SD_MultiMatrixOn.m_valid)
							{
								while (!m_cna.SendSDMatrixMultiMatrixOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_MultiMatrixOn.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							// From here the channels go in pairs: hue then saturation for index 0,
							// then index 1, up to index 15. The index passed must match the
							// property read, for example SD_Matrix1Hue with 0.
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix1Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 0, m_cna.CnaValueArray[m_cameraNo].SD_Matrix1Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							// The saturation of the same channel follows its hue.
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix1Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 0, m_cna.CnaValueArray[m_cameraNo].SD_Matrix1Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix2Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 1, m_cna.CnaValueArray[m_cameraNo].SD_Matrix2Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix2Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 1, m_cna.CnaValueArray[m_cameraNo].SD_Matrix2Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix3Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 2, m_cna.CnaValueArray[m_cameraNo].SD_Matrix3Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix3Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 2, m_cna.CnaValueArray[m_cameraNo].SD_Matrix3Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix4Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 3, m_cna.CnaValueArray[m_cameraNo].SD_Matrix4Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix4Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 3, m_cna.CnaValueArray[m_cameraNo].SD_Matrix4Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix5Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 4, m_cna.CnaValueArray[m_cameraNo].SD_Matrix5Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix5Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 4, m_cna.CnaValueArray[m_cameraNo].SD_Matrix5Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix6Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 5, m_cna.CnaValueArray[m_cameraNo].SD_Matrix6Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix6Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 5, m_cna.CnaValueArray[m_cameraNo].SD_Matrix6Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix7Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 6, m_cna.CnaValueArray[m_cameraNo].SD_Matrix7Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix7Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 6, m_cna.CnaValueArray[m_cameraNo].SD_Matrix7Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix8Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 7, m_cna.CnaValueArray[m_cameraNo].SD_Matrix8Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix8Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 7, m_cna.CnaValueArray[m_cameraNo].SD_Matrix8Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix9Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 8, m_cna.CnaValueArray[m_cameraNo].SD_Matrix9Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix9Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 8, m_cna.CnaValueArray[m_cameraNo].SD_Matrix9Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix10Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 9, m_cna.CnaValueArray[m_cameraNo].SD_Matrix10Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix10Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 9, m_cna.CnaValueArray[m_cameraNo].SD_Matrix10Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix11Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 10, m_cna.CnaValueArray[m_cameraNo].SD_Matrix11Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix11Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 10, m_cna.CnaValueArray[m_cameraNo].SD_Matrix11Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix12Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 11, m_cna.CnaValueArray[m_cameraNo].SD_Matrix12Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix12Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 11, m_cna.CnaValueArray[m_cameraNo].SD_Matrix12Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix13Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 12, m_cna.CnaValueArray[m_cameraNo].SD_Matrix13Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix13Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 12, m_cna.CnaValueArray[m_cameraNo].SD_Matrix13Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix14Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 13, m_cna.CnaValueArray[m_cameraNo].SD_Matrix14Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix14Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 13, m_cna.CnaValueArray[m_cameraNo].SD_Matrix14Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix15Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 14, m_cna.CnaValueArray[m_cameraNo].SD_Matrix15Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix15Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 14, m_cna.CnaValueArray[m_cameraNo].SD_Matrix15Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}

							// Last pair, index 15.
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix16Hue.m_valid)
							{
								while (!m_cna.SendSDMatrixHueCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 15, m_cna.CnaValueArray[m_cameraNo].SD_Matrix16Hue.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}
							if (m_cna.CnaValueArray[m_cameraNo].SD_Matrix16Saturation.m_valid)
							{
								while (!m_cna.SendSDMatrixSaturationCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, 15, m_cna.CnaValueArray[m_cameraNo].SD_Matrix16Saturation.m_value, com))
								{
									if (com[0] <= 0)
										break;

									AddComsAndNewCom(coms, ref com);
								}
							}


							// The last, partly filled buffer is kept if anything was written to
							// it; an empty one is discarded.
							if (com[0] > 0)
								coms.Add(com);
						}

						// Nothing was packed, so no camera is contacted.
						if (coms.Count() <= 0)
							return;

						// Each selected camera receives the full list of buffers before the next
						// camera starts.
						foreach (var no in cams)
						{
							// The source itself is skipped, and both the source and the target
							// must report Connect at the moment of sending. A disconnected target
							// is passed over and not retried.
							if (no != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[no].Connect)
							{
								foreach (var com in coms)
								{
									if (com != null)
									{
										// Byte 3 of each buffer is overwritten with the target
										// camera number before it is sent, so the same arrays
										// serve every target. With cams 2 and 5, each buffer goes
										// out once with byte 3 set to 2 and once with it set to 5.
										com[3] = (byte)no;
										m_cna.SendCom(com);

										// 50 ms between sends; 3 buffers to 2 targets make 6 sends
										// and about 300 ms.
										Thread.Sleep(50);
									}
								}
							}
						}
					});

				}
			}
		}

		/// <summary>
		/// Moves the current buffer into coms and gives the caller a new empty one of the same
		/// 61-byte size. com[0] is set to 0 so the loops see the new buffer as empty.
		/// </summary>
		private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
		{
			coms.Add(com);
			// A new array is allocated instead of clearing the old one, because coms still refers
			// to the old array.
			com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
			com[0] = 0;
		}

	}
}
