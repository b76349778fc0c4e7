/*
 * Points the main window at the camera number it is given and rebuilds every data binding that
 * depends on that camera. It first stops the call timer and stores the number. It may then call
 * SetAllOn and ApplyAllList on the shared Cna object before any rebinding. Each control property
 * is then handled the same way: an existing binding is cleared, and a new one is attached only
 * when the camera number is zero or more. The new binding's source is that camera's entry in the
 * shared CnaValueArray, the application object, its Cna, or this window itself. Bindings for the
 * All, Overview compare and Overview select controls are rebuilt only outside bridge mode, and
 * EnableControl runs last, once the bindings are in place.
 */
#region Using directives

using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Animation;

using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Interop;

using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;

using Telririx.Controls.MsuCameraPanel;
using Telririx.Controls.MsuMiniCameraPanel;
using Telririx.Controls.MsuOverview;
using Telririx.Controls.MsuOverviewAbsolute;

#endregion

namespace Telririx.Msupc1
{
    /// <summary>
    /// MsuWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuWindow : Window, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Rebinding here is what keeps the converters in step with the selected camera. Several
        /// bindings below take MsuCameraNo as a ConverterParameter, and that parameter is boxed as
        /// a fixed value when the binding is built, so it does not follow later changes to the
        /// field. A negative cam_no leaves the camera-specific bindings cleared. A non-negative
        /// cam_no must be a valid index into cApp.Cna.CnaValueArray, because no upper bound is
        /// checked here.
        /// </summary>
        private void SetCameraNo(int cam_no)
        {
            // Every binding source used in this method is this application object, its Cna object,
            // one of the CnaValueArray entries, a tab control, or this window.
            App cApp = (App)Application.Current;
            // The timer is stopped on every call, before anything else, even when cam_no equals
            // the camera already selected.
            StopCallTimer();

            // The scene sync camera is reset only on a real change. Selecting camera 2 again keeps
            // MsuSceneSyncCamNo as it was, while switching from 2 to 5 sets it to -1.
            if (MsuCameraNo != cam_no)
            {
                MsuSceneSyncCamNo = -1;
            }
            // The field is assigned before any binding is built, so every ConverterParameter below
            // captures the new number.
            MsuCameraNo = cam_no;
            // Passes the new number on to the camera number item control, so its display matches
            // the field.
            itmCamNo.CameraNo = MsuCameraNo;

            // The label is empty for 0 or any negative number and reads "Camera 3" for 3. Camera 0
            // still gets bound to CnaValueArray[0] below, because the binding blocks test >= 0
            // while this test is < 1.
            lblSceneFileCamNo.Content = (MsuCameraNo < 1) ? string.Empty : "Camera " + MsuCameraNo;

            // This applies only in operation or paint mode, and only when All is on and the new
            // camera's visibility entry is false. In that case the shared Cna gets SetAllOn and
            // then ApplyAllList with ALL_LIST_NON, before any rebinding.
            if (IsOperationMode || IsPaintMode)
            {
                // AllTargetVisiblity is indexed one below the camera number, so camera 3 reads
                // entry 2, and the MsuCameraNo > 0 test keeps the index from reaching -1. Because
                // && short-circuits, the list is read only when AllOn is true.
                if (MsuCameraNo > 0 && cApp.Cna.AllOn && !cApp.AllTargetVisiblity[MsuCameraNo - 1].m_visible)
                {
                    cApp.Cna.SetAllOn();
                    cApp.Cna.ApplyAllList(AllList.ALL_LIST_NON);
                }
            }

            // カメラNo変更＆カメラ選択で呼び出たら BindingをCnaClassLibrary.MsuCnaに付け替え
            if (BindingOperations.IsDataBound(this, ConnectProperty))
            {
                // Clearing first matters when the new number is negative. In that case no new
                // binding is set, and without this clear the property would stay bound to the
                // previous camera's entry. ClearBinding drops the local value, so the property
                // falls back to its default or style value.
                BindingOperations.ClearBinding(this, ConnectProperty);
            }
            if (MsuCameraNo >= 0)
            {
                // The binding is OneWay: the window property follows the camera entry's Connect
                // value but never writes back into CnaValueArray. The same clear-then-bind pattern
                // repeats below for CameraPower, PanelActive, IrisMbActive and Parallel.
                Binding bindObj = new Binding("Connect");
                // The array is indexed directly by camera number, unlike AllTargetVisiblity above,
                // so camera 3 binds to CnaValueArray[3].
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, ConnectProperty, bindObj);
            }

            if (BindingOperations.IsDataBound(this, CameraPowerProperty))
            {
                BindingOperations.ClearBinding(this, CameraPowerProperty);
            }
            if (MsuCameraNo >= 0)
            {
                Binding bindObj = new Binding("CameraPower");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, CameraPowerProperty, bindObj);
            }

            if (BindingOperations.IsDataBound(this, PanelActiveProperty))
            {
                BindingOperations.ClearBinding(this, PanelActiveProperty);
            }
            if (MsuCameraNo >= 0)
            {
                Binding bindObj = new Binding("PanelActive");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, PanelActiveProperty, bindObj);
            }
            
            if (BindingOperations.IsDataBound(this, IrisMbActiveProperty))
            {
                BindingOperations.ClearBinding(this, IrisMbActiveProperty);
            }
            if (MsuCameraNo >= 0)
            {
                Binding bindObj = new Binding("IrisMbActive");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, IrisMbActiveProperty, bindObj);
            }

            if (BindingOperations.IsDataBound(this, ParallelProperty))
            {
                BindingOperations.ClearBinding(this, ParallelProperty);
            }
            if (MsuCameraNo >= 0)
            {
                Binding bindObj = new Binding("Parallel");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, ParallelProperty, bindObj);
            }

            // The Style bindings of all seven panel-active buttons are cleared here and rebuilt
            // together in the block below. After that, every one of them tracks the same
            // ReservePanelActive flag of the selected camera.
            if (BindingOperations.IsDataBound(btnPanelActive, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnPanelActive, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnMiniPanelActive, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnMiniPanelActive, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnBridgePanelActive, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnBridgePanelActive, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnScenePanelActive, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnScenePanelActive, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnOtherFilesPanelActive, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnOtherFilesPanelActive, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnOverviewPanelActive, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnOverviewPanelActive, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnOverviewAbsolutePanelActive, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnOverviewAbsolutePanelActive, FrameworkElement.StyleProperty);
            }
            if (MsuCameraNo >= 0)
            {
                // Each button gets its own Binding and its own converter instance.
                // BoolToGreenCustomButtonStyleConverter's result becomes the button's Style, so
                // the whole Style is swapped each time the flag changes.
                Binding bindObj = new Binding("ReservePanelActive");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new BoolToGreenCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnPanelActive, FrameworkElement.StyleProperty, bindObj);

                bindObj = new Binding("ReservePanelActive");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new BoolToGreenCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnMiniPanelActive, FrameworkElement.StyleProperty, bindObj);

                bindObj = new Binding("ReservePanelActive");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new BoolToGreenCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnBridgePanelActive, FrameworkElement.StyleProperty, bindObj);

                bindObj = new Binding("ReservePanelActive");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new BoolToGreenCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnScenePanelActive, FrameworkElement.StyleProperty, bindObj);
                
                bindObj = new Binding("ReservePanelActive");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new BoolToGreenCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnOtherFilesPanelActive, FrameworkElement.StyleProperty, bindObj);

                bindObj = new Binding("ReservePanelActive");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new BoolToGreenCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnOverviewPanelActive, FrameworkElement.StyleProperty, bindObj);

                bindObj = new Binding("ReservePanelActive");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new BoolToGreenCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnOverviewAbsolutePanelActive, FrameworkElement.StyleProperty, bindObj);
            }

            // カメラNo変更＆カメラ選択で呼び出たら BindingをCnaClassLibrary.MsuCnaに付け替え
            if (BindingOperations.IsDataBound(btnCall, FrameworkElement.StyleProperty))
            {
                // btnCall and btnBridgeCall are handled as a pair. Both are cleared here, and both
                // take their Style from the camera entry's Call flag through
                // BoolToRedCustomButtonStyleConverter.
                BindingOperations.ClearBinding(btnCall, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnBridgeCall, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnBridgeCall, FrameworkElement.StyleProperty);
            }
            if (MsuCameraNo >= 0)
            {
                Binding bindObj = new Binding("Call");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new BoolToRedCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnCall, FrameworkElement.StyleProperty, bindObj);
                bindObj = new Binding("Call");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new BoolToRedCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnBridgeCall, FrameworkElement.StyleProperty, bindObj);
            }

            // カメラNo変更＆カメラ選択で呼び出たら BindingをCnaClassLibrary.MsuCnaに付け替え
            if (BindingOperations.IsDataBound(this, TallyProperty))
            {
                BindingOperations.ClearBinding(this, TallyProperty);
            }
            if (MsuCameraNo >= 0)
            {
                // The Tally property is fed by three sources. TallyIndicatorMultiValueConverter
                // receives their values as an array in the order the bindings are added (TallyR,
                // TallyG, TallyY), so reordering the Add calls changes what the converter sees at
                // each index. A change in any one of the three re-runs the converter.
                MultiBinding multiBindObj = new MultiBinding();

                multiBindObj.Bindings.Add(new Binding("TallyR")
                {
                    Source = cApp.Cna.CnaValueArray[MsuCameraNo],
                    Mode = BindingMode.OneWay
                });
                multiBindObj.Bindings.Add(new Binding("TallyG")
                {
                    Source = cApp.Cna.CnaValueArray[MsuCameraNo],
                    Mode = BindingMode.OneWay
                });
                multiBindObj.Bindings.Add(new Binding("TallyY")
                {
                    Source = cApp.Cna.CnaValueArray[MsuCameraNo],
                    Mode = BindingMode.OneWay
                });
                multiBindObj.Converter = new TallyIndicatorMultiValueConverter();
                multiBindObj.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, TallyProperty, multiBindObj);
            }

            // The scene store button has two separate bindings, Style and IsEnabled, and both are
            // cleared before either is rebuilt.
            if (BindingOperations.IsDataBound(btnSceneStore, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnSceneStore, FrameworkElement.StyleProperty);
            }

            if (BindingOperations.IsDataBound(btnSceneStore, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnSceneStore, UIElement.IsEnabledProperty);
            }

            if (MsuCameraNo >= 0)
            {
                // The Style follows the camera entry's ScenefileStore flag through the red-style
                // converter, the same converter the call buttons use.
                Binding bindObj = new Binding("ScenefileStore");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new BoolToRedCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnSceneStore, FrameworkElement.StyleProperty, bindObj);

                // SyncScene
                MultiBinding multibindObj = new MultiBinding();
                // IsEnabled combines whatever bindings AddSceneSyncBindingCollection adds to the
                // collection. The converter also gets the camera number as a parameter, fixed at
                // the value MsuCameraNo has now.
                AddSceneSyncBindingCollection(multibindObj.Bindings);
                multibindObj.Converter = new SyncSceneMultiValueConverter();
                multibindObj.Mode = BindingMode.OneWay;
                multibindObj.ConverterParameter = MsuCameraNo;
                BindingOperations.SetBinding(btnSceneStore, UIElement.IsEnabledProperty, multibindObj);
            }

            if (BindingOperations.IsDataBound(lblSceneCamCode, ContentControl.ContentProperty))
            {
                BindingOperations.ClearBinding(lblSceneCamCode, ContentControl.ContentProperty);
            }
            if (MsuCameraNo >= 0)
            {
                // The label content is the camera entry's ChuName value, passed through
                // CnaUShortValueToChuModelNameConverter.
                Binding bindObj = new Binding("ChuName");
                bindObj.Source = cApp.Cna.CnaValueArray[MsuCameraNo];
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new CnaUShortValueToChuModelNameConverter();
                BindingOperations.SetBinding(lblSceneCamCode, ContentControl.ContentProperty, bindObj);
            }

            if (BindingOperations.IsDataBound(btnSceneCamToPc, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnSceneCamToPc, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnSceneCamToPc, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnSceneCamToPc, UIElement.IsEnabledProperty);
            }
            if (MsuCameraNo >= 0)
            {
                // The Style source is this window's own LoadFromCameraSceneFileStatus, not the
                // camera entry. The binding is still attached only when the camera number is zero
                // or more, so with a negative number the button has no Style binding at all.
                Binding bindObj = new Binding("LoadFromCameraSceneFileStatus");
                bindObj.Source = this;
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new FtStatToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnSceneCamToPc, FrameworkElement.StyleProperty, bindObj);

                MultiBinding multibindObj = new MultiBinding();
                // The load direction passes null for the last two names. The save button below
                // passes ExtModelCode and MsuSceneGroup instead. In both cases
                // FileTransMultiValueConverter computes IsEnabled from whatever
                // AddFileTransBindingCollection adds.
                AddFileTransBindingCollection(multibindObj.Bindings, "LoadFromCameraSceneFileStatus", "ScenefileCount", null, null);
                multibindObj.Converter = new FileTransMultiValueConverter();
                multibindObj.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnSceneCamToPc, UIElement.IsEnabledProperty, multibindObj);
            }

            if (BindingOperations.IsDataBound(btnScenePcToCam, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnScenePcToCam, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnScenePcToCam, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnScenePcToCam, UIElement.IsEnabledProperty);
            }
            if (MsuCameraNo >= 0)
            {
                // This block mirrors the load button, using SaveToCameraSceneFileStatus from this
                // window for the Style binding.
                Binding bindObj = new Binding("SaveToCameraSceneFileStatus");
                bindObj.Source = this;
                bindObj.Mode = BindingMode.OneWay;
                bindObj.Converter = new FtStatToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnScenePcToCam, FrameworkElement.StyleProperty, bindObj);

                MultiBinding multibindObj = new MultiBinding();
                AddFileTransBindingCollection(multibindObj.Bindings, "SaveToCameraSceneFileStatus", "ScenefileCount", "ExtModelCode", "MsuSceneGroup");
                multibindObj.Converter = new FileTransMultiValueConverter();
                multibindObj.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnScenePcToCam, UIElement.IsEnabledProperty, multibindObj);
            }

            // Allボタン変更
            if (cApp.CnsMode != CnsConnectionSetting.CNS_BRIDGE)
            {
                if (BindingOperations.IsDataBound(bdOperation, Border.BorderBrushProperty))
                {
                    BindingOperations.ClearBinding(bdOperation, Border.BorderBrushProperty);
                }
                if (BindingOperations.IsDataBound(bdPaint, Border.BorderBrushProperty))
                {
                    BindingOperations.ClearBinding(bdPaint, Border.BorderBrushProperty);
                }
                if (BindingOperations.IsDataBound(bdOverview, Border.BorderBrushProperty))
                {
                    BindingOperations.ClearBinding(bdOverview, Border.BorderBrushProperty);
                }
                if (BindingOperations.IsDataBound(bdOverviewAbsolute, Border.BorderBrushProperty))
                {
                    BindingOperations.ClearBinding(bdOverviewAbsolute, Border.BorderBrushProperty);
                }

                // カメラチェンジするたびにバインディングし直し
                if (MsuCameraNo >= 0)
                {
                    // The source is the shared Cna object rather than a camera entry, so this
                    // binding is the same for every camera. It is still skipped when the camera
                    // number is negative, which leaves all four borders unbound.
                    Binding bindObj = new Binding("AllOn");
                    bindObj.Source = cApp.Cna;
                    bindObj.Mode = BindingMode.OneWay;
                    bindObj.Converter = new BoolToAllcolorBrushConverter();
                    BindingOperations.SetBinding(bdOperation, Border.BorderBrushProperty, bindObj);

                    bindObj = new Binding("AllOn");
                    bindObj.Source = cApp.Cna;
                    bindObj.Mode = BindingMode.OneWay;
                    bindObj.Converter = new BoolToAllcolorBrushConverter();
                    BindingOperations.SetBinding(bdPaint, Border.BorderBrushProperty, bindObj);

                    bindObj = new Binding("AllOn");
                    bindObj.Source = cApp.Cna;
                    bindObj.Mode = BindingMode.OneWay;
                    bindObj.Converter = new BoolToAllcolorBrushConverter();
                    BindingOperations.SetBinding(bdOverview, Border.BorderBrushProperty, bindObj);

                    bindObj = new Binding("AllOn");
                    bindObj.Source = cApp.Cna;
                    bindObj.Mode = BindingMode.OneWay;
                    bindObj.Converter = new BoolToAllcolorBrushConverter();
                    BindingOperations.SetBinding(bdOverviewAbsolute, Border.BorderBrushProperty, bindObj);
                }
            }

            // The All buttons follow the same bridge-mode rule: outside bridge mode they are
            // cleared and rebound, and inside it they keep their old bindings.
            if (cApp.CnsMode != CnsConnectionSetting.CNS_BRIDGE)
            {
                if (BindingOperations.IsDataBound(btnAll, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(btnAll, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (BindingOperations.IsDataBound(btnAll, UIElement.IsEnabledProperty))
                {
                    BindingOperations.ClearBinding(btnAll, UIElement.IsEnabledProperty);
                }
                if (BindingOperations.IsDataBound(btnMiniAll, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(btnMiniAll, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (BindingOperations.IsDataBound(btnMiniAll, UIElement.IsEnabledProperty))
                {
                    BindingOperations.ClearBinding(btnMiniAll, UIElement.IsEnabledProperty);
                }

                if (BindingOperations.IsDataBound(btnOverviewAll, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(btnOverviewAll, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (BindingOperations.IsDataBound(btnOverviewAbsoluteAll, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(btnOverviewAbsoluteAll, CustomButton.CheckmarkIsVisibleProperty);
                }

                // カメラチェンジするたびにバインディングし直し
                if (MsuCameraNo >= 0)
                {
                    // cApp.Cna.AllもAllSingleも見ない
                    Binding bindObj = new Binding("AllOn");
                    bindObj.Source = cApp.Cna;
                    bindObj.Mode = BindingMode.OneWay;
                    // The checkmark follows AllOn directly, with no converter, so the property
                    // must accept the flag's value type as it is.
                    BindingOperations.SetBinding(btnAll, CustomButton.CheckmarkIsVisibleProperty, bindObj);

                    MultiBinding multiBindObj = new MultiBinding();
                    // SelectedIndexを加える（第一要素のみ頻繁に更新）
                    multiBindObj.Bindings.Add(new Binding("SelectedIndex")
                    {
                        Source = ControlPanelTabControl,
                        Mode = BindingMode.OneWay
                    });
                    // Bindingの変化を検知するためカメラ有無コレクション追加
                    multiBindObj.Bindings.Add(new Binding("AllTargetVisiblity")
                    {
                        Source = cApp,
                        Mode = BindingMode.OneWay
                    });
                    // AllEnableValueConverter gets the tab's SelectedIndex and AllTargetVisiblity
                    // as values, with the camera number as its parameter. Since that parameter is
                    // fixed when the binding is built, this MultiBinding has to be rebuilt on
                    // every camera change.
                    multiBindObj.Converter = new AllEnableValueConverter(); // AllList
                    multiBindObj.ConverterParameter = MsuCameraNo;
                    multiBindObj.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(btnAll, UIElement.IsEnabledProperty, multiBindObj);

                    // The mini panel's All button gets the same pair of bindings as btnAll, built
                    // as separate Binding and MultiBinding instances.
                    bindObj = new Binding("AllOn");
                    bindObj.Source = cApp.Cna;
                    bindObj.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(btnMiniAll, CustomButton.CheckmarkIsVisibleProperty, bindObj);
                    multiBindObj = new MultiBinding();
                    // SelectedIndexを加える（第一要素のみ頻繁に更新）
                    multiBindObj.Bindings.Add(new Binding("SelectedIndex")
                    {
                        Source = ControlPanelTabControl,
                        Mode = BindingMode.OneWay
                    });
                    // Bindingの変化を検知するためカメラ有無コレクション追加
                    multiBindObj.Bindings.Add(new Binding("AllTargetVisiblity")
                    {
                        Source = cApp,
                        Mode = BindingMode.OneWay
                    });
                    multiBindObj.Converter = new AllEnableValueConverter(); // AllList
                    multiBindObj.ConverterParameter = MsuCameraNo;
                    multiBindObj.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(btnMiniAll, UIElement.IsEnabledProperty, multiBindObj);

                    bindObj = new Binding("AllOn");
                    bindObj.Source = cApp.Cna;
                    bindObj.Mode = BindingMode.OneWay;
                    // The two overview All buttons get only a checkmark binding. Their IsEnabled
                    // is neither cleared nor set in this method.
                    BindingOperations.SetBinding(btnOverviewAll, CustomButton.CheckmarkIsVisibleProperty, bindObj);

                    bindObj = new Binding("AllOn");
                    bindObj.Source = cApp.Cna;
                    bindObj.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(btnOverviewAbsoluteAll, CustomButton.CheckmarkIsVisibleProperty, bindObj);
                }
            }
            // Overview Compare1/2
            if (cApp.CnsMode != CnsConnectionSetting.CNS_BRIDGE)
            {
                // The compare checkmarks follow application-level flags, which are the same for
                // any camera. They are still attached only for a camera number of zero or more,
                // and only outside bridge mode.
                if (BindingOperations.IsDataBound(btnOverviewCompare, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(btnOverviewCompare, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (MsuCameraNo >= 0)
                {
                    Binding bindObj = new Binding("OverviewCompare");
                    bindObj.Source = cApp;
                    bindObj.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(btnOverviewCompare, CustomButton.CheckmarkIsVisibleProperty, bindObj);
                }

                if (BindingOperations.IsDataBound(btnOverviewAbsoluteCompare, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(btnOverviewAbsoluteCompare, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (MsuCameraNo >= 0)
                {
                    Binding bindObj = new Binding("OverviewAbsoluteCompare");
                    bindObj.Source = cApp;
                    bindObj.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(btnOverviewAbsoluteCompare, CustomButton.CheckmarkIsVisibleProperty, bindObj);
                }
            }
            // OverviewAbsoluteMem Select1/2
            if (cApp.CnsMode != CnsConnectionSetting.CNS_BRIDGE)
            {
                // The select checkmarks follow the same rules as the compare buttons above,
                // reading OverviewSelect and OverviewAbsoluteSelect from the application object.
                if (BindingOperations.IsDataBound(btnOverviewSelect, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(btnOverviewSelect, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (MsuCameraNo >= 0)
                {
                    Binding bindObj = new Binding("OverviewSelect");
                    bindObj.Source = cApp;
                    bindObj.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(btnOverviewSelect, CustomButton.CheckmarkIsVisibleProperty, bindObj);
                }

                if (BindingOperations.IsDataBound(btnOverviewAbsoluteSelect, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(btnOverviewAbsoluteSelect, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (MsuCameraNo >= 0)
                {
                    Binding bindObj = new Binding("OverviewAbsoluteSelect");
                    bindObj.Source = cApp;
                    bindObj.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(btnOverviewAbsoluteSelect, CustomButton.CheckmarkIsVisibleProperty, bindObj);
                }
            }
            // HdrSdr ComparisonItem Enable Binding
            MultiBinding multiBindObj2 = new MultiBinding();
            // Unlike every block above, this MultiBinding is built with no IsDataBound check, no
            // camera-number test and no bridge-mode test. SetBinding replaces any previous binding
            // on the target, so each call leaves btnDistributeCurrentSettings with a fresh binding
            // that carries the current number, even a negative one.
            multiBindObj2.Bindings.Add(new Binding("OverviewAbsoluteSelect")
            {
                Source = cApp,
                Mode = BindingMode.OneWay
            });
            multiBindObj2.Bindings.Add(new Binding("HdrSdrRelationItemsCameraVisiblity")
            {
                Source = cApp,
                Mode = BindingMode.OneWay
            });
            // The converter's values arrive in the order added, OverviewAbsoluteSelect then
            // HdrSdrRelationItemsCameraVisiblity, and a change to either re-runs it.
            multiBindObj2.Converter = new DistributeCurrentSettingsEnableValueConverter();
            multiBindObj2.ConverterParameter = MsuCameraNo;
            multiBindObj2.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(btnDistributeCurrentSettings, UIElement.IsEnabledProperty, multiBindObj2);
            // この関数の最後でIsEnableの自動更新制御やっている
            EnableControl();
            for (int i = 0; i < spCamera.Children.Count; ++i)
            {
                MsuCameraPanelControl camctl = (MsuCameraPanelControl)spCamera.Children[i];
            }
            for (int i = 0; i < wpMiniCamera.Children.Count; ++i)
            {
                MsuMiniCameraPanelControl camctl = (MsuMiniCameraPanelControl)wpMiniCamera.Children[i];
            }
            for (int i = 0; i < spOverviewTopRight.Children.Count; ++i)
            {
                MsuOverviewCameraPanelControl camctl = (MsuOverviewCameraPanelControl)spOverviewTopRight.Children[i];
            }
            for (int i = 0; i < spOverviewAbsoluteTopRight.Children.Count; ++i)
            {
                MsuOverviewAbsoluteCameraPanelControl camctl = (MsuOverviewAbsoluteCameraPanelControl)spOverviewAbsoluteTopRight.Children[i];
            }
        }
    }
}
