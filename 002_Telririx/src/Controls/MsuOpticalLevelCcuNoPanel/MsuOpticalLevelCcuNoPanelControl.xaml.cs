/*
 * Builds one panel for a camera channel. Its numbers, colours and level bars all follow one entry
 * of Cna.CnaValueArray, chosen by PanelCameraNo. The CcuaAssign table maps each CCU position
 * (index + 1) to a camera number; the constructor uses it to work out both numbers, then
 * SetCameraNo points every binding at the chosen entry. A one-way binding of CcuaAssign keeps the
 * pair in step: when the table changes, OnCcuaAssignChanged recomputes whichever number SortType
 * does not fix and, in CCU order, rebinds everything. Two bindings on the panel itself,
 * DiagnosisStatus and SeparateCameraForm, turn derived values into the panel background and the
 * choice between the normal and compact grids.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Controls.MsuOpticalLevelBar;
using Telririx.Controls.MsuItem;
using static Telririx.Msupc1.App;

namespace Telririx.Controls.MsuOpticalLevelCcuNoPanel
{
	/// <summary>
	/// MsuOpticalLevelCcuNoPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOpticalLevelCcuNoPanelControl : UserControl
	{
		// 診断情報
		public static readonly DependencyProperty DiagnosisStatusProperty =
					   DependencyProperty.Register("DiagnosisStatus", typeof(DiagnosisStatus),
					   typeof(MsuOpticalLevelCcuNoPanelControl), new PropertyMetadata(OnDiagnosisStatusChanged));
		
		// 小型光レベルモード
		public static readonly DependencyProperty SeparateCameraFormProperty =
						DependencyProperty.Register("SeparateCameraForm", typeof(bool),
						typeof(MsuOpticalLevelCcuNoPanelControl), new PropertyMetadata(OnSeparateCameraFormChanged));

		// CCU-NO表示
		public static readonly DependencyProperty CcuaAssignProperty =
						DependencyProperty.Register("CcuaAssign", typeof(CnaByteArrayValue),
						typeof(MsuOpticalLevelCcuNoPanelControl), new PropertyMetadata(OnCcuaAssignChanged));

		#region プロパティ
		/// <summary>
		/// Cnaライブラリへの参照
		/// </summary>
		public Cnalib Cna { get; internal set; }

		/// <summary>
		/// カメラ局番
		/// </summary>
		public int PanelCameraNo { get; internal set; }

		/// <summary>
		/// スキャン実施中を示すフラグ
		/// </summary>
		private bool m_bScanning;

		/// <summary>
		/// スキャン中フラグ
		/// </summary>
		public bool Scanning
		{
			get
			{
				return (m_bScanning);
			}
			set
			{
				m_bScanning = value;
				// Setting the flag also recolours the panel border at once. Both brushes are read
				// from application resources, and FindResource throws if a key is missing.
				if (m_bScanning)
				{
					bdPanel.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushOptLevelScanSelect");
				}
				else
				{
					// The unscanned border uses brushExpanderBackground, the same brush
					// OnDiagnosisStatusChanged uses as the default panel background.
					bdPanel.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushExpanderBackground");
				}
			}
		}


		/// <summary>
		/// ソート方法
		/// </summary>
		public CableConditionNumberSortType SortType { get; internal set; }


		#endregion

		#region メソッド
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="cna"></param>
		/// <param name="no"></param>
		public MsuOpticalLevelCcuNoPanelControl(Telririx.Common.CnaClassLibrary.Cnalib cna,
													int no,
													CableConditionNumberSortType sortType)
		{

			// InitializeComponent must run first so that the named elements from the XAML exist
			// before they are scaled, cleared and bound below.
			InitializeComponent();

			Cna = cna;
			// SortType must be set before the CcuaAssign binding further down, because
			// OnCcuaAssignChanged branches on it and can run as soon as that binding is set.
			SortType = sortType;

			// 文字サイズ指定
			itmCamNo.LayoutTransform = new System.Windows.Media.ScaleTransform(0.37, 0.37);
			// Both number items are shrunk to 37 percent through LayoutTransform, so the smaller
			// size also counts in layout measurement and not only in rendering.
			itmCcuNo.LayoutTransform = new System.Windows.Media.ScaleTransform(0.37, 0.37);

			// 数字表示のクリア
			itmCamNo.CameraNoClear = true;
			itmCcuNo.CameraNoClear = true;

			// In camera order, no is the camera number and the CCU number is looked up. Otherwise
			// no is the 1-based CCU position, and the camera number is read from the table.
			if (SortType == CableConditionNumberSortType.CAM)
			{
				PanelCameraNo = no;

				// CCU-NO表示を可能にする
				if (Cna.CcuaAssign.m_valid)
				{
					// The first index whose entry equals the camera number wins, and the CCU shown
					// is that index plus one. For example, with m_value {3, 1, 2} and camera 1,
					// the loop stops at i = 1 and CCU 2 is shown. If nothing matches, or the table
					// is not valid, no CCU number is written here.
					for (int i = 0; i < Cna.CcuaAssign.m_value.Length; ++i)
					{
						if (Cna.CcuaAssign.m_value[i] == PanelCameraNo)
						{
							itmCcuNo.CameraNo = i + 1;
							break;
						}
					}
				}

			}
			else
			{
				// no - 1 must be a valid index of m_value. With m_value {3, 1, 2} and no = 1, the
				// panel follows camera 3. If the table is not valid, PanelCameraNo keeps its
				// default of 0, so every binding below reads CnaValueArray[0].
				if (Cna.CcuaAssign.m_valid)
				{
					PanelCameraNo = Cna.CcuaAssign.m_value[no-1];
				}
				// In CCU order, itmCcuNo.CameraNo is the fixed CCU position that
				// OnCcuaAssignChanged later uses to look the camera up again.
				itmCcuNo.CameraNo = no;
			}
			// The camera item always shows PanelCameraNo. In CCU order with an invalid table this
			// is 0.
			itmCamNo.CameraNo = PanelCameraNo;

			// The one-way binding makes later changes of Cna.CcuaAssign call OnCcuaAssignChanged.
			// If the bound value differs from the property default when the binding is set, WPF
			// runs the callback straight away, so in CCU order SetCameraNo may already run once
			// inside SetBinding.
			Binding bCam = new Binding("CcuaAssign");
			bCam.Source = Cna;
			bCam.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this, CcuaAssignProperty, bCam);

			// SetCameraNo is called here in every case, because in camera order
			// OnCcuaAssignChanged never builds the bindings.
			SetCameraNo();


		}

		/// <summary>
		/// Runs whenever the bound CcuaAssign table changes. In camera order the camera number is
		/// fixed, so only the CCU number is searched again, and the bindings stay on the same
		/// entry. In CCU order the CCU position is fixed but the camera assigned to it may have
		/// changed, so the camera number and all bindings are replaced.
		/// </summary>
		private static void OnCcuaAssignChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{

			MsuOpticalLevelCcuNoPanelControl ctl = (MsuOpticalLevelCcuNoPanelControl)obj;

			CnaByteArrayValue ccuno = (CnaByteArrayValue)obj.GetValue(CcuaAssignProperty);


			if (ctl.SortType == CableConditionNumberSortType.CAM )
			{
				// Resetting to 0 first means a camera that is no longer in the table stops showing
				// its old CCU number.
				ctl.itmCcuNo.CameraNo = 0;

				if (ccuno.m_valid)
				{

					// Same first-match search as in the constructor: entry i equal to
					// PanelCameraNo gives CCU number i + 1.
					for (int i = 0; i < ccuno.m_value.Length; ++i)
					{
						if (ccuno.m_value[i] == ctl.PanelCameraNo)
						{
							ctl.itmCcuNo.CameraNo = i + 1;
							break;
						}
					}
				}
			}else{
				if (ccuno.m_valid)
				{
					// itmCcuNo.CameraNo is the 1-based CCU position; for example, position 2 with
					// m_value {3, 1, 2} gives camera 1. It must stay within the table length.
					ctl.PanelCameraNo = ccuno.m_value[ctl.itmCcuNo.CameraNo-1];
				}
				else
				{
					// An invalid table leaves the panel unassigned, and it then follows
					// CnaValueArray[0].
					ctl.PanelCameraNo = 0;
				}
				ctl.itmCamNo.CameraNo = ctl.PanelCameraNo;
				// The source object depends on PanelCameraNo, so every binding has to be rebuilt
				// against the new entry.
				ctl.SetCameraNo();

			}
		}

		/// <summary>
		/// カメラ番号
		/// </summary>
		private void SetCameraNo()
		{
			// Every target is unbound first and then rebound to Cna.CnaValueArray[PanelCameraNo].
			// This way, calling the method again after PanelCameraNo changes leaves each target
			// tied only to the new entry. The same clear-then-set pattern repeats for each element
			// below.
			if (BindingOperations.IsDataBound(nameCamNo, Label.ForegroundProperty))
			{
				BindingOperations.ClearBinding(nameCamNo, Label.ForegroundProperty);
			}

			if (BindingOperations.IsDataBound(nameCcuNo, Label.ForegroundProperty))
			{
				BindingOperations.ClearBinding(nameCcuNo, Label.ForegroundProperty);
			}

			if (BindingOperations.IsDataBound(itmCamNo, MsuCameraNoItemControl.CameraNoColorProperty))
			{
				BindingOperations.ClearBinding(itmCamNo, MsuCameraNoItemControl.CameraNoColorProperty);
			}
			
			if (BindingOperations.IsDataBound(itmCcuNo, MsuCameraNoItemControl.CameraNoColorProperty))
			{
				BindingOperations.ClearBinding(itmCcuNo, MsuCameraNoItemControl.CameraNoColorProperty);
			}


			// One Connect binding feeds four targets: both name labels and both number items take
			// their colour from the connection state through the same converter.
			Binding bConnect = new Binding("Connect");
			bConnect.Source = Cna.CnaValueArray[PanelCameraNo];
			bConnect.Mode = BindingMode.OneWay;
			bConnect.Converter = new ConnectToCameraNoFgBrushConverter();
			BindingOperations.SetBinding(nameCamNo, Label.ForegroundProperty, bConnect);
			BindingOperations.SetBinding(nameCcuNo, Label.ForegroundProperty, bConnect);
			BindingOperations.SetBinding(itmCamNo, MsuCameraNoItemControl.CameraNoColorProperty, bConnect);
			BindingOperations.SetBinding(itmCcuNo, MsuCameraNoItemControl.CameraNoColorProperty, bConnect);




			//
			// 光レベル
			//
			if (BindingOperations.IsDataBound(nameCam, Label.ForegroundProperty))
			{
				BindingOperations.ClearBinding(nameCam, Label.ForegroundProperty);
			}

			// A MultiBinding passes its values to the converter in the order they were added. Here
			// the converter sees the optical level, the cable diagnosis, the CCU diagnosis and the
			// fibre state in that order, and the other four-input label and arrow bindings keep
			// this order.
			MultiBinding mbCam = new MultiBinding();
			mbCam.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbCam.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuCableDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbCam.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbCam.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbCam.Converter = new OpticalLevelToLabelFgBrushMultiValueConverter();
			mbCam.Mode = BindingMode.OneWay;

			BindingOperations.SetBinding(nameCam, Label.ForegroundProperty, mbCam);




			//
			// CCUの光レベル
			//
			if (BindingOperations.IsDataBound(nameCcu, Label.ForegroundProperty))
			{
				BindingOperations.ClearBinding(nameCcu, Label.ForegroundProperty);
			}

			// Same four inputs as the camera label, with CcuOpticalLevel in first place.
			MultiBinding mbCcu = new MultiBinding();
			mbCcu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbCcu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuCableDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbCcu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbCcu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbCcu.Converter = new OpticalLevelToLabelFgBrushMultiValueConverter();
			mbCcu.Mode = BindingMode.OneWay;

			BindingOperations.SetBinding(nameCcu, Label.ForegroundProperty, mbCcu);

			//
			// CCのBPU光レベル
			//
			if (BindingOperations.IsDataBound(nameCamBpu, Label.ForegroundProperty))
			{
				BindingOperations.ClearBinding(nameCamBpu, Label.ForegroundProperty);
			}

			// The compact-view name label takes both BPU levels, sent then received, ahead of the
			// three shared state values. The converter therefore gets five inputs, and the BPU
			// variant of the converter is used.
			MultiBinding mbCamBpu = new MultiBinding();
			mbCamBpu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("BpuSentOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbCamBpu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("BpuRcvOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbCamBpu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuCableDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbCamBpu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbCamBpu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbCamBpu.Converter = new BpuOpticalLevelToLabelFgBrushMultiValueConverter();
			mbCamBpu.Mode = BindingMode.OneWay;

			BindingOperations.SetBinding(nameCamBpu, Label.ForegroundProperty, mbCamBpu);


			//
			// CCUのBPU光レベル
			//
			if (BindingOperations.IsDataBound(nameBpuCcu, Label.ForegroundProperty))
			{
				BindingOperations.ClearBinding(nameBpuCcu, Label.ForegroundProperty);
			}

			// The BPU-to-CCU name combines ChuOpticalLevel and CcuOpticalLevel, the same two
			// levels that Arrow3, Arrow4 and the compact bars on that side use.
			MultiBinding mbCcuBpu = new MultiBinding();
			mbCcuBpu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbCcuBpu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbCcuBpu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuCableDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbCcuBpu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbCcuBpu.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbCcuBpu.Converter = new BpuOpticalLevelToLabelFgBrushMultiValueConverter();
			mbCcuBpu.Mode = BindingMode.OneWay;

			BindingOperations.SetBinding(nameBpuCcu, Label.ForegroundProperty, mbCcuBpu);

			//
			// 矢印1 前側條伝送
			//
			if (BindingOperations.IsDataBound(Arrow1, Label.ForegroundProperty))
			{
				BindingOperations.ClearBinding(Arrow1, Label.ForegroundProperty);
			}

			// Each arrow is coloured from one level through the four-input converter. Arrow1 uses
			// BpuSentOpticalLevel, Arrow2 BpuRcvOpticalLevel, Arrow3 ChuOpticalLevel and Arrow4
			// CcuOpticalLevel.
			MultiBinding mbDap2BpuSent = new MultiBinding();
			mbDap2BpuSent.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("BpuSentOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbDap2BpuSent.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuCableDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbDap2BpuSent.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbDap2BpuSent.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbDap2BpuSent.Converter = new OpticalLevelToLabelFgBrushMultiValueConverter();
			mbDap2BpuSent.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(Arrow1, Label.ForegroundProperty, mbDap2BpuSent);

			//
			// 矢印2 前側條伝送
			//
			if (BindingOperations.IsDataBound(Arrow2, Label.ForegroundProperty))
			{
				BindingOperations.ClearBinding(Arrow2, Label.ForegroundProperty);
			}

			MultiBinding mbDap2BpuRcv = new MultiBinding();
			mbDap2BpuRcv.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("BpuRcvOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbDap2BpuRcv.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuCableDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbDap2BpuRcv.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbDap2BpuRcv.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbDap2BpuRcv.Converter = new OpticalLevelToLabelFgBrushMultiValueConverter();
			mbDap2BpuRcv.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(Arrow2, Label.ForegroundProperty, mbDap2BpuRcv);

			//
			// 矢印3 後側條伝送
			//
			if (BindingOperations.IsDataBound(Arrow3, Label.ForegroundProperty))
			{
				BindingOperations.ClearBinding(Arrow3, Label.ForegroundProperty);
			}

			MultiBinding mbCcu2BpuSent = new MultiBinding();
			mbCcu2BpuSent.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbCcu2BpuSent.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuCableDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbCcu2BpuSent.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbCcu2BpuSent.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbCcu2BpuSent.Converter = new OpticalLevelToLabelFgBrushMultiValueConverter();
			mbCcu2BpuSent.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(Arrow3, Label.ForegroundProperty, mbCcu2BpuSent);

			//
			// 矢印4 後側條伝送
			//
			if (BindingOperations.IsDataBound(Arrow4, Label.ForegroundProperty))
			{
				BindingOperations.ClearBinding(Arrow4, Label.ForegroundProperty);
			}

			MultiBinding mbCcu2BpuRcv = new MultiBinding();
			mbCcu2BpuRcv.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbCcu2BpuRcv.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuCableDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbCcu2BpuRcv.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbCcu2BpuRcv.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbCcu2BpuRcv.Converter = new OpticalLevelToLabelFgBrushMultiValueConverter();
			mbCcu2BpuRcv.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(Arrow4, Label.ForegroundProperty, mbCcu2BpuRcv);


			// This binds the panel's own DiagnosisStatus, and each new result goes through
			// OnDiagnosisStatusChanged to set the background. The input order here is Connect,
			// CcuDiagnosisStatus, ChuCableDiagnosisStatus, which differs from the label bindings
			// above.
			if (BindingOperations.IsDataBound(this, DiagnosisStatusProperty))
			{
				BindingOperations.ClearBinding(this, DiagnosisStatusProperty);
			}

			MultiBinding mbDiagFlag = new MultiBinding();
			mbDiagFlag.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("Connect"),
				Mode = BindingMode.OneWay
			});

			mbDiagFlag.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbDiagFlag.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuCableDiagnosisStatus"),
				Mode = BindingMode.OneWay
			});

			mbDiagFlag.Converter = new DiagnosisStatusMultiValueConverter();
			mbDiagFlag.Mode = BindingMode.OneWay;

			BindingOperations.SetBinding(this, DiagnosisStatusProperty, mbDiagFlag);





			// CAMのレベルバー
			if (BindingOperations.IsDataBound(CamLevel, MsuOpticalLevelBarControl.LevelProperty))
			{
				BindingOperations.ClearBinding(CamLevel, MsuOpticalLevelBarControl.LevelProperty);
			}

			// Each level bar takes Connect, one level, CcuFiber and one reflection level, in that
			// order. The same OpticalLevelBarMultiValueConverter serves both the normal and the
			// compact bars. The camera bar pairs ChuOpticalLevel with ChuReflectionLevel.
			MultiBinding mbCamBar = new MultiBinding();
			mbCamBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("Connect"),
				Mode = BindingMode.OneWay
			});

			mbCamBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbCamBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbCamBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuReflectionLevel"),
				Mode = BindingMode.OneWay
			});

			mbCamBar.Converter = new OpticalLevelBarMultiValueConverter();
			mbCamBar.Mode = BindingMode.OneWay;

			BindingOperations.SetBinding(CamLevel, MsuOpticalLevelBarControl.LevelProperty, mbCamBar);

			// CCUのレベルバー
			if (BindingOperations.IsDataBound(CcuLevel, MsuOpticalLevelBarControl.LevelProperty))
			{
				BindingOperations.ClearBinding(CcuLevel, MsuOpticalLevelBarControl.LevelProperty);
			}

			// The CCU bar pairs CcuOpticalLevel with CcuReflectionLevel.
			MultiBinding mbCcuBar = new MultiBinding();
			mbCcuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("Connect"),
				Mode = BindingMode.OneWay
			});

			mbCcuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbCcuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbCcuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuReflectionLevel"),
				Mode = BindingMode.OneWay
			});

			mbCcuBar.Converter = new OpticalLevelBarMultiValueConverter();
			mbCcuBar.Mode = BindingMode.OneWay;

			BindingOperations.SetBinding(CcuLevel, MsuOpticalLevelBarControl.LevelProperty, mbCcuBar);

			// ｹｰﾌﾞﾙ診断エラー

			if (BindingOperations.IsDataBound(lblCable, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(lblCable, ContentControl.ContentProperty);
			}

			// The cable-fault text comes from CcuDiagnosisStatus alone. It sits in the bottom row
			// across both columns, so it shows in the normal and the compact view alike.
			Binding bLblCable = new Binding();


			bLblCable.Source = Cna.CnaValueArray[PanelCameraNo];
			bLblCable.Path = new PropertyPath("CcuDiagnosisStatus");
			bLblCable.Mode = BindingMode.OneWay;
			bLblCable.Converter = new OpticalLevelCableErrorConverter();

			BindingOperations.SetBinding(lblCable, ContentControl.ContentProperty, bLblCable);

			if (BindingOperations.IsDataBound(BpuCamLevel, MsuOpticalLevelMiniBarControl.LevelProperty))
			{
				BindingOperations.ClearBinding(BpuCamLevel, MsuOpticalLevelMiniBarControl.LevelProperty);
			}

			// The compact bars pair levels and reflections as follows: BpuCamLevel takes
			// BpuSentOpticalLevel with ChuReflectionLevel, CamBpuLevel takes BpuRcvOpticalLevel
			// with BpuChuReflectionLevel, CcuBpuLevel takes ChuOpticalLevel with
			// BpuCcuReflectionLevel, and BpuCcuLevel takes CcuOpticalLevel with
			// CcuReflectionLevel.
			MultiBinding mbBpuCamBar = new MultiBinding();
			mbBpuCamBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("Connect"),
				Mode = BindingMode.OneWay
			});

			mbBpuCamBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("BpuSentOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbBpuCamBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbBpuCamBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuReflectionLevel"),
				Mode = BindingMode.OneWay
			});

			mbBpuCamBar.Converter = new OpticalLevelBarMultiValueConverter();
			mbBpuCamBar.Mode = BindingMode.OneWay;

			BindingOperations.SetBinding(BpuCamLevel, MsuOpticalLevelMiniBarControl.LevelProperty, mbBpuCamBar);



			if (BindingOperations.IsDataBound(CamBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty))
			{
				BindingOperations.ClearBinding(CamBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty);
			}


			MultiBinding mbCamBpuBar = new MultiBinding();
			mbCamBpuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("Connect"),
				Mode = BindingMode.OneWay
			});

			mbCamBpuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("BpuRcvOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbCamBpuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbCamBpuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("BpuChuReflectionLevel"),
				Mode = BindingMode.OneWay
			});

			mbCamBpuBar.Converter = new OpticalLevelBarMultiValueConverter();
			mbCamBpuBar.Mode = BindingMode.OneWay;

			BindingOperations.SetBinding(CamBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty, mbCamBpuBar);

			if (BindingOperations.IsDataBound(CcuBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty))
			{
				BindingOperations.ClearBinding(CcuBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty);
			}

			MultiBinding mbCcuBpuBar = new MultiBinding();
			mbCcuBpuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("Connect"),
				Mode = BindingMode.OneWay
			});

			mbCcuBpuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("ChuOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbCcuBpuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbCcuBpuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("BpuCcuReflectionLevel"),
				Mode = BindingMode.OneWay
			});

			mbCcuBpuBar.Converter = new OpticalLevelBarMultiValueConverter();
			mbCcuBpuBar.Mode = BindingMode.OneWay;

			BindingOperations.SetBinding(CcuBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty, mbCcuBpuBar);

			if (BindingOperations.IsDataBound(BpuCcuLevel, MsuOpticalLevelMiniBarControl.LevelProperty))
			{
				BindingOperations.ClearBinding(BpuCcuLevel, MsuOpticalLevelMiniBarControl.LevelProperty);
			}

			MultiBinding mbBpuCcuBar = new MultiBinding();
			mbBpuCcuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("Connect"),
				Mode = BindingMode.OneWay
			});

			mbBpuCcuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuOpticalLevel"),
				Mode = BindingMode.OneWay
			});

			mbBpuCcuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuFiber"),
				Mode = BindingMode.OneWay
			});

			mbBpuCcuBar.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("CcuReflectionLevel"),
				Mode = BindingMode.OneWay
			});

			mbBpuCcuBar.Converter = new OpticalLevelBarMultiValueConverter();
			mbBpuCcuBar.Mode = BindingMode.OneWay;

			BindingOperations.SetBinding(BpuCcuLevel, MsuOpticalLevelMiniBarControl.LevelProperty, mbBpuCcuBar);

			// 小型の光レベル表示部分判定
			if (BindingOperations.IsDataBound(this, SeparateCameraFormProperty))
			{
				BindingOperations.ClearBinding(this, SeparateCameraFormProperty);
			}

			// The panel's own SeparateCameraForm is derived from Connect and the entry's
			// SeparateCameraForm, in that order. Changes go to OnSeparateCameraFormChanged, which
			// swaps the grids.
			MultiBinding mbSmallOpticalLevelType = new MultiBinding();
			mbSmallOpticalLevelType.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("Connect"),
				Mode = BindingMode.OneWay
			});
			mbSmallOpticalLevelType.Bindings.Add(new Binding()
			{
				Source = Cna.CnaValueArray[PanelCameraNo],
				Path = new PropertyPath("SeparateCameraForm"),
				Mode = BindingMode.OneWay
			});
			mbSmallOpticalLevelType.Converter = new OpticalLevelBarTypeMultiValueConverter();
			mbSmallOpticalLevelType.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this, SeparateCameraFormProperty, mbSmallOpticalLevelType);


			// ｶﾒﾗ反射量異常
			if (BindingOperations.IsDataBound(lblCamRefl, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(lblCamRefl, ContentControl.ContentProperty);
			}

			// The two normal-view reflection labels use FullReflectionErrorConverter, while the
			// four compact-view labels below use OmitReflectionErrorConverter.
			Binding bblCamRefl = new Binding("ChuFiberReflectionStatus");
			bblCamRefl.Source = Cna.CnaValueArray[PanelCameraNo];
			bblCamRefl.Mode = BindingMode.OneWay;

			bblCamRefl.Converter = new FullReflectionErrorConverter();

			BindingOperations.SetBinding(lblCamRefl, ContentControl.ContentProperty, bblCamRefl);

			// CCU反射量異常
			if (BindingOperations.IsDataBound(lblCcuRefl, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(lblCcuRefl, ContentControl.ContentProperty);
			}

			Binding bblCcuRefl = new Binding("CcuFiberReflectionStatus");
			bblCcuRefl.Source = Cna.CnaValueArray[PanelCameraNo];
			bblCcuRefl.Mode = BindingMode.OneWay;

			bblCcuRefl.Converter = new FullReflectionErrorConverter();

			BindingOperations.SetBinding(lblCcuRefl, ContentControl.ContentProperty, bblCcuRefl);

			/// CAM -> BPU
			if (BindingOperations.IsDataBound(lblBpuCamRefl, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(lblBpuCamRefl, ContentControl.ContentProperty);
			}

			// lblBpuCamRefl and lblBpuCcuRefl reuse the status values of the normal-view labels.
			// lblCamBpuRefl and lblCcuBpuRefl read BpuDiagReflectionCamStatus and
			// BpuDiagReflectionCcuStatus instead.
			Binding bbBpuCamRefl = new Binding("ChuFiberReflectionStatus");
			bbBpuCamRefl.Source = Cna.CnaValueArray[PanelCameraNo];
			bbBpuCamRefl.Mode = BindingMode.OneWay;

			bbBpuCamRefl.Converter = new OmitReflectionErrorConverter();

			BindingOperations.SetBinding(lblBpuCamRefl, ContentControl.ContentProperty, bbBpuCamRefl);

			/// BPU -> CAM
			if (BindingOperations.IsDataBound(lblCamBpuRefl, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(lblCamBpuRefl, ContentControl.ContentProperty);
			}

			Binding bbCamBpuRefl = new Binding("BpuDiagReflectionCamStatus");
			bbCamBpuRefl.Source = Cna.CnaValueArray[PanelCameraNo];
			bbCamBpuRefl.Mode = BindingMode.OneWay;

			bbCamBpuRefl.Converter = new OmitReflectionErrorConverter();

			BindingOperations.SetBinding(lblCamBpuRefl, ContentControl.ContentProperty, bbCamBpuRefl);

			/// CCU -> BPU
			if (BindingOperations.IsDataBound(lblCcuBpuRefl, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(lblCcuBpuRefl, ContentControl.ContentProperty);
			}

			Binding bbCcuBpuRefl = new Binding("BpuDiagReflectionCcuStatus");
			bbCcuBpuRefl.Source = Cna.CnaValueArray[PanelCameraNo];
			bbCcuBpuRefl.Mode = BindingMode.OneWay;

			bbCcuBpuRefl.Converter = new OmitReflectionErrorConverter();

			BindingOperations.SetBinding(lblCcuBpuRefl, ContentControl.ContentProperty, bbCcuBpuRefl);

			/// BPU -> CCU
			if (BindingOperations.IsDataBound(lblBpuCcuRefl, ContentControl.ContentProperty))
			{
				BindingOperations.ClearBinding(lblBpuCcuRefl, ContentControl.ContentProperty);
			}

			Binding bbBpuCcuRefl = new Binding("CcuFiberReflectionStatus");
			bbBpuCcuRefl.Source = Cna.CnaValueArray[PanelCameraNo];
			bbBpuCcuRefl.Mode = BindingMode.OneWay;

			bbBpuCcuRefl.Converter = new OmitReflectionErrorConverter();
			BindingOperations.SetBinding(lblBpuCcuRefl, ContentControl.ContentProperty, bbBpuCcuRefl);

		}
		
		/// <summary>
		/// 診断状況プロパティ
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="args"></param>
		private static void OnDiagnosisStatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			// Runs whenever the DiagnosisStatus binding on the panel produces a new value.
			MsuOpticalLevelCcuNoPanelControl ctl = (MsuOpticalLevelCcuNoPanelControl)obj;

			DiagnosisStatus _diagstatus = (DiagnosisStatus)obj.GetValue(DiagnosisStatusProperty);

			// DIAG_NG and DIAG_ALL_REQ give the warning brush, and DIAG_CARE gives the care brush;
			// each returns at once. Every other status, including DIAG_OK, DIAG_STILL, DIAG_UNDEF,
			// DIAG_REQ, DIAG_WARNING and DIAG_UNKNOWN, breaks out to the default background.
			switch (_diagstatus)
			{

				case DiagnosisStatus.DIAG_OK:
				case DiagnosisStatus.DIAG_STILL:
					// 正常
					break;
				case DiagnosisStatus.DIAG_NG:
				case DiagnosisStatus.DIAG_ALL_REQ:
					// 警告
					ctl.bdPanel.Background = (SolidColorBrush)Application.Current.FindResource("LevelWarningOnBrush");
					return;
				case DiagnosisStatus.DIAG_UNDEF:
					// 未実施
					break;
				case DiagnosisStatus.DIAG_REQ:
					// 範囲外
					break;
				case DiagnosisStatus.DIAG_WARNING:
					// 異常
					break;
				case DiagnosisStatus.DIAG_CARE:
					ctl.bdPanel.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOnBrush");
					return;
				case DiagnosisStatus.DIAG_UNKNOWN:
					// 診断中
					break;

			}
			// The default brush has to be written explicitly, so that a panel leaving a warning or
			// monitoring state loses its colour.
			ctl.bdPanel.Background = (SolidColorBrush)Application.Current.FindResource("brushExpanderBackground");
		}

		// 小型のビューモード
		private static void OnSeparateCameraFormChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			// Swaps the two grids that share one cell. Hidden rather than Collapsed keeps both
			// grids in layout, so the cell stays sized for both and the panel does not resize when
			// switching. The callback fires only when the value changes. A false result equals the
			// property default, so the normal grid, visible from the XAML, stays shown until the
			// converter first yields true.
			MsuOpticalLevelCcuNoPanelControl ctl = (MsuOpticalLevelCcuNoPanelControl)obj;

			// 小型の光レベル表示部分判定
			if ((bool)obj.GetValue(SeparateCameraFormProperty))
			{
				// 標準のレベルバー
				ctl.NomalLevel.Visibility = Visibility.Hidden;
				// ミニのレベルバー
				ctl.MinilLevel.Visibility = Visibility.Visible;
			}
			else
			{
				// ミニのレベルバー
				ctl.MinilLevel.Visibility = Visibility.Hidden;
				// 標準のレベルバー
				ctl.NomalLevel.Visibility = Visibility.Visible;
			}
		}
		#endregion
	}



}
