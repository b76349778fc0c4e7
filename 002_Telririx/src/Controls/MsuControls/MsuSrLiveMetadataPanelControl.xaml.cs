/*
 * Binds this panel's controls to the value object of the selected camera, turns button presses
 * into confirmation dialogs and camera commands, and reacts to the store and recall status the
 * camera reports back. Initialize must run first. It keeps the cnalib and main window objects,
 * creates a short timer and binds the camera number. Every later number change only queues the
 * number, and the timer tick rebuilds all bindings through SetCameraNo. Each button acts on either
 * Click or PreviewMouseLeftButtonDown, depending on the application's ButtonTrigger. The status
 * callbacks set the failure flags that restyle the Store and Recall buttons, or send a rename once
 * a store ends. CreateScanCommand separately packs request commands for every file value that is
 * not yet valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.ComponentModel;
using System.Windows.Threading;
using Telririx.Msupc1;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuResources;
using Telririx.CommonControls;
using Telririx.Controls.MsuStepItem;
using Telririx.Controls.MsuItem;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuControls
{
    /// <summary>
    /// MsuSrLiveMetadataPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSrLiveMetadataPanelControl : UserControl, ICommandPanel, INotifyPropertyChanged
    {
        #region 定数
        /// <summary>
        /// Signature for LoadFromCameraEvent handlers; the panel only raises the event and does no
        /// transfer itself.
        /// </summary>
        public delegate void LoadFromCameraDelegate();
        /// <summary>
        /// Signature for SaveToCameraEvent handlers, which are raised the same way when Save is
        /// pressed.
        /// </summary>
        public delegate void SaveToCameraDelegate();
        /// <summary>
        /// Selects the branch StoreRecall takes and the dialog mode it shows. RecallCancel acts on
        /// the camera's recalled file number, not on the operator's selected slot.
        /// </summary>
        public enum StoreRecallType
        {
            Store,
            Recall,
            RecallCancel,
        };
        #endregion

        #region バインディングプロパティ
        /// <summary>
        /// Registered under the name "MsuCameraNo" and bound one-way in Initialize. The default is
        /// -1, and every change goes through OnCameraNoChanged instead of being applied at once.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register(
                "MsuCameraNo",
                typeof(int),
                typeof(MsuSrLiveMetadataPanelControl),
                new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// Mirrors the selected camera's store status array through a binding set in SetCameraNo,
        /// so that OnSrLiveMetadataFileStoreExecStatusChanged runs on each new value; it is only
        /// read in that callback.
        /// </summary>
        public static readonly DependencyProperty SrLiveMetadataFileStoreExecStatusProperty =
            DependencyProperty.Register(
                "SrLiveMetadataFileStoreExecStatus",
                typeof(CnaByteArrayValue),
                typeof(MsuSrLiveMetadataPanelControl),
                new PropertyMetadata(OnSrLiveMetadataFileStoreExecStatusChanged));

        /// <summary>
        /// Same pattern for the recall status array, which drives
        /// OnSrLiveMetadataFileRecallExecStatusChanged.
        /// </summary>
        public static readonly DependencyProperty SrLiveMetadataFileRecallExecStatusProperty =
            DependencyProperty.Register(
                "SrLiveMetadataFileRecallExecStatus",
                typeof(CnaByteArrayValue),
                typeof(MsuSrLiveMetadataPanelControl),
                new PropertyMetadata(OnSrLiveMetadataFileRecallExecStatusChanged));

        /// <summary>
        /// One-based slot chosen in the Transfer step control. It feeds the Transfer button text
        /// and the Load enable binding through change notification, so it must be written through
        /// this setter and not the field.
        /// </summary>
        public byte TransferSelectFileNo
        {
            get { return m_transfer_select_file_no; }
            set
            {
                m_transfer_select_file_no = value;
                NotifyChanged("TransferSelectFileNo");
            }
        }
        /// <summary>
        /// Starts at slot 1 so the "- 1" indexing stays in range before the operator picks
        /// anything.
        /// </summary>
        private byte m_transfer_select_file_no = 1;

        /// <summary>
        /// One-based slot chosen in the Store/Recall step control. Store, Recall, Edit Name and
        /// the recall status callback index the camera arrays with this value minus one.
        /// </summary>
        public byte StoreRecallSelectFileNo
        {
            get { return m_store_recall_select_file_no; }
            set
            {
                m_store_recall_select_file_no = value;
                NotifyChanged("StoreRecallSelectFileNo");
            }
        }
        /// <summary>
        /// Same default as the transfer slot, so index 0 is used until a step change arrives.
        /// </summary>
        private byte m_store_recall_select_file_no = 1;

        /// <summary>
        /// The slot the last store was sent for, whose status the store callback examines.
        /// </summary>
        private byte m_store_file_no = 1;
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The bindings built in SetCameraNo with this control as Source rely on these
        /// notifications to re-run their converters.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
        #endregion

        #region Statusプロパティ
        /// <summary>
        /// Raised by FileLoadFromCamera; with no subscriber a Load press does nothing.
        /// </summary>
        public event LoadFromCameraDelegate LoadFromCameraEvent;
        /// <summary>
        /// Called from both Load handlers after the button takes focus.
        /// </summary>
        protected void FileLoadFromCamera()
        {
            if (LoadFromCameraEvent != null)
                LoadFromCameraEvent();
        }

        /// <summary>
        /// Raised by FileSaveToCamera; like load, nothing happens without a subscriber.
        /// </summary>
        public event SaveToCameraDelegate SaveToCameraEvent;
        protected void FileSaveToCamera()
        {
            if (SaveToCameraEvent != null)
                SaveToCameraEvent();
        }

        /// <summary>
        /// Public and never written inside this class. It selects the Load button style and is one
        /// input to the Load enable converter.
        /// </summary>
        public FtStat LoadFromCameraStatus
        {
            get { return m_statLoadFromCamera; }
            set
            {
                m_statLoadFromCamera = value;
                NotifyChanged("LoadFromCameraStatus");
            }
        }
        /// <summary>
        /// Stays READY until something outside the class assigns another state.
        /// </summary>
        private FtStat m_statLoadFromCamera = FtStat.FTSTAT_IDLE;

        /// <summary>
        /// Save counterpart of LoadFromCameraStatus; it drives the Save button style and its enable
        /// converter.
        /// </summary>
        public FtStat SaveToCameraStatus
        {
            get { return m_statSaveToCamera; }
            set
            {
                m_statSaveToCamera = value;
                NotifyChanged("SaveToCameraStatus");
            }
        }
        private FtStat m_statSaveToCamera = FtStat.FTSTAT_IDLE;

        /// <summary>
        /// Set true when the camera reports Error for the store/recall slot. It switches the Store
        /// button style, and the next Store press only clears it instead of storing.
        /// </summary>
        public bool StoreExecStatusFailure
        {
            get { return m_store_exec_status_failure; }
            set
            {
                m_store_exec_status_failure = value;
                NotifyChanged("StoreExecStatusFailure");
            }
        }
        private bool m_store_exec_status_failure = false;

        /// <summary>
        /// Recall counterpart, set by the recall status callback and cleared by the next Recall
        /// press.
        /// </summary>
        public bool RecallExecStatusFailure
        {
            get { return m_recall_exec_status_failure; }
            set
            {
                m_recall_exec_status_failure = value;
                NotifyChanged("RecallExecStatusFailure");
            }
        }
        private bool m_recall_exec_status_failure = false;
        #endregion

        /// <summary>
        /// Set when a store is confirmed with the edit-name result, so the store status callback
        /// sends the new name once the camera reports End.
        /// </summary>
        private bool StoreEditNameExec { get; set; }
        /// <summary>
        /// Name taken from the store dialog and sent by the store status callback after the store
        /// ends.
        /// </summary>
        private string StoreEditName { get; set; }

        #region コンストラクタ
        /// <summary>
        /// Only builds the layout. Initialize must run before any handler or camera change, because
        /// they use m_cna, m_msu and the timer.
        /// </summary>
        public MsuSrLiveMetadataPanelControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Iniファイルデータ
        /// <summary>
        /// Camera data and command sender; its CnaValueArray is indexed by camera number for every
        /// binding and command.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Binding source for the camera number, and cast to Window to own the rename dialog.
        /// </summary>
        private Object m_msu;
        /// <summary>
        /// Defers rebinding after a camera number change and carries the pending number in its Tag.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;
        #endregion

        #region パネル初期化
        /// <summary>
        /// パネル初期化
        /// </summary>
        /// <param name="cna">cnalibクラス</param>
        /// <param name="msu">メイン画面情報</param>
        public void Initialize(Cnalib cna, Object msu)
        {
            // Both fields are stored before the camera binding below is set, because that binding
            // can start the rebinding path, which reads them.
            m_cna = cna;
            m_msu = msu;

            // The timer must exist before the binding is set, because the change callback starts
            // it as soon as the bound value differs from -1.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // Several changes within 10 ms all overwrite the same Tag, so the tick applies only
            // the latest number.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // One-way binding from the main window's MsuCameraNo; every change arrives at
            // OnCameraNoChanged.
            Binding binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            //Enable無効
            stepTransferFileName.Enable = false;
            // All controls start disabled; the enable bindings created in SetCameraNo take over
            // once a camera number of 0 or more is applied.
            btnLoad.IsEnabled = false;
            btnSave.IsEnabled = false;

            //Enable無効
            stepStoreRecallFileName.Enable = false;
            // Hides the built-in label of both step controls; the section labels above them
            // already name each group.
            stepTransferFileName.LabelControl.Visibility = Visibility.Collapsed;
            stepStoreRecallFileName.LabelControl.Visibility = Visibility.Collapsed;
            //Store
            btnStore.IsEnabled = false;
            //Recall
            btnRecall.IsEnabled = false;
            //REcallCancel
            btnRecallCancel.IsEnabled = false;
            //EditName
            btnEditName.IsEnabled = false;
        }
        #endregion

        #region Cna取得
        /// <summary>
        /// Cna取得
        /// </summary>
        /// <returns>cnalibクラス</returns>
        public Cnalib GetCna()
        {
            // Returns the object passed to Initialize, or null before that call.
            return m_cna;
        }
        #endregion

        #region パネル名称取得
        /// <summary>
        /// パネル名称取得
        /// </summary>
        /// <returns>パネル名称</returns>
        public string GetPanelName()
        {
            // Also used as the title of the store/recall and rename dialogs.
            return "SR Live MetaFile";
        }
        #endregion

        #region パネルID取得
        /// <summary>
        /// パネルID取得
        /// </summary>
        /// <returns>パネルID</returns>
        public PanelId GetPanelId()
        {
            // Identifies this panel type to callers of the command panel interface.
            return PanelId.PI_SR_LIVE_METADATA_FILE;
        }
        #endregion

        #region カメラ番号取得
        /// <summary>
        /// Stays -1 until the first timer tick applies a camera. GetCameraNo reports this field,
        /// not the dependency property, so it trails a change by the timer interval.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// カメラ番号取得
        /// </summary>
        /// <returns>カメラ番号</returns>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }
        #endregion

        #region Dependency Property Change Event
        /// <summary>
        /// Only queues the new number in the timer's Tag and starts the timer; the rebinding itself
        /// waits for CameraChangeTimer_Tick.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuSrLiveMetadataPanelControl msuPanel = (MsuSrLiveMetadataPanelControl)obj;
            // Read through GetValue; here it equals the new value carried in args.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            msuPanel.m_cameraChangeTimer.Tag = cameraNo;
            msuPanel.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// Stops the timer so it fires once, then applies the last queued camera number.
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();
            int cameraNo = (int)timer.Tag;

            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Removes every camera-specific binding and, for a number of 0 or more, rebuilds them
        /// against that camera's value object. A negative number leaves the controls unbound.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            App currentApp = ((App)App.Current);

            // Set before any binding is built, because AddBindingCollection and
            // AddConverterFileTransBindingCollection read m_cameraNo to pick the source.
            m_cameraNo = cameraNo;

            #region 以下の各要素はすべてのカメラ分初期処理でバインドすると死ぬぐらい重くなる。
            // Clearing first leaves no binding to the previous camera's value object. The
            // IsDataBound checks let the first call pass through when nothing is bound yet.
            if (BindingOperations.IsDataBound(stepTransferFileName, MsuStepItemControl.StepDataArrayProperty)) BindingOperations.ClearBinding(stepTransferFileName, MsuStepItemControl.StepDataArrayProperty);
            if (BindingOperations.IsDataBound(stepTransferFileName, MsuStepItemControl.ButtonContentProperty)) BindingOperations.ClearBinding(stepTransferFileName, MsuStepItemControl.ButtonContentProperty);
            if (BindingOperations.IsDataBound(stepTransferFileName, MsuStepItemControl.EnableProperty)) BindingOperations.ClearBinding(stepTransferFileName, MsuStepItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(stepTransferFileName, MsuStepItemControl.MenuZoomScaleProperty)) BindingOperations.ClearBinding(stepTransferFileName, MsuStepItemControl.MenuZoomScaleProperty);

            if (BindingOperations.IsDataBound(btnLoad, Button.StyleProperty)) BindingOperations.ClearBinding(btnLoad, Button.StyleProperty);
            if (BindingOperations.IsDataBound(btnLoad, Button.IsEnabledProperty)) BindingOperations.ClearBinding(btnLoad, Button.IsEnabledProperty);
            if (BindingOperations.IsDataBound(btnSave, Button.StyleProperty)) BindingOperations.ClearBinding(btnSave, Button.StyleProperty);
            if (BindingOperations.IsDataBound(btnSave, Button.IsEnabledProperty)) BindingOperations.ClearBinding(btnSave, Button.IsEnabledProperty);
            if (BindingOperations.IsDataBound(tblkFileName, MsuTextBlockItemControl.TextDataProperty)) BindingOperations.ClearBinding(tblkFileName, MsuTextBlockItemControl.TextDataProperty);

            if (BindingOperations.IsDataBound(stepStoreRecallFileName, MsuStepItemControl.StepDataArrayProperty)) BindingOperations.ClearBinding(stepStoreRecallFileName, MsuStepItemControl.StepDataArrayProperty);
            if (BindingOperations.IsDataBound(stepStoreRecallFileName, MsuStepItemControl.ButtonContentProperty)) BindingOperations.ClearBinding(stepStoreRecallFileName, MsuStepItemControl.ButtonContentProperty);
            if (BindingOperations.IsDataBound(stepStoreRecallFileName, MsuStepItemControl.EnableProperty)) BindingOperations.ClearBinding(stepStoreRecallFileName, MsuStepItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(stepStoreRecallFileName, MsuStepItemControl.MenuZoomScaleProperty)) BindingOperations.ClearBinding(stepStoreRecallFileName, MsuStepItemControl.MenuZoomScaleProperty);

            if (BindingOperations.IsDataBound(btnStore, Button.IsEnabledProperty)) BindingOperations.ClearBinding(btnStore, Button.IsEnabledProperty);
            if (BindingOperations.IsDataBound(btnStore, Button.StyleProperty)) BindingOperations.ClearBinding(btnStore, Button.StyleProperty);
            // Clearing these two bindings on the control itself detaches the status callbacks from
            // the old camera before the new ones are attached.
            if (BindingOperations.IsDataBound(this, SrLiveMetadataFileStoreExecStatusProperty)) BindingOperations.ClearBinding(this, SrLiveMetadataFileStoreExecStatusProperty);
            if (BindingOperations.IsDataBound(btnRecall, Button.IsEnabledProperty)) BindingOperations.ClearBinding(btnRecall, Button.IsEnabledProperty);
            if (BindingOperations.IsDataBound(btnRecall, Button.StyleProperty)) BindingOperations.ClearBinding(btnRecall, Button.StyleProperty);
            if (BindingOperations.IsDataBound(this, SrLiveMetadataFileRecallExecStatusProperty)) BindingOperations.ClearBinding(this, SrLiveMetadataFileRecallExecStatusProperty);
            if (BindingOperations.IsDataBound(btnRecallCancel, Button.IsEnabledProperty)) BindingOperations.ClearBinding(btnRecallCancel, Button.IsEnabledProperty);
            if (BindingOperations.IsDataBound(btnEditName, Button.IsEnabledProperty)) BindingOperations.ClearBinding(btnEditName, Button.IsEnabledProperty);
            #endregion

            if (m_cameraNo >= 0)
            {
                MultiBinding stepDataArrayBinding = new MultiBinding();
                // CnaValueArray is indexed directly by m_cameraNo, so the number must lie within
                // that array.
                stepDataArrayBinding.Bindings.Add(new Binding("SrLiveMetadataFileCount") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                stepDataArrayBinding.Bindings.Add(new Binding("SrLiveMetadataFileName") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                stepDataArrayBinding.Bindings.Add(new Binding("SrLiveMetadataFileStatus") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                // Count, names and status feed one converter whose result becomes the step list;
                // the same MultiBinding object serves both step controls.
                stepDataArrayBinding.Converter = new ConverterfileNameToStepDataArrayMultiValueConverter();
                stepDataArrayBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(stepTransferFileName, MsuStepItemControl.StepDataArrayProperty, stepDataArrayBinding);
                BindingOperations.SetBinding(stepStoreRecallFileName, MsuStepItemControl.StepDataArrayProperty, stepDataArrayBinding);

                // The Transfer button text comes from the file names, the transfer slot and the
                // file status, so it updates when the operator steps or the camera reports new
                // data.
                MultiBinding buttonContentBinding = new MultiBinding();
                buttonContentBinding.Bindings.Add(new Binding("SrLiveMetadataFileName") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                buttonContentBinding.Bindings.Add(new Binding("TransferSelectFileNo") { Source = this, Mode = BindingMode.OneWay });
                buttonContentBinding.Bindings.Add(new Binding("SrLiveMetadataFileStatus") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                buttonContentBinding.Converter = new ConverterfileNameAndNumberMultiValueConverter();
                buttonContentBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(stepTransferFileName, MsuStepItemControl.ButtonContentProperty, buttonContentBinding);

                // Same converter as the transfer text, but keyed to the store/recall slot.
                MultiBinding buttonContentBinding2 = new MultiBinding();
                buttonContentBinding2.Bindings.Add(new Binding("SrLiveMetadataFileName") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                buttonContentBinding2.Bindings.Add(new Binding("StoreRecallSelectFileNo") { Source = this, Mode = BindingMode.OneWay });
                buttonContentBinding2.Bindings.Add(new Binding("SrLiveMetadataFileStatus") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                buttonContentBinding2.Converter = new ConverterfileNameAndNumberMultiValueConverter();
                buttonContentBinding2.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(stepStoreRecallFileName, MsuStepItemControl.ButtonContentProperty, buttonContentBinding2);

                // The shared camera-state bindings plus the file names go to
                // EnableMultiValueConverter with parameter 16; both step controls share the
                // result.
                MultiBinding stepEnableBinding = new MultiBinding();
                AddBindingCollection(stepEnableBinding.Bindings, "SrLiveMetadataFileName");
                stepEnableBinding.Converter = new EnableMultiValueConverter();
                stepEnableBinding.Mode = BindingMode.OneWay;
                stepEnableBinding.ConverterParameter = (byte)16;
                BindingOperations.SetBinding(stepTransferFileName, MsuStepItemControl.EnableProperty, stepEnableBinding);
                BindingOperations.SetBinding(stepStoreRecallFileName, MsuStepItemControl.EnableProperty, stepEnableBinding);

                // Menu zoom follows the cnalib ZoomScale property rather than a per-camera value.
                Binding stepZoomScaleBinding = new Binding("ZoomScale");
                stepZoomScaleBinding.Source = m_cna;
                stepZoomScaleBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(stepTransferFileName, MsuStepItemControl.MenuZoomScaleProperty, stepZoomScaleBinding);
                BindingOperations.SetBinding(stepStoreRecallFileName, MsuStepItemControl.MenuZoomScaleProperty, stepZoomScaleBinding);

                Binding loadFromCameraStyleBinding = new Binding("LoadFromCameraStatus");
                loadFromCameraStyleBinding.Source = this;
                loadFromCameraStyleBinding.Mode = BindingMode.OneWay;
                loadFromCameraStyleBinding.Converter = new FtStatToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnLoad, Button.StyleProperty, loadFromCameraStyleBinding);

                // Converter inputs in order: Connect, LoadFromCameraStatus, file count, file
                // status and the transfer slot. If the helper's guard fails, only the last two
                // reach the converter.
                MultiBinding loadFromCameraEnableBinding = new MultiBinding();
                AddConverterFileTransBindingCollection(loadFromCameraEnableBinding.Bindings, "LoadFromCameraStatus");
                loadFromCameraEnableBinding.Bindings.Add(new Binding("SrLiveMetadataFileStatus") { Source = currentApp.Cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                loadFromCameraEnableBinding.Bindings.Add(new Binding("TransferSelectFileNo") { Source = this, Mode = BindingMode.OneWay });
                loadFromCameraEnableBinding.Converter = new ConverterFileLoadTransMultiValueConverter();
                loadFromCameraEnableBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnLoad, Button.IsEnabledProperty, loadFromCameraEnableBinding);

                Binding saveToCameraStyleBinding = new Binding("SaveToCameraStatus");
                saveToCameraStyleBinding.Source = this;
                saveToCameraStyleBinding.Mode = BindingMode.OneWay;
                saveToCameraStyleBinding.Converter = new FtStatToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnSave, Button.StyleProperty, saveToCameraStyleBinding);

                // Save is enabled only from the helper's Connect, SaveToCameraStatus and file
                // count, with no per-slot input.
                MultiBinding saveToCameraEnableBinding = new MultiBinding();
                AddConverterFileTransBindingCollection(saveToCameraEnableBinding.Bindings, "SaveToCameraStatus");
                saveToCameraEnableBinding.Converter = new ConverterFileSaveTransMultiValueConverter();
                saveToCameraEnableBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnSave, Button.IsEnabledProperty, saveToCameraEnableBinding);

                // Shows the name of the file the camera reports as recalled, from the recalled
                // number and the name list.
                MultiBinding tblkFileNameBinding = new MultiBinding();
                tblkFileNameBinding.Bindings.Add(new Binding("SrLiveMetadataFileRecalledNo") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                tblkFileNameBinding.Bindings.Add(new Binding("SrLiveMetadataFileName") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                tblkFileNameBinding.Converter = new ConverterfileNameMultiValueConverter();
                tblkFileNameBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(tblkFileName, MsuTextBlockItemControl.TextDataProperty, tblkFileNameBinding);

                // Store needs only the camera-state bindings plus the file count, so it does not
                // depend on the selected slot.
                MultiBinding storeEnableBinding = new MultiBinding();
                AddBindingCollection(storeEnableBinding.Bindings, "SrLiveMetadataFileCount");
                storeEnableBinding.Converter = new EnableMultiValueConverter();
                storeEnableBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnStore, Button.IsEnabledProperty, storeEnableBinding);

                // The Store button style follows StoreExecStatusFailure through the style
                // converter.
                Binding storeStyleBinding = new Binding("StoreExecStatusFailure");
                storeStyleBinding.Source = this;
                storeStyleBinding.Mode = BindingMode.OneWay;
                storeStyleBinding.Converter = new BoolToBlueRedCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnStore, Button.StyleProperty, storeStyleBinding);

                // Routes the camera's store status into the dependency property, so its change
                // callback runs on every update.
                Binding sstoreExecStatusBinding = new Binding("SrLiveMetadataFileStoreExecStatus");
                sstoreExecStatusBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                sstoreExecStatusBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, SrLiveMetadataFileStoreExecStatusProperty, sstoreExecStatusBinding);

                // Recall and Edit Name share one enable binding: camera state, file count, file
                // status and the store/recall slot.
                MultiBinding recallEnableBinding = new MultiBinding();
                AddBindingCollection(recallEnableBinding.Bindings, "SrLiveMetadataFileCount");
                recallEnableBinding.Bindings.Add(new Binding("SrLiveMetadataFileStatus") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                recallEnableBinding.Bindings.Add(new Binding("StoreRecallSelectFileNo") { Source = this, Mode = BindingMode.OneWay });
                recallEnableBinding.Converter = new ConverterFileExitEnableMultiValueConverter();
                recallEnableBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnRecall, Button.IsEnabledProperty, recallEnableBinding);
                BindingOperations.SetBinding(btnEditName, Button.IsEnabledProperty, recallEnableBinding);

                // The Recall button style follows RecallExecStatusFailure, the same way Store
                // does.
                Binding recallStyleBinding = new Binding("RecallExecStatusFailure");
                recallStyleBinding.Source = this;
                recallStyleBinding.Mode = BindingMode.OneWay;
                recallStyleBinding.Converter = new BoolToBlueRedCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnRecall, Button.StyleProperty, recallStyleBinding);

                // Routes the camera's recall status into its dependency property for the recall
                // callback.
                Binding srecallExecStatusBinding = new Binding("SrLiveMetadataFileRecallExecStatus");
                srecallExecStatusBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                srecallExecStatusBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, SrLiveMetadataFileRecallExecStatusProperty, srecallExecStatusBinding);

                // Recall Cancel depends on camera state, file count and the recalled file number,
                // not on the selected slot.
                MultiBinding recallCancelEnableBinding = new MultiBinding();
                AddBindingCollection(recallCancelEnableBinding.Bindings, "SrLiveMetadataFileCount");
                recallCancelEnableBinding.Bindings.Add(new Binding("SrLiveMetadataFileRecalledNo") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                recallCancelEnableBinding.Converter = new ConverterFileRecallCancelEnableMultiValueConverter();
                recallCancelEnableBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnRecallCancel, Button.IsEnabledProperty, recallCancelEnableBinding);
            }
        }

        /// <summary>
        /// Appends Connect, the optional named property of this control, and the file count, in
        /// that order. Nothing is added when the application's Cna or m_msu is null, or when no
        /// camera is set.
        /// </summary>
        private void AddConverterFileTransBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string status)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.Cna != null && m_msu != null && m_cameraNo >= 0)
            {
                bindings.Add(new Binding("Connect") { Source = currentApp.Cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });

                if (!string.IsNullOrEmpty(status))
                {
                    bindings.Add(new Binding(status) { Source = this, Mode = BindingMode.OneWay });
                }
                bindings.Add(new Binding("SrLiveMetadataFileCount") { Source = currentApp.Cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
            }
        }

        /// <summary>
        /// Appends the five camera-state values shared by several enable bindings, then the named
        /// camera property when one is given; nothing is added for a negative camera number.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("ReserveIrisMbActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                if (!string.IsNullOrEmpty(propertyName))
                    bindings.Add(new Binding(propertyName) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
            }
        }
        #endregion

        #region Step Event
        /// <summary>
        /// Records the slot the operator stepped to; the setter's notification refreshes the
        /// Transfer button text and the Load enable binding.
        /// </summary>
        private void stepTransferFileName_ChangeStep(MsuStepItemControl sender, byte value)
        {
            App currentApp = ((App)App.Current);

            TransferSelectFileNo = value;
        }

        /// <summary>
        /// Records the store/recall slot; the notification refreshes its button text and the Recall
        /// and Edit Name enable binding.
        /// </summary>
        private void stepStoreRecallFileName_ChangeStep(MsuStepItemControl sender, byte value)
        {
            App currentApp = ((App)App.Current);

            StoreRecallSelectFileNo = value;
        }

        /// <summary>
        /// Builds a bit mask for one one-based slot. Bits 3 are always set, 16 is added when the
        /// recalled number is valid and equals the slot, and 4 when the slot's status is invalid or
        /// false. Slot 2 recalled with status true gives 3|16 = 19; slot 5 not recalled with no
        /// status gives 3|4 = 7.
        /// </summary>
        private byte stepTransferFileName_CheckItem(MsuStepItemControl sender, byte value)
        {
            byte result = 0;

            result |= 3;
            if (
               m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileRecalledNo.m_valid &&
               m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileRecalledNo.m_value == value
               )
            {
                result |= 16;
            }

            // The value is one-based, so its status entry sits at value - 1.
            if (!m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileStatus[value - 1].m_valid ||
                !m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileStatus[value - 1].m_value)
            {
                result |= 4;
            }
            return result;
        }

        /// <summary>
        /// Both step controls share the same marking rule.
        /// </summary>
        private byte stepStoreRecallFileName_CheckItem(MsuStepItemControl sender, byte value)
        {
            return stepTransferFileName_CheckItem(sender, value);
        }
        #endregion

        #region DependencyProperty Change Method
        /// <summary>
        /// Looks only at the array entry for the store/recall slot. End sends the pending rename if
        /// one was requested, Error raises the failure flag, and any other state is ignored.
        /// </summary>
        private static void OnSrLiveMetadataFileStoreExecStatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuSrLiveMetadataPanelControl msuMetadataPanelControl = (MsuSrLiveMetadataPanelControl)obj;
            CnaByteArrayValue srLiveMetadataFileStoreExecStatus = (CnaByteArrayValue)obj.GetValue(SrLiveMetadataFileStoreExecStatusProperty);
            // Invalid arrays are ignored, including the one StoreRecall marks invalid when it
            // clears a failure.
            if (srLiveMetadataFileStoreExecStatus.m_valid)
            {
                // The entry is picked by the slot last stored, minus one.
                switch ((FileStoreRecallExecStatus)srLiveMetadataFileStoreExecStatus.m_value[msuMetadataPanelControl.m_store_file_no - 1])
                {
                    case FileStoreRecallExecStatus.SUCCESS:
                        // Only stores confirmed with the edit-name result carry a name to send.
                        if (msuMetadataPanelControl.StoreEditNameExec)
                        {
                            // Sends with first argument false, as EditName does, using the slot
                            // and the name saved at the store press.
                            msuMetadataPanelControl.m_cna.SendSrLiveMetadataFileNameCom(false, msuMetadataPanelControl.m_store_file_no, msuMetadataPanelControl.StoreEditName, null);
                        }
                        break;

                    case FileStoreRecallExecStatus.FAILURE:
                        // Stays set until the next Store press clears it.
                        msuMetadataPanelControl.StoreExecStatusFailure = true;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Only Error in the selected slot's entry matters; it sets RecallExecStatusFailure, which
        /// the next Recall press clears.
        /// </summary>
        private static void OnSrLiveMetadataFileRecallExecStatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuSrLiveMetadataPanelControl msuMetadataPanelControl = (MsuSrLiveMetadataPanelControl)obj;
            CnaByteArrayValue srLiveMetadataFileRecallExecStatus = (CnaByteArrayValue)obj.GetValue(SrLiveMetadataFileRecallExecStatusProperty);
            if (srLiveMetadataFileRecallExecStatus.m_valid)
            {
                if (srLiveMetadataFileRecallExecStatus.m_value[msuMetadataPanelControl.StoreRecallSelectFileNo - 1] ==
                    (byte)FileStoreRecallExecStatus.FAILURE)
                {
                    msuMetadataPanelControl.RecallExecStatusFailure = true;
                }
            }
        }
        #endregion

        #region UI Event
        /// <summary>
        /// Each button has a Click and a PreviewMouseLeftButtonDown handler. Only the one matching
        /// the application's ButtonTrigger acts, so each press runs its action once.
        /// </summary>
        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.ButtonTrigger == App.ButtonExecType.Click)
            {
                btnLoad.Focus();
                FileLoadFromCamera();
            }
        }

        /// <summary>
        /// Counterpart that acts on the mouse press instead of the click.
        /// </summary>
        private void btnLoad_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.ButtonTrigger == App.ButtonExecType.Down)
            {
                btnLoad.Focus();
                FileLoadFromCamera();
            }
        }

        /// <summary>
        /// Save follows the same trigger rule as Load and raises SaveToCameraEvent.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.ButtonTrigger == App.ButtonExecType.Click)
            {
                btnSave.Focus();
                FileSaveToCamera();
            }
        }

        private void btnSave_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.ButtonTrigger == App.ButtonExecType.Down)
            {
                btnSave.Focus();
                FileSaveToCamera();
            }
        }

        /// <summary>
        /// Store, Recall and Recall Cancel all route to StoreRecall with their type, under the same
        /// trigger rule.
        /// </summary>
        private void btnStore_Click(object sender, RoutedEventArgs e)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.ButtonTrigger == App.ButtonExecType.Click)
            {
                StoreRecall(StoreRecallType.Store);
            }
        }

        private void btnStore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.ButtonTrigger == App.ButtonExecType.Down)
            {
                StoreRecall(StoreRecallType.Store);
            }
        }

        private void btnRecall_Click(object sender, RoutedEventArgs e)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.ButtonTrigger == App.ButtonExecType.Click)
            {
                StoreRecall(StoreRecallType.Recall);
            }
        }

        private void btnRecall_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.ButtonTrigger == App.ButtonExecType.Down)
            {
                StoreRecall(StoreRecallType.Recall);
            }
        }

        private void btnRecallCancel_Click(object sender, RoutedEventArgs e)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.ButtonTrigger == App.ButtonExecType.Click)
            {
                StoreRecall(StoreRecallType.RecallCancel);
            }
        }

        private void btnRecallCancel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.ButtonTrigger == App.ButtonExecType.Down)
            {
                StoreRecall(StoreRecallType.RecallCancel);
            }
        }
        #endregion

        #region StoreRecall
        /// <summary>
        /// Confirms and sends a store, recall or recall cancel. A pending failure flag makes the
        /// press only acknowledge the error. Otherwise it picks the slot, shows the confirmation
        /// dialog filled with that slot's name, and on any result but Cancel sends the command if
        /// the button is still enabled.
        /// </summary>
        private void StoreRecall(StoreRecallType type)
        {
            App currentApp = ((App)App.Current);

            byte selectedFileNo;

            switch (type)
            {
                case StoreRecallType.Store:
                case StoreRecallType.Recall:
                    if (type == StoreRecallType.Store)
                    {
                        // After a failed store, this press clears the flag and marks the status
                        // array invalid, then returns without a dialog, so storing takes another
                        // press.
                        if (StoreExecStatusFailure)
                        {
                            StoreExecStatusFailure = false;
                            // The result of Valid(false) is written back to the camera value;
                            // being invalid, it is ignored by the status callback until new status
                            // arrives.
                            m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileStoreExecStatus = m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileStoreExecStatus.Valid(false);
                            return;
                        }
                    }
                    else
                    {
                        // Recall follows the same acknowledge-only rule after a reported Error.
                        if (RecallExecStatusFailure)
                        {
                            RecallExecStatusFailure = false;
                            m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileRecallExecStatus = m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileRecallExecStatus.Valid(false);
                            return;
                        }
                    }
                    selectedFileNo = StoreRecallSelectFileNo;
                    break;

                // Cancel targets the file the camera reports as recalled; with no valid recalled
                // number the press does nothing.
                case StoreRecallType.RecallCancel:
                    if (!m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileRecalledNo.m_valid) return;
                    selectedFileNo = m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileRecalledNo.m_value;
                    break;

                default:
                    return;
            }

            // The dialog starts with the slot's name only when the name and status are both valid
            // and the status is true; otherwise it starts empty.
            string lensName = string.Empty;

            if (m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileName[selectedFileNo - 1].m_valid &&
                m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileStatus[selectedFileNo - 1].m_valid &&
                m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileStatus[selectedFileNo - 1].m_value)
            {
                lensName = m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileName[selectedFileNo - 1].m_value;
            }

            // Length limit handed to the dialog; it stays 0 when the camera has not reported it.
            int nameLen = 0;

            if (m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileNameLen.m_valid)
            {
                nameLen = m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileNameLen.m_value;
            }
            // lensName is passed by ref, so afterwards it holds the operator's text; that text is
            // used only when the result is OkEditName.
            MessageBoxFileStoreRecallWindow.Result result =
                MessageBoxFileStoreRecallWindow.Show(GetPanelName(),
                                                     selectedFileNo,
                                                    ref lensName,
                                                    (type == StoreRecallType.Store) ? MessageBoxFileStoreRecallWindow.StoreRecallType.Store :
                                                        ((type == StoreRecallType.Recall) ? MessageBoxFileStoreRecallWindow.StoreRecallType.Recall :
                                                            MessageBoxFileStoreRecallWindow.StoreRecallType.RecallCancel),
                                                     nameLen,
                                                     btnEditName.Content);
            // Every result except Cancel proceeds, including OkEditName.
            if (result != MessageBoxFileStoreRecallWindow.Result.Cancel)
            {
                switch (type)
                {
                    case StoreRecallType.Store:
                        // Checks the bound enable state again, since camera state can change while
                        // the modal dialog is open.
                        if (btnStore.IsEnabled)
                        {
                            // Sends the store for selectedFileNo, with AllOn as the first
                            // argument.
                            m_cna.SendSrLiveMetadataFileStoreCom(m_cna.AllOn, selectedFileNo);
                            m_store_file_no = selectedFileNo;
                            if (result == MessageBoxFileStoreRecallWindow.Result.OkEditName)
                            {
                                StoreEditNameExec = true;
                                StoreEditName = lensName;
                            }
                            else
                            {
                                // Clearing the flag keeps a rename from an earlier store from
                                // being sent after this one ends.
                                StoreEditNameExec = false;
                            }
                            // 処理の進捗度合いを表示するため、BindingでのUIの状態変更だけだと
                            // 高速に進捗度合いが変わってしまい、UIの状態を更新する前に更新が
                            // かかってしまい、処理に区切りがついたようにみえてしまう。
                            // そのため、ここで状態を更新し表示している
                            CnaByteArrayValue value = m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileStoreExecStatus;
                            // The shared array is written in place and then reassigned, with
                            // m_valid forced true. Start takes the store callback's default
                            // branch, so only the display reacts.
                            value.m_value[selectedFileNo - 1] = (byte)FileStoreRecallExecStatus.EXEC;
                            value.m_valid = true;
                            m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileStoreExecStatus = value;
                        }
                        break;

                    case StoreRecallType.Recall:
                        if (btnRecall.IsEnabled)
                        {
                            m_cna.SendSrLiveMetadataFileRecallCom(m_cna.AllOn, selectedFileNo);
                            // 処理の進捗度合いを表示するため、BindingでのUIの状態変更だけだと
                            // 高速に進捗度合いが変わってしまい、UIの状態を更新する前に更新が
                            // かかってしまい、処理に区切りがついたようにみえてしまう。
                            // そのため、ここで状態を更新し表示している
                            CnaByteArrayValue value = m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileRecallExecStatus;
                            // Same local progress update for recall; the recall callback reacts
                            // only to Error, so Start triggers nothing there.
                            value.m_value[selectedFileNo - 1] = (byte)FileStoreRecallExecStatus.EXEC;
                            value.m_valid = true;
                            m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileRecallExecStatus = value;
                        }
                        break;

                    case StoreRecallType.RecallCancel:
                        if (btnRecallCancel.IsEnabled)
                        {
                            // The cancel command carries no file number; selectedFileNo served
                            // only the dialog.
                            m_cna.SendSrLiveMetadataFileRecallCancelCom(m_cna.AllOn);
                        }
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion

        #region EditName
        /// <summary>
        /// Edit Name uses the same trigger rule as the other buttons.
        /// </summary>
        private void btnEditName_Click(object sender, RoutedEventArgs e)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.ButtonTrigger == App.ButtonExecType.Click)
            {
                EditName();
            }
        }

        private void btnEditName_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App currentApp = ((App)App.Current);

            if (currentApp.ButtonTrigger == App.ButtonExecType.Down)
            {
                EditName();
            }
        }

        /// <summary>
        /// Opens a modal rename dialog, owned by the main window, for the store/recall slot. The
        /// new name is sent only when the dialog returns true and the button is still enabled.
        /// </summary>
        private void EditName()
        {
            App currentApp = ((App)App.Current);

            // The current name of the one-based store/recall slot fills the dialog.
            string name = m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileName[StoreRecallSelectFileNo - 1].m_value;
            LensFileChangeNameWindow changeNameWindow = new LensFileChangeNameWindow();
            // The cast throws InvalidCastException if the object passed to Initialize is not a
            // Window.
            changeNameWindow.Owner = (Window)m_msu;
            changeNameWindow.ShowInTaskbar = false;
            changeNameWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            changeNameWindow.LensName = name;
            changeNameWindow.Title = GetPanelName();
            // Without a valid length, the dialog keeps its own NameLen.
            if (m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileNameLen.m_valid)
            {
                changeNameWindow.NameLen = m_cna.CnaValueArray[m_cameraNo].SrLiveMetadataFileNameLen.m_value;
            }
            // ShowDialog returns bool?, so only true counts; closing the window is treated like
            // cancelling.
            if (changeNameWindow.ShowDialog() == true)
            {
                name = changeNameWindow.LensName;
                if (btnEditName.IsEnabled)
                {
                    m_cna.SendSrLiveMetadataFileNameCom(false, StoreRecallSelectFileNo, name, null);
                }
            }
        }
        #endregion

        #region Scanning
        /// <summary>
        /// Packs requests for values of the current camera that are not yet valid: the file count,
        /// the name length, then each slot's status and name. Commands build up in com. When a Send
        /// call returns false while com[0] is above 0, the buffer goes to coms and the same Send is
        /// retried on a new one. The camera comes from the application's Cna, not from m_cameraNo.
        /// </summary>
        public void CreateScanCommand(List<byte[]> coms, ref byte[] com)
        {
            App currentApp = ((App)App.Current);

            int cameraNo = currentApp.Cna.CameraNo.m_value;
            if (!currentApp.Cna.CnaValueArray[cameraNo].SrLiveMetadataFileCount.m_valid)
            {
                // The loop ends when Send succeeds, or when it fails on a buffer whose first byte
                // is 0, which stops retries on a fresh buffer.
                while (!currentApp.Cna.SendSrLiveMetadataFileNoCom(AddressModifier.NONE, com) && com[0] > 0)
                {
                    AddComsAndNewCom(coms, ref com);
                }
            }

            if (!currentApp.Cna.CnaValueArray[cameraNo].SrLiveMetadataFileNameLen.m_valid)
            {
                // Requests the name length, with 0 as the second argument.
                while (!currentApp.Cna.SendSrLiveMetadataFileNameLenReqCom(AddressModifier.NONE, 0, com) && com[0] > 0)
                {
                    AddComsAndNewCom(coms, ref com);
                }
            }

            // One pass per status entry; index i maps to one-based file number i + 1 in both the
            // status and name requests.
            for (int i = 0; i < currentApp.Cna.CnaValueArray[cameraNo].SrLiveMetadataFileStatus.Count(); i++)
            {
                byte fileNo = (byte)(i + 1);

                if (!currentApp.Cna.CnaValueArray[cameraNo].SrLiveMetadataFileStatus[i].m_valid)
                {
                    while (!currentApp.Cna.SendSrLiveMetadataFileRequestCom(AddressModifier.NONE, fileNo, com) && com[0] > 0)
                    {
                        AddComsAndNewCom(coms, ref com);
                    }
                }

                if (!currentApp.Cna.CnaValueArray[cameraNo].SrLiveMetadataFileName[i].m_valid)
                {
                    while (!currentApp.Cna.SendSrLiveMetadataFileNameReqCom(AddressModifier.NONE, fileNo, com) && com[0] > 0)
                    {
                        AddComsAndNewCom(coms, ref com);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Moves the current buffer into coms and gives the caller a new 61-byte buffer whose first
        /// byte is 0, so a Send failure on it ends the caller's loop.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            // coms keeps the old array by reference; replacing com keeps later writes from
            // touching it.
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
