/*
 * Runs the panel that moves the converter all-settings file between one camera and the PC, edits a
 * local copy, and stores, recalls, cancels recall of and renames numbered files held on the
 * camera. Initialize receives the shared Cnalib and a host object whose MsuCameraNo property is
 * bound into this control. Each camera change is deferred through a short DispatcherTimer, and
 * SetCameraNo then rebuilds every binding against that camera's CnaValueArray entry, so list
 * contents, button text, enabling and styles follow the camera's values through converters. Button
 * handlers either raise events for the host or send Cnalib commands after a confirmation dialog.
 * Store results come back as changes to the bound ConverterFileStoreStatus property, and
 * CreateScanCommand queues requests for converter file values not yet marked valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Converters;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.CommandPanelIF;
using System.Windows.Threading;
using Telririx.Common.MsuResources;
using Telririx.CommonControls;
using Telririx.Controls.MsuStepItem;
using Telririx.Controls.MsuItem;
using System.Diagnostics;

namespace Telririx.Controls.MsuControls
{
    /// <summary>
    /// MsuConverterAllSettingsPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuConverterAllSettingsPanelControl : UserControl, ICommandPanel, System.ComponentModel.INotifyPropertyChanged
    {
        #region INotifyPropertyChanged の実装

        /// <summary>
        /// Several bindings built in SetCameraNo use this control as their source (the two
        /// selection numbers, the two FtStat statuses and StoreStatusFailure), so they depend on
        /// this event to re-run their converters.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event on every set, even when the value is unchanged, so bound converters
        /// re-evaluate each time a setter runs.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
        }
        #endregion

        #region ファイル転送のプロパティ
        /// <summary>
        /// The selected transfer file number is 1-based: the code turns it into an array index by
        /// subtracting 1, so it must stay at 1 or above.
        /// </summary>
        private byte m_transfer_select_file_no = 1;
        /// <summary>
        /// Set by stepTransferFileName_ChangeStep and read by the transfer button-text binding and
        /// the load-enable binding, so a change here updates both.
        /// </summary>
        public byte TransferSelectFileNo
        {
            get
            {
                return this.m_transfer_select_file_no;
            }
            set
            {
                this.m_transfer_select_file_no = value;
                NotifyChanged("TransferSelectFileNo");
            }
        }

        #region ファイル操作のイベント

        #region カメラからロードする
        /// <summary>
        /// The panel does no transfer itself. The host subscribes to this event, which carries no
        /// arguments, and the current choice stays readable through TransferSelectFileNo.
        /// </summary>
        public delegate void LoadFromCameraDelegate();
        public event LoadFromCameraDelegate LoadFromCameraEvent;

        /// <summary>
        /// Raises the event only when there is a subscriber; with none, a load press does nothing.
        /// </summary>
        protected void FileLoadFromCamera()
        {
            if (LoadFromCameraEvent != null)
            {
                LoadFromCameraEvent();
            }
        }
        #endregion

        #region カメラにセーブする
        public delegate void SaveToCameraDelegate();
        public event SaveToCameraDelegate SaveToCameraEvent;

        /// <summary>
        /// Mirrors FileLoadFromCamera for the save direction; with no subscriber the press has no
        /// effect.
        /// </summary>
        protected void FileSaveToCamera()
        {
            if (SaveToCameraEvent != null)
            {
                SaveToCameraEvent();
            }
        }
        #endregion

        #region ローカルの変換アダプタファイルを開く

        public delegate void OpenLocalFileDelegate();
        public event OpenLocalFileDelegate OpenLocalFileEvent;

        /// <summary>
        /// The checks after the raise run only once every handler has returned. A file name the
        /// handlers stored in EditConverterFileName is therefore already visible, and when that
        /// name is not valid the text box and buttons keep their current state.
        /// </summary>
        protected void OpenLocalFile()
        {
            if (OpenLocalFileEvent != null)
            {
                OpenLocalFileEvent();

                if (m_cna.CnaValueArray[m_cameraNo].EditConverterFileName.m_valid)
                {
                    this.tbFileName.IsEnabled = true;
                    this.tbFileName.Text = m_cna.CnaValueArray[m_cameraNo].EditConverterFileName.m_value;
                    // Resetting the border to brushBlack marks the shown name as unedited.
                    // FileNameEnterInput switches it to brushSceneComp once the user changes the
                    // name.
                    this.tbFileName.BorderBrush = (Brush)Application.Current.FindResource("brushBlack");
                    this.btnLocalSaveFile.IsEnabled = true;
                    this.btnLocalSaveAs.IsEnabled = true;
                    this.btnLocalClose.IsEnabled = true;
                }
            }
        }
        #endregion

        #region ローカルの変換アダプタファイルを上書き保存する
        public delegate void SaveLocalFileDelegate();
        public event SaveLocalFileDelegate SaveLocalFileEvent;

        /// <summary>
        /// Only raises the event; the local-file controls are not changed here, because the file
        /// stays open after a save.
        /// </summary>
        protected void SaveLocalFile()
        {
            if (SaveLocalFileEvent != null)
            {
                SaveLocalFileEvent();
            }
        }
        #endregion

        #region ローカルの変換アダプタファイルを名前を付けて保存する
        public delegate void SaveAsLocalFileDelegate();
        public event SaveAsLocalFileDelegate SaveAsLocalFileEvent;

        /// <summary>
        /// Like SaveLocalFile, only forwards to subscribers and leaves the text box and buttons as
        /// they are.
        /// </summary>
        protected void SaveAsLocalFile()
        {
            if (SaveAsLocalFileEvent != null)
            {
                SaveAsLocalFileEvent();
            }
        }
        #endregion

        #region ローカルの変換アダプタファイルで編集中のファイルを閉じる
        public delegate void CloseLocalFileDelegate();
        public event CloseLocalFileDelegate CloseLocalFileEvent;

        /// <summary>
        /// Like OpenLocalFile, this acts after the handlers return. It clears and disables the name
        /// box and the save, save-as and close buttons only when EditConverterFileName has become
        /// invalid, so a close the handlers did not complete leaves the UI showing the open file.
        /// </summary>
        protected void CloseLocalFile()
        {
            if (CloseLocalFileEvent != null)
            {
                CloseLocalFileEvent();

                if (m_cna.CnaValueArray[m_cameraNo].EditConverterFileName.m_valid == false)
                {
                    this.tbFileName.Text = string.Empty;
                    this.tbFileName.IsEnabled = false;
                    this.tbFileName.BorderBrush = (Brush)Application.Current.FindResource("brushBlack");
                    this.btnLocalSaveFile.IsEnabled = false;
                    this.btnLocalSaveAs.IsEnabled = false;
                    this.btnLocalClose.IsEnabled = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Holds the load transfer state. It is written from outside through LoadFromCameraStatus
        /// and drives both btnLoad's style and its enable converter.
        /// </summary>
        private FtStat m_statLoadFromCamera;
        public FtStat LoadFromCameraStatus
        {
            get
            {
                return this.m_statLoadFromCamera;
            }
            set
            {
                this.m_statLoadFromCamera = value;
                NotifyChanged("LoadFromCameraStatus");
            }
        }

        /// <summary>
        /// Save-side counterpart that drives btnSave's style and enable converter.
        /// </summary>
        private FtStat m_statSaveToCamera;
        public FtStat SaveToCameraStatus
        {
            get
            {
                return this.m_statSaveToCamera;
            }
            set
            {
                this.m_statSaveToCamera = value;
                NotifyChanged("SaveToCameraStatus");
            }
        }

        #endregion

        /// <summary>
        /// The button handlers query these static routed commands before acting, and the CanExecute
        /// handlers later in this class always answer true when they are reached.
        /// </summary>
        public static RoutedCommand OpenConverterFileCommand = new RoutedCommand();
        public static RoutedCommand SaveConverterFileCommand = new RoutedCommand();
        public static RoutedCommand SaveAsConverterFileCommand = new RoutedCommand();
        public static RoutedCommand CloseConverterFileCommand = new RoutedCommand();


        /// <summary>
        /// Set true when the stored file's store reports failure, which switches btnStore to its
        /// failure style. The next store press only clears this flag and the status and stores
        /// nothing.
        /// </summary>
        private bool m_store_status_failure = false;
        public bool StoreStatusFailure
        {
            get
            {
                return this.m_store_status_failure;
            }
            set
            {
                this.m_store_status_failure = value;
                NotifyChanged("StoreStatusFailure");
            }
        }

        #endregion

        #region ファイルストア・リコールのプロパティ

        /// <summary>
        /// Selection for the store and recall list, kept apart from the transfer selection and
        /// 1-based in the same way. It feeds the store and recall button text, the recall and edit
        /// enable binding, and the rename dialog.
        /// </summary>
        private byte m_store_recall_select_file_no = 1;
        public byte StoreRecallSelectFileNo
        {
            get
            {
                return this.m_store_recall_select_file_no;
            }
            set
            {
                this.m_store_recall_select_file_no = value;
                NotifyChanged("StoreRecallSelectFileNo");
            }
        }

        /// <summary>
        /// Pending-rename flag set by StoreRecall when the store dialog returns OkEditName, and
        /// read when the stored file's store status reaches finish.
        /// </summary>
        private bool StoreEditCommentExec { get; set; }

        /// <summary>
        /// The name typed in the store dialog, held until the store finishes and then sent for the
        /// stored file number.
        /// </summary>
        private string StoreEditComment { get; set; }

        /// <summary>
        /// The file number the last store was sent for, whose status the store callback examines.
        /// </summary>
        private byte m_store_file_no = 1;
        #endregion

        #region 内部変数
        /// <summary>
        /// Stays -1 until the first timer tick applies a camera. Every CnaValueArray index in the
        /// handlers assumes the value is 0 or above.
        /// </summary>
        private int m_cameraNo = -1;
        Cnalib m_cna = null;
        /// <summary>
        /// Serves as the binding source for MsuCameraNo and is cast to Window as the owner of the
        /// rename dialog, so it must be a Window.
        /// </summary>
        object m_msu = null;
        /// <summary>
        /// Defers applying a camera change; its Tag carries the camera number from
        /// OnCameraNoChanged to the tick.
        /// </summary>
        DispatcherTimer m_cameraChangeTimer;

        #endregion

        #region コンストラクタとInitialize



        /// <summary>
        /// Only loads the XAML; nothing works until Initialize has supplied the Cnalib, the host
        /// and the timer.
        /// </summary>
        public MsuConverterAllSettingsPanelControl()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Must run before any handler or camera change, because m_cna and the timer used by
        /// OnCameraNoChanged are created here.
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;


            // カメラ切り替え用のタイマー
            m_cameraChangeTimer = new DispatcherTimer();
            // The timer is built before the binding below because setting that binding can fire
            // OnCameraNoChanged at once, and that callback starts this timer.
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);


            // One-way binding from the host's MsuCameraNo into CameraNoProperty, which is what
            // drives all camera switching.
            Binding bindingCameraNo = new Binding("MsuCameraNo");
            bindingCameraNo.Source = m_msu;
            bindingCameraNo.Mode = BindingMode.OneWay;

            // If the host already holds a camera number, this call schedules the first SetCameraNo
            // through the timer.
            BindingOperations.SetBinding(this, CameraNoProperty, bindingCameraNo);


            // ファイル転送の初期化
            this.stepTransferFileName.Enable = false;
            // These are starting values only; once SetCameraNo binds a camera, the bindings
            // replace btnLoad, btnSave, btnStore, btnRecall, btnRecallCancel and btnEditComment's
            // IsEnabled.
            this.btnLoad.IsEnabled = false;
            this.btnSave.IsEnabled = false;

            // The local save, save-as and close buttons are never bound; only OpenLocalFile and
            // CloseLocalFile change them.
            this.btnLocalSaveFile.IsEnabled = false;
            this.btnLocalSaveAs.IsEnabled = false;
            this.btnLocalClose.IsEnabled = false;

            // ファイルストア・リコールの初期化
            this.stepStoreRecallFileName.Enable = false;
            // Hides the label part of both step controls, so only the list and its button show.
            this.stepTransferFileName.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
            this.stepStoreRecallFileName.LabelControl.Visibility = System.Windows.Visibility.Collapsed;


            this.btnStore.IsEnabled = false;
            this.btnRecall.IsEnabled = false;
            this.btnRecallCancel.IsEnabled = false;

            this.btnEditComment.IsEnabled = false;

        }
        #endregion

        #region インターフェースの実装
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// Also used as the title of the store and recall dialog and of the rename dialog.
        /// </summary>
        public string GetPanelName()
        {
            return "Converter All-Settings File";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_CONVERTER_FILE;
        }


        /// <summary>
        /// Returns -1 until a camera number has been applied by the timer tick.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }
        #endregion

        #region カメラ切り替え
        // CameraNoのDependencyProperty登録
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuConverterAllSettingsPanelControl),
                new PropertyMetadata(-1, OnCameraNoChanged));


        /// <summary>
        /// 内部粒のプロパティ変更時の処理
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The change is not applied here. The new number goes into the timer's Tag and the
            // timer starts, so SetCameraNo runs from the dispatcher about 10 ms later, and a
            // second change before the tick overwrites Tag so the tick applies the latest number.
            MsuConverterAllSettingsPanelControl obj1 = obj as MsuConverterAllSettingsPanelControl;

            int CameraNo = (int)obj.GetValue(CameraNoProperty);

            obj1.m_cameraChangeTimer.Tag = CameraNo;
            obj1.m_cameraChangeTimer.Start();

        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so each tick applies the camera once instead of
            // repeating every 10 ms.
            var timer = sender as DispatcherTimer;
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Works in two phases. First it removes every binding made for the previous camera; then,
        /// only for a number of 0 or above, it builds new ones against that camera's CnaValueArray
        /// entry. The clearing is what detaches all controls when a negative number arrives.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            // app is used for the Cna references inside the load-enable binding below, while the
            // other bindings use m_cna.
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;

            m_cameraNo = cameraNo;

            // ファイル転送部
            if (BindingOperations.IsDataBound(stepTransferFileName, MsuStepItemControl.StepDataArrayProperty) == true)
            {
                BindingOperations.ClearBinding(stepTransferFileName, MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(stepTransferFileName, MsuStepItemControl.ButtonContentProperty) == true)
            {
                BindingOperations.ClearBinding(stepTransferFileName, MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(stepTransferFileName, MsuStepItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(stepTransferFileName, MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(stepTransferFileName, MsuStepItemControl.MenuZoomScaleProperty) == true)
            {
                BindingOperations.ClearBinding(stepTransferFileName, MsuStepItemControl.MenuZoomScaleProperty);
            }

            if (BindingOperations.IsDataBound(btnLoad, FrameworkElement.StyleProperty) == true)
            {
                // FrameworkElement.StyleProperty and UserControl.StyleProperty name the same
                // inherited static field, so checking one and clearing the other act on the same
                // property; the IsEnabledProperty names work the same way.
                BindingOperations.ClearBinding(btnLoad, UserControl.StyleProperty);
            }

            if (BindingOperations.IsDataBound(btnLoad, UserControl.IsEnabledProperty) == true)
            {
                BindingOperations.ClearBinding(btnLoad, UserControl.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(btnSave, FrameworkElement.StyleProperty) == true)
            {
                BindingOperations.ClearBinding(btnSave, UserControl.StyleProperty);
            }

            if (BindingOperations.IsDataBound(btnSave, UserControl.IsEnabledProperty) == true)
            {
                BindingOperations.ClearBinding(btnSave, UserControl.IsEnabledProperty);
            }

            // ファイルストア・リコール部
            if (BindingOperations.IsDataBound(tblkFileName, MsuTextBlockItemControl.TextDataProperty) == true)
            {
                BindingOperations.ClearBinding(tblkFileName, MsuTextBlockItemControl.TextDataProperty);
            }

            if (BindingOperations.IsDataBound(stepStoreRecallFileName, MsuStepItemControl.StepDataArrayProperty) == true)
            {
                BindingOperations.ClearBinding(stepStoreRecallFileName, MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(stepStoreRecallFileName, MsuStepItemControl.ButtonContentProperty) == true)
            {
                BindingOperations.ClearBinding(stepStoreRecallFileName, MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(stepStoreRecallFileName, MsuStepItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(stepStoreRecallFileName, MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(stepStoreRecallFileName, MsuStepItemControl.MenuZoomScaleProperty) == true)
            {
                BindingOperations.ClearBinding(stepStoreRecallFileName, MsuStepItemControl.MenuZoomScaleProperty);
            }

            if (BindingOperations.IsDataBound(btnStore, UserControl.IsEnabledProperty) == true)
            {
                BindingOperations.ClearBinding(btnStore, UserControl.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(btnStore, FrameworkElement.StyleProperty) == true)
            {
                BindingOperations.ClearBinding(btnStore, UserControl.StyleProperty);
            }

            // Clearing the panel's own ConverterFileStoreStatus binding stops the store callback
            // from following the old camera.
            if (BindingOperations.IsDataBound(this, ConverterFileStoreStatusProperty) == true)
            {
                BindingOperations.ClearBinding(this, ConverterFileStoreStatusProperty);
            }

            if (BindingOperations.IsDataBound(btnRecall, UserControl.IsEnabledProperty) == true)
            {
                BindingOperations.ClearBinding(btnRecall, UserControl.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(btnRecallCancel, UserControl.IsEnabledProperty) == true)
            {
                BindingOperations.ClearBinding(btnRecallCancel, UserControl.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(btnEditComment, UserControl.IsEnabledProperty) == true)
            {
                BindingOperations.ClearBinding(btnEditComment, UserControl.IsEnabledProperty);
            }



            // With a negative camera every binding stays cleared and the controls keep whatever
            // values remain after ClearBinding.
            if (m_cameraNo >= 0)
            {
                // ファイル転送部
                MultiBinding bindingFileName = new MultiBinding();
                // A multi-value converter receives values in the order of Bindings, here
                // ConverterfileCount, ConverterfileName and ConverterFileStatus, so changing the
                // order changes what the converter sees.
                ICollection<BindingBase> bindings = bindingFileName.Bindings;

                Binding myBinding = new Binding("ConverterfileCount");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                myBinding = new Binding("ConverterfileName");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                myBinding = new Binding("ConverterFileStatus");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                bindingFileName.Converter = new ConverterfileNameToStepDataArrayMultiValueConverter();
                bindingFileName.Mode = BindingMode.OneWay;
                // The same MultiBinding is then set on the store and recall step as well, so both
                // lists show the same entries, and only their button text differs through the
                // separate selection numbers.
                BindingOperations.SetBinding(stepTransferFileName, MsuStepItemControl.StepDataArrayProperty, bindingFileName);

                // ファイルストア・リコール部
                BindingOperations.SetBinding(stepStoreRecallFileName, MsuStepItemControl.StepDataArrayProperty, bindingFileName);


                // ファイル転送部
                MultiBinding bindingStepButtonCountent = new MultiBinding();
                // Button text for the transfer list comes from name, TransferSelectFileNo and
                // status, so it changes whenever the transfer selection moves.
                bindings = bindingStepButtonCountent.Bindings;


                myBinding = new Binding("ConverterfileName");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                myBinding = new Binding("TransferSelectFileNo");
                myBinding.Source = this;
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                myBinding = new Binding("ConverterFileStatus");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                bindingStepButtonCountent.Converter = new ConverterfileNameAndNumberMultiValueConverter();
                bindingStepButtonCountent.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(stepTransferFileName, MsuStepItemControl.ButtonContentProperty, bindingStepButtonCountent);

                // ファイルストア・リコール部
                MultiBinding bindingStepStoreRecallButtonCountent = new MultiBinding();
                // Same three-part layout as the transfer button text, but keyed to
                // StoreRecallSelectFileNo.
                bindings = bindingStepStoreRecallButtonCountent.Bindings;


                myBinding = new Binding("ConverterfileName");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                myBinding = new Binding("StoreRecallSelectFileNo");
                myBinding.Source = this;
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                myBinding = new Binding("ConverterFileStatus");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                bindingStepStoreRecallButtonCountent.Converter = new ConverterfileNameAndNumberMultiValueConverter();
                bindingStepStoreRecallButtonCountent.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(stepStoreRecallFileName, MsuStepItemControl.ButtonContentProperty, bindingStepStoreRecallButtonCountent);


                // ファイル転送部
                MultiBinding bindingStepEnable = new MultiBinding();
                bindings = bindingStepEnable.Bindings;
                // The step Enable value gets the five camera-state values from
                // AddBindingCollection plus ConverterfileName, with (byte)16 passed as the
                // converter parameter. The same binding is applied to both step controls.
                AddBindingCollection(bindings, "ConverterfileName");
                bindingStepEnable.Converter =  new EnableMultiValueConverter();
                bindingStepEnable.Mode = BindingMode.OneWay;
                bindingStepEnable.ConverterParameter = (byte)16;
                BindingOperations.SetBinding(stepTransferFileName, MsuStepItemControl.EnableProperty, bindingStepEnable);

                // ファイルストア・リコール部
                BindingOperations.SetBinding(stepStoreRecallFileName, MsuStepItemControl.EnableProperty, bindingStepEnable);


                // ファイル転送部
                Binding bindingStepMenuZoomScale = new Binding("ZoomScale");
                // ZoomScale is taken from m_cna itself rather than from the camera entry, so every
                // camera shares one menu zoom.
                bindingStepMenuZoomScale.Source = m_cna;
                bindingStepMenuZoomScale.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(stepTransferFileName, MsuStepItemControl.MenuZoomScaleProperty, bindingStepMenuZoomScale);

                // ファイルストア・リコール部
                BindingOperations.SetBinding(stepStoreRecallFileName, MsuStepItemControl.MenuZoomScaleProperty, bindingStepMenuZoomScale);


                // ファイル転送部
                Binding bindingBtnLoadStyle = new Binding("LoadFromCameraStatus");
                // btnLoad's style follows LoadFromCameraStatus through the FtStat-to-style
                // converter.
                bindingBtnLoadStyle.Source = this;
                bindingBtnLoadStyle.Mode = BindingMode.OneWay;
                bindingBtnLoadStyle.Converter = new FtStatToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnLoad, CustomButton.StyleProperty, bindingBtnLoadStyle);


                MultiBinding bindingBtnLoadEnabled = new MultiBinding();
                bindings = bindingBtnLoadEnabled.Bindings;
                // The load-enable converter receives Connect, LoadFromCameraStatus,
                // ConverterfileCount, ConverterFileStatus and TransferSelectFileNo in that order.
                // The first three come from AddConverterFileTransBindingCollection, and it adds
                // nothing when its guard fails, which shifts the positions.
                AddConverterFileTransBindingCollection(bindings, "LoadFromCameraStatus");

                myBinding = new Binding("ConverterFileStatus");
                // This value and the ones added by AddConverterFileTransBindingCollection are read
                // from app.Cna, unlike the bindings around them, which use m_cna.
                myBinding.Source = app.Cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                myBinding = new Binding("TransferSelectFileNo");
                myBinding.Source = this;
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                bindingBtnLoadEnabled.Converter = new ConverterFileLoadTransMultiValueConverter();
                bindingBtnLoadEnabled.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnLoad, UserControl.IsEnabledProperty, bindingBtnLoadEnabled);

                Binding bindingBtnSaveStyle = new Binding("SaveToCameraStatus");
                bindingBtnSaveStyle.Source = this;
                bindingBtnSaveStyle.Mode = BindingMode.OneWay;
                bindingBtnSaveStyle.Converter = new FtStatToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnSave, CustomButton.StyleProperty, bindingBtnSaveStyle);

                MultiBinding bindingBtnSaveEnabled = new MultiBinding();
                bindings = bindingBtnSaveEnabled.Bindings;
                // Save enabling sees only Connect, SaveToCameraStatus and ConverterfileCount;
                // unlike load, it does not depend on the selected file or its status.
                AddConverterFileTransBindingCollection(bindings, "SaveToCameraStatus");

                bindingBtnSaveEnabled.Converter = new ConverterFileSaveTransMultiValueConverter();
                bindingBtnSaveEnabled.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnSave, UserControl.IsEnabledProperty, bindingBtnSaveEnabled);


                // ファイルストア・リコール部
                MultiBinding bindingFileContent = new MultiBinding();
                // The file-name text block follows both ConverterfileRecalledNo and the name
                // array, so it updates on a new recall and on a rename.
                bindings = bindingFileContent.Bindings;

                myBinding = new Binding("ConverterfileRecalledNo");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                myBinding = new Binding("ConverterfileName");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                bindingFileContent.Converter = new ConverterfileNameMultiValueConverter();
                bindingFileContent.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(tblkFileName, MsuTextBlockItemControl.TextDataProperty, bindingFileContent);


                MultiBinding bindingStoreEnabled = new MultiBinding();
                bindings = bindingStoreEnabled.Bindings;
                // Store enabling uses the five camera-state values plus ConverterfileCount and
                // includes neither the selection nor the file status.
                AddBindingCollection(bindings, "ConverterfileCount");

                bindingStoreEnabled.Converter = new EnableMultiValueConverter();
                bindingStoreEnabled.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnStore, UserControl.IsEnabledProperty, bindingStoreEnabled);
                


                // Style follows StoreStatusFailure through the bool-to-style converter, so a
                // failed store changes btnStore's look until the flag is cleared.
                Binding bindingBtnStoreStyle = new Binding("StoreStatusFailure");
                bindingBtnStoreStyle.Source = this;
                bindingBtnStoreStyle.Mode = BindingMode.OneWay;
                bindingBtnStoreStyle.Converter = new BoolToBlueRedCustomButtonStyleConverter();
                bindingBtnStoreStyle.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnStore, CustomButton.StyleProperty, bindingBtnStoreStyle);
                
                // Binding the panel's own ConverterFileStoreStatus property to the camera's value
                // is what makes each store status update run OnConverterFileStoreStatusChanged.
                Binding bindingStoreStatusFailure = new Binding("ConverterFileStoreStatus");
                bindingStoreStatusFailure.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingStoreStatusFailure.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuConverterAllSettingsPanelControl.ConverterFileStoreStatusProperty, bindingStoreStatusFailure);


                MultiBinding bindingRecallEnabled = new MultiBinding();
                MultiBinding bindingCancelEnabled = new MultiBinding();
                
                // Recall enabling gets eight values in order: five camera states,
                // ConverterfileCount, ConverterFileStatus and StoreRecallSelectFileNo.
                bindings = bindingRecallEnabled.Bindings;
                AddBindingCollection(bindings, "ConverterfileCount");

                myBinding = new Binding("ConverterFileStatus");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);
                
                myBinding = new Binding("StoreRecallSelectFileNo");
                myBinding.Source = this;
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                bindingRecallEnabled.Converter = new ConverterFileExitEnableMultiValueConverter();
                bindingRecallEnabled.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnRecall, UserControl.IsEnabledProperty, bindingRecallEnabled);
                // btnEditComment shares the recall binding, so a rename is offered exactly when a
                // recall of the selected file is.
                BindingOperations.SetBinding(btnEditComment, UserControl.IsEnabledProperty, bindingRecallEnabled);


                bindings = bindingCancelEnabled.Bindings;
                // Cancel enabling gets the five camera states, ConverterfileCount and
                // ConverterfileRecalledNo, seven values in all.
                AddBindingCollection(bindings, "ConverterfileCount");

                myBinding = new Binding("ConverterfileRecalledNo");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                bindingCancelEnabled.Converter = new ConverterFileRecallCancelEnableMultiValueConverter();
                bindingCancelEnabled.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnRecallCancel, UserControl.IsEnabledProperty, bindingCancelEnabled);

            }
        }

        // ファイル転送部分
        private void AddConverterFileTransBindingCollection(ICollection<BindingBase> bindings, string status)
        {
            // Adds Connect, then the named status property read from this control, then
            // ConverterfileCount. An empty status gives just two values, and nothing is added
            // unless app.Cna and m_msu are set and the camera number is 0 or above.
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;

            if (app.Cna != null && m_msu != null && m_cameraNo >= 0)
            {
                Binding myBinding = new Binding("Connect");
                myBinding.Source = app.Cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                if (string.IsNullOrEmpty(status) == false)
                {
                    myBinding = new Binding(status);
                    myBinding.Source = this;
                    myBinding.Mode = BindingMode.OneWay;
                    bindings.Add(myBinding);
                }

                myBinding = new Binding("ConverterfileCount");
                myBinding.Source = app.Cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);
            }
        }

        // ファイルストア・リコール部分
        private void AddBindingCollection(ICollection<BindingBase> bindings, string propertyName)
        {
            // Always adds Connect, CameraPower, ReservePanelActive, Parallel and
            // ReserveIrisMbActive in this order, then the optional property as a sixth value; a
            // negative camera adds nothing.
            if (m_cameraNo >= 0)
            {
                Binding myBinding = new Binding("Connect");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                myBinding = new Binding("CameraPower");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                myBinding = new Binding("ReservePanelActive");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                myBinding = new Binding("Parallel");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                myBinding = new Binding("ReserveIrisMbActive");
                myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                myBinding.Mode = BindingMode.OneWay;
                bindings.Add(myBinding);

                if (string.IsNullOrEmpty(propertyName) == false)
                {
                    myBinding = new Binding(propertyName);
                    myBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    myBinding.Mode = BindingMode.OneWay;
                    bindings.Add(myBinding);
                }
            }
        }
        #endregion

        #region ファイル転送のイベントハンドラ

        #region ファイル転送のイベントハンドラ

        private void stepTransferFileName_ChangeStep(MsuStepItemControl sender, byte value)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;

            // The step the user moved to becomes the transfer selection, and the notification
            // re-runs the transfer button text and load-enable bindings.
            this.TransferSelectFileNo = value;
        }


        // ファイル転送選択のファイルのチェックのイベント
        private byte stepTransferFileName_CheckItem(MsuStepItemControl sender, byte value)
        {
            // Returns bit flags for the 1-based entry value. For example, with
            // ConverterfileRecalledNo valid and equal to 2, and entry 2's status valid but false,
            // value 2 gives 3 | 16 | 4 = 23; an entry that is neither recalled nor unavailable
            // gives 3.
            byte ret = 0;

            ret |= 3;            ////常に左右の十字キーが有効

            // 現在リコールされているファイル番号の項目には、黒縁を付ける
            if (m_cna.CnaValueArray[m_cameraNo].ConverterfileRecalledNo.m_valid
                && m_cna.CnaValueArray[m_cameraNo].ConverterfileRecalledNo.m_value == value)
            {
                ret |= 16;
            }


            // リコール不可の場合
            if (m_cna.CnaValueArray[m_cameraNo].ConverterFileStatus[value - 1].m_valid == false
                || m_cna.CnaValueArray[m_cameraNo].ConverterFileStatus[value - 1].m_value == false)
            {
                ret |= 4;          // Disableにすると、コンボボックス内に無効は画けない
            }

            return ret;

        }
        #endregion


    


        #endregion 

        #region ファイルストア・リコールのイベントハンドラ

        #region ファイルストア・リコールのイベントハンドラ

        private void stepStoreRecallFileName_ChangeStep(MsuStepItemControl sender, byte value)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;

            // Stores the store and recall selection, which re-runs that list's button text and the
            // recall and edit enable binding.
            this.StoreRecallSelectFileNo = value;
        }



        // ストア・リコール選択のファイルのチェックのイベント
        private byte stepStoreRecallFileName_CheckItem(MsuStepItemControl sender, byte value)
        {
            // The store and recall list reuses the transfer flags, so recalled and unavailable
            // entries are marked the same way in both lists.
            return stepTransferFileName_CheckItem(sender, value);
        }
        #endregion

        // ConverterFileStoreStatusのDependencyProperty登録
        public static readonly DependencyProperty ConverterFileStoreStatusProperty =
            DependencyProperty.Register("ConverterFileStoreStatus", typeof(CnaByteArrayValue), typeof(MsuConverterAllSettingsPanelControl),
                new PropertyMetadata(OnConverterFileStoreStatusChanged));

        private static void OnConverterFileStoreStatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The callback is registered only on this class, so a different owner reaches the
            // assert and returns.
            MsuConverterAllSettingsPanelControl _allSettingPanel = obj as MsuConverterAllSettingsPanelControl;
            if (_allSettingPanel == null)
            {
                Debug.Assert(false, "MsuConverterAllSettingsPanelControl is null");
                return;
            }

            // Reads the current bound value; when m_valid is false, as after StoreRecall clears a
            // failure, nothing happens.
            CnaByteArrayValue _converterFileStoreStatus = (CnaByteArrayValue)obj.GetValue(ConverterFileStoreStatusProperty);

            if (_converterFileStoreStatus.m_valid == true)
            {
                // Only the byte for the file last stored is examined. StoreRecall marks that slot
                // as executing when it sends a store, so a later finish or failure in the same
                // slot is what this switch reacts to.
                switch ((FileStoreRecallExecStatus)(_converterFileStoreStatus.m_value[_allSettingPanel.m_store_file_no - 1]))
                {    
                    // ストア完了
                    case FileStoreRecallExecStatus.SUCCESS:      // ストア完了
                        if (_allSettingPanel.StoreEditCommentExec == true)
                        {
                            // Sends the name chosen in the store dialog for the stored file
                            // number; the flag and name were set when that store was sent.
                            _allSettingPanel.m_cna.SendConverterFileNameCom(false,
                                                                            _allSettingPanel.m_store_file_no,
                                                                            _allSettingPanel.StoreEditComment,
                                                                            null);
                        }
                        break;

                    case FileStoreRecallExecStatus.FAILURE:     // ストア失敗
                        // Setting this switches btnStore's style through its binding, and the next
                        // store press acknowledges the failure instead of storing.
                        _allSettingPanel.StoreStatusFailure = true;
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion

        #region ボタン処理

        #region ファイル転送のイベントハンドラ

        // カメラからロードボタンのイベントハンドラ
        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            // ButtonTrigger picks whether the Click handler or the PreviewMouseLeftButtonDown
            // handler acts, so each press runs the action once.
            if (Telririx.Msupc1.App.ButtonExecType.Click == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                this.btnLoad.Focus();
                this.FileLoadFromCamera();
            }
        }

        private void btnLoad_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The mouse-down twin of btnLoad_Click, active only when ButtonTrigger is MouseDown.
            if (Telririx.Msupc1.App.ButtonExecType.Down == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                this.btnLoad.Focus();
                this.FileLoadFromCamera();
            }
        }

        // カメラにセーブボタンのイベントハンドラ
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the load button, raising SaveToCameraEvent instead.
            if (Telririx.Msupc1.App.ButtonExecType.Click == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                this.btnSave.Focus();
                this.FileSaveToCamera();
            }
        }

        private void btnSave_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Down == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                this.btnSave.Focus();
                this.FileSaveToCamera();
            }
        }


        // ファイルを開くボタンのイベントハンドラ
        private void btnLocalOpenFile_Click(object sender, RoutedEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Click == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                // Focus comes first because RoutedCommand.CanExecute with a null target starts its
                // query from the element that has keyboard focus, which is now this button.
                this.btnLocalOpenFile.Focus();
                if (OpenConverterFileCommand.CanExecute(null, null) == true)
                {
                    this.OpenLocalFile();
                }
            }
        }

        private void btnLocalOpenFile_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Mouse-down twin of btnLocalOpenFile_Click with the same focus-then-query order.
            if (Telririx.Msupc1.App.ButtonExecType.Down == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                this.btnLocalOpenFile.Focus();
                if (OpenConverterFileCommand.CanExecute(null, null) == true)
                {
                    this.OpenLocalFile();
                }
            }
        }

        // ファイル保存ボタンのイベントハンドラ
        private void btnLocalSaveFile_Click(object sender, RoutedEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Click == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                // Same focus and CanExecute sequence as opening, then raises SaveLocalFileEvent.
                this.btnLocalSaveFile.Focus();
                if (SaveConverterFileCommand.CanExecute(null, null) == true)
                {
                    this.SaveLocalFile();
                }
            }
        }

        private void btnLocalSaveFile_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Down == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                this.btnLocalSaveFile.Focus();
                if (SaveConverterFileCommand.CanExecute(null, null) == true)
                {
                    this.SaveLocalFile();
                }
            }
        }


        // 名前を付けて保存ボタンのイベントハンドラ
        private void btnLocalSaveAs_Click(object sender, RoutedEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Click == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                // Same focus and CanExecute sequence, then raises SaveAsLocalFileEvent.
                this.btnLocalSaveAs.Focus();
                if (SaveAsConverterFileCommand.CanExecute(null, null) == true)
                {
                    this.SaveAsLocalFile();
                }
            }
        }

        private void btnLocalSaveAs_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Down == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                this.btnLocalSaveAs.Focus();
                if (SaveAsConverterFileCommand.CanExecute(null, null) == true)
                {
                    this.SaveAsLocalFile();
                }
            }
        }


        // 閉じるボタンのイベントハンドラ
        private void btnLocalClose_Click(object sender, RoutedEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Click == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                this.btnLocalClose.Focus();
                if (SaveAsConverterFileCommand.CanExecute(null, null) == true)
                {
                    this.CloseLocalFile();
                }
            }
        }
        private void btnLocalClose_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Down == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                this.btnLocalClose.Focus();
                if (SaveAsConverterFileCommand.CanExecute(null, null) == true)
                {
                    this.CloseLocalFile();
                }
            }
        }

        #endregion

        #region ファイルストア・リコールのイベントハンドラ

        // ストアボタンのイベントハンドラ
        private void btnStore_Click(object sender, RoutedEventArgs e)
        {
            // Store, recall and cancel share StoreRecall, which shows the confirmation dialog
            // before sending anything.
            if (Telririx.Msupc1.App.ButtonExecType.Click == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                StoreRecall(StoreRecallType.Store);
            }
        }

        private void btnStore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Down == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                StoreRecall(StoreRecallType.Store);
            }
        }

        // リコールボタンのイベントハンドラ
        private void btnRecall_Click(object sender, RoutedEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Click == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                StoreRecall(StoreRecallType.Recall);
            }
        }

        private void btnRecall_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Down == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                StoreRecall(StoreRecallType.Recall);
            }
        }

        // リコールキャンセルボタンのイベントハンドラ
        private void btnRecallCancel_Click(object sender, RoutedEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Click == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                StoreRecall(StoreRecallType.RecallCancel);
            }
        }

        private void btnRecallCancel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Down == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                StoreRecall(StoreRecallType.RecallCancel);
            }
        }


        /// <summary>
        /// Selects the operation inside StoreRecall and maps one-to-one onto the dialog's own
        /// StoreRecallType.
        /// </summary>
        public enum StoreRecallType
        {
            Store,
            Recall,
            RecallCancel,
        }

        /// <summary>
        /// Needs a camera number of 0 or above and a selection of 1 or more, because both are used
        /// as indexes. Results arrive later through the bound store status and the recall values.
        /// </summary>
        private void StoreRecall(StoreRecallType type)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;

            //// ストアの操作
            if (type == StoreRecallType.Store)
            {
                // While a failure is shown, a store press only acknowledges it: the flag is
                // cleared, the status is replaced with its Valid(false) result so the callback
                // ignores it, and no dialog opens and no command is sent.
                if (this.StoreStatusFailure == true)
                {
                    this.StoreStatusFailure = false;
                    m_cna.CnaValueArray[m_cameraNo].ConverterFileStoreStatus = m_cna.CnaValueArray[m_cameraNo].ConverterFileStoreStatus.Valid(false);
                    return;
                }
            }

            byte fileNo = 0;
            if (type == StoreRecallType.RecallCancel)
            {
                // Cancel needs a valid recalled number from the camera; fileNo is that recalled
                // file, not the list selection.
                if (m_cna.CnaValueArray[m_cameraNo].ConverterfileRecalledNo.m_valid == false)
                {
                    return;
                }
                fileNo = m_cna.CnaValueArray[m_cameraNo].ConverterfileRecalledNo.m_value;

            }
            else
            {
                fileNo = this.StoreRecallSelectFileNo;
            }

            // The dialog is prefilled only when the name is valid and the file's status is valid
            // and true. Otherwise, as for an empty slot 3, it gets an empty name.
            string fileName = string.Empty;
            if (m_cna.CnaValueArray[m_cameraNo].ConverterfileName[fileNo - 1].m_valid == true
                && m_cna.CnaValueArray[m_cameraNo].ConverterFileStatus[fileNo - 1].m_valid == true
                && m_cna.CnaValueArray[m_cameraNo].ConverterFileStatus[fileNo - 1].m_value == true)
            {
                fileName = m_cna.CnaValueArray[m_cameraNo].ConverterfileName[fileNo - 1].m_value;
            }

            // A maxLen of 0 is passed when the camera has not reported a valid name length.
            int maxLen = 0;
            if (m_cna.CnaValueArray[m_cameraNo].ConverterfileNameLen.m_valid == true)
            {
                maxLen = m_cna.CnaValueArray[m_cameraNo].ConverterfileNameLen.m_value;
            }
            MessageBoxFileStoreRecallWindow.StoreRecallType msbStoreRecallType = (type == StoreRecallType.Store ? MessageBoxFileStoreRecallWindow.StoreRecallType.Store : (type == StoreRecallType.Recall ? MessageBoxFileStoreRecallWindow.StoreRecallType.Recall : MessageBoxFileStoreRecallWindow.StoreRecallType.RecallCancel));
            
            // fileName is passed by ref so the dialog can return an edited name, and the edit
            // button's content is passed through to the dialog.
            MessageBoxFileStoreRecallWindow.Result ret = MessageBoxFileStoreRecallWindow.Show(GetPanelName(), fileNo, ref fileName, msbStoreRecallType, maxLen, this.btnEditComment.Content);

            // A Cancel result sends nothing for any operation.
            if (ret != MessageBoxFileStoreRecallWindow.Result.Cancel)
            {
                switch (type)
                {
                    case StoreRecallType.Store:
                        // Enabling is checked again after the dialog closes, so a store is sent
                        // only if the button is still enabled at that moment.
                        if (this.btnStore.IsEnabled == true)
                        {
                            // m_cna.AllOn and false are passed through as they stand, along with
                            // the 1-based file number.
                            m_cna.SendConverterFileStoreCom(m_cna.AllOn, fileNo, false);
                            this.m_store_file_no = fileNo;
                            // Only an OkEditName result queues a rename; any other OK clears the
                            // flag so a stale name from an earlier store is not sent.
                            if (ret == MessageBoxFileStoreRecallWindow.Result.OkEditName)
                            {
                                this.StoreEditCommentExec = true;
                                this.StoreEditComment = fileName;
                            }
                            else
                            {
                                this.StoreEditCommentExec = false;
                            }
                            // Marks the slot as executing and valid before the camera replies,
                            // then assigns the value back through the property, so the callback
                            // has a known state to move from.
                            CnaByteArrayValue val = m_cna.CnaValueArray[m_cameraNo].ConverterFileStoreStatus;
                            val.m_value[fileNo - 1] = (byte)FileStoreRecallExecStatus.EXEC;
                            val.m_valid = true;
                            m_cna.CnaValueArray[m_cameraNo].ConverterFileStoreStatus = val;
                        }
                        break;

                    case StoreRecallType.Recall:                // リコール操作
                        // Recall is sent only if btnRecall is still enabled after the dialog.
                        if (this.btnRecall.IsEnabled == true)
                        {
                            m_cna.SendConverterFileRecallCom(m_cna.AllOn, fileNo, false);
                        }
                        break;

                    case StoreRecallType.RecallCancel:          // リコールキャンセルの操作
                        if (this.btnRecallCancel.IsEnabled == true)
                        {
                            // The cancel command carries no file number; fileNo was needed only
                            // for the dialog text.
                            m_cna.SendConverterFileRecallCancelCom(m_cna.AllOn, false);
                        }
                        break;
                }
            }
        }

        private void btnEditComment_Click(object sender, RoutedEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Click == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                // Opens the rename dialog for the current store and recall selection.
                this.EditName();
            }
        }

        private void btnEditComment_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Telririx.Msupc1.App.ButtonExecType.Down == ((Telririx.Msupc1.App)Application.Current).ButtonTrigger)
            {
                this.EditName();
            }
        }

        // ファイル名を編集するボタンのイベントハンドラ
        private void EditName()
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;

            // The dialog starts with the stored name of the selected file.
            string commentStr = m_cna.CnaValueArray[m_cameraNo].ConverterfileName[this.StoreRecallSelectFileNo - 1].m_value;

            LensFileChangeNameWindow dlg = new LensFileChangeNameWindow();
            // The dialog is owned by m_msu, which must therefore be a Window, is kept off the
            // taskbar and is centred on its owner.
            dlg.Owner = (Window)m_msu;
            dlg.ShowInTaskbar = false;
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            dlg.LensName = commentStr;
            dlg.Title = GetPanelName();

            // A name length limit is set only when the camera has reported one.
            if (m_cna.CnaValueArray[m_cameraNo].ConverterfileNameLen.m_valid == true)
            {
                dlg.NameLen = m_cna.CnaValueArray[m_cameraNo].ConverterfileNameLen.m_value;
            }

            // Only an OK result sends the new name, and only if btnEditComment is still enabled
            // when the dialog closes.
            if (dlg.ShowDialog() == true)
            {
                commentStr = dlg.LensName;
                if (btnEditComment.IsEnabled == true)
                {                
                    m_cna.SendConverterFileNameCom(false, this.StoreRecallSelectFileNo, commentStr, null);
                }
            }
        }
        #endregion

        #region ファイルを開くのバインド用コマンドイベントハンドラ

        private void OpenConverterFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always allows the command, so the button handlers' CanExecute check passes whenever
            // the query reaches this handler.
            e.CanExecute = true;
        }
        #endregion

        #region ファイルを保存のバインド用コマンドイベントハンドラ

        private void SaveConverterFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region 名前を付けて保存のバインド用コマンドイベントハンドラ

        private void SaveAsConverterFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region 閉じるのバインド用コマンドイベントハンドラ

        private void CloseConverterFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion
        
        #region ファイル名編集テキストボックスの処理

        private void tbFileName_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicking the name opens the input box only while a local file is open, meaning
            // EditConverterFileName is valid.
            if (m_cna.CnaValueArray[m_cameraNo].EditConverterFileName.m_valid == true)
            {
                FileNameShowInput();
            }
        }

        private void tbFileNameInput_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Leaving the input box commits the name just as Return does.
            FileNameEnterInput();
        }

        private void tbFileNameInput_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return commits and Escape hides the box without saving; other keys pass through
            // unchanged.
            if (e.Key == Key.Return)
            {
                // エンターされたら入力
                FileNameEnterInput();
            }
            else if (e.Key == Key.Escape)
            {
                // ESCされたら非表示
                FileNameHideInput();
            }
        }

        private void tbFileNameInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The class [^ -~] matches any character outside printable ASCII from space to tilde,
            // and Replace strips them all. For example, "aé1" becomes "a1" with the caret placed
            // at 2. Setting Text raises TextChanged again, but the second pass finds no match, so
            // it stops.
            Regex regex = new Regex(@"[^ -~]");         // 全角文字
            if (regex.Match(this.tbFileNameInput.Text).Success == true)
            {
                this.tbFileNameInput.Text = regex.Replace(tbFileNameInput.Text, string.Empty);

                int cnt = this.tbFileNameInput.Text.Length;
                this.tbFileNameInput.Select(cnt, 0);
            }
        }

        private void FileNameShowInput()
        {
            // Only acts when the box is not already visible, so a second click does not overwrite
            // what the user is typing.
            if (this.tbFileNameInput.Visibility != Visibility.Visible)
            {
                this.tbFileNameInput.Text = this.tbFileName.Text;
                this.tbFileNameInput.Visibility = Visibility.Visible;
                this.tbFileNameInput.Focus();
                this.tbFileNameInput.SelectAll();
            }
        }

        private void FileNameHideInput()
        {
            // Hides the box and clears its text, so the next FileNameShowInput starts from the
            // name shown in tbFileName.
            if (this.tbFileNameInput.Visibility != Visibility.Hidden)
            {
                this.tbFileNameInput.Visibility = Visibility.Hidden;
                this.tbFileNameInput.Text = "";
            }
        }

        private void FileNameEnterInput()
        {
            // The value is read, changed and assigned back through the property, so the edited
            // name is stored in the camera entry.
            CnaStringValue value = m_cna.CnaValueArray[m_cameraNo].EditConverterFileName;
            // The visibility test stops a commit after the box has been hidden by Return or
            // Escape, so the focus loss that follows commits neither again nor the cleared text.
            if (value.m_valid == true
                && this.tbFileNameInput.Visibility != Visibility.Hidden)
            {
                value.m_value = this.tbFileNameInput.Text;
                m_cna.CnaValueArray[m_cameraNo].EditConverterFileName = value;

                this.tbFileName.Text = this.tbFileNameInput.Text;
                // brushSceneComp marks the name as edited until OpenLocalFile or CloseLocalFile
                // resets the border to black.
                this.tbFileName.BorderBrush = (Brush)(SolidColorBrush)Application.Current.FindResource("brushSceneComp");
            }

            // Called on every path, so the box always closes after an attempted commit, whether or
            // not a file was open.
            FileNameHideInput();
        }
        #endregion

        #endregion

        #region スキャン用リストの作成
        /// <summary>
        /// Appends request commands to the scan list for each converter file value whose m_valid is
        /// false. It works on the camera given by app.Cna.CameraNo rather than m_cameraNo, and on
        /// return com may hold a partly filled buffer for the caller.
        /// </summary>
        public void CreateScanCommand(List<byte[]> coms, ref byte[] com)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;


            int cameraNo = app.Cna.CameraNo.m_value;        // スキャン中は値が変わらない


            // 全て取得している場合はコマンドの作成を行わない
            if (app.Cna.CnaValueArray[cameraNo].ConverterfileCount.m_valid == false)
            {
                // Whenever a send returns false while com[0] is above zero, the current buffer
                // goes onto coms and the call is retried with a fresh one. A false result on a
                // buffer whose first byte is zero ends the loop, so it cannot spin forever.
                while (app.Cna.SendConverterFileNoCom(AddressModifier.NONE, com) == false && com[0] > 0)
                {
                    this.AddComsAndNewCom(coms, ref com);
                }
            }

            if (app.Cna.CnaValueArray[cameraNo].ConverterfileNameLen.m_valid == false)
            {
                while (app.Cna.SendConverterFileNameLenReqCom(AddressModifier.NONE, 0, com) == false && com[0] > 0)
                {
                    this.AddComsAndNewCom(coms, ref com);
                }
            }


            // File numbers run 1 to Count, so for a Count of 3 the requests use numbers 1, 2 and
            // 3. The name array is indexed with the same i.
            for (int i = 0; i < app.Cna.CnaValueArray[cameraNo].ConverterFileStatus.Count(); ++i)
            {
                byte no = (byte)(i + 1);

                if (app.Cna.CnaValueArray[cameraNo].ConverterFileStatus[i].m_valid == false)
                {
                    while (app.Cna.SendConverterFileRequestCom(AddressModifier.NONE, no, com) == false && com[0] > 0)
                    {
                        this.AddComsAndNewCom(coms, ref com);
                    }
                }

                if (app.Cna.CnaValueArray[cameraNo].ConverterfileName[i].m_valid == false)
                {
                    while (app.Cna.SendConverterFileNameReqCom(AddressModifier.NONE, no, com) == false && com[0] > 0)
                    {
                        this.AddComsAndNewCom(coms, ref com);
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Comをリストに入れて、新しいComを作成する
        /// </summary>
        /// <param name="coms"></param>
        /// <param name="com"></param>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            // The list keeps the filled array, and because com is passed by ref the caller's
            // variable is then pointed at a new array, so the stored one is never written again.
            coms.Add(com);
            // Each new buffer is 61 bytes, with its first byte set to zero.
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
        #endregion
    }
}
